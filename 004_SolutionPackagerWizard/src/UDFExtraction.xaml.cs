/*
 * Builds a wizard page that shows user-defined fields as a selectable tree grid and checks that
 * the selections fit together. The constructor loads labels and parses category and subcategory
 * strings into maps, builds the grid columns, and then calls init, which extracts the field data
 * and builds a new tree model through UDFMLoadGrid. The tree has three groups, filled in order:
 * master data tables, the other categories, and user tables. While they build, the loaders share
 * the nodeId counter, the path list (a stack of ancestor node IDs) and nodeMap;
 * UDFMLoadExtraFields turns matching fields into leaves, and addAvailableChildren attaches each
 * leaf under every ancestor in path. IsValidate warns when a field packaged as data links to a
 * table that is not packaged as data, and Prepare records the table selections so they can be
 * restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using PackagerLogic;
using SolutionPackagerWizard.Properties;
using SPTreeView.Controls;
using SPTreeView.Controls.Tree;

using B1_ObjMetadataReader;
using SAPB1.Addon;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// Interaction logic for UDFExtraction.xaml
    /// </summary>
    public partial class UDFExtraction : Page, IPageValidator
    {
        // Constants

        // log file view order from md
        private static long UF_LOG_FILE_VIEW_ORDER = 60L;

        // sub category baseline
        private static long UF_NO_DISPLAY_SUB_CATEGORY_BASE = 100L;

        // master data category baseline
        private static long UF_MASTER_DATA_CATEGORY_BASE = 100L;

        // no display category baseline
        private static long UF_NO_DISPLAY_CATEGORY_BASE = 500L;

        // the resource id for category name
        private static int UF_CATEGORY_STR = 32;

        // the resource id for subcatergory
        private static int UF_SUB_CATEGORY_STR = 33;

        // user defined field prefix
        private static char dbmTokenUserDefined = '@';

        // category regex pattern
        private static string cPattern = @"(\d+)\s+(.+)";

        // category pattern
        private static Regex categoryRegex = new Regex(cPattern, RegexOptions.IgnoreCase);
          
        // subcat regex pattern
        private static string sPattern = @"(\d+)\s+(\d+)\s+(.+)";

        // subcat pattern
        private static Regex subCategoryRegex = new Regex(sPattern, RegexOptions.IgnoreCase);


        /// <summary>
        /// Margin shared by the text columns built in the constructor; the checkbox columns use
        /// their own horizontal margins.
        /// </summary>
        private static Thickness dflMargin = new Thickness(5, 5, 5, 5); // default format margin

        /// <summary>
        /// Must run before the columns get their titles and before any tree is built, because it
        /// fills COLUMN_TITLE_ARR, UDFI_SUB_TYPES_MAP and both category maps. A second run would
        /// throw on the duplicate keys in UDFI_SUB_TYPES_MAP.
        /// </summary>
        private void loadResources()
        {
            // Button labels are set outside the try, so an exception here propagates to the
            // constructor's own catch.
            m_btnExpand.Content = Properties.Resources.Btn_ExpandAll;
            m_btnCollapse.Content = Properties.Resources.Btn_CollapseAll;
            m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
            m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;

            // If anything below throws, the error is logged and loading stops, so the maps keep
            // only the entries added before the failure.
            try { 
                // tree grid column titles
                COLUMN_TITLE_ARR.Add(string.Empty);
                // Titles are positional and handed to setColumnsTitle in this order, starting with
                // an empty entry. Inserting or removing one shifts every later title by one
                // column.
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_CATEGORY_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_TITLE_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_DESC_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_TYPE_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_DFLT_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_MAND_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_IDX_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_LINKEDTABLE_STR);
                COLUMN_TITLE_ARR.Add(Properties.Resources.UDF_LINKEDUDO_STR);

                // UDF items types
                UDFI_SUB_TYPES_MAP.Add("AA", "Regular");
                // Each key is two characters: a column type letter followed by an edit type
                // character. UDFIGetFieldDescription builds the same kind of key and looks it up
                // here to get the label shown in the Type column.
                UDFI_SUB_TYPES_MAP.Add("A?", "Address");
                UDFI_SUB_TYPES_MAP.Add("A#", "Telephone No.");
                UDFI_SUB_TYPES_MAP.Add("AM", "Text");
                UDFI_SUB_TYPES_MAP.Add("DD", "Date");
                UDFI_SUB_TYPES_MAP.Add("DT", "Hour");
                UDFI_SUB_TYPES_MAP.Add("BR", "Rate");
                UDFI_SUB_TYPES_MAP.Add("BS", "Amount");
                UDFI_SUB_TYPES_MAP.Add("BP", "Price");
                UDFI_SUB_TYPES_MAP.Add("BQ", "Quantity");
                UDFI_SUB_TYPES_MAP.Add("B%", "Percents");
                UDFI_SUB_TYPES_MAP.Add("BM", "Measure");
                UDFI_SUB_TYPES_MAP.Add("RB", "Link");
                UDFI_SUB_TYPES_MAP.Add("RI", "Image");
                
                // User defined field categories NOTE: important sequence
                int idx = 1;
                // Reused as the out target for every resource read in both loops below.
                string udfStr = string.Empty;
                while(true)
                {
                    // idx++ is a post-increment, so the first read uses index 1 and the next uses
                    // 2. Resource entries are read one after another until a read fails or returns
                    // an empty string, so numbering must have no gaps.
                    if( App.m_B1Resources.GetStringResource(out udfStr, UF_CATEGORY_STR, idx++)
                        && udfStr != null && udfStr.Length > 0)
                    {
                        addCatergory(udfStr);
                    }
                    else
                    {
                        // The first missing or empty entry ends the category list; later indexes
                        // are never read.
                        break;
                    }
                }

                // User defined sub-field categories
                idx = 1;
                while(true)
                {
                    // Same scan as above for resource id 33. Each string carries two numbers, and
                    // addSubCatergory files the entry under the category named by the first.
                    if( App.m_B1Resources.GetStringResource(out udfStr, UF_SUB_CATEGORY_STR, idx++)
                        && udfStr != null && udfStr.Length > 0)
                    {
                        addSubCatergory(udfStr);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                // One log line for the whole load; the page goes on with whatever the maps hold.
                Logger.GetLogger().Write("UDFExtraction.loadResources:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        /// <summary>
        /// Parses a string of the form number, whitespace, name into UF_CATEGORY_STR_MAP. For
        /// example, "12 Inventory" gives key 12 and name "Inventory". A string that does not match
        /// is ignored.
        /// </summary>
        private void addCatergory(string cstr)
        {
            int value = 0;
            string cName = string.Empty;
            // Matches is not anchored, so the first match anywhere in the string is used.
            MatchCollection results = categoryRegex.Matches(cstr);
            if (results != null && results.Count >= 1
                && results[0].Groups != null && results[0].Groups.Count >= 3)
            {
                // A digit run too large for an Int32 makes Convert.ToInt32 throw, and
                // loadResources' catch then ends all further loading.
                value = Convert.ToInt32(results[0].Groups[1].Value);
                cName = results[0].Groups[2].Value;

                // add only when the new entry
                if (!UF_CATEGORY_STR_MAP.ContainsKey(value))
                {
                    // For a duplicate category number, the first name read is kept.
                    UF_CATEGORY_STR_MAP.Add(value, cName);
                }
            }
        }

        /// <summary>
        /// Parses a string of the form number, number, name into UF_SUB_CATEGORY_STR_MAP. For
        /// example, "3 2 Orders" files "Orders" under category 3 with inner key 2. UDFMLoadCategory
        /// later treats that inner key as the subcategory number of a table.
        /// </summary>
        private void addSubCatergory(string scstr)
        {
            Dictionary<int, string> tmpMap = null;

            int value = 0;
            int tableID = 0;
            string scName = string.Empty;

            // Needs three groups plus the whole match, hence the check for at least four groups
            // below.
            MatchCollection results = subCategoryRegex.Matches(scstr);
            if (results != null && results.Count >= 1 &&
                results[0].Groups != null && results[0].Groups.Count >= 4)
            {
                // The first number selects the outer map entry, the second the inner one.
                value = Convert.ToInt32(results[0].Groups[1].Value);
                tableID = Convert.ToInt32(results[0].Groups[2].Value);
                scName = results[0].Groups[3].Value;

                // The inner map is created on the first subcategory of a category. After that, a
                // repeated inner key keeps the first name.
                UF_SUB_CATEGORY_STR_MAP.TryGetValue(value, out tmpMap);
                if (tmpMap == null)
                {
                    tmpMap = new Dictionary<int, string>();
                    tmpMap.Add(tableID, scName);
                    UF_SUB_CATEGORY_STR_MAP.Add(value, tmpMap);
                }
                else
                {
                    // add only when the new entry
                    if (!tmpMap.ContainsKey(tableID))
                    {
                        tmpMap.Add(tableID, scName);
                    }
                }
            }
        }

        // Data members 

        // next node id
        private int nodeId;

        // current tree model
        private SPNodeTreeModel model;

        // set once the page has been constructed
        private bool hasConstructed;
        
        // selected UDT indexes
        List<string> UDTSelectedMapKeys = new List<string>();

        // table column titles seq by index

        List<string> COLUMN_TITLE_ARR = new List<string>();


        // UDF item types mapping
        private Dictionary<string, string> UDFI_SUB_TYPES_MAP = new Dictionary<string, string>();

        // nodeid(s) of the specified parent node
        private List<int> path = new List<int>();

        // maintain the leaf nodes
        private Dictionary<int, UDFNode> nodeMap = new Dictionary<int, UDFNode>();

        // udf category item sequence matters 
        private IDictionary<int, string> UF_CATEGORY_STR_MAP = new SortedDictionary<int, string>();

        /// <summary>
        /// Maps category number to an inner map of subcategory number to name. Unlike
        /// UF_CATEGORY_STR_MAP, these are plain Dictionaries rather than sorted ones.
        /// </summary>
        private Dictionary<int, Dictionary<int, string>> UF_SUB_CATEGORY_STR_MAP = new Dictionary<int, Dictionary<int, string>>();

        /// <summary>
        /// Cache of table descriptions keyed by the description index from the metadata. It is
        /// filled only while hasConstructed is false, which means during the first tree build in
        /// the constructor.
        /// </summary>
        private Dictionary<string, string> TABLE_DESC_MAP = new Dictionary<string, string>();

        // max message count in case of synchronizing problem UDT and linked selected table
        private int maxMsgCount = 3;

        // Constructor
        public UDFExtraction()
        {
            // The order matters here: InitializeComponent creates UDFTree and the buttons,
            // loadResources fills the titles and category maps, and only then can the columns get
            // titles and init build a tree. Any exception leaves the page partly built and is only
            // logged.
            try
            {              
                // Required to initialize variables
                InitializeComponent();
                
                // Tag carries the page's subtitle text.
                Title = Properties.Resources.UDFExtraction_Title;
                Tag = Properties.Resources.UDFExtraction_SubTitle;
                
                // Load String Resources
                loadResources();

                GridViewColumn gridColumn;

                // Each column has a header, the node properties it binds to, a width and the
                // control type used in its cells.
                gridColumn = UDFTree.BuildColumn("Name", new string[] { "Title" }, 60.0, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                gridColumn = UDFTree.BuildColumn("Description", new string[] { "Description" }, 140.0, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                gridColumn = UDFTree.BuildColumn("Type", new string[] { "Type" }, 120.0d, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                gridColumn = UDFTree.BuildColumn("Default", new string[] { "Default" }, 90.0, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                // The checkbox columns bind two properties, Enabled and the value. Setting
                // IsEnabled to false on the template makes every checkbox in the column
                // display-only.
                gridColumn = UDFTree.BuildColumn("Mandatory", new string[] { "Enabled", "Mandatory" }, 70.0, new Thickness(20, 0, 20, 0), typeof(CheckBox));
                gridColumn.CellTemplate.VisualTree.SetValue(CheckBox.IsEnabledProperty, false);
                UDFTree.AddColumn(gridColumn);

                // The Index column is added before its IsEnabled value is set on the template, the
                // opposite order from the Mandatory column.
                gridColumn = UDFTree.BuildColumn("Index", new string[] { "Enabled", "Index" }, 50.0, new Thickness(10, 0, 10, 0), typeof(CheckBox));
                UDFTree.AddColumn(gridColumn);
                gridColumn.CellTemplate.VisualTree.SetValue(CheckBox.IsEnabledProperty, false);

                gridColumn = UDFTree.BuildColumn("Linked Table", new string[] { "LinkedTable" }, 120.0, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                gridColumn = UDFTree.BuildColumn("LinkedUDO", new string[] { "LinkedUDO" }, 90.0, dflMargin, typeof(TextBlock));
                UDFTree.AddColumn(gridColumn);

                // set column titles
                UDFTree.setColumnsTitle(COLUMN_TITLE_ARR);

                // register company event
                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);

                // initialize 
                init();
                
                // Because this flag turns true only after init has built the first tree, that
                // build reads table descriptions from resources. Later rebuilds, after a company
                // change, use only TABLE_DESC_MAP.
                if (!hasConstructed)
                {
                    hasConstructed = true;
                }
            }
            catch(Exception e)
            {
                Logger.GetLogger().Write("UDFExtraction.UDFExtraction:" + e.Message + "Stack=" + e.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }
        /// <summary>
        /// Whenever another company is chosen, the page re-extracts the fields and replaces the
        /// tree model.
        /// </summary>
        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            init();
        }

        // init form data
        new public void init()
        {
            // Field selections are cleared before extraction. The tree build then seeds them again
            // for system fields through UDFMLoadExtraFields.
            try {
                // Marks the extractor's data as not extracted.
                Global.m_DataExtractor.IsExtracted = false;
                Global.m_DataExtractor.UDFSelectedMap.Clear();
                // extract udf data from source db metadata
                Global.m_nUDFCount = Global.m_DataExtractor.ExtractUDF();
                // A count of -1 means extraction failed. The tree keeps its previous model, but
                // the selections have already been cleared.
                if (Global.m_nUDFCount == -1) return;

                // A null UDFTree skips the model swap.
                if (UDFTree != null)
                {
                    UDFTree.SetModel(UDFMLoadGrid());
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("UDFExtraction.init:" + e.Message + "Stack=" + e.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        // Page Validation

        public virtual bool IsValidate()
        {
            // Checks only fields packaged with data, and for each looks up its linked table
            // (RTable) in UDTSelectedMap. If that table is missing or not packaged with data, the
            // field goes into a warning. The warning has one heading line, at most maxMsgCount
            // numbered entries, then "..." and an early stop. For example, with maxMsgCount 3 and
            // five mismatches, the text lists entries 1 to 3, and the fourth mismatch adds "..."
            // and ends the loop.
            StringBuilder sb = new StringBuilder();
            bool isFixNeeded = false;
            int msgOrder = 0;
            
            // check the integrity between UDFs and UDTs

            foreach (KeyValuePair<UDFPrimaryKey, SelectionData> entry in Global.m_DataExtractor.UDFSelectedMap)
            {
                // only packaged UDF
                SelectionData udfSelected = entry.Value;
                // Fields packaged only as schema, or not packaged at all, are not checked.
                if (udfSelected.IsPackaged() && udfSelected.Package == PACKAGE_OPTION.DATA)
                {
                    UDFPrimaryKey udfKey = entry.Key;
                    UDFItem udfItem = null;
                    // find the UDF item by the primary key
                    Global.m_DataExtractor.UDFItemMap.TryGetValue(udfKey, out udfItem);
                    // A selection whose key has no entry in UDFItemMap is skipped.
                    if (udfItem != null)
                    {
                        string linkedTable = udfItem.RTable;
                        // Fields with no linked table cannot conflict and are skipped.
                        if (linkedTable != null && linkedTable.Length > 0)
                        {
                            // find if the linked table is packaged
                            SelectionData udtSelected = null;
                            // UDTSelectedMap is looked up with RTable exactly as stored, without
                            // any prefix stripped.
                            Global.m_DataExtractor.UDTSelectedMap.TryGetValue(linkedTable, out udtSelected);
                            // if the linked table is for UDO/UDT header data, then check if header packaged
                            if (udtSelected == null || !udtSelected.IsPackaged() || udtSelected.Package != PACKAGE_OPTION.DATA)
                            {
                                // Ask if admin want to fix this
                                if (!isFixNeeded)
                                {
                                    // The heading is added only once, on the first mismatch.
                                    isFixNeeded = true;
                                    sb.Append("Data integrity issue may occur because some UDF(s) are packaged data but their linked table(s) are packaged schema. Do you want to continue?");
                                    sb.AppendLine();
                                }

                                if (isFixNeeded)
                                {
                                    // fix
                                    if (msgOrder++ < maxMsgCount)
                                    {
                                        // msgOrder was incremented by the check above, so
                                        // numbering starts at 1. The table name is shown after an
                                        // '@'.
                                        sb.Append(msgOrder).Append(". UDF:").Append(udfKey.ToString()).Append(", linked table: @").Append(linkedTable);
                                        sb.AppendLine();
                                    }
                                    else
                                    {
                                        // This mismatch gets only the ellipsis, and no further
                                        // fields are examined.
                                        sb.AppendLine("...");
                                        break;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
            }

            // With no mismatch the page is valid without asking. Otherwise the result is the
            // user's answer, and Yes means go on despite the warning.
            if (!isFixNeeded)
            {
                return true;
            }
            else
            {
                // pop up warning window
                return (MessageBoxResult.Yes == MessageBox.Show(sb.ToString(), "Warning", MessageBoxButton.YesNo));
            }
        }

        /// <summary>
        /// Runs when the page is entered. When arriving forward (previous page index lower than
        /// current), the tree's select and delete flags are refreshed first. In every case, the
        /// current Select and Package of each user table selection are copied into OldSelect and
        /// OldPackage, so a later cancel can restore them.
        /// </summary>
        public virtual bool Prepare()
        {
           
            try
            {   
                // backup data for 'Previous'
                if (App.Wizard.m_nPreviousPage < App.Wizard.m_nCurrentPage)
                {
                // refresh spnodes first, clear up the select/delete flags
                    SPNodeTreeModel spModel = UDFTree.GetModel() as SPNodeTreeModel;
                    // With no model yet, the refresh is skipped.
                    if (spModel != null) spModel.refreshSPTree();
                }             
                // backup selections for 'Cancel' operation

                UDTSelectedMapKeys.Clear();

                // Keys are copied into UDTSelectedMapKeys first, and the map is then read by key
                // in a separate loop.
                IEnumerator<string> keysEnumerator = Global.m_DataExtractor.UDTSelectedMap.Keys.GetEnumerator();
                while (keysEnumerator.MoveNext())
                {
                    string idx = keysEnumerator.Current;
                    UDTSelectedMapKeys.Add(idx);
                }

                // Each entry is reached through its key in the snapshot list built above.
                for (int i = 0; i < UDTSelectedMapKeys.Count; i++)
                {
                    SelectionData data = Global.m_DataExtractor.UDTSelectedMap[UDTSelectedMapKeys[i]];
                    // The snapshot fields are overwritten on each call, so only the state at the
                    // most recent entry is kept.
                    data.OldSelect = data.Select;
                    data.OldPackage = data.Package;
                }
                return true;
            }
            catch (Exception e)
            {
                // Returning false reports to the wizard that preparation failed.
                Logger.GetLogger().Write("UDFExtraction.Prepare:" + e.Message + "Stack=" + e.StackTrace, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }

        
        /// <summary>
        /// Applies one selection state to the whole tree by starting propagation at the root of the
        /// current model. Nothing happens before a model exists.
        /// </summary>
        public virtual void SetSelection(bool flag)
        {
            try
            {
                // The local copy shadows the field and reads the model most recently built by
                // UDFMLoadGrid.
                SPNodeTreeModel model = this.model;
                if (model != null && model.Root != null)
                {
                    // How far the flag spreads is decided by the tree control's
                    // triggerPropagation.
                    model.Root.triggerPropagation(flag);
                }

            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("UDFExtraction.SetSelection:" + e.Message + "Stack=" + e.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }


        // load the grid view
        public SPNodeTreeModel UDFMLoadGrid()
        {
            // new spnode tree
            model = new SPNodeTreeModel();
            // new root
            UDFNode root = new UDFNode("UDFRoot", model);
            // Each call builds a completely new model, and the previous one is replaced in the
            // field. The loaders run in this order, so master data comes first at the top level,
            // then the other categories, then user tables.
            try
            {
                // load master data
                UDFMLoadMasterData(ref root);
                // load other catergory
                UDFMLoadOtherCatergory(ref root);
                // load user tables
                UDFMLoadUserTables(ref root);
            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("UDFExtraction.UDFMLoadGrid:" + e.Message + "Stack=" + e.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
            // The root is attached even when a loader threw, so the grid shows whatever groups
            // were already added.
            model.Root = root;
            // return model
            return model;
        }

        /// <summary>
        /// Builds one tree node from a field item. Group nodes (isLeaf false) get only the label,
        /// ID, alias, description, type and default. Leaves also get the table, field and link
        /// identifiers that identify the field for selection.
        /// </summary>
        private UDFNode AddUDFNode(string categoryVar, string typeVar, UDFItem dagUFD, bool isLeaf)
        {
            UDFNode currentNode = new UDFNode(categoryVar, model);
            // nodeId is never reset, so IDs stay unique across rebuilds and can safely key
            // nodeMap, which is also never cleared.
            currentNode.ID = nodeId++;
            currentNode.Title = dagUFD.AliasID;
            currentNode.Description = dagUFD.Description;
            currentNode.Type = typeVar;
            currentNode.Default = dagUFD.Default;
            // Any NotNull value other than "N" shows as mandatory; for example "Y" gives true.
            // Group nodes always show false.
            currentNode.Mandatory = isLeaf ? !dagUFD.NotNull.Equals("N") : false;
            currentNode.Index = isLeaf ? !dagUFD.IndexID.Equals("N") : false;
            // Only leaves have IsLeaf set to true. Group nodes also carry no linked table in the
            // grid, even when RTable was set on the item.
            if (isLeaf)
            {
                currentNode.LinkedTable = dagUFD.RTable;
                currentNode.TableID = dagUFD.TableID;
                currentNode.FieldID = dagUFD.FieldID;
                currentNode.AliasID = dagUFD.AliasID;
                currentNode.IsLeaf = isLeaf;
                currentNode.LinkedUDO = dagUFD.LinkedUDO;
            }
            return currentNode;
        }
   
        /// <summary>
        /// Blanks the listed string properties so a UDFItem reused for the next group node shows no
        /// values from the previous table. A null reference does nothing.
        /// </summary>
        void ResetObject(ref UDFItem dagUFD)
        {
            // only when the refered object is not null
            if (dagUFD != null)
            {
                // LinkedUDO is not among the reset properties.
                dagUFD.ActionStr = string.Empty;
                dagUFD.AliasID = string.Empty;
                dagUFD.Default = string.Empty;
                dagUFD.Description = string.Empty;
                dagUFD.EditSize = string.Empty;
                dagUFD.EditType = string.Empty;
                dagUFD.FieldID = string.Empty;
                dagUFD.IndexID = string.Empty;
                dagUFD.NotNull = string.Empty;
                dagUFD.RField = string.Empty;
                dagUFD.RTable = string.Empty;
                dagUFD.SizeID = string.Empty;
                dagUFD.Sys = string.Empty;
                dagUFD.TableID = string.Empty;
                dagUFD.TypeID = string.Empty;
            }
        }

        /// <summary>
        /// These four tables are left out of the master data tree, both as top-level tables and as
        /// child tables.
        /// </summary>
        private bool UDFIsDuplicatedTable(DBM_MD_Table ti)
        {
            return (ti.table.Equals("UITM") || ti.table.Equals("UITW") || ti.table.Equals("SITM") || ti.table.Equals("SITW"));
        }

        /// <summary>
        /// Scans every extracted field and keeps those whose TableID equals table exactly.
        /// Non-system fields become leaf nodes showing the given category text and a type
        /// description. System fields get no node; instead they get a default entry in
        /// UDFSelectedMap. Only the returned leaves are attached to the tree, by the caller through
        /// addAvailableChildren.
        /// </summary>
        private List<UDFNode> UDFMLoadExtraFields(List<int> path, UDFItem dagUFD, string categoryVar, string typeVar, string table)
        {
            string udtKey;

            List<UDFNode> children = new List<UDFNode>();
            
            // The whole field map is scanned once per call, so building the tree costs one full
            // scan for each table visited.
            Dictionary<UDFPrimaryKey, UDFItem> map = Global.m_DataExtractor.UDFItemMap;
            foreach (KeyValuePair<UDFPrimaryKey, UDFItem> pair in map)
            {
                // table id
                udtKey = pair.Value.TableID;
                udtKey.Trim();

                // compare tableid
                if( udtKey.Equals(table))
                {
                    string str;
                    // convert to str
                    dagUFD = pair.Value;
                    // The computed description is passed as typeVar to every leaf built from this
                    // field.
                    UDFIGetFieldDescription(dagUFD, out str);
                    typeVar = str;

                    // update udfselected kmap
                    UDFPrimaryKey key = pair.Key;

                    // UDT Leaf UDF or SYSTEM UDF
                    if (Global.m_DataExtractor.NonSystUDFMap.ContainsKey(key)) //not sys udf
                    {
                        // Field keys found in NonSystUDFMap are the ones shown in the grid and
                        // left for the user to select.
                        children.Add(AddUDFNode(categoryVar, typeVar, dagUFD, true));
                    }
                    else
                    {
                        // For a system field, TableID decides where its default selection comes
                        // from.
                        string linkedTable = dagUFD.TableID;
                        if (linkedTable != null)
                        {
                            // check if linked to UDT
                            if (Global.m_B1Metadata.IsUserTable(linkedTable))
                            {
                                // Substring(1) drops the leading character, so "@X" becomes "X",
                                // the form used as the key in UDTSelectedMap here.
                                linkedTable = linkedTable.Substring(1);
                                // The field takes the Select and Package of its user table, but
                                // only when that table has a selection and the field has none yet.
                                if (Global.m_DataExtractor.UDTSelectedMap.ContainsKey(linkedTable) && !Global.m_DataExtractor.UDFSelectedMap.ContainsKey(key))
                                {
                                    SelectionData selectData = Global.m_DataExtractor.UDTSelectedMap[linkedTable];
                                    // create
                                    SelectionData data = new SelectionData();
                                    // copy
                                    data.Select = selectData.Select;
                                    data.Package = selectData.Package;
                                    // add
                                    Global.m_DataExtractor.UDFSelectedMap.Add(key, data);
                                }
                            }
                            else
                            {
                                // create
                                SelectionData data = new SelectionData();
                                // A system field on a regular table is always packaged with data.
                                // An entry already there from an earlier pass is kept.
                                data.Select = SELECTION_OPTION.SELECT;
                                data.Package = PACKAGE_OPTION.DATA; // package only data
                                // add
                                if (!Global.m_DataExtractor.UDFSelectedMap.ContainsKey(key))
                                {
                                    // On regular tables, system fields default to selected and
                                    // packaged with data, which lets IsValidate examine them.
                                    Global.m_DataExtractor.UDFSelectedMap.Add(key, data);
                                }
                            }
                        }
                    }
                }
            }

            return children;
        }

        /// <summary>
        /// Returns the single non-whitespace character of str as a column type. Anything else
        /// becomes -1, which matches no case in UDFIGetFieldDescription's switch. Unlike
        /// ToEditType, there is no null check before Regex.Replace, so str must not be null.
        /// </summary>
        public DBM_ColumnType ToColumnType(string str)
        {
            // Whitespace is stripped first, so " A " is read as "A".
            str = Regex.Replace(str, @"\s", string.Empty);
            if (str != null && str.Length == 1)
            {
                return (DBM_ColumnType)str[0];
            }
            // With -1, the description falls back to looking up the raw key in UDFI_SUB_TYPES_MAP.
            return (DBM_ColumnType)(-1);
        }

        /// <summary>
        /// Returns the single non-whitespace character of str as an edit type. A null input is
        /// accepted.
        /// </summary>
        public DBM_EditType ToEditType(string str)
        {
            if (str != null)
            {
                str = Regex.Replace(str, @"\s", string.Empty);
            }

            if (str != null && str.Length == 1)
            {
                return (DBM_EditType)str[0];
            }
            // Null, empty or multi-character input maps to 32, the character code of a space.
            return (DBM_EditType)32; // blank
        }
        
        /// <summary>
        /// Builds the Type column text. Alpha fields with the NA or Default edit type, identity
        /// fields, and numeric fields other than time get a resource label, with the size in
        /// parentheses for alpha and numeric. Every other case builds a two-character key from
        /// TypeID and EditType, adjusts it per column type, and looks it up in UDFI_SUB_TYPES_MAP;
        /// a key not found leaves the text empty.
        /// </summary>
        private void UDFIGetFieldDescription(UDFItem dagUFD, out string desc)
        {
            desc = string.Empty;
            
            // The key is built from the raw TypeID and EditType strings, not from the
            // whitespace-stripped copies used for the enums.
            StringBuilder key = new StringBuilder();
            string str;
            bool flag = true;
            desc = string.Empty;
            
            str = dagUFD.TypeID;
            DBM_ColumnType tp = ToColumnType(str);
            key.Append(str);
            
            str = dagUFD.EditType;
            DBM_EditType et = ToEditType(str);
            key.Append(str);

            int size;
            try
            {
                // A missing EditSize, or one that cannot be parsed, shows as size 0.
                size = dagUFD.EditSize == null || dagUFD.EditSize.Length == 0 ? 0 : Convert.ToInt32( dagUFD.EditSize);
            }
            catch (Exception)
            {
                size = 0;
            }


            // flag false means the text is final and the map lookup is skipped.
            switch (tp)
            {
                // alpha
                case DBM_ColumnType.DBM_CT_Alpha:
                    switch( et )
                    {
                        case DBM_EditType.DBM_ET_NA:
                        case DBM_EditType.DBM_ET_Default:
                            // For example, an EditSize of "10" gives the UDFI_ALPHA_STR text
                            // followed by " (10)".
                            str = Properties.Resources.UDFI_ALPHA_STR;
                            desc = string.Format("{0} ({1})", str, size);
                            flag = false;
                            break;
                        
                        case DBM_EditType.DBM_ET_Image:
                            // With the first letter replaced by 'R', the lookup lands among the R
                            // entries (Link, Image).
                            key[0] = 'R';
                            break;
                    }
                    break;
                case DBM_ColumnType.DBM_CT_Identity:
                    str = Properties.Resources.UDFI_IDENTITY_STR;
                    desc = str;
                    flag = false;
                    break;
                // numeric
                case DBM_ColumnType.DBM_CT_Numeric:
                    // Time fields always get the key "DT", which the map shows as "Hour", whatever
                    // the original edit type was.
                    if (et == DBM_EditType.DBM_ET_Time)
                    {
                        key.Remove(0, key.Length);
                        key.Append('D');
                        key.Append('T');
                    }
                    else
                    {
                        str = Properties.Resources.UDFI_NUMERIC_STR;
                        desc = string.Format("{0} ({1})", str, size);
                        flag = false;
                    }
                    break;
                
                // date
                case DBM_ColumnType.DBM_CT_Date:
                    // Forces the edit character to 'D', so a date field's key becomes "DD" (Date).
                    // If the key is shorter than two characters, for example because EditType was
                    // empty, the 'D' is appended instead.
                    if (key.Length < 2)
                    {
                        key.Append('D');
                    }
                    else
                    {
                        key[1] = 'D';
                    }
                    break;
                // memo
                case DBM_ColumnType.DBM_CT_Memo:
                    // Memo fields with the bar edit type get an 'R' first letter. All other memo
                    // fields get the key "AM", which the map shows as "Text".
                    if (et == DBM_EditType.DBM_ET_Bar)
                    {
                        key[0] = 'R';
                    }
                    else
                    {
                        // The key is cleared and rebuilt rather than patched in place.
                        key.Remove(0, key.Length);
                        key.Append('A');
                        key.Append('M');
                    }
                    break;

                // blob 
                case DBM_ColumnType.DBM_CT_Blob:
                    // Blob keys are looked up unchanged.
                    break;

            }
            // Linear scan for an exact match on the finished key; the first match wins and its
            // value becomes the text.
            if (flag)
            {
                foreach (KeyValuePair<string, string> entry in UDFI_SUB_TYPES_MAP)
                {
                    str = entry.Key;
                    if (str.Equals(key.ToString()))
                    {
                        desc = entry.Value;
                        break;
                    }
                }
            }
        }


        // add available children
        private void addAvailableChildren(List<int> path, List<UDFNode> children)
        {
            // Attaches each leaf to its ancestors by walking path from the end back to the start.
            // Each ancestor found in nodeMap gets the current node added, and then becomes the
            // node added to the next ancestor. For example, with path [0, 5, 6], a leaf is added
            // to node 6, node 6 to node 5, and node 5 to node 0. This runs for every leaf, so the
            // same ancestor chain is added again for each one.
            int len = 0;
            int p = 0;
            
            UDFNode child;
            UDFNode parent;
            // for each children (leaf only)
            foreach( UDFNode node in children )
            {
                // backwards find its ancestor from nodemap by the path recursively
                len = path.Count - 1;
                p = 0;                
                child = node;
                parent = null;
                // len counts down from the last path index to 0 inclusive.
                while( len >= 0 )
                {
                    // An ID not in nodeMap is skipped, and the chain continues from the current
                    // child.
                    p = path[len--];                    
                    if( nodeMap.ContainsKey(p) )
                    {
                        parent = nodeMap[p];
                        if( parent != null )
                        {
                            // After this, the ancestor stands in as the child for the next step
                            // up.
                            parent.AddNode(child);
                            child = parent;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the master data group. A table qualifies as a top-level entry if its view order
        /// is not 60, its category is between 100 and 499, its subCategory is 1, and it is not one
        /// of the excluded tables. If other tables share its category with a subCategory from 2 to
        /// 99, the table node gets a second node with the same label holding the table's own
        /// fields, plus one node for each such child table. Otherwise the fields hang directly
        /// under the table node.
        /// </summary>
        private void UDFMLoadMasterData(ref UDFNode root)
        {
            path.Clear();

            string category;
            string typeVar;

            int childrenCount;
            int nodeIndex;

            bool isLoadExtraFields = false;
            List<UDFNode> children = null;

            UDFItem dagUFD = new UDFItem();

            // root == category levle 0           
            // get metadata
            IList<DBM_MD_Table> tables = Global.m_B1Metadata.Tables;

            // md tables count
            // number of tables
            childrenCount = tables.Count;

            // node 0  set category "master data"
            category = Properties.Resources.MASTERDATA_CATEGORY_STR;
            typeVar = string.Empty;
            ResetObject(ref dagUFD);
            
            // node0 is the bottom of path for the whole method, so every leaf added below also
            // reaches node0 through addAvailableChildren.
            UDFNode node0 = AddUDFNode(category, typeVar, dagUFD, false);
            // add to node map
            nodeMap.Add(node0.ID, node0);
            // add to path container
            path.Add(node0.ID);

            // load the data
            // for each table
            for (nodeIndex = 0; nodeIndex < childrenCount; nodeIndex++)
            {
                // node i loop over tables
                DBM_MD_Table ti = tables[nodeIndex];

                // condition #1
                // fliter
                if (ti.viewOrder != UF_LOG_FILE_VIEW_ORDER
                    && ti.category < UF_NO_DISPLAY_CATEGORY_BASE
                    && ti.category >= UF_MASTER_DATA_CATEGORY_BASE
                    && ti.subCategory == 1)
                // if not log file tpye, not no display category(500), master data category
                {
                    // Excluded tables are skipped before any node is created for them.
                    if (UDFIsDuplicatedTable(ti))
                        continue;

                    // add nd 1
                    category = getTableDescriptionStr(ti.description);
                    // Falls back to the raw description index when no description text is found.
                    category = category == null || category.Length == 0 ? ti.description : category;

                    typeVar = string.Empty;
                    ResetObject(ref dagUFD);
                    dagUFD.RTable = ti.table;

                    // add sibling node
                    UDFNode node1 = AddUDFNode(category, typeVar, dagUFD, false);
                    // add to node map
                    nodeMap.Add(node1.ID, node1);
                    // add to path container
                    path.Add(node1.ID);
                    // Reset for each top-level table. It records whether that table has any child
                    // tables and so needs its own second-level node.
                    isLoadExtraFields = false;

                    // check if child exist
                    // inner loop over tables 
                    for (int i = 0; i < childrenCount; i++)
                    {
                        // A table is never treated as its own child.
                        if (nodeIndex == i) continue; // for i!=nodeIndx

                        DBM_MD_Table ii = tables[i];

                        // if table catergory equal and subcategory correct
                        if (ti.category == ii.category
                            && ii.subCategory < UF_NO_DISPLAY_SUB_CATEGORY_BASE
                            && ii.subCategory > 1
                            && ii.viewOrder != UF_LOG_FILE_VIEW_ORDER
                            && !UDFIsDuplicatedTable(ii)
                            )
                        {
                            // the first time when get the child table
                            if (!isLoadExtraFields)
                            {
                                // extract parent

                                dagUFD.RTable = ti.table;
                                // add second level
                                UDFNode node11 = AddUDFNode(category, typeVar, dagUFD, false);
                                // Holds the parent table's own fields once it has children, for
                                // example tree Master Data, then T, then both T (own fields) and
                                // each child table.
                                nodeMap.Add(node11.ID, node11);
                                path.Add(node11.ID);

                                category = string.Empty;

                                // Path here is [node0, node1, node11], so the leaves end up under
                                // node11, which is under node1, which is under node0.
                                children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, ti.table);
                                // add available children
                                if (children != null && children.Count > 0)
                                {
                                    addAvailableChildren(path, children);
                                }
                                // flag: yes load child
                                isLoadExtraFields = true;

                                // remove last path item
                                if (path.Count > 0) path.RemoveAt(path.Count - 1);

                            }

                            // extract children

                            category = getTableDescriptionStr(ii.description);
                            // Each child table gets its own node, labelled with its resolved
                            // description.
                            category = category == null || category.Length == 0 ? ii.description : category;

                            typeVar = string.Empty;
                            ResetObject(ref dagUFD);
                            dagUFD.RTable = ii.table;
                            // add third level
                            UDFNode node111 = AddUDFNode(category, typeVar, dagUFD, false);

                            // add to node map
                            nodeMap.Add(node111.ID, node111);

                            // Pushed just for the field load below and popped right after, so path
                            // goes back to [node0, node1] for the next child.
                            path.Add(node111.ID);

                            category = string.Empty;

                            children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, ii.table);
                            // add available children
                            if (children != null && children.Count > 0)
                            {
                                addAvailableChildren(path, children);
                            }

                            // remove last path item
                            if (path.Count > 0) path.RemoveAt(path.Count - 1);
                        }
                    } // i loop 

                    // didn't find children, this table is leaf
                    if (!isLoadExtraFields)
                    {
                        // load leaf, but don't create new child node 
                        category = string.Empty;

                        // Path is [node0, node1] here, so the fields attach directly under the
                        // table node.
                        children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, ti.table);
                        // add available children
                        if (children != null && children.Count > 0)
                        {
                            addAvailableChildren(path, children);
                        }

                    }

                    // remove last item in path list
                    if (path.Count > 0) path.RemoveAt(path.Count - 1);
                }
            }

            // root add child node and its all leaves in subtree by recursively operating 
            if (node0 != null && node0.HasChild())
            {
                // The group appears only if at least one table yielded a node below it.
                root.AddNode(node0);
            }
        }

        /// <summary>
        /// Resolves a description index to display text. Before the constructor sets
        /// hasConstructed, the text comes from resources, and non-empty results are cached. After
        /// that only the cache is read, so an index not cached during the first build returns null,
        /// and callers then show the raw index.
        /// </summary>
        private string getTableDescriptionStr(string descIdx)
        {
            string tableDesc = null;

            // Before construction finishes, a null or empty description is not cached.
            if (!hasConstructed)
            {
                tableDesc = App.m_B1Resources.getTableDescription(descIdx);
                if (tableDesc != null && tableDesc.Length > 0 && !TABLE_DESC_MAP.ContainsKey(descIdx))
                {
                    TABLE_DESC_MAP.Add(descIdx, tableDesc);
                }
            }
            else
            {
                // After construction, TryGetValue leaves tableDesc null for an unknown index.
                TABLE_DESC_MAP.TryGetValue(descIdx, out tableDesc);
            }

            return tableDesc;
        }

        /// <summary>
        /// Builds one group per category read from resources, in ascending category number because
        /// the map is a SortedDictionary. UDFMLoadCategory skips categories numbered 100 and up,
        /// which master data covers.
        /// </summary>
        private void UDFMLoadOtherCatergory(ref UDFNode root)
        {
            int cIndex = 0;
            string str;
            foreach (KeyValuePair<int, string> entry in UF_CATEGORY_STR_MAP)
            {
                cIndex = entry.Key;
                str = entry.Value;
                // An empty name stops the whole loop, not just this entry.
                if (str == null || str.Length == 0) break;
                UDFMLoadCategory(ref root, cIndex);
            }
        }

        /// <summary>
        /// Builds one category group. First come the subcategory nodes, each holding the fields of
        /// the first non-UDO table with that category and subcategory number. Then come the table
        /// nodes for tables of this category with subCategory 0 whose description is not "(----)".
        /// The group is added to the root only if something was attached to it.
        /// </summary>
        private void UDFMLoadCategory(ref UDFNode root, int cIndex)
        {
            path.Clear();

            string category = string.Empty;
            string typeVar = string.Empty;

            int subIndex, nodeIndex, childrenCount;

            List<UDFNode> children = null;
            UDFItem dagUFD = new UDFItem();
            // get metadata
            IList<DBM_MD_Table> tables = Global.m_B1Metadata.Tables;

            childrenCount = tables.Count;

            UF_CATEGORY_STR_MAP.TryGetValue(cIndex, out category);
            // An unknown or unnamed category produces nothing.
            if (category == null || category.Length == 0)
            {
                return;
            }
            // Categories from 100 up belong to the master data group and are not built here.
            if (cIndex >= UF_MASTER_DATA_CATEGORY_BASE)
            {
                return;
            }


            // category of root of tree
            typeVar = string.Empty;
            ResetObject(ref dagUFD);
            // node0 is created and registered before the subcategory check, so its ID is used even
            // when the group is never shown.
            UDFNode node0 = AddUDFNode(category, typeVar, dagUFD, false);
            nodeMap.Add(node0.ID, node0);
            path.Add(node0.ID);

            // iter by index
            Dictionary<int, string> tmpMap = null;
            UF_SUB_CATEGORY_STR_MAP.TryGetValue(cIndex, out tmpMap);
            // A category with no subcategory entries ends here, so its subCategory 0 tables are
            // not loaded either and node0 is not added.
            if (tmpMap == null) return;
            foreach (KeyValuePair<int, string> entry in tmpMap)
            {
                subIndex = entry.Key;
                category = entry.Value;
                // Only subcategory numbers from 0 to 99 are shown.
                if (subIndex < UF_NO_DISPLAY_SUB_CATEGORY_BASE && subIndex >= 0)
                {
                    typeVar = string.Empty;
                    ResetObject(ref dagUFD);
                    // The subcategory node takes the leaves directly; no separate table node is
                    // created for it.
                    UDFNode node1 = AddUDFNode(category, typeVar, dagUFD, false);
                    // add to node map
                    nodeMap.Add(node1.ID, node1);
                    path.Add(node1.ID);

                    category = string.Empty;

                    // Only the first table with this category and subcategory is used; other
                    // tables with the same pair are ignored.
                    for (nodeIndex = 0; nodeIndex < childrenCount; nodeIndex++)
                    {
                        // Tables of the user-defined object type are left out of subcategory
                        // nodes.
                        if (tables[nodeIndex].category == cIndex && tables[nodeIndex].subCategory == subIndex &&
                            tables[nodeIndex].type != DBM_TableType.DBM_TT_UserDefinedObject)
                        {
                            // Path is [node0, node1], so the fields sit under the subcategory
                            // node.
                            children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, tables[nodeIndex].table);
                            if (children != null && children.Count > 0)
                            {
                                addAvailableChildren(path, children);
                            }
                            // we don't need to proceed in the loop
                            break;
                        }
                    }

                    // remove last item in list
                    if( path.Count > 0 ) path.RemoveAt(path.Count-1);
                }
            }

            // deal data w/o subcategory
            //  the sereis of tables which contain category but without subcategory
            DBM_MD_Table ti;

            // Path is back to [node0] here, so these table nodes sit directly under the category
            // node.
            for (nodeIndex = 0; nodeIndex < childrenCount; nodeIndex++)
            {
                ti = tables[nodeIndex];
                // subCategory 0 marks a table that belongs to the category without any
                // subcategory.
                if (ti.category == cIndex && ti.subCategory == 0 && !ti.description.Equals("(----)"))
                {
                    // add add'l node
                    // string desc
                    category = getTableDescriptionStr(ti.description);
                    category = category == null || category.Length == 0 ? ti.description : category;
                    subIndex = 0;
                    ResetObject(ref dagUFD);
                    dagUFD.RTable = ti.table;
                    // typeVar stays empty at this point, so the table node shows no type.
                    UDFNode node11 = AddUDFNode(category, typeVar, dagUFD, false);
                    nodeMap.Add(node11.ID, node11);
                    path.Add(node11.ID);
                    category = string.Empty;

                    // load extra
                    children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, ti.table);

                    // add available children
                    if (children != null && children.Count > 0)
                    {
                        addAvailableChildren(path, children);
                    }

                    // The pop leaves [node0] for the next table.
                    if (path.Count > 0) path.RemoveAt(path.Count - 1);

                }
            }

            // root add child node and its all leaves in subtree by recursively operating 
            if (node0 != null && node0.HasChild())
            {
                // A category whose subcategories and tables held no leaves does not appear.
                root.AddNode(node0);
            }
        }

        // load user tables
        private void UDFMLoadUserTables(ref UDFNode root)
        {
            // Builds the user tables group: one node per extracted user table, labelled with its
            // description or else its name, holding the fields whose TableID is '@' followed by
            // the table name.
            path.Clear();

            string category = string.Empty;
            string typeVar = string.Empty;
            string table = string.Empty;

            int nodeIndex, childrenCount;
            List<UDTItem> udts = null;
            List<UDFNode> children = null;
            UDFItem dagUFD = new UDFItem();
            // "User Tables" category first
            category = Properties.Resources.UDFM_USER_TABLES_STR; 
            typeVar = string.Empty;
            ResetObject(ref dagUFD);
            // node0 is registered before the extraction check, so a failed extraction leaves it
            // unused.
            UDFNode node0 = AddUDFNode(category, typeVar, dagUFD, false);
            nodeMap.Add(node0.ID, node0);
            path.Add(node0.ID);

            // User tables are extracted only when the count is 0 or below. A positive count from
            // an earlier run is reused, along with UDTItemList.
            if( Global.m_nUDTCount <= 0 ) 
            {
                Global.m_nUDTCount = Global.m_DataExtractor.ExtractUDT();
                // On failure (-1) the method returns before adding anything to the root.
                if( Global.m_nUDTCount == -1 ) return;
            }
            udts = Global.m_DataExtractor.UDTItemList;
            
            // node for each UDT
            childrenCount = udts.Count;
            for (nodeIndex = 0; nodeIndex < childrenCount; nodeIndex++)
            {
                // An empty description falls back to the table name.
                category = udts[nodeIndex].UDT_Desc;
                category.Trim();
                if (category == null || category.Length == 0)
                {
                    category = udts[nodeIndex].UDT_Name;
                    category.Trim();
                }

                typeVar = string.Empty;
                ResetObject(ref dagUFD);
                // For example, a name "X" gives the table key "@X", which must equal the field's
                // TableID exactly for a field to be attached.
                table = udts[nodeIndex].UDT_Name;
                table = dbmTokenUserDefined + table;
                table.Trim();

                dagUFD.RTable = table;
                UDFNode node11 = AddUDFNode(category, typeVar, dagUFD, false);
                nodeMap.Add(node11.ID, node11);
                path.Add(node11.ID);

                category = string.Empty;
                // Path is [node0, node11], so each user table's fields sit under its own node.
                children = UDFMLoadExtraFields(path, dagUFD, category, typeVar, table);
                // add available children
                if (children != null && children.Count > 0)
                {
                    addAvailableChildren(path, children);
                }

                if( path.Count > 0 ) path.RemoveAt(path.Count-1);
            }

            // root add child node and its all leaves in subtree by recursively operating 
            if (node0 != null && node0.HasChild())
            {
                // The group is shown only when at least one user table produced a leaf.
                root.AddNode(node0);
            }
        }
        
        /// <summary>
        /// Expand and collapse only change how the tree is displayed, not what is selected.
        /// </summary>
        private void ExpandAll(object sender, RoutedEventArgs e)
        {
            UDFTree.expandAll(true);
        }

        private void CollapseAll(object sender, RoutedEventArgs e)
        {
            UDFTree.expandAll(false);
        }

        /// <summary>
        /// SetSelection already logs its own exceptions, so this catch only covers failures outside
        /// it.
        /// </summary>
        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                SetSelection(false);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDFExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        /// <summary>
        /// Selects every node through the root's propagation, the same way ClearSelection clears
        /// them.
        /// </summary>
        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                SetSelection(true);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDFExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }
    } // end of class 
}

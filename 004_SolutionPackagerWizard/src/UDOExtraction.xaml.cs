/*
 * Wizard page that lists the extracted UDOs in a DataTable bound to m_ListView and lets the user
 * choose which to package. Any change to a row's Selected column goes through tbl_ColumnChanged
 * into UDOSelectedMap as "Y" or "N", and is then cascaded to the UDO's tables in UDTSelectedMap.
 * init clears the shared maps, extracts again and rebuilds the table; it runs on construction and
 * on every company change. System UDOs are forced to "Y" and get no row. Select All and Clear
 * Selection find rows through udoRowMap.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Windows;
using System.Collections.Generic;

using SAPB1.Windows;
using SAPB1.Addon;

using PackagerLogic;

namespace SolutionPackagerWizard
{
    public partial class UDOExtraction : System.Windows.Controls.Page, IPageValidator
    {
        /// <summary>
        /// Replaced by CreateDataTable on each init; setSelection works on whichever table is
        /// current.
        /// </summary>
        private DataTable tbl = null;
        /// <summary>
        /// Scratch list holding a snapshot of UDOSelectedMap's keys for setSelection.
        /// </summary>
        private List<String> udoKeys = new List<String>(); 
        /// <summary>
        /// Maps a UDO code to its index in tbl.Rows. The index comes from the same counter used
        /// while rows are appended, so it matches the row's position in the table.
        /// </summary>
        private IDictionary<string, int> udoRowMap = new Dictionary<string, int>();
        //udo extraction wizard page

        public delegate void SetImageStepDelegate(int nStep);  
        /// <summary>
        /// Exceptions are logged and swallowed, so a failure leaves the page constructed but
        /// possibly with an empty list.
        /// </summary>
        public UDOExtraction()
        {
            try
            {
                InitializeComponent();
                Title = Properties.Resources.UDOExtraction_Title;
                this.Tag = Properties.Resources.UDOExtraction_SubTitle;
                m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
                m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;

                UDO_Code.Header = Properties.Resources.UDOCode_str;
                UDO_Name.Header = Properties.Resources.UDOName_str;
                UDO_Table.Header = Properties.Resources.UDOTable_str;    
                
                this.Loaded += new RoutedEventHandler(UDOExtraction_Loaded);
                this.Unloaded += new RoutedEventHandler(UDOExtraction_Unloaded);
                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);
                FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());

                init();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDOExtraction.UDOExtraction:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            FormUtils.SortListView(m_ListView, e);
        }

        /// <summary>
        /// Always true, so this page never blocks moving on in the wizard.
        /// </summary>
        public virtual bool IsValidate()
        {
            return true;
        }


        
        public virtual bool Prepare()
        {
            return true;
        }

        /// <summary>
        /// Acts only on the Selected column. Column 0 (Code) is the key, and Remove followed by Add
        /// replaces any old value. Example: unticking the row for "X" stores "N" under "X" and sets
        /// each of X's tables to UNCHECKED with package NO.
        /// </summary>
        protected static void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            if(args.Column.ColumnName.Equals("Selected"))
            {
                if(Global.m_DataExtractor.UDOSelectedMap==null)
                    return;
                if(args==null)
                    return;
                if(args.Row ==null)
                    return;
                if(args.Row.ItemArray==null || args.Row.ItemArray.Length<=0)
                    return;
                string key = args.Row.ItemArray[0].ToString();
                if(Global.m_DataExtractor.UDOSelectedMap.ContainsKey(key))
                    Global.m_DataExtractor.UDOSelectedMap.Remove(key);
                bool val = Convert.ToBoolean(args.ProposedValue);
                Global.m_DataExtractor.UDOSelectedMap.Add(key, val?"Y":"N");

                updateChildrenUDT(key, val);
            }
        }
        
        /// <summary>
        /// A code with no UDOItem does nothing. Checked tables get UNDETERMINABLE and package YES;
        /// unchecked tables get UNCHECKED and package NO. Missing entries are created and existing
        /// ones overwritten.
        /// </summary>
        private static void updateChildrenUDT(string key, bool isChecked)
        {
            UDOItem udoItem = null;
            if(Global.m_DataExtractor.UDOItemMap.ContainsKey(key))
            {
                udoItem = Global.m_DataExtractor.UDOItemMap[key];
                List<string> tblList = udoItem.Array_Tables;
                foreach(string tbl in tblList)
                {
                    if(!Global.m_DataExtractor.UDTSelectedMap.ContainsKey(tbl))
                    {
                        SelectionData sData = new SelectionData();
                        sData.Select = isChecked ? SELECTION_OPTION.UNDETERMINABLE : SELECTION_OPTION.UNCHECKED;
                        sData.Package = isChecked ? PACKAGE_OPTION.YES : PACKAGE_OPTION.NO;
                        Global.m_DataExtractor.UDTSelectedMap.Add(tbl,sData);
                    }
                    else
                    {
                        Global.m_DataExtractor.UDTSelectedMap[tbl].Select = isChecked ? SELECTION_OPTION.UNDETERMINABLE : SELECTION_OPTION.UNCHECKED;
                        Global.m_DataExtractor.UDTSelectedMap[tbl].Package = isChecked ? PACKAGE_OPTION.YES : PACKAGE_OPTION.NO;
                    }
                }
            }
        }

        /// create a data table of the udos
        ///  datatable    table name = UDOs    col = Code, Name, Table, Selected, Enabled
        ///  system standard udos are force selected and get no row.
        
        private DataTable CreateDataTable(IDictionary<string, UDOItem> udoMap)
        {
            // Each call makes a new table with its own ColumnChanged handler, and the handler
            // writes straight into the shared maps.
            tbl = new DataTable("UDOs");
            tbl.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);
            
            tbl.Columns.Add("Code", typeof(string));
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Table", typeof(string));
            tbl.Columns.Add("Selected", typeof(bool));
            tbl.Columns.Add("Enabled", typeof(bool));
            
            string udoName = string.Empty;
            string udoCode = string.Empty;
            string udoTable = string.Empty;
            string val = string.Empty;
            bool isChecked = false;
            // Never changes, so the Enabled column is true for every row.
            bool isStdUDO = true;
            int cnt = 0;

            foreach (var item in udoMap)
            {
                UDOItem udoItem = item.Value;
                 
                udoName = udoItem.UDO_Name;
                udoCode = udoItem.UDO_Code;
                udoTable = udoItem.UDO_Table;

                // System UDOs are stored as "Y", cascade to their tables, and get no row or
                // udoRowMap entry, so Select All and Clear Selection skip them.
                if (Global.m_DataExtractor.SysUDOMap.ContainsKey(udoCode))//if sys standard, then force select
                {
                    if (Global.m_DataExtractor.UDOSelectedMap.ContainsKey(udoCode))
                    {
                        Global.m_DataExtractor.UDOSelectedMap.Remove(udoCode);
                    }
                    Global.m_DataExtractor.UDOSelectedMap.Add(udoCode, "Y");
                    updateChildrenUDT(udoCode, true);
                }
                else
                {
                    val = string.Empty;
                    // TryGetValue leaves val null when the code is absent. Because init clears the
                    // map first, each non-system UDO starts out selected with its tables cascaded.
                    Global.m_DataExtractor.UDOSelectedMap.TryGetValue(udoCode, out val);
                    if (val == null || val.Length == 0)
                    {
                        isChecked = true;
                        Global.m_DataExtractor.UDOSelectedMap.Add(udoCode, "Y");
                        updateChildrenUDT(udoCode, isChecked);
                    }
                    else
                    {
                        isChecked = val.Equals("Y");
                    }
                    //add row
                    tbl.Rows.Add(new object[] { udoCode, udoName, udoTable, isChecked, isStdUDO });
                    // cnt rises only when a row is added, so it stays equal to the new row's
                    // index.
                    udoRowMap.Add(udoCode, cnt++);
                }
              
            }

            return tbl;
        }

        private void init()
        {
            try
            {
                // Resets all shared selection state before extracting. This also clears
                // UDTSelectedMap, which the table selections of other pages depend on.
                Global.m_DataExtractor.IsExtracted = false;
                Global.m_DataExtractor.UDOSelectedMap.Clear();
                Global.m_DataExtractor.UDTSelectedMap.Clear(); //clear other tab map
                Global.m_DataExtractor.RebuildUDOFormStringMap.Clear();
                udoRowMap.Clear();

                Global.m_nUDODLLCount = 0;
                Global.m_nUDOCount = Global.m_DataExtractor.ExtractUDO();////extract udo stand alone udf and udt,

                // A count of -1 stops here, before the list is rebound, so m_ListView keeps its
                // previous DataContext.
                if (Global.m_nUDOCount == -1)
                    return;
                
                m_ListView.DataContext = CreateDataTable(Global.m_DataExtractor.UDOItemMap); 
                m_ListView.Focus();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDOExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
        }

        /// <summary>
        /// Switching company discards all earlier choices and rebuilds the list from a fresh
        /// extraction.
        /// </summary>
        private void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            init();
        }

        /// <summary>
        /// If App.m_workThread is set, it is aborted and cleared, and both wizard buttons are
        /// enabled again.
        /// </summary>
        private void UDOExtraction_Unloaded(object sender, RoutedEventArgs e)
        {   
            if(App.m_workThread != null)
            {
                App.m_workThread.Abort();
                App.m_workThread=null;
            }
            
            App.Wizard.IsNextEnabled = true;  
            App.Wizard.IsBackEnabled=true;  
        }
        /// <summary>
        /// A new GUID is generated each time the page is shown. SetImageStep(-1) only enables the
        /// Next and Back buttons.
        /// </summary>
        void UDOExtraction_Loaded(object sender, RoutedEventArgs e)
        {
            SetImageStep(-1);
            Global.m_GeneralInfo.NewGUID();
            App.Wizard.IsNextEnabled = true;  
            App.Wizard.IsBackEnabled=true;  
        }
        /// <summary>
        /// -2 sends the wizard to the failed page for the PREPARE step and leaves the buttons as
        /// they were; any other value enables Next and Back.
        /// </summary>
        public void SetImageStep(int nStep)
        {
            if(nStep == -2)
            {   
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
                return;
            }
         
            App.Wizard.IsNextEnabled = true;  
            App.Wizard.IsBackEnabled=true;  
        }

        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                setSelection(false);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDTExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                setSelection(true);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("UDTExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
        }

        /// <summary>
        /// Keys are copied first because setting the Selected cell fires tbl_ColumnChanged, which
        /// removes and re-adds the key while the map would otherwise be enumerated. Codes without a
        /// row, such as system UDOs, keep their value.
        /// </summary>
        private void setSelection(bool flag)
        {
            if (tbl != null)
            {
                int nCount = tbl.Rows.Count;
                if (nCount > 0)
                {
                    udoKeys.Clear();
                    var itor = Global.m_DataExtractor.UDOSelectedMap.Keys.GetEnumerator();
                    while (itor.MoveNext())
                    {
                        udoKeys.Add(itor.Current);
                    }
                    for(int index=0; index<udoKeys.Count; index++)
                    {
                        string key = udoKeys[index];

                        int rowIndex = -1;
                        if (udoRowMap.TryGetValue(key, out rowIndex) && rowIndex >= 0 && rowIndex < nCount)
                        {
                            // This assignment already updates the map and the child tables through
                            // tbl_ColumnChanged; the next two lines write the same values again.
                            tbl.Rows[rowIndex]["Selected"] = flag;
                            Global.m_DataExtractor.UDOSelectedMap[key] = flag ? "Y" : "N";
                            updateChildrenUDT(key, flag);
                        }
                    }
                }
            }
        }
    }
}

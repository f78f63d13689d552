/*
 * Shows the user-defined tables found by the shared data extractor in a sortable list view, with
 * one row for each table found in NonSystUDTMap and checkboxes to choose the table and whether its
 * data is packaged. Each table's choice is kept in the shared UDTSelectedMap as a SelectionData
 * entry. The page's DataTable only mirrors that entry, and udtRowMap links a table name to its row
 * so that the checkbox handlers, Select all, Clear selection and Prepare can keep the map and the
 * rows in step. init runs at construction and again on every company change: it reruns the
 * extraction and rebuilds the table, while entries already in UDTSelectedMap keep their state.
 * Tables outside NonSystUDTMap get no row, but they are still entered in the map as unavailable
 * and packaged.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Data;
using System.Collections;
using SAPB1.Addon;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// Interaction logic for UDTExtraction.xaml
    /// </summary>
    public partial class UDTExtraction : System.Windows.Controls.Page, IPageValidator
    {
          /// <summary>
          /// Length of OBJ_TYPE_DESC; an object type code outside 0 to 4 is shown with the
          /// description at index 0.
          /// </summary>
          private const int OBJ_TYPE_DESC_SIZE = 5;
          private string[] OBJ_TYPE_DESC = null;
          /// <summary>
          /// Rows bound to the list view, created by CreateDataTable. It stays null until init gets
          /// that far, which is why every method that touches rows checks it first.
          /// </summary>
          private System.Data.DataTable tbl = null;
          /// <summary>
          /// Maps a table name to its row index in tbl. CreateDataTable fills it in row order, and
          /// init clears it before each rebuild.
          /// </summary>
          private IDictionary<string, int> udtRowMap = new Dictionary<string, int>();

          /// <summary>
          /// Scratch list of map keys, cleared and refilled by Prepare and SetSelection, so that
          /// rows are updated from a snapshot of the keys rather than while the map is being
          /// enumerated.
          /// </summary>
          private List<string> udtKeys = new List<string>();

          /// <summary>
          /// All setup is in one try block, so an exception in any step is logged and the page is
          /// still created, possibly without handlers or rows. loadObjTypeDescription must run
          /// before init, because CreateDataTable reads OBJ_TYPE_DESC.
          /// </summary>
          public UDTExtraction()
          {
               try
               {
                    InitializeComponent();
                    loadObjTypeDescription();

                    Title = Properties.Resources.UDTExtraction_Title;
                    this.Tag = Properties.Resources.UDTExtraction_SubTitle;

                    m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
                    m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;
                    UDT_Name.Header = Properties.Resources.UDTName_str;
                    UDT_Desc.Header = Properties.Resources.UDTDesc_str;
                    UDT_ObjType.Header = Properties.Resources.UDTObjType_str;
                    UDT_Data.Header = Properties.Resources.UDTData_str;

                    this.Loaded += new RoutedEventHandler(UDTExtraction_Loaded);
                    this.Unloaded += new RoutedEventHandler(UDTExtraction_Unloaded);
                    // This handler makes init rebuild the rows whenever Global raises
                    // CompanyChanged; Unloaded does not remove it.
                    PackagerLogic.Global.CompanyChanged += Global_CompanyChanged;

                    // The sorter registered here is the one GridViewColumnHeaderClicked relies on.
                    FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());

                    init();
               }
               catch (Exception ex)
               {
                   Logger.GetLogger().Write("UDTExtraction.UDTExtraction:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
               }
          }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            FormUtils.SortListView(m_ListView, e);
        }

          /// <summary>
          /// The index order must match the ObjType codes, because CreateDataTable uses the code
          /// directly as the index; for example, code 3 is shown as DOCUMENT_DESC_STR.
          /// </summary>
          private void loadObjTypeDescription()
          {
               OBJ_TYPE_DESC = new string[OBJ_TYPE_DESC_SIZE];
               OBJ_TYPE_DESC[0] = Properties.Resources.NO_OBJECT_DESC_STR;
               OBJ_TYPE_DESC[1] = Properties.Resources.MASTER_DATA_DESC_STR;
               OBJ_TYPE_DESC[2] = Properties.Resources.MASTER_DATA_ROWS_DESC_STR;
               OBJ_TYPE_DESC[3] = Properties.Resources.DOCUMENT_DESC_STR;
               OBJ_TYPE_DESC[4] = Properties.Resources.DOCUMENT_ROWS_DESC_STR;
          }

          /// <summary>
          /// No check is made, so the page always accepts moving on.
          /// </summary>
          public virtual bool IsValidate()
          {
               return true;
          }

          /// <summary>
          /// Pushes the current SelectionData of each listed table back into its row, so the rows
          /// show map changes made since the table was built. Only keys present in both
          /// UDTSelectedMap and NonSystUDTMap are used, which skips system tables because they have
          /// no row. The pEnabled column is not refreshed here. Returns false only when an
          /// exception is caught and logged; a missing or empty table still gives true.
          /// </summary>
          public virtual bool Prepare()
          {
               try
               {
                    if(tbl != null)
                    {
                         int rowsCount = tbl.Rows.Count;
                         if(rowsCount > 0)
                         {
                              udtKeys.Clear();
                              //While in Prepare do not add or delete any entry for NonSystUDTMap 
                              IEnumerator udtIter = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.Keys.GetEnumerator();
                              while (udtIter.MoveNext())
                              {
                                   string udtKey = (string)udtIter.Current;
                                   if(PackagerLogic.Global.m_DataExtractor.NonSystUDTMap.ContainsKey(udtKey))
                                   {
                                        udtKeys.Add(udtKey);
                                   }
                              }
                              for(int ii=0; ii < udtKeys.Count; ii++)
                              {
                                   string udtKey = udtKeys[ii];
                                   int udoRow = -1;
                                   udtRowMap.TryGetValue(udtKey, out udoRow);
                                   // The bounds check keeps the row indexer from throwing for an
                                   // index outside the table; such a key is left alone.
                                   if (udoRow >= 0 && udoRow < rowsCount)
                                   {
                                        PackagerLogic.SelectionData selData = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap[udtKey];
                                        tbl.Rows[udoRow]["Selected"] = selData.IsPackaged();
                                        tbl.Rows[udoRow]["PackageData"] = (selData.Package == PackagerLogic.PACKAGE_OPTION.PACKAGE_YES);
                                        tbl.Rows[udoRow]["Enabled"] = (selData.Select != PackagerLogic.SELECTION_OPTION.UNAVAILABLE);
                                   }
                              }
                         }
                    }
                    return true;
               }
               catch (Exception ex)
               {
                    Logger.GetLogger().Write("UDOExtraction.Prepare:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
                    return false;
               }
          }

          /// <summary>
          /// Builds a new table, stores it in tbl and also returns it. The input list is sorted in
          /// place first, so the row order, and therefore the indexes in udtRowMap, follow
          /// UDTItem's ordering.
          /// </summary>
          private System.Data.DataTable CreateDataTable(List<PackagerLogic.UDTItem> udoList)
          {
               tbl = new DataTable("UDTs");
               tbl.Columns.Add("TableName", typeof(string));
               tbl.Columns.Add("Desc", typeof(string));
               tbl.Columns.Add("ObjType", typeof(string));
               tbl.Columns.Add("Selected", typeof(Boolean));
               tbl.Columns.Add("Enabled", typeof(Boolean));
               tbl.Columns.Add("PackageData", typeof(Boolean));
               tbl.Columns.Add("pEnabled", typeof(Boolean));

               string strName = string.Empty;
               string strDesc = string.Empty;
               int objType = 0;
               int rowNumber = 0;
               bool selected = false;
               bool enabled = false;
               bool pSelected = false;
               bool pEnabled = false;
               udoList.Sort();
               foreach (PackagerLogic.UDTItem item in udoList)
               {
                    strName = item.UDT_Name;
                    strDesc = item.UDT_Desc;
                    objType = System.Convert.ToInt32(item.UDT_ObjType);
                    PackagerLogic.SelectionData objSelData = null;
                    // A system table gets no row and no udtRowMap entry; an entry it already has
                    // in the map is left unchanged.
                    if (!PackagerLogic.Global.m_DataExtractor.NonSystUDTMap.ContainsKey(strName))
                    {
                         //Do not show System UDO in the UDO Extraction List
                         //Just make sure that it is added to the map as UNAVAILABLE - PACKAGED - for correct extraction of Key
                         if (!PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.ContainsKey(strName))
                         {
                              SelectionData systemUDO = new SelectionData();
                              systemUDO.Select = SELECTION_OPTION.UNAVAILABLE;
                              systemUDO.Package = PACKAGE_OPTION.PACKAGE_YES;
                              PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.Add(strName, systemUDO);
                         }
                         continue;
                    }
                    else
                    {
                         // The first time a non-system table is seen, it is entered as selected
                         // and packaged, with all four checkboxes checked. A table already in the
                         // map, for example after a company change, takes its flags from the
                         // stored entry instead.
                         if (!PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.ContainsKey(strName))
                         {
                              selected = true;
                              enabled = true;
                              pSelected = true;
                              pEnabled = true;
                              objSelData = new SelectionData();
                              objSelData.Select = SELECTION_OPTION.SELECTED;
                              objSelData.Package = PACKAGE_OPTION.PACKAGE_YES;
                              PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.Add(strName, objSelData); 
                         }
                         else
                         {
                              objSelData = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap[strName];
                              selected = objSelData.IsPackaged();
                              enabled = (objSelData.Select != PackagerLogic.SELECTION_OPTION.UNAVAILABLE);
                              pSelected = (objSelData.Package == PackagerLogic.PACKAGE_OPTION.PACKAGE_YES);
                              pEnabled = objSelData.IsPackaged();
                         }
                         // Values must follow the order of the Columns.Add calls above. Example:
                         // ObjType 4 shows DOCUMENT_ROWS_DESC_STR, while 9 or -1 falls back to
                         // NO_OBJECT_DESC_STR. All four flags are set on both branches before this
                         // point, so nothing carries over from the previous item.
                         tbl.Rows.Add(new object[] { strName, strDesc, ((objType >= 0 && objType < OBJ_TYPE_DESC_SIZE) ? OBJ_TYPE_DESC[objType] : OBJ_TYPE_DESC[0]), 
                              selected, enabled, pSelected, pEnabled });
                         // rowNumber advances only when a row is added, so it always equals the
                         // index of the row just added. Add throws on a name already in udtRowMap,
                         // and init catches and logs that exception.
                         udtRowMap.Add(strName, rowNumber++);
                    }
               }
               return tbl;
          }

          /// <summary>
          /// Resets IsExtracted, reruns the UDT extraction and stores the returned count in
          /// Global.m_nUDTCount. A count of -1 returns before the table is rebuilt, leaving
          /// DataContext and tbl as they were.
          /// </summary>
          private void init()
          {
               try
               {
                    PackagerLogic.Global.m_DataExtractor.IsExtracted = false;
                    udtRowMap.Clear();
                    PackagerLogic.Global.m_nUDTCount = PackagerLogic.Global.m_DataExtractor.ExtractUDT();
                    if (PackagerLogic.Global.m_nUDTCount == -1)
                    {
                         //Error in DI call 
                         return;
                    }
                    m_ListView.DataContext = CreateDataTable(PackagerLogic.Global.m_DataExtractor.UDTItemList);
                    m_ListView.Focus();
               }
               catch (Exception ex)
               {
                    Logger.GetLogger().Write("UDOExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
               }
          }

          /// <summary>
          /// Rebuilds the rows from the new company's tables; a table whose name is already in
          /// UDTSelectedMap reuses its stored choice.
          /// </summary>
          void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
          {
               init();
          }

          /// <summary>
          /// Aborts any worker thread still held in App.m_workThread and clears the reference, then
          /// re-enables both wizard buttons.
          /// </summary>
          void UDTExtraction_Unloaded(object sender, RoutedEventArgs e)
          {
               if (App.m_workThread != null)
               {
                    App.m_workThread.Abort();
                    App.m_workThread = null;
               }
               App.Wizard.IsNextEnabled = true;
               App.Wizard.IsBackEnabled = true;
          }

          /// <summary>
          /// SetImageStep(-1) takes its else path, so both buttons are already enabled before the
          /// two lines below run. A new GUID is generated each time the page is loaded.
          /// </summary>
          void UDTExtraction_Loaded(object sender, RoutedEventArgs e)
          {
               SetImageStep(-1);
               PackagerLogic.Global.m_GeneralInfo.NewGUID();
               App.Wizard.IsNextEnabled = true;
               App.Wizard.IsBackEnabled = true;
          }

          /// <summary>
          /// A value of -2 sends the wizard to its failure page for the PREPARE step; every other
          /// value, including the -1 passed by Loaded, enables Next and Back.
          /// </summary>
          public void SetImageStep(int nStep)
          {
               if (nStep == -2)
               {
                    App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
               }
               else
               {
                    App.Wizard.IsNextEnabled = true;
                    App.Wizard.IsBackEnabled = true;
               }
          }

          #region Events
          /// <summary>
          /// Passes true, so OnSelectionChanged changes both Select and Package.
          /// </summary>
          private void OnSelect(object sender, RoutedEventArgs e)
          {
              OnSelectionChanged(sender, true);
          }

          /// <summary>
          /// Passes false, so only the Package option changes.
          /// </summary>
          private void OnPackageData(object sender, RoutedEventArgs e)
          {
              OnSelectionChanged(sender, false);
          }

          /// <summary>
          /// The checkbox's Tag carries the table name, which is the key in both UDTSelectedMap and
          /// udtRowMap. A sender that is not a checkbox, or a Tag that is not a string, is ignored.
          /// </summary>
          private void OnSelectionChanged(object sender, bool selectColumn)
          {
               try
               {
                    if (PackagerLogic.Global.m_DataExtractor.UDTSelectedMap == null || udtRowMap == null)
                    {
                         return;
                    }

                    System.Windows.Controls.CheckBox chkbox = sender as System.Windows.Controls.CheckBox;
                    if (chkbox != null)
                    {
                         // IsChecked.Value throws when the checkbox is indeterminate (null); the
                         // catch below logs that.
                         Boolean bcheck = chkbox.IsChecked.Value;
                         string tag = chkbox.Tag as string;
                         if (tag != null)
                         {
                              SelectionData data = null;
                              if (PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.ContainsKey(tag))
                              {
                                   data = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap[tag];
                                   // Selecting or clearing a table sets Package the same way and
                                   // copies the new state into the row's PackageData and pEnabled,
                                   // so the data flags follow the table checkbox. Example:
                                   // unchecking gives UNSELECTED, PACKAGE_NO, and false in both
                                   // columns.
                                   if (selectColumn)
                                   {
                                        data.Select = bcheck ? SELECTION_OPTION.SELECTED : SELECTION_OPTION.UNSELECTED;
                                        data.Package = bcheck ? PACKAGE_OPTION.PACKAGE_YES : PACKAGE_OPTION.PACKAGE_NO;
                         
                                        if (tbl != null)
                                        {
                                             int rowsCount = tbl.Rows.Count;
                                             if(rowsCount > 0)
                                             {
                                                  int udoRow = -1;
                                                  udtRowMap.TryGetValue(tag, out udoRow);
                                                  if (udoRow >= 0 && udoRow < rowsCount)
                                                  {
                                                       tbl.Rows[udoRow]["PackageData"] = bcheck;
                                                       tbl.Rows[udoRow]["pEnabled"] = bcheck;
                                                  }
                                             }
                                        }
                                   }
                                   else
                                   {
                                        // The data checkbox changes Package only; Select and the
                                        // row stay as they are.
                                        data.Package = bcheck ? PACKAGE_OPTION.PACKAGE_YES : PACKAGE_OPTION.PACKAGE_NO;
                                   }
                              }
                              else
                              {
                                   // A name missing from the map is added as selected and
                                   // packaged, whatever the new state of the checkbox.
                                   data = new SelectionData();
                                   data.Select = SELECTION_OPTION.SELECTED;
                                   data.Package = PACKAGE_OPTION.PACKAGE_YES;
                                   PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.Add(tag, data);
                              }
                         }
                    }
               }
               catch (Exception ex)
               {
                    Logger.GetLogger().Write("UDTExtraction.OnColumnChanged:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
               }
          }

          /// <summary>
          /// Thin wrapper for the Clear selection button; any exception from SetSelection is
          /// logged.
          /// </summary>
          private void ClearSelection(object sender, RoutedEventArgs e)
          {
               try
               {
                    SetSelection(false);
               }
               catch (Exception ex)
               {
                    Logger.GetLogger().Write("UDTExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
               }
          }

          /// <summary>
          /// Thin wrapper for the Select all button; any exception from SetSelection is logged.
          /// </summary>
          private void SelectAll(object sender, RoutedEventArgs e)
          {
               try
               {
                    SetSelection(true);
               }
               catch (Exception ex)
               {
                    Logger.GetLogger().Write("UDTExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
               }
          }

          /// <summary>
          /// Applies Select all (true) or Clear selection (false) to every key in UDTSelectedMap
          /// that has a row in range. Only entries in the opposite state change: true affects
          /// UNSELECTED entries and false affects SELECTED ones, so UNAVAILABLE entries are never
          /// touched. Each change updates the map entry and the row's Selected, PackageData and
          /// pEnabled together; Enabled is left as it is.
          /// </summary>
          private void SetSelection(bool flag)
          {
               if (tbl != null)
               {
                    int rowsCount = tbl.Rows.Count;
                    if(rowsCount > 0)
                    {
                         udtKeys.Clear();
                         //While in SetSelection do not add or delete any entry for NonSystUDTMap 
                         IEnumerator udtIter = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.Keys.GetEnumerator();
                         while (udtIter.MoveNext())
                         {
                              // Unlike Prepare, system keys are copied here too; the ones
                              // CreateDataTable added are UNAVAILABLE and so match neither branch
                              // below.
                              udtKeys.Add((string)udtIter.Current);
                         }
                         for(int ii=0; ii < udtKeys.Count; ii++)
                         {
                              string udtKey = udtKeys[ii];
                              int udtRow = -1;
                              udtRowMap.TryGetValue(udtKey, out udtRow);
                              if (udtRow >= 0 && udtRow < rowsCount)
                              {
                                   PackagerLogic.SelectionData selData = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap[udtKey];
                                   // Example: with true, an UNSELECTED table becomes SELECTED and
                                   // PACKAGE_YES with its three row flags set, while an already
                                   // SELECTED table keeps whatever Package value it had.
                                   if (flag && (selData.Select == PackagerLogic.SELECTION_OPTION.UNSELECTED))
                                   {
                                        tbl.Rows[udtRow]["Selected"] = flag;
                                        tbl.Rows[udtRow]["PackageData"] = flag;
                                        tbl.Rows[udtRow]["pEnabled"] = flag;
   
                                        selData.Select = PackagerLogic.SELECTION_OPTION.SELECTED;
                                        selData.Package = PackagerLogic.PACKAGE_OPTION.PACKAGE_YES;
                                   }
                                   else if (!flag && (selData.Select == PackagerLogic.SELECTION_OPTION.SELECTED))
                                   {
                                        tbl.Rows[udtRow]["Selected"] = flag;
                                        tbl.Rows[udtRow]["PackageData"] = flag;
                                        tbl.Rows[udtRow]["pEnabled"] = flag;
                                   
                                        selData.Select = PackagerLogic.SELECTION_OPTION.UNSELECTED;
                                        selData.Package = PackagerLogic.PACKAGE_OPTION.PACKAGE_NO;
                                   } 
                              }
                         }
                    }
               }
          }
          #endregion
     }
}

/*
 * Lets the user pick which database objects and SQL scripts go into the package. The category
 * lists live in Global.m_ISVObjListArray. The first time the checkbox is turned on, OnEnableISV
 * has Global.m_DataExtractor fill those lists and builds the left category list from them. Picking
 * a category reshapes the detail grid's columns, templates and buttons, then binds the grid to
 * that category's list, which becomes m_ISVObjList for the button and header handlers. A category
 * is found by looking up its display text in m_strItem, so positions there must equal
 * ISVItem.ITEMTYPE values.
 */
using Microsoft.Win32;
using PackagerLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using SolutionPackagerWizard.Properties;


namespace SolutionPackagerWizard
{
    public partial class PageISVItems : Page, IPageValidator
    {
        /// <summary>
        /// The list bound to the detail grid. DisplayDetail sets it, and it stays null until a
        /// category has been shown.
        /// </summary>
        ISVObjList m_ISVObjList = null;
        /// <summary>
        /// Becomes true once extraction has run and the category list is built.
        /// Global_CompanyChanged resets it, so the next enable extracts again.
        /// </summary>
        bool m_bIsLoaded = false;
        
        /// <summary>
        /// Display names of the categories. Position 0 is an empty entry that is never listed,
        /// because OnEnableISV starts at 1. Each later position is cast straight to
        /// ISVItem.ITEMTYPE, with Script last.
        /// </summary>
        List<string> m_strItem = new List<string>()
        {
            "",
            Properties.Resources.ISVItem_Table,
            Properties.Resources.ISVItem_View,
            Properties.Resources.ISVItem_Proc,
            Properties.Resources.ISVItem_Func,
            Properties.Resources.ISVItem_Type,
            Properties.Resources.ISVItem_Xml,
            Properties.Resources.ISVItem_Synonyms,
            Properties.Resources.ISVItem_FileTable,
            Properties.Resources.ISVItem_Sequence,
            Properties.Resources.ISVItem_Script
        };

        /// <summary>
        /// Titles for the name column, in the same order as m_strItem.
        /// m_ISVItemList_SelectionChanged passes the entry at the item type's position to
        /// DisplayDetail.
        /// </summary>
        List<string> m_strItemName = new List<string>(){
            "",
            Properties.Resources.ISVItem_TableName,
            Properties.Resources.ISVItem_ViewName,
            Properties.Resources.ISVItem_ProcName,
            Properties.Resources.ISVItem_FuncName,
            Properties.Resources.ISVItem_TypeName,
            Properties.Resources.ISVItem_XmlName,
            Properties.Resources.ISVItem_SynonymsName,
            Properties.Resources.ISVItem_FileTableName,
            Properties.Resources.ISVItem_SequenceName,
            Properties.Resources.ISVItem_ScriptName
        };

        public PageISVItems()
        {
            InitializeComponent();
           
            //use resx for multi-language supportions
            Title = Properties.Resources.PageISVItem_m_PageTitle;
            this.Tag = Properties.Resources.PageISVItem_m_PageSubTitle;
            m_btnAll.Content = Properties.Resources.PageISVItem_m_btnAll ;
            m_btnNone.Content = Properties.Resources.PageISVItem_m_btnNone;            
            m_btnAdd.Content = Properties.Resources.PageISVItem_m_AddButton;
            m_btnRemove.Content = Properties.Resources.PageISVItem_m_RmvButton;
            PageISVItems_Check.Content = Properties.Resources.PageISVItem_Check;
            
            // Loaded can run again when the page is shown again. PageISVTable_Loaded uses
            // m_bIsLoaded to tell a return visit from the first load.
            this.Loaded += new RoutedEventHandler(PageISVTable_Loaded);
            this.Unloaded += new RoutedEventHandler(PageISVItems_Unloaded);
            m_DetailListView.SelectionChanged += new SelectionChangedEventHandler(m_TBListView_SelectionChanged);
            m_ISVItemList.SelectionChanged += new SelectionChangedEventHandler(m_ISVItemList_SelectionChanged);
            // Lets the page drop objects that were extracted for the previous company.
            Global.CompanyChanged += new PackagerLogic.EventCompanyChanged(Global_CompanyChanged);
        }

        /// <summary>
        /// Empties the category list and every extracted object list, clears the package flag and
        /// unchecks the box. Turning packaging on again then re-extracts for the new company.
        /// </summary>
        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            Global.m_DataExtractor.IsExtracted = false;

            //clear the entire possible changed item list.
            //clean up.
            m_ISVItemList.Items.Clear();
            m_bIsLoaded = false;
            Global.m_bPackageISVItems = false;
            // Lists are cleared in place, so a grid still bound to one of them shows it empty
            // rather than stale rows.
            for (int i = 0; i < Global.m_ISVObjListArray.Length; i++)
            {
                if (Global.m_ISVObjListArray[i] != null)
                    Global.m_ISVObjListArray[i].Clear();
            }
            Global.m_nISVTableCount = 0;

            Global.m_DataExtractor.IsExtracted = false;

            PageISVItems_Check.IsChecked = false;
        }

        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            // Changed item choices make any earlier extraction stale, and Refresh redraws the
            // rows.
            Global.m_DataExtractor.IsExtracted = false;

            m_DetailListView.Items.Refresh();
        }
        void PageISVItems_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Sets the column headers for the category and binds the grid. Tables get schema and data
        /// headers, and scripts get run and select headers. For other categories only the second
        /// column's header is set, and the third column stays hidden at width 0.
        /// </summary>
        void DisplayDetail(ISVItem.ITEMTYPE itemType, String strTitle)
        {
            PageISVItems_ObjName.Header = strTitle;
            if (itemType == ISVItem.ITEMTYPE.TABLE)
            {
                PageISVItems_Select.Header = Properties.Resources.ISVItem_SchemaName;
                ((PageISVItems_Select2.Header as GridViewColumnHeader)).Content = Properties.Resources.ISVItem_DataName;
            }
            else if (itemType == ISVItem.ITEMTYPE.SCRIPT)
            {
                PageISVItems_Select.Header = Properties.Resources.ISVItem_Run;
                ((PageISVItems_Select2.Header as GridViewColumnHeader)).Content = Properties.Resources.ISVItem_SelectName;
            }
            else
            {
                PageISVItems_Select.Header = Properties.Resources.ISVItem_SelectName;
            }
           
            m_DetailListView.ItemsSource = Global.m_ISVObjListArray[(int)itemType];
            // Handlers such as SelectAll, HeaderClicked and the script buttons act on this field,
            // so it must point at the list the grid shows.
            m_ISVObjList = Global.m_ISVObjListArray[(int)itemType];

            // A new category starts scrolled to its first row. Empty lists are skipped because
            // there is no item [0] to index.
            if (Global.m_ISVObjListArray[(int)itemType].Count > 0)
            {
                m_DetailListView.ScrollIntoView(Global.m_ISVObjListArray[(int)itemType][0]);
            }
        }

        /// <summary>
        /// Applies the default layout first: text name, checkbox, hidden third column, with All and
        /// None shown. It then specialises for tables or scripts. OnEnableISV calls this with null
        /// arguments, so it must not use sender or e.
        /// </summary>
        void m_ISVItemList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_btnAll.Visibility = m_btnNone.Visibility = Visibility.Visible;
            m_btnAdd.Visibility =
            m_btnRemove.Visibility =
            m_btnUp.Visibility =
            m_btnDown.Visibility = Visibility.Hidden;

            GridViewColumnCollection columns = (m_DetailListView.View as GridView).Columns;
            columns[0].CellTemplate = (DataTemplate)(Resources["TextTemplate"]);
            columns[1].CellTemplate = (DataTemplate)(Resources["CheckTemplate"]);
            columns[2].CellTemplate = (DataTemplate)(Resources["CheckTemplate2"]);
            columns[0].Width = 253;
            columns[1].Width = 52;
            columns[2].Width = 0;

            // With no category selected, only the defaults apply and the grid keeps its previous
            // binding.
            if (m_ISVItemList.SelectedIndex == -1)
                return;

            String strType = ((ListBoxItem)m_ISVItemList.SelectedItem).Content.ToString();
            ISVItem.ITEMTYPE itemType = (ISVItem.ITEMTYPE)m_strItem.IndexOf(strType);

            if (itemType == ISVItem.ITEMTYPE.TABLE)
            {
                // Tables show the third column at width 50, which holds the data checkbox.
                columns[0].Width = 195;
                columns[1].Width = 58;
                columns[2].Width = 50;
            }

            // Scripts use an editable name, a pre/post-run combo box and a browse template, and
            // swap All/None for Add/Remove/Up/Down. Remove, Up and Down start disabled until a row
            // is selected.
            if (itemType == ISVItem.ITEMTYPE.SCRIPT)
            {
                columns[0].Width = 158;
                columns[1].Width = 213;
                columns[2].Width = 0;

                columns[0].CellTemplate = (DataTemplate)(Resources["EditTemplate"]);
                columns[1].CellTemplate = (DataTemplate)(Resources["ComboBoxTemplate"]);
                columns[2].CellTemplate = (DataTemplate)(Resources["BrowseTemplate"]);

               
                m_btnAll.Visibility = m_btnNone.Visibility = Visibility.Hidden;
                m_btnAdd.Visibility =
                m_btnRemove.Visibility =
                m_btnUp.Visibility =
                m_btnDown.Visibility = Visibility.Visible;

                m_btnRemove.IsEnabled = m_btnUp.IsEnabled = m_btnDown.IsEnabled = false;
                // Sorting is cleared for scripts so the grid index equals the collection index
                // that RemoveAt and Move use. It also keeps the shown order as the order the user
                // builds.
                m_DetailListView.Items.SortDescriptions.Clear();
            }
            else
            {
                // Other categories sort by full name. The count check keeps repeated selections
                // from stacking duplicate sort entries.
                if (m_DetailListView.Items.SortDescriptions.Count == 0)
                {
                    m_DetailListView.Items.SortDescriptions.Add(new SortDescription("ISVItemFullName", ListSortDirection.Ascending));
                }
            }

            //process hide second column for standard field
            if (columns[2].Width <= 0)
            {
                (columns[2].Header as GridViewColumnHeader).Visibility = Visibility.Collapsed;
            }
            else
            {
                (columns[2].Header as GridViewColumnHeader).Visibility = Visibility.Visible;
            }

            // Runs after the layout is set, so the headers DisplayDetail writes land on the
            // configured columns.
            DisplayDetail(itemType, m_strItemName[(int)itemType]);
        }

        /// <summary>
        /// Clicking the checkbox column header flips every row to the opposite of the first row's
        /// state. If row 0 is Selected, all rows become unselected. The second column does the same
        /// for DataSelected. Script view hides All, and such clicks are ignored there.
        /// </summary>
        private void HeaderClicked(object sender, RoutedEventArgs e)
        {
            if (m_btnAll.Visibility == Visibility.Hidden)
                return;

            // Climbs from the header's button through its templated parents to the
            // GridViewColumnHeader to learn which column was clicked.
            GridViewColumn headerClicked = (((sender as Button).TemplatedParent as ContentPresenter).TemplatedParent as
                GridViewColumnHeader).Column;
            GridViewColumn firstcol = (m_DetailListView.View as GridView).Columns[1];
            GridViewColumn secondcol = (m_DetailListView.View as GridView).Columns[2];
            if (headerClicked == firstcol && m_ISVObjList.Count > 0)
            {
                bool bSelectAll = !m_ISVObjList[0].Selected;
                SelectAll(bSelectAll, null);
            }
            else if (headerClicked == secondcol && m_ISVObjList.Count > 0)
            {
                bool bDataSelectAll = !m_ISVObjList[0].DataSelected;
                SelectAll(null, bDataSelectAll);
            }
        }

        /// <summary>
        /// Outside scripts, row selection is always cleared, so Remove, Up and Down stay disabled.
        /// With three scripts and row 2 selected, Remove and Up are enabled and Down is not,
        /// because 2 equals Count-1.
        /// </summary>
        private void m_TBListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_ISVItemList.SelectedItem == null)
                return;

            String strSelItem = ((ListBoxItem)m_ISVItemList.SelectedItem).Content.ToString();
            ISVItem.ITEMTYPE itemType = (ISVItem.ITEMTYPE)m_strItem.IndexOf(strSelItem);
            if (itemType != ISVItem.ITEMTYPE.SCRIPT)
                m_DetailListView.SelectedIndex = -1;

            m_btnRemove.IsEnabled = (m_DetailListView.SelectedIndex != -1);
            m_btnUp.IsEnabled = m_btnRemove.IsEnabled && (m_DetailListView.SelectedIndex != 0);
            m_btnDown.IsEnabled = m_btnRemove.IsEnabled && (m_DetailListView.SelectedIndex != m_DetailListView.Items.Count - 1);
        }
        /// <summary>
        /// On a return visit it only resyncs the package flag and control enabling from the
        /// checkbox. The first visit runs the full OnEnableISV load.
        /// </summary>
        void PageISVTable_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_bIsLoaded)
            {
                Global.m_bPackageISVItems = (bool)PageISVItems_Check.IsChecked;
                m_ISVItemList.IsEnabled = m_DetailListView.IsEnabled = m_btnAll.IsEnabled = m_btnNone.IsEnabled = Global.m_bPackageISVItems;
                return;
            }
            OnEnableISV(null, null);
        }

        //***Implement Interface IPageValidator***///
        public virtual bool Prepare()
        {
            // Selections are kept in the Global lists as the user makes them, so there is nothing
            // left to prepare or check here.
            return true;
        }

        public virtual bool IsValidate()
        {
            return true;
        }
        //***End***///

        void OnScriptAdd(object sender, RoutedEventArgs e)
        {
            OnFileBrowse(sender, e);
        }

        void OnScriptRemove(object sender, RoutedEventArgs e)
        {
            // Remove is only enabled while a script row is selected, and script view is unsorted,
            // so this index is valid in m_ISVObjList.
            m_ISVObjList.RemoveAt(m_DetailListView.SelectedIndex);
        }

        void OnScriptUp(object sender, RoutedEventArgs e)
        {
            int index = m_DetailListView.SelectedIndex;
            // Up is disabled for row 0, so index-1 is never negative.
            m_ISVObjList.Move(index, index - 1);
        }

        void OnScriptDown(object sender, RoutedEventArgs e)
        {
            int index = m_DetailListView.SelectedIndex;
            // Down is disabled for the last row, so index+1 stays within the list.
            m_ISVObjList.Move(index, index + 1);
        }

        void OnSelectAll(object sender, RoutedEventArgs e)
        {
            SelectAll(true, true);
        }

        /// <summary>
        /// A null argument leaves that flag unchanged on every item. HeaderClicked uses this to
        /// toggle one column at a time.
        /// </summary>
        void SelectAll(Nullable<bool> bSelect, Nullable<bool> bDataSelect)
        {
            foreach (ISVItem item in m_ISVObjList)
            {
                if (bSelect != null)
                    item.Selected = (bool)bSelect;

                if (bDataSelect != null)
                    item.DataSelected = (bool)bDataSelect;
            }
            Global.m_DataExtractor.IsExtracted = false;

            m_DetailListView.Items.Refresh();
        }

        void OnDeselectAll(object sender, RoutedEventArgs e)
        {
            SelectAll(false, false);
        }

        /// <summary>
        /// Runs for each browse button created by the row template and sets its caption. A cast
        /// failure is swallowed, leaving the button as it was.
        /// </summary>
        void OnBrowseInit(object sender, EventArgs e)
        {
            try
            {
                Button btnBrowse = (Button)sender;
                btnBrowse.Content = Properties.Resources.PageISVItem_m_AddButton;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each row's combo box gets its own two entries, pre-run and post-run.
        /// </summary>
        void OnComboBoxInit(object sender, EventArgs e)
        {
            try
            {
                ComboBox cmbBox = (ComboBox)sender;
                cmbBox.Items.Add(Properties.Resources.ISVItem_PreRun);
                cmbBox.Items.Add(Properties.Resources.ISVItem_PostRun);
            }
            catch (Exception)
            {
            }
        }


        void OnFileNameChanged(object sender, TextChangedEventArgs e)
        {
        }
        /// <summary>
        /// When an editor in a script row gets focus, the row's presenter is found two visual-tree
        /// levels up. The item is then located by reference and its row selected, so Remove, Up and
        /// Down act on the script being edited. If no match is found, index reaches Count and the
        /// selection is left alone.
        /// </summary>
        void OnScriptContentGotFocus(object sender, RoutedEventArgs e)
        {
            Visual visual = (Visual)sender;
            GridViewRowPresenter row = (GridViewRowPresenter)
                VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(visual));
            var selectedScript = (row.Content as ISVItem);
            int index = 0;
            foreach (var script in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.SCRIPT])
            {
                if (Object.ReferenceEquals(script, selectedScript))
                    break;
                index++;
            }
            if (index < Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.SCRIPT].Count)
                m_DetailListView.SelectedIndex = index;
        }

        /// <summary>
        /// Fires when the bound file name is pushed to the item, so every edited path is checked.
        /// </summary>
        void OnFileNameUpdated(object sender, DataTransferEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            ValidateFileWithMsg(txtBox.Text);
        }

        /// <summary>
        /// Return codes 1 and 2 show a warning naming the file. Other codes pass silently. The code
        /// is returned either way.
        /// </summary>
        int ValidateFileWithMsg(String strFileName)
        {
            int retCode = PackageZipper.ValidateSQLScriptFile(strFileName);
            switch (retCode)
            {
                case 1:
                    MessageBox.Show(String.Format(Properties.Resources.PageISVItem_MSG_1, strFileName),
                        Global._AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case 2:
                    MessageBox.Show(String.Format(Properties.Resources.PageISVItem_MSG_3, strFileName),
                        Global._AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                default:
                    break;
            }

            return retCode;
        }

        /// <summary>
        /// The Add button is only visible in script view, so m_ISVObjList is the script list here.
        /// A picked file becomes a new script with both flags set. It is validated after being
        /// added, so a warned file stays in the list. Cancelling only refreshes the grid.
        /// </summary>
        void OnFileBrowse(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "SQL Scripts(*.sql)|*.sql|All Files(*.*)|*.*";

            if (fileDlg.ShowDialog() == true)
            {
                ISVItem newItem = new ISVItem(ISVItem.ITEMTYPE.SCRIPT, "", "");
                newItem.FileName = fileDlg.FileName;
                newItem.Selected = newItem.DataSelected = true;
                m_ISVObjList.Add(newItem);
                ValidateFileWithMsg(newItem.FileName);
            }
            m_DetailListView.Items.Refresh();
        }

      
        /// <summary>
        /// Enables or disables the page's lists and buttons. When enabling, it also ticks Selected
        /// and DataSelected on every item in every category. When disabling, items keep their
        /// flags.
        /// </summary>
        void SelectAllObj(bool bSelected)
        {
            m_ISVItemList.IsEnabled = m_DetailListView.IsEnabled = m_btnAll.IsEnabled = m_btnNone.IsEnabled = bSelected;
            if (m_ISVItemList.IsEnabled)
            {

                for (int i = 0; i <= (int)ISVItem.ITEMTYPE.SCRIPT; i++)
                {

                    if (Global.m_ISVObjListArray[i] != null)
                    {
                        foreach (ISVItem item in Global.m_ISVObjListArray[i])
                        {
                            item.Selected = bSelected;
                            item.DataSelected = bSelected;
                        }

                    }

                }
                Global.m_DataExtractor.IsExtracted = false;
                m_DetailListView.Items.Refresh();


            }
        }

        /// <summary>
        /// Checking the box enables the page. Unchecking disables it and returns early.
        /// </summary>
        void OnEnableISV(object sender, RoutedEventArgs e) 
        {
            Global.m_bPackageISVItems = (bool)PageISVItems_Check.IsChecked;
            SelectAllObj(Global.m_bPackageISVItems);
            if (!Global.m_bPackageISVItems)
                return;

            // Extraction and list building happen only once per load cycle.
            if (m_bIsLoaded)
                return;

            Cursor primaryCursor = this.Cursor;
            Mouse.SetCursor(Cursors.Wait);
            Global.m_DataExtractor.GetISVObjList();

            // Lists only categories that have objects, but always lists Scripts so users can add
            // their own. If only tables and procedures exist, the list is Tables, Procedures,
            // Scripts.
            for (int i = 1; i <= (int)ISVItem.ITEMTYPE.SCRIPT; i++)
            {
                if (Global.m_ISVObjListArray[i].Count > 0 || i == (int)ISVItem.ITEMTYPE.SCRIPT)
                {
                    ListBoxItem itm = new ListBoxItem();
                    itm.Content = m_strItem[i];
                    m_ISVItemList.Items.Add(itm);
                }
            }

            if (m_ISVItemList.Items.Count > 0 && m_ISVItemList.SelectedIndex == -1)
            {
                m_ISVItemList.SelectedIndex = 0;

            }

            Mouse.SetCursor(primaryCursor);
            m_bIsLoaded = true;
            // Runs again because the first call ran before extraction. This pass selects every
            // freshly extracted item.
            SelectAllObj(PageISVItems_Check.IsChecked ?? false);
            // Called directly because setting SelectedIndex to 0 raises no SelectionChanged when
            // index 0 was already selected.
            m_ISVItemList_SelectionChanged(null, null);
        }
    }

}

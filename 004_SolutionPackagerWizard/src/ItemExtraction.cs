/*
 * Lets the user pick which item groups to include. Each rebuild clears the shared extractor
 * collections, extracts the OITM data and binds a freshly built table of group rows to the list
 * view; company changes trigger the same rebuild. Edits to the table's Selected column are
 * mirrored into the shared ItemSelectedMap, which therefore always holds the current choice per
 * group. SetImageStep shows step images and enables or disables navigation, and switches to the
 * failed page on a failure code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Data;

using Microsoft.Win32;

using PackagerLogic;


using Column = System.Windows.Controls.GridViewColumn;

namespace SolutionPackagerWizard
{
    public partial class ItemExtraction : Page, IPageValidator
    {
        /// <summary>
        /// Step indicator images indexed by SetImageStep; reaching the last index counts as
        /// completion.
        /// </summary>
        private List<Image> m_ImageList = new List<Image>();
        /// <summary>
        /// Row count from the last extraction; CreateDataTable builds exactly this many rows.
        /// </summary>
        int m_ListCount;
        /// <summary>
        /// The table currently bound to the list view, replaced on every rebuild and used by
        /// SelectAll and ClearSelection.
        /// </summary>
        private DataTable tbl;
        public delegate void SetImageStepDelegate(int nStep);
        private List<ItemNode> nodes = new List<ItemNode>();


        public ItemExtraction()
        {
            try
            {
                InitializeComponent();
                this.Title = Properties.Resources.ItemExtraction_Title;
                this.Tag = Properties.Resources.ItemExtraction_SubTitle;

                this.ItemExtraction_Group.Header = Properties.Resources.ItemExtraction_ItemGroup_str;

                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);
                FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());
                this.init();

            }
            catch (Exception ex)
            {
                // Errors are only logged, so the page is still created even if loading failed.
                SAPB1.Addon.Logger.GetLogger().Write("ItemExtraction.ItemExtraction:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            FormUtils.SortListView(m_ListView, e);
        }

        private void init()
        {
            try
            {
                // Emptying the shared collections first means a reload after a company change does
                // not keep the previous company's groups or selections.
                Global.m_DataExtractor.ItemSelectedMap.Clear();
                Global.m_DataExtractor.ItemGroupNameCodeMap.Clear();
                Global.m_DataExtractor.ItemDisplayList.Clear();
                m_ListCount = Global.m_DataExtractor.ExtractSelectedTableData("OITM");
                m_ListView.DataContext = this.CreateDataTable(Global.m_DataExtractor.m_ItemGroupList);
                m_ListView.Focus();
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("ItemExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
           
           
        }

        /// <summary>
        /// Builds one row per group with Selected and Enabled both true and records each group as
        /// selected in ItemSelectedMap. For example, three groups give three rows and three map
        /// entries, all true. If itmList holds fewer than m_ListCount entries, the indexer throws
        /// and init logs the error.
        /// </summary>
        private DataTable CreateDataTable(List<string> itmList)
        {
            tbl = new DataTable("itmItems");

            // Subscribing here keeps ItemSelectedMap in step with later checkbox edits on this
            // table.
            tbl.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);
            DataColumn col = tbl.Columns.Add("ItemGroup", typeof(string));
            col = tbl.Columns.Add("Selected", typeof(bool));
            col = tbl.Columns.Add("Enabled", typeof(bool));

            string sGroupCode = string.Empty;
            for (int i = 0; i < m_ListCount; i++)
            {
                bool itemSelection = true;
                bool enabled = true;
                sGroupCode = itmList[i];
                Global.m_DataExtractor.ItemSelectedMap.Add(sGroupCode, itemSelection);
                tbl.Rows.Add(new object[] { sGroupCode, itemSelection, enabled });

            }
            return tbl;
        }

        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            this.init();
        }

        /// <summary>
        /// Reacts only to the Selected column. It reads the row's group code from the first column
        /// and stores the new value from ProposedValue under that code. Unchecking a group's row
        /// therefore leaves its map entry false.
        /// </summary>
        protected static void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            if (args.Column.ColumnName.Equals("Selected"))
            {
                if (Global.m_DataExtractor.ItemSelectedMap == null) return;
                if (args == null) return;
                if (args.Row == null) return;
                if ((args.Row.ItemArray == null) || (args.Row.ItemArray.Length <= 0)) return;

                // Index 0 is the ItemGroup column because CreateDataTable adds that column first.
                string sKey = args.Row.ItemArray[0].ToString();
                if (Global.m_DataExtractor.ItemSelectedMap.ContainsKey(sKey))
                {
                    // Removing before adding overwrites the entry, so toggling the same row
                    // repeatedly never adds a second entry.
                    Global.m_DataExtractor.ItemSelectedMap.Remove(sKey);
                }
                bool bSelected = Convert.ToBoolean(args.ProposedValue);
                Global.m_DataExtractor.ItemSelectedMap.Add(sKey, bSelected);

            }
            return;
        }


        #region IPageValidator Members

        public virtual bool IsValidate()
        {
            return true;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        #endregion


        /// <summary>
        /// Stops any running worker thread and re-enables Next and Back, so leaving the page
        /// mid-run does not leave navigation locked.
        /// </summary>
        private void PageExtraction_Unloaded(object sender, RoutedEventArgs e)
        {
            if (App.m_workThread != null)
            {
                App.m_workThread.Abort();
                App.m_workThread = null;
            }

            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        private void m_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // With four images, step -1 hides images 1 to 3, leaves image 0 unchanged and disables
            // the buttons. The next two lines then re-enable them.
            this.SetImageStep(-1);
            Global.m_GeneralInfo.NewGUID();
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        /// <summary>
        /// Code -2 sends the wizard to the failed page for the prepare stage. Otherwise images 0 to
        /// nStep are shown, nStep+1 is left as it is and the rest are hidden. For example, with
        /// five images and step 2, images 0 to 2 are shown, 3 is untouched and 4 is hidden. Only
        /// the last index navigates onward and unlocks the buttons; every other step keeps them
        /// locked.
        /// </summary>
        public void SetImageStep(int nStep)
        {
            if (nStep == -2)
            {
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
                return;
            }

            for (int i = 0; i <= nStep; i++)
            {
                m_ImageList[i].Visibility = Visibility.Visible;
            }
            for (int i = nStep + 2; i < m_ImageList.Count; i++)
            {
                m_ImageList[i].Visibility = Visibility.Hidden;
            }
            if (nStep == m_ImageList.Count - 1)
            {
                App.Wizard.NavigateToNextPage(true);
                App.Wizard.IsNextEnabled = true;
                App.Wizard.IsBackEnabled = true;
            }
            else
            {
                App.Wizard.IsNextEnabled = false;
                App.Wizard.IsBackEnabled = false;
            }
        }

        /// <summary>
        /// Passes false for the Selected column of the bound table and the shared map; failures are
        /// logged only.
        /// </summary>
        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                Utility.SetAllItemsSelection(this.tbl, Global.m_DataExtractor.ItemSelectedMap, null, null, 0, "Selected", false);
            }
            catch (Exception exc)
            {
                SAPB1.Addon.Logger.GetLogger().Error("ItemExtraction.ClearSelection:" + exc.Message + "Stack=" + exc.StackTrace);
            }

        }

        /// <summary>
        /// Same call as ClearSelection but with true.
        /// </summary>
        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                Utility.SetAllItemsSelection(this.tbl, Global.m_DataExtractor.ItemSelectedMap, null, null, 0, "Selected", true);
            }
            catch (Exception exc)
            {
                SAPB1.Addon.Logger.GetLogger().Error("ItemExtraction.SelectAll:" + exc.Message + "Stack=" + exc.StackTrace);
            }

        }
    }


}

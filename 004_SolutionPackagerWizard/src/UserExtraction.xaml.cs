/*
 * Lists the company's users from the OUSR table so the user can choose which go into the package
 * and give them new codes. Selection and renames live in two maps on Global.m_DataExtractor, both
 * keyed by each user's original code: UserSelectedMap holds whether the user is included,
 * UserCodeChangeMap holds its current code. init fills those maps and a DataTable bound to the
 * list view, and runs again whenever the company changes. Checkbox edits reach the maps through
 * tbl_ColumnChanged; code edits go through gotFocus, which records the code before editing, then
 * focusLost, which validates the new code and either stores it or restores the old one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SAPB1.Addon;
using System.Data;
using SolutionPackagerWizard.Properties;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// Interaction logic for UserExtraction.xaml
    /// </summary>
    public partial class UserExtraction : Page, IPageValidator
    {
        /// <summary>
        /// Takes a step index in the same form as SetImageStep.
        /// </summary>
        public delegate void SetImageStepDelegate(int nStep);
        private List<Image> m_ImageList = new List<Image>();
        /// <summary>
        /// Row count returned by ExtractSelectedTableData; CreateDataTable reads UserDisplayList up
        /// to this index, so it must not exceed that list's length.
        /// </summary>
        private int m_ListCount;
        /// <summary>
        /// Codes passed by SelectAll and ClearSelection to Utility.SetAllItemsSelection; the same
        /// three codes get disabled rows in CreateDataTable.
        /// </summary>
        private IList<string> excludeList = new List<string>();
        /// <summary>
        /// Rebuilt by every CreateDataTable call; clickSelect, SelectAll and ClearSelection work on
        /// whichever table was built last.
        /// </summary>
        private DataTable tbl;

        public UserExtraction()
        {

            try
            {
                this.InitializeComponent();
                this.Title = Properties.Resources.UserExtraction_Title;
                this.Tag = Properties.Resources.UserExtraction_SubTitle + '\n' + Properties.Resources.UserExtraction_SubTitle2;

                this.UserExtraction_Code.Header = Properties.Resources.UserExtraction_UserCode_str;
                this.UserExtraction_Name.Header = Properties.Resources.UserExtraction_UserName_str;

                // Registered for the page's lifetime, so picking another company re-runs init and
                // rebuilds both maps and the table.
                PackagerLogic.Global.CompanyChanged += new PackagerLogic.EventCompanyChanged(this.Global_CompanyChanged);
                FormUtils.RegisterListViewSorter(this.m_ListView, new SimpleListViewSorter());

                this.excludeList.Add("B1i");
                this.excludeList.Add("manager");
                this.excludeList.Add("Workflow");

                this.init();
            }
            catch (System.Exception ex)
            {
                // Failures anywhere in construction, including init, are only logged, leaving the
                // page with whatever was set up before the exception.
                SAPB1.Addon.Logger.GetLogger().Write("UserExtraction.UserExtraction:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            FormUtils.SortListView(this.m_ListView, e);
        }

        private void init()
        {
            try
            {
                // The maps are cleared before refilling because CreateDataTable adds one entry per
                // user, and init runs again on every company change.
                PackagerLogic.Global.m_DataExtractor.UserSelectedMap.Clear();
                PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap.Clear();
                PackagerLogic.Global.m_DataExtractor.UserDisplayList.Clear();

                // Returns the number of rows CreateDataTable will read from UserDisplayList.
                m_ListCount = PackagerLogic.Global.m_DataExtractor.ExtractSelectedTableData("OUSR");
                this.m_ListView.DataContext = CreateDataTable(PackagerLogic.Global.m_DataExtractor.UserDisplayList);
                this.m_ListView.Focus();
            }
            catch (System.Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("UserExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        /// <summary>
        /// Create and populate data table
        /// </summary>
        private DataTable CreateDataTable(List<PackagerLogic.UserItem> userList)
        {
            tbl = new DataTable("Users");
            // Attached here so that checkbox edits in the bound rows update UserSelectedMap.
            tbl.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);
            // Code is added first, so it is column 0, which tbl_ColumnChanged reads through
            // ItemArray[0].
            tbl.Columns.Add("Code", typeof(String));
            tbl.Columns.Add("Name", typeof(String));
            tbl.Columns.Add("Selected", typeof(Boolean));
            tbl.Columns.Add("Enabled", typeof(Boolean));
            tbl.Columns.Add("textBoxEnabled", typeof(Boolean));

            String szUserCode = String.Empty;
            String szUserName = String.Empty;
            for (int i = 0; i < m_ListCount; i++)
            {
                bool selected = true;
                bool bEnabled = true;
                bool bTBEnabled = true;

                szUserCode = PackagerLogic.Global.m_DataExtractor.UserDisplayList[i].User_Code;
                szUserName = PackagerLogic.Global.m_DataExtractor.UserDisplayList[i].User_Name;
                // These three built-in codes get rows with both the checkbox and the code box
                // disabled, but they still start selected.
                if (szUserCode.Trim().Equals("manager") ||
                    szUserCode.Trim().Equals("B1i") ||
                    szUserCode.Trim().Equals("Workflow"))
                {
                    bEnabled = false;
                    bTBEnabled = false;
                }

                // Every user starts selected and mapped to its own code, even users hidden from
                // the list below; a hidden user keeps true because no row exists to change it.
                PackagerLogic.Global.m_DataExtractor.UserSelectedMap.Add(szUserCode, selected);
                PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap.Add(szUserCode, szUserCode);

                // Users of group "99" are not listed.
                if(!PackagerLogic.Global.m_DataExtractor.UserDisplayList[i].User_Groups.Equals("99"))
                {
                    tbl.Rows.Add(new Object[] {szUserCode, szUserName, selected, bEnabled, bTBEnabled});
                }
            }
            return tbl;
        }

        /// <summary>
        /// Refresh when other company is chosen by user
        /// </summary>
        private void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            this.init();
        }

        /// <summary>
        /// Static handler shared by every table this page builds; it reacts only to the Selected
        /// column and reads ProposedValue, the value being set, since the row still holds the old
        /// one at this point.
        /// </summary>
        protected static void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {

            if(args.Column.ColumnName.Equals("Selected"))
            {
                if (null == PackagerLogic.Global.m_DataExtractor.UserSelectedMap)
                    return;
                if (null == args)
                    return;
                if (null == args.Row)
                    return;
                if (null == args.Row.ItemArray || args.Row.ItemArray.Length <= 0)
                    return;

                // The row shows the current code, so the loop finds every original key whose
                // current code matches and rewrites its selection; for example, after renaming
                // original A to B, ticking row B updates the entry for A.
                String szSelectedCode = args.Row.ItemArray[0].ToString();
                bool bSelected = Convert.ToBoolean(args.ProposedValue);

                foreach (var entry in PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap)
                {
                    if (entry.Value == szSelectedCode)
                    {
                        // Remove then Add replaces the stored flag for that original key.
                        PackagerLogic.Global.m_DataExtractor.UserSelectedMap.Remove(entry.Key);
                        PackagerLogic.Global.m_DataExtractor.UserSelectedMap.Add(entry.Key, bSelected);
                    }
                }
            }
        }

        // Change When Gotfocus Occurs
        private void gotFocus(object sender, RoutedEventArgs e)
        {
            // The recorded value is what focusLost compares the edited text against and restores
            // on rejection.
            TextBox txtbox = e.Source as TextBox;
            
            // Trim string
            string trimInitialV = "";
            trimInitialV = txtbox.Text.TrimStart(' ');
            trimInitialV = trimInitialV.TrimEnd(' ');

            if (trimInitialV != PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange)
            {
                PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange = txtbox.Text;
            }
        }

        // Validate Change
        private bool usercodeValidate(string usercode)
        {
            // Rules in order: the trimmed code must be 1 to 8 characters, contain no '*', and
            // match no current code in UserCodeChangeMap ignoring case; the first rule broken
            // shows its message and returns false.
            bool bValidate = true;

            // Trim string
            usercode = usercode.TrimStart(' ');
            usercode = usercode.TrimEnd(' ');

            if (usercode.Length < 1)
            {
                bValidate = false;
                System.Windows.MessageBox.Show(Properties.Resources.UserExtraction_CodeNotDefined);
            }
            else if (usercode.Length > 8)
            {
                bValidate = false;
                System.Windows.MessageBox.Show(Properties.Resources.UserExtraction_OverSize);
            }
            else if (usercode.Contains("*"))
            {
                bValidate = false;
                System.Windows.MessageBox.Show(Properties.Resources.UserExtraction_CodeIllegalContainStar);
            }

            else
            {
                // The scan includes the edited row's own current code, so changing only the case,
                // such as abc to ABC, counts as a duplicate.
                foreach (var entry in PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap)
                {
                    if (entry.Value.Equals(usercode, StringComparison.OrdinalIgnoreCase))
                    {
                        bValidate = false;
                        System.Windows.MessageBox.Show(Properties.Resources.UserExtraction_DuplicateCode);
                        break;
                    }
                }
            }

            return bValidate;
        }

        /// <summary>
        /// Copies each row's Selected flag into textBoxEnabled, so a user's code box is editable
        /// only while that user is selected.
        /// </summary>
        private void clickSelect(object sender, RoutedEventArgs e)
        {
            DataRow datarow = null;
            String szUserCode = String.Empty;

            foreach (var row in tbl.Rows)
            {
                datarow = row as DataRow;
                szUserCode = datarow["Code"] as String;
                // Provider's users should always remain selected.

                if (!szUserCode.Trim().Equals("B1i") && !szUserCode.Trim().Equals("manager"))
                {
                    datarow["textBoxEnabled"] = datarow["Selected"];
                }
            }
        }

        // Change when lostfocus occurs
        private void focusLost(object sender, RoutedEventArgs e)
        {
            TextBox txtbox = e.Source as TextBox;
            DataRowView dataRowView = txtbox.DataContext as DataRowView;
            DataRow dataRow = dataRowView.Row;

            String szInitialV = txtbox.Text;
            String szUserCode = String.Empty;
            bool bValidate = false;

            // Trim string
            szInitialV = szInitialV.TrimStart(' ');
            szInitialV = szInitialV.TrimEnd(' ');

            // when user change the usercode, then validate the usercode, then make changes
            if (szInitialV != PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange)
            {
                bValidate = usercodeValidate (szInitialV);
            }

            if (szInitialV != PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange)
            {
                if (bValidate) 
                {
                    // Finds the original key whose current code is the one being edited and points
                    // it at the new code; the loop breaks right after changing the map it is
                    // enumerating.
                    foreach (var entry in PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap)
                    {
                        if (entry.Value == PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange)
                        {
                            txtbox.Text = szInitialV;
                            PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap.Remove(entry.Key);
                            PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap.Add(entry.Key, szInitialV);
                            break;
                        }
                    }
                }
            }
            // if the usercode is not validate, then roll back to the older name
            if (!bValidate)
            {
                txtbox.Text = PackagerLogic.Global.m_DataExtractor.UserCodeBeforeChange;
            }
        }

        public virtual Boolean IsValidate()
        {
            return true;
        }

        public virtual Boolean Prepare()
        {
            return true;
        }

        /// <summary>
        /// Leaving the page aborts any running worker thread and re-enables both wizard buttons,
        /// which SetImageStep may have disabled.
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
            // Step -1 leaves image 0 as is and hides the later ones; the buttons are re-enabled
            // afterwards because SetImageStep disables them unless the step counts as the last.
            SetImageStep(-1);    
            PackagerLogic.Global.m_GeneralInfo.NewGUID();
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;                   
        }   

        /// <summary>
        /// Step -2 sends the wizard to the failed page for PREPARE. Otherwise images 0 to nStep are
        /// shown, nStep+1 is left unchanged and the rest hidden; for example nStep 1 with four
        /// images shows 0 and 1 and hides 3. Reaching Count-1 moves to the next page and enables
        /// the buttons, any other step disables them; with an empty list, -1 already equals
        /// Count-1.
        /// </summary>
        public void SetImageStep(int nStep)
        {
            if (nStep == -2)
            {
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
                return;
            }
            for (int nIndex = 0; nIndex <= nStep; nIndex++)
            {
                this.m_ImageList[nIndex].Visibility = Visibility.Visible;
            }
            for (int nIndex = nStep + 2; nIndex < this.m_ImageList.Count; nIndex++)
            {
                this.m_ImageList[nIndex].Visibility = Visibility.Hidden;
            }
            // last one
            if (nStep == (this.m_ImageList.Count - 1))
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
        /// ClearSelection and SelectAll differ only in the final flag passed to
        /// Utility.SetAllItemsSelection; any exception is logged with its stack trace.
        /// </summary>
        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                Utility.SetAllItemsSelection(this.tbl, PackagerLogic.Global.m_DataExtractor.UserSelectedMap, this.excludeList, PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap, 0, "Selected", false);
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Error("UserExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                Utility.SetAllItemsSelection(this.tbl, PackagerLogic.Global.m_DataExtractor.UserSelectedMap, this.excludeList, PackagerLogic.Global.m_DataExtractor.UserCodeChangeMap, 0, "Selected", true);
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Error("UserExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }
    }
}

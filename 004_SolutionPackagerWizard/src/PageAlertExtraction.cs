/*
 * Shows the alerts loaded by the shared data extractor in a sortable list with a checkbox on each
 * row, and keeps each checkbox in step with the extractor's alert map. init asks
 * Global.m_DataExtractor to reload the alert map. CreateDataTable then turns each entry into a
 * display row with readable priority, frequency, time and active text and binds the table to the
 * list. Checkbox edits flow back into AlertsDisplayMap through tbl_ColumnChanged, while the
 * select-all and clear buttons set both the map and the rows. The same load runs at construction
 * and again whenever Global raises CompanyChanged.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PackagerLogic;
using SAPB1.Addon;

namespace SolutionPackagerWizard
{
	public partial class PageAlertExtraction : Page, IPageValidator
	{
        /// <summary>
        /// Signature matching SetImageStep, so a step update can be passed around as a delegate.
        /// </summary>
        public delegate void SetImageStepDelegate(int nStep);

        /// <summary>
        /// Table currently bound to the list; CreateDataTable replaces it on every reload, so
        /// SelectAllItems always works on the rows being shown.
        /// </summary>
        DataTable tbl = new DataTable("alertItems");
        private int m_ListCount;
        /// <summary>
        /// Ordered step images whose visibility SetImageStep sets by index.
        /// </summary>
        private List<Image> m_ImageList = new List<Image>();
        private static readonly string selected_str = "Selected";
        public PageAlertExtraction()
        {
            try
            {
                InitializeComponent();

                Title = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_Title;
                Tag = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_SubTitle;

                btnSelectAll.Content = SolutionPackagerWizard.Properties.Resources.Btn_SelectAll;
                btnClear.Content = SolutionPackagerWizard.Properties.Resources.Btn_ClearSelection;

                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);

                FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());

                init();
            }
            catch (Exception ex) 
            {
                // Setup failures are logged rather than rethrown, so the page is still created
                // even if loading the alerts fails.
                Logger.GetLogger().Write("AlertExtraction.AlertExtraction:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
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
                // Emptied first so the rebuilt table holds only what this extraction puts into the
                // map.
                Global.m_DataExtractor.AlertsDisplayMap.Clear();
                m_ListCount = Global.m_DataExtractor.ExtractSelectedTableData("OALT");
                m_ListView.DataContext = CreateDataTable(Global.m_DataExtractor.m_AlertsDisplayMap);
                m_ListView.Focus();
			}
			catch (Exception ex)
			{
                Logger.GetLogger().Write("ItemExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
			}
		}

        /// <summary>
        /// Builds a new ten-column table, attaches the selection handler, and adds one row per
        /// entry read from Global.m_DataExtractor.AlertsDisplayMap. Every row starts with Selected
        /// and Enabled set to true.
        /// </summary>
        private DataTable CreateDataTable(Dictionary<string, AlertsItem> alertList)
        {
            tbl = new DataTable("alertItems");
            tbl.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);
            tbl.Columns.Add("AlertCode", typeof(string));
            tbl.Columns.Add("AlertName", typeof(string));
            tbl.Columns.Add("Priority", typeof(string));
            tbl.Columns.Add("QueryCategory", typeof(string));
            tbl.Columns.Add("QueryName", typeof(string));
            tbl.Columns.Add("Frequency", typeof(string));
            tbl.Columns.Add("AlertOn", typeof(string));
            tbl.Columns.Add("Active", typeof(string));
            tbl.Columns.Add("Selected", typeof(bool));
            tbl.Columns.Add("Enabled", typeof(bool));

            string strName = string.Empty;
            string strPriority = string.Empty, strQueryCategory = string.Empty, strQueryName = string.Empty, 
                    strFrequnecy = string.Empty, alertOnHHmmStr = string.Empty, strIsActive = string.Empty, code = string.Empty;
            
            bool tableMarked = true, alertMarked = true;
            int alertOnLength;
            foreach (KeyValuePair<string, AlertsItem> alert in Global.m_DataExtractor.AlertsDisplayMap)
            {
                code = alert.Value.Alert_Code;
                strName = alert.Value.Alert_Name;
                strPriority = alert.Value.Alert_Priority;
                strQueryCategory = alert.Value.Alert_BasedQueryGroup;
                strQueryName = alert.Value.Alert_BasedQueryName;
                strFrequnecy = alert.Value.Alert_Frequency;
                alertOnHHmmStr = alert.Value.Alert_On;
                strIsActive = alert.Value.Alert_Active;

                // Priority codes "0", "1" and "2" become the localized Low, Normal and High
                // labels; any other value shows as "Unknown".
                switch (strPriority.Trim())
                {
                    case "0":
                        strPriority = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_PriorityLow;
                        break;
                    case "1":
                        strPriority = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_PriorityNormal;
                        break;
                    case "2":
                        strPriority = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_PriorityHigh;
                        break;
                    default:
                        strPriority = "Unknown";
                        break;
                }

                // Frequency codes become localized unit names. For "S" and "H" the alert time is
                // cleared so the AlertOn column stays empty, and unrecognized codes show as
                // "Unknown".
                switch (strFrequnecy.Trim())
                {
                    case "S":
                        strFrequnecy = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_FrequencyMinutes;
                        alertOnHHmmStr = "";
                        break;
                    case "H":
                        strFrequnecy = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_FrequencyHours;
                        alertOnHHmmStr = "";
                        break;
                    case "D":
                        strFrequnecy = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_FrequencyDays;
                        break;
                    case "W":
                        strFrequnecy = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_FrequencyWeeks;
                        break;
                    case "M":
                        strFrequnecy = SolutionPackagerWizard.Properties.Resources.PageAlertExtraction_FrequencyMonths;
                        break;
                    default:
                        strFrequnecy = "Unknown";
                        break;
                }

                // When the trimmed time is longer than two characters, a colon goes before the
                // last two: "930" becomes "9:30" and "1415" becomes "14:15". "0" becomes "0:00",
                // and other one- or two-character values stay as they are.
                alertOnHHmmStr = alertOnHHmmStr.Trim();
                alertOnLength = alertOnHHmmStr.Length;
                if (alertOnLength > 2)
                    alertOnHHmmStr = alertOnHHmmStr.Insert(alertOnLength - 2, ":");
                else if (alertOnHHmmStr.Equals("0"))
                    alertOnHHmmStr = "0:00";

                // "Y" and "N" become localized yes/no text; any other value is shown unchanged.
                if (strIsActive == "Y")
                    strIsActive = SolutionPackagerWizard.Properties.Resources.YES_DESC_STR;
                else if (strIsActive.Trim() == "N")
                    strIsActive = SolutionPackagerWizard.Properties.Resources.NO_DESC_STR;

                // Values go in column order, and the alert code must stay first because
                // tbl_ColumnChanged reads it as ItemArray[0].
                tbl.Rows.Add(new object[] { code, strName, strPriority, strQueryCategory, strQueryName, strFrequnecy, alertOnHHmmStr, strIsActive, alertMarked, tableMarked });
            }

            return tbl;
        }

        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            init();
        }

        /// <summary>
        /// Runs on every column change but acts only on the Selected column. It copies the new
        /// checkbox value into the isSelected flag of the map entry keyed by the row's first field.
        /// </summary>
        protected static void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            if (args.Column.ColumnName.Equals(selected_str))
            {
                if (Global.m_DataExtractor.AlertsDisplayMap == null)
                    return;
                if (args == null)
                    return;
                if (args.Row == null)
                    return;
                if (args.Row.ItemArray == null || args.Row.ItemArray.Length <= 0)
                    return;
                string alertCode = args.Row.ItemArray[0].ToString();
                bool newValue = System.Convert.ToBoolean(args.ProposedValue);
                Global.m_DataExtractor.AlertsDisplayMap[alertCode].isSelected = newValue;
            }
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            SelectAllItems(true);
        }

        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            SelectAllItems(false);
        }

        /// <summary>
        /// The map is updated first and then every row's Selected cell. Each row write also fires
        /// tbl_ColumnChanged, which sets the same flag again, so both stay in agreement.
        /// </summary>
        private void SelectAllItems(Boolean flag)
        {
            foreach (KeyValuePair<string, AlertsItem> tmp in Global.m_DataExtractor.AlertsDisplayMap)
            {
                tmp.Value.isSelected = flag;
            }

            for (int row = 0; row < tbl.Rows.Count; row++)
            {
                tbl.Rows[row][selected_str] = flag;
            }
            return;
        }

        /// <summary>
        /// Always passes; this page puts no condition on leaving it.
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
        /// On leaving the page, aborts any thread held in App.m_workThread, clears the reference
        /// and re-enables both wizard navigation buttons.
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

        /// <summary>
        /// Each load resets the step images with step -1, asks Global.m_GeneralInfo for a new GUID
        /// and turns on both navigation buttons.
        /// </summary>
        private void m_Page_Loaded(object sender, RoutedEventArgs e)
        {
            SetImageStep(-1);
            Global.m_GeneralInfo.NewGUID();

            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        /// <summary>
        /// Step -2 sends the wizard to the failed page for PREPARE. Otherwise images 0 through
        /// nStep are shown, the image at nStep + 1 is left as it is, and later images are hidden;
        /// with four images and nStep 1, images 0 and 1 become visible and image 3 hidden. Reaching
        /// the last index moves to the next page and re-enables navigation, while any earlier step
        /// disables Back and Next.
        /// </summary>
        public void SetImageStep(int nStep)
        {
            if (nStep == -2)
            {
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
                return;
            }
            for (int i = 0; i <= nStep; i++)
                m_ImageList[i].Visibility = Visibility.Visible;
            for (int i = nStep + 2; i < m_ImageList.Count; i++)
                m_ImageList[i].Visibility = Visibility.Hidden;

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

	}//end class
}//end namespace

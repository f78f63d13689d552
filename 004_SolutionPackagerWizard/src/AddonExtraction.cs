/*
 * Shows the add-ons found by the shared data extractor in a sortable list and keeps a global
 * name-to-"Y"/"N" map of which ones to package. The constructor loads the five group descriptions
 * first, then calls init, which clears the map, re-extracts the add-ons and binds a DataTable
 * built by CreateDataTable. A company change runs init again. CreateDataTable seeds the map with a
 * default for each add-on, and the table's ColumnChanged handler writes later checkbox changes
 * back into it. Loaded and Unloaded keep the wizard's Next and Back buttons enabled, and Unloaded
 * also stops any running worker thread.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SAPB1.Addon;
using PackagerLogic;
using System.Diagnostics;
using System.Data;
using System.Windows.Controls.Primitives;

namespace SolutionPackagerWizard
{
    public partial class AddonExtraction : Page, IPageValidator
    {
        /// <summary>
        /// Matches SetImageStep's signature, taking an int step and returning nothing.
        /// </summary>
        public delegate void SetImageStepDelegate(int nStep);
        /// <summary>
        /// Length of descStr: one description for each startup code 0 to 3, plus a final one used
        /// for any other code.
        /// </summary>
        private static int ADDON_GROUP_SIZE = 5;
        /// <summary>
        /// Group descriptions indexed by startup code, so descStr[2] is the text for code "2".
        /// </summary>
        private string[] descStr;
        public AddonExtraction()
        {
            try
            {
                InitializeComponent();
                // Must run before init, because CreateDataTable indexes descStr and would fail if
                // it were still null.
                loadResourceString();
                this.Title = SolutionPackagerWizard.Properties.Resources.AddonExtraction_Title;
                this.Tag = SolutionPackagerWizard.Properties.Resources.AddOnExtraction_SubTitle;
                AddonExtraction_EventOrder.Header = SolutionPackagerWizard.Properties.Resources.AddOnEventOrder_str;
                AddonExtraction_Name.Header = SolutionPackagerWizard.Properties.Resources.AddOnName_str;
                AddonExtraction_Version.Header = SolutionPackagerWizard.Properties.Resources.AddOnVersion_str;
                AddonExtraction_DefaultGroup.Header = SolutionPackagerWizard.Properties.Resources.AddOnDefaultGroup_str;
                AddonExtraction_ForceInstall.Header = SolutionPackagerWizard.Properties.Resources.AddOnForceInstall_str;
                AddonExtraction_ActiveStatus.Header = SolutionPackagerWizard.Properties.Resources.AddOnActiveStatus_str;

                this.Loaded += new System.Windows.RoutedEventHandler(AddOnExtraction_Loaded);
                this.Unloaded += new System.Windows.RoutedEventHandler(AddOnExtraction_Unloaded);

                // On every company change the add-on list and the selection map are rebuilt from
                // scratch, so earlier choices are dropped.
                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);
                SolutionPackagerWizard.FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());
                init();
            }
            catch (Exception exp)
            {
                Logger.GetLogger().Write("AddonExtraction.AddonExtraction:" + exp.Message + "Stack=" + exp.StackTrace, TraceLevel.Error);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            SolutionPackagerWizard.FormUtils.SortListView(m_ListView, e);
        }

        /// <summary>
        /// Static handler attached to each table built here; it reads and writes only the global
        /// selection map.
        /// </summary>
        protected static void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            if (args.Column.ColumnName.Equals("Selected"))
            {
                if (Global.m_DataExtractor.AddOnSelectedMap == null)
                    return;
                if (args == null) return;
                if (args.Row == null) return;
                if (args.Row.ItemArray == null || args.Row.ItemArray.Length <= 0) return;
                // Index 1 is the Name column, which is the key used in the selection map.
                string sName = args.Row.ItemArray[1].ToString();
                string value = string.Empty;
                Global.m_DataExtractor.AddOnSelectedMap.TryGetValue(sName, out value);
                // Only names already in the map are updated; CreateDataTable adds an entry for
                // each row it creates, so each listed add-on qualifies.
                if (value != null && value.Length > 0)
                {
                    // Replaces the entry by removing it and adding the new value taken from the
                    // proposed checkbox value; a ticked box stores "Y", a cleared one "N".
                    Global.m_DataExtractor.AddOnSelectedMap.Remove(sName);
                    bool bSelected = Convert.ToBoolean(args.ProposedValue);
                    Global.m_DataExtractor.AddOnSelectedMap.Add(sName, bSelected ? "Y" : "N");
                }

            }

        }

        private DataTable CreateDataTable(List<AddOnItem> addOnList)
        {
            DataTable table = new DataTable("Add-Ons");
            table.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);

            // Row counter that is pre-incremented on add, so IDs start at 1 and skipped add-ons
            // leave no gap.
            int i = 0;

            //Add all columns to the table
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Version", typeof(string));
            table.Columns.Add("DefaultGroup", typeof(string));
            table.Columns.Add("ForceInstall", typeof(string));
            table.Columns.Add("Active", typeof(string));
            table.Columns.Add("Selected", typeof(bool));
            table.Columns.Add("Enabled", typeof(bool));//从action 文件读取 AddOnAutomation  属性 即该AddOn 是否是必须安装，true为可选

            string sName = string.Empty;
            string sStartup = string.Empty;
            string sForceInstall = string.Empty;
            string sActiveStatus = string.Empty;
            string sValue = string.Empty;
            bool bSelected = false;
            bool bEnabled = true;
            int iStartup;
            foreach (AddOnItem item in addOnList)
            {
                sName = item.AddOnName;
                sStartup = item.AddOnStartup;
                sForceInstall = (item.AddOnForceInstall.Equals("Y")) ? SolutionPackagerWizard.Properties.Resources.YES_DESC_STR : SolutionPackagerWizard.Properties.Resources.NO_DESC_STR;
                sActiveStatus = (item.AddOnActiveStatus.Equals("Y")) ? SolutionPackagerWizard.Properties.Resources.YES_DESC_STR : SolutionPackagerWizard.Properties.Resources.NO_DESC_STR;
                // Add-ons marked auto-assign get a disabled checkbox and are always selected.
                bEnabled = !item.AddOnAutoAssign.Equals("Y");
                sValue = String.Empty;
                Global.m_DataExtractor.AddOnSelectedMap.TryGetValue(sName, out sValue);
                // No stored choice exists yet, so a default is chosen and recorded.
                if (sValue == null || sValue.Length == 0)
                {
                    if (bEnabled)
                    {
                        // An optional add-on whose startup code is outside 0 to 3 is skipped: it
                        // gets no row and no map entry.
                        if (!sStartup.Equals("0") && !sStartup.Equals("1") && !sStartup.Equals("2") && !sStartup.Equals("3"))
                        {
                            continue;
                        }
                        // Codes 0, 1 and 2 default to selected and 3 to not selected; for example,
                        // startup "3" stores "N" and shows an empty checkbox.
                        bSelected = !sStartup.Equals("3");
                        Global.m_DataExtractor.AddOnSelectedMap.Add(sName, bSelected ? "Y" : "N");
                    }
                    else
                    {
                        bSelected = true;
                        Global.m_DataExtractor.AddOnSelectedMap.Add(sName, bSelected ? "Y" : "N");
                    }
                }
                else
                {
                    // An existing stored choice wins over the startup default.
                    bSelected = sValue.Equals("Y");

                }

                // Turns the code into its group description, so "2" becomes descStr[2]; other
                // codes, which reach here only for auto-assigned add-ons or ones with a stored
                // choice, fall back to the last description.
                if (sStartup.Equals("0") || sStartup.Equals("1") || sStartup.Equals("2") || sStartup.Equals("3"))
                {
                    iStartup = Convert.ToInt32(sStartup);
                    sStartup = descStr[iStartup];

                }
                else
                {
                    sStartup = descStr[descStr.Length - 1];
                }

                // Values follow the column order declared above.
                table.Rows.Add(new object[] {++i,sName,item.AddOnVersion,sStartup,
					sForceInstall,sActiveStatus,bSelected,bEnabled});
            }
            return table;
        }

        private void loadResourceString()
        {
            int i = 0;
            // Order matters: the index of each description is the startup code it stands for.
            descStr = new string[ADDON_GROUP_SIZE];
            descStr[i++] = SolutionPackagerWizard.Properties.Resources.Manual_AddOnGroup_Desciption_str;
            descStr[i++] = SolutionPackagerWizard.Properties.Resources.Automatic_AddOnGroup_Desciption_str;
            descStr[i++] = SolutionPackagerWizard.Properties.Resources.Critical_AddOnGroup_Desciption_str;
            descStr[i++] = SolutionPackagerWizard.Properties.Resources.Disabled_AddOnGroup_Desciption_str;
            descStr[i++] = SolutionPackagerWizard.Properties.Resources.Invalid_AddOnGroup_Desciption_str;
        }


        /// <summary>
        /// Clears the prior selections and extraction flag and re-extracts. With zero or fewer
        /// add-ons it clears the DataContext and returns early.
        /// </summary>
        private void init()
        {
            try
            {
                // Reset before extracting so flags and selections from an earlier run don't carry
                // over.
                Global.m_DataExtractor.IsExtracted = false;
                Global.m_DataExtractor.AddOnSelectedMap.Clear();
                // The returned count is also stored globally; zero or less means there is nothing
                // to list.
                Global.m_nAddonCount = Global.m_DataExtractor.ExtractAddons();
                if (Global.m_nAddonCount <= 0)
                {
                    m_ListView.DataContext = null;
                    return;
                }

                m_ListView.DataContext = CreateDataTable(Global.m_DataExtractor.AddonItemList);
                m_ListView.Focus();
            }
            catch (Exception exp)
            {
                Logger.GetLogger().Write("AddonExtraction.init:" + exp.Message + "Stack=" + exp.StackTrace, TraceLevel.Error);
            }
        }

        private void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            init();
        }

        #region IPageValidator 成员

        /// <summary>
        /// This page has no condition to check, so moving on is always allowed.
        /// </summary>
        public virtual bool IsValidate()
        {
            return true;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        #endregion

        private void AddOnExtraction_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops and forgets any worker thread still held when the page is left.
            if (App.m_workThread != null)
            {
                App.m_workThread.Abort();
                App.m_workThread = null;
            }
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        private void AddOnExtraction_Loaded(object sender, RoutedEventArgs e)
        {
            // -1 takes SetImageStep's non-failure branch, which enables Next and Back.
            SetImageStep(-1);
            // A new GUID is generated each time the page loads.
            Global.m_GeneralInfo.NewGUID();
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        public void SetImageStep(int nStep)
        {
            // -2 signals failure and sends the wizard to its failed page for the prepare step; any
            // other value only enables navigation.
            if (-2 == nStep)
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
            else
            {
                App.Wizard.IsNextEnabled = true;
                App.Wizard.IsBackEnabled = true;
            }
        }
    }
}

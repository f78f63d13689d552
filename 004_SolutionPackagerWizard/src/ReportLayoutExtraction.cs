/*
 * Lists system report and layout items from the data extractor in a sortable list with select-all
 * and clear buttons, and records which ones were left out. LoadItems fetches the items, fills each
 * one's display type and based-on text, and sorts them by name into the page's list, which
 * ListItems exposes directly. The constructor and each company change call LoadItems, while the
 * buttons flip the selection of enabled items. When the wizard validates the page, IsValidate
 * copies the IDs of unselected items into the extractor's not-selected list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Data;
using SAPB1.Addon;
using PackagerLogic;



namespace SolutionPackagerWizard
{
    public partial class ReportLayoutExtraction : Page, IPageValidator
    {
        /// <summary>
        /// The page's single item list; LoadItems clears and refills it in place, so the same list
        /// object is kept for the page's lifetime.
        /// </summary>
        private List<ReportLayoutItem> m_listItems = new List<ReportLayoutItem>();

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public IList<ReportLayoutItem> ListItems
        {
            get
            {
                return m_listItems;
            }
        }

        public ReportLayoutExtraction()
        {
            try
            {
                this.InitializeComponent();

                // Here you can apply your localize to your string

                this.Title = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Title;
                this.Tag = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_SubTitle;
                m_btnSelected.Content = SolutionPackagerWizard.Properties.Resources.Btn_SelectAll;
                m_btnUnselected.Content = SolutionPackagerWizard.Properties.Resources.Btn_ClearSelection;
                ReportLayoutID.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_ReportLayoutID;
                ReportLayoutName.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Name;
                ReportLayoutType.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Type;
                ReportLayoutCategory.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Category;
                ReportLayoutLastUpdated.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_LastUpdated;
                ReportLayoutLocalization.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Localization;
                ReportLayoutLanguage.Header = SolutionPackagerWizard.Properties.Resources.ReportLayoutExtraction_Language;
                this.Loaded += new System.Windows.RoutedEventHandler(ReportLayoutExtraction_Loaded);
                this.Unloaded += new System.Windows.RoutedEventHandler(ReportLayoutExtraction_Unloaded);

                Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);

                SolutionPackagerWizard.FormUtils.RegisterListViewSorter(this.m_ListView, new SimpleListViewSorter());
                // Any failure while loading, including an unknown category, is logged here and
                // leaves the page with an empty list, since LoadItems clears the list first.
                LoadItems();
            }
            catch (Exception exp)
            {
                Logger.GetLogger().Write("ReportLayoutExtraction.ReportLayoutExtraction:" + exp.Message + "Stack=" + exp.StackTrace, TraceLevel.Error);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            SolutionPackagerWizard.FormUtils.SortListView(m_ListView, e);
        }

        #region IPageValidator 成员

        /// <summary>
        /// Rebuilds the excluded list from scratch on each call and never blocks the wizard; with
        /// three items of which two are ticked, only the third ID is recorded.
        /// </summary>
        public virtual bool IsValidate()
        {
            //clear NotSelectedReportLayout
            Global.m_DataExtractor.m_NotSelectedReportLayouts.Clear();

            foreach (ReportLayoutItem eachItem in m_listItems)
            {
                if (!eachItem.Selected)
                {
                    Global.m_DataExtractor.m_NotSelectedReportLayouts.Add(eachItem.ID);
                }
            }
            return true;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        #endregion


        private void LoadItems()
        {
            //load gui view
            m_listItems.Clear();
            IList<ReportLayoutItem> tempList = Global.m_DataExtractor.LoadSystemReportLayoutInfo();
            // Properties are filled before the items join the list, so a throw leaves the list
            // empty rather than partly filled.
            FillTypeAndBasedOnProperties(tempList);
            m_listItems.AddRange(tempList);
            //sort
            m_listItems.Sort(ReportLayoutComparisonByName);
        }

        private void FillTypeAndBasedOnProperties(IList<ReportLayoutItem> rList)
        {
            string id = "";
            string cat = "";
            string typeDetail = "";
            foreach (ReportLayoutItem arpt in rList)
            {
                id = arpt.ID;
                // IDs starting with the report prefix are reports; every other ID counts as a
                // layout.
                arpt.Type = (id.StartsWith(ReportLayoutItem.REPORT_PREFIX)) ?
                            Properties.Resources.REPORT_TYPE_STR : Properties.Resources.LAYOUT_TYPE_STR;
                cat = arpt.Category;
                typeDetail = arpt.TypeDetail;
                if (cat == ReportLayoutItem.CR_ValidValue)
                {
                    arpt.BasedOn = Properties.Resources.CR_CATEGORY_DESC;
                }
                else if (cat == ReportLayoutItem.PLD_ValidValue)
                {
                    arpt.BasedOn = Properties.Resources.PLD_CATEGORY_DESC;
                }
                else if (cat == ReportLayoutItem.PartnerType_ValidValue)
                {
                    // Partner-type items show their type detail, or a placeholder text when it is
                    // null or empty.
                    arpt.BasedOn = (typeDetail == null || typeDetail.Length == 0) ? Properties.Resources.EMPTY_TYPE_DETAIL_DESC : typeDetail;
                }
                else
                {
                    // Any other category stops the whole load; both callers of LoadItems catch and
                    // log it.
                    throw new Exception("LegalList should be filtered!!!"); 
                }
            }
        }

        /// <summary>
        /// The same-instance check returns 0 early; otherwise the order comes from String.Compare
        /// on the names, which is culture-sensitive and puts a null name before any string.
        /// </summary>
        private int ReportLayoutComparisonByName(ReportLayoutItem x, ReportLayoutItem y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return 0;
            }

            return String.Compare(x.Name, y.Name);
        }

        private void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            try
            {
                LoadItems();
                // Refreshes the view over the ListView's current items source so the reloaded
                // items are shown.
                CollectionViewSource.GetDefaultView(m_ListView.ItemsSource).Refresh();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("ReportLayoutExtraction.Global_CompanyChanged:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }

        private void ReportLayoutExtraction_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void ReportLayoutExtraction_Loaded(object sender, RoutedEventArgs e)
        {
            // Nothing on this page has to be selected, so navigation is enabled as soon as it
            // loads.
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                SetAllItemsSelection(false);
            }
            catch (Exception exp)
            {
                Logger.GetLogger().Error("ReportLayoutExtraction.ClearSelection:" + exp.Message + "Stack=" + exp.StackTrace);
            }
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                SetAllItemsSelection(true);
            }
            catch (Exception exp)
            {
                Logger.GetLogger().Error("ReportLayoutExtraction.SelectAll:" + exp.Message + "Stack=" + exp.StackTrace);
            }
        }

        private void SetAllItemsSelection(bool selected)
        {
            foreach (ReportLayoutItem eachItem in m_listItems)
            {
                // Disabled items keep their current selection.
                if (eachItem.Enabled)
                {
                    eachItem.Selected = selected;
                }
            }

            // The refresh makes the list redraw the changed checkboxes.
            CollectionViewSource.GetDefaultView(m_ListView.ItemsSource).Refresh();
        }

    }
}

/*
 * Lists the cockpits loaded from the global data extractor so the user can pick which ones go into
 * the package, and records the unpicked ones when the page is validated. LoadItems fills one
 * long-lived list, sorted by name, at construction and again whenever the global company changes.
 * After each reload the list view is refreshed by hand, because a List raises no change
 * notifications. Select All and Clear Selection touch only enabled items. IsValidate copies the
 * AbsEntry of every unselected item into the extractor's not-selected collection, so that
 * collection reflects the choices as of the last validation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using SAPB1.Addon;
using System.Diagnostics;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    public partial class CockpitExtraction : Page, IPageValidator
    {
        /// <summary>
        /// Returns the same list instance that LoadItems clears and refills, so a holder of it sees
        /// each reload without having to fetch it again.
        /// </summary>
        public IList<CockpitItem> ListItems
        {
            get { return m_listItems; }
        }

        private List<CockpitItem> m_listItems = new List<CockpitItem>();

        public CockpitExtraction()
        {
            try
            {
                // InitializeComponent has to run first, because it creates the buttons and column
                // headers that the following lines label.
                InitializeComponent();
                this.Title = Properties.Resources.CockpitExtraction_Title;
                this.Tag = Properties.Resources.CockpitExtraction_SubTitle;
                m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
                m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;
                this.CockpitName.Header = Properties.Resources.CockpitExtraction_CockpitName;
                this.CockpitDesc.Header = Properties.Resources.CockpitExtraction_CockpitDesc;
                this.CockpitProvider.Header = Properties.Resources.CockpitExtraction_CockpitProvider;
                this.CockpitPublisher.Header = Properties.Resources.CockpitExtraction_CockpitPublisher;

                this.Loaded += new System.Windows.RoutedEventHandler(CockpitExtraction_Loaded);
                this.Unloaded += new System.Windows.RoutedEventHandler(CockpitExtraction_Unloaded);
                // This is a subscription to a static event, so a company switch made anywhere
                // reloads this page's cockpits through Global_CompanyChanged.
                PackagerLogic.Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);

                // FormUtils keys its sorters by ListView, so this registration must happen only
                // once per view.
                FormUtils.RegisterListViewSorter(m_ListView, new SimpleListViewSorter());

                LoadItems();
            }
            catch (Exception ex)
            {
                // A failure during construction is only logged, and the page is still created,
                // possibly with an empty or partly filled list.
                Logger.GetLogger().Error("CockpitExtraction.CockpitExtraction:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }

        private void GridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            FormUtils.SortListView(m_ListView, e);
        }

        #region IPageValidator Members

        /// <summary>
        /// Validate data entered
        /// </summary>
        /// <returns>true if passed validation, false -- otherwise</returns>
        public virtual bool IsValidate()
        {
            //Package extractor in Global class
            PackagerLogic.Global.m_DataExtractor.m_NotSelectedCockpits.Clear();
            // The collection is cleared above so that repeated validations don't pile up
            // duplicates, and each unselected cockpit adds its AbsEntry.
            foreach (CockpitItem item in m_listItems)
            {
                if (!item.Selected)
                {
                    PackagerLogic.Global.m_DataExtractor.m_NotSelectedCockpits.Add(item.AbsEntry);
                }
            }
            // Validation never fails; its only effect is the update to the extractor's collection.
            return true;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        #endregion


        #region DataSource Operations
        /// <summary>
        /// Clear and AddRange reuse the existing list rather than replacing it, which keeps
        /// ListItems pointing at the data on screen.
        /// </summary>
        private void LoadItems()
        {
            m_listItems.Clear();
            m_listItems.AddRange(PackagerLogic.Global.m_DataExtractor.LoadCockpitsInfo());
            m_listItems.Sort(CockpitComparisonByName);
        }

        /// <summary>
        /// Items with the same Code compare as equal even when their names differ. Otherwise the
        /// order follows string.Compare on Name, which is culture-sensitive and puts a null name
        /// first.
        /// </summary>
        private int CockpitComparisonByName(CockpitItem x, CockpitItem y)
        {
            if (object.ReferenceEquals(x, y) || x.Code == y.Code)
            {
                return 0;
            }
            return string.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Orders negative codes before non-negative ones: negatives run from closest to zero
        /// downward, and the rest run ascending. For example, codes 3, -5, 0, -1 come out as -1,
        /// -5, 0, 3.
        /// </summary>
        private int CockpitComparisonBySys(CockpitItem x, CockpitItem y)
        {
            if (object.ReferenceEquals(x, y) || x.Code == y.Code)
            {
                return 0;
            }
            if (x.Code < 0 && y.Code >= 0)
            {
                return -1;
            }
            if (x.Code >= 0 && y.Code < 0)
            {
                return 1;
            }
            if (x.Code < 0 && y.Code < 0)
            {
                if (x.Code >= y.Code)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            if (x.Code <= y.Code)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        private void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            try
            {
                LoadItems();
                // The reloaded List raises no collection-change events, so the view would keep
                // showing stale rows without this refresh.
                m_ListView.Items.Refresh();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("CockpitExtraction.Global_CompanyChanged:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }
        #endregion

        private void CockpitExtraction_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void CockpitExtraction_Loaded(object sender, RoutedEventArgs e)
        {
            // Arriving on this page always re-enables both wizard navigation buttons.
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        private void ClearSelection(object sender, RoutedEventArgs e)
        {
            try
            {
                SetAllItemsSelection(false);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("CockpitExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            try
            {
                SetAllItemsSelection(true);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("CockpitExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace);
            }
        }

        private void SetAllItemsSelection(bool selected)
        {
            foreach (CockpitItem item in m_listItems)
            {
                // Disabled items keep their current selection, so Select All and Clear Selection
                // never change them.
                if (item.Enabled)
                {
                    item.Selected = selected;
                }
            }
            //if the source has changed, defaultCollectionView.Refresh has no use
            CollectionViewSource.GetDefaultView(m_ListView.ItemsSource).Refresh();
        }
    }
}

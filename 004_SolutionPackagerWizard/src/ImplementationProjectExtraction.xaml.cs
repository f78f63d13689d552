/*
 * Lists the implementation projects returned by
 * Global.m_DataExtractor.LoadImplementationProjectInfo and lets the user untick the ones to leave
 * out. The items live in one list, which is refilled in place on construction and on each company
 * change, and the list view's default view is then refreshed. IsValidate turns the unticked items
 * into the extractor's m_NotSelectedImplementationProjects by name. Each Loaded event enables the
 * wizard's Next and Back buttons.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PackagerLogic;
using SAPB1.Addon;
using SolutionPackagerWizard.Properties;
using System.Xml.XPath;
using System.Diagnostics;

#endregion

namespace SolutionPackagerWizard
{
    /// <summary>
    /// Interaction logic for ImplementationProjectExtraction.xaml
    /// </summary>
    public partial class ImplementationProjectExtraction : Page, IPageValidator
    {

        /// <summary>
        /// Returns the backing list itself, so callers see later reloads and can change its items.
        /// </summary>
        public IList<ImplementationProjectItem> ListItems
        {
            get { return m_listItems; }
        }

        /// <summary>
        /// Never replaced, only cleared and refilled by LoadItems. List&lt;T&gt; raises no change
        /// notifications, so the handlers refresh the view explicitly after each change.
        /// </summary>
        private List<ImplementationProjectItem> m_listItems = new List<ImplementationProjectItem>( );
        public ImplementationProjectExtraction( )
        {
            // Any failure here, including one in LoadItems, is logged and leaves the page with
            // whatever was set up before it.
            try
            {
                InitializeComponent( );
                Title = Properties.Resources.ImplementationProjectExtraction_Title;
                Tag = Properties.Resources.ImplementationProjectExtraction_SubTitle;
                m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
                m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;
                ImplementationProjectName.Header = Properties.Resources.ImplementationProjectName_str;
                ImplementationProjectDesc.Header = Properties.Resources.ImplementationProjectDesc_str;
                Loaded +=
                   new System.Windows.RoutedEventHandler(
                   this.ImplementationProjectExtraction_Loaded );
                Unloaded +=
                   new System.Windows.RoutedEventHandler(
                   this.ImplementationProjectExtraction_Unloaded );
                Global.CompanyChanged +=
                   new EventCompanyChanged( this.Global_CompanyChanged );
                FormUtils.RegisterListViewSorter( m_ListView, new SimpleListViewSorter( ) );
                LoadItems( );


            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Write( "ImplementationProjectExtraction.ImplementationProjectExtraction:" + ex.Message +
                    "Stack=" + ex.StackTrace ,TraceLevel.Error);
            }
        }


        void GridViewColumnHeaderClicked( object sender, RoutedEventArgs e )
        {
            FormUtils.SortListView( m_ListView, e );
        }

        /// <summary>
        /// Rebuilds the exclusion list on each call from the Selected flag of every item, enabled
        /// or not, and always returns true. Two unticked items with the same name add it twice.
        /// </summary>
        public virtual bool IsValidate( )
        {
            Global.m_DataExtractor.m_NotSelectedImplementationProjects.Clear( );
            foreach ( ImplementationProjectItem item in m_listItems )
            {
                if ( !item.Selected )
                {

                    Global.m_DataExtractor.m_NotSelectedImplementationProjects.Add( item.Name );

                }
            }
            return true;
        }

        public virtual bool Prepare( )
        {

            return true;
        }


        /// <summary>
        /// If the extractor returns null, AddRange throws ArgumentNullException after the list was
        /// cleared, leaving it empty; both callers log the error.
        /// </summary>
        private void LoadItems( )
        {
            m_listItems.Clear( );
            IList<ImplementationProjectItem> listItems =
                Global.m_DataExtractor.LoadImplementationProjectInfo( );

            m_listItems.AddRange( listItems );

        }

        void Global_CompanyChanged( object p_sender, string p_strNewCompanyName )
        {
            try
            {
                LoadItems( );
                CollectionViewSource.GetDefaultView( m_ListView.ItemsSource ).Refresh( );
 
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Error( "ImplementationProjectExtraction.Global_CompanyChanged:" + ex.Message +
                    "Stack=" + ex.StackTrace);

            }
        }


        void ImplementationProjectExtraction_Unloaded( object sender, RoutedEventArgs e )
        {

        }

        /// <summary>
        /// Runs on every Loaded event, not only the first, so the buttons are enabled again
        /// whenever the page is loaded.
        /// </summary>
        void ImplementationProjectExtraction_Loaded( object sender, RoutedEventArgs e )
        {

            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;

        }

        private void ClearSelection( object sender, RoutedEventArgs e )
        {
            try
            {


                SetAllItemsSelection( false );
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Error( "ImplementationProjectExtraction.ClearSelection:" + ex.Message +
                    "Stack=" + ex.StackTrace);

            }
        }

        private void SelectAll( object sender, RoutedEventArgs e )
        {
            try
            {


                SetAllItemsSelection( true );
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Error( "ImplementationProjectExtraction.SelectAll:" + ex.Message +
                    "Stack=" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Items whose Enabled is false keep their state. The view is then refreshed so the changed
        /// flags are redrawn.
        /// </summary>
        private void SetAllItemsSelection( bool selected )
        {
            foreach ( ImplementationProjectItem item in m_listItems )
            {
                if ( item.Enabled ) item.Selected = selected;
            }
            CollectionViewSource.GetDefaultView( m_ListView.ItemsSource ).Refresh( );
        }
    }
}

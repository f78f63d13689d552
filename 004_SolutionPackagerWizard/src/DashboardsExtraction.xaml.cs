/*
 * Shows dashboard packs and their dashboards as a two-level tree and turns the user's choices into
 * exclusion data on the shared Global.m_DataExtractor. The constructor builds the columns, hooks
 * company changes and loads the tree through init. init clears the three shared collections and
 * reloads the model from DashboardNode.LoadDashboardsTree. IsValidate later rebuilds those
 * collections from the tree's selection state, recording packs left out and dashboards found only
 * under left-out packs.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PackagerLogic;
using SAPB1.Addon;
using SPTreeView.Controls;
using SPTreeView.Controls.Tree;
using SolutionPackagerWizard.Properties;

#endregion

namespace SolutionPackagerWizard
{

    public partial class DashboardsExtraction : Page, IPageValidator
    {
        public DashboardsExtraction( )
        {
            InitializeComponent( );
            Title = Properties.Resources.DashboardsExtraction_Title;
            Tag = Properties.Resources.DashboardsExtraction_SubTitle;
            m_btnExpand.Content = Properties.Resources.Btn_ExpandAll;
            m_btnCollapse.Content = Properties.Resources.Btn_CollapseAll;
            m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
            m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;

            // setColumnsTitle receives these in order: an empty title, then ID, Name and Status.
            List
            <string> colTitles = new List<string>( );
            colTitles.Add( string.Empty );
            colTitles.Add( Properties.Resources.DashboardsExtraction_Column_ID );
            colTitles.Add( Properties.Resources.DashboardsExtraction_Column_Name );
            colTitles.Add( Properties.Resources.DashboardsExtraction_Column_Status );

            Thickness colMarginTitle = new Thickness( 5, 5, 5, 5 );
            Thickness colMarginCheck = new Thickness( 10, 0, 10, 0 );

            // The Name column shows the node's Name in a TextBlock 200 wide. The Active column
            // gets the property names IsActiveEnabled and IsActive, uses a CheckBox 60 wide and
            // has horizontal margin only.
            System.Windows.Controls.GridViewColumn column =
                m_treeView.BuildColumn( "Name",
                new string[] {"Name"}, 200,
                colMarginTitle, typeof( TextBlock ) );
            m_treeView.AddColumn( column );

            column =
                m_treeView.BuildColumn( "Active",
                new string[] {"IsActiveEnabled", "IsActive"},
                60, colMarginCheck, typeof( CheckBox ) );
            m_treeView.AddColumn( column );

            m_treeView.setColumnsTitle( colTitles );
            m_treeView.setColumnWidth( 1, 180 );
            // Switching company reruns init, so the tree and the shared collections are reloaded
            // for the new company.
            Global.CompanyChanged +=
                new EventCompanyChanged( this.Global_CompanyChanged );
            init( );


        }

        public void init( )
        {

            // Clearing before the load means a failed load leaves the extractor with no selections
            // from an earlier company, while the tree keeps its previous model.
            Global.m_DataExtractor.m_NotSelectedDashboardPacks.Clear( );
            Global.m_DataExtractor.m_SelectedDashboardsStatus.Clear( );
            Global.m_DataExtractor.DashBoardUnselectedMap.Clear( );

            try
            {
                m_treeView.SetModel( DashboardNode.LoadDashboardsTree( ) );
            }
            catch ( Exception ex )
            {

                // Load errors are only logged, so neither the constructor nor the company-change
                // handler throws from here.
                Logger.GetLogger( ).Error( "DashboardsExtraction.init:" + ex.Message +
                    "Stack=" + ex.StackTrace);

            }

        }

        void Global_CompanyChanged( object p_sender, string p_strNewCompanyName )
        {

            init( );

        }

        public virtual bool Prepare( )
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the three collections from scratch on each call and always returns true. It
        /// needs a model set by init, and every node must be a DashboardNode or the casts throw.
        /// Example: unchecked pack 10 holds dashboards 5 and 6, checked pack 11 holds 6 and 7,
        /// visited in that order. NotSelectedDashboardPacks becomes {10}, SelectedDashboardsStatus
        /// gets 6 and 7, and DashBoardUnselectedMap ends as {5: false}.
        /// </summary>
        public virtual bool IsValidate( )
        {
            Global.m_DataExtractor.m_NotSelectedDashboardPacks.Clear( );
            Global.m_DataExtractor.m_SelectedDashboardsStatus.Clear( );
            Global.m_DataExtractor.DashBoardUnselectedMap.Clear( );
            SPNodeTreeModel rootNode = (SPNodeTreeModel)(m_treeView.GetModel( ));
            DashboardNode node = null;
            DashboardNode dash = null;
            // Only the top level is read as packs and their ChildNodes as dashboards; deeper
            // levels are not visited.
            foreach ( SPNode n in rootNode.Root.ChildNodes )
            {

                node = (DashboardNode)n;

                if ( !node.Selected )
                {
                    // A pack counts as left out by its own Selected flag alone, whatever its
                    // dashboards show.
                    Global.m_DataExtractor.m_NotSelectedDashboardPacks.Add( node.AbsEntry );
                 
                    foreach ( SPNode child in node.ChildNodes )
                    {
                       
                        dash = (DashboardNode)child;

                        // The check guards against the same dashboard appearing under two
                        // unselected packs, which would make Add throw, and keeps one already
                        // recorded under a selected pack.
                        if ( !Global.m_DataExtractor.DashBoardUnselectedMap
                            .ContainsKey( dash.AbsEntry ) &&
                            !Global.m_DataExtractor.m_SelectedDashboardsStatus
                            .ContainsKey( dash.AbsEntry ) )
                        {
                            Global.m_DataExtractor.DashBoardUnselectedMap
                                .Add( dash.AbsEntry, false );
                        }

                    }

                }
                else
                {
                    foreach ( SPNode child in node.ChildNodes )
                    {
                        
                        dash = (DashboardNode)child;
                        // A dashboard appearing under two selected packs is recorded once, with
                        // the status from the pack visited last.
                        Global.m_DataExtractor.m_SelectedDashboardsStatus[ dash.AbsEntry ] =
                            dash.Status;

                        // A dashboard listed under both an unselected and a selected pack ends up
                        // kept, whichever pack is visited first.
                        if ( Global.m_DataExtractor.DashBoardUnselectedMap
                            .ContainsKey( dash.AbsEntry ) )
                        {
                            Global.m_DataExtractor.DashBoardUnselectedMap
                                .Remove( dash.AbsEntry );
                        }
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// Checks or unchecks only top-level pack nodes and skips any whose Enabled is false.
        /// Dashboard nodes are not set here, and errors are logged rather than thrown.
        /// </summary>
        public void SetAllNodesSelection( bool toSelect )
        {
            try
            {
                SPNodeTreeModel rootNode = (SPNodeTreeModel)( m_treeView.GetModel( ) );

                foreach ( SPNode n in rootNode.Root.ChildNodes )
                {
                    if ( n.Enabled ) n.Selected = toSelect;
                }

            }
            catch ( Exception ex )
            {
                Logger.GetLogger( ).Error( "DashboardsExtration.SetAllNodesSelection:" + ex.Message +
                    "Stack=" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Expanding and collapsing change only the display; selections and the shared collections
        /// are untouched.
        /// </summary>
        private void ExpandAll( object sender, RoutedEventArgs e )
        {
            m_treeView.expandAll( true );
        }

        private void CollapseAll( object sender, RoutedEventArgs e )
        {
            m_treeView.expandAll( false );
        }

        /// <summary>
        /// Clear and Select both go through SetAllNodesSelection, and nothing reaches the extractor
        /// until IsValidate runs.
        /// </summary>
        private void ClearSelection( object sender, RoutedEventArgs e )
        {
            SetAllNodesSelection( false );
        }

        private void SelectAll( object sender, RoutedEventArgs e )
        {
            SetAllNodesSelection( true );
        }


    }
}

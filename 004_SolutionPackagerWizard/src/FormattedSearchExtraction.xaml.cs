/*
 * Lists the formatted searches found by Global.m_DataExtractor.ExtractFormattedSearch in a
 * DataTable bound to the list view. It keeps FormattedSearchSelectedMap, keyed by index ID, in
 * step with each row's check box. init runs the extraction, clears the map and builds the table
 * through CreateDataTable, which records each index ID as selected. From then on tbl_ColumnChanged
 * copies each change of the Selected column into the map, and a company change reruns init.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PackagerLogic;
using System.Diagnostics;
using System.Data;
using SAPB1.Addon;
using SolutionPackagerWizard.Properties;

#endregion

namespace SolutionPackagerWizard
{
    public partial class FormattedSearchExtraction : Page, IPageValidator
    {
        /// <summary>
        /// Holds the table from the last CreateDataTable call. It is null until then, and both
        /// selection buttons pass it on.
        /// </summary>
        private DataTable tbl;
        /// <summary>
        /// INDEXID is the table's fourth column, position 3. That is where tbl_ColumnChanged reads
        /// the key, and it matches the 3 passed to Utility.SetAllItemsSelection.
        /// </summary>
        private static readonly string index_id_str = "INDEXID";
        private static readonly string query_id_str = "QUERYID";
        private static readonly string selected_str = "Selected";

        private void loadResources( )
        {

            // Only header positions 1 to 3 are set here.
            m_Grid.Columns[1].Header = Properties.Resources.FORMID_COLUMN_STR;
            m_Grid.Columns[2].Header = Properties.Resources.FIELD_COLUMN_STR;
            m_Grid.Columns[3].Header = Properties.Resources.QDESC_COLUMN_STR;
            Title = Properties.Resources.FormattedSearchExtraction_Title;
            Tag = Properties.Resources.FormattedSearchExtraction_SubTitle;
            m_btnSelected.Content = Properties.Resources.Btn_SelectAll;
            m_btnUnselected.Content = Properties.Resources.Btn_ClearSelection;
        }


        public FormattedSearchExtraction( )
        {
            InitializeComponent( );
            loadResources( );
            Global.CompanyChanged +=
                new EventCompanyChanged( this.Global_CompanyChanged );
            FormUtils.RegisterListViewSorter( m_ListView, new SimpleListViewSorter( ) ); 
             init();
 
        }

        void GridViewColumnHeaderClicked( object sender, RoutedEventArgs e )
        {
            FormUtils.SortListView( m_ListView, e );
        }


        private DataTable CreateDataTable( IDictionary<string, FMSItem> FMSMap )
        {


            // Each call replaces any earlier table. The change handler is attached before any row
            // is added, so every later edit of a row reaches the map.
            tbl = new DataTable( "FormattedSearches" );
            tbl.ColumnChanged +=
                new DataColumnChangeEventHandler( tbl_ColumnChanged );
            tbl.Columns.Add( "FormID", Type.GetType( "System.String" ) );
            tbl.Columns.Add( "Field", Type.GetType( "System.String" ) );
            tbl.Columns.Add( "Query", Type.GetType( "System.String" ) );
            tbl.Columns.Add( index_id_str, Type.GetType( "System.String" ) );
            tbl.Columns.Add( query_id_str, Type.GetType( "System.String" ) );
            tbl.Columns.Add( selected_str, Type.GetType( "System.Boolean" ) );
            tbl.Columns.Add( "Enabled", Type.GetType( "System.Boolean" ) );

            string formID = string.Empty;
            string fieldID = string.Empty;
            string indexID = string.Empty;
            string queryID = string.Empty;
            string queryName = string.Empty;
            string fieldDescription = string.Empty;

            bool isSelected = true;
            bool isEnabled = true;
            FMSItem item;

            foreach ( KeyValuePair<string, FMSItem> entry in FMSMap )
            {
                item = entry.Value;
                formID = item.FormID;
                fieldID = item.ItemID;
                indexID = item.IndexID;
                queryID = item.QueryID;
                queryName = item.QueryName;

                // An index ID seen for the first time is recorded as selected; a repeat reads the
                // stored value, so entries sharing an index ID share one flag. Because init clears
                // the map just before this, rows normally start checked.
                if ( !Global.m_DataExtractor.FormattedSearchSelectedMap
                    .ContainsKey( indexID ) )
                {

                    Global.m_DataExtractor
                        .FormattedSearchSelectedMap
                        .Add( indexID, true );
                    isSelected = true;
                }
                else
                {
                    isSelected = Global.m_DataExtractor
                        .FormattedSearchSelectedMap[indexID];

                }

                string resString = string.Empty;

                // A numeric form ID such as "150" is replaced by the text from GetStringResource
                // when that text is non-empty. A non-numeric ID throws FormatException and is
                // shown unchanged. An ID beyond int range raises OverflowException instead, which
                // init catches and logs.
                try
                {
                    int resID = Convert.ToInt32( formID );
                    resString = App.m_B1Resources.GetStringResource( resID, 2 );
                }
                catch ( FormatException )
                {
                    resString = string.Empty;
                }

                if ( resString != null && resString.Length > 0 ) formID = resString;

                // The value order must follow the column definitions above, since the change
                // handler reads INDEXID at position 3. Enabled is always true.
                tbl.Rows.Add( new object[] { formID, fieldID,
                    queryName, indexID,queryID,
                    isSelected,isEnabled } );


            }

            return tbl;

        }

        public void init( )
        {
            try
            {
                Global.m_DataExtractor.IsExtracted = false;
                Global.m_DataExtractor.FormattedSearchSelectedMap.Clear( );

                // A result of -1 returns here, leaving the list bound to its previous table
                // although the map is already cleared.
                Global.m_nFMSCount = Global.m_DataExtractor.ExtractFormattedSearch( );

                if ( Global.m_nFMSCount == -1 ) return;

                this.m_ListView.DataContext =
                    CreateDataTable( Global.m_DataExtractor.FMSItemMap );
                this.m_ListView.Focus( );
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Write( "FormattedSearchExtraction.init:" + ex.Message +
                    "Stack=" + ex.StackTrace ,TraceLevel.Error );

            }

        }

        void Global_CompanyChanged( object p_sender, string p_strNewCompanyName )
        {
            init( );

        }
        /// <summary>
        /// Fires for every column change but acts only on Selected. It takes the row's index ID
        /// from position 3 and stores the proposed check box value, only for IDs the map already
        /// holds, so edits never add keys.
        /// </summary>
        protected static void tbl_ColumnChanged( object sender, DataColumnChangeEventArgs args )
        {

            if ( args.Column.ColumnName.Equals( selected_str ) )
            {

                if ( args == null ) return;

                if ( args.Row == null ) return;
                if ( args.Row.ItemArray == null ||
                    args.Row.ItemArray.Length <= 0 ) return;

                string id = args.Row.ItemArray[3].ToString( );
                string qid = args.Row.ItemArray[4].ToString( );

                if ( Global.m_DataExtractor.FormattedSearchSelectedMap.ContainsKey( id ) )
                {
                    bool selected = Convert.ToBoolean( args.ProposedValue );
                    Global.m_DataExtractor.FormattedSearchSelectedMap[id] = selected;


                }

            }

        }

        /// <summary>
        /// Collects nothing, since the map is updated each time a row's Selected value changes.
        /// </summary>
        public virtual bool IsValidate( )
        {
            return true;
        }

        public virtual bool Prepare( )
        {

            return true;
        }
        /// <summary>
        /// Both buttons hand the table, the map, key position 3 and the Selected column name to
        /// Utility.SetAllItemsSelection; errors are logged.
        /// </summary>
        private void ClearSelection( object sender, RoutedEventArgs e )
        {
            try
            {
                 

                Utility.SetAllItemsSelection( tbl, Global.m_DataExtractor.
                    FormattedSearchSelectedMap, null, null,3
                    , selected_str, false );
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Write( "FormattedSearchExtraction.ClearSelection:" + ex.Message +
                    "Stack=" + ex.StackTrace, TraceLevel.Error );

            }
        }

        private void SelectAll( object sender, RoutedEventArgs e )
        {
            try
            {
                Utility.SetAllItemsSelection( tbl, Global.m_DataExtractor.
                    FormattedSearchSelectedMap, null, null, 3,
                    selected_str, true );
 
            }
            catch ( Exception ex )
            {

                Logger.GetLogger( ).Write( "FormattedSearchExtraction.SelectAll:" + ex.Message +
                    "Stack=" + ex.StackTrace,TraceLevel.Error );

            }
        }
    }
}

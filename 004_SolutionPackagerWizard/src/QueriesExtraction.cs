/*
 * Builds a two-level tree of query categories and their queries from the shared data extractor.
 * When the page is validated, it also counts how many queries are selected in each category. init
 * resets the extractor's selection state and reloads categories and queries, and LoadQueries turns
 * them into the model shown by QueryTree. The same reload runs at construction and on every
 * CompanyChanged event. The select, clear, expand and collapse buttons act on that tree, and
 * IsValidate writes the per-category counts into QueryCatergorySelectedMap.
 */
using SAPB1.Addon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using SPTreeView.Controls;
using SPTreeView.Controls.Tree;
using PackagerLogic;

namespace SolutionPackagerWizard
{
	public partial class QueriesExtraction : Page, IPageValidator
	{
		/// <summary>
		/// Model built by the latest LoadQueries call; SetSelection acts on it.
		/// </summary>
		private SPNodeTreeModel model;
        private List<String> COLUMN_TITLE_ARR = new List<String>();
		private static Thickness dflMargin = new Thickness(5, 5, 5, 5);
        /// <summary>
        /// Maps each category id to its tree node and is filled by LoadQueries. init clears it
        /// first because adding an id that is already present throws.
        /// </summary>
        private Dictionary<string, QueryNode> qCatergoryNodeMap = new Dictionary<string, QueryNode>();

        public QueriesExtraction()
        {
            InitializeComponent();

            this.Title = SolutionPackagerWizard.Properties.Resources.QueriesExtraction_Title;
            this.Tag = SolutionPackagerWizard.Properties.Resources.QueriesExtraction_SubTitle;

            loadResources();
            QueryTree.setColumnsTitle(COLUMN_TITLE_ARR);
            QueryTree.setColumnWidth(1, 300);

            Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);

            init();
		}
		
		private void loadResources(){
            m_btnExpand.Content = SolutionPackagerWizard.Properties.Resources.Btn_ExpandAll;
            m_btnCollapse.Content = SolutionPackagerWizard.Properties.Resources.Btn_CollapseAll;
            m_btnSelected.Content =  SolutionPackagerWizard.Properties.Resources.Btn_SelectAll;
            m_btnUnselected.Content = SolutionPackagerWizard.Properties.Resources.Btn_ClearSelection;
            try
            {
                // The first column has an empty title and the second shows the query name; the
                // constructor passes this list to QueryTree right after.
                COLUMN_TITLE_ARR.Add("");
                COLUMN_TITLE_ARR.Add(SolutionPackagerWizard.Properties.Resources.QUERY_NAME_STR);
            }
            catch (Exception exe)
            {
                Console.WriteLine(exe.StackTrace);
            }
		}

		public void init(){
            try
            {
                // Resets the extraction flag and the per-query selections before extracting again.
                Global.m_DataExtractor.IsExtracted = false;
                qCatergoryNodeMap.Clear();
                Global.m_DataExtractor.QuerySelectedMap.Clear();
                Global.m_nQueryCount = Global.m_DataExtractor.ExtractQueryAndCatergory();
                // A count of -1 stops here and leaves the tree that was shown before unchanged.
                if (Global.m_nQueryCount == -1)
                    return;
                if (QueryTree != null)
                    QueryTree.SetModel(LoadQueries());
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("QueryExtraction.init:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
		}

		/// <summary>
		/// Creates a node for every category except id "-2" and hangs each query under its
		/// category's node as a leaf. Only categories that received at least one query are added to
		/// the root. Queries in category "-2", or in a category with no node, are left out. An
		/// exception such as a repeated category id is logged, and the root is still attached with
		/// whatever had been added to it so far.
		/// </summary>
		public SPNodeTreeModel LoadQueries()
		{
			model = new SPNodeTreeModel();
            QueryNode root = new QueryNode("QueryRoot", model);
            // Category id treated as invalid; it is skipped both as a category and as the owner of
            // a query.
            string strInvalidQueryID = "-2";

            try
            {
                foreach (QueryCatergoryItem qCatItem in Global.m_DataExtractor.QueryCatergoryItemList)
                {
                    if (!qCatItem.QCatergoryId.Equals(strInvalidQueryID))
                    {
                        QueryNode node = new QueryNode(qCatItem.QCatergoryName, model);
                        qCatergoryNodeMap.Add(qCatItem.QCatergoryId, node);
                    }
                }
                foreach (KeyValuePair<string, List<QueryItem>> qEntry in Global.m_DataExtractor.QueryItemMap)
                {
                    foreach (QueryItem qItem in qEntry.Value)
                    {
                        if (!qItem.QCatergory.Equals(strInvalidQueryID))
                        {
                            QueryNode QCatNode = null;
                            qCatergoryNodeMap.TryGetValue(qItem.QCatergory, out QCatNode);
                            if (QCatNode != null)
                            {
                                QueryNode child = new QueryNode(qItem.QName, qItem.QCatergory, qItem.InternalKey, model);
                                child.IsLeaf = true;
                                QCatNode.AddNode(child);
                            }
                        }
                    }
                }
                foreach (KeyValuePair<string, QueryNode> entry in qCatergoryNodeMap)
                {
                    if (entry.Value != null)
                    {
                        if (entry.Value.HasChild() == true)
                            root.AddNode(entry.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                 Logger.GetLogger().Write( "QueryExtraction.LoadQueries:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
            model.Root = root;
			return model;
		}

        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            init();
        }

        /// <summary>
        /// Every listed category except "-2" starts at 0. For each entry in QuerySelectedMap, the
        /// matching queries are found by InternalKey. A category not yet in the map is added with 1
        /// unless the option is UNSELECT or IGNORE, and one already present is incremented only for
        /// SELECT or EXPORT. For example, a category with one SELECT query and one UNSELECT query
        /// ends at 1. The method always returns true.
        /// </summary>
        public virtual bool IsValidate()
        {
            //catergory 
            Global.m_DataExtractor.QueryCatergorySelectedMap.Clear();
            foreach (QueryCatergoryItem item in Global.m_DataExtractor.QueryCatergoryItemList)
            {
                if (item.QCatergoryId == "-2")
                    continue;
                Global.m_DataExtractor.QueryCatergorySelectedMap.Add(item.QCatergoryId, 0);  //no sub selected 
            }

            foreach (KeyValuePair<QueryPrimaryKey, SELECTION_OPTION> entry in Global.m_DataExtractor.QuerySelectedMap)
            {
                QueryPrimaryKey key = entry.Key;
                List<QueryItem> itemLst = null;
                Global.m_DataExtractor.QueryItemMap.TryGetValue(key.InternalKey, out itemLst);
                if (itemLst != null)
                {
                    foreach (QueryItem item in itemLst)
                    {
                        if (!Global.m_DataExtractor.QueryCatergorySelectedMap.ContainsKey(item.QCatergory))
                            Global.m_DataExtractor.QueryCatergorySelectedMap.Add(item.QCatergory,
                                entry.Value == SELECTION_OPTION.UNSELECT ||
                                entry.Value == SELECTION_OPTION.IGNORE ? 0 : 1);
                        else
                            if (entry.Value == SELECTION_OPTION.SELECT||
                                entry.Value == SELECTION_OPTION.EXPORT
                                )
                                ++Global.m_DataExtractor.QueryCatergorySelectedMap[item.QCatergory];
                    }
                }
            }
            return true;
        }

        public virtual bool Prepare()
        {
            // The tree is refreshed only when the wizard arrives here moving forward, that is,
            // when the previous page index is lower than the current one.
            if (App.Wizard.m_nPreviousPage < App.Wizard.m_nCurrentPage)
            {
                SPNodeTreeModel model = QueryTree.GetModel() as SPNodeTreeModel;
                if (model != null)
                {
                    model.refreshSPTree();
                }
            }
            return true;
        }
		/// <summary>
		/// Does nothing until LoadQueries has built a model; otherwise it passes the flag to the
		/// root node's triggerPropagation. Failures are logged instead of thrown.
		/// </summary>
		public virtual void SetSelection (bool flag)
		{
			try
			{
				if (model != null && model.Root != null)
				{
					model.Root.triggerPropagation (flag);
				}
			}
			catch (Exception ex)
			{
                Logger.GetLogger().Write( "QueryExtraction.SetSelection:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
			}
		}

		/// <summary>
		/// The expand and collapse buttons both call the tree's expandAll, with true and false
		/// respectively.
		/// </summary>
		private void ExpandAll (object sender, RoutedEventArgs e)
		{
			QueryTree.expandAll (true);
		}

		private void CollapseAll (object sender, RoutedEventArgs e)
		{
			QueryTree.expandAll (false);
		}

		private void ClearSelection (object sender, RoutedEventArgs e)
		{
			try
			{
				SetSelection(false);
			}
			catch (Exception ex)
			{
                Logger.GetLogger().Write( "QueryExtraction.ClearSelection:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
			}
		}

		private void SelectAll (object sender, RoutedEventArgs e)
		{
			try
			{
				SetSelection(true);
			}
			catch (Exception ex)
			{
                Logger.GetLogger().Write( "QueryExtraction.SelectAll:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
			}
		}
	}//end class
}//end namespace

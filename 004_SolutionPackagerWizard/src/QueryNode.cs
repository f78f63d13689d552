/*
 * Represents a saved query as a selectable tree node and mirrors its selection into the
 * extractor's query selection map, under a key built from its internal key and category. When a
 * node's data changes, a leaf writes its status to the map and an inner node pushes its selection
 * down to its children. The parent then recomputes its ancestors unless it is already in an upward
 * pass. setCheckedStatus either applies a direct check or recomputes whether the query is needed
 * because a selected formatted search or alert uses it.
 */
using PackagerLogic;
using System;
using System.Collections.Generic;


namespace SolutionPackagerWizard
{
    public class QueryNode : SPNode
    {
        private string _qCatergory = String.Empty;
        private string _internalKey = String.Empty;


        public QueryNode(string qName, SPNodeTreeModel model)
            : base(qName, model)
        {
            // Nodes built with this constructor keep an empty category and key.
            this.DataChanged += new DataChangeHandler(OnQueryNodeDataChanged);
        }

        public QueryNode(string qName, string qCatergory, string internalKey, SPNodeTreeModel model)
            : base(qName, model)
        {
            _qCatergory = qCatergory;
            _internalKey = internalKey;

            this.DataChanged += new DataChangeHandler(OnQueryNodeDataChanged);
        }

        #region "Event Handler"

        private static void OnQueryNodeDataChanged(object sender, DataModificationEventArgs e)
        {
            if (sender is QueryNode)
            {
                QueryNode node = sender as QueryNode;
                // Only events named "DataChanged" are acted on; others are ignored.
                if (node != null && (e.Name.Equals("DataChanged")))
                {
                    //Update Status to globle Property 
                    if (node.IsLeaf)
                    {
                        propertyUpdate(node);
                    }
                    else
                    {
                        /// propogate the selection status
                        if (!node.IsInShiftUpPropagationProgress)
                        {
                            node.triggerPropagation(node.Selected);
                        }
                    }

                    if (node.Parent != null)
                    {
                        if (!node.Parent.IsInShiftUpPropagationProgress)
                        {
                            node.Parent.updateSelectedOfAllAncestors();
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Returns true and sets updatedOption when the stored status needs changing, and false to
        /// leave it alone. For example, a query stored as YES_BY_DEPENDENCY that no selected
        /// formatted search or alert uses any longer becomes YES; a stored NO or YES that one now
        /// uses becomes YES_BY_DEPENDENCY.
        /// </summary>
        private static bool checkUpdateNeeded(QueryNode node, ref SELECTION_OPTION updatedOption)
        {

            List<QueryItem> itemList = null;
            Global.m_DataExtractor.QueryItemMap.TryGetValue(node.InternalKey, out itemList);
            // A key with no query items is never changed.
            if (itemList == null || itemList.Count == 0)
            {
                return false;
            }

            QueryPrimaryKey queryKey = new QueryPrimaryKey(node.InternalKey, node.QCatergory);
            bool containsQuery = Global.m_DataExtractor.QuerySelectedMap.ContainsKey(queryKey);

            bool selected = false;

            //found by Formatted Search
            FMSItem fmsItem = null;
            // A selected formatted search whose item points at this query marks it as needed.
            foreach (KeyValuePair<string, bool> kvp in Global.m_DataExtractor.FormattedSearchSelectedMap)
            {
                fmsItem = null;
                Global.m_DataExtractor.FMSItemMap.TryGetValue(kvp.Key, out fmsItem);
                if (fmsItem != null && fmsItem.QueryID == node.InternalKey && kvp.Value == true)
                {
                    selected = true;
                    break;
                }

            }

            //found by Alerts
            if (!selected)
            {
                foreach (KeyValuePair<string, AlertsItem> kvp in Global.m_DataExtractor.AlertsDisplayMap)
                {
                    if (kvp.Value != null && kvp.Value.Alert_QueryID == node.InternalKey && kvp.Value.isSelected)
                    {
                        selected = true;
                        break;
                    }
                }
            }

            // An initialized node with a stored entry changes only when its dependency state
            // differs from what is stored.
            if (node.IsInitialized)
            {
                if (containsQuery != false)
                {
                    bool qSelected = Global.m_DataExtractor.QuerySelectedMap[queryKey] == SELECTION_OPTION.YES_BY_DEPENDENCY;
                    if ((selected && !qSelected) || (!selected && qSelected != false))
                    {
                        if (qSelected)
                        {
                            updatedOption = SELECTION_OPTION.YES;
                        }
                        else
                        {
                            updatedOption = SELECTION_OPTION.YES_BY_DEPENDENCY;
                        }
                        return true;
                    }
                    return false;
                }
            }


            // Uninitialized nodes, or ones with no stored entry, always get a status:
            // YES_BY_DEPENDENCY if used, otherwise YES.
            updatedOption = selected ? SELECTION_OPTION.YES_BY_DEPENDENCY : SELECTION_OPTION.YES;

            return true;
        }


        private static void propertyUpdate(QueryNode node)
        {
            if (node != null)
            {
                QueryPrimaryKey queryKey = new QueryPrimaryKey(node.InternalKey, node.QCatergory);
                if (Global.m_DataExtractor.QuerySelectedMap.ContainsKey(queryKey))
                {
                    // Removing first lets the Add below act as a replace.
                    Global.m_DataExtractor.QuerySelectedMap.Remove(queryKey);
                }

                Global.m_DataExtractor.QuerySelectedMap.Add(queryKey, node.SelectedStatus);
            }
        }

        public override void setCheckedStatus(bool needSet, bool flag)
        {
            //Set for node via Cascade
            if (needSet == true)
            {
                // Cascade path: disabled nodes and nodes already in the requested state are left
                // as they are.
                if (Enabled && Selected != flag)
                {
                    this.SelectedStatus = flag ? SELECTION_OPTION.YES : SELECTION_OPTION.NO;
                }
            }
            else
            {
                // Placeholder only; each path where checkUpdateNeeded returns true assigns a real
                // option.
                SELECTION_OPTION updatedOption = SELECTION_OPTION.NOT_INITIALIZED;
                if (checkUpdateNeeded(this, ref updatedOption))
                {
                    this.SelectedStatus = updatedOption;
                }
            }
        }

        public string QCatergory
        {
            get { return _qCatergory; }
            set { _qCatergory = value; }
        }
        public string InternalKey
        {
            get { return _internalKey; }
            set { _internalKey = value; }
        }


    }

    /// <summary>
    /// Event data carrying only a name, which handlers compare against to decide whether to react.
    /// </summary>
    public class DataModificationEventArgs : EventArgs
    {
        public DataModificationEventArgs(
                      string _Name)
        {
            m_Name = _Name;
        }

        // Return the name of the DataModificationEventArgs
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        private string m_Name = String.Empty;
    }




}

/*
 * Models a selectable tree. Each SPNode holds a four-state SELECTION_OPTION, derives the bindable
 * Selected and Enabled flags from it, raises PropertyChanged and DataChanged when it changes, and
 * links to its parent and children. Selection can be pushed down a subtree with
 * triggerPropagation, or recomputed upward, where a parent counts as selected only when all its
 * children are. DashboardNode builds a two-level tree from the extractor's dashboard rows: package
 * nodes under a root, each holding dashboard leaves. Package nodes copy their own Selected value
 * to their children, so toggling a package toggles its dashboards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using SAPB1.Addon;


namespace SolutionPackagerWizard
{
    /// <summary>
    /// Selection state lives only in _selectedStatus. Selected and Enabled are computed from it, so
    /// bindings to them are refreshed by the notifications raised in the SelectedStatus setter.
    /// </summary>
    public class SPNode : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public delegate void DataChangeHandler(object sender, DataModificationEventArgs args);
        public event DataChangeHandler DataChanged;


        #region data members
        private string _catergory = string.Empty;
        private bool _isLeaf;
        /// <summary>
        /// Set on a node while propagation is updating it, and cleared afterwards.
        /// </summary>
        private bool _isInShiftUpPropagationProgress = false;
        private int _id;
        private List<string> m_extraProperties = new List<string>();
        /// <summary>
        /// Starts unselected. Because IsInitialized starts false, the first assignment to
        /// SelectedStatus notifies even if it assigns this same value.
        /// </summary>
        private PackagerLogic.SELECTION_OPTION _selectedStatus = PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;
        private bool _isInitialized = false;
        public SPNodeTreeModel _model = null;
        private SPNode _parent = null;
        private List<SPNode> _nodeList = new List<SPNode>();
        protected object _relatedObj = null;
        #endregion

        #region constructor
        public SPNode(string catergory, SPNodeTreeModel model)
        {
            _catergory = catergory;
            _model = model;
        }
        #endregion

        #region operations
        public void AddNode(SPNode node)
        {
            // A node that already has a parent, or is already listed, is silently ignored, so a
            // node belongs to at most one parent and appears there once.
            if (!node.IsAdded && !_nodeList.Contains(node))
            {
                node.Parent = this;
                _nodeList.Add(node);
            }
        }
        public bool HasChild()
        {
            return _nodeList.Count > 0;
        }
        /// <summary>
        /// Does nothing here. setSelection calls it for leaves, so a leaf of the base type is left
        /// unchanged by propagation.
        /// </summary>
        public virtual void setCheckedStatus(bool needSet, bool flag)
        {
        }

        /// <summary>
        /// Perform the shift-up!!
        /// </summary>
        public void triggerPropagation(bool flag)
        {
            setSelection(this, flag);
        }

        /// <summary>
        /// Explore the children tree, and set every node "IsInShiftUpPropagationProgress" to true
        /// At the same time, set the selected state!
        /// </summary>
        /// <param name="node">the root of the propagation</param>
        private static void setSelection(SPNode node, bool flag)
        {
            if (node != null)
            {
                // Leaves get no status assignment here; they are handed to setCheckedStatus with
                // needSet true.
                if (node.IsLeaf)
                {
                    node.setCheckedStatus(true, flag);
                }
                else
                {
                    node.IsInShiftUpPropagationProgress = true;

                    // Only the two enabled states are used here, so a branch that was
                    // SELECTED_NOT_AVAILABLE or NOT_SELECTED_AVAILABLE ends with Enabled true.
                    node.SelectedStatus = flag ? PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE : PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;

                    // The parent's status is set before recursing, so its notifications fire
                    // before those of its children.
                    foreach (SPNode n in node.ChildNodes)
                    {
                        setSelection(n, flag);
                    }
                    node.IsInShiftUpPropagationProgress = false;
                }
            }
        }


        /// <summary>
        /// Shift-Up: start from a node, recheck if it should or shouldn't be updated... 
        /// </summary>
        public void updateByShiftUpPropagation()
        {
            // Does nothing when the node has no Model.
            if (Model != null)
            {
                IsInShiftUpPropagationProgress = true;

                bool b = true;
                if (ChildNodes.Count == 0)
                {
                    return;
                }
                // Stops at the first unselected child. Children that are selected, selected,
                // unselected give NOT_SELECTED_NOT_AVAILABLE; only children that are all selected
                // give SELECTED_AVAILABLE.
                foreach (SPNode node in ChildNodes)
                {
                    if (!node.Selected)
                    {
                        b = false;
                        break;
                    }
                }
                SelectedStatus = b ? PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE : PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;

                IsInShiftUpPropagationProgress = false;
            }
        }

        /// <summary>
        /// Update the status of all ancestors of this node.
        /// </summary>
        public void updateSelectedOfAllAncestors()
        {
            if (Model != null)
            {
                SPNode selectedNode = this;

                //To set "IsInShiftUpPropagationProgress" true for the selected node and its ancestors
                while (selectedNode != null)
                {
                    // Every node from this one up to the root is flagged before any status
                    // changes, so the whole chain is already flagged when the notifications below
                    // are raised.
                    selectedNode.IsInShiftUpPropagationProgress = true;
                    selectedNode = selectedNode.Parent;
                }

                //To update teh status of every node
                selectedNode = this;


                // Walks bottom-up so that each parent is evaluated after the child below it has
                // been updated. For example, starting from an unselected leaf, its parent becomes
                // NOT_SELECTED_NOT_AVAILABLE, and the grandparent then sees that parent as
                // unselected.
                while (selectedNode != null)
                {
                    bool b = true;
                    // Nodes without children keep their own status; only nodes with children are
                    // recomputed.
                    if (selectedNode.ChildNodes.Count == 0)
                    {
                    }
                    else
                    {

                        foreach (SPNode node in selectedNode.ChildNodes)
                        {
                            if (node.Selected == false)
                            {
                                b = false;
                                break;
                            }
                        }

                        selectedNode.SelectedStatus = b ? PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE : PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;

                    }

                    selectedNode = selectedNode.Parent;
                }

                selectedNode = this;
                //To set "IsInShiftUpPropagationProgress" to False !!!
                while (selectedNode != null)
                {
                    // Flags are cleared only after every level has been updated.
                    selectedNode.IsInShiftUpPropagationProgress = false;
                    selectedNode = selectedNode.Parent;
                }
            }
        }
        #endregion
        #region properties
        public string Catergory
        {
            get
            {
                return _catergory;
            }
            set
            {
                _catergory = value;
            }
        }

        public List<string> ExttraProperties
        {
            get
            {
                return m_extraProperties;
            }
        }
        public PackagerLogic.SELECTION_OPTION SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                // Notifies only on a real change, except that the very first assignment always
                // notifies and marks the node as initialised.
                if (_selectedStatus != value || !IsInitialized)
                {
                    _selectedStatus = value;
                    try
                    {
                        if (PropertyChanged != null)
                        {
                            // The computed Selected and Enabled are announced instead of
                            // SelectedStatus itself, followed by every name in ExttraProperties,
                            // which lists further properties derived from the state.
                            PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                            PropertyChanged(this, new PropertyChangedEventArgs("Enabled"));
                            foreach (String exttraProp in m_extraProperties)
                            {
                                PropertyChanged(this, new PropertyChangedEventArgs(exttraProp));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // If a PropertyChanged handler throws, the exception is logged and
                        // swallowed, and the remaining names in the loop are not raised;
                        // DataChanged below still fires.
                        Logger.GetLogger().Write("SPNode.Selected and Enabled Setter:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
                    }
                    if (DataChanged != null)
                    {
                        DataChanged(this, new DataModificationEventArgs("DataChanged"));
                    }

                    if (!IsInitialized)
                    {
                        IsInitialized = true;
                    }
                }
                //else do nothing
            }
        }

        public bool Selected
        {
            get
            {
                // True for both SELECTED states, whether or not they are available.
                return this.SelectedStatus == PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE ||
                    this.SelectedStatus == PackagerLogic.SELECTION_OPTION.SELECTED_NOT_AVAILABLE;
            }
            set
            {
                // Toggling keeps Enabled unchanged. SELECTED_NOT_AVAILABLE and
                // NOT_SELECTED_AVAILABLE swap with each other, as do SELECTED_AVAILABLE and
                // NOT_SELECTED_NOT_AVAILABLE. Assigning the value the node already has matches no
                // branch and changes nothing.
                if (this.SelectedStatus == PackagerLogic.SELECTION_OPTION.SELECTED_NOT_AVAILABLE
                    && value == false)
                {
                    this.SelectedStatus = PackagerLogic.SELECTION_OPTION.NOT_SELECTED_AVAILABLE;
                }
                else if (this.SelectedStatus == PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE
                    && value == false)
                {
                    this.SelectedStatus = PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;
                }
                else if (this.SelectedStatus == PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE
                    && value == true)
                {
                    this.SelectedStatus = PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE;
                }
                else if (_selectedStatus == PackagerLogic.SELECTION_OPTION.NOT_SELECTED_AVAILABLE
                    && value == true)
                {
                    this.SelectedStatus = PackagerLogic.SELECTION_OPTION.SELECTED_NOT_AVAILABLE;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // True for SELECTED_AVAILABLE and NOT_SELECTED_NOT_AVAILABLE, the pair the
                // Selected setter swaps between; the other two states report false.
                return this.SelectedStatus == PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE ||
                    this.SelectedStatus == PackagerLogic.SELECTION_OPTION.NOT_SELECTED_NOT_AVAILABLE;
            }
            set
            {
            }
        }
        public bool IsLeaf
        {
            get
            {
                return _isLeaf;
            }
            set
            {
                _isLeaf = value;
            }
        }
        public bool IsInShiftUpPropagationProgress
        {
            set
            {
                _isInShiftUpPropagationProgress = value;
            }
            get
            {
                return _isInShiftUpPropagationProgress;
            }
        }
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public bool IsAdded
        {
            get
            {
                // A node counts as added once it has a parent, and AddNode relies on this to
                // refuse re-parenting.
                return _parent != null;
            }
        }
        public bool IsInitialized
        {
            set
            {
                _isInitialized = value;
            }
            get
            {
                return _isInitialized;
            }
        }
        public SPNodeTreeModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }
        public List<SPNode> ChildNodes
        {
            get
            {
                // Returns the live child list; adding through it bypasses AddNode and leaves the
                // child's Parent unset.
                return _nodeList;
            }
        }
        public SPNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }
        #endregion

    }

    #region static Tree construction
    /// <summary>
    /// Serves as both package node and dashboard leaf, told apart by m_isDashboard and IsLeaf.
    /// Instances come only from the private factories used by LoadDashboardsTree.
    /// </summary>
    public class DashboardNode : SPNode
    {
        private int m_absEntry;
        private string m_code;
        private string m_name;
        /// <summary>
        /// Holds "A" for active and "I" otherwise, as written by the IsActive setter.
        /// </summary>
        private string m_status = "A";
        private bool m_isDashboard = true;

        public int AbsEntry
        {
            get { return m_absEntry; }
            set { m_absEntry = value; }
        }

        public String Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public String Status
        {
            get { return m_status; }
        }

        public bool IsActive
        {
            get { return m_status.Equals("A"); }
            set { m_status = value ? "A" : "I"; }
        }

        public bool IsDashboard
        {
            get { return m_isDashboard; }
            set { }
        }

        public bool IsActiveEnabled
        {
            // Always false for a package node. For a dashboard it follows Selected, and it is
            // re-announced through ExttraProperties whenever SelectedStatus changes.
            get { return (m_isDashboard && Selected); }
            set { }
        }

        /// <summary>
        /// The code also serves as the base class category.
        /// </summary>
        private DashboardNode(string code, SPNodeTreeModel model) : base(code, model) { m_code = code; }

        private static DashboardNode CreatePackageNode(int packageEntry, string packageCode, SPNodeTreeModel model)
        {
            DashboardNode node = new DashboardNode(packageCode, model);
            node.m_absEntry = packageEntry;
            node.m_isDashboard = false;
            // Package nodes are created inactive, non-leaf and not marked as dashboards.
            node.IsActive = false;
            node.IsLeaf = false;
            // A package whose code starts with SAP_ starts selected with Enabled false; any other
            // package starts selected and enabled.
            if (packageCode.StartsWith("SAP_"))
            {//sap packages, must be selected and not available
                node.SelectedStatus = PackagerLogic.SELECTION_OPTION.SELECTED_NOT_AVAILABLE;
            }
            else
            {//not sap package, selected and available
                node.SelectedStatus = PackagerLogic.SELECTION_OPTION.SELECTED_AVAILABLE;
            }

            // Subscribed after the initial status is set and before any child is added, so that
            // first assignment is not forwarded to children.
            node.PropertyChanged += OnSelectedChanged;
            node.ExttraProperties.Add("IsActiveEnabled");

            return node;
        }

        private static DashboardNode CreateDashboardNode(int dashboardEntry, string dashboardCode, SPNodeTreeModel model)
        {
            DashboardNode node = new DashboardNode(dashboardCode, model);
            node.m_absEntry = dashboardEntry;
            node.m_isDashboard = true;

            node.IsActive = true;
            node.IsLeaf = true;
            // Dashboards start selected with Enabled false, so toggling their package moves them
            // between SELECTED_NOT_AVAILABLE and NOT_SELECTED_AVAILABLE.
            node.SelectedStatus = PackagerLogic.SELECTION_OPTION.SELECTED_NOT_AVAILABLE;

            //There are more properties depending on "Selected"
            node.ExttraProperties.Add("IsActiveEnabled");

            return node;
        }

        //To set all children the same as the parent all the time
        private static void OnSelectedChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Selected notification is acted on; the Enabled and extra-property
            // notifications raised alongside it are ignored.
            if (e.PropertyName == "Selected")
            {
                DashboardNode pkg = (DashboardNode)sender;
                foreach (SPNode node in pkg.ChildNodes)
                {
                    // For example, unselecting a package turns each SELECTED_NOT_AVAILABLE child
                    // into NOT_SELECTED_AVAILABLE, and selecting the package again restores
                    // SELECTED_NOT_AVAILABLE.
                    node.Selected = pkg.Selected;
                }
            }
        }

        public static SPNodeTreeModel LoadDashboardsTree()
        {
            SPNodeTreeModel treeModel = new SPNodeTreeModel();
            // The root is a plain SPNode with the category Root, and no status is ever assigned to
            // it here.
            SPNode root = new SPNode("Root", treeModel);

            DataSet ds = PackagerLogic.Global.m_DataExtractor.LoadDashboardsInfo();

            // A null DataSet yields a model whose root has no children.
            if (ds != null)
            {
                DashboardNode preNode = null;
                // Rows must arrive grouped by the package entry in column 0, since a new package
                // node starts whenever the entry differs from the previous row. Rows with package
                // and dashboard entries (1,10), (1,11), (2,20) give package 1 with dashboards 10
                // and 11, and package 2 with dashboard 20. If package 1 reappeared after package
                // 2, it would become a second node.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int mainEntry = Convert.ToInt32(dr[0]);
                    string mainCode = dr[1].ToString();
                    string mainName = dr[2].ToString();

                    if (preNode == null || preNode.AbsEntry != mainEntry)
                    {
                        // A finished package is attached only when the next one begins; the last
                        // one is attached after the loop.
                        if (preNode != null)
                        {
                            root.AddNode(preNode);
                        }
                        preNode = CreatePackageNode(mainEntry, mainCode, treeModel);
                        preNode.Name = mainName;
                    }

                    int childEntry = Convert.ToInt32(dr[3]);
                    string childCode = dr[4].ToString();
                    string childName = dr[5].ToString();
                    // Column 6 is the dashboard status, and only "A" counts as active.
                    bool isActive = dr[6].ToString().Equals("A");

                    DashboardNode childNode = CreateDashboardNode(childEntry, childCode, treeModel);
                    childNode.Name = childName;
                    // Replaces the active default set by CreateDashboardNode.
                    childNode.IsActive = isActive;

                    preNode.AddNode(childNode);
                }
                if (preNode != null)
                {
                    root.AddNode(preNode);
                }
            }

            treeModel.Root = root;
            return treeModel;
        }
    }
    #endregion
}

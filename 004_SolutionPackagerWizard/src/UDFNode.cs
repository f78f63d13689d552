/*
 * Tracks the selection state of one user-defined field in the packaging tree and keeps the shared
 * selection maps on Global.m_DataExtractor in step with it. When the node's data changes,
 * OnUDFNodeDataChanged writes a leaf's state into UDFSelectedMap through propertyUpdate, pushes a
 * parent's state down, and then asks ancestors to recompute. setCheckedStatus either applies an
 * explicit check or uncheck (needSet true) or re-derives the state from UDTSelectedMap and
 * UDOSelectedMap (needSet false). Checking a field only succeeds when its owning user table and
 * any linked table are packaged or not tracked at all.
 */
using System;
using System.Linq;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    public class UDFNode : SPNode
    {
        //new elements from sdk
        private bool _mandatory = false;
        private bool _index = false;
        private string _title = string.Empty;
        private string _descption = string.Empty;
        private string _type = string.Empty;
        private string _default = string.Empty;
        /// <summary>
        /// A non-empty linked table makes this field's check state depend on that table's entry in
        /// UDTSelectedMap.
        /// </summary>
        private string _linkedTable = string.Empty;
        //custom
        private string _tableID = string.Empty;
        /// <summary>
        /// Together with _tableID and _aliasID this forms the UDFPrimaryKey under which the field
        /// is stored in UDFSelectedMap.
        /// </summary>
        private string _fieldID = string.Empty;
        private string _aliasID = string.Empty;
        /// <summary>
        /// A non-empty value marks a stand-alone field whose state follows the "Y"/"N" entry for
        /// this code in UDOSelectedMap.
        /// </summary>
        private string _linkedUDO = string.Empty;
        
        public UDFNode(string catergory, SPNodeTreeModel model)
            : base(catergory, model)
        {
            // The handler is static and gets the node back through the sender, so every instance
            // shares one handler method.
            DataChanged += new DataChangeHandler(OnUDFNodeDataChanged);                        
        }

        /// <summary>
        /// Only reacts to events named "DataChanged" and raised by a UDFNode; any other sender or
        /// event name is ignored.
        /// </summary>
        private static void OnUDFNodeDataChanged(object sender, DataModificationEventArgs e)
        {
            UDFNode node = sender as UDFNode;
            if (node != null && e.Name.Equals("DataChanged"))
            {
                if (node.IsLeaf)
                {
                    propertyUpdate(node);
                }
                else if (!node.IsInShiftUpPropagationProgress)
                {
                    // Non-leaf nodes pass their own Selected value to triggerPropagation, except
                    // while IsInShiftUpPropagationProgress is set on the node.
                    node.triggerPropagation(node.Selected);                            
                }

                if (node.Parent != null && !node.Parent.IsInShiftUpPropagationProgress)
                {
                    // Runs after the node's own update, so the ancestors see the new value of this
                    // node.
                    node.Parent.updateSelectedOfAllAncestors();
                }                
            }
        }

        /// <summary>
        /// Does nothing for a null node or an empty TableID. A table ID starting with "@" is
        /// treated as a user table, and the rest of the string is its name.
        /// </summary>
        private static void propertyUpdate(UDFNode node)
        {
            if (node != null)
            {
                string tableComingUp = node.TableID;
                string fieldComingUp = node.FieldID;
                string aliasComingUp = node.AliasID;
                if (tableComingUp != null && tableComingUp.Length > 0)
                {
                    bool isOnUDT = (tableComingUp.IndexOf("@") == 0);

                    node.updateUDFSelectionMap(isOnUDT, node.Selected, tableComingUp, fieldComingUp, aliasComingUp);

                    // For example, unchecking a field on "@ORD" looks up "ORD" in UDTToUDOMap. If
                    // a UDO code is found, that code is flagged in RebuildUDOFormStringMap.
                    // Checking a field never clears that flag here.
                    if (isOnUDT)
                    {
                        //user table and unchecked
                        if (node.Selected == false)
                        {
                            string udtName = tableComingUp.Substring(1);
                            if (PackagerLogic.Global.m_DataExtractor.UDTToUDOMap.ContainsKey(udtName))
                            {
                                string udoCode = PackagerLogic.Global.m_DataExtractor.UDTToUDOMap[udtName];
                                PackagerLogic.Global.m_DataExtractor.RebuildUDOFormStringMap[udoCode] = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty name. It returns true when the table has no entry in
        /// UDTSelectedMap, and otherwise returns the entry's IsPackaged() result.
        /// </summary>
        private bool checkRelevantTableDependency(string tblId)
        {
            if (tblId != null && tblId.Length > 0)
            {
                SelectionData sdata = null;
                PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.TryGetValue(tblId, out sdata);
                if (sdata == null)
                {
                    return true;
                }
                
                if (sdata.IsPackaged())
                {
                    return true;
                }
                
                return false;
            }

            return false;
        }

        /// <summary>
        /// Creates the map entry if it is missing and otherwise overwrites it. Select always
        /// follows result. On a user table, Package is copied from the table's entry in
        /// UDTSelectedMap (YES if it has none); otherwise Package is always YES.
        /// </summary>
        private void updateUDFSelectionMap(bool isOnUDT, bool result, string tableID, string fieldID, string aliasID)
        {            
            PackagerLogic.UDFPrimaryKey udfKey = new UDFPrimaryKey(tableID, fieldID, aliasID);

            if (isOnUDT)
            {
                // Strips the first character, which propertyUpdate identifies as the leading "@",
                // to get the name used as the key in UDTSelectedMap.
                string udtName = tableID.Substring(1);

                if (PackagerLogic.Global.m_DataExtractor.UDFSelectedMap.ContainsKey(udfKey))
                {
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap[udfKey].Select = result ? SELECTION_OPTION.CHECKED : SELECTION_OPTION.UNCHECKED;
                    SelectionData UDTData = null;
                    PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.TryGetValue(udtName, out UDTData);
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap[udfKey].Package = (UDTData == null) ? PackagerLogic.PACKAGE_OPTION.YES : UDTData.Package;
                }
                else
                {
                    PackagerLogic.SelectionData sData = new SelectionData();
                    sData.Select = result ? SELECTION_OPTION.CHECKED : SELECTION_OPTION.UNCHECKED;
                    SelectionData UDTData = null;
                    PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.TryGetValue(udtName, out UDTData);
                    sData.Package = (UDTData == null) ? PackagerLogic.PACKAGE_OPTION.YES : UDTData.Package;
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap.Add(udfKey, sData);
                }
            }
            else
            {
                if (!PackagerLogic.Global.m_DataExtractor.UDFSelectedMap.ContainsKey(udfKey))
                {
                    PackagerLogic.SelectionData sData = new SelectionData();
                    sData.Select = result ? SELECTION_OPTION.CHECKED : SELECTION_OPTION.UNCHECKED;
                    sData.Package = PACKAGE_OPTION.YES;
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap.Add(udfKey, sData);
                }
                else
                {
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap[udfKey].Select = result ? SELECTION_OPTION.CHECKED : SELECTION_OPTION.UNCHECKED;
                    PackagerLogic.Global.m_DataExtractor.UDFSelectedMap[udfKey].Package = PACKAGE_OPTION.YES;
                }
            }
        }      

        public override void setCheckedStatus(bool needSet, bool flag)
        {
            string tableAID = LinkedTable;
            string tableID = TableID;
            string fieldID = FieldID;
            bool isAvail = (tableAID != null && tableAID.Length >0);
            // With no linked table, there is nothing to depend on, so the field counts as allowed.
            bool relevantUDT = isAvail ? checkRelevantTableDependency(tableAID) : true;
            // User-table detection here comes from m_B1Metadata, while propertyUpdate uses the "@"
            // prefix.
            bool isOnUDT = PackagerLogic.Global.m_B1Metadata.IsUserTable(tableID);
            bool result = false;
            
            if (needSet)
            {
                // An explicit request is applied only when the node is enabled and the requested
                // value differs from the current one.
                if ((Enabled != null && Enabled) && (Selected != flag))
                {
                    if (isOnUDT)
                    {
                        string udtName = tableID.Substring(1);
                        relevantUDT = relevantUDT && checkRelevantTableDependency(udtName);
                    }

                    // Unchecking always gives false. Checking gives true only if every dependency
                    // passed: if the owning table is not packaged, a check request turns into
                    // UNCHECKED.
                    result = flag ? relevantUDT : flag;
                    SelectedStatus = result ? PackagerLogic.SELECTION_OPTION.CHECKED : PackagerLogic.SELECTION_OPTION.UNCHECKED;
                }
            }
            else
            {
                // Refresh path: the flags report whether any relevant table's Select or Package
                // differs from its Old value.
                bool selectValueChanged = false;
                bool packageValueChanged = false;
                
                if (isOnUDT)
                {
                    string udtName = tableID.Substring(1);
                    checkUpdateNeed(udtName, ref selectValueChanged, ref packageValueChanged);
                    if (isAvail)
                    {
                        checkUpdateNeed(tableAID, ref selectValueChanged, ref packageValueChanged);
                    }


                    if (selectValueChanged)
                    {                       
                        relevantUDT = relevantUDT && checkRelevantTableDependency(udtName);
                        // A failed dependency gives INDETERMINATE here rather than UNCHECKED,
                        // unlike the explicit path.
                        SelectedStatus = relevantUDT ? PackagerLogic.SELECTION_OPTION.CHECKED : PackagerLogic.SELECTION_OPTION.INDETERMINATE;
                    }
                    else
                    {
                        // If only the package option moved, the selection is kept, and the map
                        // entry is rewritten so its Package follows the table again.
                        if (packageValueChanged)
                        {
                            string aliasId = AliasID;
                            if (tableID != null && tableID.Length > 0)
                            {
                                updateUDFSelectionMap(isOnUDT, Selected, tableID, fieldID, aliasId);
                            }
                        }
                    }
                }
                else
                {
                    bool isStandAloneUDF = (LinkedUDO != null && LinkedUDO.Length > 0);
                    // Counts as selected only when UDOSelectedMap holds exactly "Y" for the linked
                    // code; a missing code or "N" means not selected.
                    bool udoIsSelected =  isStandAloneUDF && ((PackagerLogic.Global.m_DataExtractor.UDOSelectedMap.ContainsKey(LinkedUDO)) && PackagerLogic.Global.m_DataExtractor.UDOSelectedMap[LinkedUDO] == "Y");

                    if (isStandAloneUDF && !udoIsSelected)
                    {
                        SelectedStatus = PackagerLogic.SELECTION_OPTION.INDETERMINATE;
                        // Returns early, so a field of an unselected UDO never updates the
                        // selection maps on this path.
                        return;
                    }

                    if (isAvail)
                    {
                        checkUpdateNeed(tableAID, ref selectValueChanged, ref packageValueChanged);
                    }

                    // Before initialization the state is always computed once, even when no linked
                    // table changed.
                    if (selectValueChanged || !IsInitialized)
                    {
                        SelectedStatus = relevantUDT ? PackagerLogic.SELECTION_OPTION.CHECKED : PackagerLogic.SELECTION_OPTION.INDETERMINATE;
                    }
                    else
                    {
                        if (packageValueChanged)
                        {
                            string aliasId = AliasID;
                            if (tableID != null && tableID.Length > 0)
                            {
                                updateUDFSelectionMap(isOnUDT, Selected, tableID, fieldID, aliasId);
                            }
                        }
                    }

                    // Reaching here with a stand-alone field means its UDO is selected, so an
                    // INDETERMINATE result becomes UNCHECKED.
                    if (SelectedStatus == PackagerLogic.SELECTION_OPTION.INDETERMINATE)
                    {
                        if (isStandAloneUDF)
                        {
                            if (udoIsSelected)
                            {
                                SelectedStatus = PackagerLogic.SELECTION_OPTION.UNCHECKED;
                            }
                        }
                    }
                }
            }
        }

        #region update usage
        /// <summary>
        /// Only ever sets the flags to true and never resets them. Callers start both at false and
        /// pass the same variables for several tables, so a change in any table is kept. A table
        /// missing from UDTSelectedMap leaves both flags untouched.
        /// </summary>
        private void checkUpdateNeed(string tblName, ref bool selectModified, ref bool packageModified)
        {
            SelectionData selData = null;
            PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.TryGetValue(tblName, out selData);
            if (!(PackagerLogic.Global.m_DataExtractor.UDTSelectedMap.ContainsKey(tblName)))
            {
                return;
            }

            selData = PackagerLogic.Global.m_DataExtractor.UDTSelectedMap[tblName];
            if (selData.Select != selData.OldSelect)
            {
                selectModified = true;
            }

            if (selData.Package != selData.OldPackage)
            {
                packageModified = true;
            }
        }

        #endregion
     
        #region fields

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }      

        public string Description
        {
            get { return _descption; }
            set { _descption = value; }
        }
        
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public string Default
        {
            get { return _default; }
            set { _default = value; }
        }
        
        public bool Mandatory
        {
            get { return _mandatory; }
            set { _mandatory = value; }
        }
        
        public bool Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public string LinkedTable
        {
            get { return _linkedTable; }
            set { _linkedTable = value; }
        }       

        /// <summary>
        /// A value starting with "@" is handled as a user table; its first character is removed to
        /// form the key into UDTSelectedMap.
        /// </summary>
        public string TableID
        {
            get { return _tableID; }
            set { _tableID = value; }
        }

        public string FieldID
        {
            get { return _fieldID; }
            set { _fieldID = value; }
        }

        public string AliasID
        {
            get { return _aliasID; }
            set { _aliasID = value; }
        }

        public string LinkedUDO
        {
            get { return _linkedUDO; }
            set { _linkedUDO = value; }
        }

        #endregion

    }
}

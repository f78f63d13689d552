/*
 * Builds DBM_XML_Table entries from table XML files in a folder, using the B1XmlResourceReader
 * hooks. Only files whose root is table and whose TableType resolves to dbmTT_UserOM are kept.
 * Unless the table-only flag is set, each table's column, key and association children are parsed
 * into lists. Each direct association is then matched to a column to fill in that column's related
 * table and association group. Results build up in TableList, which BeforeReadFolder clears at the
 * start of each folder read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace B1_ObjMetadataReader
{
    public class B1XmlTableReader : B1XmlResourceReader
    {
        public List<DBM_XML_Table> TableList
        {
            get { return m_result_tables; }
        }
        protected List<DBM_XML_Table> m_result_tables = new List<DBM_XML_Table>();
        
        // process 
        protected override void BeforeReadFolder(string strFolderPath)
        {
            m_FolderPath = strFolderPath;

            if (m_result_tables == null)
            {
                m_result_tables = new List<DBM_XML_Table>();
            }
            else
            {
                m_result_tables.Clear();
            }
            
        }
        /// <summary>
        /// No post-processing is done, so tables stay in the order their files were read.
        /// </summary>
        protected override void AfterReadFolder()
        {
        }

        protected override void ReadOneFile(string fileName)
        {
            if (ResourceType != XmlResourceType.B1Table) { return; }
            // TableType throws when the domain is neither User nor System, which stops the whole
            // folder read.
            DBM_TableType type = TableType;
            if (type != DBM_TableType.dbmTT_UserOM)
            {
                return;
            }

            DBM_XML_Table table = new DBM_XML_Table();
            table.table = GetFirstLevelNodeValue("id");
            // description is required here, unlike in the object reader; a missing element throws.
            table.description = GetFirstLevelNodeValue("description");
            table.type = type;
            
            // m_bTableOnly is set by ReadFormXmlFolder. ReadFromXmlFolder passes false, so a read
            // through it always parses columns, keys and associations.
            if (!m_bTableOnly)
            {
                int tableDefCounter = 0;
                int tableKeyCounter = 0;
                int tableAssociCounter = 0;

                // Each kind keeps its own zero-based counter, so the third column gets index 2 no
                // matter how many keys or associations came before it.
                for (XmlNode subNode = Doc.DocumentElement.FirstChild; subNode != null; subNode = subNode.NextSibling)
                {
                    if (subNode.Name == "column")
                    {
                        readDBM_ColumnDefs(table.table, table.m_columns, subNode, tableDefCounter++);
                    }
                    else if (subNode.Name == "key")
                    {
                        readDBM_KeyDefs(table.table, table.m_keys, subNode, tableKeyCounter++);
                    }
                    else if (subNode.Name == "association")
                    {
                        readDBM_ColumnAssociation(table.table, table.m_associatons, subNode, tableAssociCounter++);
                    }
                }

                // Each direct association is linked to the first column for which
                // DBM_XML_Association.Equals(association, column) is true. Indirect associations
                // are skipped, and an association with no matching column changes nothing.
                foreach (DBM_XML_Association tableColAssoci in table.m_associatons)
                {
                    foreach (DBM_XML_Column tableCol in table.m_columns)
                    {
                        if (!tableColAssoci.isIndirect && DBM_XML_Association.Equals(tableColAssoci,tableCol))
                        {
                            tableCol.relatedTable = tableColAssoci.targetTable;
                            tableCol.associationGrp = tableColAssoci.Name;
                            break;
                        }                        
                    }
                }
            }

            m_result_tables.Add(table);
        }

        #region data process
        public DBM_TableType TableType
        {
            get
            {
                // Domain text maps to DomainValue case-insensitively, and a virtual element picks
                // the non-OM type. For example, domain "user" without virtual gives dbmTT_UserOM,
                // the only type ReadOneFile keeps.
                string domain = GetFirstLevelNodeValue("domain");
                DomainValue eDoamin = string2DomainValue(domain);
                bool isVirtual = IsFirstLevelNodeExist("virtual"); 
                switch (eDoamin)
                {
                    case DomainValue.User:
                        if (isVirtual) { return DBM_TableType.dbmTT_User; }
                        return DBM_TableType.dbmTT_UserOM;

                    case DomainValue.System:
                        if (isVirtual) { return DBM_TableType.dbmTT_System; }
                        return DBM_TableType.dbmTT_SystemOM;
                }

                // Reached for any DomainValue other than User or System.
                throw new Exception("Get Table Type fail:"+FilePath);
            }
        }

        protected void readDBM_ColumnDefs(string tableName, List<DBM_XML_Column> Columns, XmlNode curNode, int index)
        {
            DBM_XML_Column tableCol = new DBM_XML_Column(tableName);
            tableCol.m_nIndex = index;
            // Unknown child elements are ignored. A malformed number in field_type, db_size or
            // edit_size, or an unknown name in db_type or edit_type, throws and ends the folder
            // read.
            foreach (XmlNode childNode in curNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "define_name":
                        tableCol.name = childNode.InnerText;
                        break;

                    // The column's id becomes its alias, while define_name supplies its name.
                    case "id":
                        tableCol.alias = childNode.InnerText;
                        break;

                    case "description":
                        tableCol.description = childNode.InnerText;
                        break;

                    case "field_type":
                        tableCol.fieldTypeNum = Int32.Parse(childNode.InnerText);
                        break;

                    case "db_type":
                        tableCol.dbType = string2DBType(childNode.InnerText);               
                        break;
                    
                    case "db_size":
                        tableCol.dbSize = Int32.Parse(childNode.InnerText);
                        break;

                    case "edit_type":
                        tableCol.dbEditType = string2DBEditType(childNode.InnerText);
                        break;

                    case "edit_size":
                        tableCol.editSize = Int32.Parse(childNode.InnerText);
                        break;
                }
            }

            Columns.Add(tableCol);
        }

        protected void readDBM_KeyDefs(string tableName, List<DBM_XML_Key> keys, XmlNode curNode, int index)
        {
            DBM_XML_Key keyDef = new DBM_XML_Key(tableName);
            keyDef.m_nIndex = index;
            foreach (XmlNode childNode in curNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    // A key whose id is exactly PRIMARY is marked primary. A unique child marks
                    // the key unique whatever its content.
                    case "id":
                        keyDef.name = childNode.InnerText;
                        if (keyDef.name == "PRIMARY") { keyDef.Primary = true; }
                        break;

                    case "unique":
                        keyDef.unique = true;
                        break;

                    // Each column child adds one segment, so segments keep their document order.
                    case "column":
                        DBM_XML_KeySegment keySeg = new DBM_XML_KeySegment();
                        keySeg.column = childNode.InnerText;
                        keyDef.m_segmentList.Add(keySeg);
                        break;
                }
            }

            keys.Add(keyDef);
        }

        private void readDBM_ColumnAssociation(string tableName, List<DBM_XML_Association> m_associatons, XmlNode curNode, int index)
        {
            DBM_XML_Association tableAssoci = new DBM_XML_Association(tableName);
            tableAssoci.m_nIndex = index;
            foreach (XmlNode childNode in curNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "id":
                        tableAssoci.Name = childNode.InnerText;
                        break;
                    // target_direct and target_indirect_object both write targetTable, so
                    // whichever comes later in the file wins. Only the indirect form sets
                    // isIndirect, which keeps the association out of column linking.
                    case "target_direct":
                        tableAssoci.targetTable = childNode.InnerText;
                        break;
                    case "target_indirect_object":
                        tableAssoci.targetTable = childNode.InnerText;
                        tableAssoci.isIndirect = true;
                        break;
                    case "object_key_column":
                        tableAssoci.objectKeyField = childNode.InnerText;
                        break;
                    case "array_key_column":
                        tableAssoci.arrayKeyField = childNode.InnerText;
                        break;
                }
            }
            
            m_associatons.Add(tableAssoci);
        }

        // data translate
        protected DomainValue string2DomainValue(string val)
        {
            return (DomainValue)Enum.Parse(typeof(DomainValue), val, true);
        }

        protected FieldDBTypeValue string2DBType(string val)
        {
            // Unlike string2DomainValue, this parse and string2DBEditType are case-sensitive.
            return (FieldDBTypeValue)Enum.Parse(typeof(FieldDBTypeValue), val);
        }

        protected FieldEditTypeValue string2DBEditType(string val)
        {
            return (FieldEditTypeValue)Enum.Parse(typeof(FieldEditTypeValue), val);
        }
        #endregion
    }
}

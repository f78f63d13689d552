/*
 * Keeps table and business-object metadata loaded from streams and answers lookups by table name
 * or object code. Each Load method replaces its list from a reader and then rebuilds the matching
 * index, so the two loads are independent and may be repeated. Lookups return null for unknown
 * names instead of throwing.
 */
using B1_ObjMetadataReader;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace B1_Metadata
{
    /// <summary>
    /// Container of Metadata from SAP B1
    /// </summary>
    public class B1Metadata
    {
        private List<DBM_MD_Table> m_tables = new List<DBM_MD_Table>();
        /// <summary>
        /// Its ObjDefList stays unset until LoadObjectMetadata runs, so Objects may only be read
        /// after that load.
        /// </summary>
        private ObjectList m_objects = new ObjectList();
        private Dictionary<string, DBM_MD_Table> m_name2tables = new Dictionary<string, DBM_MD_Table>();
        private Dictionary<string, ObjDefHdr> m_name2objects = new Dictionary<string, ObjDefHdr>();
        /// <summary>
        /// Used as a set of log table names; the stored value is always true.
        /// </summary>
        private Dictionary<string, bool> m_logTables = new Dictionary<string, bool>();

        public B1Metadata()
        {}
        public IList<DBM_MD_Table> Tables
        {
            get {
                // Wraps the current list. A later load assigns a new list, so a wrapper taken
                // earlier keeps showing the old tables.
                return this.m_tables.AsReadOnly();
            }
        }
        public IList<ObjDefHdr> Objects
        {
            get
            {
                return this.m_objects.ObjDefList.AsReadOnly();
            }
        }
        public bool IsReady()
        {
            // Uses the object count reported by the reader, not the size of the loaded header
            // list.
            return (this.m_tables.Count > 0) && (this.m_objects.numOfObjects > 0);
        }
        #region ReadSUI
        public void LoadTableMetadata(Stream input)
        {
            DBMetadataReader reader = new DBMetadataReader();
            this.m_tables = reader.ReadFromStream(input, false);
            this.BuildTableInfo();
        }
        public void LoadObjectMetadata(Stream input)
        {
            ObjectMetadataReader reader = new ObjectMetadataReader();
            this.m_objects = reader.ReadFromStream(input);
            this.BuildObjectInfo();
        }
        #endregion
        
        private void BuildObjectInfo()
        {
            // Both indexes are cleared first, so a reload keeps no entries from the previous
            // object list.
            this.m_name2objects.Clear();
            this.m_logTables.Clear();
            foreach (ObjDefHdr hdr in this.m_objects.ObjDefList)
            {
                // Dictionary.Add throws on a repeated code. objCode 17 is stored under "17", which
                // is the form GetObject must be given.
                this.m_name2objects.Add(hdr.objCode.ToString(), hdr);
                // Each log table name is stored once, whether it comes from a header or a son.
                // Empty names are skipped, and logTable must not be null.
                if (!hdr.logTable.Equals(string.Empty) && !this.m_logTables.ContainsKey(hdr.logTable))
                {
                    this.m_logTables.Add(hdr.logTable, true);
                }
                foreach (ObjDefSon son in hdr.sonObjects)
                {
                    if (!son.logTable.Equals(string.Empty) && !this.m_logTables.ContainsKey(son.logTable))
                    {
                        this.m_logTables.Add(son.logTable, true);
                    }
                }
            }

        }
        private void BuildTableInfo()
        {
            this.m_name2tables.Clear();
            foreach (DBM_MD_Table table in this.m_tables)
            {
                // A table name that appears twice in the list makes Add throw.
                this.m_name2tables.Add(table.table, table);
            }

        }
        public ObjDefHdr GetObject(string objectType)
        {
            ObjDefHdr retVal = null;
            this.m_name2objects.TryGetValue(objectType, out retVal);
            return retVal;

        }
        public bool IsSystemObject(string objType)
        {
            return (this.GetObject(objType) != null);
        }
        public DBM_MD_Table FindTable(string tableName)
        {
            DBM_MD_Table retVal = null;
            this.m_name2tables.TryGetValue(tableName, out retVal);
            return retVal;
        }
        public bool IsUserTable(string tableName)
        {
            // True only when the name starts with '@', as in "@ABC"; "A@B" gives index 1 and so
            // returns false.
            return tableName.IndexOf("@") == 0;
        }
        public bool IsLogTable(string tableName)
        {
            return this.m_logTables.ContainsKey(tableName);
        }
        /// <summary>
        /// The requested name always comes first, even for an unknown table. Other tables are added
        /// only when the root has a nonzero category and subCategory; then each user or UserOM
        /// table sharing both values is added once. For example, a root with category 3 and
        /// subCategory 2 pulls in every user table that has 3 and 2.
        /// </summary>
        public ICollection<string> GetCategoryTables(string tableName)
        {
            List<string> retVal = new List<string>();
            retVal.Add(tableName);
            DBM_MD_Table rootTable = this.FindTable(tableName);
            if (rootTable != null
                && rootTable.category != 0
                && rootTable.subCategory != 0)
            {
                foreach (DBM_MD_Table table in this.m_tables)
                {
                    if (table.category == rootTable.category
                        && table.subCategory == rootTable.subCategory
                        && (table.type == DBM_TableType.dbmTT_UserOM 
                            || table.type == DBM_TableType.dbmTT_User))
                    {
                        if (!retVal.Contains(table.table))
                        {
                            retVal.Add(table.table);
                        }
                    }
                }
            }
            return retVal;
        }
    }
}

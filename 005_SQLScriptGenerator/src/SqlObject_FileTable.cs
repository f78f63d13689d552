using System;

namespace SQLScriptGenerator
{
    /// <summary>
    /// This class stores information about file tables.
    /// </summary>
    public class SqlObject_FileTable : ISqlObject
    {
        private string m_FileTableTypeID;
        private int m_nObjectID;
        private SqlObjectName m_name;
        private string m_strDictionaryName;
        private string m_strCollectionName;
        private string m_strDBDictionaryName;
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SqlObject_FileTable()
        {

        }
        /// <summary>
        /// Name of the file table
        /// </summary>
        public SqlObjectName Name { get { return m_name; } set { m_name = value; } }

        /// <summary>
        /// Object id of the FileTable.
        /// </summary>
        public int Object_ID { get { return m_nObjectID; } set { m_nObjectID = value; } }
        /// <summary>
        /// Type of Id FILETABLE.
        /// </summary>
        public string TypeID { get { return m_FileTableTypeID; } set { m_FileTableTypeID = value; } }
        /// <summary>
        /// Name of the Collation e.g database default or collation on a file table.
        /// </summary>
        public string CollectionName { get { return m_strCollectionName; } set { m_strCollectionName = value; } }
        /// <summary>
        /// Directory Name on which file table need to be crated.
        /// </summary>
        public string DictionaryName { get { return m_strDictionaryName; } set { m_strDictionaryName = value; } }
        /// <summary>
        /// Filestream directory name of the database.
        /// </summary>
        public string DBDictionaryName { get { return m_strDBDictionaryName; } set { m_strDBDictionaryName = value; } }
    }
}

/*
 * Tracks a display selection and a packaging choice, and defines value keys for UDO, UDF, UDK and
 * query entries. SelectionData keeps current and previous options, all starting at NULL, and
 * IsPackaged reads only the current selection. Each key class holds read-only strings set once in
 * its constructor. It builds a string in ToString and hashes that string, while Equals compares
 * the fields directly, so instances can serve as dictionary or set keys.
 */
using System;

namespace PackagerLogic
{
    public class SelectionData
    {
        #region "Display"
        /// <summary>
        /// Every option starts at NULL, so a new instance reports IsPackaged as true.
        /// </summary>
        private SELECTION_OPTION m_select = SELECTION_OPTION.NULL;
        public SELECTION_OPTION Select
        {
            get { return m_select; }
            set { m_select = value; }
        }
        private PACKAGE_OPTION m_package = PACKAGE_OPTION.NULL;
        public PACKAGE_OPTION Package
        {
            get { return m_package; }
            set { m_package = value; }
        }

        /// <summary>
        /// The Old pair changes only through its own setters; setting Select or Package leaves it
        /// untouched.
        /// </summary>
        private SELECTION_OPTION m_oldSelect = SELECTION_OPTION.NULL;
        public SELECTION_OPTION OldSelect
        {
            get { return m_oldSelect; }
            set { m_oldSelect = value; }
        }
        private PACKAGE_OPTION m_oldPackage = PACKAGE_OPTION.NULL;
        public PACKAGE_OPTION OldPackage
        {
            get { return m_oldPackage; }
            set { m_oldPackage = value; }
        }
        /// <summary>
        /// Returns true when the selection is SELECT or still NULL, and false for any other option;
        /// Package plays no part.
        /// </summary>
        public bool IsPackaged()
        {
            if (m_select == SELECTION_OPTION.SELECT || m_select == SELECTION_OPTION.NULL)
                return true;
            else
                return false;
        }

        #endregion
    }

    #region "UDO"
    /// <summary>
    /// Keys a UDO son table by code and son number; both are fixed at construction because the
    /// properties have no setters.
    /// </summary>
    public class UDO1PrimaryKey
    {
        private string m_code;
        /// <summary>
        /// UDO Code
        /// </summary>
        public string Code
        {
            get { return m_code; }
        }
        private string m_sonNum;

        /// <summary>
        /// Position of son table (e.g. 1 represent for first son table)
        /// </summary>
        public string SonNum
        {
            get { return m_sonNum; }
        }
        public UDO1PrimaryKey(string _code, string _sonNum)
        {
            m_code = _code;
            m_sonNum = _sonNum;
        }
        public override string ToString()
        {
            // For code "ABC" and son number "1" this gives "ABC_1".
            return m_code + "_" + m_sonNum;
        }
        /// <summary>
        /// Hashing the joined string gives equal keys equal hashes. Different keys can still
        /// collide: "A_B" with "1" and "A" with "B_1" both give "A_B_1", and Equals tells them
        /// apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            UDO1PrimaryKey p = obj as UDO1PrimaryKey;
            if (p == null)
            {
                return false;
            }

            // Comparison is ordinal and case-sensitive, and it calls Equals on m_code and m_sonNum
            // directly, so both must be non-null.
            return (m_code.Equals(p.m_code) && m_sonNum.Equals(p.m_sonNum));
        }
    }
    #endregion

    #region "UDF"
    /// <summary>
    /// Keys a UDF by table and alias. FieldID is stored but takes no part in ToString, hashing or
    /// Equals, so two keys that differ only in field ID count as the same.
    /// </summary>
    public class UDFPrimaryKey
    {
        private string m_tableID;
        /// <summary>
        /// Table ID
        /// </summary>
        public string TableID
        {
            get { return m_tableID; }
        }
        private string m_fieldID;
        /// <summary>
        /// Field ID
        /// </summary>
        public string FieldID
        {
            get { return m_fieldID; }
        }

        private string m_AliasID;

        public string AliasID
        {
            get { return m_AliasID; }
        }
        public UDFPrimaryKey(string tableName, string fieldID , string alias)
        {
            m_tableID = tableName;
            m_fieldID = fieldID;
            m_AliasID = alias;
        }

        public override string ToString()
        {
            // For table "TAB1" and alias "Color" this gives "TAB1.U_Color", using the same "U_" as
            // UDFItem.UDF_PREFIX.
            return m_tableID + ".U_" + m_AliasID;
        }
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            UDFPrimaryKey p = obj as UDFPrimaryKey;
            if (p == null)
            {
                return false;
            }

            return (m_tableID.Equals(p.m_tableID) && m_AliasID.Equals(p.m_AliasID));
        }
    }
    #endregion

    #region "UDK"
    /// <summary>
    /// Keys a table key by table name and key index; having no access modifier, it is internal and
    /// usable only inside this assembly.
    /// </summary>
    class UKDPrimaryKey
    {
        private string m_tableName;

        public string TableName
        {
            get { return m_tableName; }
        }
        private string m_keyIndex;

        public string KeyIndex
        {
            get { return m_keyIndex; }
        }

        public UKDPrimaryKey(string tableName, string keyIndex)
        {
            m_tableName = tableName;
            m_keyIndex = keyIndex;
        }

        public override string ToString()
        {
            // For table "TAB1" and index "2" this gives "TAB1.2".
            return m_tableName + "." + m_keyIndex;
        }
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            UKDPrimaryKey p = obj as UKDPrimaryKey;
            if (p == null)
            {
                return false;
            }

            return (m_tableName.Equals(p.m_tableName) && m_keyIndex.Equals(p.m_keyIndex));
        }

    }
    #endregion

    #region "QUERY"
    /// <summary>
    /// Keys a query by internal key and category; the constructor's queryID argument becomes
    /// InternalKey.
    /// </summary>
    public class QueryPrimaryKey
    {
        private string m_InternalKey;
        public string InternalKey
        {
            get { return m_InternalKey; }
        }
        private string m_QCategory;
        public string QCategory
        {

            get { return m_QCategory; }
        }

        public QueryPrimaryKey(string queryID, string category)
        {
            m_InternalKey = queryID;
            m_QCategory = category;
        }
        public override string ToString()
        {
            // For key "12" and category "3" this gives "12,3"; Equals compares the two parts, not
            // this string.
            return m_InternalKey + "," + m_QCategory;
        }
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            QueryPrimaryKey p = obj as QueryPrimaryKey;
            if (p == null)
            {
                return false;
            }

            return (m_InternalKey.Equals(p.m_InternalKey) && m_QCategory.Equals(p.m_QCategory));
        }
    }
    #endregion
}

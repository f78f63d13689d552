using System;
using System.Collections.ObjectModel;

namespace PackagerLogic
{
    /// <summary>
    /// One database object (or custom script file) offered for packaging. Items are equal when
    /// type, schema and name match, ignoring case as SQL Server names do, so ISVObjList.Contains
    /// finds an object listed under both the configuration and the database.
    /// </summary>
    public class ISVItem
    {
        /// <summary>
        /// Index of Global.m_ISVObjListArray and of the wizard's type list (slot 0 unused there).
        /// UNKNOWN shares SCRIPT's slot: the database object types are those below it.
        /// </summary>
        public enum ITEMTYPE
        {
            SCHEMA = 0,
            TABLE,
            VIEW,
            PROC,
            FUNC,
            TYPE,
            XML,
            SYNONYMS,
            FILETABLE,
            SEQUENCE,
            SCRIPT,
            UNKNOWN = SCRIPT
        }

        private readonly ITEMTYPE m_Type;
        private readonly string m_strSchema;
        private string m_strName;

        public ISVItem(ITEMTYPE type, string strSchema, string strName)
            : this(type, strSchema, strName, false)
        {
        }

        public ISVItem(ITEMTYPE type, string strSchema, string strName, bool bSelected)
            : this(type, strSchema, strName, bSelected, true)
        {
        }

        public ISVItem(ITEMTYPE type, string strSchema, string strName, bool bSelected, bool bIsPackagable)
        {
            m_Type = type;
            m_strSchema = strSchema;
            m_strName = strName;
            Selected = bSelected;
            IsPackagable = bIsPackagable;
        }

        public string ISVItemSchema
        {
            get { return m_strSchema; }
        }

        public string ISVItemName
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// "schema.name", or the one part that is set (a schema has no name).
        /// </summary>
        public string ISVItemFullName
        {
            get
            {
                if (string.IsNullOrEmpty(m_strName))
                    return m_strSchema;
                if (string.IsNullOrEmpty(m_strSchema))
                    return m_strName;
                return m_strSchema + "." + m_strName;
            }
        }

        public bool Selected { get; set; }

        public bool DataSelected { get; set; }

        public bool IsPackagable { get; private set; }

        /// <summary>
        /// Data file of a table (XLRn.xml, ISVn.xml) or the path of a custom script.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// A PackagerGlobal.ISV_SCRIPT_RUNTIME value for custom scripts.
        /// </summary>
        public int ScriptRuntime { get; set; }

        public override bool Equals(object obj)
        {
            ISVItem other = obj as ISVItem;
            return other != null && other.m_Type == m_Type &&
                string.Equals(other.m_strSchema, m_strSchema, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(other.m_strName, m_strName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return ((int)m_Type).GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ISVItemFullName ?? "");
        }
    }

    public class ISVObjList : ObservableCollection<ISVItem>
    {
    }
}

/*
 * Holds one column's name, key and blob flags, description, default value and SQL type, plus a
 * GUID that stays empty until it is set or first needed for its token. Equality looks only at
 * name, default value, blob flag and type.
 */
using System;

using SQLScriptGenerator;

namespace PackagerLogic
{
    public class FieldItem
    {
        // Actual table field name
        public string m_strFieldName;

        public bool m_bIsKey;
        public string m_strFieldDesc;
        public string m_strDefaultValue;
        public bool m_bIsBlob;
        public bool m_bIsFileStream;
        Guid m_guid = Guid.Empty;
        public SQLScriptGenerator.enum_DataType m_dbType;
        public string FieldGuidVarAsString
        {
            get
            {
                // The GUID is created on first read and then kept, so every read gives the same
                // "$(...)" token in Guid's default hyphenated form; FieldGuid returns Guid.Empty
                // until then.
                if (m_guid == Guid.Empty)
                {
                    m_guid = Guid.NewGuid();
                }
                return "$(" + m_guid.ToString() + ")";
            }
        }
        public Guid FieldGuid
        {
            get
            {
                return m_guid;
            }
            set
            {
                m_guid = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is FieldItem))
            {
                return false;
            }
            if ((object)this == obj)
            {
                return true;
            }
            FieldItem item = obj as FieldItem;
            // The key flag, description, FileStream flag and GUID are ignored, so items that
            // differ only in those compare equal.
            return (item.m_strFieldName == this.m_strFieldName
                && item.m_strDefaultValue == this.m_strDefaultValue
                && item.m_bIsBlob == this.m_bIsBlob
                && item.m_dbType == this.m_dbType);
        }
    }
}

/*
 * Holds a synonym's name, definition text, object id, type id and extended properties, and judges
 * from the dot-separated parts of its target name whether the synonym points outside the current
 * database.
 */
#region Using Directives

using System;

#endregion

namespace SQLScriptGenerator
{
    public class SqlObject_Synonym : ISqlObject
    {
        private string m_TypeID;
        private string m_strDefinition;
        private int m_nObjectID;
        private SqlObjectName m_name;
        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();
        /// <summary>
        /// Parts of the synonym's target name, which IsReferencedExternalObject reads on every
        /// access. It must be set first, because the Length check fails on null.
        /// </summary>
        internal string[] m_subParts;

        internal SqlObject_Synonym()
        {
        }

        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }

        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        public string Definition
        {
            get { return m_strDefinition; }
            set { m_strDefinition = value; }
        }

        public bool IsReferencedExternalObject
        {
            get { return isReferencedExternalObject(m_subParts); }
        }

        public string TypeID
        {
            get { return m_TypeID; }
            set { m_TypeID = value; }
        }

        /// <summary>
        /// Classifies the target by how many name parts it has. Four or more parts means external;
        /// one or two parts means the target is in the current database. With three parts, the
        /// first part is the database, which is compared with the connected database ignoring case:
        /// for example, {"OtherDb","dbo","T"} while connected to "Sales" gives true.
        /// </summary>
        internal static bool isReferencedExternalObject(string[] p_parts)
        {
            if (p_parts.Length >= 4)
            {
                return true;
            }
            else if (p_parts.Length <= 2)
            {
                return false;
            }
            else
            {
                if (String.Compare(p_parts[0], Helper.Instance.DBConnection.Database, true) == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}

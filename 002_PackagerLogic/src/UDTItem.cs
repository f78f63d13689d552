/*
 * Holds a UDT's name, description and object type, and orders instances by name so that a list of
 * them can be sorted.
 */
using System;

namespace PackagerLogic
{
    public class UDTItem : IComparable<UDTItem>
    {
        private string m_UDTName;
        public string UDT_Name
        {
            get { return m_UDTName; }
            set { m_UDTName = value; }
        }

        private string m_UDTDesc;
        public string UDT_Desc
        {
            get { return m_UDTDesc; }
            set { m_UDTDesc = value; }
        }
        private string m_UDTObjType;

        public string UDT_ObjType
        {
            get { return m_UDTObjType; }
            set { m_UDTObjType = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Uses string.CompareTo, a culture-sensitive comparison of names. Both other and this
        /// item's UDT_Name must be non-null.
        /// </summary>
        public int CompareTo(UDTItem other)
        {
            return this.UDT_Name.CompareTo(other.UDT_Name);
        }

        #endregion
    }
}

/*
 * Holds a UDO's extension name, code, name and main table as strings, plus a list of further table
 * names; each property is a bare get/set over a private field.
 */
using System.Collections.Generic;

namespace PackagerLogic
{
    public class UDOItem
    {
        #region UDO
        private string m_UDOExtName;
        public string UDO_ExtName
        {
            get { return m_UDOExtName; }
            set { m_UDOExtName = value; }
        }
        private string m_UDOCode;
        public string UDO_Code
        {
            get { return m_UDOCode; }
            set { m_UDOCode = value; }
        }
        private string m_UDOName;
        public string UDO_Name
        {
            get { return m_UDOName; }
            set { m_UDOName = value; }
        }
        private string m_UDOTable;
        public string UDO_Table
        {
            get { return m_UDOTable; }
            set { m_UDOTable = value; }
        }
        #endregion

        #region Other
        /// <summary>
        /// The list stays null until one is assigned. The setter keeps the caller's list reference,
        /// so later changes to that list show here.
        /// </summary>
        private List<string> m_ArrayTables;
        public List<string> Array_Tables
        {
            get { return m_ArrayTables; }
            set { m_ArrayTables = value; }
        }

        #endregion
    }
}

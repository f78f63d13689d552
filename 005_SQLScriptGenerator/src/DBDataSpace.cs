/*
 * Holds one filegroup or other data space from sys.data_spaces. Helper.GetDBInfo fills the scalar
 * properties and stores the object in DBInfo.DBSpaces under Id. It then appends each database file
 * whose data_space_id equals that Id to DataFiles.
 */
using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    public class DBDataSpace
    {
        public int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public string TypeDescription
        {
            get { return m_strTypeDescription; }
            set { m_strTypeDescription = value; }
        }

        public bool IsDefault
        {
            get { return m_bIsDefault; }
            set { m_bIsDefault = value; }
        }

        /// <summary>
        /// Read-only reference to a list created with the object. Callers add to it directly, and
        /// it is never replaced.
        /// </summary>
        public List<DBDataFile> DataFiles
        {
            get { return m_dataFiles; }
        }

        private List<DBDataFile> m_dataFiles = new List<DBDataFile>();
            
        private int m_nId;
        private string m_strName;
        private string m_strType;
        private string m_strTypeDescription;
        private bool m_bIsDefault;
    }
}

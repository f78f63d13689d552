/*
 * Holds one row of sys.database_files as Helper.GetDBInfo reads it. GetDBInfo uses DataSpaceId to
 * place the object. A nonzero id adds it to that data space's DataFiles list, and zero adds it to
 * DBInfo.LogFiles.
 */
using System;

namespace SQLScriptGenerator
{
    public class DBDataFile
    {
        public int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }

        public string FileGuid
        {
            get { return m_fileGuid; }
            set { m_fileGuid = value; }
        }

        /// <summary>
        /// Cast straight from the integer type column, so a code that enum_DBFileType does not name
        /// is kept as a bare number.
        /// </summary>
        public enum_DBFileType Type
        {
             get { return m_type; }
             set { m_type = value; }
        }

        public string TypeDescription
        {
             get { return m_strTypeDescription; }
             set { m_strTypeDescription  = value; }
        }

        public int DataSpaceId
        {
            get { return m_nDataSpaceId; }
            set { m_nDataSpaceId = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string PhysicalName
        {
            get { return m_strPhysicalName; }
            set { m_strPhysicalName = value; }
        }

        /// <summary>
        /// The size column as the server reports it, in 8 KB pages, converted with Convert.ToInt32.
        /// </summary>
        public int Size
        {
            get { return m_nSize; }
            set { m_nSize = value; }
        }


        private int m_nId;
        private string m_fileGuid;
        private enum_DBFileType m_type;
        private string m_strTypeDescription;
        private int m_nDataSpaceId;
        private string m_strName;
        private string m_strPhysicalName;
        private int m_nSize;

    }
}

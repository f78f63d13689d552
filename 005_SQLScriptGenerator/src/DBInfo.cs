/*
 * Collects what Helper.GetDBInfo reads about one database: configuration options keyed by name,
 * data spaces keyed by data_space_id, and log files. The collections are created with the object
 * and have no setters, so they are filled in place.
 */
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    public class DBInfo
    {
        public string DBName
        {
            get { return m_strDBName; }
            set { m_strDBName = value; }
        }

        public Dictionary<string, DBConfig> Configurations
        {
            get { return m_configurations; }
        }

        /// <summary>
        /// GetDBInfo looks up each data file's data_space_id here, so every referenced id must be
        /// present before files are read.
        /// </summary>
        public Dictionary<int, DBDataSpace> DBSpaces    //类成员变量首字母大写
        {
            get { return m_DBSpaces; }
        }

        public List<DBDataFile> LogFiles
        {
            get { return m_logFiles; }
        }



        private string m_strDBName;

        private Dictionary<string, DBConfig> m_configurations = new Dictionary<string, DBConfig>();
        private Dictionary<int, DBDataSpace> m_DBSpaces = new Dictionary<int, DBDataSpace>();
        private List<DBDataFile> m_logFiles = new List<DBDataFile>();

        
    }
}

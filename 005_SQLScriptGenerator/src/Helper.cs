/*
 * Helper is a lazily created, process-wide instance that runs T-SQL over one shared ODBC
 * connection. Callers must assign that connection through DBConnection before calling any instance
 * method that reaches the server. Most server calls build SQL text and pass it to
 * RunSqlCommand_Scalar or RunSqlCommand_Reader, while GetDBInfo and BackupDatabase use the
 * connection directly. LoadSchemaInfos and LoadDataTypes need generators already registered with
 * SqlScriptGeneratorManager. Static members convert DBNull, escape quotes, build existence-check
 * SQL, map objects to enum_SqlObjectType, retry file and directory operations with sleeps, and
 * create a directory with an EveryOne full-control rule.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Security.AccessControl;    //很重要

using System.Security.Principal;        //用来获取当前计算机名

using System.Text;
using System.Text.RegularExpressions;

using System.Threading;                 //用来在删除文件失败时sleep

namespace SQLScriptGenerator
{
    public class Helper
    {
        // generate the static instance
        private static Helper sm_instance = null;

        /// <summary>
        /// Shared connection used by RunSqlCommand_Scalar, RunSqlCommand_Reader, GetDBInfo,
        /// IsCurrentLocal and BackupDatabase. It stays null until DBConnection is set, and those
        /// methods throw NullReferenceException before then.
        /// </summary>
        private OdbcConnection m_conn = null;

        public static Helper Instance
        {
            get 
            {
                // Created on the first read of Instance, with no locking around the null check.
                if (sm_instance == null)
                    sm_instance = new Helper();
                return sm_instance;
            }
        }

        /// <summary>
        /// Only DBNull becomes null; any other value, including null itself, is returned unchanged.
        /// </summary>
        public static object DbNullToNull(object p_o)
        {
            if (p_o is DBNull)
            {
                return null;
            }
            return p_o;
        }

        public OdbcConnection DBConnection
        {
            get { return m_conn; }
            set { m_conn = value; }
        }


        /// <summary>
        /// Static and independent of m_conn. It lists the database names visible through the given
        /// connection, leaving out master, model, msdb and tempdb. The reader is closed in the
        /// finally block even when reading fails part way.
        /// </summary>
        public static List<string> findAvailabeDBs(OdbcConnection p_conn)
        {
            string sqlstr =
@"select name from master.sys.databases where name not in ('master', 'model', 'msdb', 'tempdb')";
            List<string> names = new List<string>();

            OdbcCommand cmd = p_conn.CreateCommand();
            cmd.CommandText = sqlstr;
            OdbcDataReader reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                    names.Add(reader.GetString(0));
            }
            finally
            {
                reader.Close();
            }
            return names;
        }

        public void ChangeToDB(string p_strDBName)
        {
            // Unlike GetDBInfo, this leaves the shared connection on the new database, so every
            // later command runs there until something switches it again.
            string baseDBName = SqlObjectName.ToSqlStandardName(p_strDBName);
            string sqlStr = @"USE " + baseDBName;
            RunSqlCommand_Scalar(sqlStr);
        }

        public Dictionary<SqlObjectName, SqlObject_Schema> LoadSchemaInfos()
        {
             Dictionary<enum_SqlObjectType, ISqlScriptGenerator> genDict =
                SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators;

             // The Schema generator must be registered first. The cast below also throws
             // InvalidCastException if the registered object is not a SqlScriptGenerator_Schema.
             if (!genDict.ContainsKey(enum_SqlObjectType.Schema))
                 throw new Exception("The Schema Script Generator is not registered yet");
            
            SqlScriptGenerator_Schema gen =  (SqlScriptGenerator_Schema)  SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators[enum_SqlObjectType.Schema];
                

            List<SqlObjectName> names = gen.ListAllObjectNames();
            Dictionary<SqlObjectName, SqlObject_Schema> ret = new Dictionary<SqlObjectName, SqlObject_Schema>();

            // System schemas are added before the listed ones. If ListAllObjectNames returns a
            // name that compares equal to one already added, Dictionary.Add throws
            // ArgumentException.
            foreach (string s in SqlObject_Schema.SystemSchemaNames)
            {
                SqlObject_Schema obj = (SqlObject_Schema) gen.GetObjectDefinition(new SqlObjectName(s));
                ret.Add(new SqlObjectName(s), obj);
            }

            foreach (SqlObjectName name in names)
            {
                SqlObject_Schema obj = (SqlObject_Schema) gen.GetObjectDefinition(name);
                ret.Add(name, obj);
            }
            return ret;
                
        }

        public Dictionary<SqlObjectName, SqlObject_DataType> LoadDataTypes(bool p_bWithSystemTypes)
        {

             Dictionary<enum_SqlObjectType, ISqlScriptGenerator> genDict =
                SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators;

             // Same precondition as LoadSchemaInfos, but the DataType generator must be registered
             // and must be a SqlScriptGenerator_DataType.
             if (!genDict.ContainsKey(enum_SqlObjectType.DataType))
                 throw new Exception("The data type Script Generator is not registered yet");


             SqlScriptGenerator_DataType gen = (SqlScriptGenerator_DataType)SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators[enum_SqlObjectType.DataType];

            List<SqlObjectName> names = gen.ListAllObjectNames();
            Dictionary<SqlObjectName,  SqlObject_DataType> ret = new Dictionary<SqlObjectName,  SqlObject_DataType>();

            foreach (SqlObjectName name in names)
            {
                SqlObject_DataType obj = (SqlObject_DataType)gen.GetObjectDefinition(name);
                ret.Add(name, obj);
            }

            // System types are appended after the listed ones and keyed by their own Name. A key
            // equal to one already present makes Add throw.
            if (p_bWithSystemTypes)
            {
                foreach (SqlObject_DataType obj in SqlScriptGenerator_DataType.SystemDataTypes)
                {
                    ret.Add(obj.Name, obj);
                }
            }

            return ret;
        }


      
        
        #region enum_SqlObjectType related method
        /// <summary>
        /// Tests run in order and the first match wins, so if one of these classes derives from
        /// another, the earlier test decides. A routine maps by RoutineType to Function or
        /// StoreProcedure, and otherwise to Routine. A null argument passes no is test and, like
        /// any unlisted type, ends in NotSupportedException.
        /// </summary>
        public static enum_SqlObjectType GetSqlObjectType(ISqlObject p_obj)
        {
            if (p_obj is SqlObject_Schema)
                return enum_SqlObjectType.Schema;
            
            if (p_obj is SqlObject_DataType)
                return enum_SqlObjectType.DataType;
            
            if (p_obj is SqlObject_Routine)
            {
                SqlObject_Routine obj = (SqlObject_Routine)p_obj;
                if (obj.RoutineType == enum_RoutineType.FUNCTION)
                    return enum_SqlObjectType.Function;
                else if (obj.RoutineType == enum_RoutineType.PROCEDURE)
                    return enum_SqlObjectType.StoreProcedure;
                else
                    return enum_SqlObjectType.Routine;
            }
            
            if (p_obj is SqlObject_Table)
                return enum_SqlObjectType.Table;
            
            if (p_obj is SqlObject_View)
                return enum_SqlObjectType.View;
            
            if (p_obj is SqlObject_Xml)
                return enum_SqlObjectType.XmlCollection;
            
            if (p_obj is SqlObject_Synonym)
                return enum_SqlObjectType.Synonym;
            
            if (p_obj is SqlObject_Trigger)
                return enum_SqlObjectType.TableTrigger;
            
            if (p_obj is SqlObject_Check)
                return enum_SqlObjectType.TableConstraint_Check;
            
            if (p_obj is SqlObject_Default)
                return enum_SqlObjectType.TableContraint_Default;
            
            if (p_obj is SqlObject_ForeignKey)
                return enum_SqlObjectType.TableContraint_ForeignKey;
            
            if (p_obj is SqlObject_FileTable)
                return enum_SqlObjectType.FileTable;
            
            if (p_obj is SqlObject_Sequence)
                return enum_SqlObjectType.Sequence;
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Returns the first column of the first row, null when there is no row, and DBNull when
        /// that value is NULL. GetServerProperties relies on the DBNull case.
        /// </summary>
        public object RunSqlCommand_Scalar(string p_strCmd)
        {
            using (OdbcCommand cmd = m_conn.CreateCommand())
            {
                // A CommandTimeout of 0 removes the time limit, so the call blocks until the
                // server finishes.
                cmd.CommandTimeout = 0;
                cmd.CommandText = p_strCmd;
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Appends one dictionary per row to p_result without clearing it. Each dictionary maps
        /// column names to values, with NULL turned into null. Two result columns with the same
        /// name make Add throw ArgumentException.
        /// </summary>
        public void RunSqlCommand_Reader(string p_strCmd,
            List<Dictionary<string, object>> p_result)
        {
            using (OdbcCommand cmd = m_conn.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = p_strCmd;
                using (OdbcDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> item = new Dictionary<string, object>();
                        // i holds the column count and j walks the ordinals 0 to i-1.
                        for (int i = reader.FieldCount, j = 0; j < i;++j)
                        {
                            item.Add(reader.GetName(j), reader.IsDBNull(j)? null : reader.GetValue(j));
                        }
                        p_result.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// find single quote in the string, and prepend another single quote character
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static string EscapeQuote(string p_str)
        {
            // Doubles every single quote so the text can sit inside a T-SQL string literal; for
            // example, it's becomes it''s. Text without a quote is returned as is, and a null
            // argument throws from Contains.
            if (!p_str.Contains("'"))
                return p_str;
            return p_str.Replace("'", "''").ToString();
        }


        #region "get security related info"

        /// <summary>
        /// generate a sql script to assert whether the specified object exists
        /// </summary>
        /// <param name="p_obj"></param>
        /// <returns></returns>
        public static string generate_is_exist_script(ISqlObject p_obj, ISqlObject p_parentObject)
        {
            // A multi-part name is used as it is. A one-part name is combined with part [0] of the
            // parent's name, so p_parentObject must not be null on that path.
            SqlObjectName parentName;
            if (p_obj.Name.SubPartCount > 1)
                parentName = p_obj.Name;
            else
                parentName = new SqlObjectName(p_parentObject.Name[0], p_obj.Name[0]);
            
            string sqlStr = string.Format(@"SELECT * from sys.all_objects where object_id = OBJECT_ID(N'{0}')",
                parentName.ToString());
            // With a parent, the match is also narrowed to objects whose parent_object_id is the
            // parent's id.
            if (p_parentObject != null)
                sqlStr += string.Format(" AND parent_object_id = OBJECT_ID(N'{0}')", p_parentObject.Name.ToString());
            
            return sqlStr;
        }

        public enum_ServerVersion GetDBInstanceVersion()
        {
            string strCmd = "SELECT  SERVERPROPERTY('productversion')";
            string p_strFullVersion = RunSqlCommand_Scalar(strCmd) as string;
            p_strFullVersion = p_strFullVersion.Split(new char[] { '.' })[0];
            int nVersion = Int32.Parse(p_strFullVersion);
            return (enum_ServerVersion)nVersion;
        }

        public string GetFullDBInstanceVersion()
        {
            string strCmd = "SELECT  SERVERPROPERTY('productversion')";
            return RunSqlCommand_Scalar(strCmd) as string;
        }
        public string GetDBInstanceVersionDescription()
        {
            // @@VERSION returns a descriptive text with product, build and operating system
            // details, stored as DetailInfo.
            string strCmd = "SELECT  @@VERSION";
            return RunSqlCommand_Scalar(strCmd) as string;
        }

        /// <summary>
        /// get the information of connected server and then save to a DBInstanceInfo variable
        /// </summary>
        public DBInstanceInfo GetDBInstanceInfo()
        {
            DBInstanceInfo info = new DBInstanceInfo();

            string p_strDescription = GetDBInstanceVersionDescription();
            info.DetailInfo = p_strDescription;
            // The version calls go through the singleton Instance rather than this, so they use
            // the singleton's connection. The description and properties use this instance's
            // connection.
            info.VersionNumber = (int)Instance.GetDBInstanceVersion();
            info.FullVersion = Instance.GetFullDBInstanceVersion();
            // A fixed label, not read from the server.
            info.InstanceType = "Microsoft SQL Server";

            info.ServerProperties = GetServerProperties();

            return info;
        }

        /// <summary>
        /// get the properties of the SQL Server we connected
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetServerProperties()
        {
            // SERVERPROPERTY is queried once per name, so this makes 30 round trips, and the
            // result has exactly these 30 keys.
            string[] propertyNames = new string[]{"BuildClrVersion", "Collation", "CollationID", 
                                            "ComparisonStyle", "ComputerNamePhysicalNetBIOS", "Edition", 
                                            "EditionID", "EngineEdition", "InstanceName", 
                                            "IsClustered", "IsFullTextInstalled", "IsIntegratedSecurityOnly", 
                                            "IsSingleUser", "LCID", "LicenseType", 
                                            "MachineName", "NumLicenses", "ProcessID", 
                                            "ProductVersion", "ProductLevel", "ResourceLastUpdateDateTime", 
                                            "ResourceVersion", "ServerName", "SqlCharSet", 
                                            "SqlCharSetName", "SqlSortOrder", "SqlSortOrderName",
                                            "FilestreamShareName", "FilestreamConfiguredLevel","FilestreamEffectiveLevel" };

            Dictionary<string, string> ret = new Dictionary<string, string>();

            foreach (string p in propertyNames)
            {
                object objValue = this.RunSqlCommand_Scalar("SELECT SERVERPROPERTY('" + p + "')");
                // SERVERPROPERTY gives NULL for a property the server does not recognise or that
                // does not apply. Such a property is stored with a null value rather than skipped,
                // and any other value is kept as its ToString text.
                if (objValue is DBNull)
                {
                    ret.Add(p, null);
                }
                else
                {
                    ret.Add(p, objValue.ToString());
                }
            }

            return ret;
        }



        public DBInfo GetDBInfo(string p_strDBName)
        {
            DBInfo info = new DBInfo();
            GetDBInfo(p_strDBName, info);
            return info;
        }

        public void GetDBInfo(string p_strDBName, DBInfo p_info)
        {
            // A null target is ignored silently, before the connection is touched.
            if (p_info == null)
            {
                return;
            }

            p_info.DBName = p_strDBName;

            // Remembered so the finally block can switch back. The database is changed only when
            // it differs from the requested one.
            string strInitDBName = m_conn.Database;
            try
            {
                if (strInitDBName != p_strDBName)
                {
                    m_conn.ChangeDatabase(p_strDBName);
                }
                
                // The three catalog reads share one command and must run in this order. Data files
                // are routed into DBSpaces by data_space_id, which only works once the spaces are
                // loaded. A file whose id is missing from DBSpaces makes the indexer throw
                // KeyNotFoundException.
                using (OdbcCommand cmd = m_conn.CreateCommand())
                 {
                    #region sys.configurations

                    cmd.CommandText = @"select name, value, minimum, maximum, value_in_use, description, is_advanced, is_dynamic
                                    from sys.configurations";
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        // Cleared only after ExecuteReader succeeds, so a query that fails leaves
                        // the previous entries in place.
                        p_info.Configurations.Clear();

                        while (reader.Read())
                        {
                            DBConfig config = new DBConfig();
                            config.Name = reader.GetString(0);
                            // Convert.ToInt32 accepts whatever numeric type the driver returns for
                            // these columns. Values outside the Int32 range throw
                            // OverflowException.
                            config.ConfigValue = Convert.ToInt32(reader.GetValue(1));
                            config.Min = Convert.ToInt32(reader.GetValue(2));
                            config.Max = Convert.ToInt32(reader.GetValue(3));
                            config.ValueInUse = Convert.ToInt32(reader.GetValue(4));
                            // Ordinals follow the select list: description is column 5,
                            // is_advanced column 6 and is_dynamic column 7. Any value other than 1
                            // counts as false.
                            config.IsAdvanced = Convert.ToInt32(reader.GetValue(6)) == 1 ? true : false;
                            config.IsDynamic = Convert.ToInt32(reader.GetValue(7)) == 1 ? true : false;
                            // Left unset for a NULL description, so the Description getter returns
                            // Name instead.
                            if (!reader.IsDBNull(5))
                            {
                                config.Description = reader.GetString(5);
                            }
                            p_info.Configurations.Add(config.Name, config);
                        }
                    }

                    #endregion

                    #region get data space info

                    cmd.CommandText = @"select name, data_space_id, type, type_desc, is_default from sys.data_spaces";
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        // Keyed by data_space_id, the key the data file loop below looks up.
                        p_info.DBSpaces.Clear();

                        while (reader.Read())
                        {
                            DBDataSpace space = new DBDataSpace();
                            space.Name = reader.GetString(0);
                            space.Id = Convert.ToInt32(reader.GetValue(1));
                            space.Type = reader.GetString(2);
                            space.TypeDescription = reader.GetString(3);
                            space.IsDefault = Convert.ToInt32(reader.GetValue(4)) == 1 ? true : false;
                            p_info.DBSpaces.Add(space.Id, space);
                        }
                    }
                    #endregion

                    #region get data file name

                    cmd.CommandText = @"select file_id, file_guid, type, type_desc, data_space_id, name, physical_name, size from sys.database_files";
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DBDataFile file = new DBDataFile();

                            file.Id = Convert.ToInt32(reader.GetValue(0));
                            // The GUID is kept as the ToString text of whatever the column value
                            // is.
                            file.FileGuid = reader.GetValue(1).ToString();
                            file.Type = (enum_DBFileType)(Convert.ToInt32(reader.GetValue(2)));
                            file.TypeDescription = reader.GetString(3);
                            file.DataSpaceId = Convert.ToInt32(reader.GetValue(4));
                            file.Name = reader.GetString(5);
                            file.PhysicalName = reader.GetString(6);
                            file.Size = Convert.ToInt32(reader.GetValue(7));

                            // Log files have data_space_id 0 in sys.database_files, so they are
                            // appended to LogFiles. Every other file joins its data space's list.
                            if (file.DataSpaceId != 0)
                            {
                                p_info.DBSpaces[file.DataSpaceId].DataFiles.Add(file);
                            }
                            else
                            {
                                p_info.LogFiles.Add(file);
                            }
                        }
                    }
                    #endregion
                }

            }
            finally
            {
                //change back to previous DB
                if (m_conn.Database != strInitDBName)
                {
                    // Runs even after an exception, so a failed read does not leave the shared
                    // connection on p_strDBName.
                    m_conn.ChangeDatabase(strInitDBName);
                }
            }
        }

        #endregion


        #region ==================== file operation ====================

        ///=========================================================
        public static void FileDelete(string p_strFileName)
        {
            // Defaults: delete, move and replace try 100 times with 1000 ms between tries. Copy
            // tries 10 times with 500 ms, and directory delete 10 times with 100 ms.
            FileDelete(p_strFileName, 100, 1000);
        }

        public static void FileMove(string p_strSourceFileName, string p_strDestFileName)
        {
            FileMove(p_strSourceFileName, p_strDestFileName, 100, 1000);
        }

        public static void FileCopy(string p_strSourceFileName, string p_strDestFileName)
        {
            FileCopy(p_strSourceFileName, p_strDestFileName, 10, 500);
        }

        public static void FileReplace(string p_strSourceFileName, string p_strDestFileName)
        {
            FileReplace(p_strSourceFileName, p_strDestFileName, 100, 1000);
        }

        public static void DirectoryDelete(string p_strDirName, bool bRecursive)
        {
            DirectoryDelete(p_strDirName, bRecursive, 10, 100);
        }

        ///=========================================================


        public static void FileDelete(string p_strFileName, int p_nMaxTryCount, int p_SleepInterval)
        {
            // Tries up to p_nMaxTryCount times, sleeping p_SleepInterval ms after each failure but
            // the last, and rethrows the last exception. With 3, the first and second failures
            // sleep and the third throws, so N tries make at most N-1 sleeps. A count of zero or
            // less attempts nothing and returns. File.Delete does not throw for a missing file, so
            // that case succeeds at once.
            int nTryCount =  p_nMaxTryCount;
            while (nTryCount > 0)
            {
                --nTryCount;
                try
                {
                    File.Delete(p_strFileName);
                }
                catch (Exception e)
                {
                    if (nTryCount <= 0)
                        throw e;

                    Thread.Sleep(p_SleepInterval);

                    continue;//retry
                }
                break;
            }
        }

        public static void FileMove(string p_strSourceFileName, string p_destFileName, int p_nMaxTryCount, int p_SleepInterval)
        {
            // Same retry loop as FileDelete. File.Move fails when the destination already exists,
            // and that failure repeats on every try until the count runs out.
            int nTryCount =  p_nMaxTryCount;
            while (nTryCount > 0)
            {
                --nTryCount;
                try
                {
                    File.Move(p_strSourceFileName, p_destFileName);
                }
                catch (Exception e)
                {
                    if (nTryCount <= 0)
                        throw e;

                    Thread.Sleep(p_SleepInterval);

                    continue;//retry
                }
                break;
            }
        }

        public static void FileCopy(string p_strSourceFileName, string p_destFileName, int p_nMaxTryCount, int p_SleepInterval)
        {
            // Same retry loop as FileDelete; the copy overwrites an existing destination.
            int nTryCount =  p_nMaxTryCount;
            while (nTryCount > 0)
            {
                --nTryCount;
                try
                {
                    File.Copy(p_strSourceFileName, p_destFileName, true);
                }
                catch (Exception e)
                {
                    if (nTryCount <= 0)
                        throw e;

                    Thread.Sleep(p_SleepInterval);

                    continue;//retry
                }
                break;
            }
        }

        public static void FileReplace(string p_strSourceFileName, string p_destFileName, int p_nMaxTryCount, int p_SleepInterval)
        {
            // Same retry loop as FileDelete. The destination must already exist, and the null
            // backup name means the replaced destination contents are not kept.
            int nTryCount =  p_nMaxTryCount;
            while (nTryCount > 0)
            {
                --nTryCount;
                try
                {
                    File.Replace(p_strSourceFileName, p_destFileName, null);
                }
                catch (Exception e)
                {
                    if (nTryCount <= 0)
                        throw e;

                    Thread.Sleep(p_SleepInterval);

                    continue;//retry
                }
                break;
            }
        }

        public static void DirectoryDelete(string p_strDirName, bool p_bRecursive, int p_nMaxTryCount, int p_SleepInterval)
        {
            // Same retry loop as FileDelete. A non-recursive delete of a non-empty directory keeps
            // failing until the tries run out.
            int nTryCount = p_nMaxTryCount;
            while (nTryCount > 0)
            {
                --nTryCount;
                try
                {
                    Directory.Delete(p_strDirName, p_bRecursive);
                }
                catch (Exception e)
                {
                    if (nTryCount <= 0)
                        throw e;

                    Thread.Sleep(p_SleepInterval);

                    continue;//retry
                }
                break;
            }
        }


        #endregion

        #region ==================== query, config server side option or check server side info

        /// <summary>
        /// Holds BackupDatabase's callback only while its command runs, so InfoMessage can forward
        /// progress. It is null outside that window.
        /// </summary>
        private ProgressPercentage m_tempCallback;

        /// <summary>
        /// Decides whether the server runs on this machine. It first compares m_conn.DataSource
        /// case-sensitively with three local names, and only then asks the server about its own
        /// session. The name checks match only when DataSource is exactly the bare name.
        /// </summary>
        public bool IsCurrentLocal()
        {
            List<Dictionary<string, object>> ret = new List<Dictionary<string, object>>();

            //检查 conn.DataSource 是本机计算机名
            string hostName = Dns.GetHostName();
            // Drops everything from the first dot, so a host name box.lan is compared as box.
            if (hostName.IndexOf('.') >= 0)
                hostName = hostName.Substring(0, hostName.IndexOf('.'));

            if (hostName == m_conn.DataSource)
                return true;

            hostName = Environment.MachineName;
            if (hostName == m_conn.DataSource)
                return true;

            hostName = WindowsIdentity.GetCurrent().Name;
            // Keeps the part of the Windows account name before the backslash. An account name
            // with no backslash makes Substring throw ArgumentOutOfRangeException.
            hostName = hostName.Substring(0, hostName.IndexOf('\\'));
            if (hostName == m_conn.DataSource)
                return true;

            string sqlCmd =
                    @"SELECT net_transport, client_net_address, local_net_address FROM sys.dm_exec_connections 
                    WHERE session_id = @@spid";
            this.RunSqlCommand_Reader(sqlCmd, ret);
            Dictionary<string, object> firstRow = ret[0];

            // Shared memory works only within one machine, so it means local. Over TCP the
            // connection is local when the server and client addresses match, and any other
            // transport returns false.
            string strTransport = firstRow["net_transport"].ToString().Trim();
            if (strTransport == "Shared memory")
                return true;
            else if (strTransport == "TCP")
            {
                if (firstRow["local_net_address"].ToString().Trim()
                    == firstRow["client_net_address"].ToString().Trim())
                    return true;
                return false;
            }
            else
                return false;

        }



        public bool IsShowAdvancedOptions()
        {

            string sqlCmd =
                    @"sp_configure 'show advanced options'";
            List<Dictionary<string, object>> configurations =
                new List<Dictionary<string, object>>();
            this.RunSqlCommand_Reader(sqlCmd, configurations);

            // sp_configure with one option name returns a single row whose run_value column holds
            // the value in effect.
            Dictionary<string, object> item = configurations[0];

            string strRunValue = item["run_value"].ToString().Trim();

            return Convert.ToInt32(strRunValue) == 1;
        }

        public void EnableShowAdvancedOptions(bool p_bEnable)
        {
            string sqlCmd = string.Format(@"sp_configure 'show advanced options', {0}",
                                            p_bEnable ? 1 : 0);
            // sp_configure only changes the configured value. RECONFIGURE then makes it the
            // running value that IsShowAdvancedOptions reads.
            this.RunSqlCommand_Scalar(sqlCmd);

            sqlCmd = @"reconfigure";
            this.RunSqlCommand_Scalar(sqlCmd);
        }


        /// <summary>
        /// xp_cmdshell is an advanced option, so sp_configure lists or changes it only while show
        /// advanced options is on. Call EnableShowAdvancedOptions(true) before this method and
        /// before EnableXp_CmdShell.
        /// </summary>
        public bool IsXp_CmdShellEnabled()
        {

            string sqlCmd =
                    @"sp_configure 'xp_cmdshell'";
            List<Dictionary<string, object>> configurations =
                new List<Dictionary<string, object>>();
            this.RunSqlCommand_Reader(sqlCmd, configurations);

            Dictionary<string, object> item = configurations[0];

            string strRunValue = item["run_value"].ToString().Trim();

            return Convert.ToInt32(strRunValue) == 1;
        }

        public void EnableXp_CmdShell(bool p_bEnable)
        {
            string sqlCmd = string.Format(@"sp_configure 'xp_cmdshell', {0}",
                                            p_bEnable ? 1 : 0);
            this.RunSqlCommand_Scalar(sqlCmd);

            sqlCmd = @"reconfigure";
            this.RunSqlCommand_Scalar(sqlCmd);
        }


        //强制设置某个文件夹允许everyone进行操作

        public static void CreateDirectoryForEveryOne(string p_strDir)
        {
            // Grants full control to the account named EveryOne, inherited by subdirectories and
            // files, and creates the directory with that access list.
            FileSystemAccessRule rule =
                new FileSystemAccessRule("EveryOne",
                                        FileSystemRights.FullControl,
                                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                        PropagationFlags.None,
                                        AccessControlType.Allow);
            
            DirectorySecurity s = new DirectorySecurity();
            s.AddAccessRule(rule);

            Directory.CreateDirectory(p_strDir, s);
        }

        public void BackupDatabase(string p_strDBName, string p_strDestPath, ProgressPercentage p_callback)
        {
            // COPY_ONLY keeps this backup out of the normal backup sequence, and INIT overwrites
            // backup sets already in the file. STATS = 1 makes the server send a progress message
            // at each percent, which arrives as an InfoMessage event.
            string sqlCmd =
                @"BACKUP DATABASE {0}
                                                    TO  DISK = N'{1}' 
                                                    WITH  COPY_ONLY, NOFORMAT, INIT,  
                                                    SKIP, NOREWIND, NOUNLOAD,  STATS = 1
                                                    ";

            // Quotes in the path are doubled because the path sits inside N'...'. The database
            // name goes through SqlObjectName.ToSqlStandardName.
            sqlCmd = string.Format(sqlCmd, SqlObjectName.ToSqlStandardName(p_strDBName),
                p_strDestPath == null ? null : EscapeQuote(p_strDestPath));

            try
            {
                using (OdbcCommand cmd = m_conn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd;
                    cmd.CommandTimeout = 0;

                    // The callback is stored before the handler is attached, and both are cleared
                    // in finally. Removing with a new delegate works because delegates with the
                    // same target and method compare equal.
                    m_tempCallback = p_callback;
                    this.m_conn.InfoMessage += new OdbcInfoMessageEventHandler(InfoMessage);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                m_tempCallback = null;
                this.m_conn.InfoMessage -= new OdbcInfoMessageEventHandler(InfoMessage);
            }
        }

        private void InfoMessage(object sender, OdbcInfoMessageEventArgs e)
        {
            // A message whose captured text is not a number makes Convert.ToInt32 throw, and the
            // empty catch discards it, so non-progress messages are ignored. Exceptions thrown by
            // the callback are discarded the same way.
            try
            {
                // The greedy bracket part runs to the last ] and the group takes the text up to
                // the next space. So "[Driver][SQL Server]10 percent processed." yields 10, and
                // the callback receives 10.
                Match match = Regex.Match(e.Message, @"\[.*\](.*?) .*");
                if (match.Success)
                {
                    string strPercent = match.Groups[1].Value;
                    int nValue = Convert.ToInt32(strPercent);
                    if (m_tempCallback != null)
                    {
                        m_tempCallback(nValue);
                    }
                }

            }
            catch
            {
            }
        }
    
        #endregion


    }

   




}

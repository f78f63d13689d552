/*
 * Opens a database connection for one of several server types, then pulls table rows and large
 * column values into DataSets and files for packaging. SetConnection must run first, since it
 * builds the ODBC connection, checks the server version and points the shared SQLScriptGenerator
 * helper at it. Row reads use a separate SqlClient connection built from the same stored server
 * and credentials. FillDataSet(DBMetaData) builds a COUNT(*) query and a column query, and streams
 * each row into a DataTable through ReadBulkDataToDataSet. Large columns go through
 * SaveValueToFile into encrypted files, and static events report progress. Object lists and table
 * fields come from the DB_Script_Generator singleton.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using SQLScriptGenerator;
using SAPB1.Addon;

namespace PackagerLogic
{
    /// <summary>
    /// Progress callbacks raised during a bulk table read: Start carries the expected row count,
    /// Reading the 1-based row number just read, and Finished only the table name.
    /// </summary>
    public delegate void DelegateReadTable_Start(object sender, string p_strTableName, long p_nTotalRecords);
    public delegate void DelegateReadTable_Reading(object sender, string p_strTableName, long p_nIndex);
    public delegate void DelegateReadTable_Finished(object sender, string p_strTableName);

    public class DBAccessLayer
    {

        #region EventCenter

        /// <summary>
        /// Static events, shared by every DBAccessLayer instance; each On… helper raises its event
        /// with a null sender and does nothing when no handler is attached.
        /// </summary>
        public static event DelegateReadTable_Start EventReadTable_Start;
        internal static void OnEventReadTable_Start(string p_strTableName, Int64 p_nTotalRecords)
        {
            if (EventReadTable_Start != null)
            {
                EventReadTable_Start(null, p_strTableName, p_nTotalRecords);
            }
        }
        public static event DelegateReadTable_Reading EventReadTable_Reading;
        internal static void OnEventReadTable_Reading(string p_strTableName,Int64 p_nIndex)
        {
            if (EventReadTable_Reading != null)
            {
                EventReadTable_Reading(null,p_strTableName,p_nIndex);
            }
        }
        public static event DelegateReadTable_Finished EventReadTable_Finished;
        internal static void OnEventReadTable_Finished(string p_strTableName)
        {
            if (EventReadTable_Finished != null)
            {
                EventReadTable_Finished(null,p_strTableName);
            }
        }
        #endregion

        #region Constants
        /// <summary>
        /// ODBC connection string templates; doubled braces are String.Format escapes, so the text
        /// becomes DRIVER={…}. Trusted variants take only server {0} and database {1}; the others
        /// also take user {2} and password {3}.
        /// </summary>
        private const string SQL2K_CONNECT = "DRIVER={{SQL Server}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";
        private const string SQL2K_CONNECT_TRUST = "DRIVER={{SQL Server}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        private const string SQL2K5_CONNECT = "DRIVER={{SQL Native Client}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";
        private const string SQL2K5_CONNECT_TRUST = "DRIVER={{SQL Native Client}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        private const string SQL2K8_CONNECT = "DRIVER={{SQL Server Native Client 10.0}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";
        private const string SQL2K8_CONNECT_TRUST = "DRIVER={{SQL Server Native Client 10.0}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        private const string SQL2K12_CONNECT = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";

        private const string SQL2K12_CONNECT_TRUST = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        private const string SQL2K14_CONNECT = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";

        private const string SQL2K14_CONNECT_TRUST = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        private const string SQL2K16_CONNECT = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};UID={2};PWD={3};Trusted_Connection=No;";

        private const string SQL2K16_CONNECT_TRUST = "DRIVER={{SQL Server Native Client 11.0}};SERVER={0};DATABASE={1};Trusted_Connection=Yes;";
        /// <summary>
        /// The DB2 template fixes the TCP/IP port at 50000, and SetConnection fills {1} with a
        /// fixed database name rather than the caller's.
        /// </summary>
        private const string DB2_CONNECT = "DRIVER={{IBM DB2 ODBC DRIVER}};Hostname={0};DATABASE={1};Protocol=TCPIP;Port=50000;Uid={2};Pwd={3};LONGDATACOMPAT=1;";
        /// <summary>
        /// The MaxDB template has a single placeholder, the database; all other values are fixed in
        /// the string.
        /// </summary>
        private const string MAXDB_CONNECT = "DRIVER={{MaxDB (Unicode)}};SERVERNODE=;UID=SBOUSER;DATABASE={0};SERVERDB=SBS;PWD=DBA;";

        /// <summary>
        /// SqlClient (not ODBC) connection strings, used by GetScalarResult and
        /// ReadBulkDataToDataSet for their own connections.
        /// </summary>
        private const string SQL2K5_CONNECT_SQL = "Data Source={0};Initial Catalog={1};User Id={2};Password={3};";
        private const string SQL2K5_CONNECT_TRUST_SQL = "Data Source={0};Initial Catalog={1};Integrated Security=SSPI;";
        /// <summary>
        /// Chunk size of 204800 bytes, used for the byte buffer and the char buffer in
        /// SaveValueToFile.
        /// </summary>
        private const int BufferSize = 1024 * 200;

        #endregion

        /// <summary>
        /// Server kinds with explicit numbers that are not in declaration order; 9 is not assigned,
        /// and SQL2K16 is 10.
        /// </summary>
        public enum DBTYPE
        {
            NONE = 0,
            SQL2K5 = 4,
            SQL2K = 1,
            SYBASE = 3,
            DB2 = 2,
            MAXDB = 5,
            SQL2K8 = 6,
            SQL2K12 = 7,
            SQL2K14 = 8,
             SQL2K16 = 10,
            MAXTYPE = 20
        }

        /// <summary>
        /// The one ODBC connection of this instance; SetConnection closes, rebuilds and reopens it,
        /// and may hand it to SQLScriptGenerator.Helper.
        /// </summary>
        private OdbcConnection m_odbcConn = new OdbcConnection();
        
        public OdbcConnection DBConnection
        {
            get { return m_odbcConn; }
        }

        DBTYPE m_dbType;
        public DBTYPE DBType
        {
            get { return m_dbType; }
        }
        /// <summary>
        /// Connection settings kept by SetConnection so that GetCommonDBLayer, the DatabaseName
        /// setter and the SqlClient reads can rebuild connections.
        /// </summary>
        String m_strServer;
        String m_strUserName;
        String m_strPassword;
        bool m_bTrusted;
        String m_strDataBase;

        /// <summary>
        /// Holds the name actually used, so after connecting with "COMMON" it returns the mapped
        /// common database name.
        /// </summary>
        public String DatabaseName
        {
            get { return m_strDataBase; }
            // Setting the name reconnects with the stored server, credentials and trust flag, and
            // as a non-common connection; the result of SetConnection is discarded, so a failed
            // reconnect is not reported here.
            set { if (m_strServer != "") SetConnection(m_dbType, m_strServer, value, m_strUserName, m_strPassword, m_bTrusted, true); }
        }

        /// <summary>
        /// Returns true only when the connection opens and the server reports a version matching
        /// dbType. Flow: close any open connection, store the settings, build the ODBC string for
        /// the type, try to open, for SQL2K8 or SQL2K5 switch to the other native client on
        /// failure, open again, then read instance info and compare versions. With bIsNotCommon
        /// true, the shared script helper and generator are switched to this connection.
        /// </summary>
        public bool SetConnection(DBTYPE dbType, String strServer, String strDatabase, String strUserName, String strPassword, bool bTrusted, bool bIsNotCommon)
        {
            Logger.GetLogger().Write("DBAccessLayer.SetConnection", TraceLevel.Info);
            // Closing first lets ConnectionString be changed, since it cannot be set on an open
            // OdbcConnection.
            if (m_odbcConn.State == ConnectionState.Open)
                m_odbcConn.Close();
            m_dbType = dbType;
            m_strServer = strServer;
            m_bTrusted = bTrusted;
            m_strUserName = strUserName;
            m_strPassword = strPassword;
            // "COMMON" is a placeholder mapped to the common database name, spelled with an
            // underscore on DB2 and a hyphen on the others.
            if (strDatabase == "COMMON")
            {
                if (m_dbType == DBTYPE.DB2)
                    m_strDataBase = "SBO_COMMON";
                else
                    m_strDataBase = "SBO-COMMON";
            }
            else
                m_strDataBase = strDatabase;

            bool bOk = false;
            // Picks the driver template by type and by trust flag. NONE, SYBASE and MAXTYPE fall
            // to default, which sets no new string.
            switch (dbType)
            {
                case DBTYPE.SQL2K:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                case DBTYPE.SQL2K5:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K5_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K5_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                case DBTYPE.SQL2K8:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K8_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K8_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                case DBTYPE.SQL2K12:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K12_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K12_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                case DBTYPE.SQL2K14:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K14_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K14_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                case DBTYPE.SQL2K16:
                    if (bTrusted)
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K16_CONNECT_TRUST, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        m_odbcConn.ConnectionString = String.Format(SQL2K16_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    break;
                // DB2 connects to a fixed database name; the strDatabase argument is stored in
                // m_strDataBase but not used here.
                case DBTYPE.DB2:
                    m_odbcConn.ConnectionString = String.Format(DB2_CONNECT, m_strServer, "SBO_DB", m_strUserName, m_strPassword);
                    break;
                // MaxDB uses only the database name; server, user, password and trust flag are
                // ignored for this string.
                case DBTYPE.MAXDB:
                    m_odbcConn.ConnectionString = String.Format(MAXDB_CONNECT, m_strDataBase);
                    break;
                default:
                    break;
            }

            // First attempt with the driver chosen above; on failure bOk stays false so the second
            // try block opens again.
            try
            {
                //test specify odbc driver first
                m_odbcConn.Open();
                bOk = true;
            }
            catch (Exception ex1)
            {
                Logger.GetLogger().Write(String.Format("DBAccessLayer.SetConnection: Failed to connect to DB Server, error message = {0}, call stack is '{1}'", ex1.Message, ex1.StackTrace.ToString()), TraceLevel.Error);
                // Only these two types get a different driver for the second attempt: SQL2K8
                // retries with the 2005 native client and SQL2K5 with the 10.0 client. Other types
                // retry the same string once more.
                if (dbType == DBTYPE.SQL2K8 || dbType == DBTYPE.SQL2K5)
                {
                    //try SQL native driver for SQL 2000, 2005 & 2008 for some specific configurations
                    Logger.GetLogger().Write("DBAccessLayer.SetConnection: Try to use alternative driver instead for connection", TraceLevel.Info);
                    if (dbType == DBTYPE.SQL2K8)
                    {
                        //try 2005 driver
                        if (bTrusted)
                            m_odbcConn.ConnectionString = String.Format(SQL2K5_CONNECT_TRUST, m_strServer, m_strDataBase);
                        else
                            m_odbcConn.ConnectionString = String.Format(SQL2K5_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    else
                    {
                        //try 2008 driver
                        if (bTrusted)
                            m_odbcConn.ConnectionString = String.Format(SQL2K8_CONNECT_TRUST, m_strServer, m_strDataBase);
                        else
                            m_odbcConn.ConnectionString = String.Format(SQL2K8_CONNECT, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                }
            }

            // Second stage: open if the first attempt failed, then verify the version; any
            // exception here logs the server and database and returns false.
            try
            {
                if (!bOk)
                {
                    m_odbcConn.Open();
                    bOk = true;
                }
                //check server version
                OdbcConnection tmpConn = SQLScriptGenerator.Helper.Instance.DBConnection;
                // Borrows the shared helper only to read instance info into
                // Global.m_DBInstanceInfo, then restores the helper's previous connection.
                // Global.m_DBInstanceInfo is overwritten on every call, including the
                // common-database call.
                SQLScriptGenerator.Helper.Instance.DBConnection = m_odbcConn;
                Global.m_DBInstanceInfo = SQLScriptGenerator.Helper.Instance.GetDBInstanceInfo();
                SQLScriptGenerator.Helper.Instance.DBConnection = tmpConn;

                // The version text must start with the product year matching dbType, e.g. a
                // SQL2K12 connection needs "Microsoft SQL Server 2012". SQL2K, DB2 and MAXDB have
                // no entry, so once opened they always reach the mismatch branch and return false.
                if ((Global.m_DBInstanceInfo.DetailInfo.StartsWith("Microsoft SQL Server 2008") && dbType == DBTYPE.SQL2K8) ||
                    (Global.m_DBInstanceInfo.DetailInfo.StartsWith("Microsoft SQL Server 2005") && dbType == DBTYPE.SQL2K5) ||
                     (Global.m_DBInstanceInfo.DetailInfo.StartsWith("Microsoft SQL Server 2012") && dbType == DBTYPE.SQL2K12) ||
                     (Global.m_DBInstanceInfo.DetailInfo.StartsWith("Microsoft SQL Server 2014") && dbType == DBTYPE.SQL2K14) ||
                     (Global.m_DBInstanceInfo.DetailInfo.StartsWith("Microsoft SQL Server 2016") && dbType == DBTYPE.SQL2K16))
                {
                    //version OK.
                    //switch the odbc connection to actual connection.
                    if (bIsNotCommon)
                    {
                        // Only for the company database: the helper keeps this connection, and the
                        // script generator is disposed and reinitialised so its object lists come
                        // from it. The common-database connection skips this and leaves the
                        // generator on its earlier database.
                        SQLScriptGenerator.Helper.Instance.DBConnection = m_odbcConn;
                        SQLScriptGenerator.DB_Script_Generator.Instance.Dispose();
                        SQLScriptGenerator.DB_Script_Generator.Instance.Init(null);
                    }
                }
                else
                {
                    //version mismatch! close the connection
                    m_odbcConn.Close();
                    // The connection was closed above, so after a mismatch DBConnection.State is
                    // Closed.
                    Logger.GetLogger().Write("DBAccessLayer.SetConnection: version mismatch", TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception ex2)
            {
                Logger.GetLogger().Write("DBAccessLayer.SetConnection: server=" + m_strServer + ", database=" + m_strDataBase, TraceLevel.Error);
                Logger.GetLogger().Write("DBAccessLayer.SetConnection:" + ex2.Message, TraceLevel.Error);
                return false;
            }

            Logger.GetLogger().Write("DBAccessLayer.SetConnection: server=" + m_strServer + ", database=" + m_strDataBase, TraceLevel.Info);
            return true;
        }

        /// <summary>
        /// Builds a second layer on the common database with the same server, credentials and trust
        /// flag. The result of SetConnection is not checked, so the returned layer may hold a
        /// closed connection; passing false keeps the shared script generator on this layer's
        /// database.
        /// </summary>
        public DBAccessLayer GetCommonDBLayer()
        {
            Logger.GetLogger().Write("DBAccessLayer.GetCommonDBLayer", TraceLevel.Info);
            DBAccessLayer commonDB = new DBAccessLayer();
            commonDB.SetConnection(m_dbType, m_strServer, "COMMON", m_strUserName, m_strPassword, m_bTrusted, false );
            return commonDB;
        }

        /// <summary>
        /// Runs a stored procedure with no parameters and no result. Only the SQL Server types run
        /// it; other types return true without running anything. Returns false when execution
        /// throws.
        /// </summary>
        public bool CallStoredProc(String strStoredProc)
        {
            Logger.GetLogger().Write("DBAccessLayer.CallStoredProc", TraceLevel.Info);
            if (m_dbType == DBTYPE.SQL2K || m_dbType == DBTYPE.SQL2K5 || m_dbType == DBTYPE.SQL2K8|| m_dbType == DBTYPE.SQL2K12 || m_dbType == DBTYPE.SQL2K14 || m_dbType == DBTYPE.SQL2K16)
            {
                OdbcCommand cmd = new OdbcCommand(strStoredProc, m_odbcConn);
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex2)
                {
                    Logger.GetLogger().Write("DBAccessLayer.CAllStoredProc:" + ex2.Message, TraceLevel.Error);
                    return false;
                }
            }
            return true;
        }

        public DataSet CallStoredProc(String strStoredProc, OdbcParameter[] paramlist)
        {
            Logger.GetLogger().Write("DBAccessLayer.CallStoredProc", TraceLevel.Info);

            // Only the SQL Server types run the procedure. Other types return null, as
            // failures do.
            if (m_dbType == DBTYPE.SQL2K || m_dbType == DBTYPE.SQL2K5 || m_dbType == DBTYPE.SQL2K8 || m_dbType == DBTYPE.SQL2K12 || m_dbType == DBTYPE.SQL2K14 || m_dbType == DBTYPE.SQL2K16)
            {
                try
                {
                    OdbcCommand cmd = new OdbcCommand(strStoredProc, m_odbcConn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The caller's parameters are added in array order; ODBC binds them by
                    // position, not by name. They are cleared after the fill so the same parameter
                    // objects can be added to another command.
                    cmd.Parameters.AddRange(paramlist);
                    OdbcDataAdapter sqlAda = new OdbcDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    sqlAda.Fill(ds);
                    sqlAda.Dispose();
                    cmd.Parameters.Clear();
                    return ds;
                }
                catch (Exception ex2)
                {
                    Logger.GetLogger().Write("DBAccessLayer.CAllStoredProc:" + ex2.Message, TraceLevel.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first column of the first row of the query built from MetaData, or an empty
        /// string when the fill fails or yields no rows.
        /// </summary>
        public Object GetSingleValue(DBMetaData MetaData)
        {
            Logger.GetLogger().Write("DBAccessLayer.GetSingleValue", TraceLevel.Info);
            DataSet dataSet = new DataSet();
            bool bOk = FillDataSet(MetaData, dataSet);
            // The || short-circuits, so Tables[0] is only read after a successful fill.
            if (bOk == false || dataSet.Tables[0].Rows.Count == 0)
            {
                Logger.GetLogger().Write("DBAccessLayer.GetSingleValue: no data found", TraceLevel.Warning);
                return "";
            }

            return dataSet.Tables[0].Rows[0][0];
        }

        /// <summary>
        /// Plain query overload: fills a table named "Default", treats no column as large and
        /// passes -1 as record count, so no progress events fire.
        /// </summary>
        public bool FillDataSet(String strQuery, DataSet dataSet)
        {
            return FillDataSet(strQuery, "Default", dataSet, "Default",null, -1);
        }

        /// <summary>
        /// Fills dataSet through ReadBulkDataToDataSet; the new DataTable is named after
        /// strDisplayName. A null blob list is replaced by an empty one so the reader can call
        /// Contains safely. Progress events fire only when p_nRecordCount is above zero.
        /// </summary>
        public bool FillDataSet(String strQuery,String strTableName, DataSet dataSet,string strDisplayName, List<string> strBlobFieldList,Int64 p_nRecordCount)
        {
            Logger.GetLogger().Write("DBAccessLayer.FillDataSet", TraceLevel.Info);
            try
            {
                OdbcDataAdapter adapter = new OdbcDataAdapter(strQuery, m_odbcConn);

                if (strBlobFieldList == null)
                    strBlobFieldList = new List<string>();
                // Returns false both on a read failure reported by ReadBulkDataToDataSet and on
                // any exception, which is logged together with the query text.
                if (ReadBulkDataToDataSet(dataSet, strDisplayName, strQuery, strBlobFieldList,p_nRecordCount) == false)
                    return false;
            }
            catch (Exception ex2)
            {
                Logger.GetLogger().Write("DBAccessLayer.FillDataSet:" + ex2.Message, TraceLevel.Error);
                Logger.GetLogger().Write("DBAccessLayer.FillDataSet:" + strQuery, TraceLevel.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a query over a new SqlClient connection and returns its scalar result, with DBNull
        /// turned into null. Throws for any type other than SQL2K5, SQL2K8, SQL2K12, SQL2K14 and
        /// SQL2K16; FillDataSet(DBMetaData) catches that and keeps the count at -1.
        /// </summary>
        private Object GetScalarResult(String strQuery)
        {
            Logger.GetLogger().Write("DBAccessLayer.GetScalarResult(" + strQuery + ")", TraceLevel.Info);
            if (m_dbType != DBTYPE.SQL2K5 && m_dbType != DBTYPE.SQL2K8 && m_dbType != DBTYPE.SQL2K12 && m_dbType != DBTYPE.SQL2K14 && m_dbType != DBTYPE.SQL2K16)
            {
                Logger.GetLogger().Write("DBAccessLayer.ReadBulkDataToDataSet:BLOB extracting only supports SQL2K5 & SQL2K8 & SQL2K12 & SQL2K14 & SQL2K16", TraceLevel.Error);
                throw new Exception("DBAccessLayer.ReadBulkDataToDataSet:BLOB extracting only supports SQL2K5 & SQL2K8");
            }

            // The using block disposes, and so closes, the connection when the method returns or
            // throws.
            using (SqlConnection conn = new SqlConnection())
            {
                if (m_bTrusted)
                {
                    conn.ConnectionString = String.Format(SQL2K5_CONNECT_TRUST_SQL, m_strServer, m_strDataBase);
                }
                else
                {
                    conn.ConnectionString = String.Format(SQL2K5_CONNECT_SQL, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                }
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(strQuery, conn))
                {
                    // Set the command timeout (in seconds) to 2 hours.
                    cmd.CommandTimeout = 7200;
                    // Execute the query.
                    Object objRet = cmd.ExecuteScalar();
                    // Database NULL becomes C# null; Convert.ToInt64(null) then gives 0 in
                    // FillDataSet, so a NULL count means no progress events.
                    if (objRet is DBNull)
                    {
                        return null;
                    }
                    else
                    {
                        return objRet;
                    }
                }
            }
        }

        /// <summary>
        /// Streams the rows of strQuery into a new DataTable named strTableName over a separate
        /// SqlClient connection with a 7200-second timeout. Columns listed in strBlobFieldList are
        /// written to files by SaveValueToFile and stored as file names. Returns false on any
        /// exception or when saving a value fails; rows added before that point stay in the table.
        /// </summary>
        private bool ReadBulkDataToDataSet(DataSet dataSet, String strTableName, String strQuery, List<string> strBlobFieldList,Int64 p_nRecordCount)
        {
            Logger.GetLogger().Write("DBAccessLayer.ReadBulkDataToDataSet", TraceLevel.Info);
            //Check if use SQL 2005+
            if (m_dbType != DBTYPE.SQL2K5 && m_dbType != DBTYPE.SQL2K8 && m_dbType != DBTYPE.SQL2K12 && m_dbType != DBTYPE.SQL2K14 && m_dbType != DBTYPE.SQL2K16)
            {
                // For the other types this logs and returns true without reading anything or
                // adding a table to dataSet.
                Logger.GetLogger().Write("DBAccessLayer.ReadBulkDataToDataSet:BLOB extracting only supports SQL2K5 & SQL2K8 & SQL2k12 & SQL2k14 & SQL2k16", TraceLevel.Error);
                return true;
            }


            // Declared outside the using blocks; closing the connection at the end of the using
            // block ends the reader as well.
            SqlDataReader reader = null;

            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    if (m_bTrusted)
                    {
                        conn.ConnectionString = String.Format(SQL2K5_CONNECT_TRUST_SQL, m_strServer, m_strDataBase);
                    }
                    else
                    {
                        conn.ConnectionString = String.Format(SQL2K5_CONNECT_SQL, m_strServer, m_strDataBase, m_strUserName, m_strPassword);
                    }
                    conn.Open();

                    //1st table schema
                    using (SqlCommand cmd = new SqlCommand(strQuery, conn))
                    {
                        // Start is raised before the query runs; p_nRecordCount comes from the
                        // COUNT(*) query, and -1 or 0 suppresses all three events.
                        if (p_nRecordCount > 0)
                        {
                            OnEventReadTable_Start(strTableName, p_nRecordCount);
                        }

                        // Set the command timeout (in seconds) to 2 hours.
                        cmd.CommandTimeout = 7200;
                        // Execute the query.
                        reader = cmd.ExecuteReader(System.Data.CommandBehavior.SequentialAccess);


                        //Init datatable
                        DataTable table = null;
                        // An existing table of the same name is dropped and replaced, so a second
                        // fill never appends to old rows; a non-empty old table is only logged.
                        if ((dataSet.Tables.Contains(strTableName)))
                        {
                            table = dataSet.Tables[strTableName];
                            if (table.Rows.Count != 0)
                            {
                                Logger.GetLogger().Write("Table '" + strTableName + "' is not empty when fill it", TraceLevel.Error);
                            }
                            dataSet.Tables.Remove(table);
                        }
                        // Columns are created from the reader's schema in ordinal order; large
                        // columns become String because the row will hold the saved file name.
                        table = dataSet.Tables.Add(strTableName);

                        //Get Schema Table
                        DataTable tableMeta = reader.GetSchemaTable(); 
                        foreach (DataRow rowMeta in tableMeta.Rows)
                        {
                            DataColumn dataColumn = new DataColumn();
                            dataColumn.ColumnName = rowMeta["ColumnName"].ToString();
                            // Matching is by the plain field name, the same form BuildQueryString
                            // adds to the blob list, compared case-sensitively.
                            if(strBlobFieldList.Contains(dataColumn.ColumnName))
                                dataColumn.DataType = typeof(String);
                            else
                                dataColumn.DataType = rowMeta["DataType"] as Type;
                            table.Columns.Add(dataColumn);
                        }

                        // Call Read before accessing data.
                        Int64 nIndex = 0;
                        // SequentialAccess requires columns to be read in ascending ordinal order;
                        // walking the schema rows in order keeps to that, and a column may be read
                        // only once.
                        while (reader.Read())
                        {
                            object[] itemArray = new object[table.Columns.Count];
                            int i = 0; //odbc item array index
                            foreach (DataRow metaRow in tableMeta.Rows)
                            {
                                // itemArray is filled by position i, which lines up with the
                                // DataTable columns because both follow the schema rows in the
                                // same order.
                                int nOridinal = Convert.ToInt32(metaRow["ColumnOrdinal"]);
                                //Save blob data to separate file
                                if (strBlobFieldList.Contains(metaRow["ColumnName"].ToString()))
                                {
                                    // SaveValueToFile returns null for a database NULL, an empty
                                    // string on failure and otherwise the new file name.
                                    String strRetFileName = SaveValueToFile(reader, nOridinal);
                                    // A failed file save aborts the whole read with false.
                                    if (strRetFileName == string.Empty)
                                        return false;

                                    if (strRetFileName == null)
                                        itemArray[i] = DBNull.Value;
                                    else
                                        itemArray[i] = strRetFileName;
                                }
                                else
                                    itemArray[i] = reader.GetValue(nOridinal);
                                i++;
                            }
                            nIndex++;
                            // Reading is raised once per row with the running 1-based count, e.g.
                            // 1, 2, 3 for a three-row table whose count was 3.
                            if (p_nRecordCount > 0)
                            {
                                OnEventReadTable_Reading(strTableName, nIndex);
                            }
                            //item list complete, add a new row
                            table.Rows.Add(itemArray);                            

                        }

                        // Finished is raised only after all rows are read; an exception skips it.
                        if (p_nRecordCount > 0)
                        {
                            OnEventReadTable_Finished(strTableName);
                        }
                    }//cmd
                }//conn
            }
            catch (Exception ex2)
            {
                // Any exception (connection, query, schema or a GetValue call) ends the read with
                // false.
                Logger.GetLogger().Write("DBAccssLayer.ReadBulkDataToDataSet:" + ex2.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overload that names the resulting table "Default".
        /// </summary>
        public bool FillDataSet(DBMetaData MetaData, DataSet dataSet)
        {
            return FillDataSet(MetaData, dataSet, "Default");
        }

        /// <summary>
        /// Two-pass fill: a COUNT(*) query gives the expected row count for progress events, then
        /// the column query is read. The blob list is filled during the second BuildQueryString
        /// call and passed on so those columns are saved to files.
        /// </summary>
        public bool FillDataSet(DBMetaData MetaData, DataSet dataSet, string strDisplayName)
        {
            List<string> strBlobFieldList = new List<string>();
            String strResultQuery = BuildQueryString(true, MetaData.FullName, MetaData.m_FieldList, MetaData.m_strWhereClause, MetaData.m_WhereDataList, MetaData.m_OrderDataList, strBlobFieldList);

            // Stays -1 when counting throws, e.g. for non-SQL 2005+ types, which disables progress
            // events.
            Int64 nRecordCount = -1;
            try
            {
                // The count query goes to a fresh SqlClient connection, not the ODBC one.
                Object o = GetScalarResult(strResultQuery);
                nRecordCount = Convert.ToInt64(o);
            }
            catch (Exception ex2)
            {
                Logger.GetLogger().Write("FillDataSet:" + ex2.Message, TraceLevel.Error);
            }

            // Same table, filters and order, but with real columns; this call adds the large field
            // names to strBlobFieldList.
            strResultQuery = BuildQueryString(false, MetaData.FullName, MetaData.m_FieldList, MetaData.m_strWhereClause, MetaData.m_WhereDataList, MetaData.m_OrderDataList, strBlobFieldList);
            return FillDataSet(strResultQuery,MetaData.FullName,dataSet,strDisplayName, strBlobFieldList, nRecordCount);
        }

        /// <summary>
        /// Builds a SELECT from the field list, or SELECT COUNT(*) AS Count when b_GetRecordCount
        /// is true. Example with fields A (plain) and B (datetime), table T, no where string, where
        /// list (X, "= 1") and order list (A): SELECT A,CONVERT(nvarchar(50), B, 126 ) AS B FROM T
        /// WHERE X = 1  ORDER BY A, with names as returned by ToSqlStandardName. Large field names
        /// are appended to strBlobFieldList only in the column pass.
        /// </summary>
        private String BuildQueryString(bool b_GetRecordCount, String strTableName, FieldList FieldList, String strWhereClause,
           List<WhereData> WhereDataList, List<string> OrderDataList, List<string> strBlobFieldList)
        {
            Logger.GetLogger().Write("DBAccessLayer.BuildQueryString", TraceLevel.Info);
            String strResult = "SELECT ";

            // The count pass skips the field loop, so the blob list is left untouched.
            if (b_GetRecordCount)
                strResult += "COUNT(*) AS Count";
            else
            {
                foreach (FieldItem item in FieldList)
                {
                    string fieldName = SqlObjectName.ToSqlStandardName(item.m_strFieldName);

                    // The raw field name is added, not the formatted one, which is what
                    // ReadBulkDataToDataSet compares with schema column names.
                    if (item.m_bIsBlob)
                        strBlobFieldList.Add(item.m_strFieldName);
                    //Record set only support data type as string, integer and DateTime
                    if (item.m_dbType == enum_DataType.dt_xml)
                    {
                        // XML is read as nvarchar(max) text and keeps its column name through the
                        // alias.
                        strResult = strResult + "CONVERT(nvarchar(max), " + fieldName + ") AS " + fieldName + ",";
                    }
                    else if (item.m_dbType == enum_DataType.dt_datetime ||
                        item.m_dbType == enum_DataType.dt_datetime2 ||
                        item.m_dbType == enum_DataType.dt_smalldatetime ||
                        item.m_dbType == enum_DataType.dt_date)
                    {
                        // Style 126 is ISO 8601 text (e.g. 2020-01-31T13:45:00), so date values
                        // are read as strings rather than DateTime.
                        strResult = strResult + "CONVERT(nvarchar(50), " + fieldName + ", 126 ) AS " + fieldName + ",";
                    }
                    else if (item.m_dbType == enum_DataType.dt_geometry)
                    {
                        // Builds an expression whose value is the text
                        // Geometry::STGeomFromText('<WKT>', <SRID>), i.e. the column read back as
                        // a constructor call; quotes are doubled for the SQL literal.
                        strResult = strResult + "'Geometry::STGeomFromText( ''' + " + fieldName + ".ToString() + ''', ' + cast(" + fieldName + ".STSrid as nvarchar(10)) + ')' AS " + fieldName + " ,";
                    }
                    else if (item.m_dbType == enum_DataType.dt_geography)
                    {
                        strResult = strResult + "'Geography::STGeomFromText( ''' + " + fieldName + ".ToString() + ''', ' + cast(" + fieldName + ".STSrid as nvarchar(10)) + ')' AS " + fieldName + " ,";
                    }
                    else if (item.m_dbType == enum_DataType.dt_hierarchyid)
                    {
                        // hierarchyid values are read as their string form; no alias is added to
                        // this expression.
                        strResult = strResult + fieldName + ".ToString()" + ",";
                    }
                    else
                    {
                        strResult = strResult + fieldName + ",";
                    }

                }
                // Drops the trailing comma after the last field.
                strResult = strResult.TrimEnd(',');
            }
            strResult += " FROM ";                  

            // DB2 and MaxDB tables are qualified with the stored database name; other types use
            // the table name as given.
            if (m_dbType == DBTYPE.DB2 || m_dbType == DBTYPE.MAXDB)
            {
                strResult = strResult + m_strDataBase + ".";
                strResult = strResult + strTableName;
            }
            else
            {
                strResult = strResult + strTableName;
            }

            // A non-empty where string wins and is appended as it is after one space, so it must
            // contain its own WHERE; the where list is used only when that string is empty. Each
            // list entry's value must carry its own operator, e.g. "= 1".
            if (strWhereClause != String.Empty)
                strResult = strResult + " " + strWhereClause;
            else if (WhereDataList.Count > 0)
            {
                strResult = strResult + " WHERE";
                foreach (WhereData data in WhereDataList)
                {
                    string strFieldName = SqlObjectName.ToSqlStandardName(data.m_strFieldName);

                    strResult = strResult + " " + strFieldName + " " + data.m_strFieldValue + " AND";
                }
                // Cuts the last three characters, the trailing "AND", leaving one trailing space
                // before any ORDER BY.
                strResult = strResult.Substring(0, strResult.Length - 3);
            }

            // ORDER BY is left out of the count query.
            if (OrderDataList.Count > 0 && !b_GetRecordCount)
            {
                strResult = strResult + " ORDER BY";
                foreach (string strFieldName in OrderDataList)
                {
                    string fieldName = SqlObjectName.ToSqlStandardName(strFieldName);
                    strResult = strResult + " " + fieldName + ",";
                }
                strResult = strResult.TrimEnd(',');                    
            }
            Logger.GetLogger().Write("DBAccessLayer.BuildQueryString:" + strResult, TraceLevel.Info);
            return strResult;
        }
     
        
        /// <summary>
        /// Streams one column value of the current row into a new file named by a GUID under
        /// ISV\Data\Bin and encrypts it in place. Returns null for a database NULL, an empty string
        /// on failure, and otherwise the file name without directory. On success
        /// Global.m_nBlobCount is incremented.
        /// </summary>
        private String SaveValueToFile(SqlDataReader reader, int nOridinal)
        {
            Logger.GetLogger().Write("DBAccessLayer.SaveValueToFile", TraceLevel.Info);
            // The directory is created or looked up before the GUID name is formed, so even the
            // NULL path calls it.
            String strDirPath = PackageZipper.MakeDir("ISV\\Data\\Bin");
            String strFileName = Guid.NewGuid().ToString() + ".bin";
            try
            {
                try
                {
                    // An exception from IsDBNull is swallowed and the value is then read as
                    // non-null.
                    if (reader.IsDBNull(nOridinal))
                        return null;
                }
                catch (Exception)
                {
                }

                // FileMode.Create overwrites any file of that name, and FileShare.None blocks
                // other access while writing.
                using (var writer = new FileStream(strDirPath + "\\" + strFileName, FileMode.Create,
                    FileAccess.Write, FileShare.None))
                {
                    bool bNeedUnicodeTransform = true;
                    // Byte arrays are written as they are; every other type is text and may be
                    // re-encoded.
                    if (reader.GetFieldType(nOridinal) == typeof(Byte[]))
                    {
                        bNeedUnicodeTransform = false;
                    }
                    // Only the schema row for this ordinal is used, to read the server type name
                    // such as ntext or nvarchar(max).
                    DataTable table = reader.GetSchemaTable();
                    DataRow rowMeta = table.Rows[nOridinal];
                    String strDataType = rowMeta[table.Columns["DataTypeName"]].ToString();
                    bool bIsUnicode = true;
                    if (bNeedUnicodeTransform)
                    {
                        // ntext and nvarchar text gets the bytes FF FE first, the UTF-16
                        // little-endian byte order mark, and bIsUnicode is set false so the
                        // re-encoding step below is skipped.
                        if (strDataType == "ntext" || strDataType.StartsWith("nvarchar"))
                        {
                            bIsUnicode = false;
                            writer.WriteByte(0xFF);
                            writer.WriteByte(0xFE);
                        }
                    }

                    // Copies in 204800-byte chunks until a chunk comes back short. Example: a 450
                    // KB value reads 204800, 204800 and 51200 bytes, then stops; a value of
                    // exactly 409600 bytes needs one more call that returns 0 and writes nothing.
                    byte[] buffer = new byte[BufferSize];
                    long offset = 0;
                    int read = 0;

                    do
                    {
                        read = (int)reader.GetBytes(nOridinal, offset, buffer, 0, BufferSize);
                        writer.Write(buffer, 0, read);
                        offset += read;
                    } while (read == BufferSize);
                    writer.Close();

                    // Reached for text types other than ntext and nvarchar: the written bytes are
                    // decoded as described below and rewritten as UTF-16 with a byte order mark.
                    if (bIsUnicode)
                    {
                        if (bNeedUnicodeTransform)
                        {
                            char[] strBuffer = new char[BufferSize];
                            String strTempFile = strDirPath + "\\" + Guid.NewGuid();
                            String strRealFile = strDirPath + "\\" + strFileName;
                            // The raw file is moved to a temporary GUID name so the final name can
                            // be reopened for the re-encoded output.
                            SQLScriptGenerator.Helper.FileMove(strRealFile, strTempFile);
                            // StreamReader decodes with the system ANSI code page unless a marker
                            // is found. Non-ASCII bytes from a single-byte code page are decoded
                            // under that rule.
                            using (StreamReader sr = new StreamReader(strTempFile, Encoding.Default))
                            {
                                // StreamWriter with Encoding.Unicode writes a UTF-16 little-endian
                                // byte order mark first, then the text read in 204800-character
                                // chunks.
                                using (StreamWriter ifs = new StreamWriter(strRealFile, false, Encoding.Unicode))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        int nRead = sr.Read(strBuffer, 0, BufferSize);
                                        if (nRead > 0)
                                        {
                                            ifs.Write(strBuffer, 0, nRead);
                                        }
                                    }
                                }
                            }
                            // The temporary raw copy is removed once the re-encoded file is
                            // complete.
                            SQLScriptGenerator.Helper.FileDelete(strTempFile);
                        }
                    }
                }//using(FileStream...
                // Encryption uses the same path as source and target, replacing the plain file; a
                // false result returns the failure marker.
                if (!PackageZipper.EncryptFile(strDirPath + "\\" + strFileName, strDirPath + "\\" + strFileName, PackageZipper.EncryptType.UID))
                {
                    return string.Empty;
                }
                // Global.m_nBlobCount counts every large value saved, across all tables and
                // layers.
                Global.m_nBlobCount++;
                return strFileName;
            }
            catch (Exception ex2)
            {
                Logger.GetLogger().Write("DBAccessLayer.SaveValueToFile:" + ex2.Message + "(" + ex2.StackTrace + ")", TraceLevel.Error);
                // On an exception the partly written file is deleted before returning the failure
                // marker.
                SQLScriptGenerator.Helper.FileDelete(strDirPath + "\\" + strFileName);
                return string.Empty;
            }
        }

        /// <summary>
        /// Disposes the shared script generator; SetConnection with bIsNotCommon true disposes it
        /// and calls Init again.
        /// </summary>
        public void ClearAllISVObject()
        {
            DB_Script_Generator.Instance.Dispose();
        }

        /// <summary>
        /// Maps an item type to the script generator's object type, one to one for the ten listed
        /// types.
        /// </summary>
        public static enum_SqlObjectType ItemType2SqlObjType(ISVItem.ITEMTYPE type)
        {
            switch (type)
            {
                case ISVItem.ITEMTYPE.SCHEMA:
                    return enum_SqlObjectType.Schema;
                case ISVItem.ITEMTYPE.TABLE:
                    return enum_SqlObjectType.Table;
                case ISVItem.ITEMTYPE.FUNC:
                    return enum_SqlObjectType.Function;
                case ISVItem.ITEMTYPE.PROC:
                    return enum_SqlObjectType.StoreProcedure;
                case ISVItem.ITEMTYPE.SYNONYMS:
                    return enum_SqlObjectType.Synonym;
                case ISVItem.ITEMTYPE.TYPE:
                    return enum_SqlObjectType.DataType;
                case ISVItem.ITEMTYPE.VIEW:
                    return enum_SqlObjectType.View;
                case ISVItem.ITEMTYPE.XML:
                    return enum_SqlObjectType.XmlCollection;
                case ISVItem.ITEMTYPE.FILETABLE:
                    return enum_SqlObjectType.FileTable;
                case ISVItem.ITEMTYPE.SEQUENCE:
                    return enum_SqlObjectType.Sequence;
                // Any other item type throws, which GetISVObjectNameList turns into a null result.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Lists object names of one kind from the shared script generator, so the result reflects
        /// the database it was last initialised on. Returns null on an unmapped type or any
        /// generator error.
        /// </summary>
        public List<SqlObjectName> GetISVObjectNameList(ISVItem.ITEMTYPE nType)
        {
            Logger.GetLogger().Write("DBAccessLayer.GetISVObjectNameList", TraceLevel.Info);

            try
            {
                return DB_Script_Generator.Instance.ListAllObjectNames(DBAccessLayer.ItemType2SqlObjType(nType));
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("DBAccessLayer.GetISVObjectNameList: " + ex.Message, TraceLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Builds the field list of a table from the generator's definition, looked up by schema
        /// and name. Returns null when the lookup, the cast to SqlObject_Table or reading the
        /// fields throws; the error names the table.
        /// </summary>
        public FieldList GetTableFieldList(ISVItem item)
        {
            Logger.GetLogger().Write("DBAccessLayer.GetTableFieldList", TraceLevel.Info);

            try
            {

                // The string array holds schema then name, the order used to build the
                // SqlObjectName.
                SqlObject_Table t = (SqlObject_Table)DB_Script_Generator.Instance.GetObjectDefinition(enum_SqlObjectType.Table, (SqlObjectName)new string[] { item.ISVItemSchema, item.ISVItemName });
                FieldList fieldList = new FieldList();
                foreach (DB_Field field in t.Fields.Values)
                {
                    // Timestamp, computed and column-set fields are left out, since SQL Server
                    // generates or derives their values instead of taking inserted ones. Each kept
                    // field is added as non-key with no display name or display parameter, plus
                    // its data type, GUID and FILESTREAM flag.
                    if (field.DataType.Type != enum_DataType.dt_timestamp && !field.IsComputedColumn && !field.IsColumnSet)
                        fieldList.Add(field.Name, false //field is not key
                            , "" //no display name
                            , null //no display para
                            , field.DataType.Type
                            , field.FldGuid
                            , field.IsFileStream
                            );
                }
                return fieldList;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("DBAccessLayer.GetTableFieldList: Table - " + item.ISVItemFullName + " - " + ex.Message, TraceLevel.Error);
                return null;
            }
        }

    }
}

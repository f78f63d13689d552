using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CheckState = System.Windows.Forms.CheckState;
using DTW;
using Microsoft.VisualBasic;
using SAPbobsCOM;

using Column = SAPbobsCOM.BoFieldTypes;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
namespace DTW {

/// <summary>
/// Holds one static ODBC connection handle shared by every method, so only one data source can be
/// open at a time and calls must not overlap.
/// </summary>
internal class modODBCExtractor
{
    // ODBC constant definitions
    private const int SQL_C_CHAR = 1;
    /// <summary>
    /// Passed to SQLColAttributes to ask for the column label, which holds the alias given with
    /// "AS" in the query.
    /// </summary>
    private const int SQL_COLUMN_LABEL = 18;
    /// <summary>
    /// Passed to SQLFreeStmt so the statement handle is released, not just closed.
    /// </summary>
    private const int SQL_DROP = 1;
    private const int SQL_ERROR = -1;
    private const int SQL_NO_DATA_FOUND = 100;
    private const int SQL_SUCCESS = 0;
    /// <summary>
    /// Passed as a string's length so the driver reads it to its terminator; the char count would
    /// cut text whose characters take more than one byte.
    /// </summary>
    private const int SQL_NTS = -3;

    public const ushort SQL_DRIVER_NOPROMPT = 0;
    public const ushort SQL_DRIVER_COMPLETE = 1;
    public const ushort SQL_DRIVER_PROMPT = 2;
    public const ushort SQL_DRIVER_COMPLETE_REQUIRED = 3;

    public const short SQL_SUCCESS_WITH_INFO = 1;
    public const short SQL_STILL_EXECUTING = 2;
    public const short SQL_NEED_DATA = 99;
    public const short SQL_NO_DATA = 100;
    public const short SQL_INVALID_HANDLE = -2;

    public const String CONN_STR_FORMAT_SQL = "DSN={0};UID={1};PWD={2}";
    /// <summary>
    /// The 32-bit driver name; the 64-bit process needs the name in the next line, and Connect
    /// picks between them.
    /// </summary>
    public const String CONN_STR_FORMAT_HANA = "DRIVER=HDBODBC32;SERVERNODE={0};DATABASE=SYSTEM;UID={1};PWD={2};encrypt={3}";
    public const String CONN_STR_FORMAT_HANA_X64 = "DRIVER=HDBODBC;SERVERNODE={0};DATABASE=SYSTEM;UID={1};PWD={2};encrypt={3}";

    // Format Query with untranslated database column name:  "SELECT company.cname, employee.* FROM company,employee WHERE company.cid = employee.cid"
    // Format Query with translated database column name: "SELECT company.[cname] AS [company_name], employee.* FROM company,employee WHERE company.[cid] = employee.[cid]"

    // ------------------------------------------------------------------------------------
    // Connect to ODBC, Get data from ODBC
    // ------------------------------------------------------------------------------------
    //********************************ODBC API declares **************************

    [DllImport("odbc32.dll", EntryPoint = "SQLAllocEnv")]
    private static extern short SQLAllocEnv(ref nint phenv);
    [DllImport("odbc32.dll", EntryPoint = "SQLAllocConnect")]
    private static extern short SQLAllocConnect(nint henv, ref nint phdbc);
    [DllImport("odbc32.dll", EntryPoint = "SQLAllocStmt")]
    private static extern short SQLAllocStmt(nint hdbc, ref nint phstmt);
    [DllImport("odbc32.dll", EntryPoint = "SQLConnect")]
    private static extern short SQLConnect(nint hdbc, String szDSN, System.Int32 cbDSN, String szUID, System.Int32 cbUID, String szAuthStr, System.Int32 cbAuthStr);

    [DllImport("odbc32.dll", EntryPoint = "SQLColAttributes")]
    private static extern short SQLColAttributesString(nint hstmt, System.Int32 icol, System.Int16 fDescType, System.Text.StringBuilder rgbDesc, System.Int16 cbDescMax, ref System.Int16 pcbDesc, ref nint pfDesc);
    [DllImport("odbc32.dll", EntryPoint = "SQLDisconnect")]
    private static extern short SQLDisconnect(nint hdbc);

    [DllImport("odbc32.dll", EntryPoint = "SQLExecDirect")]
    private static extern short SQLExecDirect(nint hstmt, String szSqlStr, System.Int32 cbSqlStr);
    [DllImport("odbc32.dll", EntryPoint = "SQLFetch")]
    private static extern short SQLFetch(nint hstmt);

    [DllImport("odbc32.dll", EntryPoint = "SQLFreeConnect")]
    private static extern short SQLFreeConnect(nint hdbc);
    [DllImport("odbc32.dll", EntryPoint = "SQLFreeEnv")]
    private static extern short SQLFreeEnv(nint henv);
    [DllImport("odbc32.dll", EntryPoint = "SQLFreeStmt")]
    private static extern short SQLFreeStmt(nint hstmt, System.Int16 fOption);

    [DllImport("odbc32.dll", EntryPoint = "SQLGetData")]
    private static extern short SQLGetData(nint hstmt, System.Int16 icol, System.Int16 fCType, System.Text.StringBuilder rgbValue, nint cbValueMax, out nint pcbValue);

    [DllImport("odbc32.dll", EntryPoint = "SQLNumResultCols")]
    private static extern System.Int32 SQLNumResultCols(nint hstmt, ref System.Int32 pccol);

    [DllImport("odbc32.dll", EntryPoint = "SQLDriverConnect")]
    private static extern short SQLDriverConnect(nint hdbc, nint hwnd, String szConnStrIn, Int16 cbConnStrIn, StringBuilder szConnStrOut, Int16 cbConnStrOutMax, out Int16 pcbConnStrOut, UInt16 fDriverCompletion);

    /// <summary>
    /// Zero means no connection is open; Load sets it before Connect, and every query method reads
    /// it.
    /// </summary>
    private static nint hdbc;	// private variable: ODBC connection handle
    public const String HANA_SET_DB_FORMAT = "SET SCHEMA \"{0}\"";
    /// <summary>
    /// Disconnects and frees the shared handle, then resets it to zero so a later Load starts from
    /// a clean state.
    /// </summary>
    public static void CloseODBC()
    {
        // This is a fresh local set to zero, so the environment handle made in Load is never freed
        // here.
        nint henv = 0;
        if (hdbc != 0)
        {
            // 关闭与数据源的连接
            SQLDisconnect(hdbc);
        }
        // 释放数据库连接句柄
        SQLFreeConnect(hdbc);
        if (henv != 0)
        {
            // 释放环境句柄
            SQLFreeEnv(henv);
        }
        hdbc = 0;
    }

    /// <summary>
    /// Returns the raw ODBC code; Load treats only SQL_ERROR as failure, so SQL_SUCCESS_WITH_INFO
    /// and other codes count as connected.
    /// </summary>
    private static short Connect(nint henv, String DSN, String UID, String PWD, Boolean bHANA = false, Boolean bSSL = false)
    {
        String connStr = "";
        // The encrypt setting is written as lowercase text, and is false unless both HANA and SSL
        // are chosen.
        String ssl = "false";
        if (bHANA)
        {

            if (bSSL)
            {
                ssl = "true";
            }
            String connstr_format = CONN_STR_FORMAT_HANA;
            if (DTW.ClassExtension.Is64Version())
            {
                connstr_format = CONN_STR_FORMAT_HANA_X64;
            }
            // DSN fills SERVERNODE here, so for HANA it holds the server name typed in the form,
            // not a data source name.
            connStr = String.Format(connstr_format, DSN, UID, PWD, ssl);
        }
        else
        {
            connStr = String.Format(CONN_STR_FORMAT_SQL, DSN, UID, PWD);
        }

        // The 256-char buffer receives the completed connection string, which is not used
        // afterwards.
        StringBuilder outConnStr = new StringBuilder(256);
        short outConnStrLen = 0;

        short ret;

        // NOPROMPT means the driver shows no dialog, so missing settings make the call fail
        // instead of asking the user.
        ret = SQLDriverConnect(hdbc, 0, connStr, SQL_NTS, outConnStr, 256, out outConnStrLen, SQL_DRIVER_NOPROMPT);

        return ret;
    }
    /// <summary>
    /// Opens the shared connection with credentials from saved config when iSR is 1, or else from
    /// the ODBC form, and sets frmODBC.loaded to show the result.
    /// </summary>
    public static void Load()
    {

        hdbc = 0;
        short rc = 0;
        nint henv = 0;
        rc = SQLAllocEnv(ref henv);
        try
        {
            if (rc != SQL_SUCCESS)
            {
                ClassExtension.ErrorDealing(" Can not init ODBC");
            }
            // Compares the result with rc, which is zero here, so the block runs only when the
            // connect handle was allocated.
            if (rc == SQLAllocConnect(henv, ref hdbc))
            {
                // rc was already zero to enter this block, so this branch never runs.
                if (rc != SQL_SUCCESS)
                {
                    ClassExtension.ErrorDealing(" Can not get the connect handle");
                    rc = SQLFreeEnv(henv);
                }

                String dsn, uid, pw, database;
                dsn = ""; uid = ""; pw = "";
                database = "SYSTEM";
                bool bHANA = false;
                bool bSSL = false;
                if (MDIMain.DefInstance.iSR == 1)
                {
                    dsn = ModMain.config.SelectNodes("Transfer/FileExtractor/Extorlogin/ExDSN").Item(0).InnerText;
                    uid = ModMain.config.SelectNodes("Transfer/FileExtractor/Extorlogin/ExID").Item(0).InnerText;
                    // The saved password is stored encoded and must go through modXMLHelper.decode
                    // before use.
                    pw = modXMLHelper.decode(ModMain.config.SelectNodes("Transfer/FileExtractor/Extorlogin/ExPW").Item(0).InnerText);
                    // ExDB, ExbHANA and ExbSSL are read only when ExbHANA exists; older configs
                    // keep the SYSTEM database and a plain DSN.
                    if (ModMain.config.SelectNodes("Transfer/FileExtractor/Extorlogin/ExbHANA").Count > 0)
                    {
                        database = ModMain.config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExDB").InnerText;
                        bHANA = ClassExtension.convertStrToBool(ModMain.config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExbHANA").InnerText);
                        bSSL = ClassExtension.convertStrToBool(ModMain.config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExbSSL").InnerText);
                    }

                }
                else
                {
                    if (frmODBC.DefInstance.chkHANA.Checked)
                    {
                        // A HANA server name is trimmed, but a DSN from the drop-down is used as
                        // it stands.
                        dsn = frmODBC.DefInstance.txHANAServer.Text.Trim();
                    }
                    else
                    {
                        dsn = frmODBC.DefInstance.cboDSN.Text;
                    }
                    uid = frmODBC.DefInstance.txUID.Text;
                    pw = frmODBC.DefInstance.txPW.Text;
                    bHANA = frmODBC.DefInstance.chkHANA.Checked;
                    bSSL = frmODBC.DefInstance.chkSSL.Checked;
                    database = frmODBC.DefInstance.txDB.Text;

                }
                rc = Connect(hdbc, dsn, uid, pw, bHANA, bSSL);
                if (rc == SQL_ERROR)
                {
                    frmODBC.DefInstance.loaded = false;
                    ClassExtension.ErrorDealing(" Can not connect to ODBC data source");
                }
                else
                {
                    frmODBC.DefInstance.loaded = true;
                    if (bHANA)
                    {
                        // Double quotes in the schema name are doubled so the name stays inside
                        // the quoted identifier; e.g. my"db becomes "my""db".
                        string strSQL = string.Format(HANA_SET_DB_FORMAT, database.Trim().Replace("\"", "\"\""));
                        // Runs SET SCHEMA through QueryAttributes; the result is ignored because
                        // the statement only sets the schema for later queries.
                        string[] myAttrib = QueryAttributes(strSQL);
                    }
                }
            }
        }
        catch (Exception returnValue)
        {
            // Every error is reported here and not rethrown, so callers cannot tell from this
            // method whether it failed.
            ClassExtension.ErrorDealing(returnValue);
        }
    }

    //---------------------------------------------------------------/

    // Get columns available from Query selection
    // Returns an array of Columns
    // Returns Nothing on failure or if no records were selected

    public static String[] QueryAttributes(String SQLStr)
    {
        // Returns the column labels of a query with RecordKey put first if the first column is not
        // already RecordKey; returns null if the statement cannot be made or run or gives no
        // columns.
        nint hstmt = 0;
        String strSQL = SQLStr;
        int cols = 0;
        int rc;
        System.Text.StringBuilder szColLabel = new System.Text.StringBuilder(1024);
        nint pfDesc = 0;
        short pcbColLabel = 0;

        rc = SQLAllocStmt(hdbc, ref hstmt);
        if (rc != SQL_SUCCESS)
        {
            ClassExtension.ErrorDealing(" Can't get SQL statement handle");
            // The early returns leave the statement handle allocated, since SQLFreeStmt is reached
            // only on the normal path.
            return null;
        }

        // Execute query
        rc = SQLExecDirect(hstmt, strSQL, SQL_NTS);
        if (rc != SQL_SUCCESS)
        {
            ClassExtension.ErrorDealing("SQL statement execute error");
            return null;
        }
        rc = SQLNumResultCols(hstmt, ref cols);


        // No columns found
        if (cols < 1)
        {
            return null;
        }

        String[] columnName = new string[cols];
        // Get name of columns
        for (int i = 0; i <= cols - 1; i++)
        {
            // At most 255 chars are asked for even though the buffer holds 1024.
            rc = SQLColAttributesString(hstmt, i + 1, SQL_COLUMN_LABEL, szColLabel, 255, ref pcbColLabel, ref pfDesc);
            // The text already ends at the driver's terminator; the length it reports counts bytes
            // and runs past the text for multi-byte characters or a label cut at 255, so it is bounded.
            columnName[i] = szColLabel.ToString().Substring(0, Math.Min(pcbColLabel, szColLabel.Length));
        }

        // If first column is not recordkey, insert a RecordKey column to set record sequence number
        if (!String.Equals(columnName[0], "recordkey", StringComparison.CurrentCultureIgnoreCase))
        {
            // insert a recordkey column here from the first columnName
            String[] newColumnName = new String[cols + 1];
            for (int i = 0; i <= cols - 1; i++)
            {
                // Each column moves one place right to free index 0; e.g. [Name, Qty] becomes
                // [RecordKey, Name, Qty].
                newColumnName[i + 1] = columnName[i];
            }
            newColumnName[0] = "RecordKey";

            columnName = new String[cols + 1]; // redim the columnName
            for (int z = 0; z <= cols; z++)
            {
                columnName[z] = newColumnName[z];
            }

        }

        rc = SQLFreeStmt(hstmt, SQL_DROP);
        return columnName;

    }

    // Cache table spec for selected objects from ODBC connection
    public static void GetAttributesFromODBC(ref BoObjectTypes businessObjectType)
    {
        try
        {
            if (!frmODBC.DefInstance.loaded)
            {
                // load the ODBC data source
                Load();
            }
            String[] selectedColumns;

            //declare the variables
            int i;
            int fileNum = 0;
            String strQry;

            //check the load is load all files or selected some files:
            int totalFilesNum = frmWizard.DefInstance.tvwSelectFiles.Items.Count;
            //get the Selected files count
            for (i = 0; i <= totalFilesNum - 1; i++)
            {
                // iSelectedNode must hold at least one flag per file entry; 1 means the file is
                // selected.
                if (ModLoadSub.iSelectedNode[i] == 1)
                {
                    fileNum = fileNum + 1;
                }
            }
            // The count from the loop above is thrown away; fileNum is reset so it can number the
            // selected files again below.
            fileNum = 0;

            System.Collections.Generic.List<TreeNode> allHeaderNode = ClassExtension.GetAllRootNode(frmWizard.DefInstance.tvBusinessObject);

            if (ModLoadSub.iSelectedNode[0] == 0)
            {
                // Index 0 stays empty; rows start at 1, with one per root node of the business
                // object tree.
                ModLoadSub.boHeaderArray = new String[allHeaderNode.Count + 1][];
            }
            else
            {
                ModLoadSub.boHeaderArray = new String[allHeaderNode.Count + 1][];
            }

            for (i = 0; i <= totalFilesNum - 1; i++)
            {
                if (ModLoadSub.iSelectedNode[i] == 1)
                {
                    fileNum = fileNum + 1;
                    strQry = (string)frmWizard.DefInstance.tvwSelectFiles.Items[i].Tag;
                    if (!String.IsNullOrEmpty(strQry))
                    {
                        selectedColumns = QueryAttributes(strQry);
                        // Index fileNum counts only selected files, so the second selected file
                        // lands at 2 whatever its place in the list.
                        ModLoadSub.boHeaderArray[fileNum] = ClassExtension.DeepCopy(selectedColumns);
                    }
                    else
                    {
                        // An empty query leaves a null header for that file so later indexes stay
                        // in step.
                        ModLoadSub.boHeaderArray[fileNum] = null;
                    }
                }
            }


        }

        catch (Exception exp)
        {
            ClassExtension.ErrorDealing(exp);
        }

    }

    //---------------------------------------------------------------/

    // Get data from SQL query
    // Returns an array of rows
    // Row(0) contains array of table column names
    // Rows 1 to n contain data
    // Returns Nothing on failure or if no records were selected
    // String[][] String[Row].String[Column]
    public static String[][] GetQueryResult(String SQLStr)
    {
        // Builds a table where rows 0 and 1 both hold the column names and data starts at row 2,
        // with a RecordKey column first when the query lacks one.
        nint hstmt = 0;
        String strSQL = SQLStr;
        int colNum = 0;
        int rc;
        System.Text.StringBuilder szColLabel;
        nint pfDesc = 0;
        nint pcbValue;
        short pcbColLabel = 0;
        String[][] returnTable = null;

        //Columns name temp array
        String[] columnName;
        //dimension again
        String[] tempColumnName;
        int AddRecordKeyFlag;
        // Query temp array
        System.Collections.Generic.List<String[]> tableWork = new System.Collections.Generic.List<String[]>();

        String[] rowWork;

        //Row(0) column name, Row(1) contains array of column types, data starts in Row(2)
        short seqNo;
        //totaling the column
        int read_size = 10000;
        // The read size is 10000 chars unless the max-length box is checked and its value is
        // larger; a box that is empty or not a whole number keeps 10000.
        if (System.Windows.Forms.CheckState.Checked == frmODBC.DefInstance.chkSettingMaxLength.CheckState &&
            ClassExtension.DTWStringToInt(frmODBC.DefInstance.txtMaxLength.Text, 0) > read_size)
        {
            read_size = ClassExtension.DTWStringToInt(frmODBC.DefInstance.txtMaxLength.Text, 0);
        }
        // This buffer holds read_size chars; it is used for labels and replaced for each data
        // value.
        szColLabel = new System.Text.StringBuilder(read_size);

        // Get handle to SQL statement
        rc = SQLAllocStmt(hdbc, ref hstmt);
        if (rc != SQL_SUCCESS)
        {
            ClassExtension.ErrorDealing(" Can not get SQL handler");
            return null;
        }

        // Set SQL statement: the SQLStr is from frmWizard.tvwSelectFiles.Items(i).Tag

        strSQL = SQLStr;


        // Execute SQL statement
        rc = SQLExecDirect(hstmt, strSQL, SQL_NTS);
        if (rc != SQL_SUCCESS)
        {
            ClassExtension.ErrorDealing("SQL statement execute error");
            return null;
        }
        // Review column attributes to see if RecordKey is there ...
        rc = SQLNumResultCols(hstmt, ref colNum);

        // Get column name only (assuming SQL "AS" naming syntax would put the desired column name there) to setup column types array

        // No columns found
        if (colNum < 1)
        {
            return null;
        }

        columnName = new String[colNum];
        // Get name of columns

        for (int i = 0; i <= colNum - 1; i++)
        {
            rc = SQLColAttributesString(hstmt, i + 1, SQL_COLUMN_LABEL, szColLabel, 255, ref pcbColLabel, ref pfDesc);
            // Unlike QueryAttributes, the label is trimmed but not cut to the reported length.
            columnName[i] = szColLabel.ToString().Trim();
        }

        if (!String.Equals(columnName[0], "recordkey", StringComparison.CurrentCultureIgnoreCase))
        {
            // insert a recordkey column here from the first columnName
            AddRecordKeyFlag = 0;
            tempColumnName = new String[colNum + 1];

            for (int i = 0; i <= colNum - 1; i++)
            {
                tempColumnName[i + 1] = columnName[i];
            }
            tempColumnName[0] = "RecordKey";

            columnName = new String[colNum + 1]; // redim the columnName
            for (int z = 0; z <= colNum; z++)
            {
                columnName[z] = tempColumnName[z];
            }

        }
        else
        {
            // 1 means the query already gives RecordKey first and rows are kept as fetched; 0
            // means a key must be built for each row.
            AddRecordKeyFlag = 1;
        }


        //Loop Start:
        seqNo = 2;

        // Same bound as above, worked out again before the fetch loop.
        read_size = 10000;
        if (System.Windows.Forms.CheckState.Checked == frmODBC.DefInstance.chkSettingMaxLength.CheckState &&
            ClassExtension.DTWStringToInt(frmODBC.DefInstance.txtMaxLength.Text, 0) > read_size)
        {
            read_size = ClassExtension.DTWStringToInt(frmODBC.DefInstance.txtMaxLength.Text, 0);
        }
        // Rows are read while the fetch succeeds; after it, any code but SQL_NO_DATA_FOUND is a
        // failed read.
        while ((rc = SQLFetch(hstmt)) == SQL_SUCCESS || rc == SQL_SUCCESS_WITH_INFO)
        {
            szColLabel = new System.Text.StringBuilder(read_size);
            rowWork = new String[colNum];

            for (int i = 0; i < colNum; i++)
            {
                szColLabel = new System.Text.StringBuilder(read_size);
                // Values are read as text; one longer than the buffer is cut to its size.
                rc = SQLGetData(hstmt, (short)(i + 1), SQL_C_CHAR, szColLabel, szColLabel.Capacity, out pcbValue);
                rowWork[i] = szColLabel.ToString().Trim();
            }

            if (AddRecordKeyFlag == 0)
            {

                //---Start to modify the userkey generated to DTW
                //recordkey,userkey
                String[] DTWRecordKey = new String[colNum + 1];
                for (int i = 0; i < colNum; i++)
                {
                    DTWRecordKey[i + 1] = rowWork[i];
                }
                //Modify if Record Key have 2 columns needed

                if (ModMain.cs.getKeysNum() == 2)
                {
                    //Put the Se(0) as New Recordkey Combined by userkey + "*" + seq
                    DTWRecordKey[0] = DTWRecordKey[1] + "*" + DTWRecordKey[2] + "*" + DTWRecordKey[3];

                }
                else if (ModMain.cs.getKeysNum() == 1)
                {
                    // With one key column the key joins the first two fetched values; e.g. A1 and
                    // 10 give A1*10.
                    DTWRecordKey[0] = DTWRecordKey[1] + "*" + DTWRecordKey[2];
                }
                else
                {
                    //Put the Sec. (1) as New Recordkey
                    DTWRecordKey[0] = DTWRecordKey[1];
                }
                ModLoadSub.iRecordKeyTemplateFlag = 0;
                rowWork = new String[colNum + 1];

                for (int i = 0; i <= colNum; i++)
                {
                    rowWork[i] = DTWRecordKey[i];
                }

            }
            tableWork.Add(rowWork);


            // seqNo is counted but never written into a row.
            seqNo = (short)(seqNo + 1);

        }
        if (rc != SQL_NO_DATA_FOUND)
        {
            ClassExtension.ErrorDealing("SQL fetch error");
            return null;
        }

        //  Start to insert table column name into the list
        returnTable = new String[tableWork.Count + 2][]; //Row(0) column name, Row(1) contains array of column types
        returnTable[0] = ClassExtension.DeepCopy(columnName);
        // Row 1 is meant for column types but here is another copy of the names.
        returnTable[1] = ClassExtension.DeepCopy(columnName);

        for (int i = 0; i < tableWork.Count; i++)
        {
            returnTable[i + 2] = tableWork[i];
        }


        // Deallocate statement
        rc = SQLFreeStmt(hstmt, SQL_DROP);
        return returnTable;

    }

    //---------------------------------------------------------------/

    // Load BO from SAP,  Assumes config document has been set for ODBC datasource in Transfer node
    // Returns true on success
    public static bool LoadFromODBC(ref XmlDocument config)
    {
        String query;
        XmlNode dataNode = null;
        int i;
        short n = 1;

        String[][] currentResult;
        Boolean bResult;
        try
        {

            if (!frmODBC.DefInstance.loaded)
            {
                //open ODBC data source
                Load();
            }
            // The array is one element shorter when config holds a query for the node at index 2
            // of boTreeNodeArray.
            if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]).Count > 0)
            {
                // The size comes from the fourth child of the root element, so the config must
                // keep that node order.
                ModLoadSub.itemLineArray = new String[config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes.Count + 1][][];
            }
            else
            {
                ModLoadSub.itemLineArray = new String[config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes.Count + 2][][];
            }

            // Set to null once, before the loop, so a node with no usable query gets a copy of the
            // previous node's result.
            currentResult = null;



            // Starts at 1 and uses i + 1, so index 0 and 1 of boTreeNodeArray are never read as
            // nodes.
            for (i = 1; i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1) - 1; i++)
            {

                //if config file have fill the query string


                if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]).Count > 0)
                {
                    dataNode = config.SelectSingleNode("Transfer/FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]);
                    // Trim never gives null, so every node found here goes on to run its query,
                    // even an empty one.
                    if (dataNode != null && dataNode.InnerText.Trim() != null)
                    {
                        query = dataNode.InnerText;

                        if (query != null)
                        {
                            currentResult = GetQueryResult(query);

                        }
                    }

                    ModLoadSub.itemLineArray[n] = ClassExtension.DeepCopy(currentResult);
                    // As the file loader does, the level is marked loaded, so CreateErrorFiles
                    // writes its error file.
                    ModLoadSub.iSelectedNode[i - 1] = 1;

                    // n only advances for nodes that have a config entry, so itemLineArray is
                    // filled with no gaps.
                    n = (short)(n + 1);
                }

            }

            bResult = true;

        }

        catch (Exception exep)
        {
            ClassExtension.ErrorDealing(exep);
            int errCode_Renamed = Information.Err().Number;

            // A fixed tab-separated code and text is stored for LogProcess to write.
            ModLoadSub.errMsg = "65171" + '\t' + '\t' + "LoadFromODBC Error";

            ModLoadSub.LogProcess(ModCommon.C_STATUS_EXTRACTOR);

            bResult = false;

        }

        return bResult;
    }
}
}

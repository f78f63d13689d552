/*
 * Holds shared constants and two folder-browsing helpers. Most constants are codes, status values
 * and XPath strings, and C_CONFIG_TEMPLATE is the empty XML skeleton whose elements those C_*
 * paths address. BrowseCallbackProc is a shell browse-dialog callback that works through
 * SendMessage and SHGetPathFromIDList and reads m_CurrentDirectory. BrowseForFolder uses the
 * managed FolderBrowserDialog instead. Both methods catch every exception, pass it to ErrorDealing
 * and return a neutral value (0 or an empty path) rather than throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace DTW {

internal static partial class ModCommon
{
    /// <summary>
    /// Base of the window-message range for private messages. BFFM_SETSTATUSTEXT is WM_USER + 100 =
    /// 1124 = 0x464, and BFFM_SETSELECTION is WM_USER + 102 = 1126 = 0x466.
    /// </summary>
    private const short WM_USER = 1024;
    /// <summary>
    /// Notification codes the shell passes as uMsg to BrowseCallbackProc: 1 once the dialog has
    /// been created, 2 each time the selection changes.
    /// </summary>
    private const short BFFM_INITIALIZED = 1;
    private const short BFFM_SELCHANGED = 2;
    private const int BFFM_SETSTATUSTEXT = 0x464;
    private const int BFFM_SETSELECTION = 0x466;
    /// <summary>
    /// BIF_STATUSTEXT is the browse-info flag that makes the dialog show the status line that
    /// BFFM_SETSTATUSTEXT writes into.
    /// </summary>
    private const int BIF_STATUSTEXT = 4;
    private const short BIF_DONTGOBELOWDOMAIN = 2;
    public const short ZEROITEMFILE = 0;
    public const short ONEITEMFILE = 1;
    public const short TWOITEMFILES = 2;
    public const short FOURITEMFILES = 4;
    public const short ONEKEY = 1;
    public const short TWOKEY = 2;
    public const short THREEKEY = 3;
    /// <summary>
    /// Zero-based starting offsets, so the third position is index 2 and the fourth is index 3.
    /// </summary>
    public const short FROM1ST = 0;
    public const short FROM3RD = 2;
    public const short FROM4TH = 3;
    public const string CITEM = "I";
    public const string CITEM1 = "I1";
    public const string CITEM2 = "I2";
    public const string CITEM3 = "I3";
    public const string CITEM4 = "I4";
    public const string CITEM5 = "I5";
    public const string CHEADER = "H";
    public const string Structure_Renamed = "structure";
    public const string field = "field";
    public const string apimetafile = "apimeta.data";
    /// <summary>
    /// Log positions run 0 to 3. Among the result codes, SUCCESS is 1, FAIL is -1 and BOTH is 0, so
    /// BOTH shares its value with CURRENTLOG.
    /// </summary>
    public const short CURRENTLOG = 0;
    public const short DIRECTLOG = 1;
    public const short PREVIOUSLOG = 2;
    public const short NEXTLOG = 3;
    public const short SUCCESS = 1;
    public const short FAIL = -1;
    public const short BOTH = 0;
    /// <summary>
    /// Folder name with a leading and a trailing backslash, so it fits between a base directory and
    /// a file name without extra separators.
    /// </summary>
    public const string C_SUBDIR_ERROR = @"\error files\";
    public const string C_PREFIX_USERFIELD = "U_";
    /// <summary>
    /// Six consecutive status codes. The hex values continue the decimal run: 0x16 = 22, 0x17 = 23,
    /// 0x18 = 24 and 0x19 = 25.
    /// </summary>
    public const short C_STATUS_EXTRACTOR = 20;
    public const short C_STATUS_MAPCOLLECTION = 21;
    public const short C_STATUS_COMPOSE = 0x16;
    public const short C_STATUS_MAPXSLT = 0x17;
    public const short C_STATUS_SET = 0x18;
    public const short C_STATUS_FAILSET = 0x19;
    /// <summary>
    /// Add and update outcomes are signed: positive for success (1 add, 2 update) and the matching
    /// negative value for failure. A sign test therefore separates success from failure, and the
    /// absolute value gives the operation.
    /// </summary>
    public const short C_FAILADD = -1;
    public const short C_FAILUPDATE = -2;
    public const short C_ADD = 1;
    public const short C_UPDATE = 2;
    /// <summary>
    /// Run modes are 1 add, 2 update and 3 both. Each test mode is its plain mode plus 3; for
    /// example, C_TEST_MIX_MODE = 3 + 3 = 6.
    /// </summary>
    public const short C_ADD_MODE = 1;
    public const short C_UPDATE_MODE = 2;
    public const short C_MIX_MODE = 3;
    public const short C_TEST_ADD_MODE = 4;
    public const short C_TEST_UPDATE_MODE = 5;
    public const short C_TEST_MIX_MODE = 6;
    /// <summary>
    /// Strings of equal form that differ only in their leading digit, 1 through 8.
    /// </summary>
    public const string SBO_ASSETS = "100000000000000";
    public const string SBO_LIABILITIES = "200000000000000";
    public const string SBO_EQUITY = "300000000000000";
    public const string SBO_REVENUES = "400000000000000";
    public const string SBO_COST_OF_SALES = "500000000000000";
    public const string SBO_EXPENSES = "600000000000000";
    public const string SBO_FINANCING = "700000000000000";
    public const string SBO_OTHER_REVENUES_AND_EXPENSES = "800000000000000";
    /// <summary>
    /// Empty configuration skeleton. Every C_* path below names an element that exists in it; for
    /// example, C_LOGIN_DBUSER reaches Transfer/Logon/DBUser. A new setting needs both an element
    /// here and a matching path constant, or lookups by that path find nothing in a fresh
    /// configuration.
    /// </summary>
    public const string C_CONFIG_TEMPLATE = "<Transfer><Logon><UserName/><Password/><Company/><Server/><UserAuthentication/><Language/><LicenseServer/><ChooseDB/><DBType/><DBUser/><SybasePort/><DBPassword/></Logon><ObjectCode/><FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes/><Files/></FileExtractor><Map><Fields/></Map><Run><Import/><Rollback/><MaxError/><Update/><TestRun/><AddAllItems/><LineData/><DataType/><MultiThread/><ThreadNum/></Run></Transfer>";
    public const string C_OBJECTCODE = "Transfer/ObjectCode";
    private const string C_LOGIN = "Transfer/Logon";
    public const string C_LOGIN_USERNAME = "Transfer/Logon/UserName";
    public const string C_LOGIN_PASSWORD = "Transfer/Logon/Password";
    public const string C_LOGIN_COMPANY = "Transfer/Logon/Company";
    public const string C_LOGIN_SERVER = "Transfer/Logon/Server";
    public const string C_LOGIN_USERAUTHENTICATION = "Transfer/Logon/UserAuthentication";
    public const string C_LOGIN_LANGUAGE = "Transfer/Logon/Language";
    public const string C_LOGIN_LICENSESERVER = "Transfer/Logon/LicenseServer";
    public const string C_LOGIN_DBTYPE = "Transfer/Logon/DBType";
    public const string C_LOGIN_DBUSER = "Transfer/Logon/DBUser";
    public const string C_LOGIN_SYBASEPORT = "Transfer/Logon/SybasePort";
    public const string C_LOGIN_DBPASSWORD = "Transfer/Logon/DBPassword";
    public const string C_LOGIN_CHOOSEDB = "Transfer/Logon/ChooseDB";
    public const string C_FILEEXTRACTOR = "Transfer/FileExtractor";
    public const string C_FILEEXTRACTOR_FILES = "Transfer/FileExtractor/Files";
    public const string C_FILEEXTRACTOR_FILESTYPES = "Transfer/FileExtractor/FilesTypes";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXID = "Transfer/FileExtractor/Extorlogin/ExID";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXPW = "Transfer/FileExtractor/Extorlogin/ExPW";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXDSN = "Transfer/FileExtractor/Extorlogin/ExDSN";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXDB = "Transfer/FileExtractor/Extorlogin/ExDB";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXHANA = "Transfer/FileExtractor/Extorlogin/ExbHANA";
    public const string C_FILEEXTRACTOR_EXTORLOGIN_EXSSL = "Transfer/FileExtractor/Extorlogin/ExbSSL";
    public const string C_MAP = "Transfer/Map";
    public const string C_MAP_Fields = "Transfer/Map/Fields";
    public const string C_RUN = "Transfer/Run";
    public const string C_RUN_IMPORT = "Transfer/Run/Import";
    public const string C_RUN_UPDATE = "Transfer/Run/Update";
    public const string C_RUN_TESTRUN = "Transfer/Run/TestRun";
    public const string C_RUN_ROLLBACK = "Transfer/Run/Rollback";
    public const string C_RUN_MAXERROR = "Transfer/Run/MaxError";
    public const string C_RUN_ADDALLITEMS = "Transfer/Run/AddAllItems";
    public const string C_RUN_LINEDATA = "Transfer/Run/LineData";
    public const string C_RUN_DATATYPE = "Transfer/Run/DataType";
    public const string C_RUN_MULTI_THREAD = "Transfer/Run/MultiThread";
    public const string C_RUN_THREAD_NUM = "Transfer/Run/ThreadNum";
    public const string C_RECORDKEY = "RecordKey";
    public const string C_CURRENCYRATE = "BoBridge";
    public const string C_TRANSTAB = " [Conversion Values]";
    public const string C_LEAVE_BLANK = " [Leave it Blank]";

    /// <summary>
    /// ANSI SendMessage. The string lParam is marshaled as a null-terminated ANSI copy for the
    /// duration of the call.
    /// </summary>
    [DllImport("user32 ", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SendMessageA")]
    private static extern int SendMessage(int hwnd, int wMsg, int wParam, string lParam);
    [DllImport("shell32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SHBrowseForFolder")]
    private static extern int SHBrowseForFolder(ref BrowseInfo lpbi);
    // Argument of SHBrowseForFolder, which nothing calls; its fields are not read or set here.
    public struct BrowseInfo { }
    /// <summary>
    /// Converts the item-list pointer the shell passes as lp into a file-system path in the buffer.
    /// It returns nonzero on success, which the callback tests as 1.
    /// </summary>
    [DllImport("shell32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SHGetPathFromIDList")]
    private static extern int SHGetPathFromIDList(int pidList, string lpBuffer);
    /// <summary>
    /// Directory the browse dialog selects when it opens (BFFM_INITIALIZED); empty until assigned.
    /// </summary>
    private static string m_CurrentDirectory = string.Empty;

    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="lstrcatA")]
    private static extern int lstrcat(string lpString1, string lpString2);
    /// <summary>
    /// Shape of a shell browse callback: window handle, message, message parameter and caller data,
    /// returning an int. BrowseCallbackProc matches this signature.
    /// </summary>
    public delegate int BrowseCallbackProcDelegate(int hwnd, int uMsg, int lp, int pData);

    public enum DataType
    {
        SetupData,
        MasterData,
        TransactionData
    }
    public enum optionLineData
    {
        opKeep,
        opReplace
    }
    #region "Methods"
    /// <summary>
    /// Handles the shell browse dialog's notifications. Any other uMsg passes through the switch
    /// untouched. The method returns 0 in every case, including after an exception.
    /// </summary>
    public static int BrowseCallbackProc(int hwnd, int uMsg, int lp, int pData)
    {
        try 
        {
            int lpIDList;
            string pszPath = null;
            switch (uMsg)
            {
                case BFFM_INITIALIZED:
                    // A wParam of 1 tells the dialog that lParam is a path string rather than an
                    // item list, so m_CurrentDirectory becomes the initial selection.
                    SendMessage(hwnd, BFFM_SETSELECTION, 1, m_CurrentDirectory);
                    break;

                case BFFM_SELCHANGED:
                    // Passes a buffer of MAX_PATH (260) spaces, since SHGetPathFromIDList expects
                    // room for a full path.
                    pszPath = Strings.Space(ModApi.MAX_PATH);
                    lpIDList = SHGetPathFromIDList(lp, pszPath);
                    // Only a successful conversion updates the status text. Selections that have
                    // no file-system path return 0 and leave the previous text in place.
                    if (lpIDList == 1)
                    {
                        SendMessage(hwnd, BFFM_SETSTATUSTEXT, 0, pszPath);
                    }
                    break;

            }
        }
        catch (Exception exc) 
        {
            // The exception goes to ErrorDealing and the callback still returns 0, so no exception
            // propagates out of a method the shell calls.
            exc.ErrorDealing();
        }
        return 0;
    }

    /// <summary>
    /// Returns the same delegate it was given; the ref parameter is not reassigned.
    /// </summary>
    private static BrowseCallbackProcDelegate GetAddressofFunction(ref BrowseCallbackProcDelegate @add)
    {
        return @add;
    }
    #endregion
    #region "Method Util"
    /// <summary>
    /// Shows a modal FolderBrowserDialog titled with Title and returns its SelectedPath. If the
    /// user cancels, the new dialog's SelectedPath is still empty, so the caller gets an empty
    /// string.
    /// </summary>
    public static string BrowseForFolder(Form owner, string Title = "Select a directory", string StartDir = "")
    {
        FolderBrowserDialog tFolderBrowserDialog;
        string cBrowseForFolder;
        try 
        {
            tFolderBrowserDialog = new FolderBrowserDialog();
            tFolderBrowserDialog.Description = Title;
            tFolderBrowserDialog.ShowNewFolderButton = true;
            tFolderBrowserDialog.ShowDialog();
            cBrowseForFolder = tFolderBrowserDialog.SelectedPath;
            return cBrowseForFolder;
        }
        catch (Exception exc) 
        {
            // On any exception the error goes to ErrorDealing and the method returns an empty
            // string, the same value a Cancel produces.
            exc.ErrorDealing();
            cBrowseForFolder = string.Empty;
        }
        return cBrowseForFolder;
    }
    #endregion
}
}

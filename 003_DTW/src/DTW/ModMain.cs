/*
 * Holds the program's shared state, its start-up path and a set of general helpers for dialogs,
 * files, window placement and Win32 lookups. Main either opens the main window or, when given one
 * command-line argument, hands it to RunFromConfig, which loads a saved run XML, logs on through
 * loingtoB1, sets the shared object, data type and thread settings, imports through
 * ModLoadSub.LoadObject3 and turns the result into an exit code. The static fields here (the
 * company object, the config document, the structure object and the run-mode flags) are
 * process-wide state read and written by the main window, the wizard and the loader. Defining
 * TRACE keeps the Trace.WriteLine call in Log4Debug compiled in, since Trace methods are
 * conditional on that symbol.
 */
#define TRACE

using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DTW.Properties;
using Microsoft.VisualBasic;
using VB6 = Microsoft.VisualBasic.Compatibility.VB6;

namespace DTW
{
    internal static class ModMain
    {
        /// <summary>
        /// Registry application name and section names; the Run%1 file-name patterns carry a %1
        /// slot for the run number, and the twelve-zero format pads such a number to twelve digits.
        /// </summary>
        public const string C_REG_APPL = "SAP DXWB B1";
        public const string C_REG_SECT_LOGIN = "Login";
        public const string C_REG_SECT_WIZARD = "LoadingWizard";
        public const string C_DIR_SUBDIR_LOG = "\\log";
        public const string C_FILENAME_ERRORFILE = "Run%1_FailedRecords";
        public const string C_FILENAME_LOGFILE = "Run%1_Log.txt";
        public const string C_FILENAME_NUMFILE = "DXWB_lognum.num";
        public const string C_FILENAME_NUMBER_FORMAT = "000000000000";
        /// <summary>
        /// ShowWindow command values passed as nShowCmd to ShellExecute: 1 normal, 3 maximized, 6
        /// minimized.
        /// </summary>
        public const short SW_MAXIMIZE = 3;
        public const short SW_MINIMIZE = 6;
        public const short SW_NORMAL = 1;

        /// <summary>
        /// Shared company connection and company service, assigned at logon and used by the loader
        /// code.
        /// </summary>
        public static SAPbobsCOM.Company vCmp;
        public static SAPbobsCOM.CompanyService oCmpSrv;
        /// <summary>
        /// Current run configuration; RunFromConfig replaces it with the loaded file, so any code
        /// reading it afterwards sees the saved run.
        /// </summary>
        public static XmlDocument config;
        public static clsAPIVersion apiVer;
        public static clsSBOStructure cs;
        public static dynamic vBP;
        public static int iWizardFlag;
        public static int iTemplateFlag;
        public static int errcode;
        public static string errMsg;
        public static clsSBOStructure csService = null;
        public static bool retcode = false;
        public static int logID = 0;

        private static int m_versionOfAPI;
        private static ModCommon.DataType _DataType;
        /// <summary>
        /// Defaults describe an interactive run: normal mode, not silent, single-threaded, with 4
        /// threads as the fallback count if a saved run gives no usable number.
        /// </summary>
        private static RunMode m_mode = RunMode.NormalMode;
        private static bool m_bRunSilently = false;
        private static bool _IsMultiThread = false;
        private static int _threadCount = 4;
        private static bool _bEnableLog4Debug = false;
        private static bool _IsMultiThreadFlagCheck = false;

        public enum RunMode : int
        {
            NormalMode = 0,
            ConfigCmdMode = 1,
            DirectCmdMode = 2,
        }

        [DllImport("shell32.dll", EntryPoint = "ShellExecuteA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        [DllImport("advapi32.dll", EntryPoint = "GetUserNameA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetUserName(StringBuilder lpBuffer, ref int nSize);

        [DllImport("winmm.dll", EntryPoint = "timeGetTime", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int timeGetTime();

        [DllImport("kernel32", EntryPoint = "GetComputerNameA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetComputerName(StringBuilder lpBuffer, ref int nSize);

        public static RunMode DTWRunMode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        public static bool IsRunSilently
        {
            get { return m_bRunSilently; }
            set { m_bRunSilently = value; }
        }

        public static ModCommon.DataType RunDataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        public static bool IsMultiThread
        {
            get { return _IsMultiThread; }
            set { _IsMultiThread = value; }
        }

        /// <summary>
        /// Read by RunFromConfig as the default when the saved run has no thread-count node or its
        /// text does not convert.
        /// </summary>
        public static int ThreadCount
        {
            get { return _threadCount; }
            set { _threadCount = value; }
        }

        public static bool EnableLog4Debug
        {
            get { return _bEnableLog4Debug; }
            set { _bEnableLog4Debug = value; }
        }

        public static bool IsMultiThreadFlagCheck
        {
            get { return _IsMultiThreadFlagCheck; }
            set { _IsMultiThreadFlagCheck = value; }
        }

        [STAThread]
        public static void Main()
        {
            // Both objects are created before any branch, so the command-line path and the window
            // path start with the same API-version helper and an empty config.
            apiVer = new clsAPIVersion();
            config = new XmlDocument();
            Application.SetCompatibleTextRenderingDefault(false);
            // DTW.exe <run configuration>: the saved run is imported without the main window.
            string[] args = Environment.GetCommandLineArgs();
            // GetCommandLineArgs puts the executable path at index 0, so index 1 is the first real
            // argument; further arguments are not read.
            if (args.Length > 1)
            {
                // Exit ends the process with RunFromConfig's 0 or 1, so the main window's message
                // loop is never started on this path.
                Environment.Exit(RunFromConfig(args[1]));
            }
            Application.Run(MDIMain.DefInstance);
        }

        /// <summary>
        /// Runs a saved run configuration (the XML the wizard's CreatConfig5 builds and saves)
        /// silently: logs on from its Logon, readies its object as the main window and the wizard
        /// do, and imports it through LoadObject3. Returns 0 when every record went in, else 1.
        /// </summary>
        public static int RunFromConfig(string configFile)
        {
            // Mode and silence are set before anything else so that the logon and load code that
            // checks them already sees a silent command run.
            DTWRunMode = RunMode.ConfigCmdMode;
            IsRunSilently = true;
            config = new XmlDocument();
            config.Load(configFile);
            // A failed logon, or a missing Logon node caught inside loingtoB1, stops the run with
            // exit code 1 before any object is touched.
            if (!loingtoB1(ref config))
            {
                return 1;
            }
            MDIMain.DefInstance.AfterLogon();
            // an ODBC source logs on with the saved run's Extorlogin
            MDIMain.DefInstance.iSR = 1;
            // The data type falls back to 0 when the node text does not convert; a missing
            // DataType node throws here instead.
            RunDataType = (ModCommon.DataType)DTW.ClassExtension.DTWStringToInt(config.SelectSingleNode("Transfer/Run/DataType").InnerText, 0);
            vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;
            // field types are looked up for the wizard's object (frmWizard's load sets this)
            modAPImetaMaintain.iTemplateCategory = 4;
            // Selects the business object named by ObjectCode on the shared structure object; the
            // iTemplateCategory value above has to be in place before this call.
            cs.setCurrBO2(config.SelectSingleNode("Transfer/ObjectCode").InnerText);
            // the saved run's choice of threads, as CreatConfig5 wrote it from these settings
            IsMultiThread = config.SelectSingleNode(ModCommon.C_RUN_MULTI_THREAD) != null && DTW.ClassExtension.convertStrToBool(config.SelectSingleNode(ModCommon.C_RUN_MULTI_THREAD).InnerText);
            ThreadCount = DTW.ClassExtension.DTWStringToInt(config.SelectSingleNode(ModCommon.C_RUN_THREAD_NUM)?.InnerText, ThreadCount);
            MultiThreadHandler.Instance.Config = config;
            // the threads report to the main window; its handle brings their reports to this thread
            IntPtr mainWindow = MDIMain.DefInstance.Handle;
            bool loaded = ModLoadSub.LoadObject3(ref config);
            // a multi-threaded run goes on in its threads until the main window has written it up
            while (MultiThreadHandler.Instance.IsJobRunning)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // && binds tighter than ?:, so the result is 0 only when the load returned true and
            // the add and update failure counts sum to zero; for example one failed add gives 1.
            return loaded && ModLoadSub.logSt.AddFaiCnt + ModLoadSub.logSt.UpdFaiCnt == 0 ? 0 : 1;
        }

        /// <summary>
        /// Looks up a message ID in MSGINFO.BIN and opens help on the topic found; an empty ID does
        /// nothing, and an ID not found passes a null topic to the help menu.
        /// </summary>
        public static void ReadMsgInfo(ref string strMessageID)
        {
            try
            {
                // Each record is read as 236 bytes and decoded as UTF-16, giving 118 characters;
                // the ID is compared from the third character for its own length.
                byte[] record = new byte[236];
                string helpTopic = null;
                int position = 0;
                if (!string.IsNullOrEmpty(strMessageID))
                {
                    // File number 1 is used directly rather than from FreeFile, so this call
                    // depends on that number not being open elsewhere at the time.
                    FileSystem.FileOpen(1, Application.StartupPath + "/MSGINFO.BIN", OpenMode.Binary, OpenAccess.Read, OpenShare.Default, -1);
                    while (!FileSystem.EOF(1))
                    {
                        FileSystem.FileGet(1, ref record[0], -1L);
                        if (Strings.Mid(System.Text.Encoding.Unicode.GetString(record), 3, Strings.Len(strMessageID)) == strMessageID)
                        {
                            // From character 11 the scan moves forward until two adjacent
                            // characters are both ASCII letters or digits, and the 32 characters
                            // starting there become the help topic.
                            position = 11;
                            while (!(IsAlphaNumeric(Strings.Mid(System.Text.Encoding.Unicode.GetString(record), position, 1)) & IsAlphaNumeric(Strings.Mid(System.Text.Encoding.Unicode.GetString(record), position + 1, 1))))
                            {
                                position = position + 1;
                                if (position > 236)
                                {
                                    break;
                                }
                            }
                            helpTopic = Strings.Mid(System.Text.Encoding.Unicode.GetString(record), position, 32);
                            break;
                        }
                    }
                    FileSystem.FileClose(1);
                    MDIMain.DefInstance.mnuSBOHelpContents(ref helpTopic);
                }
            }
            catch (Exception ex)
            {
                DTW.ClassExtension.ErrorDealing(ex);
            }
        }

        /// <summary>
        /// True for ASCII digits 0-9 or, after lower-casing, a-z; for example "B" becomes "b" with
        /// code 98 and counts, while "_" with code 95 does not.
        /// </summary>
        public static bool IsAlphaNumeric(string strChar)
        {
            bool result = false;
            if ((Strings.Asc(strChar) >= 48 & Strings.Asc(strChar) <= 57) | (Strings.Asc(Strings.LCase(strChar)) >= 97 & Strings.Asc(Strings.LCase(strChar)) <= 122))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the Logon section of a run configuration and logs on through the login form's
        /// logonToB1, returning its result. Every node except Language is required: a missing one
        /// throws inside the try, is reported through ErrorDealing, and gives false.
        /// </summary>
        public static bool loingtoB1(ref XmlDocument config)
        {
            bool result = false;
            string userName = string.Empty;
            string password = string.Empty;
            string company = string.Empty;
            string server = string.Empty;
            bool useTrusted = false;
            string licenseServer = string.Empty;
            string dbType = string.Empty;
            string dbUser = string.Empty;
            string dbPassword = string.Empty;
            try
            {
                userName = config.SelectSingleNode("Transfer/Logon/UserName").InnerText;
                // Both passwords go through modXMLHelper.decode before use, so the file holds them
                // in the form that decode expects, not as typed.
                password = modXMLHelper.decode(config.SelectSingleNode("Transfer/Logon/Password").InnerText);
                company = config.SelectSingleNode("Transfer/Logon/Company").InnerText;
                server = config.SelectSingleNode("Transfer/Logon/Server").InnerText;
                useTrusted = DTW.ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Logon/UserAuthentication").InnerText);
                if (config.SelectSingleNode("Transfer/Logon/Language") != null)
                {
                    string language = config.SelectSingleNode("Transfer/Logon/Language").InnerText;
                }
                licenseServer = config.SelectSingleNode("Transfer/Logon/LicenseServer").InnerText;
                dbType = config.SelectSingleNode("Transfer/Logon/DBType").InnerText;
                dbUser = config.SelectSingleNode("Transfer/Logon/DBUser").InnerText;
                string sybasePort = config.SelectSingleNode("Transfer/Logon/SybasePort").InnerText;
                dbPassword = modXMLHelper.decode(config.SelectSingleNode("Transfer/Logon/DBPassword").InnerText);
                DTW.ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Logon/ChooseDB").InnerText);
                // Passes server, company, user, password, trusted flag, license server and the
                // database type, user and password; the port, language and ChooseDB values read
                // above are not passed on.
                if (frmLogin.DefInstance.logonToB1(server, company, userName, password, useTrusted, licenseServer, dbType, dbUser, dbPassword))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                DTW.ClassExtension.ErrorDealing(ex);
                return result;
            }
        }

        /// <summary>
        /// Clears only TextBoxes that sit directly in the form's Controls collection; text boxes
        /// inside panels or group boxes keep their text.
        /// </summary>
        public static void clearForm(ref Form frm)
        {
            for (int index = 0; index <= frm.Controls.Count - 1; index++)
            {
                if (frm.Controls[index] is TextBox)
                {
                    frm.Controls[index].Text = "";
                }
            }
        }

        /// <summary>
        /// Centres the form on the primary screen by halving the leftover space; for a
        /// 1920-pixel-wide screen and an 800-pixel form, left is (1920 - 800) / 2 = 560, the twip
        /// conversions cancelling out apart from rounding.
        /// </summary>
        public static void centerForm(Form frm)
        {
            System.Drawing.Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
            int left = (int)VB6.Support.TwipsToPixelsX((VB6.Support.PixelsToTwipsX(screenBounds.Width) - VB6.Support.PixelsToTwipsX(frm.Width)) / 2d);
            System.Drawing.Rectangle screenBoundsY = Screen.PrimaryScreen.Bounds;
            // BoundsSpecified.Location makes SetBounds move the form only, so the zero width and
            // height passed are ignored.
            frm.SetBounds(left, (int)VB6.Support.TwipsToPixelsY((VB6.Support.PixelsToTwipsY(screenBoundsY.Height) - VB6.Support.PixelsToTwipsY(frm.Height)) / 2d), 0, 0, BoundsSpecified.Location);
        }

        /// <summary>
        /// Places the form centred over the parent: a parent at left 100 and 1000 wide with a
        /// 400-wide form gives 100 + (1000 - 400) / 2 = 400, and the same holds vertically.
        /// </summary>
        public static void centerFormToParent(ref Form frm, ref Form parent)
        {
            frm.SetBounds(
                (int)VB6.Support.TwipsToPixelsX(VB6.Support.PixelsToTwipsX(parent.Left) + (VB6.Support.PixelsToTwipsX(parent.Width) - VB6.Support.PixelsToTwipsX(frm.Width)) / 2d),
                (int)VB6.Support.TwipsToPixelsY(VB6.Support.PixelsToTwipsY(parent.Top) + (VB6.Support.PixelsToTwipsY(parent.Height) - VB6.Support.PixelsToTwipsY(frm.Height)) / 2d),
                0, 0, BoundsSpecified.Location);
        }

        /// <summary>
        /// Busy-waits for TimeToWait milliseconds of GetTickCount time while pumping messages, so
        /// the UI stays responsive; it keeps a CPU busy for the whole wait and always returns null.
        /// </summary>
        public static object wait(int TimeToWait)
        {
            int endTick = ModApi.GetTickCount() + TimeToWait;
            while (ModApi.GetTickCount() <= endTick)
            {
                Application.DoEvents();
            }
            return null;
        }

        /// <summary>
        /// Returns the logged-on user's name from GetUserName, or null when the call reports
        /// failure.
        /// </summary>
        public static string userName()
        {
            string result = null;
            StringBuilder buffer = new StringBuilder(512);
            int length = buffer.Capacity;
            // The buffer length is passed by reference, and the name is marshalled back into the
            // buffer, ending at the first NUL.
            if (GetUserName(buffer, ref length) != 0)
            {
                result = buffer.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the machine name from GetComputerName, or null on failure.
        /// </summary>
        public static string computerName
        {
            get
            {
                string result = null;
                StringBuilder buffer = new StringBuilder(512);
                int length = buffer.Capacity;
                if (GetComputerName(buffer, ref length) != 0)
                {
                    // On success the length holds the name's length without the terminating NUL.
                    result = Strings.Left(buffer.ToString(), length);
                }
                return result;
            }
        }

        /// <summary>
        /// Holds 0 until versionOfAPI has been called, since that method is what sets the backing
        /// field.
        /// </summary>
        public static int apiVersion
        {
            get { return m_versionOfAPI; }
        }

        /// <summary>
        /// Returns the names matching filespec in a one-based array: index 0 stays null, so three
        /// matches give a length-4 array and no match gives a length-1 array.
        /// </summary>
        public static string[] getFiles(ref string filespec, FileAttribute Attributes = FileAttribute.Normal)
        {
            string[] files = new string[51];
            int count = 0;
            // Dir with a pattern starts a search and Dir with no arguments returns the next match,
            // ending with an empty string; the array grows by 50 slots whenever the count passes
            // its upper bound.
            string entry = FileSystem.Dir(filespec, Attributes);
            while (Strings.Len(entry) != 0)
            {
                count = count + 1;
                if (count > Information.UBound(files, 1))
                {
                    Array.Resize(ref files, count + 50 + 1);
                }
                files[count] = entry;
                entry = FileSystem.Dir();
            }
            // The final resize trims the spare slots so the upper bound equals the number of names
            // found.
            Array.Resize(ref files, count + 1);
            return files;
        }

        /// <summary>
        /// Returns the whole file as a string. Opening in Input mode first makes a missing file
        /// fail before the binary open; that handle is closed and the file reopened in Binary mode
        /// to read it.
        /// </summary>
        public static string readTextFileContent(ref string fileName)
        {
            string content = null;
            int fileNumber = 0;
            bool isOpen = false;
            try
            {
                fileNumber = FileSystem.FreeFile();
                FileSystem.FileOpen(fileNumber, fileName, OpenMode.Input, OpenAccess.Default, OpenShare.Default, -1);
                isOpen = true;
                FileSystem.FileClose(fileNumber);
                FileSystem.FileOpen(fileNumber, fileName, OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
                // Reads LOF characters, so the whole file content is returned; for example, a
                // 1000-byte file yields 1000 characters.
                content = FileSystem.InputString(fileNumber, (int)FileSystem.LOF(fileNumber));
                FileSystem.FileClose(fileNumber);
                return content;
            }
            catch (Exception ex)
            {
                DTW.ClassExtension.ErrorDealing(ex);
                // The file is closed only if the first open succeeded; afterwards a nonzero Err
                // number is raised again, and otherwise the null content is returned.
                if (isOpen)
                {
                    FileSystem.FileClose(fileNumber);
                }
                if (Information.Err().Number != 0)
                {
                    Information.Err().Raise(Information.Err().Number, null, null, null, null);
                }
                return content;
            }
        }

        /// <summary>
        /// Replaces every double quote (Chr 34) with a space (Chr 32) and trims the ends, so
        /// "\"abc\"" becomes "abc"; the swap keeps the length, so the loop bound stays valid. The
        /// caller's string is changed too, since it is passed by ref.
        /// </summary>
        public static string offQuoted(ref string stream)
        {
            int length = Strings.Len(stream);
            for (int index = 1; index <= length; index++)
            {
                if (Strings.Mid(stream, index, 1) == Strings.Chr(34).ToString())
                {
                    stream = Strings.Left(stream, index - 1) + Strings.Chr(32).ToString() + Strings.Mid(stream, index + 1);
                }
            }
            return Strings.Trim(stream);
        }

        /// <summary>
        /// Sets the dialog's filter and title for the requested file type, shows it with fileName
        /// preselected, and returns false on Cancel and true otherwise; the chosen path is left in
        /// cd.FileName for the caller.
        /// </summary>
        public static bool loadTextControl(FileDialog cd, string fileName, string fileType, bool save = false)
        {
            bool result = false;
            try
            {
                cd.FileName = null;
                // The three resource-string types are checked before the fixed keys in the switch;
                // the first and third both give a .csv filter.
                if (fileType == Resources.str30062)
                {
                    cd.Filter = Resources.str30030 + "|*.csv";
                    cd.FilterIndex = 1;
                    cd.Title = Resources.str30032;
                }
                else if (fileType == Resources.str30063)
                {
                    cd.Filter = Resources.str30031 + "|*.txt";
                    cd.FilterIndex = 1;
                    cd.Title = Resources.str30032;
                }
                else if (fileType == Resources.str30064)
                {
                    cd.Filter = Resources.str30030 + "|*.csv";
                    cd.FilterIndex = 1;
                    cd.Title = Resources.str30032;
                }
                else
                {
                    switch (fileType)
                    {
                        case "APIFILE":
                            cd.Filter = "APIMETA File|*.data";
                            cd.FilterIndex = 1;
                            cd.Title = Resources.str30032;
                            break;
                        case "XLT":
                            cd.Filter = "Excel Template|*.xlt";
                            cd.FilterIndex = 1;
                            cd.Title = "Save Template";
                            break;
                        case "XML":
                            cd.Filter = "*.xml|*.xml";
                            cd.FilterIndex = 1;
                            cd.Title = Resources.str30032;
                            break;
                        case "XSL":
                            cd.Filter = "*.xsl|*.xsl";
                            cd.FilterIndex = 1;
                            cd.Title = Resources.str30032;
                            break;
                        case "xmlORtxt":
                            cd.Filter = "Input File(*.xml;*.txt)|*.*";
                            cd.FilterIndex = 1;
                            cd.Title = Resources.str30032;
                            break;
                        // Any unknown type falls back to the .csv filter and also sets the
                        // wizard's file-format box, so this branch touches the wizard form as a
                        // side effect.
                        default:
                            cd.Filter = Resources.str30030 + "|*.csv";
                            cd.FilterIndex = 1;
                            frmWizard.DefInstance.cboFileFormat.Text = Resources.str30062;
                            break;
                    }
                }
                cd.FileName = fileName;
                if (cd.ShowDialog() == DialogResult.Cancel)
                {
                    return result;
                }
                if (cd.FileName == null)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                DTW.ClassExtension.ErrorDealing(ex);
                return result;
            }
        }

        /// <summary>
        /// Drives a late-bound common-dialog object and splits the returned FileName on NUL
        /// characters into Filenames; it returns true in every case that reaches the end.
        /// </summary>
        public static bool selectMultipleFiles(ref object cd, ref string filter_Renamed, ref string[] Filenames)
        {
            dynamic dialog = cd;
            dialog.Filter = "All files (*.*)|*.*|" + filter_Renamed;
            dialog.FilterIndex = 1;
            dialog.DialogTitle = Resources.str30033;
            dialog.MaxFileSize = 10240;
            dialog.FileName = "";
            dialog.CancelError = true;
            dialog.ShowOpen();
            Filenames = Strings.Split(dialog.FileName, "\0");
            return true;
        }

        /// <summary>
        /// Maps a language name to a BoSuppLangs value by comparing ALang, ignoring case, with each
        /// enum name from its fourth character on, so a name such as "ln_English" would match
        /// "ENGLISH". Empty input or no match gives 3.
        /// </summary>
        public static int Language(string ALang)
        {
            Type langType = typeof(SAPbobsCOM.BoSuppLangs);
            Array values = langType.GetEnumValues();
            int result = 3;
            if (string.IsNullOrEmpty(ALang))
            {
                return result;
            }
            for (int index = 0; index < values.Length; index++)
            {
                string name = langType.GetEnumName(values.GetValue(index));
                if (name.Length > 3 && name.Substring(3).ToUpper() == ALang.ToUpper())
                {
                    result = (int)values.GetValue(index);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps only the exact upper-case codes "EN" to 3 and "DE" to 2; any other code, including
        /// lower case, gives 0.
        /// </summary>
        public static int GetLanguage(ref string lang)
        {
            int result = 0;
            switch (lang)
            {
                case "EN":
                    result = 3;
                    break;
                case "DE":
                    result = 2;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Removes the element at Index by shifting later ones left and shrinking the array by one:
        /// [a, b, c] with Index 1 becomes [a, c]. The caller's array reference is replaced too,
        /// since arr is passed by ref.
        /// </summary>
        public static object[] deleteArrayItem(ref object[] arr, ref int Index)
        {
            for (int index = Index; index <= Information.UBound(arr, 1) - 1; index++)
            {
                arr[index] = arr[index + 1];
            }
            arr[Information.UBound(arr, 1)] = null;
            Array.Resize(ref arr, Information.UBound(arr, 1));
            return arr;
        }

        /// <summary>
        /// Removes the dots from the API version string and parses its first two characters, so an
        /// input like "1.23" becomes "123" and gives 12; non-numeric text gives 0. The value is
        /// cached for the apiVersion property.
        /// </summary>
        public static int versionOfAPI()
        {
            string version = apiVer.apiVersion();
            version = Strings.Trim(Strings.Replace(version, ".", "", 1, -1, CompareMethod.Binary));
            int result = DTW.ClassExtension.DTWStringToInt(Strings.Left(version, 2), 0);
            m_versionOfAPI = result;
            return result;
        }

        /// <summary>
        /// Checks that the API DLL exists at the path apiVer reports, showing a three-line message
        /// and returning false when it does not.
        /// </summary>
        public static bool hasAPIDllFile()
        {
            string dllPath = apiVer.DiApiPath();
            if (!ModLoadSub.fileExists(dllPath))
            {
                string message = Resources.str60204 + "\r\n" + Resources.str60205 + "\r\n" + Resources.str60206;
                DTW.ClassExtension.ErrorDealing(message, Resources.str21437, MessageBoxIcon.None);
                return false;
            }
            return true;
        }

        public static string getPathLogFiles()
        {
            // The log folder is the "log" subfolder of the application's start-up directory.
            return Application.StartupPath + C_DIR_SUBDIR_LOG;
        }

        /// <summary>
        /// True only when the item stored under key is null.
        /// </summary>
        public static bool isItemContentEmpty(ref Collection col, ref string key)
        {
            object item = col[key];
            if (item == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for a null array or one with no elements.
        /// </summary>
        public static bool isEmptyArray(object[] pArray)
        {
            if (pArray == null)
            {
                return true;
            }
            return pArray.Length <= 0;
        }

        /// <summary>
        /// Writes to the Trace listeners only while EnableLog4Debug is on.
        /// </summary>
        public static void Log4Debug(string Info)
        {
            if (EnableLog4Debug)
            {
                System.Diagnostics.Trace.WriteLine(Info);
            }
        }
    }
}

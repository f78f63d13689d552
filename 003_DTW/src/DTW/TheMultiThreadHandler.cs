/*
 * Runs a multi-threaded import of business objects into SAP Business One through a single shared
 * handler that the UI and the worker threads both call. OnPrepareJob resets the counters, reads
 * the job settings from the XML config, creates the workers and blocks until each has finished its
 * login attempt; Run then starts their work loops. Workers pull record indices from
 * GetCurProceedIndex, build payloads with GetNextXML and report each outcome to OnOneRecordFinish,
 * which counts results, writes the sub-log and raises progress events. OnJobFinished writes the
 * summary into the progress dialog, builds error files and closes the wizard. Two static locks
 * guard the shared index and the counters.
 */
using System.Xml;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using VB6 = Microsoft.VisualBasic.Compatibility.VB6.Support;

namespace DTW
{
    class MultiThreadHandler
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor leaves that property as
        /// the only way to get a handler.
        /// </summary>
        static MultiThreadHandler m_instance;

        /// <summary>
        /// Must be set before OnPrepareJob or loginToB1 run; each WorkThread also receives it by
        /// reference.
        /// </summary>
        XmlDocument m_config = null;

        ImportMode m_importMode;
        /// <summary>
        /// When true, OnOneRecordFinish skips the maximum-error cutoff, so every record is
        /// attempted however many fail.
        /// </summary>
        bool m_isOption2Checked = false;
        public event EventHandler<ProgressEventArgs> SetProgressEvent;

        public static MultiThreadHandler Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new MultiThreadHandler();
                }
                return m_instance;
            }
        }

        private MultiThreadHandler()
        {
        }

        /// <summary>
        /// Filled by reference by prepareHeader in OnPrepareJob, together with start, then passed
        /// unchanged to SetObjectProperty5 for every record.
        /// </summary>
        string lheaderStr = System.String.Empty;
        string rheaderStr = System.String.Empty;

        /// <summary>
        /// All the counters are reset in OnPrepareJob and changed only under logLock in
        /// OnOneRecordFinish; TotalRecordCount is set in Run.
        /// </summary>
        int progressRecordCount = 0;
        int TotalRecordCount = 0;
        int errorCount = 0;
        int AddSucCnt = 0;
        int UpdSucCnt = 0;
        int AddErrCnt = 0;
        int UpdErrCnt = 0;
        /// <summary>
        /// Set once by OnJobFinished so that a second call returns early; IsJobRunning also reads
        /// it.
        /// </summary>
        bool bJobFinishedCalled = false;

        int start;
        bool addAllItems;
        bool import;
        bool update;
        int fileType = 0;
        int threadNum;
        /// <summary>
        /// Error count at which OnOneRecordFinish stops handing out further records, unless
        /// IsOption2Checked is set.
        /// </summary>
        int maxerr;
        clsLog m_logSt;
        string m_logNum;
        string ObjectName = System.String.Empty;
        string MaxErrMsg = System.String.Empty;
        /// <summary>
        /// Replaced by a new collection on every OnPrepareJob; stays null until the first job,
        /// which keeps IsJobRunning false.
        /// </summary>
        WorkThreadCollection m_threads;

        #region 属性

        public XmlDocument Config
        {
            get
            {
                return m_config;
            }
            set
            {
                m_config = value;
            }
        }

        public ImportMode CurImportMode
        {
            get
            {
                return m_importMode;
            }
        }

        public bool IsOption2Checked
        {
            get
            {
                return m_isOption2Checked;
            }
            set
            {
                m_isOption2Checked = value;
            }
        }

        // From OnPrepareJob until OnJobFinished has written the run up.
        public bool IsJobRunning
        {
            get
            {
                return m_threads != null && !bJobFinishedCalled;
            }
        }

        #endregion 属性


        // init headers, create multi LoginThread which will automatically login as call init_thread function
        public void OnPrepareJob()
        {
            //initialise some variables.
            m_Index = 2;
            // These resets, with the m_Index reset above, let a second job on the same singleton
            // start from zero rather than from the previous run's totals.
            progressRecordCount = 0;
            TotalRecordCount = 0;
            AddSucCnt = 0;
            UpdSucCnt = 0;
            AddErrCnt = 0;
            UpdErrCnt = 0;
            errorCount = 0;

            modFileExtractor.prepareHeader(ref lheaderStr, ref rheaderStr, ref start);

            // No try block guards these reads, so a missing config node throws out of OnPrepareJob
            // before any worker is created.
            fileType = m_config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText.DTWStringToInt();
            import = m_config.SelectSingleNode("Transfer/Run/Import").InnerText.convertStrToBool();
            update = m_config.SelectSingleNode("Transfer/Run/Update").InnerText.convertStrToBool();
            threadNum = m_config.SelectSingleNode("Transfer/Run/ThreadNum").InnerText.DTWStringToInt();
            ObjectName = m_config.SelectSingleNode("Transfer/ObjectCode").InnerText;
            // The error limit is read from ModMain.config rather than from m_config.
            maxerr = ModMain.config.SelectSingleNode("Transfer/Run/MaxError").InnerText.DTWStringToInt();
            // Puts the limit into the resource text in place of its ??? marker, for use in the
            // sub-log when the limit is reached.
            MaxErrMsg = Properties.Resources.str30108.Replace("???", maxerr.ToString());
            // Import and Update both true gives addAndupdate, Update alone gives update, and every
            // other case, including neither being set, falls back to add.
            if (update && import)
            {
                m_importMode = ImportMode.addAndupdate;
            }
            else if (update)
            {
                m_importMode = ImportMode.update;
            }
            else
            {
                m_importMode = ImportMode.add;
            }

            addAllItems = this.m_config.SelectSingleNode("Transfer/Run/AddAllItems").InnerText.convertStrToBool();

            // Cleared before the new collection is assigned, so IsJobRunning becomes true once
            // m_threads is set.
            bJobFinishedCalled = false;
            m_threads = new WorkThreadCollection();
            for (int i = 0; i < threadNum; i++)
            {
                m_threads.Add(new WorkThread(i, ref m_config));
            }

            for (int i = 0; i < threadNum; i++)
            {
                // The same handler is removed in OnJobFinished; delegates built from the same
                // target and method compare equal, so the removal matches this subscription.
                m_threads[i].ThreadNotifyEvent += new EventHandler<ThreadNotifyEventArgs>(MDIMain.DefInstance.Instance_ThreadNotifyEvent);

                // Init runs on its own thread, so the logins run in parallel; the wait loop below
                // is what makes OnPrepareJob return only after they end.
                System.Threading.ThreadStart ts = new System.Threading.ThreadStart(m_threads[i].Init);
                System.Threading.Thread th = new System.Threading.Thread(ts);
                th.Name = "loginThread" + m_threads[i].WorkID;
                th.Start();
            }

            // Blocks the caller until every worker reports Init_OK or
            // Init_Maximum_login_Attempt_Exceed. A worker whose login gave up still counts, so
            // this returns even when some logins failed. With no workers it returns at once.
            while (!m_threads.AllInited())
            {
                System.Threading.Thread.Sleep(100);
            }

            log("all login finished");
        }

        // Starts the threads that were initialised above
        public void Run()
        {

            // Record indices run from 2 up to the upper bound, so an upper bound of 11 gives
            // indices 2 to 11 and a TotalRecordCount of 10.
            TotalRecordCount = Information.UBound((Array)ModLoadSub.itemLineArray[1], 1) - 1;

            // Run returns as soon as the threads are started and does not wait for them; it
            // depends on OnPrepareJob having filled m_threads and threadNum.
            for (int i = 0; i < threadNum; i++)
            {
                System.Threading.ThreadStart ts = new System.Threading.ThreadStart(m_threads[i].doWork);
                System.Threading.Thread th = new System.Threading.Thread(ts);
                th.Name = "WorkThread" + m_threads[i].WorkID;
                th.Start();
            }
        }

        // This function creates the actual xml string required for the BOMultiple
        public string GetNextXML(int status, int index, int[] Pointer)
        {
            // Any status other than 1 or 2 returns an empty string.
            string xmlString = string.Empty;
            if (status == 1)
            {
                // Status 1, which OnOneRecordFinish counts as an add, passes true; status 2,
                // counted as an update, passes false.
                xmlString = modFileExtractor.SetObjectProperty5(index, Pointer, lheaderStr, rheaderStr, start, true, addAllItems,m_config);
            }
            else if (status == 2)
            {
                xmlString = modFileExtractor.SetObjectProperty5(index, Pointer, lheaderStr, rheaderStr, start, false, addAllItems, m_config);
            }

            return xmlString;
        }

        //get current index
        public int GetCurProceedIndex()
        {
            // Gives each worker a distinct record index. For example, with an upper bound of 4,
            // successive calls return 2, 3 and 4, and every later call returns -1.
            lock (IndexLock)
            {
                if (m_Index > Information.UBound((Array)ModLoadSub.itemLineArray[1], 1))
                {
                    return -1;
                }
                else
                {
                    // Post-increment: the caller gets the current index and the next caller gets
                    // the one after it.
                    return m_Index++;
                }
            }

        }
        
        #region 可能导致进度条问题的代码段

        // This is called once a record is added or updated or failed to do either. this is used for progress bar
        //指定的record完成了add或者update,可以更新进度条了
        public void OnOneRecordFinish(int nIndex, int status, bool bScueeces, string msg)
        {
            // logLock serialises counting, sub-log writes and progress events across all workers,
            // so the counts stay consistent with progressRecordCount.
            lock (logLock)
            {
                // A failure with any status raises errorCount, but only statuses 1 and 2 also go
                // to the add or update counters.
                if (!bScueeces)
                {
                    this.errorCount++;
                }
                if (status == 1)
                {
                    if (bScueeces)
                    {
                        this.AddSucCnt++;
                    }
                    else
                    {
                        this.AddErrCnt++;
                    }
                }
                else
                {
                    // A successful record with a status other than 1 or 2 is counted only in
                    // progressRecordCount.
                    if (status == 2)
                    {
                        if (bScueeces)
                        {
                            this.UpdSucCnt++;
                        }
                        else
                        {
                            this.UpdErrCnt++;
                        }
                    }
                }

                bool HitMaxerr = false;
                // Compared with >=, so with maxerr at 0 the limit already holds on the first
                // finished record, whatever its outcome. Once reached it stays reached, because
                // errorCount never falls.
                if (!IsOption2Checked && this.errorCount >= maxerr)
                {
                    // IndexLock is taken inside logLock; in this class GetCurProceedIndex takes
                    // IndexLock alone, so these two locks are only ever nested in this order.
                    lock (IndexLock)
                    {
                        // Moving the index past the upper bound makes every later
                        // GetCurProceedIndex call return -1, so workers stop drawing records.
                        // Indices already handed out still finish and report here.
                        this.m_Index = Information.UBound((Array)ModLoadSub.itemLineArray[1], 1) + 1;
                    }
                    HitMaxerr = true;
                }

                // m_logSt and m_logNum come from SetLogManger, which has to run before the first
                // record finishes.
                m_logSt.CreateSublog(m_logNum, msg, bScueeces, ObjectName, nIndex, HitMaxerr, MaxErrMsg);
                this.progressRecordCount++;

                // Processed records minus successes: after 10 records with 6 add and 1 update
                // successes, FValue is 3.
                int FValue = this.progressRecordCount - this.AddSucCnt - this.UpdSucCnt;
                //正在执行"Run"这个thread
                if (dlgProgress.DefInstance.InvokeRequired)
                {
                    // Raised only when the caller is not on the progress dialog's UI thread; the
                    // event carries processed count, total and FValue, in that order.
                    this.SetProgressEvent(this, new ProgressEventArgs(this.progressRecordCount, this.TotalRecordCount, FValue));
                }
            }
        }
        #endregion 可能导致进度条问题的代码段

        // This is called once everything has been one i.e. all records have been added or update of have been failed, and set to error folder
        public void OnJobFinished()
        {

            // Guards against a second call: only the first caller updates the UI, builds error
            // files and writes the summary.
            if (!bJobFinishedCalled)
            {
                bJobFinishedCalled = true;
            }
            else
            {
                return;
            }

            dlgProgress.DefInstance.lblHeading.Text = "Import Process Finish";
            dlgProgress.DefInstance.cmdCancelProgress.Visible = false;
            dlgProgress.DefInstance.cmdFinishProgress.Text = "Finish";
            dlgProgress.DefInstance.cmdFinishProgress.Enabled = true;
            dlgProgress.DefInstance.cmdFinishProgress.Visible = true;
            // Add and update modes show one pair of result labels, so the dialog is shorter;
            // addAndupdate shows both pairs and needs the taller layout.
            if (m_importMode == ImportMode.add)
            {
                dlgProgress.DefInstance.Height = (int)VB6.TwipsToPixelsY(3550);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB6.TwipsToPixelsY(2750);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB6.TwipsToPixelsY(2750);
                dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
            }
            else if (m_importMode == ImportMode.update)
            {
                dlgProgress.DefInstance.Height = (int)VB6.TwipsToPixelsY(3550);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB6.TwipsToPixelsY(2750);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB6.TwipsToPixelsY(2750);
                // In update-only mode the update labels take the places of the unused add labels.
                dlgProgress.DefInstance.lblUpdateSuc.Top = dlgProgress.DefInstance.lblAddSuc.Top;
                dlgProgress.DefInstance.lblUpdateFail.Top = dlgProgress.DefInstance.lblAddFail.Top;
                dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
            }
            else
            {
                dlgProgress.DefInstance.Height = (int)VB6.TwipsToPixelsY(4050);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB6.TwipsToPixelsY(3240);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB6.TwipsToPixelsY(3240);
                dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
            }
            // Error files are built before the summary is logged, which passes
            // ModLoadSub.errorFile.
            HandleErrorFile();
            //Filling the data in summary form
            ModLoadSub.LogResultForLoadObject(m_logNum, TotalRecordCount, AddSucCnt, AddErrCnt, UpdSucCnt, UpdErrCnt, ModLoadSub.errorFile);

            if (!frmWizard.DefInstance.IsDisposed)
            {
                frmWizard.DefInstance.HandleFinishStepUI(true);
                frmWizard.DefInstance.Close();
            }
            // Removes the handlers added in OnPrepareJob so the finished workers no longer call
            // into the main window.
            for (int i = 0; i < m_threads.Count; i++)
            {
                m_threads[i].ThreadNotifyEvent -= new EventHandler<ThreadNotifyEventArgs>(MDIMain.DefInstance.Instance_ThreadNotifyEvent);
            }

        }

        //判断是否全部线程都执行完毕
        public bool IsAllThreadFinished()
        {
            // Also true when the collection is empty.
            return this.m_threads.AllFinished();
        }

        /// <summary>
        /// Static, so the same locks serve the single instance for every job.
        /// </summary>
        private static readonly object IndexLock = new object();
        private static readonly object logLock = new object();
        int m_Index = 2;

        /// <summary>
        /// Binds the log object and log number that OnOneRecordFinish and HandleErrorFile use.
        /// </summary>
        public void SetLogManger(clsLog logSt, string logNum)
        {
            m_logSt = logSt;
            m_logNum = logNum;
        }

        /// <summary>
        /// Builds one error file entry for each failed record index that the log object gathered;
        /// it returns at once when none failed or the list is null.
        /// </summary>
        private void HandleErrorFile()
        {
            //上传过程中无数据失败,直接返回
            if (m_logSt.ErrorRecordIndex == null || m_logSt.ErrorRecordIndex.Count == 0)
            {
                return;
            }
            //先释放之前生成的Error文件,否则会有数据条被插入
            ModLoadSub.errXmlStr = string.Empty;
            // errXmlStr is cleared above so that this run's entries are not added to output left
            // over from an earlier job.
            int iIndex=0;
            for (int j = 0; j < m_logSt.ErrorRecordIndex.Count; j++)
            {
                iIndex=m_logSt.ErrorRecordIndex[j];
                log("ThreadId:main | Handle error file: No." + iIndex);
                // Passed by reference, so CreateErrorFiles may change iIndex; the loop reads a
                // fresh value from the list on each pass.
                ModLoadSub.CreateErrorFiles(ref iIndex);
            }
        }

        #region 配置文件中的Logon信息

        // This is function to log into the B1
        //根据config.xml文件中Logon登录B1
        public bool loginToB1(ref Company aCompany)
        {
            // Reads the Logon settings from m_config and connects through logonToB1. Any
            // exception, such as a missing required node, is logged, and false is returned.
            bool success = false;
            string UserName = string.Empty;
            string Password = string.Empty;
            string Company = string.Empty;
            string Server = string.Empty;
            bool UserAuthentication = false;
            string Language = string.Empty;
            string LicenseServer = string.Empty;
            string DBType = string.Empty;
            string DBUser = string.Empty;
            string SybasePort = string.Empty;
            string DBPassword = string.Empty;
            bool ChooseDB = false;
            try
            {
                //Reading the config.xml file for login credentials
                UserName = m_config.SelectSingleNode("Transfer/Logon/UserName").InnerText;
                // Both passwords are stored encoded in the config and are passed through
                // modXMLHelper.decode before use.
                Password = modXMLHelper.decode(m_config.SelectSingleNode("Transfer/Logon/Password").InnerText);

                Company = m_config.SelectSingleNode("Transfer/Logon/Company").InnerText;
                Server = m_config.SelectSingleNode("Transfer/Logon/Server").InnerText;
                UserAuthentication = m_config.SelectSingleNode("Transfer/Logon/UserAuthentication").InnerText.convertStrToBool();
                // Language is optional; every other Logon node read here must exist, or the catch
                // below runs.
                if (m_config.SelectSingleNode("Transfer/Logon/Language") != null)
                {
                    Language = m_config.SelectSingleNode("Transfer/Logon/Language").InnerText;
                }
                LicenseServer = m_config.SelectSingleNode("Transfer/Logon/LicenseServer").InnerText;
                DBType = m_config.SelectSingleNode("Transfer/Logon/DBType").InnerText;
                DBUser = m_config.SelectSingleNode("Transfer/Logon/DBUser").InnerText;
                SybasePort = m_config.SelectSingleNode("Transfer/Logon/SybasePort").InnerText;
                DBPassword = modXMLHelper.decode(m_config.SelectSingleNode("Transfer/Logon/DBPassword").InnerText);
                ChooseDB = m_config.SelectSingleNode("Transfer/Logon/ChooseDB").InnerText.convertStrToBool();

                if (logonToB1(Server, Company, UserName, Password, UserAuthentication, LicenseServer,
                                    DBType, DBUser, DBPassword, ref aCompany))
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
                return success;
            }
            catch (Exception ex)
            {
                log(ex.Message);
                return success;
            }
        }

        // This is function to log into the B1, uses dis Dlls
        private bool logonToB1(string AServer, string ADatabase, string AUser, string APwd, bool ATrusted,
            string License, string ADBtype, string AtxDBUser, string AtxDBPwd, ref Company aCompany)
        {
            // Creates a new Company into the caller's reference whether or not the connect
            // succeeds, so on failure the caller still holds an unconnected object.
            bool functionReturnValue = false;
            int loginResult = 0;
            aCompany = new Company();
            aCompany.UseTrusted = ATrusted;             //Whether or not to use the current windows logged in user as a windows authentication
            aCompany.Server = AServer;                  //Server 
            aCompany.CompanyDB = ADatabase;             //DataBase (SAP company)
            aCompany.UserName = AUser;                  //Username
            aCompany.Password = APwd;                   //Password
            string Language = "English";
            // The language is always resolved from the fixed name English, whatever the config
            // holds.
            aCompany.language = (BoSuppLangs)ModMain.Language(Language);
            aCompany.LicenseServer = License;           //License server, usually port 30000
            aCompany.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
            aCompany.DbServerType = (BoDataServerTypes)ADBtype.DTWStringToInt();     //DataBase Server type
            // Database credentials are set only without trusted authentication; with trusted login
            // the current Windows user is used.
            if (ATrusted == false)           //This is the database username and password, not your login
            {
                aCompany.DbUserName = AtxDBUser;
                aCompany.DbPassword = AtxDBPwd;
            }
            // Connect returns 0 on success; any other value is treated as failure, and the reason
            // is read with GetLastError and logged.
            loginResult = aCompany.Connect();        //Code to connect to the company according to above mentioned parameter. Returns Success(0) if login can be done
            functionReturnValue = loginResult == 0;
            if (loginResult != 0)
            {
                int ec;
                string em;
                aCompany.GetLastError(out ec, out em);
                log(em);
            }
            // Set after connecting, whatever the result.
            aCompany.XMLAsString = true;

            return functionReturnValue;
        }
        #endregion 配置文件中的Logon信息



        #region MsgLog        

        public event EventHandler<logEventArgs> MsgReceived;

        /// <summary>
        /// Sends the message to any MsgReceived subscribers and always writes it to the debug log,
        /// even with no subscribers.
        /// </summary>
        public void log(string msg)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot leave a null to invoke.
            EventHandler<logEventArgs> handler = MsgReceived;
            if (handler != null)
            {
                handler(this, new logEventArgs(msg));
            }            
            ModMain.Log4Debug(msg);//如果出现错误，写入日志备查
        }

        #endregion MsgLog

    }

    public class logEventArgs : EventArgs
    {
        public logEventArgs(string message)
        {
            // The condition holds only for null, so an empty message is accepted and only null
            // throws.
            if (string.IsNullOrEmpty(message) && message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.Message = message;
        }

        public string Message { get; private set; }
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int A, int T, int F)
        {
            this.AValue = A;
            this.TValue = T;
            this.FValue = F;
        }

        public int AValue { get; private set; }
        public int TValue { get; private set; }
        public int FValue { get; private set; }
    }

    /// <summary>
    /// Holds the workers of one job; OnPrepareJob fills it and the handler polls it for login and
    /// finish state.
    /// </summary>
    public class WorkThreadCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// 增加一个WorkThread对象
        /// </summary>
        /// <param name="thread"></param>
        public void Add(WorkThread thread)
        {
            // Null is ignored, so Count can be lower than the number of Add calls.
            if (thread != null)
            {
                List.Add(thread);
            }
        }
        /// <summary>
        /// Disposes each worker, then empties the collection.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < Count; i++)
            {
                WorkThread thread = (WorkThread)List[i];
                thread.Dispose();
            }
            this.Clear();
        }
        /// <summary>
        /// 通过索引检索内部处理的WorkThread对象
        /// </summary>
        public WorkThread this[int index]
        {
            get
            {
                return (WorkThread)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        //判断Thread是否全部执行完毕
        public bool AllFinished()
        {
            // Counts the finished workers and compares with Count; with no workers, 0 equals 0 and
            // the result is true.
            int cnt = 0;
            for (int i = 0; i < this.List.Count; i++)
            {
                WorkThread th = (WorkThread)List[i];
                if (th.IsFinished)
                {
                    cnt++;
                }
            }
            return cnt == this.Count;
        }

        //判断Thread是否全部初始化完毕，若没有则不应该出来
        public bool AllInited()
        {

            int cnt = 0;
            for (int i = 0; i < this.List.Count; i++)
            {
                WorkThread th = (WorkThread)List[i];
                // A worker whose login attempts ran out counts as initialised, so a failed login
                // does not hold up OnPrepareJob.
                if (th.IsInited == InitStatus.Init_OK || th.IsInited == InitStatus.Init_Maximum_login_Attempt_Exceed)
                {
                    cnt++;
                }
            }
            return cnt == this.Count;
        }


    }
}

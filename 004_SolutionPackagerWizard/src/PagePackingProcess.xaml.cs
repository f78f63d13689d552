/*
 * Runs the packing step of the wizard. When the page loads it sizes an overall progress bar,
 * empties the ISV object lists if ISV items are excluded, and starts a worker thread that calls
 * the collector and zipper steps in a fixed order, stopping at the first one that returns false.
 * Progress events and the ISV database backup and encryption callbacks are passed to the UI thread
 * with Dispatcher.BeginInvoke(...).Wait(), where they move the main and detail bars and append
 * lines to the detail log. Success moves the bar to its maximum and navigates forward, failure
 * opens the wizard's failed page, and Stop or leaving the page aborts the worker held in
 * App.m_workThread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using PackagerLogic;
using SolutionPackagerWizard.Properties;

namespace SolutionPackagerWizard
{
    public partial class PagePackingProcess : Page, IPageValidator
    {
        /// <summary>
        /// Routes progress events from both this page's own DataCollector and the static
        /// PackageZipper event to one handler, so both feed the same overall bar. The detail log
        /// starts hidden, with the button offering to view it, and the per-item detail bar stays
        /// collapsed until the ISV database step shows it.
        /// </summary>
        public PagePackingProcess()
        {
            InitializeComponent();
            m_listDetail.Visibility = System.Windows.Visibility.Hidden;

            this.Title = Properties.Resources.PagePackingProcess_m_PageTitle;

            Loaded += new System.Windows.RoutedEventHandler(PagePackingProcess_Loaded);
            Unloaded += new System.Windows.RoutedEventHandler(PagePackingProcess_Unloaded);
            // Collector is an instance field, and field initializers run before the constructor
            // body, so it is already created here.
            Collector.GenerateProgress += new DataCollector.GenerateStep(m_DataCollector_GenerateProgress); ;
            PackagerLogic.PackageZipper.GenerateProgress += new PackageZipper.GenerateStep(m_DataCollector_GenerateProgress);

            m_btnDetail.Content = Properties.Resources.m_btnDetail_View;
            m_Progress_DetailStep.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// determine if the page is validated
        /// </summary>
        /// <returns>true if validated ,false if not</returns>
        public virtual bool IsValidate()
        {
            // Always accepts. This page's own Next and Back state is driven by SetProgressStep
            // instead.
            return true;
        }
        /// <summary>
        /// check if able to prepare the content for next page
        /// </summary>
        /// <returns>true if able to prepare, false if not</returns>
        public virtual bool Prepare()
        {
            // Always reports that the next page can be prepared; this page does no preparation of
            // its own.
            return true;
        }

        /// <summary>
        /// Leaving the page stops any packing still in progress, then re-enables both navigation
        /// buttons, which SetProgressStep disables while steps remain.
        /// </summary>
        void PagePackingProcess_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (App.m_workThread != null)
            {
                // Abort raises ThreadAbortException inside RunPack, so its finally block still
                // runs and takes the failure path.
                App.m_workThread.Abort();
                App.m_workThread = null;
            }
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        /// <summary>
        /// Runs each time the page is shown. It resets the bar and log and starts a new worker, so
        /// coming back to this page repacks from the start.
        /// </summary>
        void PagePackingProcess_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            m_ProgressInfo.Text = string.Empty;
            m_Progress.Value = 0.0;
            // Overall bar is measured in steps, not percent. Tables count twice (one pass per
            // GENERATETYPE table kind) and add-ons three times (ADDON, ZIP and one more pass), plus
            // UDO DLLs, scripts, ISV tables, blobs and six fixed steps. Example: 10 tables, 2
            // add-ons and all other counts 0 give 10+2+10+4+6 = 32 steps.
            m_Progress.Maximum = m_nMaxStep = Global.m_nB1TableCount + Global.m_nAddonCount + Global.m_nB1TableCount + Global.m_nAddonCount * 2 + Global.m_nUDODLLCount + Global.m_nUserScriptsCount
                + Global.m_nISVTableCount + Global.m_nBlobCount + 1 + 1 + 1 + 1 + 1 +1;

            // Step 0 is below m_nMaxStep, which is at least the six fixed steps when the counts
            // are not negative. So this call disables Next and Back until the worker reaches the
            // last step.
            SetProgressStep(0);

            m_listDetail.Clear();

            // When ISV items are excluded, every non-null list in Global.m_ISVObjListArray is
            // emptied rather than removed. Null slots are skipped.
            if (!Global.m_bPackageISVItems)
                for (int n = 0; n < Global.m_ISVObjListArray.Length; n++)
                    if (Global.m_ISVObjListArray[n] != null)
                        Global.m_ISVObjListArray[n].Clear();

            // The handle is kept in App.m_workThread so the Stop button and the Unloaded handler
            // can abort it. RunPack clears it again on exit.
            App.m_workThread = new Thread(RunPack);
            App.m_workThread.Start();

        }

        /// <summary>
        /// Runs on the worker thread. Each step's bool result is stored in bSucceed before it is
        /// tested, so the first step that returns false leaves through return with bSucceed false,
        /// and the finally block turns that into a failure report. Exceptions are logged and take
        /// the same path. UI changes go through Dispatcher.BeginInvoke followed by Wait, so the
        /// worker does not continue until the screen has been updated.
        /// </summary>
        void RunPack()
        {
            bool bSucceed = false;

            SAPB1.Addon.Logger.GetLogger().Write("PagePackingProcess:RunPack() -> Enter", TraceLevel.Info);

            try
            {
                // Splits the 0–100 ISV database detail bar between two phases. Backup progress
                // fills the first part and encryption fills the rest. The callbacks below capture
                // this variable, so they read the value it has when they run.
                double nFactor = 0;

                if ((bSucceed = Collector.GenerateTxtPack()) == false)
                    return;

                if ((bSucceed = Collector.GenerateAddonsPack()) == false)
                    return;

                if ((bSucceed = Collector.GenerateUDOExtPack()) == false)
                    return;

                if ((bSucceed = Collector.GenerateScript()) == false)
                    return;

                if ((bSucceed = Collector.CopyFileTableDataToPackPath()) == false)
                    return;

                if ((bSucceed = PackageZipper.PackAllExceptISVDB(App.m_strPackLocation)) == false)
                    return;

                // With 0.5, backup and encryption each take half of the detail bar, 0–50 and then
                // 50–100.
                nFactor = 0.5;

                // The database UI and callbacks are set up only when a database name is set.
                // PackageISVDB below is called either way.
                if (Global.m_isvDBInfo.Name != null)
                {
#region SetProgressInfo
                    { //new block for variable scope
                        {                       
                            // Resets and shows the detail bar and posts the ISVDB log line. Wait
                            // ensures this is done before the handlers below are attached.
                            DispatcherOperation op = this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new ThreadStart(() =>
                                    {
                                        try
                                        {
                                            this.m_Progress_DetailStep.Value = 0;
                                            this.m_Progress_DetailStep.Minimum = 0;
                                            this.m_Progress_DetailStep.Maximum = 100;
                                            this.m_Progress_DetailStep.Visibility = System.Windows.Visibility.Visible;

                                            this.SetProgressInfo(DataCollector.GENERATETYPE.ISVDB, Global.m_isvDBInfo.Name);
                                        }
                                        catch (Exception ex)
                                        {
                                            SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack->SetISVDBName:" + ex.Message, TraceLevel.Error);
                                            throw ex;
                                        }
                                    }));
                            op.Wait();

                        }
#endregion


                        // Each backup percentage is passed to the UI thread and waited for.
                        // Repeated calls carry the same name and detail text, so SetProgressInfo's
                        // duplicate check drops them and only the bar value changes.
                        PackageZipper.BackupISVDB += (p_sender, p_strDBName, p_nPercentage) => 
                        {
                            try
                            {
                                DispatcherOperation op = this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new ThreadStart(() =>
                                    {
                                        try
                                        {
                                            this.SetProgressInfo(DataCollector.GENERATETYPE.ISVDB, Global.m_isvDBInfo.Name,Properties.Resources.PagePackingProcess_BackingUpDB);
                                            // The cast truncates. With nFactor 0.5, 33 percent
                                            // gives 16.5, which is shown as 16.
                                            this.m_Progress_DetailStep.Value = (int)(nFactor * p_nPercentage);
                                        }
                                        catch (Exception ex)
                                        {
                                            SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack(InsideBackupISVDB):" + ex.Message, TraceLevel.Error);
                                            throw ex;
                                        }
                                    }));
                                op.Wait();
                            }
                            catch (Exception ex)
                            {
                                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack->BackupISVDB:" + ex.Message, TraceLevel.Error);
                                throw ex;
                            }
                        };
                        // Encryption progress continues the detail bar from where the backup phase
                        // stopped.
                        PackageZipper.EncryptingFile += (p_sender, p_strSourceFileName, p_nPercentage) => 
                        {
                            try
                            {
                                DispatcherOperation op = this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                        new ThreadStart(() =>
                                        {
                                            try
                                            {
                                                // With nFactor 0.5, 0 percent gives 0.5*0 + 50 = 50
                                                // and 100 percent gives 0.5*100 + 50 = 100.
                                                this.m_Progress_DetailStep.Value = (int)((1 - nFactor) * p_nPercentage + 100 * nFactor);
                                                this.SetProgressInfo(DataCollector.GENERATETYPE.ISVDB, Global.m_isvDBInfo.Name, Properties.Resources.PagePackingProcess_Packing);
                                            }
                                            catch (Exception ex)
                                            {
                                                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack(Inside EncryptingFile):" + ex.Message, TraceLevel.Error);
                                                throw ex;
                                            }
                                        }));
                                op.Wait();
                            }
                            catch (Exception ex)
                            {
                                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack->EncryptingFile:" + ex.Message, TraceLevel.Error);
                                throw ex;
                            }
                        };
                    } 
                }


                // Called whether or not a database name is set. The detail bar is collapsed right
                // after this returns true.
                if ((bSucceed = PackageZipper.PackageISVDB(App.m_strPackLocation)) == false)
                    return;

                { //new block for variable scope
#region HideChildProgressBar
                    // Collapses the detail bar again so the remaining steps show only the overall
                    // bar.
                    DispatcherOperation op = this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new ThreadStart(() =>
                        {
                            try
                            {                                
                                this.m_Progress_DetailStep.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            catch (Exception ex)
                            {
                                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack->HideISVDBProgressBar:" + ex.Message, TraceLevel.Error);
                                throw ex;
                            }
                        }));
                    op.Wait();
#endregion
                }

                if ((bSucceed = Global.m_GeneralInfo.CreateGeneralInfoXml()) == false)
                    return;

                // These two steps also update bSucceed, so if either fails, the finally block
                // takes the failure path.
                if ((bSucceed = PackagerLogic.PackageZipper.CreateSummaryXML("Summary.xml")) == false)
                    return;

                if ((bSucceed = PackagerLogic.PackageZipper.CreateZipFromFolder(
                        App.m_strPackLocation,
                        PackageZipper.TempFolderForPackage)) == false)
                    return;

                try
                {
                    // Posts the REMOVE line to the log. The temporary folder itself is emptied in
                    // the finally block.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new SetProgressInfoDelegate(SetProgressInfo), DataCollector.GENERATETYPE.REMOVE, "").Wait();
                }
                catch (Exception ex)
                {
                    SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack->BeginInvoke(SetProgressInfo):" + ex.Message, TraceLevel.Error);
                    throw ex;
                } 

            }
            catch (ThreadAbortException ex)
            {
                // Abort from Stop or Unloaded lands here. The finally block still runs, and the
                // runtime raises the exception again as the thread leaves this method, so the
                // return only ends the catch.
                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack:" + ex.Message, TraceLevel.Error);
                bSucceed = false;
                return;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and reported as a failure by the finally block.
                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack:" + ex.Message, TraceLevel.Error);
                bSucceed = false;
            }
            finally
            {
                // Runs on every exit, including the early returns. The temporary package folder is
                // emptied first, and then the UI is told the outcome.
                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackingProcess.RunPack: Finished", TraceLevel.Info);
                //clean pkg temp folde
                PackagerLogic.PackageZipper.EmptyFolder();

                // Failure sends -1, which makes SetProgressStep open the failed page. Success
                // first moves the bar to m_nMaxStep, which enables Next. It then posts DONE, which
                // reaches SetProgressInfo's default case and navigates to the next page.
                if (bSucceed == false)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new SetProgressStepDelegate(SetProgressStep),
                        -1).Wait();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new SetProgressStepDelegate(SetProgressStep),
                        m_nMaxStep).Wait();

                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new SetProgressInfoDelegate(SetProgressInfo), DataCollector.GENERATETYPE.DONE, "").Wait();
                }
                // Cleared last, so that after packing ends Stop and Unloaded find no thread to
                // abort.
                App.m_workThread = null;
            }

           
        }

        /// <summary>
        /// Both the collector and the zipper report a step index that restarts for each kind of
        /// work; this maps it onto the single overall scale. ADDON is shifted past the tables and ZIP
        /// past tables plus add-ons, so with 10 tables and 2 add-ons, ZIP step 1 lands on step 13.
        /// TXT and any unlisted kind are used unshifted.
        /// </summary>
        void m_DataCollector_GenerateProgress(int nStep, DataCollector.GENERATETYPE gType, string strParam)
        {
            switch (gType)
            {
                case DataCollector.GENERATETYPE.ADDON:
                    nStep += Global.m_nB1TableCount;
                    break;
                case DataCollector.GENERATETYPE.ZIP:
                    nStep += Global.m_nB1TableCount + Global.m_nAddonCount;
                    break;
                case DataCollector.GENERATETYPE.TXT:
                    break;
            }

            // The step is set before the message is posted. A new CurrentStep clears the cached
            // message fields, so the SetProgressInfo call that follows is not dropped as a repeat,
            // and its percentage uses the new step.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new SetProgressStepDelegate(SetProgressStep),
                nStep).Wait();

            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new SetProgressInfoDelegate(SetProgressInfo), gType, strParam).Wait();
        }

        /// <summary>
        /// These delegate types let SetProgressInfo and SetProgressStep be passed to
        /// Dispatcher.BeginInvoke with their arguments.
        /// </summary>
        public delegate void SetProgressInfoDelegate(DataCollector.GENERATETYPE gType, string strParam);
        /// <summary>
        /// Form for messages without detail text. A null detail also lets the percentage be
        /// appended to the status line.
        /// </summary>
        void SetProgressInfo(DataCollector.GENERATETYPE gType, string strParam)
        {
            SetProgressInfo(gType, strParam, null);
        }

        /// <summary>
        /// Reads back the cached type, parameter and detail that SetProgressInfo compares against.
        /// </summary>
        void GetCurrentProgressInfo(out DataCollector.GENERATETYPE tp, out string strInfp, out string strDetailInfo)
        {
            tp = m_generateType;
            strInfp = m_ProgressParam;
            strDetailInfo = m_ProgressDetailInfo;
        }
        /// <summary>
        /// Must run on the UI thread because it writes to the controls. It sets the status line and
        /// appends one line to the log, caching the message first so the next call can spot
        /// repeats.
        /// </summary>
        void SetProgressInfo(DataCollector.GENERATETYPE gType, string strParam, string strDetailInfo)
        {    
            // A message that matches the last one in type, parameter and detail is dropped, so
            // repeated callbacks within one step add no duplicate log lines.
            if (gType == m_generateType &&
                m_ProgressParam == strParam && m_ProgressDetailInfo == strDetailInfo)
                return;

            m_generateType = gType;
            m_ProgressParam = strParam;
            m_ProgressDetailInfo = strDetailInfo;

            try
            {
                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackkingProcess.SetProgressInfo->" + (strParam == null ? "(null)" : strParam), TraceLevel.Info);

                // Each listed type sets its status text and appends a tagged log line that names
                // the item in strParam. The log line is ended only after any detail text has been
                // added.
                switch (gType)
                {
                    case DataCollector.GENERATETYPE.XML:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_XML;
                        m_listDetail.AppendText(@"XML " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_Table + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.TXT:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_TXT;
                        m_listDetail.AppendText(@"TXT " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_Table + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.ADDON:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_AO;
                        m_listDetail.AppendText(@"BIN " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_Addon + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.ZIP:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_ZIP;
                        m_listDetail.AppendText(@"PAK " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_File + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.ISV:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_ISV;
                        m_listDetail.AppendText(@"ISV " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_ISV + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.ISVDB:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_ISVDB;
                        m_listDetail.AppendText(@"ExternalDB " + Properties.Resources.PagePackingProcess_Pack + " <== " + Properties.Resources.PagePackingProcess_ISVDB + " " + strParam);
                        break;
                    case DataCollector.GENERATETYPE.REMOVE:
                        m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Packing_ZIP;
                        m_listDetail.AppendText(Properties.Resources.PagePackingProcess_Remove);
                        break;
                    // Any type not listed above, such as DONE, is treated as the end of packing
                    // and moves the wizard to the next page.
                    default:
                        this.m_ProgressInfo.Text = Properties.Resources.PagePackingProcess_Done + @" " ;
                        m_listDetail.AppendText(Properties.Resources.PagepackingProcess_Finish);
                        App.Wizard.NavigateToNextPage(true);
                        break;
                }
                // A trailing "..." is cut off so the detail text can go before the "..." added
                // below. For example, a status "Packing..." with detail "X" becomes "Packing -
                // X...  ".
                if (m_ProgressInfo.Text.EndsWith("..."))
                    m_ProgressInfo.Text = m_ProgressInfo.Text.Substring(0, m_ProgressInfo.Text.Length - 3);
                if (strDetailInfo != null)
                {
                    m_ProgressInfo.Text += " - " + strDetailInfo;
                    m_listDetail.AppendText(" - " + strDetailInfo);
                }


                m_ProgressInfo.Text += @"...  ";
                m_listDetail.AppendText("\r\n");

                // Rounds to the nearest whole percent. Step 7 of 32 gives 21.875 + 0.5 = 22.375,
                // which truncates to 22. The two clamps keep the value at 100 at or past the last
                // step.
                int nPercentage = (int)((double)CurrentStep * 100 / m_nMaxStep + 0.5);
                if (CurrentStep >= m_nMaxStep)
                    nPercentage = 100;
                if (nPercentage > 100)
                    nPercentage = 100;

                // Only messages without detail show the percentage. The database phases show their
                // progress on the detail bar instead.
                if (strDetailInfo == null)
                    m_ProgressInfo.Text += nPercentage + @"%";
                m_listDetail.ScrollToEnd();
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write(@"PagePackkingProcess.SetProgressInfo:" + ex.Message + @"Stack=" + ex.StackTrace, TraceLevel.Error);
                throw ex;
            }
        }

        public delegate void SetProgressStepDelegate(int nStep);
        void SetProgressStep(int nStep)
        {
            // -1 is the failure signal from RunPack's finally block. It disables the bar, shows
            // the error text, allows Back and opens the failed page, leaving CurrentStep
            // unchanged.
            if (nStep == -1)
            {
              
                App.Wizard.IsBackEnabled = true;
                m_Progress.IsEnabled = false;
                m_ProgressInfo.Text = Properties.Resources.ErrorMessage;
 
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.COLLECT);
                return;
            }
            
            // Any other value becomes the current step. Reaching m_nMaxStep enables Next and
            // leaves Back as it was. A lower value locks both buttons while packing runs.
            this.CurrentStep = nStep;
            m_Progress.Value = CurrentStep;

            if (CurrentStep >= m_nMaxStep)
                App.Wizard.IsNextEnabled = true;
            else
            {
                App.Wizard.IsNextEnabled = false;
                App.Wizard.IsBackEnabled = false;
            }
        }


        public int CurrentStep
        {
            get
            {
                return m_nCurrentStep;
            }
            set
            {
                // Changing the step clears the cached message, so the first message of a new step
                // is shown even if its text matches the last step's. Setting the same step keeps
                // the cache.
                if (value != m_nCurrentStep)
                {
                    m_nCurrentStep = value;
                    m_ProgressDetailInfo = null;
                    m_ProgressParam = "";
                    m_generateType = DataCollector.GENERATETYPE.NOTDEFINED;
                }
            }
        }

        int m_nCurrentStep = 0;
        /// <summary>
        /// Its GenerateProgress event is subscribed in the constructor, and RunPack calls its
        /// Generate steps.
        /// </summary>
        DataCollector Collector = new DataCollector();
        DataCollector.GENERATETYPE m_generateType = DataCollector.GENERATETYPE.NOTDEFINED;
        string m_ProgressParam = "";
        string m_ProgressDetailInfo = null;
        /// <summary>
        /// Set in the Loaded handler before the worker starts. It serves as both the bar maximum
        /// and the divisor for the percentage.
        /// </summary>
        int m_nMaxStep = 0;

        private void m_btnStop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Aborts the worker as Unloaded does, but re-enables only Back. The worker's finally
            // block then reports failure through SetProgressStep(-1).
            if (App.m_workThread != null)
            {
                App.m_workThread.Abort();
                App.m_workThread = null;
            }
            App.Wizard.IsBackEnabled = true;
        }

        private void m_btnDetail_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hidden, unlike Collapsed, keeps the log's layout space reserved, and the button text
            // always offers the opposite action.
            if (m_listDetail.Visibility == System.Windows.Visibility.Visible)
            {
                m_listDetail.Visibility = System.Windows.Visibility.Hidden;
                m_btnDetail.Content = Properties.Resources.m_btnDetail_View;
            }
            else
            {
                m_listDetail.Visibility = System.Windows.Visibility.Visible;
                m_btnDetail.Content = Properties.Resources.m_btnDetail_Hide;
            }
        }


    }
}

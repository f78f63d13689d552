using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// Runs the extraction of everything chosen on the earlier pages, on App.m_workThread:
    /// package identity, table definitions for the company's country, the UDF/UKD closure, the
    /// company tables (Data.xml) and the ISV tables. Success marks the extractor as extracted and
    /// moves on; failure shows the failed page. Coming back to the page after a success shows the
    /// result, and Extract Again runs it anew.
    /// </summary>
    public partial class PageExtraction : Page, IPageValidator
    {
        private List<TextBlock> m_stepList;
        public delegate void SetStepDelegate(int nStep);

        public PageExtraction()
        {
            InitializeComponent();
            Title = Properties.Resources.PageExtraction_m_PageTitle;
            PageExtraction_TextBlock_1.Text = Properties.Resources.PageExtraction_TextBlock_1;
            PageExtraction_TextBlock_2.Text = Properties.Resources.PageExtraction_TextBlock_2;
            PageExtraction_TextBlock_3.Text = Properties.Resources.PageExtraction_TextBlock_3;
            PageExtraction_TextBlock_4.Text = Properties.Resources.PageExtraction_TextBlock_4;
            PageExtraction_TextBlock_5.Text = Properties.Resources.PageExtraction_TextBlock_5;
            PageExtraction_TextBlock_6.Text = Properties.Resources.PageExtraction_TextBlock_6;
            PageExtraction_TextBlock_7.Text = Properties.Resources.PageExtraction_TextBlock_7;
            PageExtraction_TextBlock_8.Text = Properties.Resources.PageExtraction_TextBlock_8;
            PageExtraction_TextBlock_9.Text = Properties.Resources.PageExtraction_TextBlock_9;
            m_btnReExtract.Content = Properties.Resources.m_btnReExtract;
            m_stepList = new List<TextBlock> { m_step0, m_step1, m_step2, m_step3, m_step4 };

            Loaded += new RoutedEventHandler(PageExtraction_Loaded);
            Unloaded += new RoutedEventHandler(PageExtraction_Unloaded);
        }

        public bool IsValidate()
        {
            return Global.m_DataExtractor.IsExtracted;
        }

        public bool Prepare()
        {
            return true;
        }

        void PageExtraction_Loaded(object sender, RoutedEventArgs e)
        {
            if (Global.m_DataExtractor.IsExtracted)
            {
                SetStep(m_stepList.Count);
                return;
            }
            StartExtract();
        }

        void PageExtraction_Unloaded(object sender, RoutedEventArgs e)
        {
            if (App.m_workThread != null)
            {
                App.m_workThread.Abort();
                App.m_workThread = null;
            }
            App.Wizard.IsNextEnabled = true;
            App.Wizard.IsBackEnabled = true;
        }

        private void m_btnReExtract_Click(object sender, RoutedEventArgs e)
        {
            Global.m_DataExtractor.IsExtracted = false;
            StartExtract();
        }

        private void StartExtract()
        {
            SetStep(-1);
            m_Progress.Value = 0;
            App.m_workThread = new Thread(RunExtract);
            App.m_workThread.Start();
        }

        /// <summary>
        /// Worker thread body; each step reports its index when done, -2 on failure.
        /// </summary>
        void RunExtract()
        {
            int nStep = -2;
            DataExtractor extractor = Global.m_DataExtractor;
            DataExtractor.ExtractStep onTable = new DataExtractor.ExtractStep(ExtractProgress);
            SAPB1.Addon.Logger.GetLogger().Write("PageExtraction.RunExtract -> Enter", TraceLevel.Info);
            try
            {
                // The UID keys the encryption of the package files; it is built from the GUID and
                // the ISV, industry, microvertical and country entered on the earlier pages.
                Global.m_GeneralInfo.NewGUID();
                Global.m_GeneralInfo.GenerateUID();
                Report(0);

                ConfigParser configParser = new ConfigParser();
                if (!configParser.Parse(Global.m_GeneralInfo.CountryCode))
                    return;
                int nTables = configParser.MergeUserDefinedMD();
                Report(1);

                if (!extractor.OnStartExtract())
                    return;
                Report(2);

                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => m_Progress.Maximum = nTables));
                extractor.ExtractProgress += onTable;
                Global.m_nB1TableCount = extractor.ExtractB1TableData();
                if (Global.m_nB1TableCount == -1)
                    return;
                Report(3);

                Global.m_nISVTableCount = extractor.ExtractISVTableData();
                if (Global.m_nISVTableCount == -1)
                    return;

                extractor.IsExtracted = true;
                nStep = m_stepList.Count;
            }
            catch (ThreadAbortException ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("PageExtraction.RunExtract:" + ex.Message, TraceLevel.Error);
                nStep = -1;
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("PageExtraction.RunExtract:" + ex.Message + "Stack=" + ex.StackTrace, TraceLevel.Error);
            }
            finally
            {
                extractor.ExtractProgress -= onTable;
                App.m_workThread = null;
                // An abort (the page left or the wizard closed) reports nothing.
                if (nStep != -1)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Normal, new SetStepDelegate(ExtractFinished), nStep);
                }
            }
        }

        private void Report(int nStep)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new SetStepDelegate(SetStep), nStep).Wait();
        }

        void ExtractProgress(int nStep)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => m_Progress.Value = nStep + 1));
        }

        /// <summary>
        /// -2 sends the wizard to the failed page; -1 starts a run (no step done, Next, Back and
        /// Extract Again locked); otherwise steps 0..nStep are marked done, and after the last
        /// step the counts are shown and the buttons unlocked.
        /// </summary>
        public void SetStep(int nStep)
        {
            if (nStep == -2)
            {
                App.Wizard.GoToFailedPage(FormWizard.PAGETYPE.PREPARE);
                return;
            }

            for (int i = 0; i < m_stepList.Count; i++)
            {
                m_stepList[i].Visibility = i <= nStep ? Visibility.Visible : Visibility.Hidden;
            }

            bool bDone = nStep >= m_stepList.Count;
            App.Wizard.IsNextEnabled = bDone;
            App.Wizard.IsBackEnabled = bDone;
            m_btnReExtract.IsEnabled = bDone;
            if (!bDone)
            {
                m_Status.Text = string.Empty;
                m_B1TableCount.Text = m_ISVTableCount.Text = m_BlobCount.Text = string.Empty;
                return;
            }

            m_Progress.Value = m_Progress.Maximum;
            m_B1TableCount.Text = Global.m_nB1TableCount.ToString();
            m_ISVTableCount.Text = Global.m_nISVTableCount.ToString();
            m_BlobCount.Text = Global.m_nBlobCount.ToString();
            m_Status.Text = Properties.Resources.PageExtraction_TextBlock_10 + " " + Properties.Resources.PageExtraction_TextBlock_11;
        }

        /// <summary>
        /// The end of a run: -2 fails, the last step shows the result and moves to the next page.
        /// </summary>
        void ExtractFinished(int nStep)
        {
            SetStep(nStep);
            if (nStep == m_stepList.Count)
            {
                App.Wizard.NavigateToNextPage(true);
            }
        }
    }
}

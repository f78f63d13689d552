/*
 * Runs a fixed-order wizard inside one frame. It tracks a step counter, a cache of page objects
 * already visited, and a flag that lets the frame's Navigating check pass only the wizard's own
 * Next, Back and failure moves. Next first asks the current page's IPageValidator.IsValidate. A
 * forward move loads a new page from the URI list only beyond the furthest page created and
 * otherwise reuses the cached object; Back always reuses the cache, so entered data survives.
 * After each navigation the footer, titles and buttons are rebuilt from the step number. Closing
 * before the last step requires confirmation and may abort the shared worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SolutionPackagerWizard
{
    public partial class FormWizard : Window
    {
        /// <summary>
        /// Zero-based step shown in the frame, running from 0 up to m_nMaxStep, which is the final
        /// page.
        /// </summary>
        public int m_nCurrentPage;
        public int m_nPreviousPage = -1;
        /// <summary>
        /// Highest step whose page object has been created; NavigateToNextPage loads a new page
        /// only when the current step is at or beyond it.
        /// </summary>
        private int m_nLastAddedPage = -1;
        /// <summary>
        /// Set just before each navigation the wizard starts and cleared by
        /// m_frameContent_Navigating, which cancels the navigation when it is false.
        /// </summary>
        private bool m_bButtonClick = false;
        /// <summary>
        /// Equals the number of URIs (22), so steps run 0 to 22 and the URI at index i becomes step
        /// i+1.
        /// </summary>
        private readonly int m_nMaxStep = -1;
        /// <summary>
        /// Indexed by step; keeps page objects so Back and a repeated Next restore them with their
        /// contents intact.
        /// </summary>
        private object[] m_pageList;
        private List<Uri> pageUriList;

        public enum PAGETYPE
        {
            NONE = 0,
            PREPARE = 1,
            COLLECT = 2,
        };

        /// <summary>
        /// True once a close has passed DoClose.
        /// </summary>
        public bool CanClosed = false;
        /// <summary>
        /// Stays NONE unless GoToFailedPage records the failing stage.
        /// </summary>
        public PAGETYPE PageType = PAGETYPE.NONE;

        public FormWizard()
        {
            InitializeComponent();


            PackagerLogic.Global._AppName = SolutionPackagerWizard.Properties.Resources._AppName;
            PackagerLogic.Global.CreatePackageFailedMessage = SolutionPackagerWizard.Properties.Resources.CreatePackageFailed;

            m_btnBack.Content = SolutionPackagerWizard.Properties.Resources.m_btnBack;
            m_btnNext.Content = SolutionPackagerWizard.Properties.Resources.m_btnNext;
            m_btnCancel.Content = SolutionPackagerWizard.Properties.Resources.m_btnCancel;

            m_btnNext.IsEnabledChanged += new DependencyPropertyChangedEventHandler(m_btnNext_IsEnabledChanged);
            this.Title = SolutionPackagerWizard.Properties.Resources._AppName;

            m_frameContent.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;

            m_frameContent.Navigated += new System.Windows.Navigation.NavigatedEventHandler(m_frameContent_Navigated);
            m_frameContent.Navigating += new System.Windows.Navigation.NavigatingCancelEventHandler(m_frameContent_Navigating);
            m_frameContent.ContentRendered += new System.EventHandler(m_frameContent_ContentRendered);
            this.Closing += new System.ComponentModel.CancelEventHandler(FormWizard_Closing);

            //Page list
            pageUriList = new List<Uri>();
            pageUriList.Add(new Uri("PageSolutionInformation.xaml",UriKind.Relative));
            pageUriList.Add(new Uri("PageISVInfo.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageChooseCompany.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageISVItems.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("UDOExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("UDTExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("UDFExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageAlertExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("FormattedSearchExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("QueriesExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("ItemExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("UserExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("CockpitExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("DashboardsExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("ReportLayoutExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("ImplementationProjectExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("AddonExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageISVDB.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageExtraction.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageChooseLocation.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PagePackingProcess.xaml", UriKind.Relative));
            pageUriList.Add(new Uri("PageCompleted.xaml",UriKind.Relative));

            // With 22 URIs this is 22, so step 22 shows the last URI, PageCompleted.
            m_nMaxStep = pageUriList.Count;


            // One slot per step from 0 to m_nMaxStep, so caching the page at the last step stays
            // in range.
            m_pageList = new object[m_nMaxStep+1];
        }

        void m_btnNext_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Moves focus to Cancel so keyboard focus is not left on a disabled Next button.
            if(!m_btnNext.IsEnabled && m_btnNext.IsFocused)
            {
                m_btnCancel.Focus();
            }
        }

        void m_frameContent_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // Blocks any frame navigation the wizard did not start; the flag is reset afterwards,
            // so each permission covers one Navigating event.
            if(!m_bButtonClick)
            {
                e.Cancel = true;
            }

            m_bButtonClick = false;
        }

        /// <summary>
        /// Calls Prepare on the page shown once it has rendered; the frame content is expected to
        /// implement IPageValidator.
        /// </summary>
        void m_frameContent_ContentRendered(object sender, EventArgs e)
        {
            (m_frameContent.Content as IPageValidator).Prepare();
        }

        void FormWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DoClose returns false when the user declines or an error is logged, which keeps the
            // window open.
            e.Cancel = !DoClose();
            CanClosed = !e.Cancel;

            // The working folder is emptied only when the window really closes.
            if (CanClosed)
                PackagerLogic.PackageZipper.EmptyFolder();
        }

        /// <summary>
        /// The setter also toggles Focusable, so a disabled Next cannot take keyboard focus; pages
        /// set this from their validation.
        /// </summary>
        public bool IsNextEnabled
        {
            get
            {
                return m_btnNext.IsEnabled;
            }
            set
            {
                m_btnNext.IsEnabled = value;
                m_btnNext.Focusable = value;
            }
        }

        public Button NextButton
        {
            get
            {
                return m_btnNext;
            }
        }

        public string NextButtonText
        {
            set
            {
                m_btnNext.Content = value;
            }
        }

        public bool IsBackEnabled
        {
            get
            {
                return m_btnBack.IsEnabled;
            }
            set
            {
                m_btnBack.IsEnabled = value;
                m_btnBack.Focusable = value;
            }
        }

        void m_frameContent_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // Shows one-based counts: on step 0 with 22 URIs the footer receives 1 and 23.
            m_strFooter.Text = string.Format(SolutionPackagerWizard.Properties.Resources.m_strFooter, m_nCurrentPage + 1, m_nMaxStep + 1);
            m_strPageTitle.Text = (m_frameContent.Content as System.Windows.Controls.Page).Title;
            // The page's Tag holds the subtitle; a null Tag gives an empty subtitle.
            m_strPageSubTitle.Text = (m_frameContent.Content as System.Windows.Controls.Page).Tag==null?
                string.Empty:
                (m_frameContent.Content as System.Windows.Controls.Page).Tag.ToString();

            // Resets all three buttons to the default layout before the first-step and last-step
            // rules below change it.
            m_btnBack.Visibility = System.Windows.Visibility.Visible;
            m_btnNext.Visibility = System.Windows.Visibility.Visible;
            m_btnCancel.Visibility = System.Windows.Visibility.Visible;
            m_btnNext.Content = SolutionPackagerWizard.Properties.Resources.m_btnNext;

            m_btnNext.Focus();

            Grid.SetColumn(m_btnCancel, 1);
            Grid.SetColumn(m_btnBack, 2);
            Grid.SetColumn(m_btnNext, 3);

            /// Pages Contraints
            if (m_nCurrentPage == 0)
            {
                // The first step has nothing to go back to, so Back is hidden and Cancel moves
                // into its column.
                m_btnBack.Visibility = System.Windows.Visibility.Hidden;
                IsNextEnabled = true;
                Grid.SetColumn(m_btnCancel, 2);
                m_btnNext.Focus();
            }
            else if (m_nCurrentPage == m_nMaxStep)
            {
                // The last step, reached normally or through GoToFailedPage, shows only a Finish
                // button in Next's column, which closes the window.
                m_btnBack.Visibility = System.Windows.Visibility.Hidden;
                m_btnNext.Visibility = System.Windows.Visibility.Hidden;
                m_btnCancel.Content = SolutionPackagerWizard.Properties.Resources.m_btnFinish;
                Grid.SetColumn(m_btnCancel, 3);
                m_btnCancel.Focus();
            }
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        bool DoClose()
        {
            try
            {
                // Before the last step a close abandons work in progress, so the user must
                // confirm.
                if (m_nCurrentPage < m_nMaxStep)
                {
                    if (App.m_workThread != null)
                    {
                        // The worker thread is paused while the dialog is open and resumed
                        // afterwards, whatever the answer.
                        App.m_workThread.Suspend();
                    }

                    MessageBoxResult rst = MessageBox.Show(Application.Current.MainWindow, SolutionPackagerWizard.Properties.Resources.CancelClickedMessage
                        , SolutionPackagerWizard.Properties.Resources._AppName
                        , MessageBoxButton.YesNo
                        , MessageBoxImage.Question
                        , MessageBoxResult.No);

                    if (App.m_workThread != null)
                    {
                        App.m_workThread.Resume();
                    }

                    if (rst == MessageBoxResult.Yes)
                    {
                        if (App.m_workThread != null)
                        {
                            // Yes aborts the worker and clears the shared reference, so later
                            // checks treat it as gone.
                            App.m_workThread.Abort();
                            App.m_workThread = null;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

                // On the last step the window closes without asking.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and keeps the window open.
                SAPB1.Addon.Logger.GetLogger().Write("FormWizard.DoClose:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }

        private void m_btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bButtonClick = true;

                //
                // Have to cache the page so if we go back and hit next, the page won't have
                // to be re-rendering and will not have any state lost like string or check box contents.
                //
                if (m_nLastAddedPage < m_nCurrentPage)
                {
                    // Leaving a step beyond the furthest created page marks it as created, so a
                    // later Next restores the cached object instead of reloading the URI.
                    m_nLastAddedPage++;
                }
                m_pageList[m_nCurrentPage] = m_frameContent.Content;


                // For example, at step 2 with m_nLastAddedPage 1, Back raises it to 2 and shows
                // cached step 1; Next then finds 2 > 1 and restores cached step 2.
                m_frameContent.Content = m_pageList[m_nCurrentPage - 1];
                m_nPreviousPage = m_nCurrentPage--;
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("FormWizard.m_btnBack_Click:" + ex.Message, System.Diagnostics.TraceLevel.Error);
            }
        }

        public void GoToFailedPage(PAGETYPE pageType)
        {
            PageType = pageType;
            m_bButtonClick = true;
            // Set through Source, so the frame navigates to a newly loaded failure page.
            m_frameContent.Source = new Uri("GUI/PageFailed.xaml", UriKind.Relative);
            // Treating the failure page as the last step gives it the Finish-only buttons and lets
            // DoClose close without a prompt.
            m_nCurrentPage = m_nMaxStep;
        }

        public void NavigateToNextPage(bool bCanNavigate)
        {
            // Passing false leaves the flag clear, so the Navigating handler cancels the frame
            // change.
            m_bButtonClick = bCanNavigate;
            try
            {
                // Caches the page being left so Back can restore it.
                m_pageList[m_nCurrentPage] = m_frameContent.Content;

                // A new page is loaded only when no later page exists yet; for example, from step
                // 0 with m_nLastAddedPage at -1 it loads the first URI and sets m_nLastAddedPage
                // to 0.
                if (m_nLastAddedPage <= m_nCurrentPage && m_nCurrentPage < pageUriList.Count)
                {
                    m_frameContent.Source = pageUriList[m_nCurrentPage];
                    m_nLastAddedPage = m_nCurrentPage;
                }
                else
                {
                    // The step ahead was visited before, so its cached object is shown again.
                    m_frameContent.Content = m_pageList[m_nCurrentPage + 1];
                }
                m_nPreviousPage = m_nCurrentPage++;
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("FormWizard.NavigateToNextPage:" + ex.Message, System.Diagnostics.TraceLevel.Error);
            }
        }

        private void m_btnNext_Click(object sender, RoutedEventArgs e)
        {
            // The current page decides whether its input allows moving on; invalid input leaves
            // the wizard on the same step.
            bool bCanNavigate = (m_frameContent.Content as IPageValidator).IsValidate();

            if (bCanNavigate)
            {
                m_bButtonClick = true;
                NavigateToNextPage(m_bButtonClick);
            }
        }

    }
}

/*
 * Lets the user choose where the solution package (.pak) is written, and shares that path with the
 * rest of the wizard through App.m_strPackLocation. On each Loaded, unless a file was picked with
 * Browse, a default path is rebuilt from the SAP Business One client install folder, the solution
 * name and the B1 version, and the Next button is relabelled for packaging. On Unloaded the text
 * box is copied back into App.m_strPackLocation, so a path typed by hand also reaches the
 * packager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using SAPB1.Addon;
using PackagerLogic;
using SolutionPackagerWizard.Properties;

namespace SolutionPackagerWizard
{
    public partial class PageChooseLocation : Page, IPageValidator
    {
        /// <summary>
        /// Set only by btnBrowser_Click; once true, Loaded stops regenerating the default path and
        /// IsValidate skips its overwrite prompt.
        /// </summary>
        private Boolean m_bFolderChanged;                    // True if user changes location manually

        public PageChooseLocation()
        {
            InitializeComponent();
            this.Title = Properties.Resources.PageChooseLocation_m_PageTitle;
            this.Tag = Properties.Resources.PageChooseLocation_m_PageSub;
            PageChooseLocation_DestinationFolder.Header = Properties.Resources.PageChooseLocation_DestFolder;
            PageChooseLocation_TextBlock.Text = Properties.Resources.PageChooseLocation_TextBlock;
            m_btnBrowse.Content = Properties.Resources.m_btnBrowse;
            this.Unloaded += new RoutedEventHandler(PageChooseLocation_Unloaded);
            this.Loaded += new RoutedEventHandler(PageChooseLocation_Loaded);
        }

        public virtual Boolean IsValidate()
        {
            // A Yes answer, or no existing file, lets validation pass; the path and a line break
            // are the format arguments for the warning text.
            if(!m_bFolderChanged && File.Exists(App.m_strPackLocation))
            {
                string szMsg = string.Format(Properties.Resources.PageChooseLocation_IsFileExist, App.m_strPackLocation, "\r\n");
                MessageBoxResult msgResult = MessageBox.Show(szMsg, Properties.Resources._AppName, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (msgResult == MessageBoxResult.No)
                { 
                  return false;
                }
            }
            return true;
        }

        public virtual Boolean Prepare()
        {
            return true;
        }

        private void PageChooseLocation_Loaded(object sender, RoutedEventArgs e)
        {
            if(!m_bFolderChanged)   
            {  
                // The chained assignment sets both the shared location and the text box; for
                // example an install folder X\ with solution Sol and version V gives X\Sol_V.pak,
                // with the name passed through PackageZipper.ValidatePath first.
                m_txtFolder.Text = App.m_strPackLocation = GetB1Path() + PackageZipper.ValidatePath(Global.m_GeneralInfo.SolutionName) + "_" + Global.CompanyInfo.B1Version + ".pak";
            }
            App.Wizard.NextButtonText = Properties.Resources.m_btnPackage;
        }

        private string GetB1Path()
        {
            try
            {
                // Two registry reads: the Uninstall\SAP key names the client's own uninstall
                // entry, whose InstallLocation value is returned; a missing key or value throws
                // inside the try and falls back to C:\.
                String szSapVer = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\SAP").GetValue("SAP Business One Client").ToString();
                string szB1ClientInstallPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + szSapVer).GetValue("InstallLocation").ToString();
                return szB1ClientInstallPath;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PageChooseLocation.GetB1Path:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return @"C:\";
            }
        }

        private void PageChooseLocation_Unloaded(object sender, RoutedEventArgs e)
        {
            App.m_strPackLocation = m_txtFolder.Text;
        }

        private void btnBrowser_Click(object sender, RoutedEventArgs e)
        {
            String szPath = System.IO.Directory.GetCurrentDirectory();
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.AddExtension = true;
            dlgSave.DefaultExt = "pak";
            dlgSave.Filter = "Solution Package(*.pak)|*.pak";
            dlgSave.FileName = m_txtFolder.Text;
            if (dlgSave.ShowDialog() == true)
            {
                m_bFolderChanged = true;
                m_txtFolder.Text = dlgSave.FileName;
                // The dialog may change the process working directory, so the directory saved
                // before showing it is restored.
                System.IO.Directory.SetCurrentDirectory(szPath);
            }
        }
    }
}

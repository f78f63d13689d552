/*
 * Takes the server name, login and trusted-connection choice, pre-filled by the caller. On OK it
 * builds a fresh DataExtractor against the "COMMON" database and reads the company list into a new
 * DataSet. Only when both steps succeed does it publish these results and close with a true
 * DialogResult. Every other outcome leaves the dialog open for another try. The read-only
 * properties let the caller read back what was entered once the dialog closes.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// The server login dialog of PageChooseCompany. OK connects to the shared database of the
    /// server with the type chosen on the page; on success Global.m_DataExtractor holds the new
    /// connection and m_dataSet the company list (0 database, 1 name, 2 version, 3 localization).
    /// </summary>
    public partial class FormLogIn : Window
    {
        public DataSet m_dataSet;
        private DBAccessLayer.DBTYPE m_dbType;

        public FormLogIn(DBAccessLayer.DBTYPE dbType, string server, string user, string pwd, bool trusted)
        {
            InitializeComponent();
            Title = Properties.Resources.FormLogIn_Title;
            FormLogIn_Server.Text = Properties.Resources.FormLogIn_Server;
            FormLogIn_LoginID.Text = Properties.Resources.FormLogIn_LoginID;
            FormLogIn_Password.Text = Properties.Resources.FormLogIn_Password;
            m_bTrusted.Content = Properties.Resources.m_bTrusted;
            m_btnOK.Content = Properties.Resources.m_btnOK;
            m_btnCancel.Content = Properties.Resources.m_btnCancel;

            m_dbType = dbType;
            m_ServerName.Text = server;
            m_UserName.Text = user;
            m_Password.Password = pwd;
            m_bTrusted.IsChecked = trusted;
            // Called with null arguments, which the handler never reads, so the login fields start
            // enabled or disabled to match the initial trusted flag.
            m_bTrusted_Click(null, null);
        }

        public string ServerName
        {
            // Trimmed, so a name made only of blanks counts as empty in the OK check.
            get { return m_ServerName.Text.Trim(); }
        }

        public string UserName
        {
            get { return m_UserName.Text; }
        }

        public string UserPassword
        {
            get { return m_Password.Password; }
        }

        public bool IsTrusted
        {
            get { return m_bTrusted.IsChecked == true; }
        }

        /// <summary>
        /// The page's DB type combo index of the type this dialog connected with.
        /// </summary>
        public int DBTypeIndex
        {
            get
            {
                // Scans every combo index and returns the first whose type maps back to m_dbType,
                // or -1 when none does.
                for (int i = 0; i < PageChooseCompany.DBTYPE_COUNT; i++)
                {
                    if (PageChooseCompany.GetDBType(i) == m_dbType)
                        return i;
                }
                return -1;
            }
        }

        private void m_bTrusted_Click(object sender, RoutedEventArgs e)
        {
            // A trusted connection logs in with the Windows account.
            m_UserName.IsEnabled = !IsTrusted;
            m_Password.IsEnabled = !IsTrusted;
        }

        private void m_btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataExtractor extractor = new DataExtractor();
                DataSet dataSet = new DataSet();
                // Short-circuit order matters: a blank server skips the connection attempt, and
                // GetCompList runs only after Initialize returns true.
                if (ServerName != "" && extractor.Initialize(m_dbType, ServerName, "COMMON", UserName, UserPassword, IsTrusted)
                    && extractor.GetCompList(dataSet))
                {
                    // The global is replaced only here, so a failed attempt keeps any earlier
                    // extractor.
                    Global.m_DataExtractor = extractor;
                    m_dataSet = dataSet;
                    DialogResult = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                SAPB1.Addon.Logger.GetLogger().Write("FormLogIn.m_btnOK_Click:" + ex.Message, TraceLevel.Error);
            }
            // Reached both when a step returns false and after a logged exception.
            MessageBox.Show(this, Properties.Resources.DatabaseFailed, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}

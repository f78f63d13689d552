/*
 * Lets the user pick a company database from a server's company list. A login dialog or a refresh
 * through Global.m_DataExtractor yields a DataSet, and FillListView turns it into the bound
 * collection. Selecting a row builds Global.CompanyInfo and enables Next. On load, a company
 * chosen earlier is reselected and nothing reconnects. Otherwise the server and type saved in the
 * config are restored, and then either the login dialog opens or the list is refreshed. Before the
 * page is left, IsValidate refuses to continue while other connected instances are reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PackagerLogic;
using System.IO;
using System.Collections.ObjectModel;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// The collection is observable, so the bound list view follows the Clear and Add calls in
    /// FillListView without being reset.
    /// </summary>
    public class B1CompaniesInDBList : ObservableCollection<B1CompanyInDB>
    {
        // Methods
        public B1CompaniesInDBList()
        {
        }
    }


    public partial class PageChooseCompany : System.Windows.Controls.Page, IPageValidator
    {
        /// <summary>
        /// This is the instance created by the CompanyListDataSource provider in the page
        /// resources, taken in the constructor; filling any other collection would leave the
        /// displayed list unchanged.
        /// </summary>
        private B1CompaniesInDBList m_B1DBList;
        private DBAccessLayer.DBTYPE m_dbType;
        /// <summary>
        /// The user name, password and trust flag keep their defaults until a login dialog
        /// succeeds. BtnRefresh_Click passes them to DataExtractor.Initialize, so a refresh at load
        /// time before any login uses those defaults.
        /// </summary>
        private string m_strUserName;
        private string m_strPassword;
        private bool m_bTrusted;

        private class CompanyListViewSorter : SimpleListViewSorter
        {
            public CompanyListViewSorter()
                : base(false)
            {
            }
            public override void Init(System.Windows.Controls.ListView lv)
            {

            }
        }
        /// <summary>
        /// Clicking a column header hands the event to FormUtils, which sorts m_ListView by that
        /// column.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {


            FormUtils.SortListView(m_ListView, e);

        }
        public PageChooseCompany()
        {
          
            // When no "temp" variable exists, GetEnvironmentVariable returns null and the
            // concatenation leaves only the backslash-prefixed suffix as the path.
            string tempFolder = System.Environment.GetEnvironmentVariable("temp");
            tempFolder += @"\b1_enable_mssql2005_support";
            
            InitializeComponent();

            // The entries follow GetDBType's order. The MS SQL2005 entry is shown only when a
            // file of this name exists in the temp folder; hidden, it keeps its index.
            ComboBoxItem sql2005 = new ComboBoxItem();
            sql2005.Content = "MS SQL2005";
            if (!File.Exists(tempFolder))
            {
                sql2005.Visibility = Visibility.Collapsed;
            }
            m_dbSelType.Items.Add(sql2005);
            foreach (string dbTypeName in new string[] { "MS SQL2008", "MS SQL2012", "In-memory DB", "MySQL", "MS SQL", "DB2", "MAX DB" })
            {
                m_dbSelType.Items.Add(dbTypeName);
            }
            Title = Properties.Resources.PageChooseCompany_m_PageTitle;
            this.Tag = Properties.Resources.PageChooseCompany_m_PageSubTitle;
            PageChooseCompany_CompaniesonCurrentServer.Text = Properties.Resources.PageChooseCompany_CompServer;
            PageChooseCompany_CompanyName.Header = Properties.Resources.PageChooseCompany_CompanyName;
            PageChooseCompany_CurrentServer.Text = Properties.Resources.PageChooseCompany_CurrentServer;
            PageChooseCompany_DatabaseName.Header = Properties.Resources.PageChooseCompany_DatabaseName;
            PageChooseCompany_Version.Header = Properties.Resources.PageChooseCompany_Version;
            PageChooseCompany_Country.Header = Properties.Resources.PageChooseCompany_Country;
            m_btnRefresh.Content = Properties.Resources.m_btnRefresh;
            m_btnChangeDBServer.Content = Properties.Resources.m_btnChangeDBServer;

            m_B1DBList = (B1CompaniesInDBList)((System.Windows.Data.ObjectDataProvider)this.Resources["CompanyListDataSource"]).ObjectInstance;
            this.Loaded += new RoutedEventHandler(PageChooseCompany_Loaded);
            this.Unloaded += new RoutedEventHandler(PageChooseCompany_Unloaded);
            m_ListView.SelectionChanged += new SelectionChangedEventHandler(m_ListView_SelectionChanged);
            // Until Loaded or a login sets the type, it comes from index 0, which maps to SQL2K5.
            m_dbType = GetDBType(0);
            
            m_ListView.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(m_ListView_PreviewKeyDown);


            FormUtils.RegisterListViewSorter(m_ListView, new CompanyListViewSorter());
        }

        void m_ListView_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marking P as handled in the preview phase keeps the list view from ever processing
            // that key.
            if (e.Key.Equals(System.Windows.Input.Key.P))
            {
                e.Handled = true;
            }
        }
        
        private void PageChooseCompany_MouseMove(object sender, MouseEventArgs e)
        {
        }

        void PageChooseCompany_Unloaded(object sender, RoutedEventArgs e)
        {
            if (App.m_AppConfig != null)
            {
                // Loaded reads these two keys back, turning ServerType into the combo index with
                // Convert.ToInt32.
                App.AddConfig("Server", m_ServerName.Text);
                App.AddConfig("ServerType", m_dbSelType.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// Checks for other connected instances, excluding this process and, when its ID is
        /// positive, App.m_B1ProcessID. Any reported instance shows a message and keeps the wizard
        /// on this page. The loop body runs once, leaving by return or break. For example,
        /// instances "PC1" and "PC2" fill the first placeholder with "PC1,PC2" and the second with
        /// a line break.
        /// </summary>
        public bool IsValidate()
        {
            while (true)
            {

                IList<long> checkIDs = new List<long>();
                checkIDs.Add(System.Diagnostics.Process.GetCurrentProcess().Id);
                if (App.m_B1ProcessID > 0)
                {
                    checkIDs.Add(App.m_B1ProcessID);
                }
                List<string> netPCList = Global.m_DataExtractor.GetConnectedInstancesStringList(checkIDs);
                string info = Properties.Resources.PageExtraction_ConnectExist;
                if (netPCList != null && netPCList.Count > 0)
                {
                    string ipadd = string.Empty;
                    foreach (string netPC in netPCList)
                    {
                        ipadd += netPC + ",";
                    }
                    info = String.Format(info, ipadd.TrimEnd(','), "\r\n");                    
                    if (netPCList.Count > 0)
                    {
                        MessageBox.Show(info, Properties.Resources._AppName);
                        return false;
                    }
                }
                break;
            }
          
            return true;
        }

        public bool Prepare()
        {
            return true;
        }

        /// <summary>
        /// A selected row is copied into a new B1CompanyInDB that takes its localization code from
        /// the extractor and the current m_dbType. IsExtracted is reset so the new company is
        /// marked as not yet extracted. When nothing is selected (index -1, as after Clear), Next
        /// turns off.
        /// </summary>
        void m_ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_ListView.SelectedIndex != -1)
            {
                B1CompanyInDB in_ = m_ListView.SelectedItem as B1CompanyInDB;
                Global.CompanyInfo = new B1CompanyInDB(in_.CompanyName, in_.DBName, in_.B1Version, Global.m_DataExtractor.GetLocalizationCode(in_.DBName), m_dbType, true);
                Global.m_DataExtractor.IsExtracted = false;
                App.Wizard.IsNextEnabled = true;
                
                // recorded the CountryCode in the pre-page which will be regarded as Loc-Code in the next page
                Global.m_GeneralInfo.CountryCode = Global.CompanyInfo.LocalizationCode;

            }
            else
            {
                App.Wizard.IsNextEnabled = false;
            }
        }

        void PageChooseCompany_Loaded(object sender, RoutedEventArgs e)
        {
            // Next starts disabled and is enabled again only by an earlier choice or by a new
            // selection.
            App.Wizard.IsNextEnabled = false;      
            // Returning to the page with a company already chosen reselects it and skips both the
            // config restore and any reconnection.
            if (Global.CompanyInfo != null)
            {
                App.Wizard.IsNextEnabled = true;
                m_btnRefresh.IsEnabled = true;
                m_ListView.SelectedItem = Global.CompanyInfo;
                return;
            }

            if (App.m_AppConfig != null)
            {
                m_ServerName.Text = App.GetConfig("Server");
                m_dbSelType.SelectedIndex = Convert.ToInt32(App.GetConfig("ServerType"));
                m_dbType = GetDBType(m_dbSelType.SelectedIndex);            
            }
            
            // With a server name present, the existing extractor is dropped, so BtnRefresh_Click
            // builds a new one for the restored server and type.
            if (m_ServerName.Text != "")
            {
                DataSet dataSet = new DataSet();
                // Log off exist connection if any
                Global.m_DataExtractor = null;
            }
            // A disabled refresh button means no list has loaded yet, so the login dialog opens;
            // otherwise the list is reloaded.
            if (!m_btnRefresh.IsEnabled)
            {
                m_btnChangeDBServer_Click(null, null);
            }
            else
            {
                BtnRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Eight matches the eight combo entries (the SQL2005 item plus seven names) and the cases
        /// 0 to 7 in GetDBType.
        /// </summary>
        internal const int DBTYPE_COUNT = 8;

        /// <summary>
        /// Index order must match the m_dbSelType items; -1 or any other index gives NONE.
        /// </summary>
        internal static DBAccessLayer.DBTYPE GetDBType(int index)
        {
            // For example, index 5 ("MS SQL" in the combo) gives SQL2K, and index 6 gives DB2.
            switch (index)
            {
                case 0:
                    return DBAccessLayer.DBTYPE.SQL2K5;
                case 1:
                    return DBAccessLayer.DBTYPE.SQL2K8;
                case 2:
                    return DBAccessLayer.DBTYPE.SQL2K12;
                // PackagerLogic has no type for these two: they connect as NONE, which fails.
                case 3:
                    return DBAccessLayer.DBTYPE.NONE;
                case 4:
                    return DBAccessLayer.DBTYPE.NONE;
                case 5:
                    return DBAccessLayer.DBTYPE.SQL2K;
                case 6:
                    return DBAccessLayer.DBTYPE.DB2;
                case 7:
                    return DBAccessLayer.DBTYPE.MAXDB;
                default:
                    return DBAccessLayer.DBTYPE.NONE;
            }
        }

        /// <summary>
        /// The dialog opens with the current type, server and credentials. Only on OK is the
        /// earlier company choice cleared, Next disabled, and the server, credentials and type
        /// replaced by the dialog's values before its DataSet fills the list. Cancel leaves
        /// everything as it was.
        /// </summary>
        private void m_btnChangeDBServer_Click(object sender, RoutedEventArgs e)
        {
            m_dbType = GetDBType(m_dbSelType.SelectedIndex);

            FormLogIn login = new FormLogIn(m_dbType, m_ServerName.Text, m_strUserName, m_strPassword, m_bTrusted);
            login.Owner = App.Wizard;
            if (login.ShowDialog() == true)
            {
                Global.CompanyInfo = null;
                App.Wizard.IsNextEnabled = false;

                m_ServerName.Text = login.ServerName;
                m_strUserName = login.UserName;
                m_strPassword = login.UserPassword;
                m_bTrusted = login.IsTrusted;
                m_dbSelType.SelectedIndex = login.DBTypeIndex; 
                m_dbType = GetDBType(m_dbSelType.SelectedIndex);

                FillListView(login.m_dataSet);
            }
        }

        /// <summary>
        /// Expects the first table's columns in the order database name, company name, version and
        /// a fourth value, which is passed on as the constructor's fourth argument.
        /// </summary>
        private void FillListView(DataSet dataSet)
        {
            // Clearing first keeps repeated logins or refreshes from adding duplicate rows.
            m_B1DBList.Clear();
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                bool add = true;
                
                if (add)
                {
                    try
                    {
                        // The last argument is true when the trimmed version is at least 900000:
                        // "900050 " gives true and "881000" gives false. A version that is not a
                        // number throws, and the catch skips only that row.
                        B1CompanyInDB in_ = new B1CompanyInDB(row[1].ToString(), row[0].ToString(), row[2].ToString(), row[3].ToString(), m_dbType, Convert.ToInt32(row[2].ToString().Trim()) >= 900000);
                        m_B1DBList.Add(in_);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }            
            m_ListView.Focus();
            m_btnRefresh.IsEnabled = true;
        }

        /// <summary>
        /// An extractor is created only when none exists and a server name is set; it connects to
        /// the COMMON database. An empty server name returns with the list unchanged.
        /// </summary>
        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            DataSet dataSet = new DataSet();
            // The flag stays true when an extractor already exists, so only GetCompList decides
            // the outcome.
            bool flag = true;
            if (Global.m_DataExtractor == null)
            {
                if (m_ServerName.Text != "")
                {
                    Global.m_DataExtractor = new DataExtractor();
                    flag = Global.m_DataExtractor.Initialize(m_dbType, m_ServerName.Text, "COMMON", m_strUserName, m_strPassword, m_bTrusted ? true : false);
                }
                else
                {
                    return;
                }
            }
            if (flag && Global.m_DataExtractor.GetCompList(dataSet))
            {
                m_btnRefresh.IsEnabled = true;
                FillListView(dataSet);
            }
            else
            {
                // On failure, the refresh button is disabled, the list is emptied and the
                // extractor is dropped, so the next Loaded opens the login dialog and the next
                // refresh starts a new connection.
                m_btnRefresh.IsEnabled = false;
                m_B1DBList.Clear();
                Global.m_DataExtractor = null;
            }
        }
    }
}

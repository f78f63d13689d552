/*
 * Backs a wizard page where the user chooses whether to package an ISV database and which one,
 * writing the chosen name into Global.m_isvDBInfo.Name. The database list is loaded from
 * Global.m_DataExtractor the first time UpdateISVDBInfo runs with packaging on, and is then kept
 * in m_isvDBs. A company change clears that list, the selection and the checkbox, so the next
 * update loads the list for the new company.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PackagerLogic;
using System.Collections.ObjectModel;
using SQLScriptGenerator;
using SolutionPackagerWizard.Properties;

namespace SolutionPackagerWizard
 
{
    public partial class PageISVDB : Page, IPageValidator
    {
        private Boolean m_bPackagingISVDB = false;
        /// <summary>
        /// Holds the loaded database list; null means it has not been loaded for the current
        /// company, which makes UpdateISVDBInfo fetch it again.
        /// </summary>
        private ObservableCollection<ISVDB> m_isvDBs = null;
        public Boolean IsValidate()
        {
            // The check passes when packaging is off; when it is on, a selection must exist and
            // its text must not be blank.
            return ((!this.PackagingISVDB) ||
                    (this.PackagingISVDB && m_comISVDBName.SelectedValue != null && m_comISVDBName.SelectedValue.ToString().Trim() != ""));
        }

        public Boolean Prepare()
        {
            bool bIsLocal = Helper.Instance.IsCurrentLocal();
            // The page is disabled unless the current context is local; Prepare always returns
            // true, so it never blocks the wizard by itself.
            if (!bIsLocal)
            {
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
            }
            return true;
        }

        public  PageISVDB()
        {
            InitializeComponent();
            this.Title = Properties.Resources.PageISVIDB_m_PageTitle;
            this.Tag = Properties.Resources.PageISVDB_m_PageSubTitle;
            m_PageISVDB_Check.Content = Properties.Resources.PageISVDB_CheckPackageISVDB;
            m_labelISVDB.Text = Properties.Resources.PageISVDB_LabelISVDB;
            
            this.m_PageISVDB_Check.Checked += new RoutedEventHandler(m_PageISVDB_Check_Checked);
            Global.CompanyChanged += new EventCompanyChanged(Global_CompanyChanged);
            
            this.m_comISVDBName.SelectionChanged += new SelectionChangedEventHandler(m_comISVDBName_SelectionChanged);
        }

        void m_comISVDBName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateISVDBInfo();
        }

        void Global_CompanyChanged(object p_sender, string p_strNewCompanyName)
        {
            Prepare();
            m_bPackagingISVDB = false;
            m_PageISVDB_Check.IsChecked = false;
            
            // Clearing the loaded list and the items forces UpdateISVDBInfo to reload the
            // databases for the new company.
            m_isvDBs = null;
            m_comISVDBName.SelectedIndex = -1;
            m_comISVDBName.Items.Clear();
            m_comISVDBName.ItemsSource = null;
        }

        void m_PageISVDB_Check_Checked(object sender, RoutedEventArgs e)
        {
            UpdateISVDBInfo();
        }

        private void UpdateISVDBInfo()
        {
            if (m_bPackagingISVDB)
            {
                if (m_isvDBs == null)
                {
                    m_isvDBs = new ObservableCollection<ISVDB>();
                    Global.m_DataExtractor.GetISVDBs(m_isvDBs);
                    m_comISVDBName.Items.Clear();
                    foreach (ISVDB isvDBItem in m_isvDBs)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = isvDBItem.DBName;
                        // Databases that cannot be packaged stay in the list but cannot be
                        // selected.
                        item.IsEnabled = isvDBItem.IsPackagable;
                        m_comISVDBName.Items.Add(item);
                    }
                }

                if (m_comISVDBName.SelectedValue != null)
                {
                    // Items are added as ComboBoxItem objects with no value path, so SelectedValue
                    // is the item itself and its Content holds the database name.
                    Global.m_isvDBInfo.Name = (m_comISVDBName.SelectedValue as ComboBoxItem).Content.ToString();
                }
                else
                {
                    Global.m_isvDBInfo.Name = null;
                }
            }
            else
            {
                Global.m_isvDBInfo.Name = null;
            }
        }

        public Boolean PackagingISVDB
        {
            set
            {
                m_bPackagingISVDB = value;
            }
            get
            {
                return m_bPackagingISVDB;
            }
        }
    }
}

/*
 * Collects the solution name, industry, microvertical and package version for the package being
 * built. The constructor labels the required fields and starts the industry list with a blank
 * first entry. Loaded restores earlier answers from the app config, and Unloaded copies the
 * answers into Global.m_GeneralInfo and back into the config. IsValidate runs after every text or
 * selection change and turns the wizard's Next button on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    public partial class PageSolutionInformation : Page, IPageValidator
    {
        public PageSolutionInformation()
        {
            InitializeComponent();
            Title = Properties.Resources.PageSolutionInfo_m_PageTitle;
            this.Tag = Properties.Resources.PageSolutionInfo_m_PageSubTitle;

            // The asterisk marks the three fields IsValidate requires; the version is optional and
            // is never checked.
            PageSolutionInfo_SolutionName.Text = Properties.Resources.PageSolutionInfo_SolutionName + " *";
            PageSolutionInfo_Industry.Text = Properties.Resources.PageSolutionInfo_Industry + " *";
            PageSolutionInfo_Version.Text = Properties.Resources.PageSolutionInfo_Version;
            PageSolutionInfo_Microvertical.Text = Properties.Resources.PageSolutionInfo_Microvertical + " *";

            // The blank entry at index 0 is the default, so the microvertical box stays disabled
            // until a real industry is picked.
            m_Industry.Items.Add("");
            m_Industry.Items.Add(Properties.Resources.PageSolutionInfo_IndustryItem1);
            m_Industry.Items.Add(Properties.Resources.PageSolutionInfo_IndustryItem2);
            m_Industry.Items.Add(Properties.Resources.PageSolutionInfo_IndustryItem3);
            m_Industry.Items.Add(Properties.Resources.PageSolutionInfo_IndustryItem4);
            m_Industry.Items.Add(Properties.Resources.PageSolutionInfo_IndustryItem5);
            m_Industry.SelectedIndex = 0;

            ConfigParser configParser = new ConfigParser();
                configParser.LoadCountryList();
            
            this.Loaded += new RoutedEventHandler(PageSolutionInformation_Loaded);
            this.Unloaded += new RoutedEventHandler(PageSolutionInformation_Unloaded);
        }

        void PageSolutionInformation_Unloaded(object sender, RoutedEventArgs e)
        {
            Global.m_GeneralInfo.SolutionName = this.m_SolName.Text.Trim();
            Global.m_GeneralInfo.Microvertical = m_MVertical.Text.Trim();
            // GeneralInfo gets the industry's display text, but the config below stores its index,
            // which Loaded feeds back into SelectedIndex; choosing IndustryItem3 saves "3".
            Global.m_GeneralInfo.Industry = m_Industry.SelectedValue.ToString();
            Global.m_GeneralInfo.PackageVersion = m_PackVersion.Text;

            if (App.m_AppConfig != null)
            {
                App.AddConfig("SolutionName", Global.m_GeneralInfo.SolutionName);
                App.AddConfig("Industry", m_Industry.SelectedIndex.ToString());
                App.AddConfig("Microvertical", Global.m_GeneralInfo.Microvertical);
                App.AddConfig("Version", Global.m_GeneralInfo.PackageVersion);
            }
        }
        
        public bool IsValidate()
        {
            // Next is enabled only when the name, industry and microvertical are all non-blank.
            // For example, the name "Sales" with the blank industry disables the microvertical box
            // and returns false, whatever that box holds.
            m_MVertical.IsEnabled = (m_Industry.SelectedValue.ToString() != "");
            App.Wizard.IsNextEnabled = m_SolName.Text.Trim() != string.Empty
                && m_MVertical.IsEnabled 
                && m_MVertical.Text.Trim() != string.Empty;
            return App.Wizard.IsNextEnabled;
        }

        public bool Prepare()
        {
            return true;
        }

        private void PageSolutionInformation_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.m_AppConfig != null)
            {
                string sol_name = App.GetConfig("SolutionName");
                // An empty stored name leaves the current text alone, while the other three fields
                // are overwritten with whatever the config holds.
                if (sol_name != "")
                {
                    m_SolName.Text = sol_name;
                }
                m_Industry.SelectedIndex = Convert.ToInt32(App.GetConfig("Industry"));
                m_MVertical.Text = App.GetConfig("Microvertical");
                m_PackVersion.Text = App.GetConfig("Version");

            }

            // Validating here also sets the microvertical box and the Next button for the restored
            // values; focus moves to the name box only when a required field is missing.
            if (!IsValidate())
            {
                m_SolName.Focus();
            }            
        }

        private void m_Info_Change(object sender, TextChangedEventArgs e)
        {
            IsValidate();
        }

        private void m_Select_Change(object sender, SelectionChangedEventArgs e)
        {
            IsValidate();
        }

    }
}

/*
 * Collects the ISV company name, contact person, email and phone number. On load it refills the
 * boxes from App config when config exists. On unload it copies them into
 * PackagerLogic.Global.m_GeneralInfo and back into config, so the values are kept whichever way
 * the user leaves. Validation runs on load and on each text change and enables the wizard's Next
 * button only while the company name is not blank.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SolutionPackagerWizard
{
    public partial class PageISVInfo : Page, IPageValidator
    {
        public PageISVInfo()
        {
            InitializeComponent();

            this.Title = SolutionPackagerWizard.Properties.Resources.PageISVInfo_m_PageTitle;
            this.Tag = SolutionPackagerWizard.Properties.Resources.PageISVInfo_m_PageSubTitle;

            PageISVInfo_ISVCompanyName.Text = SolutionPackagerWizard.Properties.Resources.PageISVInfo_ISVCompanyName;
            PageISVInfo_ContactPerson.Text = SolutionPackagerWizard.Properties.Resources.PageISVInfo_ContactPerson;
            PageISVInfo_Email.Text = SolutionPackagerWizard.Properties.Resources.PageISVInfo_Email;
            PageISVInfo_TelephoneNumber.Text = SolutionPackagerWizard.Properties.Resources.PageISVInfo_TelephoneNumber;

            // The asterisk marks the company name as the one required field, matching IsValidate.
            PageISVInfo_ISVCompanyName.Text = PageISVInfo_ISVCompanyName.Text + " *";

            this.Loaded += new RoutedEventHandler(PageISVInfo_Loaded);
            this.Unloaded += new RoutedEventHandler(PageISVInfo_Unloaded);
        }

        public virtual bool IsValidate()
        {
            // The name is trimmed first, so a name of only spaces counts as empty and disables
            // Next.
            App.Wizard.IsNextEnabled = m_ISVName.Text.Trim() != string.Empty;
            return App.Wizard.IsNextEnabled;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        void PageISVInfo_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.m_AppConfig != null)
            {
                m_ISVName.Text = App.GetConfig("ISVName");
                m_Contact.Text = App.GetConfig("Contact");
                m_Email.Text = App.GetConfig("Email");
                m_Phone.Text = App.GetConfig("Phone");
            }

            // Focus goes to the name box when it is still blank.
            if (!IsValidate())
                m_ISVName.Focus();
        }

        void PageISVInfo_Unloaded(object sender, RoutedEventArgs e)
        {
            // The company name is trimmed before it is stored; the other fields are stored as
            // typed.
            PackagerLogic.Global.m_GeneralInfo.ISVCompanyName = m_ISVName.Text.Trim();
            PackagerLogic.Global.m_GeneralInfo.ContactPerson = m_Contact.Text;
            PackagerLogic.Global.m_GeneralInfo.Email = m_Email.Text;
            PackagerLogic.Global.m_GeneralInfo.Telephone = m_Phone.Text;

            if (App.m_AppConfig != null)
            {
                App.AddConfig("ISVName", PackagerLogic.Global.m_GeneralInfo.ISVCompanyName);
                App.AddConfig("Contact", PackagerLogic.Global.m_GeneralInfo.ContactPerson);
                App.AddConfig("Email", PackagerLogic.Global.m_GeneralInfo.Email);
                App.AddConfig("Phone", PackagerLogic.Global.m_GeneralInfo.Telephone);
            }
        }

        /// <summary>
        /// Re-runs validation on every edit so Next turns on or off as the name changes.
        /// </summary>
        private void onTextChange(object sender, TextChangedEventArgs e)
        {
            IsValidate();
        }

    }
}

/*
 * Shows the wizard's welcome page. The constructor fills the title and four text blocks from the
 * string resources, and both IPageValidator checks return true, so this page never holds the
 * wizard back.
 */
using System.Windows.Controls;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// The welcome page, index 0 of FormWizard.
    /// </summary>
    public partial class PageIntroduction : Page, IPageValidator
    {
        public PageIntroduction()
        {
            InitializeComponent();
            Title = Properties.Resources.PageIntroduction_m_PageTitle;
            PageIntroduction_TextBlock_1.Text = Properties.Resources.PageIntroduction_TextBlock_1;
            PageIntroduction_TextBlock_2.Text = Properties.Resources.PageIntroduction_TextBlock_2;
            PageIntroduction_TextBlock_3.Text = Properties.Resources.PageIntroduction_TextBlock_3;
            PageIntroduction_TextBlock_4.Text = Properties.Resources.PageIntroduction_TextBlock_4;
        }

        /// <summary>
        /// There is nothing to check here, so Next always leaves the page.
        /// </summary>
        public bool IsValidate()
        {
            return true;
        }

        public bool Prepare()
        {
            return true;
        }
    }
}

/*
 * Fills in the wizard's failure page, choosing its message from the wizard's current page type:
 * one text for the prepare stage, another for the collect stage, and a generic unknown-error text
 * otherwise. A fixed log notice follows. Both validator checks always return true.
 */
using System.Windows.Controls;

namespace SolutionPackagerWizard.GUI
{
    public partial class PageFailed : Page, IPageValidator
    {
        public PageFailed()
        {
            InitializeComponent();

            this.Title = Properties.Resources.PageFailed_m_PageTitle;

            // The page type is read only here, so the message reflects the wizard's state when
            // this page is constructed.
            if (App.Wizard.PageType == FormWizard.PAGETYPE.PREPARE)
            {
                this.PageFailed_TextBlock1.Text = Properties.Resources.PageFailed_TextBlock1;
            }
            else if (App.Wizard.PageType == FormWizard.PAGETYPE.COLLECT)
            {
                this.PageFailed_TextBlock1.Text = Properties.Resources.PageFailed_TextBlock2;
            }
            else
            {
                this.PageFailed_TextBlock1.Text = Properties.Resources.Unknown_Error;
            }

            this.PageFailed_TextBlock2.Text = Properties.Resources.PageFailed_Log;
        }


        #region IPageValidator Members

        public virtual bool IsValidate()
        {
            return true;
        }

        public virtual bool Prepare()
        {
            return true;
        }

        #endregion
    }
}

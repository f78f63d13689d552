/*
 * Wizard page that sets its title from m_PageTitle after InitializeComponent and never holds the
 * wizard back, since both IPageValidator methods simply return true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PackagerLogic;

namespace SolutionPackagerWizard
{
    public partial class PageAdditionalComponents : Page, IPageValidator
    {
        public  string m_PageTitle="Additional Components Files";

        public PageAdditionalComponents()
        {
            InitializeComponent();
            this.Title = m_PageTitle;
        }

        public virtual Boolean IsValidate()
        {
            return true;
        }

        public virtual Boolean Prepare()
        {
            return true;
        }
    }
}

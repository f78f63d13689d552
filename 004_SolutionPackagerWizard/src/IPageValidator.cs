namespace SolutionPackagerWizard
{
    /// <summary>
    /// Implemented by every page FormWizard hosts: Prepare runs when the page is rendered,
    /// IsValidate when Next is clicked (false keeps the wizard on the page).
    /// </summary>
    public interface IPageValidator
    {
        bool IsValidate();
        bool Prepare();
    }
}

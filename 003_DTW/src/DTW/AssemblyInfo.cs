namespace DTW
{
    /// <summary>
    /// Information about the assembly of T (ClassExtension.infoClass); only its constructor is used.
    /// </summary>
    public class AssemblyInfo<T>
    {
    }
}

// Stand-in for the client UI library's namespace (SAPbouiCOM), which one DTW file imports and
// never uses: a namespace exists in an assembly only through a type in it.
namespace SAPbouiCOM
{
    internal static class NamespaceHolder
    {
    }
}

/*
 * Declares Excel's Sheets collection for embedded interop. Its default indexer (DispId 0) takes a
 * sheet name or number as a VARIANT and returns that sheet as an IDispatch object.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [
 ComImport,
 Guid("000208D7-0000-0000-C000-000000000046"),
 TypeIdentifier
    ]
    public interface Sheets : IEnumerable
    {
        [IndexerName("_Default")]
        object this[
            [MarshalAs(UnmanagedType.Struct), In]
            object Index] {
            [
                return:
                    MarshalAs(UnmanagedType.IDispatch)
            ]
            [
                DispId(0)
            ]
            get;
        }
    }
}

/*
 * Declares Excel's Workbooks collection for embedded interop: Add creates a workbook, optionally
 * from Template, and Close closes all open workbooks. LCIDConversion(1) and LCIDConversion(0)
 * place the locale ID after Template and as Close's only native argument.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [
 ComImport,
 Guid("000208DB-0000-0000-C000-000000000046"),
 DefaultMember("_Default"),
 TypeIdentifier
    ]
    public interface Workbooks : IEnumerable
    {
        [
            return:
                MarshalAs(UnmanagedType.Interface)
        ]
        [
            DispId(181),
            LCIDConversion(1)
        ]
        Microsoft.Office.Interop.Excel.Workbook Add(
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object Template);

        [
            DispId(277),
            LCIDConversion(0)
        ]
        void Close();
    }
}

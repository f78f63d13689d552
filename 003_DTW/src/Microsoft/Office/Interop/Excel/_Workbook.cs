/*
 * Declares the part of Excel's _Workbook COM interface used here: closing a workbook, reaching its
 * worksheets and saving it under a new name. TypeIdentifier embeds it by GUID, so at run time it
 * matches Excel's own interface. Every parameter except AccessMode is an optional VARIANT. Callers
 * can therefore pass only the arguments they need, and C# fills each omitted one with
 * Type.Missing, which Excel treats as its default.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [
 ComImport,
 Guid("000208DA-0000-0000-C000-000000000046"),
 TypeIdentifier
    ]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) means the native method takes a locale ID as a fourth argument, after
        /// the three declared ones, and the runtime supplies it.
        /// </summary>
        [
            DispId(277),
            LCIDConversion(3)
        ]
        void Close(
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object SaveChanges,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object Filename,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object RouteWorkbook);

        /// <summary>
        /// Returns the workbook's Sheets collection; callers index it by sheet name or number to
        /// reach a single worksheet.
        /// </summary>
        Sheets Worksheets
        {
            [
                return:
                    MarshalAs(UnmanagedType.Interface)
            ]
            [
                DispId(494)
            ]
            get;
        }

        /// <summary>
        /// LCIDConversion(12) appends the locale ID after all twelve declared parameters.
        /// AccessMode is a plain enum that defaults to xlNoChange rather than an optional VARIANT.
        /// </summary>
        [
            DispId(1925),
            LCIDConversion(12)
        ]
        void SaveAs(
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object Filename,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object FileFormat,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object Password,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object WriteResPassword,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object ReadOnlyRecommended,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object CreateBackup,
                [
                    Optional,
                    In,
                    DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)
                ]
                XlSaveAsAccessMode AccessMode,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object ConflictResolution,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object AddToMru,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object TextCodepage,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object TextVisualLayout,
                [
                    Optional,
                    MarshalAs(UnmanagedType.Struct),
                    In
                ]
                object Local);
    }
}

/*
 * Declares COM interop interfaces for the COM+ administration catalog. TypeIdentifier marks each
 * one for type equivalence, so the runtime matches it with the real COM type by GUID and no
 * separate interop assembly is needed. Work starts at ICOMAdminCatalog, which returns named
 * collections and can start, stop or import into applications. Each ICatalogCollection holds
 * ICatalogObject entries, whose properties are read and written by name. A collection must be
 * populated before its items or Count reflect the catalog. Edits made through the Value indexer
 * reach the catalog only after SaveChanges.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace COMAdmin
{
    [
 ComImport,
 TypeIdentifier,
 Guid("DD662187-DFC2-11D1-A2CF-00805FC79235")
    ]
    public interface ICOMAdminCatalog
    {
        /// <summary>
        /// Returns the named collection as an IDispatch object, which callers cast to
        /// ICatalogCollection before populating it.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCollection(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrCollName);

        /// <summary>
        /// Connects to the catalog on the named server and returns that catalog's root collection
        /// as an IDispatch object.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Connect(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrCatalogServerName);

        [DispId(6)]
        void ImportComponent(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrApplIDOrName,
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrCLSIDOrProgID);

        [DispId(8)]
        void ShutdownApplication(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrApplIDOrName);

        [DispId(22)]
        void StartApplication(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrApplIDOrName);
    }

    [
 ComImport,
 TypeIdentifier,
 Guid("6EB22872-8A19-11D0-81B6-00A0C9231C29")
    ]
    public interface ICatalogCollection : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works directly on a collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
                   MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        object this[
            [In]
            int lIndex] {
            [return:
                MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1)]
            get;
        }

        int Count {
            [DispId(1610743810)]
            get;
        }

        [DispId(1610743811)]
        void Remove(
            [In]
            int lIndex);

        [DispId(1610743812)]
        [return:
            MarshalAs(UnmanagedType.IDispatch)]
        object Add();

        [DispId(2)]
        void Populate();

        /// <summary>
        /// Commits pending additions, removals and property changes to the catalog, and returns the
        /// catalog's int result.
        /// </summary>
        [DispId(3)]
        int SaveChanges();

        [DispId(4)]
        [return:
            MarshalAs(UnmanagedType.IDispatch)]
        object GetCollection(
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrCollName,
            [MarshalAs(UnmanagedType.Struct), In]
            object varObjectKey);

        bool AddEnabled {
            [DispId(7)]
            get;
        }
    }

    [
 ComImport,
 Guid("6EB22871-8A19-11D0-81B6-00A0C9231C29"),
 TypeIdentifier
    ]
    public interface ICatalogObject
    {
        /// <summary>
        /// IndexerName exposes this indexer as Value to other languages, while C# still writes
        /// obj["Prop"]. Property values travel in both directions as VARIANTs
        /// (UnmanagedType.Struct).
        /// </summary>
        [IndexerName("Value")]
        object this[
            [MarshalAs(UnmanagedType.BStr), In]
            string bstrPropName] {
            [return:
                MarshalAs(UnmanagedType.Struct)]
            [DispId(1)]
            get;

            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Key {
            [return:
                MarshalAs(UnmanagedType.Struct)]
            [DispId(2)]
            get;
        }

        object Name {
            [return:
                MarshalAs(UnmanagedType.Struct)]
            [DispId(3)]
            get;
        }
    }
}

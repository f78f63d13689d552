/*
 * Wraps a held object so callers can load a record by key, fill it from an XML string, and read
 * its NCMCode and AbsEntry as text.
 */
namespace DTW
{
    using SAPbobsCOM;
    using System.Xml.Schema;
    using System.Windows.Forms;

    public static partial class ClassExtension
    {
        private sealed partial class NcmObjAccessor
        {
            /// <summary>
            /// Must be assigned before any method is called, since each one dereferences it.
            /// </summary>
            public NewVersionExposeObj ncmObj;

            public void LoadCXMLIntoTemplate(string xmlSchema, string strKey)
            {
                ncmObj.GetByKey(strKey);
                // XML is applied only when the loaded AbsEntry, as text, equals strKey; otherwise
                // nothing changes.
                if (ClassExtension.DTWObjToString(ncmObj.objDataInterface.AbsEntry) == strKey)
                {
                    ncmObj.objDataInterface.FromXMLString(xmlSchema);
                }
            }

            public string SERIESNAME()
            {
                return ncmObj.objDataInterface.NCMCode.ToString();
            }

            public string ABSENTRY()
            {
                return ncmObj.objDataInterface.AbsEntry.ToString();
            }
        }
    }

}

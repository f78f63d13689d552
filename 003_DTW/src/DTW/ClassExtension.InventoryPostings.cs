/*
 * Overwrites an object's data interface from XML, but only when its DocumentEntry, read back as a
 * string, equals the requested key.
 */
using SAPbobsCOM;
using System.Data.Odbc;
using System.Security.AccessControl;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Dynamic;

namespace DTW
{
    public static partial class ClassExtension
    {
        public static void ReadTable(string xmlSchema, string strKey, NewVersionExposeObj incObj)
        {
            incObj.GetByKey(strKey);
            // Any mismatch leaves the data interface untouched and raises no error.
            if (DTWObjToString(incObj.objDataInterface.DocumentEntry) == strKey)
            {
                incObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }
        public static void QueryObjectData(string xmlSchema, string strKey, NewVersionExposeObj iqrObj)
        {
            // The key is parsed to an int for the service parameters, with 0 passed as the
            // fallback argument.
            iqrObj.objParams.DocumentEntry = DTWStringToInt(strKey, 0);
            // Fetching through the service replaces the data interface before the key check below.
            iqrObj.objDataInterface = iqrObj.objService.Get(iqrObj.objParams);
            iqrObj.GetByKey(strKey);
            if (DTWObjToString(iqrObj.objDataInterface.DocumentEntry) == strKey)
            {
                iqrObj.objDataInterface.FromXMLString(xmlSchema);//set Service table's data
            }
        }
    }
}

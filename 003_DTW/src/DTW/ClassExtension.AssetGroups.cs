/*
 * Static helpers over a NewVersionExposeObj that load a record by key, read its Code, or fetch a
 * record through the object's service. The string setters call GetByKey first and then overwrite
 * the loaded record from XML. The query-parameter helpers write the key into objParams.Code and
 * replace objDataInterface with the service result.
 */
using System.Windows.Forms;

namespace DTW
{
    public static partial class ClassExtension
    {
        public static void AcsRecSetString(NewVersionExposeObj acsObj, string xmlSchema, string strKey)
        {
            acsObj.GetByKey(strKey);
            // The XML is applied only when the record now held carries the requested key, so a
            // lookup that leaves some other record loaded is left untouched.
            if (DTWObjToString(acsObj.objDataInterface.Code) == strKey)
            {
                var item = acsObj.objDataInterface;
                item.FromXMLString(xmlSchema);
            }
        }

        public static string AcsRecSetCode(NewVersionExposeObj acsObj)
        {
            return acsObj.objDataInterface.Code;
        }

        /// <summary>
        /// Returns the Code field, exactly as AcsRecSetCode does.
        /// </summary>
        public static string AcsRecSetU_Name(NewVersionExposeObj acsObj)
        {
            return acsObj.objDataInterface.Code;
        }

        public static void AsRecSetQueryParams(NewVersionExposeObj agsObj, string strKey)
        {
            agsObj.objParams.Code = strKey;
            // The service result replaces objDataInterface, so later reads such as AcsRecSetCode
            // see the fetched record.
            agsObj.objDataInterface = agsObj.objService.Get(agsObj.objParams);
        }

        public static void AgsRecSetString(NewVersionExposeObj agsObj, string xmlSchema, string strKey)
        {
            // Follows the same guarded load-then-overwrite steps as AcsRecSetString.
            agsObj.GetByKey(strKey);
            if (DTWObjToString(agsObj.objDataInterface.Code) == strKey)
            {
                var item = agsObj.objDataInterface;
                item.FromXMLString(xmlSchema);
            }
        }

        public static string AgsRecSetCode(NewVersionExposeObj agsObj)
        {
            return agsObj.objDataInterface.Code;
        }

        public static string AgsRecSetU_Name(NewVersionExposeObj agsObj)
        {
            return agsObj.objDataInterface.Code;
        }

        public static void AsRecSetQueryParams(NewVersionExposeObj adgObj, string userObjKey, string strKey)
        {
            var item = adgObj.objParams;
            item.Code = strKey;
            adgObj.objDataInterface = adgObj.objService.Get(adgObj.objParams);
        }
    }
}

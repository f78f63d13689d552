/*
 * Loads an SAP Business One object into a shared NewVersionExposeObj by its key and, in the
 * SetByKey methods, overwrites it from an XML string once the loaded Code matches. SetKey fills
 * the params' Code and replaces objDataInterface with the service's Get result. GetCode and
 * ReturnKey both cast that current Code to string.
 */
using SAPbobsCOM;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DTW
{
    public static partial class ClassExtension
    {
        private sealed partial class DppObjClosure
        {
            public NewVersionExposeObj dppObj;

            public void SetByKey(string xmlSchema, string strKey)
            {
                dppObj.GetByKey(strKey);
                // The XML is applied only when the loaded Code, compared as text through
                // DTWObjToString, equals strKey; otherwise the object is left as GetByKey loaded
                // it.
                if (DTWObjToString(dppObj.objDataInterface.Code) == strKey)
                {
                    dppObj.objDataInterface.FromXMLString(xmlSchema);
                }
            }

            public string GetCode()
            {
                return (string)dppObj.objDataInterface.Code;
            }

            public string ReturnKey()
            {
                return (string)dppObj.objDataInterface.Code;
            }
        }

        private sealed class DpaObjClosure
        {
            public NewVersionExposeObj dpaObj;

            public void SetKey(string strKey)
            {
                dpaObj.objParams.Code = strKey;
                // Code must be set before Get, because Get reads objParams; the result replaces
                // objDataInterface, so later GetCode calls see the new object.
                dpaObj.objDataInterface = dpaObj.objService.Get(dpaObj.objParams);
            }

            public void SetByKey(string xmlSchema, string strKey)
            {
                dpaObj.GetByKey(strKey);
                if (DTWObjToString(dpaObj.objDataInterface.Code) == strKey)
                {
                    dpaObj.objDataInterface.FromXMLString(xmlSchema);
                }
            }

            public string GetCode()
            {
                return (string)dpaObj.objDataInterface.Code;
            }

            public string ReturnKey()
            {
                return (string)dpaObj.objDataInterface.Code;
            }
        }

        private sealed partial class AcsObjClosure
        {
            public NewVersionExposeObj acsObj;

            public void SetKey(string strKey)
            {
                acsObj.objParams.Code = strKey;
                // Same order as the other SetKey: write Code first, then fetch.
                acsObj.objDataInterface = acsObj.objService.Get(acsObj.objParams);
            }
        }
    }
}

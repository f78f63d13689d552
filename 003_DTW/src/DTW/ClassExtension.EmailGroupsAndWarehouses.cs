/*
 * Extension helpers load an email group or warehouse record by key into a NewVersionExposeObj,
 * apply an XML string to its data interface, and read the key back as a string. Each update calls
 * GetByKey first and applies the XML only when the loaded record's code equals the requested key.
 */
using BOLib = Microsoft.VisualBasic.CompilerServices;

using SAPbobsCOM;

namespace DTW
{
    public static partial class ClassExtension
    {
        #region "Partner"

        public static void UpdateEmailGroupDataInterface(NewVersionExposeObj egpObj, string xmlSchema, string strKey)
        {
            egpObj.GetByKey(strKey);

            // When the loaded record's code differs from strKey, the XML is skipped rather than
            // written onto another record.
            if (DTWObjToString(egpObj.objDataInterface.EmailGroupCode) == strKey)
            {
                egpObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static string EmailGroupKeyToString(NewVersionExposeObj egpObj)
        {
            return egpObj.objDataInterface.EmailGroupCode.ToString();
        }
        #endregion

        #region "Warehouse"

        public static void WarehouseGetByKey(NewVersionExposeObj ccsObj, string strKey)
        {
            ccsObj.objParams.WarehouseCode = strKey;
            // The fetched object replaces objDataInterface, so any unsaved edits on the previous
            // one are dropped.
            ccsObj.objDataInterface = ccsObj.objService.Get(ccsObj.objParams);
        }

        public static void UpdateWarehouseDataInterface(NewVersionExposeObj ccsObj, string xmlSchema, string strKey)
        {
            ccsObj.GetByKey(strKey);

            if (DTWObjToString(ccsObj.objDataInterface.WarehouseCode) == strKey)
            {
                ccsObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static string WarehouseKeyToString(NewVersionExposeObj ccsObj)
        {
            return ccsObj.objDataInterface.WarehouseCode.ToString();
        }
        #endregion

    }
}

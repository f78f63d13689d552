/*
 * Extension methods on NewVersionExposeObj that load a record by its key and read back its
 * AbsEntry or BarCode. The two MoveToKey variants call GetByKey, then apply the XML schema to
 * objDataInterface only when the loaded AbsEntry, as a string, equals the requested key.
 */
using System;
using SAPbobsCOM;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace DTW
{
    public static partial class ClassExtension
    {

        public static void MoveToKey(this NewVersionExposeObj blaObj, string xmlSchema, string strKey)
        {
            blaObj.GetByKey(strKey);

            // Comparing string forms keeps the XML from being written onto a record whose entry
            // differs from strKey.
            if (DTWObjToString(blaObj.objDataInterface.AbsEntry) == strKey)
            {
                blaObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static void GetService(this NewVersionExposeObj bcsObj, string strKey)
        {
            // The key goes into objParams before Get, because Get reads objParams.
            bcsObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            bcsObj.objDataInterface = bcsObj.objService.Get(bcsObj.objParams);
        }

        public static void MoveToKeyByService(this NewVersionExposeObj bcsObj, string xmlSchema, string strKey)
        {
            bcsObj.GetByKey(strKey);

            if (DTWObjToString(bcsObj.objDataInterface.AbsEntry) == strKey)
            {
                bcsObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static String GetCode(this NewVersionExposeObj blaObj)
        {
            return blaObj.objDataInterface.AbsEntry.ToString();
        }

        public static String GetBarCode(this NewVersionExposeObj blaObj)
        {

            return blaObj.objDataInterface.AbsEntry.ToString();
        }

        public static String GetServiceBarCode(this NewVersionExposeObj bcsObj) {
            // Reads BarCode, whereas GetBarCode above returns AbsEntry.
            return bcsObj.objDataInterface.BarCode.ToString();
        }

        public static String GetServiceCode(this NewVersionExposeObj bcsObj) {
            return bcsObj.objDataInterface.AbsEntry.ToString(); 
        }
    }
}

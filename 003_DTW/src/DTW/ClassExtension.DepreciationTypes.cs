/*
 * Helpers that load records through a service object and render their fields as strings. A lookup
 * writes a key into the params object, and the service's Get result replaces the data interface
 * that the string helpers later read.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Security;
using ADODB;
using Microsoft.VisualBasic.Compatibility;

namespace DTW
{
    public static partial class ClassExtension
    {
        private static string BatchObjToString(NewVersionExposeObj batObj)
        {
            // Joins Code and Attribute with a comma before conversion, so code A1 and attribute X
            // give "A1,X".
            return DTWObjToString(batObj.objDataInterface.Code + "," + batObj.objDataInterface.Attribute);
        }

        private static string BatchObjAbsEntryString(NewVersionExposeObj batObj)
        {
            return DTWObjToString(batObj.objDataInterface.AbsEntry);
        }

        private static void GetByKey(NewVersionExposeObj dtpObj, string strKey)
        {
            // Code must be set before Get, because Get reads the params object.
            dtpObj.objParams.Code = strKey;
            dtpObj.objDataInterface = dtpObj.objService.Get(dtpObj.objParams);
        }

        private static void GetByKeyIfExistAddNew(NewVersionExposeObj dtpObj, string xmlSchema, string strKey)
        {
            dtpObj.GetByKey(strKey);
            // The XML is applied only when the loaded record's code matches the key; otherwise the
            // fetched interface is left unchanged.
            if (DTWObjToString(dtpObj.objDataInterface.Code) == strKey)
            {
                dtpObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        private static string DTWObjCodeString(NewVersionExposeObj dtpObj)
        {
            return dtpObj.objDataInterface.Code;
        }

        private static string DTWObjKeyString(NewVersionExposeObj dtpObj)
        {
            // Returns Code, the same value as DTWObjCodeString.
            return dtpObj.objDataInterface.Code;
        }

        private static void DppGetByKey(NewVersionExposeObj dppObj, string strKey)
        {
            // Same steps as GetByKey: set the key, then replace the data interface with the
            // service result.
            dppObj.objParams.Code = strKey;
            dppObj.objDataInterface = dppObj.objService.Get(dppObj.objParams);
        }
    }
}

/*
 * Reads fields from a NewVersionExposeObj's data interface as strings and loads that interface
 * either through its service or by key lookup. RestoreFromXml looks the record up by key and
 * applies the XML only when the loaded AbsEntry string equals the requested key, so the XML is not
 * applied if the lookup loads a different record.
 */
using System.Windows.Forms;
using SAPbobsCOM;

namespace DTW
{
    public static partial class ClassExtension
    {
        // 获取科目确定对象的科目代码
        private static string GetAccountDeterminationCode(NewVersionExposeObj AccountDeterminationobj)
        {
            return (string)DTWObjToString(AccountDeterminationobj.objDataInterface.Code);
        }

        // 按AbsEntry读取对象数据
        private static void LoadByAbsEntry(NewVersionExposeObj bslObj, string strKey)
        {
            // AbsEntry must be set on the params before Get, which fetches with them and replaces
            // objDataInterface.
            bslObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            bslObj.objDataInterface = bslObj.objService.Get(bslObj.objParams);
        }

        // 按主键读取，AbsEntry一致时用XML还原对象数据
        private static void RestoreFromXml(NewVersionExposeObj binObj, string xmlSchema, string strKey)
        {
            binObj.GetByKey.Invoke(strKey);
            // Compared as strings, so the key must match AbsEntry's string form exactly.
            if (DTWObjToString(binObj.objDataInterface.AbsEntry) == strKey)
            {
                binObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        // 获取仓库
        private static string GetWarehouse(NewVersionExposeObj binObj)
        {
            return (string)DTWObjToString(binObj.objDataInterface.Warehouse);
        }

        // 获取AbsEntry
        private static string GetAbsEntry(NewVersionExposeObj binObj)
        {
            return (string)DTWObjToString(binObj.objDataInterface.AbsEntry);
        }
    }
}

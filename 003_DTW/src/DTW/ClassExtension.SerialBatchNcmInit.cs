/*
 * Extension methods that wire the delegate slots of a NewVersionExposeObj so shared code can read
 * a record's key, fetch a record by key and apply XML to it. Fetches set a key on objParams, call
 * objService.Get and replace objDataInterface, which the key getters then read.
 */
using System.Windows.Forms;
using SAPbobsCOM;

namespace DTW {
    public static partial class ClassExtension {

        /// <summary>
        /// 获取key值
        /// </summary>
        /// <param name="srnObj"></param>
        static public void InitSrnObj(this NewVersionExposeObj srnObj) {
            // Both getters read objDataInterface, so it must already be loaded when they run.
            srnObj.GetkeyValue = () => srnObj.objDataInterface.DocEntry.ToString();
            srnObj.GetServiceGetProperty = () => srnObj.objDataInterface.DocEntry.ToString();
        }

        static public void InitBtnObj(this NewVersionExposeObj btnObj) {
            btnObj.GetByKey = (strKey) => {
                btnObj.objParams.DocEntry = strKey;
                btnObj.objDataInterface = btnObj.objService.Get(btnObj.objParams);
            };
            btnObj.SetByKey = (xmlSchema, strKey) => {
                btnObj.GetByKey(strKey);
                // The XML is applied only when the fetched DocEntry, converted by DTWObjToString,
                // matches strKey; otherwise it is ignored.
                if (DTWObjToString(btnObj.objDataInterface.DocEntry) == strKey) {
                    btnObj.objDataInterface.FromXMLString(xmlSchema);
                }
            };
            btnObj.GetkeyValue = () => btnObj.objDataInterface.DocEntry.ToString();
            btnObj.GetServiceGetProperty = () => btnObj.objDataInterface.DocEntry.ToString();
        }

        static public void InitNcmObj(this NewVersionExposeObj ncmObj) {
            ncmObj.GetByKey = (strKey) => {
                // This object is keyed by AbsEntry, and only GetByKey is set here.
                ncmObj.objParams.AbsEntry = strKey;
                ncmObj.objDataInterface = ncmObj.objService.Get(ncmObj.objParams);
            };
        }
    }
}

using System;
using System.Runtime.InteropServices;
using SAPbobsCOM;
using System.Windows.Forms;
using ADODB;

namespace DTW
{
    public static partial class ClassExtension
    {
        #region "Withholding tax codes services"

        /// <summary>
        /// Adds the withholding tax code held by the DTW object.
        /// </summary>
        public static void AddWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj)
        {
            // Sends whatever data interface the DTW object currently holds, so it must be filled
            // before this call.
            wtdService.AddWTDCode(wtdObj.objDataInterface);
        }

        /// <summary>
        /// Updates the withholding tax code held by the DTW object.
        /// </summary>
        public static void UpdateWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj)
        {
            wtdService.UpdateWTDCode(wtdObj.objDataInterface);
        }

        /// <summary>
        /// Reads the withholding tax code with the specified AbsEntry.
        /// </summary>
        public static void DTW_GetByKeyWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj, string strKey)
        {
            // A key that does not parse becomes AbsEntry 0 rather than throwing.
            wtdObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            // The record returned by the service replaces the one the DTW object held, so later
            // add, update or key calls act on it.
            wtdObj.objDataInterface = wtdObj.objService.Get(wtdObj.objParams);
        }

        /// <summary>
        /// Reads the object with the specified Key and loads the XML data into it when found.
        /// </summary>
        public static void GetByKeyWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj, string xmlSchema, string strKey)
        {
            wtdObj.GetByKey(strKey);

            // The read may leave a different record or none loaded, so XML is applied only when
            // the loaded AbsEntry, as a string, equals the requested key exactly; a key such as
            // "007" never matches 7.
            if (DTWObjToString(wtdObj.objDataInterface.AbsEntry) == strKey)
            {
                wtdObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        /// <summary>
        /// DTW Return Key Value Object In String (AbsEntry)
        /// </summary>
        public static string AbsEntryKeyWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj)
        {
            return wtdObj.objDataInterface.AbsEntry.ToString();
        }

        /// <summary>
        /// Returns AbsEntry, the same value as AbsEntryKeyWithholdingTaxDefinitionService, not a
        /// separate code field.
        /// </summary>
        public static string CodeKeyWithholdingTaxDefinitionService(this global::SAPbobsCOM.WitholdingTaxDefinitionService wtdService, NewVersionExposeObj wtdObj)
        {
            return wtdObj.objDataInterface.AbsEntry.ToString();
        }

        #endregion

        #region "Recurring Transaction Service"
        /// <summary>
        /// Reads the recurring transaction with the specified Code and loads the XML data into it when found.
        /// </summary>
        public static void GetByKeyRecurringTransactionService(this global::SAPbobsCOM.RecurringTransactionService rsbService, NewVersionExposeObj rsbObj, string xmlSchema, string strKey)
        {
            rsbObj.GetByKey(strKey);

            // XML is loaded only when the loaded Code equals the requested key exactly, so a
            // failed or mismatched read leaves the record untouched.
            if (DTWObjToString(rsbObj.objDataInterface.Code) == strKey)
            {
                rsbObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        /// <summary>
        /// Reads the recurring transaction with the specified Code.
        /// </summary>
        public static void DTW_GetByKeyRecurringTransactionService(this global::SAPbobsCOM.RecurringTransactionService rsbService, NewVersionExposeObj rsbObj, string strKey)
        {
            // The key is passed to the service unchanged, with no conversion or trimming.
            rsbObj.objParams.Code = (strKey);
            rsbObj.objDataInterface = rsbObj.objService.Get(rsbObj.objParams);
        }
        #endregion


    }
}

/*
 * Logs a failed row to the sub-log and decides whether the transfer may go on, and writes currency
 * exchange rates through the business object held by ModMain. LogProcess raises the shared error
 * counters, builds errMsg with ErrorMessage, adds a run-mode note taken from the Transfer/Run
 * settings, writes the result with logSt.CreateSublog and clears errMsg. Its return value tells
 * the caller whether processing should continue. MaintainCurrencyRate reads the currency, date and
 * value cells of one row and returns 0 on success or an error code from the company object.
 */
using System;
using ADODB;
using SAPbobsCOM;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DTW
{
    partial class ModLoadSub
    {
        public static bool LogProcess(int status)
        {
            bool LogProcess = true;
            int vErrCode;
            bool vIsFoundError;
            bool vIsCounted;

            // errorCount rises on every call, whatever the status, so the MaxError check below
            // compares against every logged error and not only the counted ones.
            errorCount = errorCount + 1;
            vErrCode = 0;
            errMsg = (string)ErrorMessage(ref vErrCode, ref errMsg, ref status);
            // Extractor, map-collection, compose and map-XSLT statuses stop the run at once and
            // leave the add and update counters alone. Statuses 1, 2 and 24 are counted, and any
            // other status is only logged.
            switch (status)
            {
                case ModCommon.C_STATUS_EXTRACTOR:
                case ModCommon.C_STATUS_MAPCOLLECTION:
                case ModCommon.C_STATUS_COMPOSE:
                case ModCommon.C_STATUS_MAPXSLT:
                    LogProcess = false;
                    vIsCounted = false;
                    break;
                case 1:
                case 2:
                case 24:
                    vIsCounted = true;
                    break;
                default:
                    vIsCounted = false;
                    break;
            }

            if (vIsCounted)
            {
                // Among the counted statuses, only 1 goes to AddErrCnt, while 2 and 24 go to
                // UpdErrCnt.
                if (status == 1 || status == -1)
                {
                    AddErrCnt = AddErrCnt + 1;
                }
                else
                {
                    UpdErrCnt = UpdErrCnt + 1;
                }
                bool vRollback = DTW.ClassExtension.convertStrToBool(ModMain.config.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim());
                bool vTest = DTW.ClassExtension.convertStrToBool(ModMain.config.SelectSingleNode("Transfer/Run/TestRun").InnerText.Trim());
                // Example: with MaxError set to 3 and no rollback, the third logged error appends
                // str30108 with "???" replaced by 3 and returns false.
                int vErrMaxCount = DTW.ClassExtension.DTWStringToInt(ModMain.config.SelectSingleNode("Transfer/Run/MaxError").InnerText, 0);
                // Both modes check conditions in the same order. Rollback stops the run, the
                // no-rollback flag only notes roll back and goes on, and then the max-error limit
                // is checked. Test mode alone adds a Test Run note when none of these apply.
                if (vTest == true)
                {
                    //vTest = True(Test Mode）
                    if (vRollback == true)
                    {
                        errMsg = errMsg + "65171" + '\t' + '\t' + "roll back";
                        LogProcess = false;
                    }
                    else if (iNoRollbackFlag == 1)
                    {
                        errMsg = errMsg + "65171" + '\t' + '\t' + "roll back";
                    }
                    else if (errorCount >= vErrMaxCount)
                    {
                        errMsg = errMsg + DTW.Properties.Resources.str30108.Replace("???", vErrMaxCount.ToString());
                        LogProcess = false;
                    }
                    else
                    {
                        errMsg = errMsg + "65171" + '\t' + '\t' + " Test Run";
                    }
                }
                else
                {
                    //vTest = False(Normal Mode)
                    if (vRollback == true)
                    {
                        errMsg = errMsg + "65171" + '\t' + '\t' + "roll back";
                        LogProcess = false;
                    }
                    else if (iNoRollbackFlag == 1)
                    {
                        errMsg = errMsg + "65171" + '\t' + '\t' + "roll back";
                    }
                    else if (errorCount >= vErrMaxCount)
                    {     //when not rollback, check the current error count exceed the set max error count
                        errMsg = errMsg + DTW.Properties.Resources.str30108.Replace("???", vErrMaxCount.ToString());
                        LogProcess = false;
                    }
                }
                // errFieldMsg is cleared only for counted statuses.
                errFieldMsg = null;
            }
            vIsFoundError = false;
            logSt.CreateSublog(logNum, errMsg, vIsFoundError, "", -1, false, "");
            errMsg = null;
            return LogProcess;

        }

        public static int MaintainCurrencyRate(string[] pStr, ref int pSig)
        {
            int vErrCode;
            int vCurrencyCol;
            int vDateCol;
            int vValueCol;

            try
            {


                // The column indexes are looked up by key name on every call and then used to
                // index pStr directly.
                vCurrencyCol = ModLoadSub.KeyPosition("currency");
                vDateCol = ModLoadSub.KeyPosition("date");
                vValueCol = ModLoadSub.KeyPosition("value");

                // A pSig of 0 passes false as the last SetCurrencyRate argument, and any other
                // value passes true.
                if (pSig == 0)
                {

                    // A date or number cell that fails to convert throws and is handled by the
                    // catch below.
                    ModMain.vBP.SetCurrencyRate(pStr[vCurrencyCol], global::System.Convert.ToDateTime(pStr[vDateCol]), global::System.Convert.ToDouble(pStr[vValueCol]), false);

                }
                else
                {

                    ModMain.vBP.SetCurrencyRate(pStr[vCurrencyCol], global::System.Convert.ToDateTime(pStr[vDateCol]), global::System.Convert.ToDouble(pStr[vValueCol]), true);
                }

                vErrCode = 0;
            }
            catch (Exception exc)
            {
                int vErrResult;


                ((ICompany)ModMain.vCmp).GetLastError(out vErrResult, out errMsg);
                // When GetLastError reports 0, the company object has no error code for this
                // failure, so -1 is returned instead.
                if (vErrResult == 0)
                {
                    vErrCode = -1;
                }
                else
                {
                    vErrCode = vErrResult;
                }
            }
            return vErrCode;
        }

    }
}

/*
 * Imports the rows of a parsed source file into the SAP Business One company through the DI API,
 * one business object per row, logging each add or update and driving the progress dialog.
 * SetAddObject reads the run flags from the Transfer config and then either hands the whole job to
 * MultiThreadHandler or walks the rows itself: it picks add or update, builds the object from XML,
 * calls Add or Update and logs the outcome through logSt. SetAddObject_UnNormal uses the same row
 * loop but calls MaintainCurrencyRate with an add or update type code instead of building XML.
 * Both share class-level state: the itemLineArray rows, whose row 0 holds column names, the
 * success and failure counters, errMsg, errXmlStr, and the commit and cancel flags. Both end by
 * rolling back or committing the company transaction, and getOBjectKey2 builds the key text
 * written in every log line.
 */
using SAPbobsCOM;
using System;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility;
using Microsoft.VisualBasic.Compatibility.VB6;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Windows.Forms.Layout;
namespace DTW {

internal partial class ModLoadSub
{
    /// <summary>
    /// Returns false when logging or ending the transaction fails. Row failures are logged and,
    /// unless Rollback is set, do not stop the import.
    /// </summary>
    private static bool SetAddObject(ref XmlDocument config)
    {
        ModMain.Log4Debug("import process 3,SetAddObject");
        int oRetCode = 0;
        int i = 0;
        int cnt = 0;
        int p;
        string okey = null;
        
        bool TestRun, Rollback, Import, Update;
        
        int oFilesTypes;
        int progressBarValue;
        int tRv = 0;   //is just use for judging to call ICompany.EndTransaction(ICompany.SBOWfTransOpt)
        
        bool lCatFlag;
        
        // iCommitFlag marks a commit in progress. iCommitSucFlag stays 1 until a failure during a
        // commit moves the counts to the error side.
        iCommitFlag = 0;
        iCommitSucFlag = 1;
        
        bool vBool;
        vBool = false;

        //transaction flag, whether use transaction
        Rollback = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim());
        //test flag whether only run the transaction but not save data to database
        TestRun = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/TestRun").InnerText);
        //files type
        oFilesTypes = ClassExtension.DTWStringToInt(config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText, 0);
        //Import
        Import = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Import").InnerText);
        //Whether update existing objects
        Update = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Update").InnerText);
        //add all item object if tag is true
        bool lAddAllItem = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/AddAllItems").InnerText);
        //whether use multithread to add business objects, not used together with transactions
        bool lMultiThread = false;

        // The MultiThread node is optional, and without it the import runs on this thread.
        if (config.SelectNodes("Transfer/Run/MultiThread").Count > 0)
        {
            lMultiThread = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/MultiThread").InnerText);
        }

        // Data rows run from index 2 to UBound, so the count is UBound - 1; for example, UBound 5
        // gives rows 2 to 5, which is 4 records.
        TotalRecordCount = (Information.UBound(itemLineArray[1], 1) - 1);

        progressBarValue = 0;
        dlgProgress.DefInstance.SetProgressBoundaries(ref progressBarValue, ref TotalRecordCount);

        dlgProgress.DefInstance.Show();
        dlgProgress.DefInstance.Refresh();

        vBool = true;
        //object pointer array for locating object property
        string oheader = null;
        string otag = null, oCurrentElement;
        int oEndPosition = 0;
        // prepareHeader fills oheader, otag and oEndPosition once, and SetObjectProperty5 reuses
        // them for every row.
        modFileExtractor.prepareHeader(ref oheader, ref otag, ref oEndPosition);
        
        int[] objectArray = modFileExtractor.CreatePointer();
        
        // With XMLAsString set, GetBusinessObjectFromXML and Browser.ReadXml take XML text rather
        // than a file path.
        ModMain.vCmp.XMLAsString = true;
        progressRecordCount = 0;
        AddSucCnt = 0;
        UpdSucCnt = 0;

  
        string xmlStr = string.Empty;
        // Multithreading is used only when neither Rollback nor TestRun asks for a transaction.
        // The handler then does all the adding and logging, and the cancel flag is cleared because
        // this loop never runs.
        if (lMultiThread && !Rollback && !TestRun)
        {
            MultiThreadHandler.Instance.SetLogManger(logSt, logNum);
            MultiThreadHandler.Instance.IsOption2Checked = iNoRollbackFlag == 1;
            MultiThreadHandler.Instance.OnPrepareJob();
            MultiThreadHandler.Instance.Run();
            vBool = true;
            iCancelProgress =0;
        }
        else
        {
             int start_BOIndex=2;
            // Rows are handled one at a time, and each row's try block keeps a failing row from
            // escaping the loop.
            for (cnt = start_BOIndex; cnt <= Information.UBound(itemLineArray[1], 1); cnt++)
            {
                try
                {
                    ModMain.Log4Debug("import  " + cnt.ToString() + " start");

                    tRv = 0;
                    MessageID = "";
                    okey = "";   //print
                    // i selects the action for this row: 1 adds, 2 updates and 25 marks a failed
                    // row. With both Import and Update set, a row whose key is not found by
                    // SeekDataByKey3 falls back to an add.
                    if (Update && Import)
                    {
                        i = 2;   //update
                        if (!SeekDataByKey3(ref cnt))
                        {
                            i = 1;   //add
                        }
                    }
                    else if (Import)
                    {
                        i = 1;
                    }
                    else if (Update)
                    {
                        i = 2;
                        if (!SeekDataByKey3(ref cnt))
                        {
                            errMsg = "Can not find this object in B1";
                            // Err().Raise throws into the catch below, and errMsg has already been
                            // set, so the log line carries the reason.
                            Information.Err().Raise(1000);
                            tRv = -1;
                        }
                    }

                    if (Rollback || TestRun)
                    {
                        // The transaction opens on the first row that needs it and stays open
                        // across rows until the end of the method.
                        if (!ModMain.vCmp.InTransaction)
                        {
                            ModMain.vCmp.StartTransaction();
                            iCommitFlag = 0;
                            iCommitSucFlag = 1;
                        }
                    }

                    if (i != 25)
                    {
                        // Objects whose name starts with "U_" get their header data from
                        // SetBOHeaderData3. Every other object is built from the XML that
                        // SetObjectProperty5 produces, with true for an add and false for an
                        // update.
                        if (ModMain.cs.m_boName.Length >= 2 && ModMain.cs.m_boName.Substring(0, 2) == "U_")
                        {
                            SetBOHeaderData3(ref cnt, i);
                        }
                        else if (i == 1)
                        {
                            xmlStr = modFileExtractor.SetObjectProperty5(cnt, objectArray, oheader, otag, oEndPosition, true, lAddAllItem, config);
                            ModMain.vBP = ModMain.vCmp.GetBusinessObjectFromXML(xmlStr, 0);
                        }
                        else if (i == 2)
                        {
                            xmlStr = modFileExtractor.SetObjectProperty5(cnt, objectArray, oheader, otag, oEndPosition, false, lAddAllItem, config);
                            // An update reads the XML into the object already held in ModMain.vBP
                            // instead of creating a new one.
                            ModMain.vBP.Browser.ReadXml(xmlStr, 0);
                        }
                    }
                    //add
                    if (i != 25)
                    {
                        if (i == 2)
                        {
                            oRetCode = ModMain.vBP.Update();
                        }
                        else if (i == 1)
                        {
                            oRetCode = ModMain.vBP.Add();
                        }

                        if (oRetCode != 0)
                        {
                            ModMain.Log4Debug("import finished error :" + cnt.ToString());

                            oCurrentElement = ModMain.vCmp.GetLastErrorDescription();
                            // MessageID takes the first 8 characters only when they are numeric
                            // and the character at index 9 is a hyphen. Otherwise it is cleared,
                            // so a stale value from an earlier row never remains.
                            if (oCurrentElement.Length >= 9)
                            {
                                if (Information.IsNumeric(oCurrentElement.Substring(0, 8)))
                                {
                                    if (oCurrentElement.Substring(9, 1) == "-")
                                    {
                                        MessageID = oCurrentElement.Substring(0, 8);
                                    }
                                    else
                                    {
                                        MessageID = "";
                                    }
                                }
                                else
                                {
                                    MessageID = "";
                                }
                            }
                            else
                            {
                                MessageID = "";
                            }

                            // GetLastError overwrites oRetCode and errMsg with the SDK error, and
                            // the throw then passes that text to the catch block.
                            ModMain.vCmp.GetLastError(out oRetCode, out errMsg);

                            tRv = -1;
                            throw new DTW.DTWMsgException(errMsg);
                        }
                        else
                        {
                            ModMain.Log4Debug("import finished success :" + cnt.ToString());

                            // For a single DocNum or DocEntry key, getOBjectKey2 uses the new
                            // object code; otherwise it builds the key from the row's key columns.
                            ModMain.vCmp.GetNewObjectCode(out okey);
                            okey = getOBjectKey2(cnt, okey);
                            errMsg = okey;
                            if (i == 1)
                            {
                                // The log line is the message id, a tab, the key, another tab and
                                // the key again, with 65170 used for adds and 65172 for updates.
                                errMsg = "65170" + '\t' + okey + '\t' + errMsg;
                            }
                            else
                            {
                                errMsg = "65172" + '\t' + okey + '\t' + errMsg;
                            }

                            if (i == 1)
                            {
                                AddSucCnt += 1;
                            }
                            else
                            {
                                UpdSucCnt += 1;
                            }

                            lCatFlag = true;
                            logSt.CreateSublog(logNum, errMsg, lCatFlag, "", -1);
                        }
                    }
                }
                catch (Exception e)
                {
                    errXmlStr = string.Empty;

                    // The VB Err description is used first, because Err().Raise sets it. A plain
                    // .NET exception leaves it empty, so the exception message is used instead.
                    string errorDesc = Information.Err().Description;
                    //take the message of the exception
                    if (string.IsNullOrEmpty(errorDesc))
                    {
                        errorDesc = e.Message;
                    }

                    if (Rollback || TestRun)
                    {
                        // When a commit was flagged as under way, every success counted so far is
                        // reclassified as a failure.
                        if (iCommitFlag == 1)
                        {
                            AddErrCnt = AddSucCnt;
                            UpdErrCnt = UpdSucCnt;
                            AddSucCnt = 0;
                            UpdSucCnt = 0;
                            iCommitSucFlag = 0;
                            iCommitFlag = 0;
                        }
                    }

                    if (i == 1 || i == 2)
                    {
                        // The error text joins any SDK message with the description, is prefixed
                        // by the row key, and is wrapped after the generated XML so the error file
                        // shows what was sent.
                        errMsg = errMsg + " " + errorDesc;
                        okey = okey + getOBjectKey2(cnt, "");

                        errMsg = okey + '\t' + errMsg;
                        errXmlStr = errXmlStr + xmlStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                        // LogProcess returning false stops the whole import. Setting i to 25 marks
                        // the row as failed for the checks below.
                        if (!LogProcess(i))
                        {
                            vBool = false;
                        }
                        i = 25;
                    }
                }

                progressRecordCount = (progressRecordCount + 1);
                // p is the number of failed rows so far; for example, 10 processed with 7 added
                // and 1 updated gives 2.
                p = progressRecordCount - AddSucCnt - UpdSucCnt;
                dlgProgress.DefInstance.SetProgressValue(progressRecordCount, TotalRecordCount, p);

                if (vBool == false || tRv == -1 || i == 25)
                {
                    // Failed rows are written to the error files. With Rollback the loop stops at
                    // the first failure, because everything will be rolled back anyway.
                    CreateErrorFiles(ref cnt);

                    if (Rollback)
                    {
                        break;
                    }
                }

                if (vBool == false)
                {
                    break;
                }

                // The COM object is released after each row, so the next row starts with a fresh
                // business object and no handle leaks.
                if (ModMain.vBP != null)
                {
                    if (Marshal.IsComObject(ModMain.vBP)) Marshal.ReleaseComObject(ModMain.vBP);
                    ModMain.vBP = null;
                }

                errMsg = null;
                // i is reset after each row. It can only still be 25 after the loop when a break
                // ended it on a failed row.
                i = 0;

                if (iCancelProgress == 1)
                {
                    break;
                }
            }

        }
        
        updateDlgProgress(lMultiThread);

        try
        {
            // && binds tighter than ||, so a test run always rolls back. Rollback mode rolls back
            // only when the loop broke on a failed row while a transaction was open. A failed
            // rollback returns false.
            if (TestRun || Rollback && i == 25 && ModMain.vCmp.InTransaction)
            {
                try
                {
                    ModMain.vCmp.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                catch
                {
                    vBool = false;
                }
                return vBool;
            }

            if (ModMain.vCmp.InTransaction)
            {
                // iCommitFlag is set before the commit so that, if the commit throws, the catch
                // below reclassifies the successes as failures and keeps the commit error message.
                iCommitFlag = 1;
                ModMain.vCmp.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);
            }

            return vBool;

        }
        catch (Exception e)
        {
            errXmlStr = string.Empty;
            vBool = false;
            if (Rollback || TestRun)
            {
                if (iCommitFlag == 1)
                {
                    AddErrCnt = AddSucCnt;
                    UpdErrCnt = UpdSucCnt;
                    AddSucCnt = 0;
                    UpdSucCnt = 0;
                    iCommitSucFlag = 0;
                    iCommitFlag = 0;
                    iCommitErrMsg = e.Message;

                    // After a failed commit the bar is filled as all failed, and the dialog is
                    // refreshed to show the moved counts.
                    dlgProgress.DefInstance.SetProgressValue(progressRecordCount, TotalRecordCount, TotalRecordCount);
                    updateDlgProgress(lMultiThread);
                }
            }

            if (i == 1 || i == 2)
            {
                errMsg = errMsg + " " + Information.Err().Description;
                okey = okey + getOBjectKey2(cnt, "");

                errMsg = okey + '\t' + errMsg;
                errXmlStr = errXmlStr + xmlStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                if (!LogProcess(i))
                {
                    vBool = false;
                }
                i = 25;
            }
        }

        return vBool;
    }

    /// <summary>
    /// Runs each row through MaintainCurrencyRate instead of building XML. One transaction is
    /// opened before the loop, not per row.
    /// </summary>
    private static bool SetAddObject_UnNormal(ref XmlDocument config)
    {
        int oRetCode = 0;
        int i = 0;
        int cnt;
        int p;
        string okey = null;
        
        bool vBool;
        
        bool TestRun, Rollback, Import, Update;
        
        int oFilesTypes;
        int progressBarValue;
        
        vBool = true;

        //transaction flag, whether use transaction
        Rollback = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim());
        //Object Code
        SAPbobsCOM.BoObjectTypes objectType = (SAPbobsCOM.BoObjectTypes)ModMain.cs.GetObjectCode(config.SelectSingleNode("Transfer/ObjectCode").InnerText);
        //test flag whether only run the transaction but not save data to database
        TestRun = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/TestRun").InnerText);
        //files type
        oFilesTypes = ClassExtension.DTWStringToInt(config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText, 0);
        //Import
        Import = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Import").InnerText);
        //Whether update existing objects
        Update = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Update").InnerText);
        
        TotalRecordCount = (Information.UBound(itemLineArray[1], 1) - 1);
        
        progressBarValue = 0;
        dlgProgress.DefInstance.SetProgressBoundaries(ref progressBarValue, ref TotalRecordCount);

        dlgProgress.DefInstance.Show();
        dlgProgress.DefInstance.Refresh();

        vBool = true;

        int[] objectArray = modFileExtractor.CreatePointer();
        
        // When Rollback or TestRun is set, one transaction wraps every row, and the end of the
        // method decides whether to roll it back or commit it.
        if (Rollback || TestRun)
        {
            if (!ModMain.vCmp.InTransaction)
            {
                ModMain.vCmp.StartTransaction();
            }
        }
        
        progressRecordCount = 0;
        AddSucCnt = 0;
        UpdSucCnt = 0;

        ModMain.vCmp.XMLAsString = true;

        for (cnt = 2; cnt <= Information.UBound(itemLineArray[1], 1); cnt++)
        {
            ModMain.vBP = InitSboBusinessObject(ref objectType);
            try
            {
                okey = "";
                   
                // MaintainCurrencyRate takes 1 to update and 0 to add. The row is passed in, and
                // the possibly changed row is written back into itemLineArray.
                int currencyUpdateType = 1;
                int currencyAddType = 0;
                var currLine = itemLineArray[1][cnt];
                if (Update && Import)
                {
                    i = 2;
                    oRetCode = MaintainCurrencyRate(currLine, ref currencyUpdateType);
                    itemLineArray[1][cnt] = currLine;
                    // A return of -1 from the update attempt means the update did not apply, and
                    // the row is retried as an add.
                    if (oRetCode == -1)
                    {
                        // i stays 2 for the update attempt and becomes 1 for the add fallback.
                        // This matches SetAddObject, so the 65170/65172 ids and the
                        // counters follow this mapping.
                        i = 1;
                        oRetCode = MaintainCurrencyRate(currLine, ref currencyAddType);
                        itemLineArray[1][cnt] = currLine;
                    }
                }
                else if (Import)
                {
                    i = 1;
                    oRetCode = MaintainCurrencyRate(currLine, ref currencyAddType);
                    itemLineArray[1][cnt] = currLine;
                }
                else if (Update)
                {
                    i = 2;
                    oRetCode = MaintainCurrencyRate(currLine, ref currencyUpdateType);
                    itemLineArray[1][cnt] = currLine;
                }

                // Any other nonzero code loads the SDK error into errMsg, and Err().Raise moves
                // control to the catch.
                if (oRetCode != 0)
                {
                    ModMain.vCmp.GetLastError(out oRetCode, out errMsg);
          
                    Information.Err().Raise(1000);
                }

                // On success only the new object code is logged as the key; getOBjectKey2 is not
                // used here.
                ModMain.vCmp.GetNewObjectCode(out okey);
                errMsg = okey;
                if (i == 1)
                {
                    errMsg = "65170" + '\t' + okey + '\t' + errMsg;
                }
                else
                {
                    errMsg = "65172" + '\t' + okey + '\t' + errMsg;
                }

                if (i == 1)
                {
                    AddSucCnt += 1;
                }
                else
                {
                    UpdSucCnt += 1;
                }

                bool logFlag = true;
                logSt.CreateSublog(logNum, errMsg, logFlag, "", -1);  
            }
            catch (Exception e)
            {
                errXmlStr = string.Empty;

                string errorDesc = Information.Err().Description;
                //take the message of the exception
                if (string.IsNullOrEmpty(errorDesc))
                {
                    errorDesc = e.Message;
                }

                if (i == 1 ||
                    i == 2)
                {
                    okey = okey + getOBjectKey2(cnt, "");
                    // Unlike SetAddObject, no space is placed between the SDK message and the
                    // description, and no XML is added before the ErrorMessage element.
                    errMsg = okey + '\t' + errMsg + errorDesc;
                    errXmlStr = errXmlStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                    if (!LogProcess(i))
                    {
                        vBool = false;
                    }
                    i = 25;
                }
            }

            progressRecordCount = (progressRecordCount + 1);
            p = progressRecordCount - AddSucCnt - UpdSucCnt;
            dlgProgress.DefInstance.SetProgressValue(progressRecordCount, TotalRecordCount, p);

            // A failed row stops this loop only when LogProcess says so (with Rollback set, the
            // first failure); a cancel stops it too.
            if (vBool == false)
            {
                break;
            }

            ModMain.vBP = null;
            errMsg = null;
            i = 0;
            if (iCancelProgress == 1)
            {
                break;
            }
        }

        // The final dialog layout is set only when the run was not cancelled. iSimulationFlag
        // selects the wording and the button caption.
        if (iCancelProgress == 0)
        {
            if (iSimulationFlag == 1)
            {
                dlgProgress.DefInstance.lblHeading.Text = "Import Simulation Finish";
                dlgProgress.DefInstance.cmdCancelProgress.Visible = false;
                dlgProgress.DefInstance.cmdFinishProgress.Text = "Close";
                dlgProgress.DefInstance.cmdFinishProgress.Enabled = true;
                dlgProgress.DefInstance.cmdFinishProgress.Visible = true;
            }
            else
            {
                dlgProgress.DefInstance.lblHeading.Text = "Import Process Finish";
                dlgProgress.DefInstance.cmdCancelProgress.Visible = false;
                dlgProgress.DefInstance.cmdFinishProgress.Text = "Finish";
                dlgProgress.DefInstance.cmdFinishProgress.Enabled = true;
                dlgProgress.DefInstance.cmdFinishProgress.Visible = true;
            }

            //013 for dlgprgress
            if (iAddFlag == 1)
            {
                dlgProgress.DefInstance.Height = (int)Support.TwipsToPixelsY(3550);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)Support.TwipsToPixelsY(2750);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)Support.TwipsToPixelsY(2750);

                dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " " + "Business Objects were imported successfully";
                dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " " + "Business Objects were not imported";
            }
            else if (iUpdateFlag == 1)
            {
                dlgProgress.DefInstance.Height = (int)Support.TwipsToPixelsY(3550);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)Support.TwipsToPixelsY(2750);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)Support.TwipsToPixelsY(2750);

                // In update-only mode the update labels move into the add labels' positions, so no
                // blank space is left above them.
                dlgProgress.DefInstance.lblUpdateSuc.Top = dlgProgress.DefInstance.lblAddSuc.Top;
                dlgProgress.DefInstance.lblUpdateFail.Top = dlgProgress.DefInstance.lblAddFail.Top;
                dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " " + "Business Objects were updated successfully";
                dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " " + "Business Objects were not updated";
            }
            else
            {
                dlgProgress.DefInstance.Height = (int)Support.TwipsToPixelsY(4050);
                dlgProgress.DefInstance.cmdCancelProgress.Top = (int)Support.TwipsToPixelsY(3240);
                dlgProgress.DefInstance.cmdFinishProgress.Top = (int)Support.TwipsToPixelsY(3240);

                dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " " + "Business Objects were imported successfully";
                dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " " + "Business Objects were not imported";
                dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " " + "Business Objects were updated successfully";
                dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " " + "Business Objects were not updated";
            }
        }

        // A test run always rolls back, and so does Rollback once a row has failed. The return
        // value is false only if the rollback itself throws.
        if (TestRun || Rollback && AddErrCnt + UpdErrCnt > 0)
        {
            try
            {
                // With TestRun alone, no failed row is needed for the rollback to happen.
                ModMain.vCmp.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
            }
            catch
            {
                vBool = false;
            }
            return vBool;
        }

        // Otherwise an open transaction is committed.
        if (ModMain.vCmp.InTransaction)
        {
            try
            {
                ModMain.vCmp.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);
            }
            catch
            {
                vBool = false;
            }
        }

        return vBool;
    }

    //get object keys of all objects
    public static string getOBjectKey2(int i, string keyValue = "")
    {
        // FieldsArray()[1] holds the key field names. A deep copy is taken so that writing values
        // into tt leaves the shared array unchanged.
        string[] tt = (string[])ClassExtension.DeepCopy(ModMain.cs.FieldsArray()[1]);
        int l = Information.UBound(tt, 1);
        int j, k;

        // A single DocNum or DocEntry key is not read from the row; keyValue, the new object code,
        // is returned instead.
        if (l == 0 && (tt[0] == "DocNum" || tt[0] == "DocEntry"))
        {
            tt[0] = keyValue;
        }
        else
        {
            for (j = 0; j <= l; j++)
            {
                // Each key name is matched against the trimmed column names in header row 0, and
                // the value in the same column of row i replaces it. A name with no matching
                // column is left as the name itself.
                for (k = 0; k <= Information.UBound(itemLineArray[1][0], 1); k++)
                {
                    if (tt[j] == itemLineArray[1][0][k].Trim())
                    {
                        tt[j] = itemLineArray[1][i][k];
                        break;
                    }
                }
            }
        }

        // Key values are joined with commas in field order; for example, keys ItemCode and WhsCode
        // with values A1 and 01 give "A1,01".
        string okey = tt[0];
        if (l > 0)
        {
            for (k = 1; k <= l; k++)
            {
                okey = okey + "," + tt[k];
            }
        }
        return okey;
    }
}
}

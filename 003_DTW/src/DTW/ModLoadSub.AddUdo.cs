/*
 * Imports data rows into a user-defined object through the DI API general service, one row per
 * pass, adding or updating each row according to run flags read from the config XML. SetAddUDO
 * first finds the target object in a cached OUDO lookup. For each data row it then builds an XML
 * image, turns it into GeneralData and calls Add or Update, logging each outcome and counting
 * successes in shared counters. Rows can share one company transaction, which is closed once the
 * loop ends: rolled back for test runs or after a failure in rollback mode, committed otherwise.
 * Both methods finish by relabelling the shared progress dialog with the add and update totals.
 */
using ADODB;
using Microsoft.VisualBasic;
using SAPbobsCOM;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using VB = Microsoft.VisualBasic.Compatibility.VB6.Support;

namespace DTW
{
    internal partial class ModLoadSub
	{
        /// <summary>
        /// Returns false when logging or ending the transaction fails. A failed row stops the loop
        /// only in Rollback mode or when its logging fails. Reads its flags from config, its rows
        /// from itemLineArray[1] and its target from ModMain.cs. It updates the class-level
        /// counters, errMsg and errXmlStr that LogProcess and CreateErrorFiles consume.
        /// </summary>
        private static bool SetAddUDO(ref System.Xml.XmlDocument config)
        {
            int i = 0;
            int errNum = 0;
            // Row mode: 1 adds, 2 updates, 25 marks a row that has already failed and been logged
            // so later steps skip it, and 0 is the reset value between rows.
            int IsAdd = 0;
            
            int regRow = 0;
            bool blnSearch;
            int retVal = 0;
            int rowStatus = 0;
            int dataRet;
            string sKey = null;
            string cmpXmlString = null;
            
            var _with1 = config;

            // Rollback and TestRun both make the rows run inside one company transaction; the end
            // of the method decides whether it is rolled back or committed.
            bool Transaction = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim());
            
            bool TestRun1 = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/TestRun").InnerText);
            
            ClassExtension.DTWStringToInt(_with1.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText, 0);
            
            bool Import1 = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Import").InnerText);
            
            bool Update1 = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Update").InnerText);
            
            bool AddAllItems1 = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/AddAllItems").InnerText);
            
            // The line-data option is parsed with a fallback of 0 and passed unchanged to the XML
            // builder.
            ModCommon.optionLineData LineData1 = (ModCommon.optionLineData)ClassExtension.DTWStringToInt(_with1.SelectSingleNode("Transfer/Run/LineData").InnerText, 0);

            // Row 0 of the first table holds the column names and the loop below starts at row 2,
            // so the count is UBound minus one; with UBound 11, rows 2 to 11 give 10 records.
            TotalRecordCount = Information.UBound(itemLineArray[1], 1) - 1;
            int HideDescription = 0;
            dlgProgress.DefInstance.SetProgressBoundaries(ref HideDescription, ref TotalRecordCount);
            dlgProgress.DefInstance.Show();
            dlgProgress.DefInstance.Refresh();
            
            // Starts true and turns false only when logging or ending the transaction fails;
            // errNum -1 means no update failure has been seen yet.
            bool return_value = true;
            errNum = -1;
            string ObjType;
            string ObjCode;
            int indexUDO;
            string strUDOTableName = null;
            int iSerial;
            SAPbobsCOM.Recordset rs;
            string[] childStrArrayUDO = null;
            int childStrArrayUDO_cols;
            string objKey;
            string objKeyCol;
            int[] ptr;
            SAPbobsCOM.GeneralService oGenSvr;
            SAPbobsCOM.GeneralDataParams oGenParams;
            string objKeyVal;
            string objKeyValTemp;
            string objXmlStr;
            SAPbobsCOM.GeneralData aGeneralSource;
            SAPbobsCOM.GeneralData aGeneralData;
            bool logResult;
            int lngPrgressBarVal;
            // strArrayUDO is kept outside this method, so the OUDO query runs only while it is
            // still null and later calls reuse the filled array.
            if (strArrayUDO == null)
            {
                indexUDO = 0;
                rs = null;
                // One four-slot buffer is reused for every record: slot 0 gets Code, slot 1 Name,
                // slot 2 TableName, and other columns are ignored.
                childStrArrayUDO = new string[4];
                var _with2 = ModMain.vCmp;

                rs = (SAPbobsCOM.Recordset)_with2.GetBusinessObject(BoObjectTypes.BoRecordset);
                rs.DoQuery("select * from OUDO");

                // Sized RecordCount + 1 because the array is filled from index 1, leaving index 0
                // empty to match the 1-based loop below.
                strArrayUDO = new string[rs.RecordCount + 1][];

                while (!rs.EoF)
                {
                    indexUDO = indexUDO + 1;

                    childStrArrayUDO_cols = rs.Fields.Count;
                    for (i = 0; i <= childStrArrayUDO_cols - 1; i++)
                    {
                        var _with3 = rs.Fields.Item(i);
                        objKey = _with3.Name;
                        objKeyVal = Convert.ToString(_with3.Value);

                        switch (objKey)
                        {
                            case "Code":
                                childStrArrayUDO[0] = objKeyVal;
                                break;

                            case "Name":
                                childStrArrayUDO[1] = objKeyVal;
                                break;

                            case "TableName":
                                childStrArrayUDO[2] = objKeyVal;
                                break;
                        }
                    }
                    // DeepCopy is needed because childStrArrayUDO is overwritten for the next
                    // record; storing the buffer itself would leave every entry showing the last
                    // record.
                    strArrayUDO[indexUDO] = ClassExtension.DeepCopy(childStrArrayUDO);
                    rs.MoveNext();
                }
            }

            if (strArrayUDO != null)
            {
                // Matches each cached Code against the business object name with its first four
                // characters dropped; the value kept is slot 1, filled from the Name column. If
                // nothing matches, strUDOTableName stays null and the tags below become "<>" and
                // "</>".
                for (indexUDO = 1; indexUDO <= Information.UBound(strArrayUDO, 1); indexUDO++)
                {
                    if (strArrayUDO[indexUDO][0] == ModMain.cs.m_boName.Substring(ModMain.cs.m_boName.Length - (ModMain.cs.m_boName.Length - 4)))
                    {
                        strUDOTableName = strArrayUDO[indexUDO][1];
                        break;
                    }
                }

                // Opening and closing tags handed to the XML builders, so each row's XML is
                // wrapped in the element named after the matched entry.
                ObjType = "<" + strUDOTableName + ">";
                iSerial = 1;
                ObjCode = "</" + strUDOTableName + ">";
                ptr = modFileExtractor.CreatePointer();
                objKey = "";
                objKeyCol = "";
                progressRecordCount = 0;
                AddSucCnt = 0;
                UpdSucCnt = 0;
                oGenSvr = null;
                oGenParams = null;
                aGeneralSource = null;

                // Each pass handles one data row in its own try block, so a failure on one row is
                // logged and, unless Rollback is set, the next row still runs.
                for (regRow = 2; regRow <= Information.UBound(itemLineArray[1], 1); regRow++)
                {
                    try
                    {
                        if (!(itemLineArray[1][regRow] == null))
                        {
                            // Scans the header row for the key column that fits the UDO type: Code
                            // for types 0 and 1, DocNum for type 3. Other types leave objKeyCol
                            // empty and objKey unchanged.
                            for (int col = 1; col <= Information.UBound(itemLineArray[1][0], 1); col++)
                            {
                                switch (ModMain.cs.m_UDOType)
                                {
                                    case 0:
                                        objKeyCol = "Code";
                                        if (itemLineArray[1][0][col] == "Code")
                                        {
                                            objKey = itemLineArray[1][regRow][col];
                                        }
                                        break;
                                    case 1:
                                        objKeyCol = "Code";
                                        if (itemLineArray[1][0][col] == "Code")
                                        {
                                            objKey = itemLineArray[1][regRow][col];
                                        }
                                        break;
                                    case 3:
                                        objKeyCol = "DocNum";
                                        if (itemLineArray[1][0][col] == "DocNum")
                                        {
                                            objKey = itemLineArray[1][regRow][col];
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        rowStatus = 0;

                        // The transaction is opened on the first row that needs it and stays open
                        // across all later rows; it is closed only after the loop.
                        if (Transaction || TestRun1)
                        {
                            if (!ModMain.vCmp.InTransaction)
                            {
                                ModMain.vCmp.StartTransaction();
                            }
                        }

                        sKey = "";

                        // With both Import and Update set, a row whose key is found is updated and
                        // one that is not is added; with only Import set, every row is added.
                        if (Update1 && Import1)
                        {
                            IsAdd = 2;
                            //''--Using Index as OKeyCode Key to update--''
                            blnSearch = SeekUDODataByKey3(ref objKey);
                            if (!blnSearch)
                            {
                                IsAdd = 1;
                            }
                        }
                        else
                        {
                            if (Import1)
                            {
                                IsAdd = 1;
                            }
                            else if (Update1)
                            {
                                IsAdd = 2;

                                //''--Using Index as OKeyCode Key to update--''
                                blnSearch = SeekUDODataByKey3(ref objKey);

                                // In update-only mode a missing key raises error 1000. This throws
                                // and sends the row to the catch block with the message already in
                                // errMsg.
                                if (!blnSearch)
                                {
                                    errMsg = "Can not find this object in B1";
                                    Information.Err().Raise(1000, null, null, null, null);
                                    rowStatus = -1;
                                }
                            }
                        }

                        //''--Creating GeneralData object--
                        if (IsAdd != 25)
                        {
                            // Substring(Length - (Length - 4)) is Substring(4): the name less its
                            // first four characters, used as the general service identifier.
                            string strBOName = ModMain.cs.m_boName.Substring(ModMain.cs.m_boName.Length - (ModMain.cs.m_boName.Length - 4));
                            
                            // The service, params and data interfaces are fetched again for every
                            // row, so no GeneralData object from a previous row is reused.
                            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                            
                            oGenSvr = ModMain.oCmpSrv.GetGeneralService(strBOName);
                            oGenParams = (SAPbobsCOM.GeneralDataParams)oGenSvr.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                            aGeneralSource = (SAPbobsCOM.GeneralData)oGenSvr.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);

                            if (IsAdd == 1)
                            {
                                // The boolean tells the builder whether the XML is for an add
                                // (true) or an update (false). The result stays in cmpXmlString,
                                // which is also written into the error XML if the row fails.
                                cmpXmlString = modFileExtractor.SetUDOProperty5(regRow, ptr, ObjType, ObjCode, iSerial, true, AddAllItems1, LineData1);
                            }
                            else if (IsAdd == 2)
                            {
                                cmpXmlString = modFileExtractor.SetUDOProperty5(regRow, ptr, ObjType, ObjCode, iSerial, false, AddAllItems1, LineData1);
                            }
                            
                            aGeneralSource = (SAPbobsCOM.GeneralData)oGenSvr.GetDataInterfaceFromXMLString(cmpXmlString);
                            // For an update, the parsed XML is used here to find the key. The
                            // stored record is then loaded with GetByParams and changed, and that
                            // loaded object is what gets sent.
                            if (IsAdd == 2)
                            {
                                // Master data is keyed by Code and any other run type by DocEntry,
                                // read from the property of that name in the parsed row.
                                if (ModMain.RunDataType == ModCommon.DataType.MasterData)
                                {
                                    objKeyValTemp = "Code";
                                }
                                else
                                {
                                    objKeyValTemp = "DocEntry";
                                }
                                objXmlStr = ClassExtension.DTWObjToString(aGeneralSource.GetProperty(objKeyValTemp));
                                
                                oGenParams.SetProperty(objKeyValTemp, objXmlStr);
                                aGeneralData = oGenSvr.GetByParams(oGenParams);
                                // With a single table in itemLineArray, SetDataUDO copies the
                                // row's values onto the loaded object; with more tables,
                                // FromXMLString loads the whole row XML over it.
                                if (Information.UBound(itemLineArray, 1) == 1)
                                {
                                    dataRet = modFileExtractor.SetDataUDO(ref aGeneralData, regRow, ptr, ObjType, ObjCode, iSerial, false, AddAllItems1, config);

                                    // A return of 0 from SetDataUDO is handled as a failed row,
                                    // which is logged here directly rather than through an
                                    // exception.
                                    if (dataRet == 0)
                                    {
                                        if (Transaction || TestRun1)
                                        {
                                            // Under a transaction, when iCommitFlag is 1 the
                                            // successes counted so far are moved into the error
                                            // counters, and the success counters and both flags
                                            // are reset to 0.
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
                                        if (IsAdd == 1 || IsAdd == 2)
                                        {
                                            errMsg = modFileExtractor.strSetDataErrMsg;
                                            sKey = sKey + getOBjectKey2(regRow, "");
                                            errMsg = sKey + '\t' + errMsg;
                                            // errXmlStr gets the row's XML followed by an
                                            // ErrorMessage element holding the key and the
                                            // message, separated by a tab.
                                            errXmlStr = errXmlStr + cmpXmlString + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                                            if (LogProcess(IsAdd) == false)
                                            {
                                                return_value = false;
                                            }
                                            //''--Check That the Status of the Failed Line
                                            IsAdd = 25;
                                            //''--To Ensure That Next Process will be Normal
                                        }
                                    }
                                }
                                else
                                {
                                    aGeneralData.FromXMLString(cmpXmlString);
                                }
                                // From here on, the loaded and changed record is the object passed
                                // to Update.
                                aGeneralSource = aGeneralData;
                            }

                        }

                        if (IsAdd != 25)
                        {
                            if (IsAdd == 2)
                            {
                                // Update returns nothing to compare, so retVal is set to 0
                                // whenever the call returns without throwing.
                                oGenSvr.Update(aGeneralSource);
                                if (IsAdd == 2)
                                {
                                    retVal = 0;
                                }
                                else
                                {
                                    retVal = -1;
                                }
                            }
                            else if (IsAdd == 1)
                            {
                                // Add returns params holding the new key. For types 0 and 1,
                                // success means the returned key equals the Code read from the
                                // row; for example, row Code "A01" with "A01" returned gives
                                // retVal 0.
                                oGenParams = oGenSvr.Add(aGeneralSource);
                                switch (ModMain.cs.m_UDOType)
                                {
                                    case 0:
                                        if (ClassExtension.DTWObjToString(oGenParams.GetProperty(objKeyCol)) == objKey)
                                        {
                                            retVal = 0;
                                        }
                                        else
                                        {
                                            retVal = -1;
                                        }
                                        break;
                                    case 1:
                                        if (ClassExtension.DTWObjToString(oGenParams.GetProperty(objKeyCol)) == objKey)
                                        {
                                            retVal = 0;
                                        }
                                        else
                                        {
                                            retVal = -1;
                                        }
                                        break;
                                    // For type 3 the returned DocEntry must parse as a number
                                    // above 0. It then replaces objKey, so the success log shows
                                    // the new DocEntry rather than the DocNum from the file.
                                    case 3:
                                        //-- DocEntry as Key
                                        if (objKeyCol == "DocNum")
                                        {
                                            //-- If the Returning Entry is not Number
                                            //-- Return -1
                                            //-- Means Cannot Get New docEntry
                                            if (ClassExtension.DTWStringToInt(ClassExtension.DTWObjToString(oGenParams.GetProperty("DocEntry")), 0) > 0)
                                            {
                                                retVal = 0;
                                                objKey = ClassExtension.DTWObjToString(oGenParams.GetProperty("DocEntry"));
                                            }
                                            else
                                            {
                                                retVal = -1;
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // After a failed add, the company's last error code and text are read
                            // into retVal and errMsg, and error 1000 is raised so the catch block
                            // logs the row. Once an update has failed (errNum -2), that step is
                            // skipped and the row is only marked failed.
                            if (retVal != 0)
                            {
                                if (errNum != -2)
                                {
                                    ModMain.vCmp.GetLastError(out retVal, out errMsg);
                                    Information.Err().Raise(1000, null, null, null, null);
                                }
                                rowStatus = -1;
                            }
                            else
                            {

                                //''Add the Successfull Add/Update to strErrMsg
                                switch (ModMain.cs.m_UDOType)
                                {
                                    case 0:
                                        sKey = ClassExtension.DTWObjToString(oGenParams.GetProperty(objKeyCol));
                                        break;
                                    case 1:
                                        sKey = ClassExtension.DTWObjToString(oGenParams.GetProperty(objKeyCol));
                                        break;
                                    case 2:
                                        break;
                                    case 3:
                                        sKey = objKey;
                                        break;
                                    default:
                                        break;
                                }

                                errMsg = sKey;
                                // The sublog line is a numeric code, the key and errMsg joined by
                                // tabs. Since errMsg holds the key at this point, the key appears
                                // twice, e.g. "65170", tab, "A01", tab, "A01" for an add.
                                if (IsAdd == 1)
                                {
                                    errMsg = "65170" + '\t' + sKey + '\t' + errMsg;
                                }
                                else
                                {
                                    errMsg = "65172" + '\t' + sKey + '\t' + errMsg;
                                }
                                if (IsAdd == 1)
                                {
                                    AddSucCnt = AddSucCnt + 1;
                                }
                                else
                                {
                                    UpdSucCnt = UpdSucCnt + 1;
                                }

                                // Successful rows go to the sublog with result true; failed rows
                                // go through LogProcess instead.
                                logResult = true;
                                logSt.CreateSublog(logNum, errMsg, logResult);
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // errXmlStr is cleared so it holds only this row's failure. The message
                        // prefers the VB Err description and falls back to the .NET exception text
                        // when that is empty. Any text already in errMsg, such as the message set
                        // before Raise, stays in front.
                        errXmlStr = "";
                        // Exceptions thrown while IsAdd is 0 or 25 are dropped without logging or
                        // marking the row failed.
                        if (IsAdd == 1 || IsAdd == 2)
                        {
                            string msgB1 = Information.Err().Description;
                            if (string.IsNullOrEmpty(msgB1))
                            {
                                msgB1 = ex.Message;
                            }

                            errMsg = errMsg + msgB1;
                            sKey = sKey + getOBjectKey2(regRow, "");
                            errMsg = sKey + '\t' + errMsg;
                            errXmlStr = errXmlStr + cmpXmlString + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                            if (LogProcess(IsAdd) == false)
                            {
                                return_value = false;
                            }

                            // A failed update sets errNum to -2, and for the rest of the run this
                            // skips the GetLastError step after a failed add.
                            if (IsAdd == 2)
                            {
                                errNum = -2;
                            }
                            rowStatus = -1;

                            //''--Check That the Status of the Failed Line
                            IsAdd = 25;
                            //''--To Ensure That Next Process will be Normal
                        }
                    }

                    // The third value passed is the number of failures so far, processed rows
                    // minus successes; for example, 10 processed with 6 added and 2 updated gives
                    // 2.
                    progressRecordCount = progressRecordCount + 1;
                    lngPrgressBarVal = progressRecordCount - AddSucCnt - UpdSucCnt;
                    dlgProgress.DefInstance.SetProgressValue(progressRecordCount, TotalRecordCount, lngPrgressBarVal);
                    
                    // A failed row gets its error file written. In Rollback mode the loop stops at
                    // the first failure, which leaves IsAdd at 25 so the transaction below is
                    // rolled back.
                    if (!return_value || rowStatus == -1)
                    {
                        CreateErrorFiles(ref regRow);
                        if (Transaction)
                        {
                            break;
                        }
                    }

                    // A logging failure stops the run in every mode.
                    if (!return_value)
                    {
                        break;
                    }

                    // Per-row state is cleared only when the loop continues past this row; a break
                    // above skips this step, and the rollback test after the loop relies on that.
                    ModMain.vBP = null;
                    errMsg = null;
                    IsAdd = 0;

                    // iCancelProgress is not set in this method, and the loop checks it once per
                    // row, after the row is finished.
                    if (iCancelProgress == 1)
                    {
                        break;
                    }

                }
            }
            
            // When the run was not cancelled, the dialog switches to its finished state; heights
            // and positions are given in twips and converted to pixels.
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

                // Add-only and update-only runs show one pair of result labels in a shorter
                // dialog, with the update pair moved up to where the add pair sits. Other runs
                // show both pairs in a taller dialog.
                if (iAddFlag == 1)
                {
                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(3550);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                }
                else if (iUpdateFlag == 1)
                {

                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(3550);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.lblUpdateSuc.Top = dlgProgress.DefInstance.lblAddSuc.Top;
                    dlgProgress.DefInstance.lblUpdateFail.Top = dlgProgress.DefInstance.lblAddFail.Top;
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }
                else
                {
                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(4050);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(3240);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(3240);
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }
            }
            
            // A test run is rolled back. A Rollback run is rolled back only when the loop broke on
            // a failed row, which leaves IsAdd at 25. Otherwise any open transaction is committed,
            // and a failure of either end call sets the result to false instead of throwing.
            try
            {
                //''--Finish Transaction
                if (TestRun1 || (Transaction && IsAdd == 25 && ModMain.vCmp.InTransaction))
                {
                    try
                    {
                        ModMain.vCmp.EndTransaction(BoWfTransOpt.wf_RollBack);
                    }
                    catch
                    {
                        return_value = false;
                    }
                }
                else
                {
                    if (ModMain.vCmp.InTransaction)
                    {
                        try
                        {
                            ModMain.vCmp.EndTransaction(BoWfTransOpt.wf_Commit);
                        }
                        catch
                        {
                            return_value = false;
                        }
                    }
                }

            }
            catch
            {
                // Reached only if checking or ending the transaction throws outside the inner
                // handlers; it logs like a row failure when IsAdd is still 1 or 2.
                errXmlStr = "";
                if (IsAdd == 1 || IsAdd == 2)
                {
                    errMsg = errMsg + Information.Err().Description;
                    sKey = sKey + getOBjectKey2(regRow, "");
                    errMsg = sKey + '\t' + errMsg;
                    errXmlStr = errXmlStr + cmpXmlString + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                    if (LogProcess(IsAdd) == false)
                    {
                        return_value = false;
                    }

                    if (IsAdd == 2)
                    {
                        errNum = -2;
                    }

                    //''--Check That the Status of the Failed Line
                    IsAdd = 25;
                    //''--To Ensure That Next Process will be Normal
                }
            }

            return return_value;
        }
        
        /// <summary>
        /// Applies the same finished-state layout as the end of SetAddUDO, with dialog heights 100
        /// twips larger. It does nothing when the run was cancelled or when bMultiProcess is true.
        /// </summary>
        private static void updateDlgProgress(bool bMultiProcess)
        {
            if (iCancelProgress == 0 && bMultiProcess == false)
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

                // Uses the same three layouts: one result pair for add-only or update-only runs,
                // both pairs otherwise.
                if (iAddFlag == 1)
                {
                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(3650);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                }
                else if (iUpdateFlag == 1)
                {

                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(3650);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(2750);
                    dlgProgress.DefInstance.lblUpdateSuc.Top = dlgProgress.DefInstance.lblAddSuc.Top;
                    dlgProgress.DefInstance.lblUpdateFail.Top = dlgProgress.DefInstance.lblAddFail.Top;
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }
                else
                {
                    dlgProgress.DefInstance.Height = (int)VB.TwipsToPixelsY(4150);
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)VB.TwipsToPixelsY(3240);
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)VB.TwipsToPixelsY(3240);
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }
            }
        }
	}
}

/*
 * Imports records into the business system one at a time. Each call to doWork asks the shared
 * MultiThreadHandler singleton for a record index and chooses add or update from the import mode,
 * looking up an existing object by key when needed. It builds the object from XML and submits it
 * through this worker's own SAPbobsCOM Company connection. Init must run first: login sets the
 * init status that doWork checks before each record, and a failed or exhausted login becomes a
 * COMException that stops the loop. Record data is read from ModLoadSub.itemLineArray, where [1]
 * holds header rows with column names in row 0 and indexes from 2 up hold sub-table lines. Every
 * outcome is reported to the handler through HandleOneObjectFinshed, and when the loop ends the
 * worker raises ThreadNotifyEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using System.Xml;

namespace DTW
{
    public class WorkThread
    {
        /// <summary>
        /// Number of connection tries login makes before it gives up and sets
        /// Init_Maximum_login_Attempt_Exceed.
        /// </summary>
        public const Int16 MAX_LOGIN_ATTEMPT = 3;
        private Int32 m_WorkID;//used to get the current thread's info, like thread id
        private int m_index; //use it instead of ID, because multi thread asynchronously read from the Queue, so they don't know it's ID themself
        private Company oCompany;
        private XmlDocument m_config;
        private dynamic vBusinessObject;//current sbo object
        private int[] m_subtab_Pointer;//pointer of sub tab, This will help to iterate the whole collection faster
        /// <summary>
        /// Starts at Init_Fail so doWork refuses to import before a successful login; login also
        /// resets it to Init_Fail at the start of each call.
        /// </summary>
        private InitStatus m_bInited = InitStatus.Init_Fail;
        /// <summary>
        /// Set only once, after the doWork loop has exited.
        /// </summary>
        private bool m_bFinished;

        public Int32 WorkID
        {
            get { return m_WorkID; }
        }

        public InitStatus IsInited
        {
            get { return m_bInited; }
        }

        public bool IsFinished
        {
            get { return m_bFinished; }
        }

        /// <summary>
        /// Raised once from doWork with argument 0 after the loop; it is invoked directly, so a
        /// handler must be attached before doWork runs.
        /// </summary>
        public event EventHandler<ThreadNotifyEventArgs> ThreadNotifyEvent;

        /// <summary>
        /// Keeps the shared config document, which SeekDataByKey3 reads for Transfer/ObjectCode,
        /// and the worker id that prefixes log lines; m_index is replaced by the first index doWork
        /// fetches.
        /// </summary>
        public WorkThread(int i, ref XmlDocument config)
        {
            m_config = config;
            m_WorkID = i;
            m_index = 0;
        }

        //called in main thread
        public void Init()
        {
            // Passing false skips releasing a Company object, since none exists yet on the first
            // login.
            login(false);
        }

        /// <summary>
        /// Loops while the handler returns an index of 2 or more, and any lower value ends it; the
        /// closing Thread.Abort means nothing after this call runs on the calling thread.
        /// </summary>
        public void doWork()
        {
            int ret = 0;
            //get current index
            m_index = MultiThreadHandler.Instance.GetCurProceedIndex();
            // The import mode is read once, so this worker keeps the same mode for its whole run.
            ImportMode oper_mode = MultiThreadHandler.Instance.CurImportMode;
            // 1 means add and 2 means update; the value selects the XML GetNextXML builds and
            // becomes the status passed to HandleOneObjectFinshed.
            int mode = 0;
            m_subtab_Pointer = modFileExtractor.CreatePointer();//begin from index 2, because index 0 saves the original data, index 1 saves the key column index

            // Lets the finally block know whether to fetch the next index; only the COM catch
            // clears it, so the index is not advanced before that catch breaks out of the loop.
            bool ret2 = true;
            while (m_index >= 2)
            {
                try
                {
                    string strError;
                    // Throwing a COMException here sends the record to the COM catch, which
                    // reports it as failed and stops this worker.
                    if (m_bInited == InitStatus.Init_Fail)
                    {
                        strError = "Company object exception, relogin";
                        log(strError);
                        throw new System.Runtime.InteropServices.COMException(strError);
                    }
                    else if (m_bInited == InitStatus.Init_Maximum_login_Attempt_Exceed)
                    {
                        log("max login attempt reached, work stopped!");
                        throw new System.Runtime.InteropServices.COMException("max login attempt reached, work stopped!");
                    }

                    log("import start");

                    // SeekDataByKey3 loads an existing object into vBusinessObject; if the key is
                    // found the record is updated, otherwise it is added, e.g. a found key gives
                    // mode 2, then Browser.ReadXml and Update.
                    if (oper_mode == ImportMode.addAndupdate)
                    {
                        mode = 2;
                        if (!SeekDataByKey3(m_index))
                            mode = 1;
                    }
                    else if (oper_mode == ImportMode.add)
                        mode = 1;
                    else if (oper_mode == ImportMode.update)
                    {
                        mode = 2;
                        //key is not exist return error and break
                        if (!SeekDataByKey3(m_index))
                        {
                            // Reported with return value 1000 and the exception flag, so
                            // GetLastError is not queried; continue still passes through finally,
                            // which fetches the next index.
                            strError = "Can not find this object in B1";
                            log(strError);
                            HandleOneObjectFinshed(1000, mode, true, strError);
                            continue;
                        }
                    }

                    // Moves each sub-table pointer to this record's first line, so GetNextXML can
                    // read the record's lines from there.
                    FindSubIndexOfCurRecord(m_index, m_subtab_Pointer);

                    string xml = string.Empty;

                    if (mode == 1)
                    {
                        xml = MultiThreadHandler.Instance.GetNextXML(mode, m_index, m_subtab_Pointer);
                        // In add mode a new object is created from the XML, and any object
                        // SeekDataByKey3 left in vBusinessObject is no longer referenced.
                        vBusinessObject = oCompany.GetBusinessObjectFromXML(xml, 0);
                    }
                    else if (mode == 2)//update
                    {
                        xml = MultiThreadHandler.Instance.GetNextXML(mode, m_index, m_subtab_Pointer);
                        // Update mode depends on vBusinessObject still holding the object loaded
                        // by GetBykey in SeekDataByKey3; the file's values are read into that
                        // loaded object.
                        vBusinessObject.Browser.ReadXml(xml, 0);
                    }

                    // ret is the SAPbobsCOM return code, and HandleOneObjectFinshed treats only 0
                    // as success.
                    if (mode == 2) //update
                        ret = vBusinessObject.Update();
                    else if (mode == 1) //add
                        ret = vBusinessObject.Add();

                    HandleOneObjectFinshed(ret, mode);

                    // The object is released after each record, so the next record starts from a
                    // newly created object.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(vBusinessObject)) System.Runtime.InteropServices.Marshal.ReleaseComObject(vBusinessObject);
                    vBusinessObject = null;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Handle the exception.
                    log("com exception:" + ex.Message + " thread stopped!");
                    // The COM error code becomes the reported return value, and the message
                    // replaces the text GetLastError would give.
                    ret = ex.ErrorCode;
                    HandleOneObjectFinshed(ret, mode, true, ex.Message);
                    ret2 = false;
                    break;
                }
                catch (Exception ex)
                {
                    // Other exceptions report -1 and the loop goes on to the next index; only COM
                    // exceptions stop this worker.
                    log("exception" + ex.Message);
                    HandleOneObjectFinshed(-1, mode, true, ex.Message);
                }
                finally
                {
                    if (ret2)
                        m_index = MultiThreadHandler.Instance.GetCurProceedIndex();
                    else
                        ret2 = true;
                }

            }

            // Set before the event fires, so a handler already sees IsFinished as true.
            m_bFinished = true;

            //notify main thread it's work has finished
            this.ThreadNotifyEvent(this, new ThreadNotifyEventArgs(0));

            System.Threading.Thread.CurrentThread.Abort();//close thread
        }

        public void Dispose()
        {
            // Disconnect comes before the COM release; any exception is logged and not rethrown,
            // and oCompany is null afterwards, so a second call does nothing.
            try
            {
                if (oCompany != null)
                {
                    oCompany.Disconnect();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(oCompany)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oCompany);
                    oCompany = null;
                }
            }
            catch (System.Exception e)
            {
                log(e.Message);
            }
        }

        /// <summary>
        /// do the B1 login stuff
        /// </summary>
        /// <param name="relogin">if it is a relogin, then will try to release the exist B1 object, otherwise will leave the handle to B1</param>
        private void login(bool relogin)
        {

            // On a relogin the old Company object is released before loginToB1 fills the reference
            // again; a COMException during the release is ignored.
            if (relogin)
            {
                log("Relogin...");
                try
                {
                    if (oCompany != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(oCompany)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oCompany);
                        oCompany = null;
                    }
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // do nothing
                }
            }

            // Reset first, so a failed relogin cannot leave an earlier Init_OK in place.
            m_bInited = InitStatus.Init_Fail;

            int i = 0;
            for (; i < MAX_LOGIN_ATTEMPT; ++i)
            {
                log("login start!");
                try
                {
                    // loginToB1 fills oCompany through the reference; success is judged by a
                    // non-null, connected object, not only by the call returning without an
                    // exception.
                    MultiThreadHandler.Instance.loginToB1(ref this.oCompany);

                    m_bInited = (null == oCompany || !oCompany.Connected) ? InitStatus.Init_Fail : InitStatus.Init_OK;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // A failed try is logged and the loop tries again, e.g. two failures followed
                    // by a success ends with Init_OK on the third try.
                    log("login faile,com exception:" + e.Message + ". relogin...");
                }
                catch (Exception e)
                {
                    log("login faile, exception:" + e.Message + ". relogin...");
                }

                if (m_bInited == InitStatus.Init_OK)
                {
                    log("login finished!");
                    break;
                }
            }

            // After MAX_LOGIN_ATTEMPT failed tries, the status becomes the exceeded state, which
            // doWork turns into a stopping COMException.
            if (m_bInited != InitStatus.Init_OK)
            {
                m_bInited = InitStatus.Init_Maximum_login_Attempt_Exceed;
                log("login maximum attempt exceed");
            }
        }

        /// <summary>
        /// Creates a new object of the configured type, fills the key values for header row i, and
        /// calls GetBykey or GetBykeyDiscounts late-bound, returning whether a match was found;
        /// vBusinessObject keeps the loaded object for a later update, and any exception makes the
        /// result false.
        /// </summary>
        private bool SeekDataByKey3(int i)
        {
            SAPbobsCOM.BoObjectTypes objectType = (SAPbobsCOM.BoObjectTypes)ModMain.cs.GetObjectCode(m_config.SelectSingleNode("Transfer/ObjectCode").InnerText);
            bool FailToInitBO = false;
            vBusinessObject = InitSboBusinessObject(ref objectType, ref FailToInitBO);
            // keys starts as the key field names from FieldsArray()[1] and is overwritten in place
            // with this record's values.
            string[] keys = ClassExtension.DeepCopy(ModMain.cs.FieldsArray()[1]);

            // fieldsMax is the upper bound, i.e. the key count minus one, and picks the one-, two-
            // or three-argument lookup below.
            int fieldsMax = Microsoft.VisualBasic.Information.UBound(keys, 1);

            SAPbobsCOM.Recordset oRec = (SAPbobsCOM.Recordset)oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);

            bool result = false;

            try
            {
                // For a DocNum key, the number is turned into the DocEntry found by a query, and
                // that DocEntry replaces keys[0].
                if (keys[0] == "DocNum")
                {
                    string tableName = null;
                    // Object types not listed leave tableName null.
                    switch (objectType)
                    {
                        case SAPbobsCOM.BoObjectTypes.oInvoices:
                            tableName = "OINV";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oCreditNotes:
                            tableName = "ORIN";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
                            tableName = "ODLN";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oReturns:
                            tableName = "ORDN";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oOrders:
                            tableName = "ORDR";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
                            tableName = "OPCH";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
                            tableName = "ORPC";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
                            tableName = "OPDN";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
                            tableName = "ORPD";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
                            tableName = "OPOR";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oQuotations:
                            tableName = "OQUT";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oIncomingPayments:
                            tableName = "ORCT";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oVendorPayments:
                            tableName = "OVPM";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
                            tableName = "OIGN";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
                            tableName = "OIGE";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oDrafts:
                            tableName = "ODRF";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoice:
                            tableName = "OPCH";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
                            tableName = "OPCH";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oCorrectionInvoice:
                            tableName = "OINV";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oCorrectionInvoiceReversal:
                            tableName = "OINV";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oDownPayments:
                            tableName = "ODPI";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseDownPayments:
                            tableName = "ODPO";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseQuotations:
                            tableName = "OPQT";
                            break;
                        case SAPbobsCOM.BoObjectTypes.oPurchaseRequest:
                            tableName = "OPRQ";
                            break;
                    }

                    long docNum;
                    // The DocNum is read from column 1 of the record; if parsing fails docNum is
                    // 0, e.g. "abc" gives where "DocNum" = 0.
                    long.TryParse(ModLoadSub.itemLineArray[1][i][1], out docNum);
                    string qry = "select \"DocEntry\" from " + tableName + " where \"DocNum\" = " + docNum;
                    // Scans the record's columns and matches their names in row 0; DocumentSubType
                    // accepts the enum name or its digit, e.g. "bod_DebitMemo" or "2" both add the
                    // 'DN' filter.
                    for (int j = 1; j <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray[1][i], 1); ++j)
                    {
                        if (ModLoadSub.itemLineArray[1][0][j] == "DocumentSubType" && ModLoadSub.itemLineArray[1][i][j] != "")
                        {
                            if (ModLoadSub.itemLineArray[1][i][j] == "bod_InvoiceExempt" || ModLoadSub.itemLineArray[1][i][j] == "1")
                                qry += " and \"DocSubType\" = 'IE'";
                            else if (ModLoadSub.itemLineArray[1][i][j] == "bod_DebitMemo" || ModLoadSub.itemLineArray[1][i][j] == "2")
                                qry += " and \"DocSubType\" = 'DN'";
                            else if (ModLoadSub.itemLineArray[1][i][j] == "bod_Bill" || ModLoadSub.itemLineArray[1][i][j] == "3")
                                qry += " and \"DocSubType\" = 'IB'";
                            else if (ModLoadSub.itemLineArray[1][i][j] == "bod_ExemptBill" || ModLoadSub.itemLineArray[1][i][j] == "4")
                                qry += " and \"DocSubType\" = 'EB'";
                            else if (ModLoadSub.itemLineArray[1][i][j] == "bod_PurchaseDebitMemo" || ModLoadSub.itemLineArray[1][i][j] == "5")
                                qry += " and \"DocSubType\" = 'DM'";
                            else if (ModLoadSub.itemLineArray[1][i][j] == "bod_ExportInvoice" || ModLoadSub.itemLineArray[1][i][j] == "6")
                                qry += " and \"DocSubType\" = 'IX'";
                        }

                        if (ModLoadSub.itemLineArray[1][0][j] == "Series" && ModLoadSub.itemLineArray[1][i][j] != "")
                        {
                            // The Series value is put in single quotes, with any quote inside it
                            // doubled.
                            qry += " and \"Series\" = '" + (ModLoadSub.itemLineArray[1][i][j] ?? "").Replace("'", "''") + "'";
                        }
                    }

                    //execute query
                    oRec.DoQuery(qry);

                    // Only the first returned row is used; its first column becomes keys[0].
                    if (!oRec.EoF)
                    {
                        string fieldName = oRec.Fields.Item(0).Name;
                        string value = oRec.Fields.Item(0).Value.DTWObjToString();
                        keys[0] = value;
                    }
                }
                else
                {
                    // Each key name is matched against the trimmed column names in row 0 and
                    // replaced with record i's value from that column; the inner loop breaks only
                    // once the last key has matched.
                    for (int j = 0; j <= fieldsMax; ++j)
                    {
                        for (int k = 0; k <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray[1][0], 1); ++k)
                        {
                            if (keys[j] == ModLoadSub.itemLineArray[1][0][k].Trim())
                            {
                                keys[j] = ModLoadSub.itemLineArray[1][i][k];
                                if (j == fieldsMax)
                                    break;
                            }
                        }
                    }
                }

                result = true;
                bool bRet = false;

                switch (fieldsMax) //fieldsMax = keys.Length - 1
                {
                    case 0:
                        {
                            // CallByName is used because vBusinessObject's concrete type depends
                            // on the configured object type.
                            bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[0]);
                            return bRet;
                        }
                    case 1:
                        {
                            // For special prices, an empty second key means the price list is
                            // taken from the PriceListNum column; if no such column exists the
                            // switch breaks and the method returns true.
                            if (objectType == SAPbobsCOM.BoObjectTypes.oSpecialPrices) // SpecialPrices
                            {
                                if (keys[1] == "")
                                {
                                    for (int k = 0; k <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray[1][0], 1); ++k)
                                    {
                                        if (ModLoadSub.itemLineArray[1][0][k] == "PriceListNum")
                                        {
                                            bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykeyDiscounts", Microsoft.VisualBasic.CallType.Method, keys[0], ModLoadSub.itemLineArray[1][i][k].Trim());
                                            return bRet;
                                        }
                                    }
                                    break;
                                }
                                else if (keys[1].Length >= 1 && keys[1].Substring(0, 1) == "*")
                                {
                                    // A leading star is stripped, e.g. "*3" has length 2, so
                                    // Substring(2 - 1) gives "3".
                                    bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykeyDiscounts", Microsoft.VisualBasic.CallType.Method, keys[0], keys[1].Substring(keys[1].Length - (keys[1].Length - 1)).Trim());
                                    return bRet;
                                }
                                else
                                {
                                    bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[0], keys[1]);
                                    return bRet;
                                }
                            }
                            else if (objectType == SAPbobsCOM.BoObjectTypes.oWarehouseLocations) // WarehouseLocations
                            {
                                // Warehouse locations pass the two keys in reverse order.
                                bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[1], keys[0]);
                                return bRet;
                            }
                            else
                            {
                                bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[0], keys[1]);
                                return bRet;
                            }
                        }
                    case 2:
                        {
                            if (objectType == SAPbobsCOM.BoObjectTypes.oAlternateCatNum)
                            {
                                // Alternate catalog numbers swap the first two keys and keep the
                                // third key in place.
                                bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[1], keys[0], keys[2]);
                                return bRet;
                            }
                            else
                            {
                                bRet = (bool)Microsoft.VisualBasic.Interaction.CallByName(vBusinessObject, "GetBykey", Microsoft.VisualBasic.CallType.Method, keys[0], keys[1], keys[2]);
                                return bRet;
                            }
                        }
                }

            }
            catch// Exception unknown
            {
                // Any exception gives false, so addAndupdate falls back to adding and update mode
                // reports the record as not found.
                result = false;
            }
            finally
            {
                // Release the memory.
                if (oRec != null)
                {
                    // The finally block runs on every path, including the early returns inside the
                    // switch, so the recordset is released each time.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(oRec)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oRec);
                    oRec = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the object from this worker's Company; FailToInitBO is always set to false.
        /// </summary>
        private object InitSboBusinessObject(ref SAPbobsCOM.BoObjectTypes pObjectType, ref bool FailToInitBO)
        {
            FailToInitBO = false;
            object ret = null;
            ret = oCompany.GetBusinessObject(pObjectType);

            return ret;
        }

        private void log(string msg)
        {
            // Each line carries the worker id and the current index, e.g.
            // "ThreadId:2|index:5|import start", so output from several threads can be told apart.
            string outmsg = "ThreadId:" + m_WorkID + "|index:" + m_index + "|" + msg;
            MultiThreadHandler.Instance.log(outmsg);
        }

        /// <summary>
        /// Builds a comma-joined key string for record i, e.g. key values A and B give "A,B"; a
        /// single DocNum or DocEntry key uses keyValue instead.
        /// </summary>
        private string getOBjectKey2(int i, string keyValue)
        {
            string[] keys = ClassExtension.DeepCopy(ModMain.cs.FieldsArray()[1]);
            int fieldsMax = Microsoft.VisualBasic.Information.UBound(keys, 1);

            //find out external data
            if (fieldsMax == 0 && (keys[0] == "DocNum" || keys[0] == "DocEntry"))
            {
                keys[0] = keyValue;
            }
            else
            {
                for (int j = 0; j <= fieldsMax; ++j)
                {
                    for (int k = 0; k <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray[1][0], 1); ++k)
                    {
                        // Unlike the loop in SeekDataByKey3, this stops at the first matching
                        // column for each key.
                        if (keys[j] == ModLoadSub.itemLineArray[1][0][k].Trim())
                        {
                            keys[j] = ModLoadSub.itemLineArray[1][i][k];
                            break;
                        }
                    }
                }
            }

            string outkey = keys[0];
            if (fieldsMax > 0)
            {
                for (int j = 1; j <= fieldsMax; ++j)
                {
                    outkey += "," + keys[j];
                }
            }

            return outkey;
        }

        /// <summary>
        /// Builds a tab-separated result message for the handler; returnValue 0 means success, and
        /// GetLastError is skipped when the caller already has an exception message.
        /// </summary>
        private void HandleOneObjectFinshed(int returnValue, int status, bool isException = false, string exMessaage = "")
        {
            bool success = returnValue == 0;
            string msg = "";
            if (!isException)
            {
                try
                {
                    int errorCode;
                    oCompany.GetLastError(out errorCode, out msg);
                }
                catch
                {
                }
            }


            if (!success)
            {
                if (isException && !string.IsNullOrEmpty(exMessaage))
                    msg = exMessaage;
                log("import finished with error :" + msg);
                // A failure message holds a code, the record key and the error text; status 1 or
                // -1 uses "65171", and any other status uses "65173".
                string key2 = getOBjectKey2(m_index, "");
                msg = key2 + '\t' + msg;

                if (status == 1 || status == -1)
                    msg = "65171" + '\t' + msg;
                else
                    msg = "65173" + '\t' + msg;
            }
            else
            {
                log("import finished success");
                string newDocEntry;
                // The new object's code is passed to getOBjectKey2, so a single DocNum or DocEntry
                // key reports the new code, and the key appears twice, e.g. "65170\tC1\tC1".
                oCompany.GetNewObjectCode(out newDocEntry);
                newDocEntry = getOBjectKey2(m_index, newDocEntry);
                msg = newDocEntry;

                if (status == 1)
                    msg = "65170" + '\t' + newDocEntry + '\t' + msg;
                else
                    msg = "65172" + '\t' + newDocEntry + '\t' + msg;
            }

            //notify main thread it's work has finished
            MultiThreadHandler.Instance.OnOneRecordFinish(m_index, status, success, msg);
        }

        /// <summary>
        /// For each sub-table from index 2 up, advances Pointer[i] past lines whose key sorts below
        /// this record's key; pointers only move forward, so a later call with a smaller key leaves
        /// them where they are.
        /// </summary>
        private void FindSubIndexOfCurRecord(int index, int[] Pointer)
        {
            int j;
            // The record's key is column 0 of its header row, and sub-table lines carry their key
            // in column 0 as well.
            string keyValue = ModLoadSub.itemLineArray[1][index][0];

            for (int i = 2; i <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray, 1); ++i)
            {
                if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i]))
                {
                    j = Pointer[i];
                    while (j <= Microsoft.VisualBasic.Information.UBound(ModLoadSub.itemLineArray[i], 1))
                    {
                        // Lines are sorted by key: the pointer stops at the first line of this
                        // record or, when it has none, at the first line of a later record.
                        if (ModLoadSub.recordKeyisNumerical)
                        {
                            // Numerical keys are compared as integers because string order
                            // differs, e.g. for key "10" and lines "2", "9", "10" a string compare
                            // would stop at "2", while this compare stops at "10".
                            if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][j][0], 1) >= ClassExtension.DTWStringToInt(keyValue, 0))
                                break;
                        }
                        else
                        {
                            if (string.Compare(ModLoadSub.itemLineArray[i][j][0], keyValue) >= 0)
                                break;
                        }

                        ++Pointer[i];
                        j = Pointer[i];
                    }
                }
            }
        }
    }
}

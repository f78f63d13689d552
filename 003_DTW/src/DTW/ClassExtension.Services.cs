/*
 * Builds the registry of import and export handlers, one for each business-object service of the
 * connected company. Each handler pairs a service with callbacks that fetch a record, fill it and
 * report its keys. SetObjInformation empties three shared static maps, then, block by block, gets
 * a service from ModMain.oCmpSrv and asks it for a record data interface and a params interface.
 * It wraps these in a NewVersionExposeObj, or for opening balances a NewOpeningBalanceExopseObj.
 * Export strings and menu names map to service names, and service names map to handlers. Each
 * block has its own try, so a COMException whose ErrorCode is -3000 skips only that service.
 */
using System;
using SAPbobsCOM;
using System.Xml;

namespace DTW
{
    public static partial class ClassExtension
    {
        #region 检查服务是否加载
        /// <summary>
        /// Rebuilds the three lookup maps from scratch on every call. After the call,
        /// newObjInfomation holds the handler for each service that was registered, keyed by
        /// service name. objSvrNameInfo maps a NewServiceStr export string to that service name,
        /// and objMenuInfo maps a menu name to a service name. A caller resolves an export string
        /// or a menu name to a service name first, then to the handler. The method returns nothing
        /// and reports skipped services only by their absence from the maps.
        /// </summary>
        public static void SetObjInformation()
        {
            // The three maps are emptied before anything is added, so a second call starts from
            // nothing and registers every block again rather than adding on top of the first run's
            // entries.
            newObjInfomation.Clear();
            objSvrNameInfo.Clear();
            objMenuInfo.Clear();

            // Every block below obtains its service through this company service object, so it is
            // fetched once here, before the first GetBusinessService call, and reused by all
            // blocks and by the callbacks they create.
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();

            // These three strings are reassigned at the top of each block. Their current values
            // are passed into the handler constructor and the map keys, and the callbacks never
            // read them, so reusing the variables does not change anything already registered.
            string exportStr, serviceName, menuName;

            #region 初始化固定资产科目确定服务
            // Every step that can raise a COMException happens inside this try and before the
            // three Add calls at its end. If the service cannot be created, the maps get no entry
            // for this service at all.
            try
            {
                #region 初始化固定资产科目确定服务
                // The export string from NewServiceStr becomes the key in objSvrNameInfo, while
                // the literal service name becomes the key in newObjInfomation. Lookups must use
                // exactly these strings.
                exportStr = NewServiceStr.adt;
                serviceName = "AccountDeterminationsService";
                menuName = "FAAccountDetermination";
                // GetBusinessService returns a general object that is cast to the concrete service
                // interface. If the service is not available, the COMException raised here goes
                // straight to the catch below.
                FAAccountDeterminationsService oSvr = (SAPbobsCOM.FAAccountDeterminationsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.FAAccountDeterminationsService);
                // The service supplies two data interfaces: an empty record object, which the
                // handler starts with and which GetByKey later replaces, and a params object that
                // identifies a record by key.
                FAAccountDetermination oFAAccDet = (SAPbobsCOM.FAAccountDetermination)oSvr.GetDataInterface(SAPbobsCOM.FAAccountDeterminationsServiceDataInterfaces.faadsFAAccountDetermination);
                FAAccountDeterminationParams fAAccDetParams = (SAPbobsCOM.FAAccountDeterminationParams)oSvr.GetDataInterface(SAPbobsCOM.FAAccountDeterminationsServiceDataInterfaces.faadsFAAccountDeterminationParams);

                // The handler receives the export string, service name, service, starting record,
                // params and menu name in that order. Every other block in this method calls the
                // same constructor with the same argument order.
                NewVersionExposeObj AccountDeterminationobj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oFAAccDet, fAAccDetParams, menuName);

                // For this service the same Code field names the key on both add and update.
                // Blocks further down use different fields for the two cases when the record gets
                // an internal number on creation.
                AccountDeterminationobj.serviceAddCode = "Code";
                AccountDeterminationobj.serviceUpdateCode = "Code";
                // Each call asks the service for a fresh params object instead of reusing
                // fAAccDetParams, sets its integer Code from the key string and fetches that
                // record. For example, key "3" sets Code to 3. A key that is not an integer throws
                // FormatException, a value beyond the Int32 range throws OverflowException, and a
                // null string becomes 0.
                AccountDeterminationobj.GetByKey = delegate(string key)
                {
                    FAAccountDeterminationParams eFAAccDetParams = (FAAccountDeterminationParams)oSvr.GetDataInterface(FAAccountDeterminationsServiceDataInterfaces.faadsFAAccountDeterminationParams);
                    eFAAccDetParams.Code = Convert.ToInt32(key);
                    // The fetched record is assigned to the captured local and also becomes the
                    // handler's exposed object.
                    oFAAccDet = oSvr.GetByParams(eFAAccDetParams);
                    AccountDeterminationobj.exposeObj = oFAAccDet;
                };
                // The guard compares with the empty string only, so a null xml also enters the
                // branch. LoadXml throws XmlException on text that is not well-formed. That is not
                // a COMException, so it reaches whoever invoked this callback.
                AccountDeterminationobj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        new XmlDocument().LoadXml(xml);
                    }
                };
                // This callback, and the update-key callback that follows, returns the empty
                // string on every call and reads no state. The same pair is repeated unchanged in
                // nearly every block below.
                AccountDeterminationobj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                AccountDeterminationobj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                // The three maps are filled together at the end of the block. A service is
                // therefore either present in all three or in none. The bin-location block is the
                // exception: it has no menu entry of its own and is reached through the
                // export-string map.
                newObjInfomation.Add(serviceName, AccountDeterminationobj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                // Only a COMException whose ErrorCode is -3000 is swallowed, and the method then
                // goes on to the next block. Any other COMException is rethrown, and every block
                // after this point is never registered on that run.
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化Bin数据导入服务

            try
            {
                #region 初始化Bin数据导入服务
                exportStr = NewServiceStr.bin;
                serviceName = "BinLocationsService";
                menuName = "BinLocation";
                // Same construction pattern as above, now for bin locations. The variables binSrv,
                // oBin and binParmas are local to this try block, and the callbacks below capture
                // them.
                BinLocationsService binSrv = (SAPbobsCOM.BinLocationsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BinLocationsService);
                BinLocation oBin = (SAPbobsCOM.BinLocation)binSrv.GetDataInterface(SAPbobsCOM.BinLocationsServiceDataInterfaces.blsBinLocation);
                BinLocationParams binParmas = (SAPbobsCOM.BinLocationParams)binSrv.GetDataInterface(SAPbobsCOM.BinLocationsServiceDataInterfaces.blsBinLocationParams);

                NewVersionExposeObj binObj = new NewVersionExposeObj(exportStr, serviceName, binSrv, oBin, binParmas, menuName);

                // A new bin is identified by its Warehouse value when added, but an existing bin
                // is identified by AbsEntry when updated. This matches GetByKey below, which looks
                // records up by AbsEntry.
                binObj.serviceAddCode = "Warehouse";
                binObj.serviceUpdateCode = "AbsEntry";
                // The fetched bin is written back into the captured oBin as well as into
                // exposeObj. Because GetObjFromXmlString below writes to oBin, a call made after
                // GetByKey changes the fetched record. A call made before it changes the empty
                // record created at registration.
                binObj.GetByKey = delegate(string key)
                {
                    BinLocationParams subParams = (BinLocationParams)binSrv.GetDataInterface(BinLocationsServiceDataInterfaces.blsBinLocationParams);
                    subParams.AbsEntry = Convert.ToInt32(key);
                    oBin = binSrv.GetByParams(subParams);
                    binObj.exposeObj = oBin;
                };
                binObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        // The warehouse comes from the key string and not from the XML. For
                        // example, keyStr "01" sets Warehouse to "01" on whichever record oBin
                        // holds at that moment. This key string carries the value named by
                        // serviceAddCode.
                        oBin.Warehouse = keyStr;
                    }
                };
                binObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                binObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, binObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化仓库层级代码导入服务

            try
            {
                #region 初始化仓库层级代码导入服务
                exportStr = NewServiceStr.bsl;
                serviceName = "WarehouseSublevelCodesService";
                menuName = "WarehouseSublevelCode";
                // Warehouse sublevel codes follow the same pattern. Here the add key combines two
                // fields, so GetObjFromXmlString has to split the key string itself.
                WarehouseSublevelCodesService bslSrv = (SAPbobsCOM.WarehouseSublevelCodesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.WarehouseSublevelCodesService);
                WarehouseSublevelCode oBsl = (SAPbobsCOM.WarehouseSublevelCode)bslSrv.GetDataInterface(SAPbobsCOM.WarehouseSublevelCodesServiceDataInterfaces.bslWarehouseSublevelCode);
                WarehouseSublevelCodeParams bslParams = (SAPbobsCOM.WarehouseSublevelCodeParams)bslSrv.GetDataInterface(SAPbobsCOM.WarehouseSublevelCodesServiceDataInterfaces.bslWarehouseSublevelCodeParams);

                NewVersionExposeObj bslObj = new NewVersionExposeObj(exportStr, serviceName, bslSrv, oBsl, bslParams, menuName);

                // The comma-separated list gives the order in which GetObjFromXmlString reads the
                // parts of keyStr. The first part is Code and the second is WarehouseSublevel.
                bslObj.serviceAddCode = "Code,WarehouseSublevel";
                bslObj.serviceUpdateCode = "AbsEntry";
                // The lookup uses AbsEntry, which matches serviceUpdateCode. The fetched record
                // replaces oBsl, so later XML filling writes to it.
                bslObj.GetByKey = delegate(string key)
                {
                    WarehouseSublevelCodeParams subParams = (WarehouseSublevelCodeParams)bslSrv.GetDataInterface(WarehouseSublevelCodesServiceDataInterfaces.bslWarehouseSublevelCodeParams);
                    subParams.AbsEntry = Convert.ToInt32(key);
                    oBsl = bslSrv.GetByParams(subParams);
                    bslObj.exposeObj = oBsl;
                };
                bslObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        // The key string is split on commas. For example, "A1,2" gives Code "A1"
                        // and WarehouseSublevel 2. A key without a comma makes index 1 throw
                        // IndexOutOfRangeException, and a second part that is not an integer
                        // throws FormatException. Parts after the second are ignored.
                        oBsl.Code = keyStr.Split(new string[] { "," }, StringSplitOptions.None)[0];
                        oBsl.WarehouseSublevel = Convert.ToInt32(keyStr.Split(new string[] { "," }, StringSplitOptions.None)[1]);
                    }
                };
                bslObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                bslObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, bslObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化 Bin数据表属性 数据导入服务

            try
            {
                #region 初始化 Bin数据表属性 数据导入服务
                exportStr = NewServiceStr.bat;
                serviceName = "BinLocationAttributesService";
                menuName = "BinLocationAttribute";
                // Bin location attributes repeat the sublevel-code pattern, with a two-part add
                // key and updates by AbsEntry.
                BinLocationAttributesService batSrv = (SAPbobsCOM.BinLocationAttributesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BinLocationAttributesService);
                BinLocationAttribute oBat = (SAPbobsCOM.BinLocationAttribute)batSrv.GetDataInterface(SAPbobsCOM.BinLocationAttributesServiceDataInterfaces.battBinLocationAttribute);
                BinLocationAttributeParams batParams = (SAPbobsCOM.BinLocationAttributeParams)batSrv.GetDataInterface(SAPbobsCOM.BinLocationAttributesServiceDataInterfaces.battBinLocationAttributeParams);
                
                NewVersionExposeObj batObj = new NewVersionExposeObj(exportStr, serviceName, batSrv, oBat, batParams, menuName);
                // As with sublevel codes, the order here must match the order of the parts that
                // GetObjFromXmlString splits out of keyStr.
                batObj.serviceAddCode = "Code,Attribute";
                batObj.serviceUpdateCode = "AbsEntry";
                batObj.GetByKey = delegate(string key)
                {
                    BinLocationAttributeParams subParams = (BinLocationAttributeParams)batSrv.GetDataInterface(BinLocationAttributesServiceDataInterfaces.battBinLocationAttributeParams);
                    subParams.AbsEntry = Convert.ToInt32(key);
                    oBat = batSrv.GetByParams(subParams);
                    batObj.exposeObj = oBat;
                };
                batObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        // For example, keyStr "COLOR,4" gives Code "COLOR" and Attribute 4. Each
                        // Split call makes its own array, and both read the same string. A
                        // single-part key fails at index 1 with IndexOutOfRangeException.
                        oBat.Code = keyStr.Split(new string[] { "," }, StringSplitOptions.None)[0];
                        oBat.Attribute = Convert.ToInt32(keyStr.Split(new string[] { "," }, StringSplitOptions.None)[1]);
                    }
                };
                batObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                batObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, batObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化折旧类型表服务

            try
            {
                #region 初始化折旧类型表服务
                exportStr = NewServiceStr.dtp;
                serviceName = "DepreciationTypesService";
                menuName = "DepreciationType";
                // The name oSvr is declared again in this block and in many later ones. Each
                // declaration lives only inside its own try block, so each set of callbacks
                // captures the service of its own block.
                DepreciationTypesService oSvr = (SAPbobsCOM.DepreciationTypesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DepreciationTypesService);
                DepreciationType oDtp = (SAPbobsCOM.DepreciationType)oSvr.GetDataInterface(SAPbobsCOM.DepreciationTypesServiceDataInterfaces.dtsDepreciationType);
                DepreciationTypeParams dtpParams = (SAPbobsCOM.DepreciationTypeParams)oSvr.GetDataInterface(SAPbobsCOM.DepreciationTypesServiceDataInterfaces.dtsDepreciationTypeParams);

                NewVersionExposeObj dtpObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oDtp, dtpParams, menuName);

                dtpObj.serviceAddCode = "Code";
                dtpObj.serviceUpdateCode = "Code";
                // Depreciation types are looked up by integer Code. For example, key "12" fetches
                // the record with Code 12, and the result replaces both oDtp and the handler's
                // exposeObj.
                dtpObj.GetByKey = delegate(string key)
                {
                    DepreciationTypeParams eDtpParams = (DepreciationTypeParams)oSvr.GetDataInterface(DepreciationTypesServiceDataInterfaces.dtsDepreciationTypeParams);
                    eDtpParams.Code = Convert.ToInt32(key);
                    oDtp = oSvr.GetByParams(eDtpParams);
                    dtpObj.exposeObj = oDtp;
                };
                dtpObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        // If the XML has no Code element, SelectSingleNode returns null and this
                        // assignment throws NullReferenceException. The same holds for every later
                        // block that clears a named node this way.
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                dtpObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                dtpObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, dtpObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化折旧类型组服务

            try
            {
                #region 初始化折旧类型组服务
                exportStr = NewServiceStr.dpp;
                serviceName = "DepreciationTypePoolsService";
                menuName = "DepreciationTypePool";
                // Depreciation type pools use integer Code for both add and update. Unlike the two
                // blocks around them, they take the code from the key string instead of the XML.
                DepreciationTypePoolsService oSvr = (SAPbobsCOM.DepreciationTypePoolsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DepreciationTypePoolsService);
                DepreciationTypePool oDpp = (SAPbobsCOM.DepreciationTypePool)oSvr.GetDataInterface(SAPbobsCOM.DepreciationTypePoolsServiceDataInterfaces.dtppsDepreciationTypePool);
                DepreciationTypePoolParams dppParams = (SAPbobsCOM.DepreciationTypePoolParams)oSvr.GetDataInterface(SAPbobsCOM.DepreciationTypePoolsServiceDataInterfaces.dtppsDepreciationTypePoolParams);

                NewVersionExposeObj dppObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oDpp, dppParams, menuName);

                dppObj.serviceAddCode = "Code";
                dppObj.serviceUpdateCode = "Code";
                dppObj.GetByKey = delegate(string key)
                {
                    DepreciationTypePoolParams eDppParams = (DepreciationTypePoolParams)oSvr.GetDataInterface(DepreciationTypePoolsServiceDataInterfaces.dtppsDepreciationTypePoolParams);
                    eDppParams.Code = Convert.ToInt32(key);
                    oDpp = oSvr.GetByParams(eDppParams);
                    dppObj.exposeObj = oDpp;
                };
                dppObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        // The integer code comes from keyStr. For example, "5" sets Code to 5 on
                        // the record oDpp currently holds. An empty or non-numeric key throws
                        // FormatException.
                        oDpp.Code = Convert.ToInt32(keyStr);
                    }
                };
                dppObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                dppObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, dppObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化折旧领域表服务

            try
            {
                #region 初始化折旧领域表服务
                exportStr = NewServiceStr.dpa;
                serviceName = "DepreciationAreasService";
                menuName = "DepreciationArea";
                // Depreciation areas follow the same integer-Code pattern as depreciation types:
                // Code for both add and update, and lookup by Code.
                DepreciationAreasService oSvr = (SAPbobsCOM.DepreciationAreasService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DepreciationAreasService);
                DepreciationArea oDpa = (SAPbobsCOM.DepreciationArea)oSvr.GetDataInterface(SAPbobsCOM.DepreciationAreasServiceDataInterfaces.dasDepreciationArea);
                DepreciationAreaParams dpaParams = (SAPbobsCOM.DepreciationAreaParams)oSvr.GetDataInterface(SAPbobsCOM.DepreciationAreasServiceDataInterfaces.dasDepreciationAreaParams);

                NewVersionExposeObj dpaObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oDpa, dpaParams, menuName);

                dpaObj.serviceAddCode = "Code";
                dpaObj.serviceUpdateCode = "Code";
                dpaObj.GetByKey = delegate(string key)
                {
                    DepreciationAreaParams eDtpParams = (DepreciationAreaParams)oSvr.GetDataInterface(DepreciationAreasServiceDataInterfaces.dasDepreciationAreaParams);
                    eDtpParams.Code = Convert.ToInt32(key);
                    oDpa = oSvr.GetByParams(eDtpParams);
                    dpaObj.exposeObj = oDpa;
                };
                dpaObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                dpaObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                dpaObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, dpaObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }  

            #endregion

            #region 初始化资产类别表服务

            try
            {
                #region 初始化资产类别表服务
                exportStr = NewServiceStr.acs;
                serviceName = "AssetClassesService";
                menuName = "AssetClass";
                // Asset classes, asset groups and asset depreciation groups in the next three
                // blocks are set up in the same way, each keyed by integer Code through its own
                // params type.
                AssetClassesService oSvr = (SAPbobsCOM.AssetClassesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetClassesService);
                AssetClass oAcs = (SAPbobsCOM.AssetClass)oSvr.GetDataInterface(SAPbobsCOM.AssetClassesServiceDataInterfaces.acsAssetClass);
                AssetClassParams acsParams = (SAPbobsCOM.AssetClassParams)oSvr.GetDataInterface(SAPbobsCOM.AssetClassesServiceDataInterfaces.acsAssetClassParams);

                NewVersionExposeObj acsObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAcs, acsParams, menuName);

                acsObj.serviceAddCode = "Code";
                acsObj.serviceUpdateCode = "Code";
                acsObj.GetByKey = delegate(string key)
                {
                    AssetClassParams eAssetClassParams = (AssetClassParams)oSvr.GetDataInterface(AssetClassesServiceDataInterfaces.acsAssetClassParams);
                    eAssetClassParams.Code = Convert.ToInt32(key);
                    oAcs = oSvr.GetByParams(eAssetClassParams);
                    acsObj.exposeObj = oAcs;
                };
                acsObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                acsObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                acsObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, acsObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化资产族表服务

            try
            {
                #region 初始化资产族表服务
                exportStr = NewServiceStr.ags;
                serviceName = "AssetGroupsService";
                menuName = "AssetGroup";
                AssetGroupsService oSvr = (SAPbobsCOM.AssetGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetGroupsService);
                AssetGroup oAgs = (SAPbobsCOM.AssetGroup)oSvr.GetDataInterface(SAPbobsCOM.AssetGroupsServiceDataInterfaces.agsAssetGroup);
                AssetGroupParams agsParams = (SAPbobsCOM.AssetGroupParams)oSvr.GetDataInterface(SAPbobsCOM.AssetGroupsServiceDataInterfaces.agsAssetGroupParams);

                NewVersionExposeObj agsObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAgs, agsParams, menuName);

                agsObj.serviceAddCode = "Code";
                agsObj.serviceUpdateCode = "Code";
                agsObj.GetByKey = delegate(string key)
                {
                    AssetGroupParams eAssetGroupParams = (AssetGroupParams)oSvr.GetDataInterface(AssetGroupsServiceDataInterfaces.agsAssetGroupParams);
                    eAssetGroupParams.Code = Convert.ToInt32(key);
                    oAgs = oSvr.GetByParams(eAssetGroupParams);
                    agsObj.exposeObj = oAgs;
                };
                agsObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                agsObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                agsObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, agsObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化资产折旧组表服务

            try
            {
                #region 初始化资产折旧组表服务
                exportStr = NewServiceStr.adg;
                serviceName = "AssetDepreciationGroupsService";
                menuName = "AssetDepreciationGroup";
                AssetDepreciationGroupsService oSvr = (SAPbobsCOM.AssetDepreciationGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetDepreciationGroupsService);
                AssetDepreciationGroup oAdg = (SAPbobsCOM.AssetDepreciationGroup)oSvr.GetDataInterface(SAPbobsCOM.AssetDepreciationGroupsServiceDataInterfaces.adgsAssetDepreciationGroup);
                AssetDepreciationGroupParams adgParams = (SAPbobsCOM.AssetDepreciationGroupParams)oSvr.GetDataInterface(SAPbobsCOM.AssetDepreciationGroupsServiceDataInterfaces.adgsAssetDepreciationGroupParams);

                NewVersionExposeObj adgObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAdg, adgParams, menuName);

                adgObj.serviceAddCode = "Code";
                adgObj.serviceUpdateCode = "Code";
                adgObj.GetByKey = delegate(string key)
                {
                    AssetDepreciationGroupParams eAssetDepreciationGroupParams = (AssetDepreciationGroupParams)oSvr.GetDataInterface(AssetDepreciationGroupsServiceDataInterfaces.adgsAssetDepreciationGroupParams);
                    eAssetDepreciationGroupParams.Code = Convert.ToInt32(key);
                    oAdg = oSvr.GetByParams(eAssetDepreciationGroupParams);
                    adgObj.exposeObj = oAdg;
                };
                adgObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                adgObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                adgObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, adgObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化增强折扣组服务

            try
            {
                #region 初始化增强折扣组服务
                exportStr = NewServiceStr.edg;
                serviceName = "EnhancedDiscountGroupsService";
                menuName = "EnhancedDiscountGroup";
                // Enhanced discount groups are identified by AbsEntry for both add and update.
                // GetByKey therefore sets AbsEntry rather than Code.
                EnhancedDiscountGroupsService oSvr = (SAPbobsCOM.EnhancedDiscountGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.EnhancedDiscountGroupsService);
                EnhancedDiscountGroup oDcg = (SAPbobsCOM.EnhancedDiscountGroup)oSvr.GetDataInterface(SAPbobsCOM.EnhancedDiscountGroupsServiceDataInterfaces.dcgsEnhancedDiscountGroup);
                EnhancedDiscountGroupParams dcgParams = (SAPbobsCOM.EnhancedDiscountGroupParams)oSvr.GetDataInterface(SAPbobsCOM.EnhancedDiscountGroupsServiceDataInterfaces.dcgsEnhancedDiscountGroupParams);

                NewVersionExposeObj dcgObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oDcg, dcgParams, menuName);

                dcgObj.serviceAddCode = "AbsEntry";
                dcgObj.serviceUpdateCode = "AbsEntry";
                dcgObj.GetByKey = delegate(string key)
                {
                    EnhancedDiscountGroupParams eDcgParams = (EnhancedDiscountGroupParams)oSvr.GetDataInterface(EnhancedDiscountGroupsServiceDataInterfaces.dcgsEnhancedDiscountGroupParams);
                    // For example, key "21" fetches discount group 21. The result replaces both
                    // oDcg and exposeObj, so any later filling from XML works on that fetched
                    // record.
                    eDcgParams.AbsEntry = Convert.ToInt32(key);
                    oDcg = oSvr.GetByParams(eDcgParams);
                    dcgObj.exposeObj = oDcg;
                };
                dcgObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                dcgObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                dcgObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, dcgObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化Bin数据行字段导入服务

            try
            {
                #region 初始化Bin数据行字段导入服务
                exportStr = NewServiceStr.bfc;
                serviceName = "BinLocationFieldsService";
                menuName = "BinLocationField";
                // Bin location fields can be looked up and updated through this handler, but the
                // Add callback below is replaced so that it refuses to create records.
                BinLocationFieldsService oSvr = (SAPbobsCOM.BinLocationFieldsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BinLocationFieldsService);
                BinLocationField oBla = (SAPbobsCOM.BinLocationField)oSvr.GetDataInterface(SAPbobsCOM.BinLocationFieldsServiceDataInterfaces.blfsBinLocationField);
                BinLocationFieldParams blaParams = (SAPbobsCOM.BinLocationFieldParams)oSvr.GetDataInterface(SAPbobsCOM.BinLocationFieldsServiceDataInterfaces.blfsBinLocationFieldParams);

                NewVersionExposeObj blaObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oBla, blaParams, menuName);

                blaObj.serviceAddCode = "AbsEntry";
                blaObj.serviceUpdateCode = "AbsEntry";
                blaObj.GetByKey = delegate(string key)
                {
                    BinLocationFieldParams eBlaParams = (BinLocationFieldParams)oSvr.GetDataInterface(BinLocationFieldsServiceDataInterfaces.blfsBinLocationFieldParams);
                    eBlaParams.AbsEntry = Convert.ToInt32(key);
                    oBla = oSvr.GetByParams(eBlaParams);
                    blaObj.exposeObj = oBla;
                };
                blaObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                // Adding through this handler always throws a plain Exception with this message.
                // It is not a COMException, so it reaches the caller of Add instead of being
                // filtered by the catch below, which guards only registration.
                blaObj.Add = delegate()
                {
                    throw new Exception("Please use bin service!");
                };
                blaObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                blaObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, blaObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化二维码图片导入服务

            try
            {
                #region 初始化二维码图片导入服务
                exportStr = NewServiceStr.bcd;
                serviceName = "BarCodesService";
                menuName = "BarCode";
                // Bar codes use the BarCode value when added and AbsEntry when updated. Lookups
                // therefore go by AbsEntry.
                BarCodesService oSvr = (SAPbobsCOM.BarCodesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BarCodesService);
                BarCode oBcs = (SAPbobsCOM.BarCode)oSvr.GetDataInterface(SAPbobsCOM.BarCodesServiceDataInterfaces.bcsBarCode);
                BarCodeParams bcsParams = (SAPbobsCOM.BarCodeParams)oSvr.GetDataInterface(SAPbobsCOM.BarCodesServiceDataInterfaces.bcsBarCodeParams);

                NewVersionExposeObj bcsObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oBcs, bcsParams, menuName);

                bcsObj.serviceAddCode = "BarCode";
                bcsObj.serviceUpdateCode = "AbsEntry";
                bcsObj.GetByKey = delegate(string key)
                {
                    BarCodeParams eBcsParams = (BarCodeParams)oSvr.GetDataInterface(BarCodesServiceDataInterfaces.bcsBarCodeParams);
                    eBcsParams.AbsEntry = Convert.ToInt32(key);
                    oBcs = oSvr.GetByParams(eBcsParams);
                    bcsObj.exposeObj = oBcs;
                };
                bcsObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                bcsObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                bcsObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, bcsObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化计量单位导入服务

            try
            {
                #region 初始化计量单位导入服务
                exportStr = NewServiceStr.uom;
                serviceName = "UnitOfMeasurementsService";
                menuName = "UnitOfMeasurement";
                UnitOfMeasurementsService oSvr = (SAPbobsCOM.UnitOfMeasurementsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.UnitOfMeasurementsService);
                UnitOfMeasurement oUom = (SAPbobsCOM.UnitOfMeasurement)oSvr.GetDataInterface(SAPbobsCOM.UnitOfMeasurementsServiceDataInterfaces.uSUnitOfMeasurement);
                UnitOfMeasurementParams uomParams = (SAPbobsCOM.UnitOfMeasurementParams)oSvr.GetDataInterface(SAPbobsCOM.UnitOfMeasurementsServiceDataInterfaces.uSUnitOfMeasurementParams);
                // Units of measure follow the same split: Code on add, and AbsEntry on update and
                // lookup.
                NewVersionExposeObj uomObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oUom, uomParams, menuName);

                uomObj.serviceAddCode = "Code";
                uomObj.serviceUpdateCode = "AbsEntry";
                uomObj.GetByKey = delegate(string key)
                {
                    UnitOfMeasurementParams eUomParams = (UnitOfMeasurementParams)oSvr.GetDataInterface(UnitOfMeasurementsServiceDataInterfaces.uSUnitOfMeasurementParams);
                    eUomParams.AbsEntry = Convert.ToInt32(key);
                    oUom = oSvr.GetByParams(eUomParams);
                    uomObj.exposeObj = oUom;
                };
                uomObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                uomObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                uomObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                // Here primaryKey is set after the callbacks. Its position does not matter,
                // because the callbacks do not read it and the handler is only placed in the maps
                // on the next line.
                uomObj.primaryKey = "AbsEntry";
                newObjInfomation.Add(serviceName, uomObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化计量单位组导入服务

            try
            {
                #region 初始化计量单位组导入服务
                exportStr = NewServiceStr.ugp;
                serviceName = "UnitOfMeasurementGroupsService";
                menuName = "UnitOfMeasurementGroup";
                // Unit of measure groups add the name of a child collection to the usual setup,
                // because each group carries a list of unit definitions.
                UnitOfMeasurementGroupsService oSvr = (SAPbobsCOM.UnitOfMeasurementGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.UnitOfMeasurementGroupsService);
                UnitOfMeasurementGroup oUgp = (SAPbobsCOM.UnitOfMeasurementGroup)oSvr.GetDataInterface(SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces.ugsUnitOfMeasurementGroup);
                UnitOfMeasurementGroupParams ugpParams = (SAPbobsCOM.UnitOfMeasurementGroupParams)oSvr.GetDataInterface(SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces.ugsUnitOfMeasurementGroupParams);

                NewVersionExposeObj ugpObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oUgp, ugpParams, menuName);

                ugpObj.serviceAddCode = "Code";
                ugpObj.serviceUpdateCode = "AbsEntry";
                ugpObj.primaryKey = "AbsEntry";
                // This string names the child collection the handler works with. In the asset
                // document block below, the same field holds several names separated by commas.
                ugpObj.childCollectionStr = "UoMGroupDefinition";
                ugpObj.GetByKey = delegate(string key)
                {
                    UnitOfMeasurementGroupParams eUgpParams = (UnitOfMeasurementGroupParams)oSvr.GetDataInterface(UnitOfMeasurementGroupsServiceDataInterfaces.ugsUnitOfMeasurementGroupParams);
                    eUgpParams.AbsEntry = Convert.ToInt32(key);
                    oUgp = oSvr.GetByParams(eUgpParams);
                    ugpObj.exposeObj = oUgp;
                };
                ugpObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                    }
                };
                ugpObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                ugpObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, ugpObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion

            #region 初始化资产单据表服务

            // This block registers five asset document services through one loop. If any of the
            // five GetBusinessService calls raises a COMException with ErrorCode -3000, all five
            // are skipped, because the calls run before the loop.
            try
            {

                #region 批量初始化

                /// 1470000049 采购用-新资产资本化  1470000060 采购贷方凭证用-资本化  1470000094 退休  1470000090 转移  1470000075 手动折旧
                /// AssetCapitalizationService  AssetCapitalizationCreditMemoService  AssetRetirementService  AssetTransferService  AssetManualDepreciationService
                /// Capitalization  CapitalizationCreditMemo  Retirement  Transfer   ManualDepreciation
                AssetDocumentService[] oSvrArr = new AssetDocumentService[5];
                // The three arrays run in parallel. The same index picks a service, its literal
                // service name and its export string, so an entry must be changed at the same
                // index in all three.
                string[] serviceNameArr = new string[5], exportStrArr = new string[5];
                oSvrArr[0] = (SAPbobsCOM.AssetDocumentService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetCapitalizationService);
                oSvrArr[1] = (SAPbobsCOM.AssetDocumentService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetCapitalizationCreditMemoService);
                oSvrArr[2] = (SAPbobsCOM.AssetDocumentService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetRetirementService);
                oSvrArr[3] = (SAPbobsCOM.AssetDocumentService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetTransferService);
                oSvrArr[4] = (SAPbobsCOM.AssetDocumentService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AssetManualDepreciationService);

                serviceNameArr[0] = "AssetCapitalizationService";
                serviceNameArr[1] = "AssetCapitalizationCreditMemoService";
                serviceNameArr[2] = "AssetRetirementService";
                serviceNameArr[3] = "AssetTransferService";
                serviceNameArr[4] = "AssetManualDepreciationService";

                exportStrArr[0] = NewServiceStr.acq;
                exportStrArr[1] = NewServiceStr.acd;
                exportStrArr[2] = NewServiceStr.rti;
                exportStrArr[3] = NewServiceStr.ftr;
                exportStrArr[4] = NewServiceStr.mdp;
                #endregion
                //这个变量就是菜单的名字了
                menuName = "AssetDocument";
                //serviceName就是服务的名字了
                serviceName = serviceNameArr[0];
                // The counter is declared outside the loop, but none of the callbacks capture it,
                // so only its value during each pass is used.
                int i;
                // Each of the five passes creates and registers its own handler, and all five get
                // the same menu name.
                for (i = 0; i < exportStrArr.Length; i++) // 套路, 5次, 使用最后一个serviceName
                {
                    exportStr = exportStrArr[i];
                    serviceName = serviceNameArr[i];
                    menuName = "AssetDocument";

                    // oSvr, oDoc, docParams and faDocumentObj are declared inside the loop body.
                    // Each pass therefore gets its own variables, and each handler's callbacks
                    // work on their own service and record rather than on the last one.
                    AssetDocumentService oSvr = oSvrArr[i];
                    AssetDocument oDoc = (SAPbobsCOM.AssetDocument)oSvr.GetDataInterface(SAPbobsCOM.AssetDocumentServiceDataInterfaces.adsAssetDocument);
                    AssetDocumentParams docParams = (SAPbobsCOM.AssetDocumentParams)oSvr.GetDataInterface(SAPbobsCOM.AssetDocumentServiceDataInterfaces.adsAssetDocumentParams);
                    NewVersionExposeObj faDocumentObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oDoc, docParams, menuName);

                    faDocumentObj.serviceAddCode = "DocNum";
                    faDocumentObj.serviceUpdateCode = "DocNum";
                    // Asset documents are added and updated by DocNum, but primaryKey and the
                    // lookup in GetByKey use DocEntry.
                    faDocumentObj.primaryKey = "DocEntry";
                    // Two child collection names, separated by a comma: the document lines and the
                    // area journal entries.
                    faDocumentObj.childCollectionStr = "AssetDocumentLine,AssetDocumentAreaJournal";
                    faDocumentObj.GetByKey = delegate(string key)
                    {
                        AssetDocumentParams eDocParams = (AssetDocumentParams)oSvr.GetDataInterface(AssetDocumentServiceDataInterfaces.adsAssetDocumentParams);
                        eDocParams.DocEntry = Convert.ToInt32(key);
                        oDoc = oSvr.GetByParams(eDocParams);
                        faDocumentObj.exposeObj = oDoc;
                    };
                    faDocumentObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                    {
                        if (xml != "")
                        {
                            XmlDocument xd = new XmlDocument();

                            xd.LoadXml(xml);
                            xd.SelectSingleNode("//CreateDate").InnerXml = "";

                            // Every AssetDocument element is visited. Each one with non-empty
                            // U_ISQID text writes that text into the same user field of oDoc, so
                            // if there are several, the last non-empty value wins. For example,
                            // values "A" then "" leave the field at "A". An element without a
                            // U_ISQID child throws NullReferenceException.
                            XmlNodeList nodeList = xd.SelectNodes("//AssetDocument");
                            foreach (XmlNode nodeItem in nodeList)
                            {
                                if (nodeItem.SelectSingleNode("U_ISQID").InnerText != "") oDoc.UserFields.Item("U_ISQID").Value = nodeItem.SelectSingleNode("U_ISQID").InnerText;
                            }
                        }
                    };
                    faDocumentObj.GetAddDataKey = delegate()
                    {
                        string key = "";

                        return key;
                    };
                    faDocumentObj.GetUpdateDataKey = delegate()
                    {
                        string key = "";

                        return key;
                    };
                    // Only the service and export-string maps receive one entry per pass. The menu
                    // map is filled once, after the loop.
                    newObjInfomation.Add(serviceName, faDocumentObj);
                    objSvrNameInfo.Add(exportStr, serviceName);
                }
                // The single menu entry is added after the loop, while serviceName still holds the
                // value from the last pass. "AssetDocument" therefore resolves to the manual
                // depreciation service.
                objMenuInfo.Add(menuName, serviceName);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            }

            #endregion
            #region 初始化初始化资产属性组导入服务
            try
            {
                #region 初始化初始化资产属性组导入服务
                exportStr = NewServiceStr.faa;
                serviceName = "AttributeGroupsService";
                menuName = "AttributeGroup";
                // Attribute groups are keyed by Code for add, update and primaryKey. Here Code is
                // a string, so GetByKey copies the key with Convert.ToString instead of parsing
                // it.
                AttributeGroupsService oSvr = (SAPbobsCOM.AttributeGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AttributeGroupsService);
                AttributeGroup oFaa = (SAPbobsCOM.AttributeGroup)oSvr.GetDataInterface(SAPbobsCOM.AttributeGroupsServiceDataInterfaces.atcsAttributeGroup);
                AttributeGroupParams faaParams = (SAPbobsCOM.AttributeGroupParams)oSvr.GetDataInterface(SAPbobsCOM.AttributeGroupsServiceDataInterfaces.atcsAttributeGroupParams);

                NewVersionExposeObj faaObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oFaa, faaParams, menuName);

                faaObj.serviceAddCode = "Code";
                faaObj.serviceUpdateCode = "Code";
                faaObj.primaryKey = "Code";
                // This names the collection that holds the group's attribute lines.
                faaObj.childCollectionStr = "AttributeGroupLine";
                faaObj.GetByKey = delegate(string key)
                {
                    AttributeGroupParams eFaaParams = (AttributeGroupParams)oSvr.GetDataInterface(AttributeGroupsServiceDataInterfaces.atcsAttributeGroupParams);
                    eFaaParams.Code = Convert.ToString(key);
                    oFaa = oSvr.GetByParams(eFaaParams);
                    faaObj.exposeObj = oFaa;
                };
                faaObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                faaObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                faaObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, faaObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化活动数据服务
            try
            {
                #region 初始化活动数据服务
                exportStr = NewServiceStr.clg;
                serviceName = "ActivitiesService";
                menuName = "Activity";
                // Activities are keyed by ActivityCode throughout. The lookup parses it as an
                // integer, so key "150" fetches activity 150.
                ActivitiesService oSvr = (SAPbobsCOM.ActivitiesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ActivitiesService);
                Activity oClg = (SAPbobsCOM.Activity)oSvr.GetDataInterface(SAPbobsCOM.ActivitiesServiceDataInterfaces.asActivity);
                ActivitiesParams clgParams = (SAPbobsCOM.ActivitiesParams)oSvr.GetDataInterface(SAPbobsCOM.ActivitiesServiceDataInterfaces.asActivityParams);

                NewVersionExposeObj clgObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oClg, clgParams, menuName);

                clgObj.serviceAddCode = "ActivityCode";
                clgObj.serviceUpdateCode = "ActivityCode";
                clgObj.primaryKey = "ActivityCode";
                clgObj.GetByKey = delegate(string key)
                {
                    ActivitiesParams eClgParams = (ActivitiesParams)oSvr.GetDataInterface(ActivitiesServiceDataInterfaces.asActivityParams);
                    eClgParams.ActivityCode = Convert.ToInt32(key);
                    oClg = oSvr.GetByParams(eClgParams);
                    clgObj.exposeObj = oClg;
                };
                clgObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        // Here the element cleared is ActivityCode, not Code. An XML without that
                        // element throws NullReferenceException at this line.
                        xd.SelectSingleNode("//ActivityCode").InnerXml = "";
                    }
                };
                clgObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                clgObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, clgObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化库存盘点导入服务
            try
            {
                #region 初始化库存盘点导入服务
                exportStr = NewServiceStr.inc;
                serviceName = "InventoryCountingsService";
                menuName = "InventoryCounting";
                // Inventory countings use DocumentEntry as the add, update and primary key. The
                // lookup in GetByKey sets the params' AbsEntry from the same key string.
                InventoryCountingsService oSvr = (SAPbobsCOM.InventoryCountingsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.InventoryCountingsService);
                InventoryCounting oInc = (SAPbobsCOM.InventoryCounting)oSvr.GetDataInterface(SAPbobsCOM.InventoryCountingsServiceDataInterfaces.icsInventoryCounting);
                InventoryCountingParams incParams = (SAPbobsCOM.InventoryCountingParams)oSvr.GetDataInterface(SAPbobsCOM.InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams);

                NewVersionExposeObj incObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oInc, incParams, menuName);

                incObj.serviceAddCode = "DocumentEntry";
                incObj.serviceUpdateCode = "DocumentEntry";
                incObj.primaryKey = "DocumentEntry";
                // This names the collection that holds the lines of a counting document.
                incObj.childCollectionStr = "InventoryCountingLine";
                incObj.GetByKey = delegate(string key)
                {
                    InventoryCountingParams eIncParams = (InventoryCountingParams)oSvr.GetDataInterface(InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams);
                    eIncParams.AbsEntry = Convert.ToInt32(key);
                    oInc = oSvr.GetByParams(eIncParams);
                    incObj.exposeObj = oInc;
                };
                incObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(xml);
                        // Here the element cleared is CountDate. If it is absent, the line throws
                        // NullReferenceException.
                        xd.SelectSingleNode("//CountDate").InnerXml = "";
                    }
                };
                incObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                incObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, incObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化库存收货、发货导入服务
            try
            {
                #region 初始化库存收货、发货导入服务
                exportStr = NewServiceStr.iqr;
                serviceName = "InventoryPostingsService";
                menuName = "InventoryPosting";
                // Inventory postings repeat the counting setup: DocumentEntry keys, lookup through
                // AbsEntry, and a single child collection of posting lines.
                InventoryPostingsService oSvr = (SAPbobsCOM.InventoryPostingsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.InventoryPostingsService);
                InventoryPosting oIqr = (SAPbobsCOM.InventoryPosting)oSvr.GetDataInterface(SAPbobsCOM.InventoryPostingsServiceDataInterfaces.ipsInventoryPosting);
                InventoryPostingParams iqrParams = (SAPbobsCOM.InventoryPostingParams)oSvr.GetDataInterface(SAPbobsCOM.InventoryPostingsServiceDataInterfaces.ipsInventoryPostingParams);

                NewVersionExposeObj iqrObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oIqr, iqrParams, menuName);

                iqrObj.serviceAddCode = "DocumentEntry";
                iqrObj.serviceUpdateCode = "DocumentEntry";
                iqrObj.primaryKey = "DocumentEntry";
                iqrObj.childCollectionStr = "InventoryPostingLine";
                iqrObj.GetByKey = delegate(string key)
                {
                    InventoryPostingParams eIqrParams = (InventoryPostingParams)oSvr.GetDataInterface(InventoryPostingsServiceDataInterfaces.ipsInventoryPostingParams);
                    eIqrParams.AbsEntry = Convert.ToInt32(key);
                    oIqr = oSvr.GetByParams(eIqrParams);
                    iqrObj.exposeObj = oIqr;
                };
                iqrObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                iqrObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                iqrObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, iqrObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化库存期初余额导入服务
            try
            {
                #region 初始化库存期初余额导入服务
                exportStr = NewServiceStr.iqi;
                // The service-name key is this literal string, which is not spelled like the
                // ServiceTypes member used on the next line. Lookups in newObjInfomation must use
                // the literal.
                serviceName = "InventoryOpeningBalanceService";
                menuName = "InventoryOpeningBalance";
                InventoryOpeningBalancesService oSvr = (SAPbobsCOM.InventoryOpeningBalancesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.InventoryOpeningBalancesService);
                InventoryOpeningBalance oIqi = (SAPbobsCOM.InventoryOpeningBalance)oSvr.GetDataInterface(SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces.iobsInventoryOpeningBalance);
                InventoryOpeningBalanceParams iqiParams = (SAPbobsCOM.InventoryOpeningBalanceParams)oSvr.GetDataInterface(SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces.iobsInventoryOpeningBalanceParams);

                NewVersionExposeObj iqiObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oIqi, iqiParams, menuName);

                iqiObj.serviceAddCode = "DocumentEntry";
                iqiObj.serviceUpdateCode = "DocumentEntry";
                iqiObj.primaryKey = "DocumentEntry";
                // This names the collection that holds the opening balance lines, matching the
                // pattern of the counting and posting blocks above.
                iqiObj.childCollectionStr = "InventoryOpeningBalanceLine";
                iqiObj.GetByKey = delegate(string key)
                {
                    InventoryOpeningBalanceParams eIqiParams = (InventoryOpeningBalanceParams)oSvr.GetDataInterface(InventoryOpeningBalancesServiceDataInterfaces.iobsInventoryOpeningBalanceParams);
                    eIqiParams.AbsEntry = Convert.ToInt32(key);
                    oIqi = oSvr.GetByParams(eIqiParams);
                    iqiObj.exposeObj = oIqi;
                };
                iqiObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                iqiObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                iqiObj.GetUpdateDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                newObjInfomation.Add(serviceName, iqiObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化总账科目期初余额服务
            try
            {
                #region 初始化总账科目期初余额服务
                exportStr = NewServiceStr.gop;
                serviceName = "AccountsService";
                menuName = "OpenningBalanceAccount";
                // G/L account opening balances use a different handler type. It takes an
                // account-list data interface in place of a params object, because records are not
                // fetched by a single key.
                AccountsService oSvr = (SAPbobsCOM.AccountsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AccountsService);
                OpenningBalanceAccount oGop = (SAPbobsCOM.OpenningBalanceAccount)oSvr.GetDataInterface(SAPbobsCOM.AccountsServiceDataInterfaces.asOpenningBalanceAccount);
                GLAccounts oGLAs = (SAPbobsCOM.GLAccounts)oSvr.GetDataInterface(SAPbobsCOM.AccountsServiceDataInterfaces.asGLAccounts);

                // The constructor takes the list interface oGLAs as its fifth argument, in the
                // position where other blocks pass a params object.
                NewOpeningBalanceExopseObj gopObj = new NewOpeningBalanceExopseObj(exportStr, serviceName, oSvr, oGop, oGLAs, menuName);
                gopObj.serviceAddCode = "OpenBalanceAccount";
                gopObj.serviceUpdateCode = "OpenBalanceAccount";
                gopObj.primaryKey = "OpenBalanceAccount";
                // The child collection name matches the element type of the GLAccounts list passed
                // to the constructor.
                gopObj.childCollectionStr = "GLAccount";
                // Only the add-key callback is assigned in this block. GetByKey,
                // GetObjFromXmlString and the update-key callback are left as the handler type
                // provides them.
                gopObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                // Updating is switched off for this handler. Only adding is expected through it.
                gopObj.CanUpdate = false;
                // The opening-balance handler is stored in the same map as the others through a
                // cast to NewVersionExposeObj, so callers reach it like any other service.
                newObjInfomation.Add(serviceName, (NewVersionExposeObj)gopObj);   
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);
                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化业务伙伴期初余额服务
            try
            {
                #region 初始化业务伙伴期初余额服务
                exportStr = NewServiceStr.bop;
                serviceName = "BusinessPartnersService";
                // This menu name is the same as the one used for G/L account opening balances
                // above.
                menuName = "OpenningBalanceAccount";

                BusinessPartnersService oSvr = (SAPbobsCOM.BusinessPartnersService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BusinessPartnersService);
                OpenningBalanceAccount oGop = (SAPbobsCOM.OpenningBalanceAccount)oSvr.GetDataInterface(SAPbobsCOM.BusinessPartnersServiceDataInterfaces.bpsOpenningBalanceAccount);
                // Business partner opening balances use a list of partner codes where the G/L
                // block uses a list of accounts.
                BPCodes oBPCs = (SAPbobsCOM.BPCodes)oSvr.GetDataInterface(SAPbobsCOM.BusinessPartnersServiceDataInterfaces.bpsBPCodes);

                NewOpeningBalanceExopseObj bopObj = new NewOpeningBalanceExopseObj(exportStr, serviceName, oSvr, oGop, oBPCs, menuName);
                bopObj.serviceAddCode = "OpenBalanceAccount";
                bopObj.serviceUpdateCode = "OpenBalanceAccount";
                bopObj.primaryKey = "OpenBalanceAccount";
                bopObj.childCollectionStr = "BPCode";
                bopObj.GetAddDataKey = delegate()
                {
                    string key = "";
                    return key;
                };
                // These three markup fragments are set only for business partner balances and
                // refer to the BPCodes element. The G/L block leaves the same properties as the
                // handler type sets them.
                bopObj.ImportAccountsStartTag = "<BPCodes>";
                bopObj.ImportAccountsEndTag = "</BPCodes>";
                bopObj.SchemaAccountStartTag = "<element name=\"BPCodes\">";
                bopObj.CanUpdate = false;
                newObjInfomation.Add(serviceName, (NewVersionExposeObj)bopObj);
                // No menu entry is added here. The shared menu name therefore resolves only to
                // AccountsService, and only if the previous block registered it. This handler is
                // reached through its export string.
                objSvrNameInfo.Add(exportStr, serviceName);
                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化邮件组服务
            try
            {
                #region 初始化邮件组服务
                exportStr = NewServiceStr.egp;
                serviceName = "EmailGroupsService";
                menuName = "EmailGroup";
                EmailGroupsService oSvr = (SAPbobsCOM.EmailGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.EmailGroupsService);
                EmailGroup oEgp = (SAPbobsCOM.EmailGroup)oSvr.GetDataInterface(SAPbobsCOM.EmailGroupsServiceDataInterfaces.egsEmailGroup);
                EmailGroupParams egpParams = (SAPbobsCOM.EmailGroupParams)oSvr.GetDataInterface(SAPbobsCOM.EmailGroupsServiceDataInterfaces.egsEmailGroupParams);

                NewVersionExposeObj egpObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oEgp, egpParams, menuName);

                // E-mail groups use the string EmailGroupCode as every key. An empty child
                // collection string means the handler has no child list to process.
                egpObj.serviceAddCode = "EmailGroupCode";
                egpObj.serviceUpdateCode = "EmailGroupCode";
                egpObj.primaryKey = "EmailGroupCode";
                egpObj.childCollectionStr = string.Empty;
                egpObj.GetByKey = delegate(string key)
                {
                    EmailGroupParams eEgpParams = (EmailGroupParams)oSvr.GetDataInterface(EmailGroupsServiceDataInterfaces.egsEmailGroupParams);
                    // Convert.ToString returns the key unchanged, so key "SALES" fetches the group
                    // whose code is "SALES".
                    eEgpParams.EmailGroupCode = Convert.ToString(key);
                    oEgp = oSvr.GetByParams(eEgpParams);
                    egpObj.exposeObj = oEgp;
                };
                egpObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                egpObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                egpObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, egpObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化库存盘点条件服务
            try
            {
                #region 初始化库存盘点条件服务
                exportStr = NewServiceStr.ccs;
                serviceName = "CycleCountDeterminationsService";
                menuName = "CycleCountDetermination";
                CycleCountDeterminationsService oSvr = (SAPbobsCOM.CycleCountDeterminationsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.CycleCountDeterminationsService);
                CycleCountDetermination oCcs = (SAPbobsCOM.CycleCountDetermination)oSvr.GetDataInterface(SAPbobsCOM.CycleCountDeterminationsServiceDataInterfaces.ccdsCycleCountDetermination);
                CycleCountDeterminationParams ccsParams = (SAPbobsCOM.CycleCountDeterminationParams)oSvr.GetDataInterface(SAPbobsCOM.CycleCountDeterminationsServiceDataInterfaces.ccdsCycleCountDeterminationParams);

                NewVersionExposeObj ccsObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oCcs, ccsParams, menuName);
                // Adding is switched off for cycle count settings, so this handler only looks up
                // and updates existing records.
                ccsObj.CanAdd = false;
                ccsObj.serviceAddCode = "WarehouseCode";
                ccsObj.serviceUpdateCode = "WarehouseCode";
                ccsObj.primaryKey = "WarehouseCode";
                ccsObj.childCollectionStr = "CycleCountDeterminationSetup";
                ccsObj.GetByKey = delegate(string key)
                {
                    CycleCountDeterminationParams eCcsParams = (CycleCountDeterminationParams)oSvr.GetDataInterface(CycleCountDeterminationsServiceDataInterfaces.ccdsCycleCountDeterminationParams);
                    // The lookup key is a warehouse code string. For example, key "01" fetches the
                    // cycle count settings of warehouse "01".
                    eCcsParams.WarehouseCode = Convert.ToString(key);
                    oCcs = oSvr.GetByParams(eCcsParams);
                    ccsObj.exposeObj = oCcs;
                };
                ccsObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                ccsObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                ccsObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, ccsObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化Argentina预提所得税代码数据【货物】 WTDCode 服务
            // This block runs only when ModLoadSub.strLocation equals "Argentina" exactly, with a
            // case-sensitive ordinal comparison. For any other location, no withholding-tax
            // definition handler is registered and the maps keep no entries for it.
            if (ModLoadSub.strLocation == "Argentina")
            {
                try
                {
                    #region 初始化Argentina预提所得税代码数据【货物】 WTDCode 服务
                    exportStr = NewServiceStr.wtd;
                    serviceName = "WitholdingTaxDefinitionService";
                    menuName = "WTDCode";
                    WitholdingTaxDefinitionService wtdSrv = (SAPbobsCOM.WitholdingTaxDefinitionService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.WitholdingTaxDefinitionService);
                    WTDCode wtd = (SAPbobsCOM.WTDCode)wtdSrv.GetDataInterface(SAPbobsCOM.WitholdingTaxDefinitionServiceDataInterfaces.wtdsWTDCode);
                    WTDCodeParams wtdParmas = (SAPbobsCOM.WTDCodeParams)wtdSrv.GetDataInterface(SAPbobsCOM.WitholdingTaxDefinitionServiceDataInterfaces.wtdsWTDCodeParams);

                    NewVersionExposeObj wtdObj = new NewVersionExposeObj(exportStr, serviceName, wtdSrv, wtd, wtdParmas, menuName);
                    // Definitions are added by WTaxCode but updated and identified by AbsEntry.
                    // The Add, Update and GetByKey callbacks below keep the current AbsoluteEntry
                    // in primaryKeyValue.
                    wtdObj.serviceAddCode = "WTaxCode";
                    wtdObj.serviceUpdateCode = "AbsEntry";
                    wtdObj.primaryKey = "AbsEntry";
                    // Unlike the other blocks, this one replaces Add and Update with direct
                    // service calls, because it has to record the number the service returns.
                    wtdObj.Add = delegate()
                    {
                        // The service returns the created definition. Its AbsoluteEntry is saved
                        // as text, so a later Update works on the same record. For example, a
                        // returned entry 17 stores "17".
                        WTDCode addedWtd = wtdSrv.Add((WTDCode)wtdObj.exposeObj);
                        wtdObj.primaryKeyValue = addedWtd.AbsoluteEntry.ToString();
                    };
                    wtdObj.Update = delegate()
                    {
                        WTDCodeParams subParams = (WTDCodeParams)wtdSrv.GetDataInterface(WitholdingTaxDefinitionServiceDataInterfaces.wtdsWTDCodeParams);
                        // Update depends on primaryKeyValue being set by an earlier Add or
                        // GetByKey. Convert.ToInt32 turns a null value into 0 and throws
                        // FormatException on non-numeric text.
                        subParams.AbsoluteEntry = Convert.ToInt32(wtdObj.primaryKeyValue);
                        WTDCode updatedWtd = wtdSrv.Update(subParams, (WTDCode)wtdObj.exposeObj);
                        // The value returned by the service overwrites primaryKeyValue, so
                        // repeated updates keep pointing at the entry the service reports.
                        wtdObj.primaryKeyValue = updatedWtd.AbsoluteEntry.ToString();
                    };
                    // As in the other handlers, this fetch replaces exposeObj; it also records
                    // the key, so Update works on the fetched record.
                    wtdObj.GetByKey = delegate(string key)
                    {
                        WTDCodeParams subParams = (WTDCodeParams)wtdSrv.GetDataInterface(WitholdingTaxDefinitionServiceDataInterfaces.wtdsWTDCodeParams);
                        subParams.AbsoluteEntry = Convert.ToInt32(key);
                        // This lookup calls the service's Get method, whereas every other block
                        // calls GetByParams.
                        SAPbobsCOM.WTDCode newwtd = wtdSrv.Get(subParams);
                        wtdObj.exposeObj = newwtd;
                        wtdObj.primaryKeyValue = key;
                    };
                    wtdObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                    {
                        if (xml != "")
                        {
                        }
                    };
                    wtdObj.GetAddDataKey = delegate()
                    {
                        string key = "";

                        return key;
                    };
                    wtdObj.GetUpdateDataKey = delegate()
                    {
                        string key = "";

                        return key;
                    };
                    newObjInfomation.Add(serviceName, wtdObj);
                    objSvrNameInfo.Add(exportStr, serviceName);
                    objMenuInfo.Add(menuName, serviceName);

                    #endregion
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    if (comEx.ErrorCode != -3000)
                        throw comEx;
                } 
            }
            #endregion

            #region 初始化资源组服务
            try
            {
                #region 初始化资源组服务
                exportStr = NewServiceStr.rsb;
                serviceName = "ResourceGroupsService";
                menuName = "ResourceGroup";
                // Resource groups use the string Code as every key, with no child collection.
                ResourceGroupsService oSvr = (SAPbobsCOM.ResourceGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ResourceGroupsService);
                ResourceGroup oRsb = (SAPbobsCOM.ResourceGroup)oSvr.GetDataInterface(SAPbobsCOM.ResourceGroupsServiceDataInterfaces.rgsResourceGroup);
                ResourceGroupParams rsbParams = (SAPbobsCOM.ResourceGroupParams)oSvr.GetDataInterface(SAPbobsCOM.ResourceGroupsServiceDataInterfaces.rgsResourceGroupParams);

                NewVersionExposeObj rsbObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oRsb, rsbParams, menuName);

                rsbObj.serviceAddCode = "Code";
                rsbObj.serviceUpdateCode = "Code";
                rsbObj.primaryKey = "Code";
                rsbObj.childCollectionStr = string.Empty;
                rsbObj.GetByKey = delegate(string key)
                {
                    ResourceGroupParams eRsbParams = (ResourceGroupParams)oSvr.GetDataInterface(ResourceGroupsServiceDataInterfaces.rgsResourceGroupParams);
                    eRsbParams.Code = Convert.ToString(key);
                    oRsb = oSvr.GetByParams(eRsbParams);
                    rsbObj.exposeObj = oRsb;
                };
                rsbObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                rsbObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                rsbObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, rsbObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化资源属性服务
            try
            {
                #region 初始化资源属性服务
                exportStr = NewServiceStr.rsg;
                serviceName = "ResourcePropertiesService";
                menuName = "ResourceProperty";
                ResourcePropertiesService oSvr = (SAPbobsCOM.ResourcePropertiesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ResourcePropertiesService);
                ResourceProperty oRsg = (SAPbobsCOM.ResourceProperty)oSvr.GetDataInterface(SAPbobsCOM.ResourcePropertiesServiceDataInterfaces.rpsResourceProperty);
                ResourcePropertyParams rsgParams = (SAPbobsCOM.ResourcePropertyParams)oSvr.GetDataInterface(SAPbobsCOM.ResourcePropertiesServiceDataInterfaces.rpsResourcePropertyParams);

                NewVersionExposeObj rsgObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oRsg, rsgParams, menuName);
                // Adding is switched off for resource properties, and the Add callback below
                // throws as well, so both the flag and the callback refuse creation.
                rsgObj.CanAdd = false;
                rsgObj.serviceAddCode = "Code";
                rsgObj.serviceUpdateCode = "Code";
                rsgObj.primaryKey = "Code";
                rsgObj.childCollectionStr = string.Empty;
                rsgObj.GetByKey = delegate(string key)
                {
                    ResourcePropertyParams eRsgParams = (ResourcePropertyParams)oSvr.GetDataInterface(ResourcePropertiesServiceDataInterfaces.rpsResourcePropertyParams);
                    eRsgParams.Code = Convert.ToString(key);
                    oRsg = oSvr.GetByParams(eRsgParams);
                    rsgObj.exposeObj = oRsg;
                };
                rsgObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                        xd.SelectSingleNode("//Code").InnerXml = "";
                    }
                };
                rsgObj.Add = delegate()
                {
                    // This throws a plain Exception with its own message. The catch below handles
                    // only COMException raised during registration, so the exception goes to
                    // whoever calls Add.
                    throw new Exception("Please use resouce service!");
                };
                rsgObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                rsgObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, rsgObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化资源服务
            try
            {
                #region 初始化资源服务

                exportStr = NewServiceStr.rsc;
                serviceName = "ResourcesService";
                menuName = "Resource";
                ResourcesService oSvr = (SAPbobsCOM.ResourcesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ResourcesService);
                Resource oRsc = (SAPbobsCOM.Resource)oSvr.GetDataInterface(SAPbobsCOM.ResourcesServiceDataInterfaces.rsResource);
                ResourceParams rscParams = (SAPbobsCOM.ResourceParams)oSvr.GetDataInterface(SAPbobsCOM.ResourcesServiceDataInterfaces.rsResourceParams);

                NewVersionExposeObj rscObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oRsc, rscParams, menuName);

                // Resources use the string Code for every key. GetByKey assigns the key text
                // directly, without conversion.
                rscObj.serviceAddCode = "Code";
                rscObj.serviceUpdateCode = "Code";
                rscObj.primaryKey = "Code";
                rscObj.GetByKey = delegate(string key)
                {
                    ResourceParams eRscParams = (ResourceParams)oSvr.GetDataInterface(ResourcesServiceDataInterfaces.rsResourceParams);
                    eRscParams.Code = key;
                    oRsc = oSvr.GetByParams(eRscParams);
                    rscObj.exposeObj = oRsc;
                };
                rscObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                rscObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                rscObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, rscObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion 

            #region 初始化物料替代条件服务
            try
            {
                #region 初始化物料替代条件服务
                exportStr = NewServiceStr.ali;
                serviceName = "AlternativeItemsService";
                // Alternative items are registered under the OriginalItem menu name and are keyed
                // by the original item's ItemCode.
                menuName = "OriginalItem";
                AlternativeItemsService oSvr = (SAPbobsCOM.AlternativeItemsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AlternativeItemsService);
                OriginalItem oAli = (SAPbobsCOM.OriginalItem)oSvr.GetDataInterface(SAPbobsCOM.AlternativeItemsServiceDataInterfaces.aisOriginalItem);
                OriginalItemParams aliParams = (SAPbobsCOM.OriginalItemParams)oSvr.GetDataInterface(SAPbobsCOM.AlternativeItemsServiceDataInterfaces.aisOriginalItemParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);

                aliObj.serviceAddCode = "ItemCode";
                aliObj.serviceUpdateCode = "ItemCode";
                aliObj.primaryKey = "ItemCode";
                // This names the collection that holds the alternatives listed for the original
                // item.
                aliObj.childCollectionStr = "AlternativeItem";
                aliObj.GetByKey = delegate(string key)
                {
                    OriginalItemParams eAliParams = (OriginalItemParams)oSvr.GetDataInterface(AlternativeItemsServiceDataInterfaces.aisOriginalItemParams);
                    eAliParams.ItemCode = key;
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化科目高级规则服务
            try
            {
                #region 初始化科目高级规则服务
                exportStr = NewServiceStr.gar;
                serviceName = "GLAccountAdvancedRulesService";
                menuName = "GLAccountAdvancedRule";
                GLAccountAdvancedRulesService oSvr = (SAPbobsCOM.GLAccountAdvancedRulesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.GLAccountAdvancedRulesService);
                GLAccountAdvancedRule oAli = (SAPbobsCOM.GLAccountAdvancedRule)oSvr.GetDataInterface(SAPbobsCOM.GLAccountAdvancedRulesServiceDataInterfaces.galrsGLAccountAdvancedRule);
                GLAccountAdvancedRuleParams aliParams = (SAPbobsCOM.GLAccountAdvancedRuleParams)oSvr.GetDataInterface(SAPbobsCOM.GLAccountAdvancedRulesServiceDataInterfaces.galrsGLAccountAdvancedRuleParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);

                aliObj.serviceAddCode = "Code";
                // Advanced G/L account rules are added by Code but updated and fetched by
                // AbsoluteEntry. The key passed to GetByKey must therefore be the integer entry.
                aliObj.serviceUpdateCode = "AbsoluteEntry";
                aliObj.primaryKey = "AbsoluteEntry";
                aliObj.GetByKey = delegate(string key)
                {
                    GLAccountAdvancedRuleParams eAliParams = (GLAccountAdvancedRuleParams)oSvr.GetDataInterface(GLAccountAdvancedRulesServiceDataInterfaces.galrsGLAccountAdvancedRuleParams);
                    eAliParams.AbsoluteEntry = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化决策条件服务
            try
            {
                #region 初始化决策条件服务
                exportStr = NewServiceStr.dmc;
                serviceName = "DeterminationCriteriasService";
                menuName = "DeterminationCriteria";
                DeterminationCriteriasService oSvr = (SAPbobsCOM.DeterminationCriteriasService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DeterminationCriteriasService);
                DeterminationCriteria oAli = (SAPbobsCOM.DeterminationCriteria)oSvr.GetDataInterface(SAPbobsCOM.DeterminationCriteriasServiceDataInterfaces.dctsDeterminationCriteria);
                DeterminationCriteriaParams aliParams = (SAPbobsCOM.DeterminationCriteriaParams)oSvr.GetDataInterface(SAPbobsCOM.DeterminationCriteriasServiceDataInterfaces.dctsDeterminationCriteriaParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);
                // Adding is switched off for determination criteria. Lookups parse the key as the
                // integer DmcId, so key "4" fetches criterion 4.
                aliObj.CanAdd = false;
                aliObj.serviceAddCode = "DmcId";
                aliObj.serviceUpdateCode = "DmcId";
                aliObj.primaryKey = "DmcId";
                aliObj.GetByKey = delegate(string key)
                {
                    DeterminationCriteriaParams eAliParams = (DeterminationCriteriaParams)oSvr.GetDataInterface(DeterminationCriteriasServiceDataInterfaces.dctsDeterminationCriteriaParams);
                    eAliParams.DmcId = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化欧盟类型设置服务
            try
            {
                #region 初始化欧盟类型设置服务
                exportStr = NewServiceStr.dci;
                serviceName = "IntrastatConfigurationService";
                menuName = "IntrastatConfiguration";
                IntrastatConfigurationService oSvr = (SAPbobsCOM.IntrastatConfigurationService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.IntrastatConfigurationService);
                IntrastatConfiguration oAli = (SAPbobsCOM.IntrastatConfiguration)oSvr.GetDataInterface(SAPbobsCOM.IntrastatConfigurationServiceDataInterfaces.iscsIntrastatConfiguration);
                IntrastatConfigurationParams aliParams = (SAPbobsCOM.IntrastatConfigurationParams)oSvr.GetDataInterface(SAPbobsCOM.IntrastatConfigurationServiceDataInterfaces.iscsIntrastatConfigurationParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);

                aliObj.serviceAddCode = "Code";
                // Intrastat configuration entries are added by Code but updated and fetched by
                // AbsEntry.
                aliObj.serviceUpdateCode = "AbsEntry";
                aliObj.primaryKey = "AbsEntry";
                aliObj.GetByKey = delegate(string key)
                {
                    IntrastatConfigurationParams eAliParams = (IntrastatConfigurationParams)oSvr.GetDataInterface(IntrastatConfigurationServiceDataInterfaces.iscsIntrastatConfigurationParams);
                    eAliParams.AbsEntry = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化序列号明细服务
            try
            {
                #region 初始化序列号明细服务
                exportStr = NewServiceStr.srn;
                serviceName = "SerialNumberDetailsService";
                menuName = "SerialNumberDetail";
                SerialNumberDetailsService oSvr = (SAPbobsCOM.SerialNumberDetailsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SerialNumberDetailsService);
                SerialNumberDetail oAli = (SAPbobsCOM.SerialNumberDetail)oSvr.GetDataInterface(SAPbobsCOM.SerialNumberDetailsServiceDataInterfaces.snsSerialNumberDetail);
                SerialNumberDetailParams aliParams = (SAPbobsCOM.SerialNumberDetailParams)oSvr.GetDataInterface(SAPbobsCOM.SerialNumberDetailsServiceDataInterfaces.snsSerialNumberDetailParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);
                // Serial number details cannot be added through this handler. They are fetched and
                // updated by the integer DocEntry.
                aliObj.CanAdd = false;
                aliObj.serviceAddCode = "DocEntry";
                aliObj.serviceUpdateCode = "DocEntry";
                aliObj.primaryKey = "DocEntry";
                aliObj.GetByKey = delegate(string key)
                {
                    SerialNumberDetailParams eAliParams = (SerialNumberDetailParams)oSvr.GetDataInterface(SerialNumberDetailsServiceDataInterfaces.snsSerialNumberDetailParams);
                    eAliParams.DocEntry = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化批次明细服务
            try
            {
                #region 初始化批次明细服务
                exportStr = NewServiceStr.btn;
                serviceName = "BatchNumberDetailsService";
                menuName = "BatchNumberDetail";
                BatchNumberDetailsService oSvr = (SAPbobsCOM.BatchNumberDetailsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BatchNumberDetailsService);
                BatchNumberDetail oAli = (SAPbobsCOM.BatchNumberDetail)oSvr.GetDataInterface(SAPbobsCOM.BatchNumberDetailsServiceDataInterfaces.bnsBatchNumberDetail);
                BatchNumberDetailParams aliParams = (SAPbobsCOM.BatchNumberDetailParams)oSvr.GetDataInterface(SAPbobsCOM.BatchNumberDetailsServiceDataInterfaces.bnsBatchNumberDetailParams);

                NewVersionExposeObj aliObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);
                // Batch number details mirror the serial number block: adding is switched off, and
                // they are fetched and updated by integer DocEntry.
                aliObj.CanAdd = false;
                aliObj.serviceAddCode = "DocEntry";
                aliObj.serviceUpdateCode = "DocEntry";
                aliObj.primaryKey = "DocEntry";
                aliObj.GetByKey = delegate(string key)
                {
                    BatchNumberDetailParams eAliParams = (BatchNumberDetailParams)oSvr.GetDataInterface(BatchNumberDetailsServiceDataInterfaces.bnsBatchNumberDetailParams);
                    eAliParams.DocEntry = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    aliObj.exposeObj = oAli;
                };
                aliObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                aliObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                aliObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, aliObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

            #region 初始化NCM对应表服务
            try
            {
                #region 初始化NCM对应表服务
                exportStr = NewServiceStr.ncm;
                serviceName = "NCMCodesSetupService";
                menuName = "NCMCodeSetup";
                NCMCodesSetupService oSvr = (SAPbobsCOM.NCMCodesSetupService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.NCMCodesSetupService);
                NCMCodeSetup oAli = (SAPbobsCOM.NCMCodeSetup)oSvr.GetDataInterface(SAPbobsCOM.NCMCodesSetupServiceDataInterfaces.ncssNCMCodeSetup);
                NCMCodeSetupParams aliParams = (SAPbobsCOM.NCMCodeSetupParams)oSvr.GetDataInterface(SAPbobsCOM.NCMCodesSetupServiceDataInterfaces.ncssNCMCodeSetupParams);

                NewVersionExposeObj ncmObj = new NewVersionExposeObj(exportStr, serviceName, oSvr, oAli, aliParams, menuName);

                // NCM code setups are added by NCMCode but updated and fetched by AbsEntry. For
                // example, key "9" fetches setup 9.
                ncmObj.serviceAddCode = "NCMCode";
                ncmObj.serviceUpdateCode = "AbsEntry";
                ncmObj.primaryKey = "AbsEntry";
                ncmObj.GetByKey = delegate(string key)
                {
                    NCMCodeSetupParams eAliParams = (NCMCodeSetupParams)oSvr.GetDataInterface(NCMCodesSetupServiceDataInterfaces.ncssNCMCodeSetupParams);
                    eAliParams.AbsEntry = Convert.ToInt32(key);
                    oAli = oSvr.GetByParams(eAliParams);
                    ncmObj.exposeObj = oAli;
                };
                ncmObj.GetObjFromXmlString = delegate(string xml, string keyStr)
                {
                    if (xml != "")
                    {
                        XmlDocument xd = new XmlDocument();

                        xd.LoadXml(xml);
                    }
                };
                ncmObj.GetAddDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                ncmObj.GetUpdateDataKey = delegate()
                {
                    string key = "";

                    return key;
                };
                newObjInfomation.Add(serviceName, ncmObj);
                objSvrNameInfo.Add(exportStr, serviceName);
                objMenuInfo.Add(menuName, serviceName);

                #endregion
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                // This is the last block. Once it completes or is skipped, the method returns with
                // whatever services were registered.
                if (comEx.ErrorCode != -3000)
                    throw comEx;
            } 
            #endregion

        }
        #endregion
    }
}

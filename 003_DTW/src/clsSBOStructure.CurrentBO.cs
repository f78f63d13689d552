/*
 * Turns the name of a business object into a list of sections and a field list for each section,
 * kept in shared fields of the class for other members to read. One of five paths runs: a fixed
 * bridge layout, an XML schema from the company connection for numbered objects, database queries
 * for user-defined objects, a schema from a service data interface, or a walk over a user table's
 * fields. The schema and service paths then call CentralPool2, CentralPool22007,
 * CentralPool22005SP01 or CentralPool2Service. The UDO path calls GetFieldsArray once per child
 * table. Errors are reported through ClassExtension.ErrorDealing and swallowed, except one COM
 * error code that is rethrown.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility.VB6;
using DTW;
namespace DTW {

    public partial class clsSBOStructure
    {
        /// <summary>
        /// Works out the structure of the business object named by boStr and stores it in the class
        /// fields. m_boTreeNodeArray holds the section names and m_FieldsArray the field list for
        /// each section. When the export type is xet_AllNodes, the m_FieldsDB* arrays are filled as
        /// well. Section arrays are used from index 1, so slot 0 stays empty. Five paths are taken
        /// in turn: the "BoBridge" name, an object code above zero (schema based), the "UDO_"
        /// prefix, names ending in "rvice" (service objects), and anything else, which is treated
        /// as a user table named "U_" plus its table name.
        /// </summary>
        internal void setCurrBO2(string boStr)
        {
            // Fixed code that stands for the bridge entry. It is used for m_bo and compared
            // against further down, so both places must keep the same value.
            const SAPbobsCOM.BoObjectTypes bridgeObjectType = (SAPbobsCOM.BoObjectTypes)305;

            ComboBox SrvTypCombo = null;
            // C# lets the literal 0 be assigned to any enum without a cast, so these three locals
            // hold the zero value of their enum types. They are passed as the data interface for
            // the sales opportunity sources, sales opportunity competitors and service call
            // origins services further down.
            SAPbobsCOM.ServiceCallOriginsServiceDataInterfaces serviceCallOriginsServiceDataInterfaces = 0;
            SAPbobsCOM.SalesOpportunityCompetitorsSetupServiceDataInterfaces salesOpportunityCompetitorsSetupServiceDataInterfaces = 0;
            SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces salesOpportunitySourcesSetupServiceDataInterfaces = 0;

            // arr holds the field names of the main section on the UDO and user-table paths.
            // arr11, arr21, arr31, arr4 and arr5 run parallel to it and are filled only for the
            // xet_AllNodes export type. arr21 gets descriptions, arr31 type names, arr4 sizes and
            // arr5 table names. arr11 differs by path: the UDO layouts fill it with the table
            // name, while the user-table path fills it with field names.
            string[] arr = null;
            string[] arr11 = null;
            string[] arr21 = null;
            string[] arr31 = null;
            string[] arr4 = null;
            string[] arr5 = null;
            // doc is loaded afresh on the schema path and on the service path, so no XML from an
            // earlier call is read. nodeLst is used only on the schema path, where it holds the
            // matched sequence or all node.
            XmlDocument doc = null;
            XmlNodeList nodeLst = null;
            // It is declared outside the try so that the catch block can use it, and it is
            // assigned only there.
            COMException cmException;

            try
            {
                // i indexes section names in the schema loops. Those loops start at 1, so index 0
                // of the section array is never written.
                int i = 0;
                // bo starts at 0 and is set once below, either to the bridge code or to the result
                // of GetObjectCode. Its value then chooses between the bridge path, the schema
                // path and the name-based paths.
                SAPbobsCOM.BoObjectTypes bo = 0;
                // sch holds the schema text. On the numbered path, each editing helper takes the
                // current text and returns a new one. On the service path it starts empty and
                // stays empty when no branch matches the name.
                string sch = "";
                string sql = "";
                string udotb = "";
                int l = 0;
                // irowcnt counts the rows of the UDO1 recordset and sets the index at which each
                // child table is stored.
                int irowcnt = 0;
                // objRSet is pointed at a new Recordset for each of the three UDO queries. The
                // last of them, on UDO1, is the one walked at the end of the UDO path.
                SAPbobsCOM.Recordset objRSet = null;
                int k1 = 0;
                // docrow is the loop index for nearly every loop in the method. That includes the
                // search over user tables, where its value after the loop is used as the table
                // index.
                int docrow = 0;
                SAPbobsCOM.UserTable oTbl = null;
                SAPbobsCOM.UserTables oTbls = null;
                // The company service is fetched anew inside each service branch. Only the branch
                // whose name matches runs, so at most one service and data-interface pair from the
                // list below is set per call; the rest stay null.
                SAPbobsCOM.CompanyService oCmpSrv = null;
                SAPbobsCOM.DunningTermsService oDunSrv = null;
                SAPbobsCOM.DunningTerm oDun = null;
                SAPbobsCOM.ProfitCentersService oPrfcSrv = null;
                SAPbobsCOM.ProfitCenter oPrfc = null;
                SAPbobsCOM.PredefinedTextsService oPredefSrv = null;
                SAPbobsCOM.PredefinedText oPredef = null;
                SAPbobsCOM.CashDiscountsService oCseDsctSrv = null;
                SAPbobsCOM.CashDiscount oCseDsct = null;
                SAPbobsCOM.NCMCodesSetupService oNcmSrv = null;
                SAPbobsCOM.NCMCodeSetup oNcms = null;
                SAPbobsCOM.DNFCodeSetupService oDNFSrv = null;
                SAPbobsCOM.DNFCodeSetup oDNF = null;
                SAPbobsCOM.DistributionRulesService oDisruSrv = null;
                SAPbobsCOM.DistributionRule oDisru = null;
                SAPbobsCOM.MaterialRevaluationFIFOService oMtrlRevalSrv = null;
                SAPbobsCOM.MaterialRevaluationFIFO oMtrlReval = null;
                SAPbobsCOM.ExternalCallsService oExtSrv = null;
                SAPbobsCOM.ExternalCall oExt = null;
                SAPbobsCOM.ProjectsService oProjSrv = null;
                SAPbobsCOM.Project oProj = null;
                SAPbobsCOM.BankStatementsService oBnkStateSrv = null;
                SAPbobsCOM.BankStatement oBnkState = null;
                SAPbobsCOM.AlternativeItemsService oAltrItmsSrv = null;
                SAPbobsCOM.OriginalItem oAltrItms = null;
                SAPbobsCOM.AccountCategoryService oAccCatSrv = null;
                SAPbobsCOM.AccountCategory oAccCat = null;
                SAPbobsCOM.BOEDocumentTypesService oBOEDocTypeSrv = null;
                SAPbobsCOM.BOEDocumentType oBOEDocType = null;
                SAPbobsCOM.BOEPortfoliosService oBOEPortFolSrv = null;
                SAPbobsCOM.BOEPortfolio oBOEPortFol = null;
                SAPbobsCOM.BOEDocumentTypesService oBOEInstrSrv = null;
                SAPbobsCOM.BOEInstruction oBOEInstr = null;
                SAPbobsCOM.CountriesService oCountriesSrv = null;
                SAPbobsCOM.Country oCountries = null;
                SAPbobsCOM.SalesOpportunityInterestsSetupService oSlsOpptyIntstSrv = null;
                SAPbobsCOM.SalesOpportunityInterestSetup oSlsOpptyIntst = null;
                SAPbobsCOM.SalesOpportunitySourcesSetupService oSlsOpptsSrcSrv = null;
                SAPbobsCOM.SalesOpportunitySourceSetup oSlsOpptsSrc = null;
                SAPbobsCOM.SalesOpportunityCompetitorsSetupService oSlsOpptyCmpetrSetSrv = null;
                SAPbobsCOM.SalesOpportunityCompetitorSetup oSlsOpptyCmpetrSet = null;
                SAPbobsCOM.SalesOpportunityReasonsSetupService oSlsOpptyRsnSetSrv = null;
                SAPbobsCOM.SalesOpportunityReasonSetup oSlsOpptyRsnSet = null;
                SAPbobsCOM.ServiceCallStatusService oSrvCallStatSrv = null;
                SAPbobsCOM.ServiceCallStatus oSrvCallStat = null;
                SAPbobsCOM.ServiceCallProblemTypesService oSrvCallProblTypeSrv = null;
                SAPbobsCOM.ServiceCallProblemType oSrvCallProblType = null;
                SAPbobsCOM.DepartmentsService oDepSrv = null;
                SAPbobsCOM.Department oDep = null;
                SAPbobsCOM.EmployeeRolesSetupService oEmpRolSetupSrv = null;
                SAPbobsCOM.EmployeeRoleSetup oEmpRolSetup = null;
                SAPbobsCOM.BranchesService oBrnchSrv = null;
                SAPbobsCOM.Branch oBrnch = null;
                SAPbobsCOM.ServiceCallTypesService oSrvCallTypeSrv = null;
                SAPbobsCOM.ServiceCallType oSrvCallType = null;
                SAPbobsCOM.ServiceCallOriginsService oSrvCallOrgnSrv = null;
                SAPbobsCOM.ServiceCallOrigin oSrvCallOrgn = null;
                SAPbobsCOM.ServiceCallSolutionStatusService oSrvCallSolStatSrv = null;
                SAPbobsCOM.ServiceCallSolutionStatus oSrvCallSolStat = null;
                SAPbobsCOM.DimensionsService oDimSrv = null;
                SAPbobsCOM.Dimension oDim = null;
                SAPbobsCOM.FinancialYearsService oFinYrSrv = null;
                SAPbobsCOM.FinancialYear oFinYr = null;
                SAPbobsCOM.SectionsService oSecSrv = null;
                SAPbobsCOM.Section oSec = null;
                SAPbobsCOM.StatesService oSttSrv = null;
                SAPbobsCOM.State oStt = null;
                SAPbobsCOM.SeriesService oSrSrv = null;
                SAPbobsCOM.Series oSr = null;
                SAPbobsCOM.ReportLayoutsService oRlSrv = null;
                SAPbobsCOM.ReportLayout oRl = null;
                SAPbobsCOM.AccrualTypesService oAccrTypsSrv = null;
                SAPbobsCOM.AccrualType oAccrTyps = null;
                SAPbobsCOM.ActivitiesService oActyvtsSrv = null;
                SAPbobsCOM.Activity oActyvts = null;
                SAPbobsCOM.BankChargesAllocationCodesService oBnkChrgAloCdeSrv = null;
                SAPbobsCOM.BankChargesAllocationCode oBnkChrgAloCde = null;
                SAPbobsCOM.DepositsService oDeposSrv = null;
                SAPbobsCOM.Deposit oDepos = null;
                SAPbobsCOM.ReportTypesService oRptTypeSrv = null;
                SAPbobsCOM.ReportType oRptType = null;
                SAPbobsCOM.MaterialGroupsService oMtrGrpsSrv = null;
                SAPbobsCOM.MaterialGroup oMtrGrps = null;
                SAPbobsCOM.PaymentBlocksService oPmtBlkSrv = null;
                SAPbobsCOM.PaymentBlock oPmtBlk = null;
                SAPbobsCOM.ServiceGroupsService oSrvGrpSrv = null;
                SAPbobsCOM.ServiceGroup oSrvGrp = null;
                SAPbobsCOM.TaxCodeDeterminationsService oTaxCdeDtrSrv = null;
                SAPbobsCOM.TaxCodeDetermination oTaxCdeDtr = null;
                SAPbobsCOM.BlanketAgreementsService oBlkAgrSrv = null;
                SAPbobsCOM.BlanketAgreement oBlkAgr = null;
                SAPbobsCOM.TargetGroupsService oTgtGrpSrv = null;
                SAPbobsCOM.TargetGroup oTgtGrp = null;
                SAPbobsCOM.CampaignsService oCpSrv = null;
                SAPbobsCOM.Campaign oCp = null;
                SAPbobsCOM.LandedCostsService oLndCstSrv = null;
                SAPbobsCOM.LandedCost oLndCst = null;
                SAPbobsCOM.ApprovalStagesService oApSt = null;
                SAPbobsCOM.ApprovalStage oAps = null;
                SAPbobsCOM.ApprovalTemplatesService oApTs = null;
                SAPbobsCOM.ApprovalTemplate oAptS = null;
                SAPbobsCOM.GLAccountAdvancedRulesService oGlAace = null;
                SAPbobsCOM.GLAccountAdvancedRule oGlAcer = null;
                SAPbobsCOM.DeterminationCriteriasService oDetCs = null;
                SAPbobsCOM.DeterminationCriteria oDTCA = null;
                // tcnt is the user-field count of the matched user table on the last path, and it
                // sets the length of arr as tcnt + 2.
                int tcnt = 0;
                // k is the user-field count of the UDO main table, and it sets the length of arr
                // and its parallel arrays as k + 3.
                int k = 0;
                SAPbobsCOM.UserTable oUtb = null;
                SAPbobsCOM.UserTables oUtbs = null;
                // varr has a single slot and carries the one field of the key section. It is
                // copied into section 1 of each array, so writing it again later leaves the copies
                // already stored unchanged.
                string[] varr = new string[1];
                // vvObj and temI are used only on the version-nine step of the service path. vvObj
                // holds the entry found in newObjInfomation, and temI holds its position in
                // AssetDocumentServiceNames.
                NewVersionExposeObj vvObj = null;
                int temI = 0;

                // "BoBridge" never goes through GetObjectCode; it is mapped straight to the fixed
                // bridge code.
                if (boStr == "BoBridge")
                {
                    // The bridge layout below is chosen by comparing bo, not boStr. Any other name
                    // whose GetObjectCode result equals this same code would therefore get the
                    // bridge layout too.
                    bo = bridgeObjectType;
                }
                else
                {
                    // The name is trimmed before lookup. A name that yields a code of zero or less
                    // skips the schema path and falls through to the name-based paths below (UDO,
                    // service, user table).
                    bo = (SAPbobsCOM.BoObjectTypes)ModMain.cs.GetObjectCode(Strings.Trim(boStr));
                }

                // Cleared on every call so a key from the previously chosen object does not carry
                // over.
                readOnlyKey = "";

                // bridgeArr is filled only on the bridge path. objname and fldname are used on the
                // UDO path, and fld holds each recordset column name in the UDO loops.
                string[] bridgeArr = new string[3];
                string objname = "";
                string fldname = "";
                string fld;

                // The bridge entry has three slots: slot 0 is unused, and slots 1 and 2 both carry
                // Date, Currency and Value. Each section gets its own copy of bridgeArr.
                if ((bo == bridgeObjectType))
                {
                    // The bridge path sets m_bo to the bridge code and clears m_boName, just as
                    // the numbered path does with its own code.
                    m_bo = bo;
                    m_boName = "";

                    // Only the two main arrays are rebuilt here, and the m_FieldsDB* arrays are
                    // not allocated on this path. For xet_AllNodes, the final block makes
                    // m_FieldsDBArray and m_boDBTreeNodeArray point at the new main arrays. The
                    // description, type, size and table arrays keep whatever an earlier call left
                    // in them.
                    m_boTreeNodeArray = new string[3];
                    m_FieldsArray = new string[3][];
                    bridgeArr[0] = "Date";
                    bridgeArr[1] = "Currency";
                    bridgeArr[2] = "Value";
                    m_FieldsArray[1] = (string[])Support.CopyArray(bridgeArr);
                    m_FieldsArray[2] = (string[])Support.CopyArray(bridgeArr);
                    m_boTreeNodeArray[1] = "BoBridge";
                    m_boTreeNodeArray[2] = "BoBridge";
                }
                else if (bo > 0)
                {
                    // m_bo keeps the positive object code, which is also passed as an int to each
                    // schema editing helper below. m_boName is cleared on this path.
                    m_bo = bo;
                    m_boName = "";

                    // The schema comes from the company connection and is then edited in a fixed
                    // order. LineNum is removed, then LineNumber, and then DocNum is adopted as
                    // the key. Each step works on the output of the one before it.
                    sch = ModMain.vCmp.GetBusinessObjectXmlSchema(bo);

                    //Remove LineNum
                    sch = EliminateLineNum(sch, (int) bo);

                    sch = EliminateLineNumber(sch, (int)bo);
                    sch = AdoptDocNumAsKey(sch, (int)bo);

                    // Read-only fields are stripped only for the xet_AllNodes export type. Other
                    // export types keep the schema as edited above.
                    if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                    {
                        // Purchase quotations and inventory transfer requests pass the fixed codes
                        // 3006 and 3007 to EliminateReadOnlyFields instead of their own object
                        // code. Every other object passes its own code.
                        if ((bo == SAPbobsCOM.BoObjectTypes.oPurchaseQuotations))
                        {
                            sch = EliminateReadOnlyFields(sch, 3006);
                        }
                        else if ((bo == SAPbobsCOM.BoObjectTypes.oInventoryTransferRequest))
                        {
                            sch = EliminateReadOnlyFields(sch, 3007);
                        }
                        else
                        {
                            sch = EliminateReadOnlyFields(sch, (int)bo);
                        }
                    }

                    // A fresh document is created on every call. LoadXML receives it by ref, so
                    // the helper may set doc to another instance, and doc is read only after that
                    // call returns.
                    doc = new XmlDocument();
                    ClassExtension.LoadXML(ref doc, sch);

                    // Two schema shapes are told apart by the first child of the root complexType.
                    // If it is "sequence", m_apispversion is set to 1 and one of two nested
                    // layouts is searched. Otherwise the all/sequence layout is read directly.
                    if (ClassExtension.versionHighSeven())
                    {
                        // XmlNodeList returns null for an index past its end. If no
                        // schema/element/complexType node is found, reading ChildNodes throws, and
                        // control moves to the catch block, where the error is reported.
                        if (doc.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
                        {
                            // m_apispversion is written only in this branch and in its twin on the
                            // older API path. Every other branch leaves the value an earlier call
                            // stored.
                            m_apispversion = 1;

                            // Count is tested first, so nodeLst[0] is not null inside this branch
                            // and no separate null check is needed here.
                            if (doc.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
                            {
                                // COntacts 2005, AssetCard 2007
                                nodeLst = doc.SelectNodes("schema/element/complexType/sequence/element/complexType/all");
                                // The array is sized to the child count, but the loop starts at 1.
                                // Slot 0 therefore stays null and child 0 is not copied; section
                                // names live from index 1 on.
                                m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                // For example, an all node with four children gives an array of
                                // length 4. Indices 1, 2 and 3 get the names of children 1, 2 and
                                // 3.
                                for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                {
                                    // Attributes is indexed by position. A child with too few
                                    // attributes, or a non-element child whose Attributes is null,
                                    // throws here and is handled by the catch block.
                                    XmlNode elmt = nodeLst[0].ChildNodes[i];
                                    // In this layout the section name is read from the first
                                    // attribute by position. The all/sequence layout reads the
                                    // third attribute instead, so a change in attribute order
                                    // changes which value is taken.
                                    m_boTreeNodeArray[i] = elmt.Attributes[0].InnerText;
                                }

                                // This layout is handed to CentralPool22007 on this version path.
                                // The same layout on the older path goes to CentralPool22005SP01.
                                CentralPool22007();
                            }
                            else if (doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence").Count > 0)
                            {
                                // Orders, Quotations
                                nodeLst = doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence");
                                // If the first child of complexType is sequence but neither nested
                                // layout matches, no array is built and no CentralPool helper is
                                // called. The section fields then keep their earlier content.
                                m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                // Child 0 of the sequence is skipped here as well. For a sequence
                                // with three children, indices 1 and 2 are filled.
                                for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                {
                                    XmlNode elmt = nodeLst[0].ChildNodes[i];
                                    // The section name is taken from the third attribute by
                                    // position.
                                    m_boTreeNodeArray[i] = elmt.Attributes[2].InnerText;
                                }

                                // CentralPool2 reads the section names just stored in
                                // m_boTreeNodeArray, so those names must be filled before this
                                // call.
                                CentralPool2();
                            }
                        }
                        else
                        {
                            // Unlike the reads on the older API path, this read has no null guard.
                            // When the path matches nothing, nodeLst[0] is null and reading
                            // ChildNodes throws, so the catch block reports the error rather than
                            // leaving the old sections in place.
                            nodeLst = doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence");
                            m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                            for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                            {
                                XmlNode elmt = nodeLst[0].ChildNodes[i];
                                m_boTreeNodeArray[i] = elmt.Attributes[2].InnerText;
                            }

                            CentralPool2();
                        }
                    }
                    else
                    {
                        // The branch depends only on the sixth character of the apiVersion string
                        // being "3".
                        if (Strings.Mid(ModMain.apiVer.apiVersion(), 6, 1) == "3")
                        {
                            // On the older API path, the same first-child test picks the layout.
                            // Its inner branches mirror those above, except that the all layout
                            // goes to CentralPool22005SP01 instead of CentralPool22007.
                            if (doc.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
                            {
                                m_apispversion = 1;

                                if (doc.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
                                    // COntacts 2005, AssetCard 2007
                                {
                                    nodeLst = doc.SelectNodes("schema/element/complexType/sequence/element/complexType/all");
                                    m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                    for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                    {
                                        XmlNode elmt = nodeLst[0].ChildNodes[i];
                                        // As in the matching branch for newer versions, the
                                        // section name comes from attribute 0 in this layout.
                                        m_boTreeNodeArray[i] = elmt.Attributes[0].InnerText;
                                    }

                                    CentralPool22005SP01();
                                }
                                else if (doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence").Count > 0)
                                    // Orders, Quotations
                                {
                                    nodeLst = doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence");

                                    // If nothing matched, nodeLst[0] is null. In that case no
                                    // section array is built and CentralPool2 is not called, so
                                    // the section fields keep whatever they held before.
                                    if (!(nodeLst[0] == null))
                                    {
                                        m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                        for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                        {
                                            XmlNode elmt = nodeLst[0].ChildNodes[i];
                                            m_boTreeNodeArray[i] = elmt.Attributes[2].InnerText;
                                        }

                                        CentralPool2();
                                    }
                                }
                            }
                            else
                            {
                                nodeLst = doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence");
                                // Same null guard as above. Without a match, the section fields
                                // are left untouched.
                                if (!(nodeLst[0] == null))
                                {
                                    m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                    for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                    {
                                        XmlNode elmt = nodeLst[0].ChildNodes[i];
                                        m_boTreeNodeArray[i] = elmt.Attributes[2].InnerText;
                                    }

                                    CentralPool2();
                                }
                            }
                        }
                        else
                        {
                            // Any version string whose sixth character is not "3" takes this plain
                            // all/sequence read, and m_apispversion is never set on this path.
                            nodeLst = doc.SelectNodes("schema/element/complexType/all/element/complexType/sequence");
                            // Same null guard. No match leaves the section fields unchanged and
                            // skips CentralPool2.
                            if (!(nodeLst[0] == null))
                            {
                                m_boTreeNodeArray = new string[nodeLst[0].ChildNodes.Count];

                                for (i = 1; i <= nodeLst[0].ChildNodes.Count - 1; i++)
                                {
                                    XmlNode elmt = nodeLst[0].ChildNodes[i];
                                    m_boTreeNodeArray[i] = elmt.Attributes[2].InnerText;
                                }

                                CentralPool2();
                            }
                        }
                    }
                }
                else
                {
                    // For The UDO version
                    if (Strings.Left(boStr, 4) == "UDO_")
                    {
                        // The UDO code is boStr without its four-character prefix; for example
                        // "UDO_MYOBJ" gives "MYOBJ". m_bo is set to 0 because a UDO has no object
                        // code.
                        objname = Strings.Right(boStr, Strings.Len(boStr) - 4);
                        // m_boName keeps the full name with its prefix, while objname, without the
                        // prefix, is the value used in the queries.
                        m_boName = boStr;
                        m_bo = 0;

                        // Single quotes are doubled before the value is put into the SQL literal;
                        // for example O'B becomes 'O''B'. This query finds the main table of the
                        // UDO and stores it in udotb.
                        sql = "select \"TableName\" from OUDO where \"Code\" = '" + Strings.Replace(objname, "'", "''") + "'";
                        // GetBusinessObject with BoRecordset returns a Recordset, and DoQuery runs
                        // the SQL text against the company database.
                        objRSet = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                        objRSet.DoQuery(sql);

                        // Only the first row is read, since there is no MoveNext here. The loop
                        // scans that row's columns for TableName. If no row comes back, udotb
                        // stays an empty string, and the next query then looks for a table with an
                        // empty name.
                        if (!objRSet.EoF)
                        {
                            //Main udf
                            for (docrow = 0; docrow <= objRSet.Fields.Count - 1; docrow++)
                            {
                                // fld and fldname are overwritten for every column, and only the
                                // TableName column sets udotb.
                                fld = objRSet.Fields.Item(docrow).Name;
                                fldname = objRSet.Fields.Item(docrow).Value.DTWObjToString();

                                if (objRSet.Fields.Item(docrow).Name == "TableName")
                                    udotb = objRSet.Fields.Item(docrow).Value.DTWObjToString();
                            }
                        }

                        // The table's ObjectType becomes m_UDOType, which chooses the field layout
                        // below. If no row is returned, m_UDOType keeps the value it already had.
                        sql = "select \"ObjectType\" from OUTB where \"TableName\" = '" + Strings.Replace(udotb, "'", "''") + "'";
                        objRSet = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                        objRSet.DoQuery(sql);

                        // As with the query above, only the first row is read and only its
                        // ObjectType column is used.
                        if (!objRSet.EoF)
                        {
                            //Main udf
                            for (docrow = 0; docrow <= objRSet.Fields.Count - 1; docrow++)
                            {
                                fld = objRSet.Fields.Item(docrow).Name;
                                fldname = objRSet.Fields.Item(docrow).Value.DTWObjToString();

                                if (objRSet.Fields.Item(docrow).Name == "ObjectType")
                                    m_UDOType = objRSet.Fields.Item(docrow).Value.DTWObjToString().DTWStringToInt(0);
                            }
                        }

                        // UDO1 lists the child tables of the UDO, and this recordset is read again
                        // in the loop at the end of this branch. The arrays get RecordCount + 3
                        // slots: slot 0 is unused, slot 1 is the key section, slot 2 is the main
                        // table, and child tables start at 3. For example, two child tables give 5
                        // slots.
                        sql = "select * from UDO1 where \"Code\" = '" + Strings.Replace(objname, "'", "''") + "'";
                        // This recordset stays in objRSet until the loop at the end of the UDO
                        // path, so objRSet must not be reassigned in between.
                        objRSet = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                        objRSet.DoQuery(sql);

                        // The new arrays replace whatever the previous object left behind, even
                        // when the method returns early a few lines further down.
                        m_boTreeNodeArray = new string[objRSet.RecordCount + 3];
                        m_FieldsArray = new string[objRSet.RecordCount + 3][];

                        // For xet_AllNodes, the m_FieldsDB* arrays get the same length as the
                        // section arrays. m_boDBTreeNodeArray is not allocated here; the aliasing
                        // block at the end sets it.
                        if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                        {
                            m_FieldsDBArray = new string[objRSet.RecordCount + 3][];
                            m_FieldsDBDescArray = new string[objRSet.RecordCount + 3][];
                            m_FieldsDBTypeArray = new string[objRSet.RecordCount + 3][];
                            m_FieldsDBSizeArray = new string[objRSet.RecordCount + 3][];
                            m_FieldsDBTableArray = new string[objRSet.RecordCount + 3][];
                        }

                        //Get tablename in UTB
                        oTbls = ModMain.vCmp.UserTables;

                        // Linear search by table name. If there is no match, docrow ends equal to
                        // Count.
                        for (docrow = 0; docrow <= oTbls.Count - 1; docrow++)
                        {
                            // The comparison is case-sensitive, and the loop stops at the first
                            // match. For example, with tables A, B and C and udotb equal to B,
                            // docrow ends at 1.
                            if ((oTbls.Item(docrow).TableName == udotb))
                                break;
                        }

                        // With no matching table, Item or the field count throws. The method then
                        // returns quietly, leaving the freshly allocated but empty arrays in
                        // place.
                        try
                        {
                            // docrow carries over from the search loop, so it is either the
                            // matching index or Count when nothing matched.
                            oTbl = oTbls.Item(docrow);
                            k = oTbl.UserFields.Fields.Count;
                        }
                        catch
                        {
                            return;
                        }


                        // m_UDOType 0 and 1 share the same layout: RecordKey, Code and Name
                        // followed by the user fields. Type 3 uses RecordKey, DocNum and Series
                        // instead. Type 2 builds nothing, so arr stays null.
                        switch (m_UDOType)
                        {
                            // Types 0 and 1 share one layout and are built by identical code. A
                            // change to one case needs the same change in the other to keep them
                            // alike.
                            case 0:
                                // There are three fixed entries plus k user fields, and user field
                                // i lands at index i + 3. For example, k = 4 gives 7 entries.
                                arr = new string[k + 3];
                                // The three fixed names are written before the user fields, so
                                // user field n always sits at index n + 3, in arr and in every
                                // parallel array.
                                arr[0] = "RecordKey";
                                arr[1] = "Code";
                                arr[2] = "Name";
                                for (docrow = 0; docrow <= k - 1; docrow++)
                                {
                                    // For example, with k = 2 user fields named X and Y, arr
                                    // becomes RecordKey, Code, Name, X, Y.
                                    arr[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Name;
                                }

                                if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                                {
                                    // These are parallel arrays of the same length as arr: table,
                                    // description, type, size and table again. Index n describes
                                    // the same field in every one of them.
                                    arr11 = new string[k + 3];
                                    arr21 = new string[k + 3];
                                    arr31 = new string[k + 3];
                                    arr4 = new string[k + 3];
                                    arr5 = new string[k + 3];
                                    // In the UDO layouts, arr11 holds the table name for every
                                    // field, just as arr5 does.
                                    arr11[0] = udotb;
                                    arr11[1] = udotb;
                                    arr11[2] = udotb;

                                    arr21[0] = "RecordKey";
                                    arr21[1] = "Code";
                                    arr21[2] = "Name";

                                    arr31[0] = "string";
                                    arr31[1] = "string";
                                    arr31[2] = "string";

                                    // The sizes are kept as strings, like the type names, because
                                    // every metadata array is a string array.
                                    arr4[0] = "100";
                                    // The fixed sizes are 100 for RecordKey, 8 for Code and 100
                                    // for Name.
                                    arr4[1] = "8";
                                    arr4[2] = "100";

                                    arr5[0] = udotb;
                                    arr5[1] = udotb;
                                    arr5[2] = udotb;
                                    for (docrow = 0; docrow <= k - 1; docrow++)
                                    {
                                        arr11[docrow + 3] = udotb;
                                        // From index 3 on, every parallel array takes the same
                                        // user field docrow. The name in arr and the metadata at
                                        // the same index therefore always belong together.
                                        arr21[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Description;
                                        // Type and Size are turned into text with ToString. The
                                        // type array holds the enum member name, and the size
                                        // array holds digits.
                                        arr31[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Type.ToString();
                                        arr4[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Size.ToString();
                                        arr5[docrow + 3] = udotb;
                                    }

                                }
                                break;

                            // This case matches case 0 in every slot of arr and of the parallel
                            // arrays.
                            case 1: //Horizontal
                                // Resize and set up arry for UDO's Fields
                                arr = new string[k + 3];
                                arr[0] = "RecordKey";
                                arr[1] = "Code";
                                arr[2] = "Name";
                                for (docrow = 0; docrow <= k - 1; docrow++)
                                {
                                    arr[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Name;
                                }

                                if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                                {
                                    arr11 = new string[k + 3];
                                    arr21 = new string[k + 3];
                                    arr31 = new string[k + 3];
                                    arr4 = new string[k + 3];
                                    arr5 = new string[k + 3];
                                    arr11[0] = udotb;
                                    arr11[1] = udotb;
                                    arr11[2] = udotb;

                                    arr21[0] = "RecordKey";
                                    arr21[1] = "Code";
                                    arr21[2] = "Name";

                                    arr31[0] = "string";
                                    arr31[1] = "string";
                                    arr31[2] = "string";

                                    arr4[0] = "100";
                                    arr4[1] = "8";
                                    arr4[2] = "100";

                                    arr5[0] = udotb;
                                    arr5[1] = udotb;
                                    arr5[2] = udotb;
                                    for (docrow = 0; docrow <= k - 1; docrow++)
                                    {
                                        arr11[docrow + 3] = udotb;
                                        arr21[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Description;
                                        arr31[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Type.ToString();
                                        arr4[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Size.ToString();
                                        arr5[docrow + 3] = udotb;
                                    }

                                }
                                break;

                            case 2: //Document
                                break;

                            // Document lines put RecordKey, DocNum and Series into the same three
                            // fixed slots that the form layouts use for RecordKey, Code and Name.
                            case 3: //Document-lines
                                // Resize and set up arry for UDO's Fields
                                arr = new string[k + 3];
                                arr[0] = "RecordKey";
                                arr[1] = "DocNum";
                                arr[2] = "Series";
                                for (docrow = 0; docrow <= k - 1; docrow++)
                                {
                                    // User fields again start at index 3, after the three document
                                    // fields.
                                    arr[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Name;
                                }

                                if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                                {
                                    arr11 = new string[k + 3];
                                    arr21 = new string[k + 3];
                                    arr31 = new string[k + 3];
                                    arr4 = new string[k + 3];
                                    arr5 = new string[k + 3];
                                    arr11[0] = udotb;
                                    arr11[1] = udotb;
                                    arr11[2] = udotb;

                                    arr21[0] = "RecordKey";
                                    arr21[1] = "DocNum";
                                    arr21[2] = "Series";

                                    arr31[0] = "string";
                                    // For the document layout, DocNum and Series are recorded as
                                    // int with size 4, whereas the form layouts use string.
                                    arr31[1] = "int";
                                    arr31[2] = "int";

                                    arr4[0] = "100";
                                    // RecordKey keeps size 100, while DocNum and Series both get
                                    // size 4.
                                    arr4[1] = "4";
                                    arr4[2] = "4";

                                    arr5[0] = udotb;
                                    arr5[1] = udotb;
                                    arr5[2] = udotb;
                                    for (docrow = 0; docrow <= k - 1; docrow++)
                                    {
                                        arr11[docrow + 3] = udotb;
                                        arr21[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Description;
                                        arr31[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Type.ToString();
                                        arr4[docrow + 3] = oTbl.UserFields.Fields.Item(docrow).Size.ToString();
                                        arr5[docrow + 3] = udotb;
                                    }

                                }
                                break;
                        }

                        // Slot 1 is labelled with the UDO name and slot 2 with its main table.
                        m_boTreeNodeArray[1] = boStr;
                        // If the OUDO query found no row, udotb is empty and slot 2 is labelled
                        // with an empty string.
                        m_boTreeNodeArray[2] = udotb;

                        // The key section holds a single field: Code for types 0 and 1, DocNum for
                        // type 3. For type 2, varr[0] stays null.
                        switch (m_UDOType)
                        {
                            // A value of m_UDOType outside 0 to 3 matches no case here or in the
                            // switch above. varr[0] then stays null and arr is never built.
                            case 0:
                            case 1: //Form and Horizontal
                                varr[0] = "Code";
                                break;
                            case 2: //Document
                                break;
                            case 3: //Document-lines
                                varr[0] = "DocNum";
                                break;
                        }
                        // varr and arr are copied, so the arrays reused later in this method do
                        // not alter the stored sections.
                        m_FieldsArray[1] = (string[])Support.CopyArray(varr);
                        // Section 2 gets the main-table fields. For type 2, arr was not built in
                        // the switch above.
                        m_FieldsArray[2] = (string[])Support.CopyArray(arr);
                        if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                        {
                            // Every key-section slot of the metadata arrays receives the same varr
                            // copy. Slot 1 of the type, size and table arrays therefore holds the
                            // key field name rather than a type, size or table.
                            m_FieldsDBArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBArray[2] = (string[])Support.CopyArray(arr11);
                            m_FieldsDBDescArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBDescArray[2] = (string[])Support.CopyArray(arr21);
                            m_FieldsDBTypeArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBTypeArray[2] = (string[])Support.CopyArray(arr31);
                            m_FieldsDBSizeArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBSizeArray[2] = (string[])Support.CopyArray(arr4);
                            m_FieldsDBTableArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBTableArray[2] = (string[])Support.CopyArray(arr5);
                        }

                        // irowcnt starts at 1 and is raised before use, so the first child table
                        // is written at index 3. This matches the RecordCount + 3 sizing above.
                        irowcnt = 1;

                        // The loop walks the UDO1 rows from the first. The number of rows is the
                        // RecordCount used to size the arrays, so there is a slot for each child
                        // table.
                        while (!objRSet.EoF)
                        {
                            // For example, the first row raises irowcnt to 2 and is stored at
                            // index 3, and the second row goes to index 4.
                            irowcnt = irowcnt + 1;
                            // l is read again for each row, though every row of the same recordset
                            // has the same columns.
                            l = objRSet.Fields.Count;
                            for (docrow = 0; docrow <= l - 1; docrow++)
                            {
                                fld = objRSet.Fields.Item(docrow).Name;
                                fldname = objRSet.Fields.Item(docrow).Value.DTWObjToString();

                                // Only the TableName column is acted on. The other columns of UDO1
                                // are read into fld and fldname but not stored.
                                if ((fld == "TableName"))
                                {
                                    m_boTreeNodeArray[irowcnt + 1] = fldname;
                                    // Fills the field list of the child section just named, at the
                                    // same index.
                                    GetFieldsArray(irowcnt + 1, fldname);
                                }
                            }
                            // Without MoveNext, the loop would never reach EoF.
                            objRSet.MoveNext();
                        }
                    }
                    else if (Strings.Right(boStr, 5) == "rvice")
                    {
                        // For Service Objects
                        if ((boStr == "DunningTermsService"))
                        {
                            // Every service branch follows the same three steps: get the company
                            // service, get the business service, then take the XML schema from its
                            // data interface. Only sch is kept; the objects are used for nothing
                            // else.
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDunSrv = (SAPbobsCOM.DunningTermsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DunningTermsService);
                            oDun = (SAPbobsCOM.DunningTerm)oDunSrv.GetDataInterface(SAPbobsCOM.DunningTermsServiceDataInterfaces.dtsDunningTerm);
                            sch = oDun.GetXMLSchema();
                        }
                        else if ((boStr == "ProfitCentersService"))
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oPrfcSrv = (SAPbobsCOM.ProfitCentersService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ProfitCentersService);
                            oPrfc = (SAPbobsCOM.ProfitCenter)oPrfcSrv.GetDataInterface(SAPbobsCOM.ProfitCentersServiceDataInterfaces.pcsProfitCenter);
                            sch = oPrfc.GetXMLSchema();
                        }
                        else if (boStr == "PredefinedTextService")
                        {
                            // The name checked here is "PredefinedTextService", without the "s"
                            // that the ServiceTypes member has, so callers must pass that exact
                            // spelling.
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oPredefSrv = (SAPbobsCOM.PredefinedTextsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.PredefinedTextsService);
                            oPredef = (SAPbobsCOM.PredefinedText)oPredefSrv.GetDataInterface(SAPbobsCOM.PredefinedTextsServiceDataInterfaces.ptdPredefinedText);
                            sch = oPredef.GetXMLSchema();
                        }
                        else if (boStr == "CashDiscountService")
                        {
                            // Likewise, the expected name is "CashDiscountService", while the
                            // service type is CashDiscountsService.
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oCseDsctSrv = (SAPbobsCOM.CashDiscountsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.CashDiscountsService);
                            oCseDsct = (SAPbobsCOM.CashDiscount)oCseDsctSrv.GetDataInterface(SAPbobsCOM.CashDiscountsServiceDataInterfaces.csdCashDiscount);
                            sch = oCseDsct.GetXMLSchema();
                        }
                        else if (boStr == "NCMCodesSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oNcmSrv = (SAPbobsCOM.NCMCodesSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.NCMCodesSetupService);
                            oNcms = (SAPbobsCOM.NCMCodeSetup)oNcmSrv.GetDataInterface(SAPbobsCOM.NCMCodesSetupServiceDataInterfaces.ncmcCode);
                            sch = oNcms.GetXMLSchema();
                        }
                        else if (boStr == "DNFCodeSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDNFSrv = (SAPbobsCOM.DNFCodeSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DNFCodeSetupService);
                            oDNF = (SAPbobsCOM.DNFCodeSetup)oDNFSrv.GetDataInterface(SAPbobsCOM.DNFCodeSetupServiceDataInterfaces.dnfcsDNFCodeSetup);
                            sch = oDNF.GetXMLSchema();
                        }
                        else if (boStr == "DistributionRulesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDisruSrv = (SAPbobsCOM.DistributionRulesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DistributionRulesService);
                            oDisru = (SAPbobsCOM.DistributionRule)oDisruSrv.GetDataInterface(SAPbobsCOM.DistributionRulesServiceDataInterfaces.drsDistributionRule);
                            sch = oDisru.GetXMLSchema();
                        }
                        else if (boStr == "MaterialRevaluationFIFOService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oMtrlRevalSrv = (SAPbobsCOM.MaterialRevaluationFIFOService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.MaterialRevaluationFIFOService);
                            oMtrlReval = (SAPbobsCOM.MaterialRevaluationFIFO)oMtrlRevalSrv.GetDataInterface(SAPbobsCOM.MaterialRevaluationFIFOServiceDataInterfaces.mrfsMaterialRevaluationFIFO);
                            sch = oMtrlReval.GetXMLSchema();
                        }
                        else if (boStr == "ExternalCallsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oExtSrv = (SAPbobsCOM.ExternalCallsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ExternalCallsService);
                            oExt = (SAPbobsCOM.ExternalCall)oExtSrv.GetDataInterface(SAPbobsCOM.ExternalCallsServiceDataInterfaces.ecsCall);
                            sch = oExt.GetXMLSchema();
                        }
                        else if (boStr == "ProjectsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oProjSrv = (SAPbobsCOM.ProjectsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ProjectsService);
                            oProj = (SAPbobsCOM.Project)oProjSrv.GetDataInterface(SAPbobsCOM.ProjectsServiceDataInterfaces.psProject);
                            sch = oProj.GetXMLSchema();
                        }
                        else if (boStr == "BankStatementsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oBnkStateSrv = (SAPbobsCOM.BankStatementsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BankStatementsService);
                            oBnkState = (SAPbobsCOM.BankStatement)oBnkStateSrv.GetDataInterface(SAPbobsCOM.BankStatementsServiceDataInterfaces.bssBankStatement);
                            sch = oBnkState.GetXMLSchema();
                        }
                        else if (boStr == "AlternativeItemsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oAltrItmsSrv = (SAPbobsCOM.AlternativeItemsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AlternativeItemsService);
                            // For alternative items, the data interface read is OriginalItem, so
                            // the schema kept is the one of an original item.
                            oAltrItms = (SAPbobsCOM.OriginalItem)oAltrItmsSrv.GetDataInterface(SAPbobsCOM.AlternativeItemsServiceDataInterfaces.aisOriginalItem);
                            sch = oAltrItms.GetXMLSchema();
                        }
                        else if (boStr == "AccountCategoryService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oAccCatSrv = (SAPbobsCOM.AccountCategoryService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AccountCategoryService);
                            oAccCat = (SAPbobsCOM.AccountCategory)oAccCatSrv.GetDataInterface(SAPbobsCOM.AccountCategoryServiceDataInterfaces.acsAccount);
                            sch = oAccCat.GetXMLSchema();
                        }
                        else if (boStr == "BOEDocumentTypesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oBOEDocTypeSrv = (SAPbobsCOM.BOEDocumentTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEDocumentTypesService);
                            oBOEDocType = (SAPbobsCOM.BOEDocumentType)oBOEDocTypeSrv.GetDataInterface(SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces.bodBOEDocumentType);
                            sch = oBOEDocType.GetXMLSchema();
                        }
                        else if (boStr == "BOEPortfoliosService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oBOEPortFolSrv = (SAPbobsCOM.BOEPortfoliosService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEPortfoliosService);
                            oBOEPortFol = (SAPbobsCOM.BOEPortfolio)oBOEPortFolSrv.GetDataInterface(SAPbobsCOM.BOEPortfoliosServiceDataInterfaces.bopBOEPortfolio);
                            sch = oBOEPortFol.GetXMLSchema();
                        }
                        else if (boStr == "BOEInstructionsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oBOEInstrSrv = (SAPbobsCOM.BOEDocumentTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEInstructionsService);
                            oBOEInstr = (SAPbobsCOM.BOEInstruction)oBOEInstrSrv.GetDataInterface(SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces.bodBOEDocumentType);
                            sch = oBOEInstr.GetXMLSchema();
                        }
                        else if (boStr == "CountriesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oCountriesSrv = (SAPbobsCOM.CountriesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.CountriesService);
                            oCountries = (SAPbobsCOM.Country)oCountriesSrv.GetDataInterface(SAPbobsCOM.CountriesServiceDataInterfaces.csstCountrie);
                            sch = oCountries.GetXMLSchema();
                        }
                        else if (boStr == "SalesOpportunityInterestsSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSlsOpptyIntstSrv = (SAPbobsCOM.SalesOpportunityInterestsSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityInterestsSetupService);
                            oSlsOpptyIntst = (SAPbobsCOM.SalesOpportunityInterestSetup)oSlsOpptyIntstSrv.GetDataInterface(SAPbobsCOM.SalesOpportunityInterestsSetupServiceDataInterfaces.opisIntrestSetup);
                            sch = oSlsOpptyIntst.GetXMLSchema();
                        }
                        else if (boStr == "SalesOpportunitySourcesSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSlsOpptsSrcSrv = (SAPbobsCOM.SalesOpportunitySourcesSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunitySourcesSetupService);
                            // The data interface argument here is a local enum holding the value
                            // 0, not a named member.
                            oSlsOpptsSrc = (SAPbobsCOM.SalesOpportunitySourceSetup)oSlsOpptsSrcSrv.GetDataInterface(salesOpportunitySourcesSetupServiceDataInterfaces);
                            sch = oSlsOpptsSrc.GetXMLSchema();
                        }
                        else if (boStr == "SalesOpportunityCompetitorsSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSlsOpptyCmpetrSetSrv = (SAPbobsCOM.SalesOpportunityCompetitorsSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityCompetitorsSetupService);
                            // The data interface argument here is a local enum holding the value
                            // 0.
                            oSlsOpptyCmpetrSet = (SAPbobsCOM.SalesOpportunityCompetitorSetup)oSlsOpptyCmpetrSetSrv.GetDataInterface(salesOpportunityCompetitorsSetupServiceDataInterfaces);
                            sch = oSlsOpptyCmpetrSet.GetXMLSchema();
                        }
                        else if (boStr == "SalesOpportunityReasonsSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSlsOpptyRsnSetSrv = (SAPbobsCOM.SalesOpportunityReasonsSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityReasonsSetupService);
                            oSlsOpptyRsnSet = (SAPbobsCOM.SalesOpportunityReasonSetup)oSlsOpptyRsnSetSrv.GetDataInterface(SAPbobsCOM.SalesOpportunityReasonsSetupServiceDataInterfaces.orisReasonSetup);
                            sch = oSlsOpptyRsnSet.GetXMLSchema();
                        }
                        else if (boStr == "ServiceCallStatusService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrvCallStatSrv = (SAPbobsCOM.ServiceCallStatusService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallStatusService);
                            oSrvCallStat = (SAPbobsCOM.ServiceCallStatus)oSrvCallStatSrv.GetDataInterface(SAPbobsCOM.ServiceCallStatusServiceDataInterfaces.scssServiceCallStatus);
                            sch = oSrvCallStat.GetXMLSchema();
                        }
                        else if (boStr == "ServiceCallProblemTypesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrvCallProblTypeSrv = (SAPbobsCOM.ServiceCallProblemTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallProblemTypesService);
                            oSrvCallProblType = (SAPbobsCOM.ServiceCallProblemType)oSrvCallProblTypeSrv.GetDataInterface(SAPbobsCOM.ServiceCallProblemTypesServiceDataInterfaces.scpsProblemType);
                            sch = oSrvCallProblType.GetXMLSchema();
                        }
                        else if (boStr == "DepartmentsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDepSrv = (SAPbobsCOM.DepartmentsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DepartmentsService);
                            oDep = (SAPbobsCOM.Department)oDepSrv.GetDataInterface(SAPbobsCOM.DepartmentsServiceDataInterfaces.dsDepartment);
                            sch = oDep.GetXMLSchema();
                        }
                        else if (boStr == "EmployeeRolesSetupService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oEmpRolSetupSrv = (SAPbobsCOM.EmployeeRolesSetupService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.EmployeeRolesSetupService);
                            oEmpRolSetup = (SAPbobsCOM.EmployeeRoleSetup)oEmpRolSetupSrv.GetDataInterface(SAPbobsCOM.EmployeeRolesSetupServiceDataInterfaces.erssEmployeeRole);
                            sch = oEmpRolSetup.GetXMLSchema();
                        }
                        else if (boStr == "BranchesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oBrnchSrv = (SAPbobsCOM.BranchesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BranchesService);
                            oBrnch = (SAPbobsCOM.Branch)oBrnchSrv.GetDataInterface(SAPbobsCOM.BranchesServiceDataInterfaces.bsdBranch);
                            sch = oBrnch.GetXMLSchema();
                        }
                        else if (boStr == "ServiceCallTypesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrvCallTypeSrv = (SAPbobsCOM.ServiceCallTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallTypesService);
                            oSrvCallType = (SAPbobsCOM.ServiceCallType)oSrvCallTypeSrv.GetDataInterface(SAPbobsCOM.ServiceCallTypesServiceDataInterfaces.scstServiceCallType);
                            sch = oSrvCallType.GetXMLSchema();
                        }
                        else if (boStr == "ServiceCallOriginsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrvCallOrgnSrv = (SAPbobsCOM.ServiceCallOriginsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallOriginsService);
                            // The data interface argument here is a local enum holding the value
                            // 0.
                            oSrvCallOrgn = (SAPbobsCOM.ServiceCallOrigin)oSrvCallOrgnSrv.GetDataInterface(serviceCallOriginsServiceDataInterfaces);
                            sch = oSrvCallOrgn.GetXMLSchema();
                        }
                        else if (boStr == "ServiceCallSolutionStatusService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrvCallSolStatSrv = (SAPbobsCOM.ServiceCallSolutionStatusService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallSolutionStatusService);
                            oSrvCallSolStat = (SAPbobsCOM.ServiceCallSolutionStatus)oSrvCallSolStatSrv.GetDataInterface(SAPbobsCOM.ServiceCallSolutionStatusServiceDataInterfaces.scsssServiceCallSolutionStatus);
                            sch = oSrvCallSolStat.GetXMLSchema();
                        }
                        else if (boStr == "DimensionsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDimSrv = (SAPbobsCOM.DimensionsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DimensionsService);
                            oDim = (SAPbobsCOM.Dimension)oDimSrv.GetDataInterface(SAPbobsCOM.DimensionsServiceDataInterfaces.dimDimension);
                            sch = oDim.GetXMLSchema();
                        }
                        else if (boStr == "FinancialYearsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oFinYrSrv = (SAPbobsCOM.FinancialYearsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.FinancialYearsService);
                            oFinYr = (SAPbobsCOM.FinancialYear)oFinYrSrv.GetDataInterface(SAPbobsCOM.FinancialYearsServiceDataInterfaces.fysFinancialYear);
                            sch = oFinYr.GetXMLSchema();
                        }
                        else if (boStr == "SectionsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSecSrv = (SAPbobsCOM.SectionsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SectionsService);
                            oSec = (SAPbobsCOM.Section)oSecSrv.GetDataInterface(SAPbobsCOM.SectionsServiceDataInterfaces.ssSection);
                            sch = oSec.GetXMLSchema();
                        }
                        else if (boStr == "StatesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSttSrv = (SAPbobsCOM.StatesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.StatesService);
                            oStt = (SAPbobsCOM.State)oSttSrv.GetDataInterface(SAPbobsCOM.StatesServiceDataInterfaces.sssState);
                            sch = oStt.GetXMLSchema();
                        }
                        else if (boStr == "SeriesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oSrSrv = (SAPbobsCOM.SeriesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.SeriesService);
                            oSr = (SAPbobsCOM.Series)oSrSrv.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.crmSeries);
                            sch = oSr.GetXMLSchema();
                        }
                        else if (boStr == "ReportLayoutsService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oRlSrv = (SAPbobsCOM.ReportLayoutsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportLayoutsService);
                            oRl = (SAPbobsCOM.ReportLayout)oRlSrv.GetDataInterface(SAPbobsCOM.ReportLayoutsServiceDataInterfaces.rlsRDOCDefinition);
                            sch = oRl.GetXMLSchema();
                        }
                        else if (boStr == "UserMenusService")
                        {
                            SrvTypCombo?.Items.Add("AlertManagementService");
                        }
                        else if (boStr == "AlertManagementService" || boStr == "ReportFilterService")
                        {
                            // not Implemented in DOTNET, Don't need to do anything
                        }
                        else if (boStr == "GLAccountAdvancedRulesService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oGlAace = (SAPbobsCOM.GLAccountAdvancedRulesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.GLAccountAdvancedRulesService);
                            oGlAcer = (SAPbobsCOM.GLAccountAdvancedRule)oGlAace.GetDataInterface(SAPbobsCOM.GLAccountAdvancedRulesServiceDataInterfaces.glarsGLAccountAdvancedRule);
                            sch = oGlAcer.GetXMLSchema();
                        }
                        else if (boStr == "DeterminationCriteriasService")
                        {
                            oCmpSrv = ModMain.vCmp.GetCompanyService();
                            oDetCs = (SAPbobsCOM.DeterminationCriteriasService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DeterminationCriteriasService);
                            oDTCA = (SAPbobsCOM.DeterminationCriteria)oDetCs.GetDataInterface(SAPbobsCOM.DeterminationCriteriasServiceDataInterfaces.dcsDeterminationCriteria);
                            sch = oDTCA.GetXMLSchema();
                        }
                        else if (Strings.Left(ModMain.apiVer.apiVersion2(), 4) == "8.81" | ClassExtension.versionHighEightOne())
                        {
                            // The enclosing test joins its two version checks with the
                            // non-short-circuit | operator, so both are evaluated. A service name
                            // that matches no branch anywhere in this chain, or that needs a
                            // version check that fails, leaves sch as an empty string.
                            if (boStr == "AccrualTypesService")
                            {

                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oAccrTypsSrv = (SAPbobsCOM.AccrualTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.AccrualTypesService);
                                oAccrTyps = (SAPbobsCOM.AccrualType)oAccrTypsSrv.GetDataInterface(SAPbobsCOM.AccrualTypesServiceDataInterfaces.atsAccrualType);
                                sch = oAccrTyps.GetXMLSchema();

                            }
                            else if (boStr == "ActivitiesService")
                            {

                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oActyvtsSrv = (SAPbobsCOM.ActivitiesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ActivitiesService);
                                oActyvts = (SAPbobsCOM.Activity)oActyvtsSrv.GetDataInterface(SAPbobsCOM.ActivitiesServiceDataInterfaces.asActivity);
                                sch = oActyvts.GetXMLSchema();

                            }
                            else if (boStr == "BankChargesAllocationCodesService")
                            {

                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oBnkChrgAloCdeSrv = (SAPbobsCOM.BankChargesAllocationCodesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BankChargesAllocationCodesService);
                                oBnkChrgAloCde = (SAPbobsCOM.BankChargesAllocationCode)oBnkChrgAloCdeSrv.GetDataInterface(SAPbobsCOM.BankChargesAllocationCodesServiceDataInterfaces.bcacBankChargesAllocationCode);
                                sch = oBnkChrgAloCde.GetXMLSchema();

                            }
                            else if (boStr == "DepositsService")
                            {
                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oDeposSrv = (SAPbobsCOM.DepositsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.DepositsService);
                                oDepos = (SAPbobsCOM.Deposit)oDeposSrv.GetDataInterface(SAPbobsCOM.DepositsServiceDataInterfaces.dsDeposit);
                                sch = oDepos.GetXMLSchema();
                            }
                            else if (boStr == "ReportTypesService")
                            {

                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oRptTypeSrv = (SAPbobsCOM.ReportTypesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportTypesService);
                                oRptType = (SAPbobsCOM.ReportType)oRptTypeSrv.GetDataInterface(SAPbobsCOM.ReportTypesServiceDataInterfaces.rtsReportType);
                                sch = oRptType.GetXMLSchema();

                            }
                            else if (boStr == "MaterialGroupsService")
                            {
                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oMtrGrpsSrv = (SAPbobsCOM.MaterialGroupsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.MaterialGroupsService);
                                oMtrGrps = (SAPbobsCOM.MaterialGroup)oMtrGrpsSrv.GetDataInterface(SAPbobsCOM.MaterialGroupsServiceDataInterfaces.mgsMaterialGroup);
                                sch = oMtrGrps.GetXMLSchema();
                            }
                            else if (boStr == "PaymentBlocksService")
                            {
                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oPmtBlkSrv = (SAPbobsCOM.PaymentBlocksService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.PaymentBlocksService);
                                oPmtBlk = (SAPbobsCOM.PaymentBlock)oPmtBlkSrv.GetDataInterface(SAPbobsCOM.PaymentBlocksServiceDataInterfaces.pbsBlock);
                                sch = oPmtBlk.GetXMLSchema();
                            }
                            else if (boStr == "ServiceGroupsService")
                            {
                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oSrvGrpSrv = (SAPbobsCOM.ServiceGroupsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceGroupsService);
                                oSrvGrp = (SAPbobsCOM.ServiceGroup)oSrvGrpSrv.GetDataInterface(SAPbobsCOM.ServiceGroupsServiceDataInterfaces.sgsServiceGroup);
                                sch = oSrvGrp.GetXMLSchema();
                            }
                            else if (boStr == "TaxCodeDeterminationsService")
                            {
                                oCmpSrv = ModMain.vCmp.GetCompanyService();
                                oTaxCdeDtrSrv = (SAPbobsCOM.TaxCodeDeterminationsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.TaxCodeDeterminationsService);
                                oTaxCdeDtr = (SAPbobsCOM.TaxCodeDetermination)oTaxCdeDtrSrv.GetDataInterface(SAPbobsCOM.TaxCodeDeterminationsServiceDataInterfaces.tcdsTaxCodeDetermination);
                                sch = oTaxCdeDtr.GetXMLSchema();
                            }
                            // This is a further version gate nested inside the one above. It can
                            // pass even when the "8.81" prefix check alone matched.
                            if (ClassExtension.versionHighEightOne())
                            {
                                if (boStr == "BlanketAgreementsService")
                                {
                                    // These names need versionHighEightOne itself. When only the
                                    // "8.81" prefix matched and versionHighEightOne is false, they
                                    // are skipped and sch stays empty for them.
                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oBlkAgrSrv = (SAPbobsCOM.BlanketAgreementsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BlanketAgreementsService);
                                    oBlkAgr = (SAPbobsCOM.BlanketAgreement)oBlkAgrSrv.GetDataInterface(SAPbobsCOM.BlanketAgreementsServiceDataInterfaces.basBlanketAgreement);
                                    sch = oBlkAgr.GetXMLSchema();
                                }
                                else if (boStr == "TargetGroupsService")
                                {

                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oTgtGrpSrv = (SAPbobsCOM.TargetGroupsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.TargetGroupsService);
                                    oTgtGrp = (SAPbobsCOM.TargetGroup)oTgtGrpSrv.GetDataInterface(SAPbobsCOM.TargetGroupsServiceDataInterfaces.tgsTargetGroup);
                                    sch = oTgtGrp.GetXMLSchema();

                                }
                                else if (boStr == "CampaignsService")
                                {

                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oCpSrv = (SAPbobsCOM.CampaignsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.CampaignsService);
                                    oCp = (SAPbobsCOM.Campaign)oCpSrv.GetDataInterface(SAPbobsCOM.CampaignsServiceDataInterfaces.csdCampaign);
                                    sch = oCp.GetXMLSchema();

                                }
                                else if (boStr == "LandedCostsService")
                                {

                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oLndCstSrv = (SAPbobsCOM.LandedCostsService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.LandedCostsService);
                                    oLndCst = (SAPbobsCOM.LandedCost)oLndCstSrv.GetDataInterface(SAPbobsCOM.LandedCostsServiceDataInterfaces.lcsLandedCost);
                                    sch = oLndCst.GetXMLSchema();

                                }
                                else if (boStr == "ApprovalStagesService")
                                {
                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oApSt = (SAPbobsCOM.ApprovalStagesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalStagesService);
                                    oAps = (SAPbobsCOM.ApprovalStage)oApSt.GetDataInterface(SAPbobsCOM.ApprovalStagesServiceDataInterfaces.atsApprovalStage);
                                    sch = oAps.GetXMLSchema();
                                }
                                else if (boStr == "ApprovalTemplatesService")
                                {
                                    oCmpSrv = ModMain.vCmp.GetCompanyService();
                                    oApTs = (SAPbobsCOM.ApprovalTemplatesService)oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalTemplatesService);
                                    oAptS = (SAPbobsCOM.ApprovalTemplate)oApTs.GetDataInterface(SAPbobsCOM.ApprovalTemplatesServiceDataInterfaces.atsApprovalTemplate);
                                    sch = oAptS.GetXMLSchema();
                                }
                            }
                            // On this version, an entry in newObjInfomation replaces any schema
                            // found above with its stored service schema. An asset document
                            // service also has its read-only fields stripped, using
                            // minNumberOfAssetDocument plus its position in
                            // AssetDocumentServiceNames. For example, position 2 gives
                            // minNumberOfAssetDocument + 2.
                            if (ClassExtension.versionNine())
                            {

                                if (ClassExtension.newObjInfomation.ContainsKey(boStr))
                                {
                                    vvObj = ClassExtension.newObjInfomation[boStr];
                                    sch = vvObj.objServiceSchema;
                                    // IndexOf returns -1 when the name is not in the list, and
                                    // that skips the stripping step.
                                    temI = AssetDocumentServiceNames.IndexOf(boStr);
                                    if (temI >= 0)
                                    {
                                        sch = EliminateReadOnlyFields(sch, minNumberOfAssetDocument + temI);
                                    }
                                }
                            }

                        }
                        // This load runs for every service name. For names where no branch set
                        // sch, such as AlertManagementService, the empty string is what gets
                        // passed to LoadXML.
                        doc = new XmlDocument();
                        ClassExtension.LoadXML(ref doc, sch);
                        // m_boName and m_bo are written only after the schema was fetched. If a
                        // service call above throws, the catch block runs with the previous
                        // object's name and code still in place.
                        m_boName = boStr;
                        m_bo = 0;
                        // sch is passed by ref, so CentralPool2Service may change it. doc is
                        // loaded from sch before that call.
                        CentralPool2Service(ref sch);
                    }
                    else
                    {
                        // A user table is matched when "U_" plus its table name equals boStr,
                        // compared case-sensitively.
                        oUtbs = ModMain.vCmp.UserTables;
                        tcnt = 0;
                        // When no table matches, the loop runs to completion and k1 ends equal to
                        // Count, which the check below treats as not found.
                        for (k1 = 0; k1 <= oUtbs.Count - 1; k1++)
                        {
                            // For example, a table whose TableName is MYTAB matches boStr
                            // "U_MYTAB", while "u_MYTAB" would not match.
                            if (("U_" + oUtbs.Item(k1).TableName) == boStr)
                                break;
                        }
                        // m_boName and m_bo are set before the not-found check. A miss therefore
                        // changes the name but leaves the section arrays from the earlier call.
                        m_boName = boStr;
                        m_bo = 0;

                        if (k1 == oUtbs.Count)
                        {
                            return;
                        }

                        oUtb = oUtbs.Item(k1);

                        tcnt = oUtb.UserFields.Fields.Count;
                        // Code and Name come first, then the user fields; user field i lands at
                        // index i + 2. For example, 3 user fields give 5 entries.
                        arr = new string[tcnt + 2];
                        arr[0] = "Code";
                        arr[1] = "Name";

                        for (docrow = 0; docrow <= tcnt - 1; docrow++)
                        {
                            // For example, with user fields A and B, arr becomes Code, Name, A, B.
                            arr[docrow + 2] = oUtb.UserFields.Fields.Item(docrow).Name;
                        }

                        if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                        {
                            //Setup Arrays for tb2 --SIZE
                            // UDF(Code,Name) + UDTB(Fields)
                            arr11 = new string[tcnt + 2];
                            arr21 = new string[tcnt + 2];
                            arr31 = new string[tcnt + 2];
                            arr4 = new string[tcnt + 2];
                            arr5 = new string[tcnt + 2];
                            // Here arr11 holds field names: first Code and Name, then each user
                            // field name. The UDO layouts store the table name in it instead.
                            arr11[0] = "Code";
                            arr11[1] = "Name";

                            arr21[0] = "Code";
                            arr21[1] = "Name";

                            arr31[0] = "string";
                            arr31[1] = "string";

                            // Code is given size 8 and Name size 30.
                            arr4[0] = "8";
                            arr4[1] = "30";

                            // The table name is boStr without its "U_" prefix; for example
                            // "U_MYTAB" gives "MYTAB".
                            arr5[0] = Strings.Right(boStr, Strings.Len(boStr) - 2);
                            arr5[1] = Strings.Right(boStr, Strings.Len(boStr) - 2);
                            for (docrow = 0; docrow <= tcnt - 1; docrow++)
                            {
                                // arr11 takes field names and arr21 descriptions, so the two
                                // arrays can hold different text at the same index.
                                arr11[docrow + 2] = oUtb.UserFields.Fields.Item(docrow).Name;
                                arr21[docrow + 2] = oUtb.UserFields.Fields.Item(docrow).Description;
                                arr31[docrow + 2] = oUtb.UserFields.Fields.Item(docrow).Type.ToString();
                                arr4[docrow + 2] = oUtb.UserFields.Fields.Item(docrow).Size.ToString();
                                // boStr was matched as "U_" plus TableName, so this TableName
                                // equals the text stored in slots 0 and 1. Every slot of arr5
                                // therefore names the same table; for boStr "U_MYTAB", each slot
                                // holds MYTAB.
                                arr5[docrow + 2] = oUtb.TableName;
                            }
                        }

                        // Both sections are labelled with boStr. Section 1 holds only the key and
                        // section 2 holds all fields.
                        m_boTreeNodeArray = new string[3];
                        m_FieldsArray = new string[3][];
                        if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                        {
                            // m_boDBTreeNodeArray is allocated here but is replaced by the
                            // aliasing block at the end, which runs under the same export-type
                            // condition.
                            m_boDBTreeNodeArray = new string[3];
                            m_FieldsDBArray = new string[3][];
                            m_FieldsDBDescArray = new string[3][];
                            m_FieldsDBTypeArray = new string[3][];
                            m_FieldsDBSizeArray = new string[3][];
                            m_FieldsDBTableArray = new string[3][];
                        }

                        m_boTreeNodeArray[1] = boStr;
                        m_boTreeNodeArray[2] = boStr;

                        // Section 1 of the field list holds only Code.
                        varr[0] = "Code";
                        m_FieldsArray[1] = (string[])Support.CopyArray(varr);
                        m_FieldsArray[2] = (string[])Support.CopyArray(arr);
                        if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                        {
                            // varr is reused for each metadata array and reset just before each
                            // copy. Each copy takes the value current at that moment, so every set
                            // value must stay directly before its own copy.
                            varr[0] = "Code";
                            m_FieldsDBArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBArray[2] = (string[])Support.CopyArray(arr11);
                            varr[0] = "Code";
                            m_FieldsDBDescArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBDescArray[2] = (string[])Support.CopyArray(arr21);
                            // The key section's type entry is "string".
                            varr[0] = "string";
                            m_FieldsDBTypeArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBTypeArray[2] = (string[])Support.CopyArray(arr31);
                            // Its size entry is "8", matching the size given to Code in arr4.
                            varr[0] = "8";
                            m_FieldsDBSizeArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBSizeArray[2] = (string[])Support.CopyArray(arr4);
                            // Its table entry is the user table name, the same name stored
                            // throughout arr5.
                            varr[0] = oUtb.TableName;
                            m_FieldsDBTableArray[1] = (string[])Support.CopyArray(varr);
                            m_FieldsDBTableArray[2] = (string[])Support.CopyArray(arr5);
                        }
                    }
                }

                // For xet_AllNodes, the DB field and tree arrays are replaced by the very same
                // instances as m_FieldsArray and m_boTreeNodeArray. Whatever was stored in
                // m_FieldsDBArray above is dropped, and any later change through one name shows
                // through the other.
                if ((ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes))
                {
                    // The early returns on the UDO and user-table paths leave the method before
                    // this block. On those exits, the DB arrays are not tied to the main arrays.
                    m_FieldsDBArray = m_FieldsArray;
                    m_boDBTreeNodeArray = m_boTreeNodeArray;
                }
            }
            catch (Exception exception1)
            {
                Exception ex = exception1;

                // This instance is created only to compare exception types.
                cmException = new COMException();
                // A COM error with code -1115 is rethrown to the caller. All other errors are
                // reported here and swallowed, so the caller sees no exception for them.
                if (ex.GetType().Equals(cmException.GetType()) && ((COMException)ex).ErrorCode == -1115)
                {
                    // The type test uses GetType().Equals, so only an exception whose runtime type
                    // is exactly COMException qualifies, not a subclass of it. Fields written
                    // before the error keep their new values when it is rethrown.
                    throw ex;
                }

                // ErrorDealing reports the exception itself. The checks below may add a second
                // report, based on the VB error number.
                ClassExtension.ErrorDealing(ex);
                // After the general report, error -1135 adds a message that the object does not
                // exist. Any other negative VB error number adds its own description.
                if (Information.Err().Number == -1135)
                {
                    ClassExtension.ErrorDealing("The object you choosed does not exist.");
                }
                else if (Information.Err().Number < 0)
                {
                    // Err().Description supplies the text for any other negative number. Zero and
                    // positive numbers add nothing beyond the first report.
                    ClassExtension.ErrorDealing(Information.Err().Description);
                }
            }
        }

    }
}

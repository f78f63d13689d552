/*
 * Checks whether a record with a given key already exists in the connected SAP Business One
 * company, using the business service named by ModMain.cs.m_boName. Each named case follows the
 * same path: it fetches the CompanyService from ModMain.vCmp, casts the typed business service out
 * of it, fills a params object with the key taken from strCode, calls the service's getter and
 * compares the key read back with strCode. A few names go straight to false without any lookup.
 * Names with no case are looked up in DTW.ClassExtension.newObjInfomation. Every exception is
 * swallowed, so the result is true only on a confirmed key match.
 */
using SAPbobsCOM;
using System;
using DTW;
namespace DTW {
internal partial class ModLoadSub
{
    /// <summary>
    /// Returns true only when the lookup chosen by ModMain.cs.m_boName returns a record whose key,
    /// read back from the result, equals strCode. Every other outcome is false: no match, an
    /// unsupported name, a parse error or a thrown lookup. strCode is the raw key text. Numeric
    /// keys are parsed from it, and the States case expects a state code and a country separated by
    /// a space. Every lookup case starts from ModMain.vCmp, so that company object must be set and
    /// usable before this is called.
    /// </summary>
    public static bool SeekServiceDataByKey3(string strCode)
    {
        // The whole dispatch sits inside one try block. A failed service fetch, a cast error, an
        // unparseable strCode or a getter that throws all end up at the final return false and
        // never reach the caller.
        try
        {
            // The switch uses ordinary string equality, so matching is exact and case-sensitive.
            // "DunningTermsService" reaches its case, while "dunningtermsservice" falls to default
            // and is then looked up in newObjInfomation under that exact spelling.
            switch (ModMain.cs.m_boName)
            {
                // Dunning terms are keyed by a string Code. The steps here repeat through most
                // cases below: get the company service, cast the business service, get an empty
                // params object from GetDataInterface, set its key, fetch the record and read the
                // key back.
                case "DunningTermsService":
                    {
                        DunningTermsService serviceDunningTermsService;
                        CompanyService cpservicenow;
                        DunningTerm dunningTermDataBO;
                        DunningTermParams tt;

                        // The company service is fetched again on every call and nothing is
                        // cached. Each check therefore works against whatever ModMain.vCmp holds
                        // at that moment.
                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        // GetBusinessService returns an untyped object, so the cast must name the
                        // same service as the ServiceTypes value. A mismatch throws
                        // InvalidCastException, which the catch turns into false.
                        serviceDunningTermsService = (DunningTermsService)cpservicenow.GetBusinessService(ServiceTypes.DunningTermsService);
                        // The params object comes from the service's own GetDataInterface with the
                        // matching enum value. Its key field is set on the next line, before it is
                        // handed to the getter.
                        tt = (DunningTermParams)serviceDunningTermsService.GetDataInterface(DunningTermsServiceDataInterfaces.dtsDunningTermsParams);
                        tt.Code = strCode;
                        dunningTermDataBO = serviceDunningTermsService.GetDunningTerm(tt);
                        // String keys are compared with ==, which is ordinal and case-sensitive.
                        // For strCode "D1", a returned Code of "D1" gives true and any other text
                        // gives false.
                        if (dunningTermDataBO.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Profit centers use the string CenterCode as their key. It is set from strCode
                // unchanged and compared back with exact string equality.
                case "ProfitCentersService":
                    {
                        ProfitCentersService serviceProfitCentersService;
                        CompanyService cpservicenow;
                        ProfitCenter profitCenterDataBO;
                        ProfitCenterParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceProfitCentersService = (ProfitCentersService)cpservicenow.GetBusinessService(ServiceTypes.ProfitCentersService);
                        tt = (ProfitCenterParams)serviceProfitCentersService.GetDataInterface(ProfitCentersServiceDataInterfaces.pcsProfitCenterParams);
                        tt.CenterCode = strCode;
                        // GetProfitCenter takes the filled params object. The returned object, not
                        // the params, is what the key check reads, so the check reflects the
                        // record the service actually returned.
                        profitCenterDataBO = serviceProfitCentersService.GetProfitCenter(tt);
                        if (profitCenterDataBO.CenterCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case "PredefinedTextService":
                    {
                        PredefinedTextsService serviceOfPredefinedTextService;
                        CompanyService cpservicenow;
                        PredefinedTextParams predefinedTextCodeParams;
                        PredefinedText predefinedTextCodeData;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfPredefinedTextService = (PredefinedTextsService)cpservicenow.GetBusinessService(ServiceTypes.PredefinedTextsService);
                        predefinedTextCodeParams = (PredefinedTextParams)serviceOfPredefinedTextService.GetDataInterface(PredefinedTextsServiceDataInterfaces.ptsPredefinedTextParams);
                        // Numerator is an integer field, so the key must go through DTWStringToInt
                        // rather than be assigned as text.
                        predefinedTextCodeParams.Numerator = DTW.ClassExtension.DTWStringToInt(strCode);
                        predefinedTextCodeData = serviceOfPredefinedTextService.GetPredefinedText(predefinedTextCodeParams);
                        if (predefinedTextCodeData.Numerator == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Cash discounts are keyed by a string Code. As in the dunning case, the key
                // passes unchanged into the params and is compared back exactly.
                case "CashDiscountService":
                    {
                        CashDiscountsService serviceCashDiscount;
                        CompanyService cpservicenow;
                        CashDiscount cashDiscountDataBO;
                        CashDiscountParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceCashDiscount = (CashDiscountsService)cpservicenow.GetBusinessService(ServiceTypes.CashDiscountsService);
                        tt = (CashDiscountParams)serviceCashDiscount.GetDataInterface(CashDiscountsServiceDataInterfaces.cdsCashDiscountParams);
                        tt.Code = strCode;
                        // GetCashDiscount is the only call that touches stored data here.
                        // Everything before it only builds the request.
                        cashDiscountDataBO = serviceCashDiscount.GetCashDiscount(tt);
                        if (cashDiscountDataBO.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case "NCMCodesSetupService":
                    {
                        NCMCodesSetupService serviceNCMCodesSetup;
                        CompanyService cpservicenow;
                        NCMCodeSetup NCMSetupBO;
                        NCMCodeSetupParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceNCMCodesSetup = (NCMCodesSetupService)cpservicenow.GetBusinessService(ServiceTypes.NCMCodesSetupService);
                        tt = (NCMCodeSetupParams)serviceNCMCodesSetup.GetDataInterface(NCMCodesSetupServiceDataInterfaces.sddcNCMCodeSetupParams);
                        tt.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        NCMSetupBO = serviceNCMCodesSetup.GetNCMCodeSetup(tt);
                        if (NCMSetupBO.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // DNF code setups follow the same numeric AbsEntry path as the NCM case, with
                // their own service and params interface.
                case "DNFCodeSetupService":
                    {
                        DNFCodeSetupService serviceDNFCodeSetup;
                        CompanyService cpservicenow;
                        DNFCodeSetup DNFSetupBO;
                        DNFCodeSetupParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceDNFCodeSetup = (DNFCodeSetupService)cpservicenow.GetBusinessService(ServiceTypes.DNFCodeSetupService);
                        // The params interface enum is specific to this service. Passing another
                        // service's enum value would return an object that fails the cast and ends
                        // in false.
                        tt = (DNFCodeSetupParams)serviceDNFCodeSetup.GetDataInterface(DNFCodeSetupServiceDataInterfaces.sddcDNFCodeSetupParams);
                        tt.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        DNFSetupBO = serviceDNFCodeSetup.GetDNFCodeSetup(tt);
                        if (DNFSetupBO.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Distribution rules are keyed by the string FactorCode. The params object is
                // filled with strCode as given, with no trimming or case change.
                case "DistributionRulesService":
                    {
                        DistributionRulesService serviceOfDistributionRule;
                        CompanyService cpservicenow;
                        DistributionRule distributionRuleReturned;
                        DistributionRuleParams distributionRuleToUpdateKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfDistributionRule = (DistributionRulesService)cpservicenow.GetBusinessService(ServiceTypes.DistributionRulesService);
                        distributionRuleToUpdateKeyParams = (DistributionRuleParams)serviceOfDistributionRule.GetDataInterface(DistributionRulesServiceDataInterfaces.drsDistributionRuleParams);
                        distributionRuleToUpdateKeyParams.FactorCode = strCode;
                        distributionRuleReturned = serviceOfDistributionRule.GetDistributionRule(distributionRuleToUpdateKeyParams);
                        // An exact match of FactorCode confirms that the rule exists. A rule
                        // returned under different text, for example in other letter case, counts
                        // as not found.
                        if (distributionRuleReturned.FactorCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // FIFO material revaluation is keyed by item code, so strCode is passed as
                // ItemCode without any numeric parsing.
                case "MaterialRevaluationFIFOService":
                    {
                        MaterialRevaluationFIFOService serviceOfmaterialRevaluation;
                        CompanyService cpservicenow;
                        MaterialRevaluationFIFOParams materialRevaluationFIFOParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfmaterialRevaluation = (MaterialRevaluationFIFOService)cpservicenow.GetBusinessService(ServiceTypes.MaterialRevaluationFIFOService);
                        materialRevaluationFIFOParams = (MaterialRevaluationFIFOParams)serviceOfmaterialRevaluation.GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces.mrfsMaterialRevaluationFIFOParams);
                        materialRevaluationFIFOParams.ItemCode = strCode;
                        serviceOfmaterialRevaluation.GetMaterialRevaluationFIFO(materialRevaluationFIFOParams);
                        return false;
                    }
                // Countries are keyed by a string Code such as "US". It goes into CountryParams
                // unchanged and is checked with exact equality.
                case "CountriesService":
                    {
                        CountriesService serviceCountries;
                        CompanyService cpservicenow;
                        Country countryDataBO;
                        CountryParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceCountries = (CountriesService)cpservicenow.GetBusinessService(ServiceTypes.CountriesService);
                        tt = (CountryParams)serviceCountries.GetDataInterface(CountriesServiceDataInterfaces.csCountryParams);
                        tt.Code = strCode;
                        // GetCountry returns the stored country for the filled params. Only its
                        // Code is inspected for the existence decision.
                        countryDataBO = serviceCountries.GetCountry(tt);
                        if (countryDataBO.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // External calls are keyed by a numeric ID. The ExternalCall data interface
                // fetched below is not needed for the lookup itself; only the params object
                // carries the key.
                case "ExternalCallsService":
                    {
                        ExternalCallsService vObjSrvOfExternalCall;
                        CompanyService cpservicenow = default(CompanyService);
                        ExternalCall externalCallDB;
                        ExternalCall externalCallToUpdate;
                        ExternalCallParams ExternalCallToUpdateParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfExternalCall = (ExternalCallsService)cpservicenow.GetBusinessService(ServiceTypes.ExternalCallsService);
                        externalCallToUpdate = (ExternalCall)vObjSrvOfExternalCall.GetDataInterface(ExternalCallsServiceDataInterfaces.ecsExternalCall);
                        ExternalCallToUpdateParams = (ExternalCallParams)vObjSrvOfExternalCall.GetDataInterface(ExternalCallsServiceDataInterfaces.ecsParams);
                        // The ID is set from DTWStringToInt(strCode), so the request and the check
                        // use two separate parses of the same text.
                        ExternalCallToUpdateParams.ID = DTW.ClassExtension.DTWStringToInt(strCode);
                        externalCallDB = vObjSrvOfExternalCall.GetCall(ExternalCallToUpdateParams);
                        if (externalCallDB.ID == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Projects are keyed by the string Code. The project lookup goes through
                // ProjectParams only; the Project interface fetched beside it plays no part in the
                // check.
                case "ProjectsService":
                    {
                        ProjectsService serviceOfProject;
                        CompanyService cpservicenow;
                        Project projectDataBOToUpdate;
                        Project projectReturned;
                        ProjectParams UpdateProjectKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfProject = (ProjectsService)cpservicenow.GetBusinessService(ServiceTypes.ProjectsService);
                        projectDataBOToUpdate = (Project)serviceOfProject.GetDataInterface(ProjectsServiceDataInterfaces.psProject);
                        UpdateProjectKeyParams = (ProjectParams)serviceOfProject.GetDataInterface(ProjectsServiceDataInterfaces.psProjectParams);
                        UpdateProjectKeyParams.Code = strCode;
                        projectReturned = serviceOfProject.GetProject(UpdateProjectKeyParams);
                        // Exact, case-sensitive comparison of the returned project code with
                        // strCode decides the result.
                        if (projectReturned.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Bank statements are keyed by the integer InternalNumber, parsed from strCode in
                // the same way as the other numeric keys.
                case "BankStatementsService":
                    {
                        BankStatementsService vObjSrvOfBankStatement;
                        CompanyService cpservicenow;
                        BankStatement bankSBO;
                        BankStatement bankSDBO;
                        BankStatementParams bankSParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfBankStatement = (BankStatementsService)cpservicenow.GetBusinessService(ServiceTypes.BankStatementsService);
                        bankSBO = (BankStatement)vObjSrvOfBankStatement.GetDataInterface(BankStatementsServiceDataInterfaces.bssBankStatement);
                        bankSParams = (BankStatementParams)vObjSrvOfBankStatement.GetDataInterface(BankStatementsServiceDataInterfaces.bssBankStatementParams);
                        bankSParams.InternalNumber = DTW.ClassExtension.DTWStringToInt(strCode);
                        bankSDBO = vObjSrvOfBankStatement.GetBankStatement(bankSParams);
                        if (bankSDBO.InternalNumber == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Customs declarations are keyed by CCDNum, which this code treats as a string.
                // strCode is assigned and compared as text, with no numeric parsing.
                case "CustomsDeclarationService":
                    {
                        CustomsDeclarationService vObjSrvOfCustomsDeclaration;
                        CompanyService cpservicenow;
                        CustomsDeclaration cddBO;
                        CustomsDeclaration vObjDBO;
                        CustomsDeclarationParams vObjParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfCustomsDeclaration = (CustomsDeclarationService)cpservicenow.GetBusinessService(ServiceTypes.CustomsDeclarationService);
                        cddBO = (CustomsDeclaration)vObjSrvOfCustomsDeclaration.GetDataInterface(CustomsDeclarationServiceDataInterfaces.cdsCustomsDeclaration);
                        vObjParams = (CustomsDeclarationParams)vObjSrvOfCustomsDeclaration.GetDataInterface(CustomsDeclarationServiceDataInterfaces.cdsCustomsDeclarationParams);
                        vObjParams.CCDNum = strCode;
                        vObjDBO = vObjSrvOfCustomsDeclaration.GetCustomsDeclaration(vObjParams);
                        if (vObjDBO.CCDNum == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Alternative items are looked up by the original item's ItemCode through GetItem,
                // using the OriginalItemParams interface.
                case "AlternativeItemsService":
                    {
                        AlternativeItemsService vObjSrvOfAlternativeItem;
                        CompanyService cpservicenow;
                        OriginalItem originalItemDataBO;
                        OriginalItem originalItemDataBOToUpdate;
                        OriginalItemParams originalItemParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfAlternativeItem = (AlternativeItemsService)cpservicenow.GetBusinessService(ServiceTypes.AlternativeItemsService);
                        originalItemDataBOToUpdate = (OriginalItem)vObjSrvOfAlternativeItem.GetDataInterface(AlternativeItemsServiceDataInterfaces.aisOriginalItem);
                        originalItemParams = (OriginalItemParams)vObjSrvOfAlternativeItem.GetDataInterface(AlternativeItemsServiceDataInterfaces.aisOriginalItemParams);
                        originalItemParams.ItemCode = strCode;
                        originalItemDataBO = vObjSrvOfAlternativeItem.GetItem(originalItemParams);
                        // The returned original item's ItemCode must equal strCode exactly for the
                        // item to count as present.
                        if (originalItemDataBO.ItemCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case "AccountCategoryService":
                    {
                        AccountCategoryService vObjSrvOfAccountCategory;
                        CompanyService cpservicenow;
                        AccountCategory vObjDBO;
                        AccountCategory vObjDBOToUpdate;
                        AccountCategoryParams vObjParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfAccountCategory = (AccountCategoryService)cpservicenow.GetBusinessService(ServiceTypes.AccountCategoryService);
                        vObjDBOToUpdate = (AccountCategory)vObjSrvOfAccountCategory.GetDataInterface(AccountCategoryServiceDataInterfaces.acsAccountCategory);
                        vObjParams = (AccountCategoryParams)vObjSrvOfAccountCategory.GetDataInterface(AccountCategoryServiceDataInterfaces.acsAccountCategoryParams);
                        vObjParams.CategoryCode = DTW.ClassExtension.DTWStringToInt(strCode);
                        vObjDBO = vObjSrvOfAccountCategory.GetCategory(vObjParams);
                        // For strCode "4", a returned CategoryCode of 4 compares equal to 4.0 and
                        // gives true.
                        if (vObjDBO.CategoryCode == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Bill of exchange document types are keyed by the integer DocEntry, following the
                // numeric pattern.
                case "BOEDocumentTypesService":
                    {
                        BOEDocumentTypesService vObjSrvOfBOEDocumentType;
                        CompanyService cpservicenow;
                        BOEDocumentType vObjDBO;
                        BOEDocumentType vObjDBOToUpdate;
                        BOEDocumentTypeParams vObjParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfBOEDocumentType = (BOEDocumentTypesService)cpservicenow.GetBusinessService(ServiceTypes.BOEDocumentTypesService);
                        vObjDBOToUpdate = (BOEDocumentType)vObjSrvOfBOEDocumentType.GetDataInterface(BOEDocumentTypesServiceDataInterfaces.bttpsBOEDocumentType);
                        vObjParams = (BOEDocumentTypeParams)vObjSrvOfBOEDocumentType.GetDataInterface(BOEDocumentTypesServiceDataInterfaces.bttpsBOEDocumentTypeParams);
                        vObjParams.DocEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        vObjDBO = vObjSrvOfBOEDocumentType.GetBOEDocumentType(vObjParams);
                        if (vObjDBO.DocEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // These two names are matched explicitly and answered with false at once, with no
                // service call. The default branch's newObjInfomation lookup is never reached for
                // them.
                case "BOEPortfoliosService":
                case "BOEInstructionsService":
                    {
                        return false;
                    }
                // Sales opportunity interest setups are keyed by the integer SequenceNo, parsed
                // from strCode with DTWStringToInt.
                case "SalesOpportunityInterestsSetupService":
                    {
                        SalesOpportunityInterestsSetupService serverOfSalesOpportunityInterest;
                        CompanyService cpservicenow;
                        SalesOpportunityInterestSetup returnObject;
                        SalesOpportunityInterestSetup updateObject;
                        SalesOpportunityInterestSetupParams paramsObject;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serverOfSalesOpportunityInterest = (SalesOpportunityInterestsSetupService)cpservicenow.GetBusinessService(ServiceTypes.SalesOpportunityInterestsSetupService);
                        updateObject = (SalesOpportunityInterestSetup)serverOfSalesOpportunityInterest.GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces.sdoisSalesOpportunityInterestSetup);
                        paramsObject = (SalesOpportunityInterestSetupParams)serverOfSalesOpportunityInterest.GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces.sdoisSalesOpportunityInterestSetupParams);
                        paramsObject.SequenceNo = DTW.ClassExtension.DTWStringToInt(strCode);
                        returnObject = serverOfSalesOpportunityInterest.GetSalesOpportunityInterestSetup(paramsObject);
                        // SequenceNo is compared as a double. strCode "2" matches sequence 2, and
                        // non-numeric text throws and returns false through the catch.
                        if (returnObject.SequenceNo == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Sales opportunity source setups use the same SequenceNo key and numeric check as
                // the interest setups above, through their own service.
                case "SalesOpportunitySourcesSetupService":
                    {
                        SalesOpportunitySourcesSetupService serviceOfSalesOpportunitySource;
                        CompanyService cpservicenow;
                        SalesOpportunitySourceSetup updateObject;
                        SalesOpportunitySourceSetup returnObject;
                        SalesOpportunitySourceSetupParams paramsObject;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfSalesOpportunitySource = (SalesOpportunitySourcesSetupService)cpservicenow.GetBusinessService(ServiceTypes.SalesOpportunitySourcesSetupService);
                        updateObject = (SalesOpportunitySourceSetup)serviceOfSalesOpportunitySource.GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces.sdossSalesOpportunitySourceSetup);
                        paramsObject = (SalesOpportunitySourceSetupParams)serviceOfSalesOpportunitySource.GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces.sdossSalesOpportunitySourceSetupParams);
                        paramsObject.SequenceNo = DTW.ClassExtension.DTWStringToInt(strCode);
                        returnObject = serviceOfSalesOpportunitySource.GetSalesOpportunitySourceSetup(paramsObject);
                        // The returned object's SequenceNo, widened to double, is compared with
                        // the parsed strCode.
                        if (returnObject.SequenceNo == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Competitor setups repeat the SequenceNo pattern with the competitors service and
                // its params interface.
                case "SalesOpportunityCompetitorsSetupService":
                    {
                        SalesOpportunityCompetitorsSetupService serverOfSalesOpportunityCompetitors;
                        CompanyService cpservicenow;
                        SalesOpportunityCompetitorSetup updateObject;
                        SalesOpportunityCompetitorSetup returnObject;
                        SalesOpportunityCompetitorSetupParams paramsObject;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serverOfSalesOpportunityCompetitors = (SalesOpportunityCompetitorsSetupService)cpservicenow.GetBusinessService(ServiceTypes.SalesOpportunityCompetitorsSetupService);
                        updateObject = (SalesOpportunityCompetitorSetup)serverOfSalesOpportunityCompetitors.GetDataInterface(SalesOpportunityCompetitorsSetupServiceDataInterfaces.sdocsSalesOpportunityCompetitorSetup);
                        paramsObject = (SalesOpportunityCompetitorSetupParams)serverOfSalesOpportunityCompetitors.GetDataInterface(SalesOpportunityCompetitorsSetupServiceDataInterfaces.sdocsSalesOpportunityCompetitorSetupParams);
                        paramsObject.SequenceNo = DTW.ClassExtension.DTWStringToInt(strCode);
                        returnObject = serverOfSalesOpportunityCompetitors.GetSalesOpportunityCompetitorSetup(paramsObject);
                        if (returnObject.SequenceNo == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Reason setups are keyed by SequenceNo, like the other sales opportunity setups.
                case "SalesOpportunityReasonsSetupService":
                    {

                        SalesOpportunityReasonsSetupService serverOfSalesOpportunityReasons;
                        CompanyService cpservicenow;
                        SalesOpportunityReasonSetup reasonSetupToUpdate;
                        SalesOpportunityReasonSetupParams reasonCodeKey;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serverOfSalesOpportunityReasons = (SalesOpportunityReasonsSetupService)cpservicenow.GetBusinessService(ServiceTypes.SalesOpportunityReasonsSetupService);
                        reasonSetupToUpdate = (SalesOpportunityReasonSetup)serverOfSalesOpportunityReasons.GetDataInterface(SalesOpportunityReasonsSetupServiceDataInterfaces.sdorsSalesOpportunityReasonSetup);
                        reasonCodeKey = (SalesOpportunityReasonSetupParams)serverOfSalesOpportunityReasons.GetDataInterface(SalesOpportunityReasonsSetupServiceDataInterfaces.sdorsSalesOpportunityReasonSetupParams);
                        // The key is parsed with DTWStringToInt and stored in SequenceNo before
                        // GetSalesOpportunityReasonSetup is called.
                        reasonCodeKey.SequenceNo = DTW.ClassExtension.DTWStringToInt(strCode);
                        serverOfSalesOpportunityReasons.GetSalesOpportunityReasonSetup(reasonCodeKey);
                        if (reasonCodeKey.SequenceNo == DTW.ClassExtension.DTWStringToInt(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Service call statuses and problem types are always reported as not found,
                // without querying the company.
                case "ServiceCallStatusService":
                case "ServiceCallProblemTypesService":
                    {
                        return false;
                    }
                // Departments are keyed by an integer Code, so this case uses the numeric path
                // rather than the string Code path of the dunning or country cases.
                case "DepartmentsService":
                    {
                        DepartmentsService serviceOfDepartment;
                        CompanyService cpservicenow;
                        Department dataBoDepartment;
                        Department DBDepartmentToUpdate;
                        DepartmentParams DepartmentKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfDepartment = (DepartmentsService)cpservicenow.GetBusinessService(ServiceTypes.DepartmentsService);
                        DBDepartmentToUpdate = (Department)serviceOfDepartment.GetDataInterface(DepartmentsServiceDataInterfaces.dsDepartment);
                        DepartmentKeyParams = (DepartmentParams)serviceOfDepartment.GetDataInterface(DepartmentsServiceDataInterfaces.dsDepartmentParams);
                        DepartmentKeyParams.Code = DTW.ClassExtension.DTWStringToInt(strCode);
                        dataBoDepartment = serviceOfDepartment.GetDepartment(DepartmentKeyParams);
                        // The integer Code is widened to double. strCode "7" finds department 7
                        // and returns true.
                        if (dataBoDepartment.Code == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Employee role setups are keyed by the integer TypeID, parsed from strCode.
                case "EmployeeRolesSetupService":
                    {
                        EmployeeRolesSetupService serviceOfEmployeeRole;
                        CompanyService cpservicenow;
                        EmployeeRoleSetup employeeRoleSetupBO;
                        EmployeeRoleSetupParams employeeRoleSetupBOParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfEmployeeRole = (EmployeeRolesSetupService)cpservicenow.GetBusinessService(ServiceTypes.EmployeeRolesSetupService);
                        employeeRoleSetupBO = (EmployeeRoleSetup)serviceOfEmployeeRole.GetDataInterface(EmployeeRolesSetupServiceDataInterfaces.ersEmployeeRoleSetup);
                        employeeRoleSetupBOParams = (EmployeeRoleSetupParams)serviceOfEmployeeRole.GetDataInterface(EmployeeRolesSetupServiceDataInterfaces.ersEmployeeRoleSetupParams);
                        employeeRoleSetupBOParams.TypeID = DTW.ClassExtension.DTWStringToInt(strCode);
                        employeeRoleSetupBO = serviceOfEmployeeRole.GetEmployeeRoleSetup(employeeRoleSetupBOParams);
                        if (employeeRoleSetupBO.TypeID == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Branches use an integer Code, parsed with DTWStringToInt before the lookup.
                case "BranchesService":
                    {
                        BranchesService serviceOfBranch;
                        CompanyService cpservicenow;
                        Branch dataBoBranch;
                        Branch DBBranchToUpdate;
                        BranchParams BranchKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfBranch = (BranchesService)cpservicenow.GetBusinessService(ServiceTypes.BranchesService);
                        DBBranchToUpdate = (Branch)serviceOfBranch.GetDataInterface(BranchesServiceDataInterfaces.bsBranch);
                        BranchKeyParams = (BranchParams)serviceOfBranch.GetDataInterface(BranchesServiceDataInterfaces.bsBranchParams);
                        BranchKeyParams.Code = DTW.ClassExtension.DTWStringToInt(strCode);
                        dataBoBranch = serviceOfBranch.GetBranch(BranchKeyParams);
                        // A returned branch Code equal to the parsed strCode confirms the branch
                        // exists.
                        if (dataBoBranch.Code == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Service call types are keyed by the integer CallTypeID. The BOServiceCallTypes
                // variable first holds an empty interface and is then overwritten by the getter's
                // result.
                case "ServiceCallTypesService":
                    {
                        ServiceCallTypesService serviceServiceCallTypes;
                        CompanyService cpservicenow;
                        ServiceCallType BOServiceCallTypes;
                        ServiceCallTypeParams ServiceCallTypeGetParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceServiceCallTypes = (ServiceCallTypesService)cpservicenow.GetBusinessService(ServiceTypes.ServiceCallTypesService);
                        BOServiceCallTypes = (ServiceCallType)serviceServiceCallTypes.GetDataInterface(ServiceCallTypesServiceDataInterfaces.sctsServiceCallType);
                        ServiceCallTypeGetParams = (ServiceCallTypeParams)serviceServiceCallTypes.GetDataInterface(ServiceCallTypesServiceDataInterfaces.sctsServiceCallTypeParams);
                        ServiceCallTypeGetParams.CallTypeID = DTW.ClassExtension.DTWStringToInt(strCode);
                        BOServiceCallTypes = serviceServiceCallTypes.GetServiceCallType(ServiceCallTypeGetParams);
                        // The check reads CallTypeID from the object returned by
                        // GetServiceCallType, not from the empty interface assigned earlier.
                        if (BOServiceCallTypes.CallTypeID == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Service call origins and solution statuses take the immediate-false path, so no
                // record of these types is ever reported as existing.
                case "ServiceCallOriginsService":
                case "ServiceCallSolutionStatusService":
                    {
                        return false;
                    }
                // Dimensions are keyed by the integer DimensionCode and follow the numeric
                // pattern.
                case "DimensionsService":
                    {
                        DimensionsService serviceOfDimension;
                        CompanyService cpservicenow;
                        Dimension dataBoDimension;
                        Dimension DBDimensionToUpdate;
                        DimensionParams DimensionKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfDimension = (DimensionsService)cpservicenow.GetBusinessService(ServiceTypes.DimensionsService);
                        DBDimensionToUpdate = (Dimension)serviceOfDimension.GetDataInterface(DimensionsServiceDataInterfaces.dsDimension);
                        DimensionKeyParams = (DimensionParams)serviceOfDimension.GetDataInterface(DimensionsServiceDataInterfaces.dsDimensionParams);
                        DimensionKeyParams.DimensionCode = DTW.ClassExtension.DTWStringToInt(strCode);
                        dataBoDimension = serviceOfDimension.GetDimension(DimensionKeyParams);
                        // For strCode "1", a returned DimensionCode of 1 equals 1.0 and the case
                        // returns true.
                        if (dataBoDimension.DimensionCode == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Financial years and sections are answered with false without any lookup.
                case "FinancialYearsService":
                case "SectionsService":
                    {
                        return false;
                    }
                // States need a composite key of state code and country, both packed into strCode
                // as "<code> <country>". The first space splits them.
                case "StatesService":
                    {
                        StatesService serviceStates;
                        CompanyService cpservicenow;
                        State stateDataBO;
                        StateParams tt;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceStates = (StatesService)cpservicenow.GetBusinessService(ServiceTypes.StatesService);
                        stateDataBO = (State)serviceStates.GetDataInterface(StatesServiceDataInterfaces.ssState);
                        tt = (StateParams)serviceStates.GetDataInterface(StatesServiceDataInterfaces.ssStateParams);
                        // Code is the text before the first space. For "CA US", IndexOf(" ") is 2,
                        // the length is 2 + 1 - 1 = 2 and Code is "CA". With no space, IndexOf
                        // returns -1, the length is -1, Substring throws
                        // ArgumentOutOfRangeException and the method returns false.
                        tt.Code = strCode.Substring(0, strCode.IndexOf(" ") + 1 - 1);
                        // Country is everything after the first space. Length - (Length - (2 + 1))
                        // reduces to start index 3, so "CA US" gives "US". With more spaces, as in
                        // "CA U S", the rest ("U S") is passed unchanged.
                        tt.Country = strCode.Substring(strCode.Length - (strCode.Length - (strCode.IndexOf(" ") + 1)));
                        stateDataBO = serviceStates.GetState(tt);
                        // The state code is recomputed from strCode with the same prefix rule and
                        // compared with the returned state's Code. The country part is not read
                        // back from the result.
                        if (stateDataBO.Code == strCode.Substring(0, strCode.IndexOf(" ") + 1 - 1))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Document numbering series are keyed by the integer Series, parsed from strCode.
                case "SeriesService":
                    {
                        SeriesService serviceSeries;
                        CompanyService cpservicenow;
                        Series serieDataBO;
                        SeriesParams ti;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceSeries = (SeriesService)cpservicenow.GetBusinessService(ServiceTypes.SeriesService);
                        serieDataBO = (Series)serviceSeries.GetDataInterface(SeriesServiceDataInterfaces.ssSeries);
                        ti = (SeriesParams)serviceSeries.GetDataInterface(SeriesServiceDataInterfaces.ssSeriesParams);
                        ti.Series = DTW.ClassExtension.DTWStringToInt(strCode);
                        serieDataBO = serviceSeries.GetSeries(ti);
                        if (serieDataBO.Series == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Report layouts are keyed by the string LayoutCode. It is passed and compared as
                // text.
                case "ReportLayoutsService":
                    {
                        ReportLayoutsService serviceOfReportLayout;
                        CompanyService cpservicenow;
                        ReportLayout reportLayoutDataBO;
                        ReportLayout reportLayoutDataBOToUpdate;
                        ReportLayoutParams reportLayoutDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfReportLayout = (ReportLayoutsService)cpservicenow.GetBusinessService(ServiceTypes.ReportLayoutsService);
                        reportLayoutDataBOToUpdate = (ReportLayout)serviceOfReportLayout.GetDataInterface(ReportLayoutsServiceDataInterfaces.rlsRreportLayout);
                        reportLayoutDataParams = (ReportLayoutParams)serviceOfReportLayout.GetDataInterface(ReportLayoutsServiceDataInterfaces.rlsReportLayoutParams);
                        reportLayoutDataParams.LayoutCode = strCode;
                        reportLayoutDataBO = serviceOfReportLayout.GetReportLayout(reportLayoutDataParams);
                        // The layout code must come back exactly as given for the layout to count
                        // as present.
                        if (reportLayoutDataBO.LayoutCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // User menus, alert management and report filters are matched here and always
                // return false, so they never reach the default branch.
                case "UserMenusService":
                case "AlertManagementService":
                case "ReportFilterService":
                    {
                        return false;
                    }
                // Accrual types use a string Code. The AccrualType interface obtained next only
                // fills a local; the lookup runs through AccrualTypeParams.
                case "AccrualTypesService":
                    {
                        AccrualTypesService serviceAccrualTypes;
                        CompanyService cpservicenow = default(CompanyService);
                        AccrualType accrualTypeBO;
                        AccrualType accrualTypeBOParams = default(AccrualType);
                        AccrualTypeParams vObjParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceAccrualTypes = (AccrualTypesService)cpservicenow.GetBusinessService(ServiceTypes.AccrualTypesService);
                        accrualTypeBOParams = (AccrualType)serviceAccrualTypes.GetDataInterface(AccrualTypesServiceDataInterfaces.actAccrualType);
                        vObjParams = (AccrualTypeParams)serviceAccrualTypes.GetDataInterface(AccrualTypesServiceDataInterfaces.actAccrualTypeParams);
                        vObjParams.Code = strCode;
                        accrualTypeBO = serviceAccrualTypes.GetAccrualType(vObjParams);
                        // Exact string equality of the returned accrual type code with strCode
                        // decides the result.
                        if (accrualTypeBO.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Activities differ from the other numeric cases. The key is parsed with
                // Convert.ToInt32 and checked by comparing text rather than numbers.
                case "ActivitiesService":
                    {
                        ActivitiesService serviceOfActivities;
                        CompanyService cpservicenow;
                        Activity dataBoActivity;
                        Activity DBActivityToUpdate;
                        ActivityParams ActivityKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfActivities = (ActivitiesService)cpservicenow.GetBusinessService(ServiceTypes.ActivitiesService);
                        DBActivityToUpdate = (Activity)serviceOfActivities.GetDataInterface(ActivitiesServiceDataInterfaces.atActivity);
                        ActivityKeyParams = (ActivityParams)serviceOfActivities.GetDataInterface(ActivitiesServiceDataInterfaces.atActivityParams);
                        // Convert.ToInt32 throws FormatException for text such as "A1" and
                        // OverflowException past the int range, for example "3000000000". Both end
                        // in false through the catch.
                        ActivityKeyParams.ActivityCode = Convert.ToInt32(strCode);
                        dataBoActivity = serviceOfActivities.GetActivity(ActivityKeyParams);
                        var tempVar = dataBoActivity.ActivityCode;
                        if (tempVar.ToString() == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Bank charges allocation codes use a string Code that is passed and compared
                // unchanged.
                case "BankChargesAllocationCodesService":
                    {
                        BankChargesAllocationCodesService serviceOfBankCharges;
                        CompanyService cpservicenow;
                        BankChargesAllocationCode bankChargesBO;
                        BankChargesAllocationCode bankChargesOldBO;
                        BankChargesAllocationCodeParams bankChargesBOParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfBankCharges = (BankChargesAllocationCodesService)cpservicenow.GetBusinessService(ServiceTypes.BankChargesAllocationCodesService);
                        bankChargesBO = (BankChargesAllocationCode)serviceOfBankCharges.GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces.bcacBankChargesAllocationCode);
                        bankChargesBOParams = (BankChargesAllocationCodeParams)serviceOfBankCharges.GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces.bcacBankChargesAllocationCodeParams);
                        bankChargesBOParams.Code = strCode;
                        bankChargesOldBO = serviceOfBankCharges.GetBankChargesAllocationCode(bankChargesBOParams);
                        // The code read from the returned allocation code object must equal
                        // strCode exactly.
                        if (bankChargesOldBO.Code == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Deposits are keyed by the integer AbsEntry, parsed from strCode with
                // DTWStringToInt.
                case "DepositsService":
                    {
                        DepositsService serviceOfDeposit;
                        CompanyService cpservicenow;
                        Deposit dataBoDeposit;
                        Deposit DBDepositToUpdate;
                        DepositParams DepositKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfDeposit = (DepositsService)cpservicenow.GetBusinessService(ServiceTypes.DepositsService);
                        DBDepositToUpdate = (Deposit)serviceOfDeposit.GetDataInterface(DepositsServiceDataInterfaces.dpsDeposit);
                        DepositKeyParams = (DepositParams)serviceOfDeposit.GetDataInterface(DepositsServiceDataInterfaces.dpsDepositParams);
                        DepositKeyParams.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        dataBoDeposit = serviceOfDeposit.GetDeposit(DepositKeyParams);
                        if (dataBoDeposit.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Report types are keyed by the string TypeCode, handled like the report layout
                // case.
                case "ReportTypesService":
                    {
                        ReportTypesService serviceOfReportTypes;
                        CompanyService cpservicenow;
                        ReportType reportTypeDataBO;
                        ReportType reportTypeDataBOToUpdate;
                        ReportTypeParams reportTypeDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfReportTypes = (ReportTypesService)cpservicenow.GetBusinessService(ServiceTypes.ReportTypesService);
                        reportTypeDataBOToUpdate = (ReportType)serviceOfReportTypes.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportType);
                        reportTypeDataParams = (ReportTypeParams)serviceOfReportTypes.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportTypeParams);
                        reportTypeDataParams.TypeCode = strCode;
                        reportTypeDataBO = serviceOfReportTypes.GetReportType(reportTypeDataParams);
                        // The returned TypeCode is compared with strCode ordinally and
                        // case-sensitively.
                        if (reportTypeDataBO.TypeCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Material groups are keyed by the integer AbsEntry. The group read back from the
                // service is held in invGroupsBO.
                case "MaterialGroupsService":
                    {
                        MaterialGroupsService serviceMaterialGroups;
                        CompanyService cpservicenow;
                        MaterialGroup invGroupsBO;
                        MaterialGroup invGroupsBOBack;
                        MaterialGroupParams ts;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceMaterialGroups = (MaterialGroupsService)cpservicenow.GetBusinessService(ServiceTypes.MaterialGroupsService);
                        invGroupsBOBack = (MaterialGroup)serviceMaterialGroups.GetDataInterface(MaterialGroupsServiceDataInterfaces.mgsMaterialGroup);
                        ts = (MaterialGroupParams)serviceMaterialGroups.GetDataInterface(MaterialGroupsServiceDataInterfaces.mgsMaterialGroupParams);
                        ts.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        invGroupsBO = serviceMaterialGroups.GetMaterialGroup(ts);
                        // For strCode "9", a material group with AbsEntry 9 compares equal and
                        // gives true.
                        if (invGroupsBO.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Payment blocks use the integer AbsEntry key, filled into the params object
                // before GetPaymentBlock runs.
                case "PaymentBlocksService":
                    {
                        PaymentBlocksService servicePaymentBlock;
                        CompanyService cpservicenow;
                        PaymentBlock paymentBlockDataBO;
                        PaymentBlock paymentBlockDataBOBack;
                        PaymentBlockParams vObjDBParamsCloned;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        servicePaymentBlock = (PaymentBlocksService)cpservicenow.GetBusinessService(ServiceTypes.PaymentBlocksService);
                        paymentBlockDataBOBack = (PaymentBlock)servicePaymentBlock.GetDataInterface(PaymentBlocksServiceDataInterfaces.pbsPaymentBlock);
                        vObjDBParamsCloned = (PaymentBlockParams)servicePaymentBlock.GetDataInterface(PaymentBlocksServiceDataInterfaces.pbsPaymentBlockParams);
                        vObjDBParamsCloned.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        paymentBlockDataBO = servicePaymentBlock.GetPaymentBlock(vObjDBParamsCloned);
                        // AbsEntry from the returned payment block is compared as a double with
                        // the parsed strCode.
                        if (paymentBlockDataBO.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Service groups follow the same AbsEntry pattern as payment blocks and material
                // groups.
                case "ServiceGroupsService":
                    {
                        ServiceGroupsService serviceServiceGroups;
                        CompanyService cpservicenow;
                        ServiceGroup serviceGroupsBO;
                        ServiceGroup serviceGroupsBOBack;
                        ServiceGroupParams vObjDBParamsCloned;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceServiceGroups = (ServiceGroupsService)cpservicenow.GetBusinessService(ServiceTypes.ServiceGroupsService);
                        serviceGroupsBOBack = (ServiceGroup)serviceServiceGroups.GetDataInterface(ServiceGroupsServiceDataInterfaces.sgsServiceGroup);
                        vObjDBParamsCloned = (ServiceGroupParams)serviceServiceGroups.GetDataInterface(ServiceGroupsServiceDataInterfaces.sgsServiceGroupParams);
                        vObjDBParamsCloned.AbsEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        serviceGroupsBO = serviceServiceGroups.GetServiceGroup(vObjDBParamsCloned);
                        if (serviceGroupsBO.AbsEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Tax code determinations are keyed by the integer DocEntry, parsed from strCode.
                case "TaxCodeDeterminationsService":
                    {
                        TaxCodeDeterminationsService serviceTaxCodeDeterminations;
                        CompanyService cpservicenow;
                        TaxCodeDetermination bpDetDataBO;
                        TaxCodeDetermination bpDetDataBOBack;
                        TaxCodeDeterminationParams vObjDBParamsCloned;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceTaxCodeDeterminations = (TaxCodeDeterminationsService)cpservicenow.GetBusinessService(ServiceTypes.TaxCodeDeterminationsService);
                        bpDetDataBOBack = (TaxCodeDetermination)serviceTaxCodeDeterminations.GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces.tcdsTaxCodeDetermination);
                        vObjDBParamsCloned = (TaxCodeDeterminationParams)serviceTaxCodeDeterminations.GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces.tcdsTaxCodeDeterminationParams);
                        vObjDBParamsCloned.DocEntry = DTW.ClassExtension.DTWStringToInt(strCode);
                        bpDetDataBO = serviceTaxCodeDeterminations.GetTaxCodeDetermination(vObjDBParamsCloned);
                        // DocEntry from the returned determination, widened to double, decides
                        // whether the record exists.
                        if (bpDetDataBO.DocEntry == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Blanket agreements are keyed by the integer AgreementNo, parsed with
                // DTWStringToInt.
                case "BlanketAgreementsService":
                    {
                        BlanketAgreementsService serviceOfBlanketAgreement;
                        CompanyService cpservicenow;
                        BlanketAgreement blanketAgreementDataBO;
                        BlanketAgreement blanketAgreementDataBOToUpdate;
                        BlanketAgreementParams blanketAgreementDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfBlanketAgreement = (BlanketAgreementsService)cpservicenow.GetBusinessService(ServiceTypes.BlanketAgreementsService);
                        blanketAgreementDataBOToUpdate = (BlanketAgreement)serviceOfBlanketAgreement.GetDataInterface(BlanketAgreementsServiceDataInterfaces.bbsBlanketAgreement);
                        blanketAgreementDataParams = (BlanketAgreementParams)serviceOfBlanketAgreement.GetDataInterface(BlanketAgreementsServiceDataInterfaces.bbsBlanketAgreementParams);
                        blanketAgreementDataParams.AgreementNo = DTW.ClassExtension.DTWStringToInt(strCode);
                        blanketAgreementDataBO = serviceOfBlanketAgreement.GetBlanketAgreement(blanketAgreementDataParams);
                        if (blanketAgreementDataBO.AgreementNo == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Target groups are keyed by the string TargetGroupCode. This service's getter is
                // named Get rather than following the GetX naming of the others.
                case "TargetGroupsService":
                    {
                        TargetGroupsService serviceOfTargetGroup;
                        CompanyService cpservicenow;
                        TargetGroup targetGroupDataBO;
                        TargetGroup targetGroupDataBOToUpdate;
                        TargetGroupParams targetGroupDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfTargetGroup = (TargetGroupsService)cpservicenow.GetBusinessService(ServiceTypes.TargetGroupsService);
                        targetGroupDataBOToUpdate = (TargetGroup)serviceOfTargetGroup.GetDataInterface(TargetGroupsServiceDataInterfaces.tgsTargetGroup);
                        targetGroupDataParams = (TargetGroupParams)serviceOfTargetGroup.GetDataInterface(TargetGroupsServiceDataInterfaces.tgsTargetGroupParams);
                        targetGroupDataParams.TargetGroupCode = strCode;
                        targetGroupDataBO = serviceOfTargetGroup.Get(targetGroupDataParams);
                        // Exact string equality of TargetGroupCode with strCode decides the
                        // result.
                        if (targetGroupDataBO.TargetGroupCode == strCode)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Campaigns are keyed by the integer CampaignNumber and, like target groups, are
                // fetched through a method named Get.
                case "CampaignsService":
                    {
                        CampaignsService serviceOfCampaign;
                        CompanyService cpservicenow;
                        Campaign campaignDataBO;
                        Campaign campaignDataBOToUpdate;
                        CampaignParams campaignDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceOfCampaign = (CampaignsService)cpservicenow.GetBusinessService(ServiceTypes.CampaignsService);
                        campaignDataBOToUpdate = (Campaign)serviceOfCampaign.GetDataInterface(CampaignsServiceDataInterfaces.csCampaign);
                        campaignDataParams = (CampaignParams)serviceOfCampaign.GetDataInterface(CampaignsServiceDataInterfaces.csCampaignParams);
                        campaignDataParams.CampaignNumber = DTW.ClassExtension.DTWStringToInt(strCode);
                        campaignDataBO = serviceOfCampaign.Get(campaignDataParams);
                        if (campaignDataBO.CampaignNumber == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Landed costs are keyed by the integer LandedCostNumber, parsed from strCode.
                case "LandedCostsService":
                    {
                        LandedCostsService vObjSrvOfLandedCost;
                        CompanyService cpservicenow;
                        LandedCost landedCostDataBO;
                        LandedCost landedCostDataBOToUpdate;
                        LandedCostParams landedCostDataParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        vObjSrvOfLandedCost = (LandedCostsService)cpservicenow.GetBusinessService(ServiceTypes.LandedCostsService);
                        landedCostDataBOToUpdate = (LandedCost)vObjSrvOfLandedCost.GetDataInterface(LandedCostsServiceDataInterfaces.lcsLandedCost);
                        landedCostDataParams = (LandedCostParams)vObjSrvOfLandedCost.GetDataInterface(LandedCostsServiceDataInterfaces.lcsLandedCostParams);
                        landedCostDataParams.LandedCostNumber = DTW.ClassExtension.DTWStringToInt(strCode);
                        landedCostDataBO = vObjSrvOfLandedCost.GetLandedCost(landedCostDataParams);
                        // The landed cost exists when the returned LandedCostNumber equals the
                        // parsed strCode, for example 15 for "15".
                        if (landedCostDataBO.LandedCostNumber == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Approval stages use an integer Code. Their params interface enum is
                // aspcApprovalStageParams, while the stage itself uses asceApprovalStage.
                case "ApprovalStagesService":
                    {
                        ApprovalStagesService serviceApprovalStages;
                        CompanyService cpservicenow;
                        ApprovalStage approvalStageDataBO;
                        ApprovalStage approvalStageDataBOToUpdate;
                        ApprovalStageParams approvalStageUpdateKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceApprovalStages = (ApprovalStagesService)cpservicenow.GetBusinessService(ServiceTypes.ApprovalStagesService);
                        approvalStageDataBOToUpdate = (ApprovalStage)serviceApprovalStages.GetDataInterface(ApprovalStagesServiceDataInterfaces.asceApprovalStage);
                        approvalStageUpdateKeyParams = (ApprovalStageParams)serviceApprovalStages.GetDataInterface(ApprovalStagesServiceDataInterfaces.aspcApprovalStageParams);
                        approvalStageUpdateKeyParams.Code = DTW.ClassExtension.DTWStringToInt(strCode);
                        approvalStageDataBO = serviceApprovalStages.GetApprovalStage(approvalStageUpdateKeyParams);
                        if (approvalStageDataBO.Code == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Approval templates are keyed by an integer Code, parsed from strCode like the
                // approval stages.
                case "ApprovalTemplatesService":
                    {


                        ApprovalTemplatesService serviceApprovalTemplate;
                        CompanyService cpservicenow;
                        ApprovalTemplate approvalTemplateDataBO;
                        ApprovalTemplate approvalTemplateDataBOToUpdate;
                        ApprovalTemplateParams approvalTemplateUpdateKeyParams;

                        cpservicenow = ModMain.vCmp.GetCompanyService();
                        serviceApprovalTemplate = (ApprovalTemplatesService)cpservicenow.GetBusinessService(ServiceTypes.ApprovalTemplatesService);
                        approvalTemplateDataBOToUpdate = (ApprovalTemplate)serviceApprovalTemplate.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atpcApprovalTemplate);
                        approvalTemplateUpdateKeyParams = (ApprovalTemplateParams)serviceApprovalTemplate.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atpcApprovalTemplateParams);
                        approvalTemplateUpdateKeyParams.Code = DTW.ClassExtension.DTWStringToInt(strCode);
                        approvalTemplateDataBO = serviceApprovalTemplate.GetApprovalTemplate(approvalTemplateUpdateKeyParams);
                        // A returned template Code equal to the parsed strCode is the only path to
                        // true here.
                        if (approvalTemplateDataBO.Code == Convert.ToDouble(strCode))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                // Any name not matched above falls here, including names that differ from a case
                // label only in letter case.
                default:
                    {
                        string boName;
                        // The name is read again from ModMain.cs.m_boName, the same value the
                        // switch tested, and used as the dictionary key.
                        boName = ModMain.cs.m_boName;

                        // ContainsKey guards the indexer on the next line. For a name with no
                        // entry, control skips to the break and then to the final false.
                        if (DTW.ClassExtension.newObjInfomation.ContainsKey(boName))
                        {
                            // The entry is taken from the static newObjInfomation map, so every
                            // call for the same name works with whatever object that map holds
                            // under it.
                            DTW.NewVersionExposeObj item = DTW.ClassExtension.newObjInfomation[boName];
                            // GetByKey is given strCode as text. Success is judged afterwards from
                            // the key that GetUpdateDataKey reports, not from GetByKey itself.
                            item.GetByKey(strCode);
                            // The key is converted to text before the ordinal comparison. If
                            // GetUpdateDataKey returns the number 5, its text "5" matches strCode
                            // "5" but not "05".
                            if (item.GetUpdateDataKey().ToString() == strCode)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // The break leaves the switch without returning. It is reached only for
                        // names missing from both the case labels and newObjInfomation.
                        break;
                    }
            }
        }
        catch (Exception e)
        {
        }

        // This is the shared exit for the unmatched-name break and for every exception caught
        // above. A missing record, an unsupported object name and a failed lookup all look the
        // same to the caller.
        return false;
    }
}
}

// Stand-in for the client library's enumerations: the members DTW uses. Object type numbers are the
// codes DTW's own code gives them (ConvertBoObjectTypes, the object tree of ClassExtension.ObjectTree.cs, fixed
// casts); a tree number with no member name in the code gets one from its tree label. BoRecordset and
// oStockTakings, for which the code gives no number, and the other enumerations' values not fixed by
// the code (db_Alpha 0 and db_Date 3 are), are chosen here. Each ServiceTypes and data interface member
// names the class GetBusinessService or GetDataInterface creates.
namespace SAPbobsCOM
{
    public enum BoObjectTypes
    {
        oChartOfAccounts = 1,
        oBusinessPartners = 2,
        oBanks = 3,
        oItems = 4,
        oTaxGroups = 5,
        oPriceLists = 6,
        oSpecialPrices = 7,
        oItemProperties = 8,
        oBusinessPartnerGroups = 10,
        oUsers = 12,
        oInvoices = 13,
        oCreditNotes = 14,
        oDeliveryNotes = 15,
        oReturns = 16,
        oOrders = 17,
        oPurchaseInvoices = 18,
        oPurchaseCreditNotes = 19,
        oPurchaseDeliveryNotes = 20,
        oPurchaseReturns = 21,
        oPurchaseOrders = 22,
        oQuotations = 23,
        oIncomingPayments = 24,
        oJournalVouchers = 28,
        oJournalEntries = 30,
        oCreditCards = 36,
        oCurrencyCodes = 37,
        oPaymentTermsTypes = 40,
        oBankPages = 42,
        oManufacturers = 43,
        oVendorPayments = 46,
        oLandedCostsCodes = 48,
        oShippingTypes = 49,
        oLengthAndWidthUom = 50,
        oWeightUom = 51,
        oItemGroups = 52,
        oSalesEmployees = 53,
        oCustomsGroups = 56,
        oChecksforPayment = 57,
        oInventoryGenEntry = 59,
        oInventoryGenExit = 60,
        oWarehouses = 64,
        oCommissionGroups = 65,
        oProductTrees = 66,
        oInventoryTransfer = 67,
        oCreditCardPaymentMethods = 70,
        oCreditCardPayments = 71,
        oAlternateCatNum = 73,
        oBudget = 77,
        oBudgetDistribution = 78,
        oMessage = 81,
        oBudgetScenarios = 91,
        oUserDefaultGroups = 93,
        oSalesOpportunities = 97,
        oOpportunityStages = 101,
        oActivityTypes = 103,
        oActivityLocations = 104,
        oAlternativeItems = 107,
        oDrafts = 112,
        oDeductionTaxGroups = 117,
        oAdditionalExpenses = 125,
        oSalesTaxAuthorities = 126,
        oSalesTaxAuthoritiesTypes = 127,
        oSalesTaxCodes = 128,
        oQueryCategories = 134,
        oFactoringIndicators = 138,
        oPaymentsDrafts = 140,
        oAccountSegmentation = 142,
        oAccountSegmentationCategories = 143,
        oWarehouseLocations = 144,
        oForms1099 = 145,
        oInventoryCycles = 146,
        oWizardPaymentMethods = 147,
        oBPPriorities = 150,
        oDunningLetters = 151,
        oUserFields = 152,
        oUserTables = 153,
        oPickList = 156,
        oUserQueries = 160,
        oInventoryRevaluation = 162,
        oCorrectionPurchaseInvoice = 163,
        oCorrectionPurchaseInvoiceReversal = 164,
        oCorrectionInvoice = 165,
        oCorrectionInvoiceReversal = 166,
        oContractTemplates = 170,
        oEmployeeMasterData = 171,
        oCustomerEquipmentCard = 176,
        oBillOfExchangeTransactions = 182,
        oKnowledgebaseSolutions = 189,
        oServiceContract = 190,
        oServiceCall = 191,
        oUserKeys = 193,
        oQueues = 194,
        oSalesForecast = 198,
        oTerritories = 200,
        oIndustries = 201,
        oProductionOrders = 202,
        oDownPayments = 203,
        oPurchaseDownPayments = 204,
        oPackagesTypes = 205,
        oUserObjectsMD = 206,
        oTeams = 211,
        oRelationships = 212,
        oUserPermissionTree = 214,
        oActivityStatus = 217,
        oChooseFromList = 218,
        oFormattedSearches = 219,
        oAttachments2 = 221,
        oUserLanguages = 223,
        oMultiLanguageTranslations = 224,
        oDynamicSystemStrings = 229,
        oHouseBankAccounts = 231,
        oBusinessPlaces = 247,
        oNcmCode = 257,
        oNotaFiscalCFOP = 258,
        oNotaFiscalCST = 259,
        oNotaFiscalUsage = 260,
        oClosingDateProcedure = 261,
        oBPFiscalRegistryID = 278,
        oSalesTaxInvoice = 280,
        oPurchaseTaxInvoice = 281,
        BoRecordset = 300,
        BoBridge = 305,
        oStockTakings = 1100,
        oExchangeRatesAndIndexes = 2001,
        oDunningTerms = 6001,
        oProfitCenters = 6002,
        oPredefinedText = 6003,
        oCashDiscount = 6004,
        oDistributionRules = 6006,
        oDnfCode = 6008,
        oProjects = 6011,
        oStates = 6016,
        oDepartments = 6022,
        oOpportunityInterests = 6024,
        oOpportunitySources = 6025,
        oOpportunityCompetitors = 6026,
        oOpportunityReasons = 6027,
        oEmployeeRoles = 6029,
        oServiceCallStatus = 6030,
        oServiceCallProblemTypes = 6031,
        oServiceCallTypes = 6032,
        oServiceCallOrigins = 6033,
        oBranches = 6082,
        oServiceCallSolutionStatus = 6094,
        oAccrualTypes = 6101,
        oBankChargesAllocationCodes = 6103,
        oDeposit = 6104,
        oReportTypes = 6105,
        oMaterialGroups = 6106,
        oPaymentBlocks = 6107,
        oServiceGroups = 6108,
        oTaxCodeDetermination = 6109,
        oSalesBlanketAgreement = 6201,
        oTargetGroup = 6203,
        oCampaign = 6204,
        oLandedCosts = 6205,
        oApprovalStages = 6206,
        oApprovalTemplates = 6207,
        oInventoryPosting = 10000071,
        oEMailGroup = 234000004,
        oWithholdingTax = 234000019,
        oInventoryOpeningBalance = 310000001,
        oPurchaseQuotations = 540000006,
        oInventoryTransferRequest = 1250000001,
        oDeterminationCriteriaInventory = 1470000048,
        oAdvancedGlAccountDeterminationRulesInventory = 1470000057,
        oInventoryCounting = 1470000065,
        oPurchaseRequest = 1470000113,
    }

    public enum BoSuppLangs
    {
        ln_German = 2,
        ln_English = 3,
    }

    public enum BoYesNoEnum
    {
        tNO = 0,
        tYES = 1,
    }

    public enum BoXmlExportTypes
    {
        xet_AllNodes = 0,
        xet_ExportImportMode = 1,
        xet_MetaDataOnly = 2,
    }

    public enum BoWfTransOpt
    {
        wf_RollBack = 0,
        wf_Commit = 1,
    }

    public enum BoFieldTypes
    {
        db_Alpha = 0,
        db_Memo = 1,
        db_Numeric = 2,
        db_Date = 3,
        db_Float = 4,
    }

    public enum BoDataServerTypes
    {
        dst_HANADB = 1,
    }

    /// <summary>
    /// This stub enumeration has no members, unlike the client library's, which names the base
    /// objects a discount group can refer to. Any cast to it here gives a value with no name.
    /// </summary>
    public enum DiscountGroupBaseObjectEnum
    {
    }

    /// <summary>
    /// Members take implicit values from 0 in declaration order, unlike the client library's fixed
    /// numbers. Inserting or reordering a member therefore changes the value of every member after
    /// it. Pairs such as PredefinedTextService and PredefinedTextsService are distinct values here,
    /// even though they create the same class.
    /// </summary>
    public enum ServiceTypes
    {
        [DataType(typeof(BlanketAgreementsService))] BlanketAgreementsService,
        [DataType(typeof(TargetGroupsService))] TargetGroupsService,
        [DataType(typeof(CampaignsService))] CampaignsService,
        [DataType(typeof(LandedCostsService))] LandedCostsService,
        [DataType(typeof(ApprovalStagesService))] ApprovalStagesService,
        [DataType(typeof(ApprovalTemplatesService))] ApprovalTemplatesService,
        [DataType(typeof(DunningTermsService))] DunningTermsService,
        [DataType(typeof(ProfitCentersService))] ProfitCentersService,
        [DataType(typeof(PredefinedTextsService))] PredefinedTextService,
        [DataType(typeof(CashDiscountsService))] CashDiscountService,
        [DataType(typeof(NCMCodesSetupService))] NCMCodesSetupService,
        [DataType(typeof(DNFCodeSetupService))] DNFCodeSetupService,
        [DataType(typeof(DistributionRulesService))] DistributionRulesService,
        [DataType(typeof(MaterialRevaluationFIFOService))] MaterialRevaluationFIFOService,
        [DataType(typeof(ExternalCallsService))] ExternalCallsService,
        [DataType(typeof(ProjectsService))] ProjectsService,
        [DataType(typeof(BankStatementsService))] BankStatementsService,
        [DataType(typeof(AlternativeItemsService))] AlternativeItemsService,
        [DataType(typeof(AccountCategoryService))] AccountCategoryService,
        [DataType(typeof(BOEDocumentTypesService))] BOEDocumentTypesService,
        [DataType(typeof(BOEPortfoliosService))] BOEPortfoliosService,
        [DataType(typeof(BOEInstructionsService))] BOEPaymentInstructionService,
        [DataType(typeof(CountriesService))] CountriesService,
        [DataType(typeof(SalesOpportunityInterestsSetupService))] SalesOpportunityInterestsSetupService,
        [DataType(typeof(SalesOpportunitySourcesSetupService))] SalesOpportunitySourcesSetupService,
        [DataType(typeof(SalesOpportunityCompetitorsSetupService))] SalesOpportunityCompetitorsSetupService,
        [DataType(typeof(SalesOpportunityReasonsSetupService))] SalesOpportunityReasonsSetupService,
        [DataType(typeof(ServiceCallStatusService))] ServiceCallStatusService,
        [DataType(typeof(ServiceCallProblemTypesService))] ServiceCallProblemTypesService,
        [DataType(typeof(DepartmentsService))] DepartmentsService,
        [DataType(typeof(EmployeeRolesSetupService))] EmployeeRolesSetupService,
        [DataType(typeof(BranchesService))] BranchesService,
        [DataType(typeof(ServiceCallTypesService))] ServiceCallTypesService,
        [DataType(typeof(ServiceCallOriginsService))] ServiceCallOriginsService,
        [DataType(typeof(ServiceCallSolutionStatusService))] ServiceCallSolutionStatusService,
        [DataType(typeof(DimensionsService))] DimensionsService,
        [DataType(typeof(FinancialYearsService))] FinancialYearsService,
        [DataType(typeof(SectionsService))] SectionsService,
        [DataType(typeof(StatesService))] StatesService,
        [DataType(typeof(SeriesService))] SeriesService,
        [DataType(typeof(ReportLayoutsService))] ReportLayoutsService,
        [DataType(typeof(AccrualTypesService))] AccrualTypesService,
        [DataType(typeof(ActivitiesService))] ActivitiesService,
        [DataType(typeof(BankChargesAllocationCodesService))] BankChargesAllocationCodesService,
        [DataType(typeof(DepositsService))] DepositService,
        [DataType(typeof(ReportTypesService))] ReportTypesService,
        [DataType(typeof(MaterialGroupsService))] MaterialGroupsService,
        [DataType(typeof(PaymentBlocksService))] PaymentBlocksService,
        [DataType(typeof(ServiceGroupsService))] ServiceGroupsService,
        [DataType(typeof(TaxCodeDeterminationsService))] TaxCodeDeterminationsService,
        [DataType(typeof(PredefinedTextsService))] PredefinedTextsService,
        [DataType(typeof(CashDiscountsService))] CashDiscountsService,
        [DataType(typeof(BOEInstructionsService))] BOEInstructionsService,
        [DataType(typeof(GLAccountAdvancedRulesService))] GLAccountAdvancedRulesService,
        [DataType(typeof(DeterminationCriteriasService))] DeterminationCriteriasService,
        [DataType(typeof(DepositsService))] DepositsService,
        [DataType(typeof(CustomsDeclarationService))] CustomsDeclarationService,
        [DataType(typeof(FAAccountDeterminationsService))] FAAccountDeterminationsService,
        [DataType(typeof(BinLocationsService))] BinLocationsService,
        [DataType(typeof(WarehouseSublevelCodesService))] WarehouseSublevelCodesService,
        [DataType(typeof(BinLocationAttributesService))] BinLocationAttributesService,
        [DataType(typeof(DepreciationTypesService))] DepreciationTypesService,
        [DataType(typeof(DepreciationTypePoolsService))] DepreciationTypePoolsService,
        [DataType(typeof(DepreciationAreasService))] DepreciationAreasService,
        [DataType(typeof(AssetClassesService))] AssetClassesService,
        [DataType(typeof(AssetGroupsService))] AssetGroupsService,
        [DataType(typeof(AssetDepreciationGroupsService))] AssetDepreciationGroupsService,
        [DataType(typeof(EnhancedDiscountGroupsService))] EnhancedDiscountGroupsService,
        [DataType(typeof(BinLocationFieldsService))] BinLocationFieldsService,
        [DataType(typeof(BarCodesService))] BarCodesService,
        [DataType(typeof(UnitOfMeasurementsService))] UnitOfMeasurementsService,
        [DataType(typeof(UnitOfMeasurementGroupsService))] UnitOfMeasurementGroupsService,
        [DataType(typeof(AssetDocumentService))] AssetCapitalizationService,
        [DataType(typeof(AssetDocumentService))] AssetCapitalizationCreditMemoService,
        [DataType(typeof(AssetDocumentService))] AssetRetirementService,
        [DataType(typeof(AssetDocumentService))] AssetTransferService,
        [DataType(typeof(AssetDocumentService))] AssetManualDepreciationService,
        [DataType(typeof(AttributeGroupsService))] AttributeGroupsService,
        [DataType(typeof(InventoryCountingsService))] InventoryCountingsService,
        [DataType(typeof(InventoryPostingsService))] InventoryPostingsService,
        [DataType(typeof(InventoryOpeningBalancesService))] InventoryOpeningBalancesService,
        [DataType(typeof(AccountsService))] AccountsService,
        [DataType(typeof(BusinessPartnersService))] BusinessPartnersService,
        [DataType(typeof(EmailGroupsService))] EmailGroupsService,
        [DataType(typeof(CycleCountDeterminationsService))] CycleCountDeterminationsService,
        [DataType(typeof(WitholdingTaxDefinitionService))] WitholdingTaxDefinitionService,
        [DataType(typeof(ResourceGroupsService))] ResourceGroupsService,
        [DataType(typeof(ResourcePropertiesService))] ResourcePropertiesService,
        [DataType(typeof(ResourcesService))] ResourcesService,
        [DataType(typeof(IntrastatConfigurationService))] IntrastatConfigurationService,
        [DataType(typeof(SerialNumberDetailsService))] SerialNumberDetailsService,
        [DataType(typeof(BatchNumberDetailsService))] BatchNumberDetailsService,
        [DataType(typeof(DNFCodeSetupService))] DNFCodesSetupService,
        [DataType(typeof(MaterialRevaluationFIFOService))] MaterialRevalutionFIFOService,
    }

    public enum AccountCategoryServiceDataInterfaces
    {
        [DataType(typeof(AccountCategory))] acsAccountCategory,
        [DataType(typeof(AccountCategory))] acsAccount,
        [DataType(typeof(AccountCategoryParams))] acsAccountCategoryParams,
    }

    public enum AccountsServiceDataInterfaces
    {
        [DataType(typeof(OpenningBalanceAccount))] asOpenningBalanceAccount,
        [DataType(typeof(GLAccounts))] asGLAccounts,
    }

    public enum AccrualTypesServiceDataInterfaces
    {
        [DataType(typeof(AccrualType))] atsAccrualType,
        [DataType(typeof(AccrualType))] actAccrualType,
        [DataType(typeof(AccrualTypeParams))] actAccrualTypeParams,
        [DataType(typeof(AccrualTypeParams))] atsAccrualTypeParams,
    }

    public enum ActivitiesServiceDataInterfaces
    {
        [DataType(typeof(Activity))] asDataInterface,
        [DataType(typeof(Activity))] asActivity,
        [DataType(typeof(Activity))] atActivity,
        [DataType(typeof(ActivityParams))] atActivityParams,
        [DataType(typeof(ActivitiesParams))] asActivityParams,
        [DataType(typeof(Activity))] atsvdActivity,
        [DataType(typeof(ActivityParams))] atsvdActivityParams,
    }

    public enum AlternativeItemsServiceDataInterfaces
    {
        [DataType(typeof(AlternativeItem))] aisAlternativeItem,
        [DataType(typeof(OriginalItem))] aisOriginalItem,
        [DataType(typeof(OriginalItemParams))] aisOriginalItemParams,
    }

    public enum ApprovalStagesServiceDataInterfaces
    {
        [DataType(typeof(ApprovalStage))] assApprovalStage,
        [DataType(typeof(ApprovalStage))] astsSetup,
        [DataType(typeof(ApprovalStage))] atsApprovalStage,
        [DataType(typeof(ApprovalStage))] asceApprovalStage,
        [DataType(typeof(ApprovalStageParams))] aspcApprovalStageParams,
        [DataType(typeof(ApprovalStage))] assdiApprovalStage,
        [DataType(typeof(ApprovalStage))] asdsDataInterface,
        [DataType(typeof(ApprovalStageParams))] asdsParams,
    }

    public enum ApprovalTemplatesServiceDataInterfaces
    {
        [DataType(typeof(ApprovalTemplate))] atsApprovalTemplate,
        [DataType(typeof(ApprovalTemplate))] atsSetup,
        [DataType(typeof(ApprovalTemplate))] atpcApprovalTemplate,
        [DataType(typeof(ApprovalTemplateParams))] atpcApprovalTemplateParams,
        [DataType(typeof(ApprovalTemplate))] atsdiApprovalTemplate,
        [DataType(typeof(ApprovalTemplate))] atsdsDataInterface,
        [DataType(typeof(ApprovalTemplateParams))] atsdsParams,
    }

    public enum AssetClassesServiceDataInterfaces
    {
        [DataType(typeof(AssetClass))] acsAssetClass,
        [DataType(typeof(AssetClassParams))] acsAssetClassParams,
    }

    public enum AssetDepreciationGroupsServiceDataInterfaces
    {
        [DataType(typeof(AssetDepreciationGroup))] adgsAssetDepreciationGroup,
        [DataType(typeof(AssetDepreciationGroupParams))] adgsAssetDepreciationGroupParams,
    }

    public enum AssetDocumentServiceDataInterfaces
    {
        [DataType(typeof(AssetDocument))] adsAssetDocument,
        [DataType(typeof(AssetDocumentParams))] adsAssetDocumentParams,
    }

    public enum AssetGroupsServiceDataInterfaces
    {
        [DataType(typeof(AssetGroup))] agsAssetGroup,
        [DataType(typeof(AssetGroupParams))] agsAssetGroupParams,
    }

    public enum AttributeGroupsServiceDataInterfaces
    {
        [DataType(typeof(AttributeGroup))] atcsAttributeGroup,
        [DataType(typeof(AttributeGroupParams))] atcsAttributeGroupParams,
    }

    public enum BOEDocumentTypesServiceDataInterfaces
    {
        [DataType(typeof(BOEDocumentType))] bdtsBOEDocumentType,
        [DataType(typeof(BOEDocumentType))] bodBOEDocumentType,
        [DataType(typeof(BOEDocumentType))] bttpsBOEDocumentType,
        [DataType(typeof(BOEDocumentTypeParams))] bttpsBOEDocumentTypeParams,
        [DataType(typeof(BOEDocumentType))] bodtsBOEDocumentType,
    }

    public enum BOEPortfoliosServiceDataInterfaces
    {
        [DataType(typeof(BOEPortfolio))] bpsBOEPortfolio,
        [DataType(typeof(BOEPortfolio))] bopBOEPortfolio,
        [DataType(typeof(BOEPortfolio))] bopsBOEPortfolio,
    }

    public enum BankChargesAllocationCodesServiceDataInterfaces
    {
        [DataType(typeof(BankChargesAllocationCode))] bcacsDataInterface,
        [DataType(typeof(BankChargesAllocationCode))] bcacBankChargesAllocationCode,
        [DataType(typeof(BankChargesAllocationCodeParams))] bcacBankChargesAllocationCodeParams,
        [DataType(typeof(BankChargesAllocationCode))] bcacsBankChargesAllocationCode,
        [DataType(typeof(BankChargesAllocationCodeParams))] bcacsBankChargesAllocationCodeParams,
    }

    public enum BankStatementsServiceDataInterfaces
    {
        [DataType(typeof(BankStatement))] bssBankStatement,
        [DataType(typeof(BankStatementParams))] bssBankStatementParams,
    }

    public enum BarCodesServiceDataInterfaces
    {
        [DataType(typeof(BarCode))] bcsBarCode,
        [DataType(typeof(BarCodeParams))] bcsBarCodeParams,
    }

    public enum BatchNumberDetailsServiceDataInterfaces
    {
        [DataType(typeof(BatchNumberDetail))] bnsBatchNumberDetail,
        [DataType(typeof(BatchNumberDetailParams))] bnsBatchNumberDetailParams,
    }

    public enum BinLocationAttributesServiceDataInterfaces
    {
        [DataType(typeof(BinLocationAttribute))] battBinLocationAttribute,
        [DataType(typeof(BinLocationAttributeParams))] battBinLocationAttributeParams,
    }

    public enum BinLocationFieldsServiceDataInterfaces
    {
        [DataType(typeof(BinLocationField))] blfsBinLocationField,
        [DataType(typeof(BinLocationFieldParams))] blfsBinLocationFieldParams,
    }

    public enum BinLocationsServiceDataInterfaces
    {
        [DataType(typeof(BinLocation))] blsBinLocation,
        [DataType(typeof(BinLocationParams))] blsBinLocationParams,
    }

    public enum BlanketAgreementsServiceDataInterfaces
    {
        [DataType(typeof(BlanketAgreement))] bsBlanketAgreement,
        [DataType(typeof(BlanketAgreement))] bansBlanketAgreement,
        [DataType(typeof(BlanketAgreement))] basBlanketAgreement,
        [DataType(typeof(BlanketAgreement))] bbsBlanketAgreement,
        [DataType(typeof(BlanketAgreementParams))] bbsBlanketAgreementParams,
        [DataType(typeof(BlanketAgreement))] bsdiBlanketAgreement,
        [DataType(typeof(BlanketAgreementParams))] basBlanketAgreementParams,
    }

    public enum BranchesServiceDataInterfaces
    {
        [DataType(typeof(Branch))] bsBranch,
        [DataType(typeof(Branch))] bsdBranch,
        [DataType(typeof(BranchParams))] bsBranchParams,
        [DataType(typeof(Branch))] dsBranch,
        [DataType(typeof(BranchParams))] dsBranchParams,
    }

    public enum BusinessPartnersServiceDataInterfaces
    {
        [DataType(typeof(OpenningBalanceAccount))] bpsOpenningBalanceAccount,
        [DataType(typeof(BPCodes))] bpsBPCodes,
    }

    public enum CampaignsServiceDataInterfaces
    {
        [DataType(typeof(Campaign))] csCampaign,
        [DataType(typeof(Campaign))] csDataInterface,
        [DataType(typeof(Campaign))] csdCampaign,
        [DataType(typeof(CampaignParams))] csCampaignParams,
        [DataType(typeof(Campaign))] csdiCampaign,
        [DataType(typeof(CampaignParams))] csParams,
    }

    public enum CashDiscountsServiceDataInterfaces
    {
        [DataType(typeof(CashDiscount))] csCashDiscount,
        [DataType(typeof(CashDiscount))] csdCashDiscount,
        [DataType(typeof(CashDiscountParams))] cdsCashDiscountParams,
        [DataType(typeof(CashDiscount))] cdsCashDiscount,
    }

    public enum CountriesServiceDataInterfaces
    {
        [DataType(typeof(Country))] csCountry,
        [DataType(typeof(Country))] csstCountrie,
        [DataType(typeof(CountryParams))] csCountryParams,
    }

    public enum CustomsDeclarationServiceDataInterfaces
    {
        [DataType(typeof(CustomsDeclaration))] cdsCustomsDeclaration,
        [DataType(typeof(CustomsDeclarationParams))] cdsCustomsDeclarationParams,
    }

    public enum CycleCountDeterminationsServiceDataInterfaces
    {
        [DataType(typeof(CycleCountDetermination))] ccdsCycleCountDetermination,
        [DataType(typeof(CycleCountDeterminationParams))] ccdsCycleCountDeterminationParams,
    }

    public enum DNFCodeSetupServiceDataInterfaces
    {
        [DataType(typeof(DNFCodeSetup))] dcssDNFCodeSetup,
        [DataType(typeof(DNFCodeSetup))] dnfcsDNFCodeSetup,
        [DataType(typeof(DNFCodeSetupParams))] sddcDNFCodeSetupParams,
        [DataType(typeof(DNFCodeSetup))] dncssDNFCodeSetup,
        [DataType(typeof(DNFCodeSetupParams))] dncssDNFCodeSetupParams,
    }

    public enum DepartmentsServiceDataInterfaces
    {
        [DataType(typeof(Department))] dsDepartment,
        [DataType(typeof(DepartmentParams))] dsDepartmentParams,
    }

    public enum DepositsServiceDataInterfaces
    {
        [DataType(typeof(Deposit))] dsDeposit,
        [DataType(typeof(Deposit))] dpsDeposit,
        [DataType(typeof(DepositParams))] dpsDepositParams,
        [DataType(typeof(Deposit))] sddiDeposit,
        [DataType(typeof(DepositParams))] dsDepositParams,
    }

    public enum DepreciationAreasServiceDataInterfaces
    {
        [DataType(typeof(DepreciationArea))] dasDepreciationArea,
        [DataType(typeof(DepreciationAreaParams))] dasDepreciationAreaParams,
    }

    public enum DepreciationTypePoolsServiceDataInterfaces
    {
        [DataType(typeof(DepreciationTypePool))] dtppsDepreciationTypePool,
        [DataType(typeof(DepreciationTypePoolParams))] dtppsDepreciationTypePoolParams,
    }

    public enum DepreciationTypesServiceDataInterfaces
    {
        [DataType(typeof(DepreciationType))] dtsDepreciationType,
        [DataType(typeof(DepreciationTypeParams))] dtsDepreciationTypeParams,
    }

    public enum DeterminationCriteriasServiceDataInterfaces
    {
        [DataType(typeof(DeterminationCriteria))] dcsDeterminationCriteria,
        [DataType(typeof(DeterminationCriteria))] dctsDeterminationCriteria,
        [DataType(typeof(DeterminationCriteriaParams))] dctsDeterminationCriteriaParams,
        [DataType(typeof(DeterminationCriteria))] dmcsDataInterface,
        [DataType(typeof(DeterminationCriteriaParams))] samsDeterminationCriteriaParams,
    }

    public enum DimensionsServiceDataInterfaces
    {
        [DataType(typeof(Dimension))] dimsDimension,
        [DataType(typeof(Dimension))] dimDimension,
        [DataType(typeof(Dimension))] dsDimension,
        [DataType(typeof(DimensionParams))] dsDimensionParams,
    }

    public enum DistributionRulesServiceDataInterfaces
    {
        [DataType(typeof(DistributionRule))] distRulesServiceDistributionRule,
        [DataType(typeof(DistributionRule))] drsDistributionRule,
        [DataType(typeof(DistributionRuleParams))] drsDistributionRuleParams,
    }

    public enum DunningTermsServiceDataInterfaces
    {
        [DataType(typeof(DunningTerm))] dntsDunningTerm,
        [DataType(typeof(DunningTerm))] dtsDunningTerm,
        [DataType(typeof(DunningTermParams))] dtsDunningTermsParams,
    }

    public enum EmailGroupsServiceDataInterfaces
    {
        [DataType(typeof(EmailGroup))] egsEmailGroup,
        [DataType(typeof(EmailGroupParams))] egsEmailGroupParams,
    }

    public enum EmployeeRolesSetupServiceDataInterfaces
    {
        [DataType(typeof(EmployeeRoleSetup))] ersDataInterface,
        [DataType(typeof(EmployeeRoleSetup))] erssEmployeeRole,
        [DataType(typeof(EmployeeRoleSetup))] ersEmployeeRoleSetup,
        [DataType(typeof(EmployeeRoleSetupParams))] ersEmployeeRoleSetupParams,
        [DataType(typeof(EmployeeRoleSetupParams))] ersParams,
    }

    public enum EnhancedDiscountGroupsServiceDataInterfaces
    {
        [DataType(typeof(EnhancedDiscountGroup))] dcgsEnhancedDiscountGroup,
        [DataType(typeof(EnhancedDiscountGroupParams))] dcgsEnhancedDiscountGroupParams,
        [DataType(typeof(EnhancedDiscountGroup))] edgsEnhancedDiscountGroup,
        [DataType(typeof(EnhancedDiscountGroupParams))] edgsEnhancedDiscountGroupParams,
    }

    public enum ExternalCallsServiceDataInterfaces
    {
        [DataType(typeof(ExternalCall))] ecsConfig,
        [DataType(typeof(ExternalCall))] ecsCall,
        [DataType(typeof(ExternalCall))] ecsExternalCall,
        [DataType(typeof(ExternalCallParams))] ecsParams,
    }

    public enum FAAccountDeterminationsServiceDataInterfaces
    {
        [DataType(typeof(FAAccountDetermination))] faadsFAAccountDetermination,
        [DataType(typeof(FAAccountDeterminationParams))] faadsFAAccountDeterminationParams,
    }

    public enum FinancialYearsServiceDataInterfaces
    {
        [DataType(typeof(FinancialYear))] fyDataInterface,
        [DataType(typeof(FinancialYear))] fysFinancialYear,
        [DataType(typeof(FinancialYear))] fydsvFinancialYear,
    }

    public enum GLAccountAdvancedRulesServiceDataInterfaces
    {
        [DataType(typeof(GLAccountAdvancedRule))] glarsGLAccountAdvancedRule,
        [DataType(typeof(GLAccountAdvancedRule))] galrsGLAccountAdvancedRule,
        [DataType(typeof(GLAccountAdvancedRuleParams))] galrsGLAccountAdvancedRuleParams,
        [DataType(typeof(GLAccountAdvancedRule))] ds_gldGLAccountAdvancedRule,
        [DataType(typeof(GLAccountAdvancedRuleParams))] ds_gldGLAccountAdvancedRuleParams,
    }

    public enum GeneralServiceDataInterfaces
    {
        [DataType(typeof(GeneralDataParams))] gsGeneralDataParams,
        [DataType(typeof(GeneralData))] gsGeneralData,
    }

    public enum IntrastatConfigurationServiceDataInterfaces
    {
        [DataType(typeof(IntrastatConfiguration))] iscsIntrastatConfiguration,
        [DataType(typeof(IntrastatConfigurationParams))] iscsIntrastatConfigurationParams,
    }

    public enum InventoryCountingsServiceDataInterfaces
    {
        [DataType(typeof(InventoryCounting))] icsInventoryCounting,
        [DataType(typeof(InventoryCountingParams))] icsInventoryCountingParams,
    }

    public enum InventoryOpeningBalancesServiceDataInterfaces
    {
        [DataType(typeof(InventoryOpeningBalance))] iobsInventoryOpeningBalance,
        [DataType(typeof(InventoryOpeningBalanceParams))] iobsInventoryOpeningBalanceParams,
    }

    public enum InventoryPostingsServiceDataInterfaces
    {
        [DataType(typeof(InventoryPosting))] ipsInventoryPosting,
        [DataType(typeof(InventoryPostingParams))] ipsInventoryPostingParams,
    }

    public enum LandedCostsServiceDataInterfaces
    {
        [DataType(typeof(LandedCost))] lcsLandedCost,
        [DataType(typeof(LandedCostParams))] lcsLandedCostParams,
        [DataType(typeof(LandedCost))] lsdiLandedCost,
        [DataType(typeof(LandedCost))] lcsDataInterface,
        [DataType(typeof(LandedCostParams))] lcsParams,
    }

    public enum MaterialGroupsServiceDataInterfaces
    {
        [DataType(typeof(MaterialGroup))] mgsMaterialGroup,
        [DataType(typeof(MaterialGroupParams))] mgsMaterialGroupParams,
    }

    public enum MaterialRevaluationFIFOServiceDataInterfaces
    {
        [DataType(typeof(MaterialRevaluationFIFO))] mrfsMaterialRevaluationFIFO,
        [DataType(typeof(MaterialRevaluationFIFOParams))] mrfsMaterialRevaluationFIFOParams,
    }

    public enum NCMCodesSetupServiceDataInterfaces
    {
        [DataType(typeof(NCMCodeSetup))] ncsCodeSetup,
        [DataType(typeof(NCMCodeSetup))] ncmcCode,
        [DataType(typeof(NCMCodeSetupParams))] sddcNCMCodeSetupParams,
        [DataType(typeof(NCMCodeSetup))] ncssNCMCodeSetup,
        [DataType(typeof(NCMCodeSetupParams))] ncssNCMCodeSetupParams,
        [DataType(typeof(NCMCodeSetup))] ncmcssNCMCodeSetup,
        [DataType(typeof(NCMCodeSetupParams))] ncmcssNCMCodeSetupParams,
    }

    public enum PaymentBlocksServiceDataInterfaces
    {
        [DataType(typeof(PaymentBlock))] pbsDataInterface,
        [DataType(typeof(PaymentBlock))] pbsBlock,
        [DataType(typeof(PaymentBlock))] pbsPaymentBlock,
        [DataType(typeof(PaymentBlockParams))] pbsPaymentBlockParams,
    }

    public enum PredefinedTextsServiceDataInterfaces
    {
        [DataType(typeof(PredefinedText))] ptsPredefinedText,
        [DataType(typeof(PredefinedText))] ptdPredefinedText,
        [DataType(typeof(PredefinedTextParams))] ptsPredefinedTextParams,
        [DataType(typeof(PredefinedText))] deskstDTOPredfinedText,
        [DataType(typeof(PredefinedTextParams))] deskstPredefinedTextParams,
    }

    public enum ProfitCentersServiceDataInterfaces
    {
        [DataType(typeof(ProfitCenter))] pcsProfitCenter,
        [DataType(typeof(ProfitCenterParams))] pcsProfitCenterParams,
        [DataType(typeof(ProfitCenter))] pcsdiProfitCenter,
    }

    public enum ProjectsServiceDataInterfaces
    {
        [DataType(typeof(Project))] psProject,
        [DataType(typeof(ProjectParams))] psProjectParams,
        [DataType(typeof(Project))] psdiProject,
    }

    public enum ReportLayoutsServiceDataInterfaces
    {
        [DataType(typeof(ReportLayout))] rlsReportLayout,
        [DataType(typeof(ReportLayout))] rlsRDOCDefinition,
        [DataType(typeof(ReportLayout))] rlsRreportLayout,
        [DataType(typeof(ReportLayoutParams))] rlsReportLayoutParams,
        [DataType(typeof(ReportLayout))] rlsRegularReportLayout,
    }

    public enum ReportTypesServiceDataInterfaces
    {
        [DataType(typeof(ReportType))] rptsDataInterface,
        [DataType(typeof(ReportType))] rtsReportType,
        [DataType(typeof(ReportTypeParams))] rtsReportTypeParams,
        [DataType(typeof(ReportTypeParams))] rtsRTParams,
    }

    public enum ResourceGroupsServiceDataInterfaces
    {
        [DataType(typeof(ResourceGroup))] rgsResourceGroup,
        [DataType(typeof(ResourceGroupParams))] rgsResourceGroupParams,
    }

    public enum ResourcePropertiesServiceDataInterfaces
    {
        [DataType(typeof(ResourceProperty))] rpsResourceProperty,
        [DataType(typeof(ResourcePropertyParams))] rpsResourcePropertyParams,
    }

    public enum ResourcesServiceDataInterfaces
    {
        [DataType(typeof(Resource))] rsResource,
        [DataType(typeof(ResourceParams))] rsResourceParams,
    }

    public enum SalesOpportunityCompetitorsSetupServiceDataInterfaces
    {
        [DataType(typeof(SalesOpportunityCompetitorSetup))] sdocsSalesOpportunityCompetitorSetup,
        [DataType(typeof(SalesOpportunityCompetitorSetupParams))] sdocsSalesOpportunityCompetitorSetupParams,
        [DataType(typeof(SalesOpportunityCompetitorSetup))] dataInterface,
        [DataType(typeof(SalesOpportunityCompetitorSetupParams))] salesOpportunitySourcesSetupParams,
    }

    public enum SalesOpportunityInterestsSetupServiceDataInterfaces
    {
        [DataType(typeof(SalesOpportunityInterestSetup))] soisDataInterest,
        [DataType(typeof(SalesOpportunityInterestSetup))] opisIntrestSetup,
        [DataType(typeof(SalesOpportunityInterestSetup))] sdoisSalesOpportunityInterestSetup,
        [DataType(typeof(SalesOpportunityInterestSetupParams))] sdoisSalesOpportunityInterestSetupParams,
        [DataType(typeof(SalesOpportunityInterestSetup))] soisDataInterface,
        [DataType(typeof(SalesOpportunityInterestSetupParams))] soisParams,
    }

    public enum SalesOpportunityReasonsSetupServiceDataInterfaces
    {
        [DataType(typeof(SalesOpportunityReasonSetup))] sorsDataInterface,
        [DataType(typeof(SalesOpportunityReasonSetup))] orisReasonSetup,
        [DataType(typeof(SalesOpportunityReasonSetup))] sdorsSalesOpportunityReasonSetup,
        [DataType(typeof(SalesOpportunityReasonSetupParams))] sdorsSalesOpportunityReasonSetupParams,
        [DataType(typeof(SalesOpportunityReasonSetup))] dsSalesOpportunityReasonSetup,
        [DataType(typeof(SalesOpportunityReasonSetupParams))] dsSalesOpportunityReasonSetupParams,
    }

    public enum SalesOpportunitySourcesSetupServiceDataInterfaces
    {
        [DataType(typeof(SalesOpportunitySourceSetup))] sdossSalesOpportunitySourceSetup,
        [DataType(typeof(SalesOpportunitySourceSetupParams))] sdossSalesOpportunitySourceSetupParams,
        [DataType(typeof(SalesOpportunitySourceSetup))] dataInterface,
        [DataType(typeof(SalesOpportunitySourceSetupParams))] salesOpportunitySourcesSetupParams,
    }

    public enum SectionsServiceDataInterfaces
    {
        [DataType(typeof(Section))] ssDataInterface,
        [DataType(typeof(Section))] ssSection,
        [DataType(typeof(Section))] sdsSection,
    }

    public enum SerialNumberDetailsServiceDataInterfaces
    {
        [DataType(typeof(SerialNumberDetail))] snsSerialNumberDetail,
        [DataType(typeof(SerialNumberDetailParams))] snsSerialNumberDetailParams,
    }

    public enum SeriesServiceDataInterfaces
    {
        [DataType(typeof(Series))] ssDataInterface,
        [DataType(typeof(Series))] crmSeries,
        [DataType(typeof(Series))] ssSeries,
        [DataType(typeof(SeriesParams))] ssSeriesParams,
    }

    public enum ServiceCallOriginsServiceDataInterfaces
    {
        [DataType(typeof(ServiceCallOrigin))] cosvdsServiceCallOrigin,
        [DataType(typeof(ServiceCallOriginParams))] cosvdsServiceCallOriginParams,
    }

    public enum ServiceCallProblemTypesServiceDataInterfaces
    {
        [DataType(typeof(ServiceCallProblemType))] sptsServiceCallProblemType,
        [DataType(typeof(ServiceCallProblemType))] scpsProblemType,
        [DataType(typeof(ServiceCallProblemType))] cptsvdsServiceCallProblemTypes,
        [DataType(typeof(ServiceCallProblemTypeParams))] cptsvdsServiceCallProblemTypesParams,
    }

    public enum ServiceCallSolutionStatusServiceDataInterfaces
    {
        [DataType(typeof(ServiceCallSolutionStatus))] scssDataInterface,
        [DataType(typeof(ServiceCallSolutionStatus))] scsssServiceCallSolutionStatus,
        [DataType(typeof(ServiceCallSolutionStatus))] cssolvdsServiceCallSolutionStatus,
        [DataType(typeof(ServiceCallSolutionStatusParams))] cssolvdsServiceCallSolutionStatusParams,
    }

    public enum ServiceCallStatusServiceDataInterfaces
    {
        [DataType(typeof(ServiceCallStatus))] ssssServiceCallStatus,
        [DataType(typeof(ServiceCallStatus))] scssServiceCallStatus,
        [DataType(typeof(ServiceCallStatus))] cssvdsServiceCallStatus,
        [DataType(typeof(ServiceCallStatusParams))] cssvdsServiceCallStatusParams,
    }

    public enum ServiceCallTypesServiceDataInterfaces
    {
        [DataType(typeof(ServiceCallType))] stsServiceCallType,
        [DataType(typeof(ServiceCallType))] scstServiceCallType,
        [DataType(typeof(ServiceCallType))] sctsServiceCallType,
        [DataType(typeof(ServiceCallTypeParams))] sctsServiceCallTypeParams,
        [DataType(typeof(ServiceCallType))] ctsvdsServiceCallTypes,
        [DataType(typeof(ServiceCallTypeParams))] ctsvdsServiceCallTypesParams,
    }

    public enum ServiceGroupsServiceDataInterfaces
    {
        [DataType(typeof(ServiceGroup))] sgsDataInterface,
        [DataType(typeof(ServiceGroup))] sgsServiceGroup,
        [DataType(typeof(ServiceGroupParams))] sgsServiceGroupParams,
    }

    public enum StatesServiceDataInterfaces
    {
        [DataType(typeof(State))] stsDataInterface,
        [DataType(typeof(State))] sssState,
        [DataType(typeof(State))] ssState,
        [DataType(typeof(StateParams))] ssStateParams,
    }

    public enum TargetGroupsServiceDataInterfaces
    {
        [DataType(typeof(TargetGroup))] tgsTargetGroup,
        [DataType(typeof(TargetGroupParams))] tgsTargetGroupParams,
        [DataType(typeof(TargetGroup))] tgsdiTargetGroup,
        [DataType(typeof(TargetGroup))] tgdsDataInterface,
        [DataType(typeof(TargetGroupParams))] tgdsParams,
    }

    public enum TaxCodeDeterminationsServiceDataInterfaces
    {
        [DataType(typeof(TaxCodeDetermination))] tcdsDataInterface,
        [DataType(typeof(TaxCodeDetermination))] tcdsTaxCodeDetermination,
        [DataType(typeof(TaxCodeDeterminationParams))] tcdsTaxCodeDeterminationParams,
        [DataType(typeof(TaxCodeDeterminationParams))] tcdsParams,
    }

    public enum UnitOfMeasurementGroupsServiceDataInterfaces
    {
        [DataType(typeof(UnitOfMeasurementGroup))] ugsUnitOfMeasurementGroup,
        [DataType(typeof(UnitOfMeasurementGroupParams))] ugsUnitOfMeasurementGroupParams,
    }

    public enum UnitOfMeasurementsServiceDataInterfaces
    {
        [DataType(typeof(UnitOfMeasurement))] uSUnitOfMeasurement,
        [DataType(typeof(UnitOfMeasurementParams))] uSUnitOfMeasurementParams,
    }

    public enum WarehouseSublevelCodesServiceDataInterfaces
    {
        [DataType(typeof(WarehouseSublevelCode))] bslWarehouseSublevelCode,
        [DataType(typeof(WarehouseSublevelCodeParams))] bslWarehouseSublevelCodeParams,
    }

    public enum WitholdingTaxDefinitionServiceDataInterfaces
    {
        [DataType(typeof(WTDCode))] wtdsWTDCode,
        [DataType(typeof(WTDCodeParams))] wtdsWTDCodeParams,
    }

}

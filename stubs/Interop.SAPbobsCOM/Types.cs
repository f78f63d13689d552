// Stand-in for the client library's service, data and params types: only their names and the members
// DTW calls; storing and reading goes through ServiceBase and DataObject. "...Class" types are the
// creatable classes that DTW reflects over.
using System;

namespace SAPbobsCOM
{
    /// <summary>
    /// The services here add, get and update objects through the shared store, and two of them also
    /// store opening-balance entries. None of them has the delete or list methods that many real
    /// services have. The data and params types hold at most a few properties each, mostly keys and
    /// line collections, where the real types carry many more.
    /// </summary>
    public class AccountCategoryService : Service<AccountCategory, AccountCategoryParams>
    {
        public void UpdateCategory(AccountCategory data) { Update(data); }
        public AccountCategoryParams AddCategory(AccountCategory data) { return Add(data); }
        public AccountCategory GetCategory(AccountCategoryParams keys) { return GetByParams(keys); }
    }
    public class AccountsService : Service<OpenningBalanceAccount, GeneralDataParams>
    {
        /// <summary>
        /// Nothing is posted and no balance changes; the two parts are only saved together as one
        /// numbered XML entry, while the real method creates the opening balance.
        /// </summary>
        public void CreateOpenBalance(OpenningBalanceAccount data, DataObject accounts) { AddEntry(data, accounts); }
    }
    public class AccrualTypesService : Service<AccrualType, AccrualTypeParams>
    {
        public AccrualType GetAccrualType(AccrualTypeParams keys) { return GetByParams(keys); }
        public void UpdateAccrualType(AccrualType data) { Update(data); }
        public AccrualTypeParams AddAccrualType(AccrualType data) { return Add(data); }
    }
    public class ActivitiesService : Service<Activity, ActivityParams>
    {
        public Activity GetActivity(ActivityParams keys) { return GetByParams(keys); }
        public void UpdateActivity(Activity data) { Update(data); }
        public ActivityParams AddActivity(Activity data) { return Add(data); }
        public Activity GetByParams(ActivitiesParams keys) { return (Activity)GetData(keys); }
    }
    public class AlternativeItemsService : Service<OriginalItem, OriginalItemParams>
    {
        public void UpdateItem(OriginalItem data) { Update(data); }
        public OriginalItemParams AddItem(OriginalItem data) { return Add(data); }
        public OriginalItem GetItem(OriginalItemParams keys) { return GetByParams(keys); }
    }
    public class ApprovalStagesService : Service<ApprovalStage, ApprovalStageParams>
    {
        public ApprovalStage GetApprovalStage(ApprovalStageParams keys) { return GetByParams(keys); }
        public void UpdateApprovalStage(ApprovalStage data) { Update(data); }
        public ApprovalStageParams AddApprovalStage(ApprovalStage data) { return Add(data); }
    }
    public class ApprovalTemplatesService : Service<ApprovalTemplate, ApprovalTemplateParams>
    {
        public ApprovalTemplate GetApprovalTemplate(ApprovalTemplateParams keys) { return GetByParams(keys); }
        public void UpdateApprovalTemplate(ApprovalTemplate data) { Update(data); }
        public ApprovalTemplateParams AddApprovalTemplate(ApprovalTemplate data) { return Add(data); }
    }
    public class AssetClassesService : Service<AssetClass, AssetClassParams> { }
    public class AssetDepreciationGroupsService : Service<AssetDepreciationGroup, AssetDepreciationGroupParams> { }
    public class AssetDocumentService : Service<AssetDocument, AssetDocumentParams> { }
    public class AssetGroupsService : Service<AssetGroup, AssetGroupParams> { }
    public class AttributeGroupsService : Service<AttributeGroup, AttributeGroupParams> { }
    public class BOEDocumentTypesService : Service<BOEDocumentType, BOEDocumentTypeParams>
    {
        public void UpdateBOEDocumentType(BOEDocumentType data) { Update(data); }
        public BOEDocumentTypeParams AddBOEDocumentType(BOEDocumentType data) { return Add(data); }
        public BOEDocumentType GetBOEDocumentType(BOEDocumentTypeParams keys) { return GetByParams(keys); }
    }
    public class BOEPortfoliosService : Service<BOEPortfolio, BOEPortfolioParams>
    {
        public void UpdateBOEPortfolio(BOEPortfolio data) { Update(data); }
        public BOEPortfolioParams AddBOEPortfolio(BOEPortfolio data) { return Add(data); }
    }
    public class BankChargesAllocationCodesService : Service<BankChargesAllocationCode, BankChargesAllocationCodeParams>
    {
        public BankChargesAllocationCode GetBankChargesAllocationCode(BankChargesAllocationCodeParams keys) { return GetByParams(keys); }
        public void UpdateBankChargesAllocationCode(BankChargesAllocationCode data) { Update(data); }
        public BankChargesAllocationCodeParams AddBankChargesAllocationCode(BankChargesAllocationCode data) { return Add(data); }
    }
    public class BankStatementsService : Service<BankStatement, BankStatementParams>
    {
        public void UpdateBankStatement(BankStatement data) { Update(data); }
        public BankStatementParams AddBankStatement(BankStatement data) { return Add(data); }
        public BankStatement GetBankStatement(BankStatementParams keys) { return GetByParams(keys); }
    }
    public class BarCodesService : Service<BarCode, BarCodeParams> { }
    public class BatchNumberDetailsService : Service<BatchNumberDetail, BatchNumberDetailParams> { }
    public class BinLocationAttributesService : Service<BinLocationAttribute, BinLocationAttributeParams> { }
    public class BinLocationFieldsService : Service<BinLocationField, BinLocationFieldParams> { }
    public class BinLocationsService : Service<BinLocation, BinLocationParams> { }
    public class BlanketAgreementsService : Service<BlanketAgreement, BlanketAgreementParams>
    {
        public BlanketAgreement GetBlanketAgreement(BlanketAgreementParams keys) { return GetByParams(keys); }
        public void UpdateBlanketAgreement(BlanketAgreement data) { Update(data); }
        public BlanketAgreementParams AddBlanketAgreement(BlanketAgreement data) { return Add(data); }
    }
    public class BranchesService : Service<Branch, BranchParams>
    {
        public Branch GetBranch(BranchParams keys) { return GetByParams(keys); }
        public void UpdateBranch(Branch data) { Update(data); }
        public BranchParams AddBranch(Branch data) { return Add(data); }
    }
    public class BusinessPartnersService : Service<OpenningBalanceAccount, GeneralDataParams>
    {
        /// <summary>
        /// As with the accounts service, the parts are only stored as an entry, and no business
        /// partner balance is created.
        /// </summary>
        public void CreateOpenBalance(OpenningBalanceAccount data, DataObject accounts) { AddEntry(data, accounts); }
    }
    public class CampaignsService : Service<Campaign, CampaignParams>
    {
        public Campaign Get(CampaignParams keys) { return GetByParams(keys); }
    }
    public class CashDiscountsService : Service<CashDiscount, CashDiscountParams>
    {
        public void UpdateCashDiscount(CashDiscount data) { Update(data); }
        public CashDiscountParams AddCashDiscount(CashDiscount data) { return Add(data); }
        public CashDiscount GetCashDiscount(CashDiscountParams keys) { return GetByParams(keys); }
    }
    public class CountriesService : Service<Country, CountryParams>
    {
        public void UpdateCountry(Country data) { Update(data); }
        public CountryParams AddCountry(Country data) { return Add(data); }
        public Country GetCountry(CountryParams keys) { return GetByParams(keys); }
    }
    public class CustomsDeclarationService : Service<CustomsDeclaration, CustomsDeclarationParams>
    {
        public void UpdateCustomsDeclaration(CustomsDeclaration data) { Update(data); }
        public CustomsDeclarationParams AddCustomsDeclaration(CustomsDeclaration data) { return Add(data); }
        public CustomsDeclaration GetCustomsDeclaration(CustomsDeclarationParams keys) { return GetByParams(keys); }
    }
    public class CycleCountDeterminationsService : Service<CycleCountDetermination, CycleCountDeterminationParams> { }
    public class DNFCodeSetupService : Service<DNFCodeSetup, DNFCodeSetupParams>
    {
        public DNFCodeSetup GetDNFCodeSetup(DNFCodeSetupParams keys) { return GetByParams(keys); }
        public void UpdateDNFCodeSetup(DNFCodeSetup data) { Update(data); }
        public DNFCodeSetupParams AddDNFCodeSetup(DNFCodeSetup data) { return Add(data); }
    }
    public class DepartmentsService : Service<Department, DepartmentParams>
    {
        public Department GetDepartment(DepartmentParams keys) { return GetByParams(keys); }
        public void UpdateDepartment(Department data) { Update(data); }
        public DepartmentParams AddDepartment(Department data) { return Add(data); }
    }
    public class DepositsService : Service<Deposit, DepositParams>
    {
        public Deposit GetDeposit(DepositParams keys) { return GetByParams(keys); }
        public void UpdateDeposit(Deposit data) { Update(data); }
        public DepositParams AddDeposit(Deposit data) { return Add(data); }
    }
    public class DepreciationAreasService : Service<DepreciationArea, DepreciationAreaParams> { }
    public class DepreciationTypePoolsService : Service<DepreciationTypePool, DepreciationTypePoolParams> { }
    public class DepreciationTypesService : Service<DepreciationType, DepreciationTypeParams> { }
    public class DeterminationCriteriasService : Service<DeterminationCriteria, DeterminationCriteriaParams>
    {
        public DeterminationCriteria Get(DeterminationCriteriaParams keys) { return GetByParams(keys); }
    }
    public class DimensionsService : Service<Dimension, DimensionParams>
    {
        public void UpdateDimension(Dimension data) { Update(data); }
        public Dimension GetDimension(DimensionParams keys) { return GetByParams(keys); }
    }
    public class DistributionRulesService : Service<DistributionRule, DistributionRuleParams>
    {
        public void UpdateDistributionRule(DistributionRule data) { Update(data); }
        public DistributionRuleParams AddDistributionRule(DistributionRule data) { return Add(data); }
        public DistributionRule GetDistributionRule(DistributionRuleParams keys) { return GetByParams(keys); }
    }
    public class DunningTermsService : Service<DunningTerm, DunningTermParams>
    {
        public void UpdateDunningTerm(DunningTerm data) { Update(data); }
        public DunningTermParams AddDunningTerm(DunningTerm data) { return Add(data); }
        public DunningTerm GetDunningTerm(DunningTermParams keys) { return GetByParams(keys); }
    }
    public class EmailGroupsService : Service<EmailGroup, EmailGroupParams> { }
    public class EmployeeRolesSetupService : Service<EmployeeRoleSetup, EmployeeRoleSetupParams>
    {
        public EmployeeRoleSetup GetEmployeeRoleSetup(EmployeeRoleSetupParams keys) { return GetByParams(keys); }
        public void UpdateEmployeeRoleSetup(EmployeeRoleSetup data) { Update(data); }
        public EmployeeRoleSetupParams AddEmployeeRoleSetup(EmployeeRoleSetup data) { return Add(data); }
    }
    public class EnhancedDiscountGroupsService : Service<EnhancedDiscountGroup, EnhancedDiscountGroupParams>
    {
        public EnhancedDiscountGroup Get(EnhancedDiscountGroupParams keys) { return GetByParams(keys); }
    }
    public class ExternalCallsService : Service<ExternalCall, ExternalCallParams>
    {
        public ExternalCall GetCall(ExternalCallParams keys) { return GetByParams(keys); }
    }
    public class FAAccountDeterminationsService : Service<FAAccountDetermination, FAAccountDeterminationParams> { }
    public class FinancialYearsService : Service<FinancialYear, FinancialYearParams>
    {
        public void UpdateFinancialYear(FinancialYear data) { Update(data); }
        public FinancialYearParams AddFinancialYear(FinancialYear data) { return Add(data); }
    }
    public class GLAccountAdvancedRulesService : Service<GLAccountAdvancedRule, GLAccountAdvancedRuleParams>
    {
        public GLAccountAdvancedRule Get(GLAccountAdvancedRuleParams keys) { return GetByParams(keys); }
    }
    public class IntrastatConfigurationService : Service<IntrastatConfiguration, IntrastatConfigurationParams> { }
    public class InventoryCountingsService : Service<InventoryCounting, InventoryCountingParams> { }
    public class InventoryOpeningBalancesService : Service<InventoryOpeningBalance, InventoryOpeningBalanceParams> { }
    public class InventoryPostingsService : Service<InventoryPosting, InventoryPostingParams> { }
    public class LandedCostsService : Service<LandedCost, LandedCostParams>
    {
        public LandedCost GetLandedCost(LandedCostParams keys) { return GetByParams(keys); }
        public void UpdateLandedCost(LandedCost data) { Update(data); }
        public LandedCostParams AddLandedCost(LandedCost data) { return Add(data); }
    }
    public class MaterialGroupsService : Service<MaterialGroup, MaterialGroupParams>
    {
        public MaterialGroup GetMaterialGroup(MaterialGroupParams keys) { return GetByParams(keys); }
        public void UpdateMaterialGroup(MaterialGroup data) { Update(data); }
        public MaterialGroupParams AddMaterialGroup(MaterialGroup data) { return Add(data); }
    }
    public class MaterialRevaluationFIFOService : Service<MaterialRevaluationFIFO, MaterialRevaluationFIFOParams>
    {
        public MaterialRevaluationFIFO GetMaterialRevaluationFIFO(MaterialRevaluationFIFOParams keys) { return GetByParams(keys); }
    }
    public class NCMCodesSetupService : Service<NCMCodeSetup, NCMCodeSetupParams>
    {
        public NCMCodeSetup GetNCMCodeSetup(NCMCodeSetupParams keys) { return GetByParams(keys); }
        public void UpdateNCMCodeSetup(NCMCodeSetup data) { Update(data); }
        public NCMCodeSetupParams AddNCMCodeSetup(NCMCodeSetup data) { return Add(data); }
    }
    public class PaymentBlocksService : Service<PaymentBlock, PaymentBlockParams>
    {
        public PaymentBlock GetPaymentBlock(PaymentBlockParams keys) { return GetByParams(keys); }
        public void UpdatePaymentBlock(PaymentBlock data) { Update(data); }
        public PaymentBlockParams AddPaymentBlock(PaymentBlock data) { return Add(data); }
    }
    public class PredefinedTextsService : Service<PredefinedText, PredefinedTextParams>
    {
        public PredefinedText GetPredefinedText(PredefinedTextParams keys) { return GetByParams(keys); }
        public void UpdatePredefinedText(PredefinedText data) { Update(data); }
        public PredefinedTextParams AddPredefinedText(PredefinedText data) { return Add(data); }
    }
    public class ProfitCentersService : Service<ProfitCenter, ProfitCenterParams>
    {
        public ProfitCenter GetProfitCenter(ProfitCenterParams keys) { return GetByParams(keys); }
        public void UpdateProfitCenter(ProfitCenter data) { Update(data); }
        public ProfitCenterParams AddProfitCenter(ProfitCenter data) { return Add(data); }
    }
    public class ProjectsService : Service<Project, ProjectParams>
    {
        public Project GetProject(ProjectParams keys) { return GetByParams(keys); }
        public void UpdateProject(Project data) { Update(data); }
        public ProjectParams AddProject(Project data) { return Add(data); }
    }
    public class RecurringTransactionService : Service<RecurringTransaction, RecurringTransactionParams> { }
    public class ReportLayoutsService : Service<ReportLayout, ReportLayoutParams>
    {
        public ReportLayoutParams AddReportLayout(ReportLayout data) { return Add(data); }
        public void UpdateReportLayout(ReportLayout data) { Update(data); }
        public ReportLayout GetReportLayout(ReportLayoutParams keys) { return GetByParams(keys); }
    }
    public class ReportTypesService : Service<ReportType, ReportTypeParams>
    {
        public ReportType GetReportType(ReportTypeParams keys) { return GetByParams(keys); }
        public void UpdateReportType(ReportType data) { Update(data); }
        public ReportTypeParams AddReportType(ReportType data) { return Add(data); }
    }
    public class ResourceGroupsService : Service<ResourceGroup, ResourceGroupParams> { }
    public class ResourcePropertiesService : Service<ResourceProperty, ResourcePropertyParams> { }
    public class ResourcesService : Service<Resource, ResourceParams> { }
    public class SalesOpportunityCompetitorsSetupService : Service<SalesOpportunityCompetitorSetup, SalesOpportunityCompetitorSetupParams>
    {
        public SalesOpportunityCompetitorSetup GetSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetupParams keys) { return GetByParams(keys); }
        public void UpdateSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup data) { Update(data); }
        public SalesOpportunityCompetitorSetupParams AddSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup data) { return Add(data); }
    }
    public class SalesOpportunityInterestsSetupService : Service<SalesOpportunityInterestSetup, SalesOpportunityInterestSetupParams>
    {
        public SalesOpportunityInterestSetup GetSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams keys) { return GetByParams(keys); }
        public void UpdateSalesOpportunityInterestSetup(SalesOpportunityInterestSetup data) { Update(data); }
        public SalesOpportunityInterestSetupParams AddSalesOpportunityInterestSetup(SalesOpportunityInterestSetup data) { return Add(data); }
    }
    public class SalesOpportunityReasonsSetupService : Service<SalesOpportunityReasonSetup, SalesOpportunityReasonSetupParams>
    {
        public SalesOpportunityReasonSetup GetSalesOpportunityReasonSetup(SalesOpportunityReasonSetupParams keys) { return GetByParams(keys); }
        public void UpdateSalesOpportunityReasonSetup(SalesOpportunityReasonSetup data) { Update(data); }
        public SalesOpportunityReasonSetupParams AddSalesOpportunityReasonSetup(SalesOpportunityReasonSetup data) { return Add(data); }
    }
    public class SalesOpportunitySourcesSetupService : Service<SalesOpportunitySourceSetup, SalesOpportunitySourceSetupParams>
    {
        public SalesOpportunitySourceSetup GetSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams keys) { return GetByParams(keys); }
        public void UpdateSalesOpportunitySourceSetup(SalesOpportunitySourceSetup data) { Update(data); }
        public SalesOpportunitySourceSetupParams AddSalesOpportunitySourceSetup(SalesOpportunitySourceSetup data) { return Add(data); }
    }
    public class SectionsService : Service<Section, SectionParams>
    {
        public void UpdateSection(Section data) { Update(data); }
        public SectionParams AddSection(Section data) { return Add(data); }
    }
    public class SerialNumberDetailsService : Service<SerialNumberDetail, SerialNumberDetailParams> { }
    public class SeriesService : Service<Series, SeriesParams>
    {
        public void UpdateSeries(Series data) { Update(data); }
        public SeriesParams AddSeries(Series data) { return Add(data); }
        public Series GetSeries(SeriesParams keys) { return GetByParams(keys); }
    }
    public class ServiceCallOriginsService : Service<ServiceCallOrigin, ServiceCallOriginParams>
    {
        public ServiceCallOrigin GetServiceCallOrigin(ServiceCallOriginParams keys) { return GetByParams(keys); }
        public void UpdateServiceCallOrigin(ServiceCallOrigin data) { Update(data); }
        public ServiceCallOriginParams AddServiceCallOrigin(ServiceCallOrigin data) { return Add(data); }
    }
    public class ServiceCallProblemTypesService : Service<ServiceCallProblemType, ServiceCallProblemTypeParams>
    {
        public ServiceCallProblemType GetServiceCallProblemType(ServiceCallProblemTypeParams keys) { return GetByParams(keys); }
        public void UpdateServiceCallProblemType(ServiceCallProblemType data) { Update(data); }
        public ServiceCallProblemTypeParams AddServiceCallProblemType(ServiceCallProblemType data) { return Add(data); }
    }
    public class ServiceCallSolutionStatusService : Service<ServiceCallSolutionStatus, ServiceCallSolutionStatusParams>
    {
        public ServiceCallSolutionStatus GetServiceCallSolutionStatus(ServiceCallSolutionStatusParams keys) { return GetByParams(keys); }
        public void UpdateServiceCallSolutionStatus(ServiceCallSolutionStatus data) { Update(data); }
        public ServiceCallSolutionStatusParams AddServiceCallSolutionStatus(ServiceCallSolutionStatus data) { return Add(data); }
    }
    public class ServiceCallStatusService : Service<ServiceCallStatus, ServiceCallStatusParams>
    {
        public ServiceCallStatus GetServiceCallStatus(ServiceCallStatusParams keys) { return GetByParams(keys); }
        public void UpdateServiceCallStatus(ServiceCallStatus data) { Update(data); }
        public ServiceCallStatusParams AddServiceCallStatus(ServiceCallStatus data) { return Add(data); }
    }
    public class ServiceCallTypesService : Service<ServiceCallType, ServiceCallTypeParams>
    {
        public ServiceCallType GetServiceCallType(ServiceCallTypeParams keys) { return GetByParams(keys); }
        public void UpdateServiceCallType(ServiceCallType data) { Update(data); }
        public ServiceCallTypeParams AddServiceCallType(ServiceCallType data) { return Add(data); }
    }
    public class ServiceGroupsService : Service<ServiceGroup, ServiceGroupParams>
    {
        public ServiceGroup GetServiceGroup(ServiceGroupParams keys) { return GetByParams(keys); }
        public void UpdateServiceGroup(ServiceGroup data) { Update(data); }
        public ServiceGroupParams AddServiceGroup(ServiceGroup data) { return Add(data); }
    }
    public class StatesService : Service<State, StateParams>
    {
        public void UpdateState(State data) { Update(data); }
        public StateParams AddState(State data) { return Add(data); }
        public State GetState(StateParams keys) { return GetByParams(keys); }
    }
    public class TargetGroupsService : Service<TargetGroup, TargetGroupParams>
    {
        public TargetGroup Get(TargetGroupParams keys) { return GetByParams(keys); }
    }
    public class TaxCodeDeterminationsService : Service<TaxCodeDetermination, TaxCodeDeterminationParams>
    {
        public TaxCodeDetermination GetTaxCodeDetermination(TaxCodeDeterminationParams keys) { return GetByParams(keys); }
        public void UpdateTaxCodeDetermination(TaxCodeDetermination data) { Update(data); }
        public TaxCodeDeterminationParams AddTaxCodeDetermination(TaxCodeDetermination data) { return Add(data); }
    }
    public class UnitOfMeasurementGroupsService : Service<UnitOfMeasurementGroup, UnitOfMeasurementGroupParams> { }
    public class UnitOfMeasurementsService : Service<UnitOfMeasurement, UnitOfMeasurementParams> { }
    public class WarehouseSublevelCodesService : Service<WarehouseSublevelCode, WarehouseSublevelCodeParams> { }
    public class WitholdingTaxDefinitionService : Service<WTDCode, WTDCodeParams>
    {
        public WTDCode Get(WTDCodeParams keys) { return GetByParams(keys); }
        public new WTDCode Add(WTDCode data) { AddData((DataObject)(object)data); return data; }
        public WTDCode Update(WTDCodeParams keys, WTDCode data) { foreach (string k in KeyNames(keys)) ((DataObject)(object)data).SetValue(k, keys.GetValue(k)); UpdateData((DataObject)(object)data); return data; }
        public WTDCodeParams AddWTDCode(WTDCode data) { return base.Add(data); }
        public void UpdateWTDCode(WTDCode data) { Update(data); }
    }
    public class AccountCategory : DataObject
    {
        public int CategoryCode { get { return Get<int>("CategoryCode"); } set { Set("CategoryCode", value); } }
    }
    public class AccountCategoryParams : DataObject
    {
        public int CategoryCode { get { return Get<int>("CategoryCode"); } set { Set("CategoryCode", value); } }
    }
    /// <summary>
    /// It has no properties in this stub, unlike the real opening-balance data type.
    /// </summary>
    public class OpenningBalanceAccount : DataObject { }
    public class GLAccounts : DataObject { }
    public class AccrualType : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class AccrualTypeParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class Activity : DataObject
    {
        public int ActivityCode { get { return Get<int>("ActivityCode"); } set { Set("ActivityCode", value); } }
    }
    public class ActivityParams : DataObject
    {
        public int ActivityCode { get { return Get<int>("ActivityCode"); } set { Set("ActivityCode", value); } }
    }
    public class ActivitiesParams : DataObject
    {
        public int ActivityCode { get { return Get<int>("ActivityCode"); } set { Set("ActivityCode", value); } }
    }
    public class AlternativeItem : DataObject { }
    public class OriginalItem : DataObject
    {
        public string ItemCode { get { return Get<string>("ItemCode"); } set { Set("ItemCode", value); } }
    }
    public class OriginalItemParams : DataObject
    {
        public string ItemCode { get { return Get<string>("ItemCode"); } set { Set("ItemCode", value); } }
    }
    public class ApprovalStage : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class ApprovalStageParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class ApprovalTemplate : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class ApprovalTemplateParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class AssetClass : DataObject { }
    public class AssetClassParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class AssetDepreciationGroup : DataObject { }
    public class AssetDepreciationGroupParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class AssetDocument : DataObject
    {
        public UserFields UserFields { get { return new UserFields(m_company, "AssetDocument", this); } }
    }
    public class AssetDocumentParams : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class AssetGroup : DataObject { }
    public class AssetGroupParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class AttributeGroup : DataObject { }
    public class AttributeGroupParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class BOEDocumentType : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class BOEDocumentTypeParams : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class BOEPortfolio : DataObject { }
    public class BankChargesAllocationCode : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class BankChargesAllocationCodeParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class BankStatement : DataObject
    {
        public int InternalNumber { get { return Get<int>("InternalNumber"); } set { Set("InternalNumber", value); } }
    }
    public class BankStatementParams : DataObject
    {
        public int InternalNumber { get { return Get<int>("InternalNumber"); } set { Set("InternalNumber", value); } }
    }
    public class BarCode : DataObject { }
    public class BarCodeParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class BatchNumberDetail : DataObject { }
    public class BatchNumberDetailParams : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class BinLocationAttribute : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
        public int Attribute { get { return Get<int>("Attribute"); } set { Set("Attribute", value); } }
    }
    public class BinLocationAttributeParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class BinLocationField : DataObject { }
    public class BinLocationFieldParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class BinLocation : DataObject
    {
        public string Warehouse { get { return Get<string>("Warehouse"); } set { Set("Warehouse", value); } }
    }
    public class BinLocationParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class BlanketAgreement : DataObject
    {
        public int AgreementNo { get { return Get<int>("AgreementNo"); } set { Set("AgreementNo", value); } }
        public BlanketAgreements_ItemsLines BlanketAgreements_ItemsLines { get { return Lines<BlanketAgreements_ItemsLines>("BlanketAgreements_ItemsLines"); } }
    }
    public class BlanketAgreementParams : DataObject
    {
        public int AgreementNo { get { return Get<int>("AgreementNo"); } set { Set("AgreementNo", value); } }
    }
    public class Branch : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class BranchParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class BPCodes : DataObject { }
    public class Campaign : DataObject
    {
        public int CampaignNumber { get { return Get<int>("CampaignNumber"); } set { Set("CampaignNumber", value); } }
        public CampaignBusinessPartners CampaignBusinessPartners { get { return Lines<CampaignBusinessPartners>("CampaignBusinessPartners"); } }
        public CampaignItems CampaignItems { get { return Lines<CampaignItems>("CampaignItems"); } }
        public CampaignPartners CampaignPartners { get { return Lines<CampaignPartners>("CampaignPartners"); } }
    }
    public class CampaignParams : DataObject
    {
        public int CampaignNumber { get { return Get<int>("CampaignNumber"); } set { Set("CampaignNumber", value); } }
    }
    public class CashDiscount : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class CashDiscountParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class Country : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class CountryParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class CustomsDeclaration : DataObject
    {
        public string CCDNum { get { return Get<string>("CCDNum"); } set { Set("CCDNum", value); } }
    }
    public class CustomsDeclarationParams : DataObject
    {
        public string CCDNum { get { return Get<string>("CCDNum"); } set { Set("CCDNum", value); } }
    }
    public class CycleCountDetermination : DataObject { }
    public class CycleCountDeterminationParams : DataObject
    {
        public string WarehouseCode { get { return Get<string>("WarehouseCode"); } set { Set("WarehouseCode", value); } }
    }
    public class DNFCodeSetup : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class DNFCodeSetupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public string DNFCode { get { return Get<string>("DNFCode"); } set { Set("DNFCode", value); } }
    }
    public class Department : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class DepartmentParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class Deposit : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class DepositParams : DataObject
    {
        public int DepositNumber { get { return Get<int>("DepositNumber"); } set { Set("DepositNumber", value); } }
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class DepreciationArea : DataObject { }
    public class DepreciationAreaParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class DepreciationTypePool : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class DepreciationTypePoolParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class DepreciationType : DataObject { }
    public class DepreciationTypeParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class DeterminationCriteria : DataObject
    {
        public int DmcId { get { return Get<int>("DmcId"); } set { Set("DmcId", value); } }
    }
    public class DeterminationCriteriaParams : DataObject
    {
        public int DmcId { get { return Get<int>("DmcId"); } set { Set("DmcId", value); } }
    }
    public class Dimension : DataObject
    {
        public int DimensionCode { get { return Get<int>("DimensionCode"); } set { Set("DimensionCode", value); } }
    }
    public class DimensionParams : DataObject
    {
        public int DimensionCode { get { return Get<int>("DimensionCode"); } set { Set("DimensionCode", value); } }
    }
    public class DistributionRule : DataObject
    {
        public string FactorCode { get { return Get<string>("FactorCode"); } set { Set("FactorCode", value); } }
    }
    public class DistributionRuleParams : DataObject
    {
        public string FactorCode { get { return Get<string>("FactorCode"); } set { Set("FactorCode", value); } }
    }
    public class DunningTerm : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class DunningTermParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class EmailGroup : DataObject { }
    public class EmailGroupParams : DataObject
    {
        public string EmailGroupCode { get { return Get<string>("EmailGroupCode"); } set { Set("EmailGroupCode", value); } }
    }
    public class EmployeeRoleSetup : DataObject
    {
        public int TypeID { get { return Get<int>("TypeID"); } set { Set("TypeID", value); } }
    }
    public class EmployeeRoleSetupParams : DataObject
    {
        public int TypeID { get { return Get<int>("TypeID"); } set { Set("TypeID", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class EnhancedDiscountGroup : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public DiscountGroupLineCollection DiscountGroupLineCollection { get { return Lines<DiscountGroupLineCollection>("DiscountGroupLineCollection"); } }
    }
    public class EnhancedDiscountGroupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class ExternalCall : DataObject
    {
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
    }
    public class ExternalCallParams : DataObject
    {
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
    }
    public class FAAccountDetermination : DataObject { }
    public class FAAccountDeterminationParams : DataObject
    {
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class FinancialYear : DataObject { }
    public class GLAccountAdvancedRule : DataObject
    {
        public int AbsoluteEntry { get { return Get<int>("AbsoluteEntry"); } set { Set("AbsoluteEntry", value); } }
        public int Code { get { return Get<int>("Code"); } set { Set("Code", value); } }
    }
    public class GLAccountAdvancedRuleParams : DataObject
    {
        public int AbsoluteEntry { get { return Get<int>("AbsoluteEntry"); } set { Set("AbsoluteEntry", value); } }
    }
    public class IntrastatConfiguration : DataObject { }
    public class IntrastatConfigurationParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class InventoryCounting : DataObject { }
    public class InventoryCountingParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class InventoryOpeningBalance : DataObject { }
    public class InventoryOpeningBalanceParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class InventoryPosting : DataObject { }
    public class InventoryPostingParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class LandedCost : DataObject
    {
        public int LandedCostNumber { get { return Get<int>("LandedCostNumber"); } set { Set("LandedCostNumber", value); } }
        public LandedCost_ItemLines LandedCost_ItemLines { get { return Lines<LandedCost_ItemLines>("LandedCost_ItemLines"); } }
        public LandedCost_CostLines LandedCost_CostLines { get { return Lines<LandedCost_CostLines>("LandedCost_CostLines"); } }
    }
    public class LandedCostParams : DataObject
    {
        public int LandedCostNumber { get { return Get<int>("LandedCostNumber"); } set { Set("LandedCostNumber", value); } }
    }
    public class MaterialGroup : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class MaterialGroupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public string MaterialGroupCode { get { return Get<string>("MaterialGroupCode"); } set { Set("MaterialGroupCode", value); } }
    }
    public class MaterialRevaluationFIFO : DataObject { }
    public class MaterialRevaluationFIFOParams : DataObject
    {
        public string ItemCode { get { return Get<string>("ItemCode"); } set { Set("ItemCode", value); } }
    }
    public class NCMCodeSetup : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class NCMCodeSetupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public string NCMCode { get { return Get<string>("NCMCode"); } set { Set("NCMCode", value); } }
    }
    public class PaymentBlock : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class PaymentBlockParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public string PaymentBlockCode { get { return Get<string>("PaymentBlockCode"); } set { Set("PaymentBlockCode", value); } }
    }
    public class PredefinedText : DataObject
    {
        public int Numerator { get { return Get<int>("Numerator"); } set { Set("Numerator", value); } }
    }
    public class PredefinedTextParams : DataObject
    {
        public int Numerator { get { return Get<int>("Numerator"); } set { Set("Numerator", value); } }
        public string TextCode { get { return Get<string>("TextCode"); } set { Set("TextCode", value); } }
    }
    public class ProfitCenter : DataObject
    {
        public string CenterCode { get { return Get<string>("CenterCode"); } set { Set("CenterCode", value); } }
    }
    public class ProfitCenterParams : DataObject
    {
        public string CenterCode { get { return Get<string>("CenterCode"); } set { Set("CenterCode", value); } }
    }
    public class Project : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class ProjectParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class RecurringTransaction : DataObject { }
    public class RecurringTransactionParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class ReportLayout : DataObject
    {
        public string LayoutCode { get { return Get<string>("LayoutCode"); } set { Set("LayoutCode", value); } }
    }
    public class ReportLayoutParams : DataObject
    {
        public string LayoutCode { get { return Get<string>("LayoutCode"); } set { Set("LayoutCode", value); } }
    }
    public class ReportType : DataObject
    {
        public string TypeCode { get { return Get<string>("TypeCode"); } set { Set("TypeCode", value); } }
    }
    public class ReportTypeParams : DataObject
    {
        public string TypeCode { get { return Get<string>("TypeCode"); } set { Set("TypeCode", value); } }
    }
    public class ResourceGroup : DataObject { }
    public class ResourceGroupParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class ResourceProperty : DataObject { }
    public class ResourcePropertyParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class Resource : DataObject { }
    public class ResourceParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class SalesOpportunityCompetitorSetup : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
    }
    public class SalesOpportunityCompetitorSetupParams : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class SalesOpportunityInterestSetup : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
    }
    public class SalesOpportunityInterestSetupParams : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
    }
    public class SalesOpportunityReasonSetup : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
    }
    public class SalesOpportunityReasonSetupParams : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
    }
    public class SalesOpportunitySourceSetup : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
    }
    public class SalesOpportunitySourceSetupParams : DataObject
    {
        public int SequenceNo { get { return Get<int>("SequenceNo"); } set { Set("SequenceNo", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
    }
    public class Section : DataObject { }
    public class SerialNumberDetail : DataObject { }
    public class SerialNumberDetailParams : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    /// <summary>
    /// Only Series is declared as an interface with a creatable SeriesClass, the shape the interop
    /// assembly gives every data type; the other data types here are plain classes.
    /// </summary>
    public interface Series
    {
        int Series { get; set; }
        string GetXMLSchema();
        string ToXMLString();
        void FromXMLString(string xml);
    }
    public class SeriesClass : DataObject, Series
    {
        public int Series { get { return Get<int>("Series"); } set { Set("Series", value); } }
    }
    public class SeriesParams : DataObject
    {
        public int Series { get { return Get<int>("Series"); } set { Set("Series", value); } }
    }
    public class ServiceCallOrigin : DataObject
    {
        public int OriginID { get { return Get<int>("OriginID"); } set { Set("OriginID", value); } }
    }
    public class ServiceCallOriginParams : DataObject
    {
        public int OriginID { get { return Get<int>("OriginID"); } set { Set("OriginID", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class ServiceCallProblemType : DataObject
    {
        public int ProblemTypeID { get { return Get<int>("ProblemTypeID"); } set { Set("ProblemTypeID", value); } }
    }
    public class ServiceCallProblemTypeParams : DataObject
    {
        public int ProblemTypeID { get { return Get<int>("ProblemTypeID"); } set { Set("ProblemTypeID", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class ServiceCallSolutionStatus : DataObject
    {
        public int StatusId { get { return Get<int>("StatusId"); } set { Set("StatusId", value); } }
    }
    public class ServiceCallSolutionStatusParams : DataObject
    {
        public int StatusId { get { return Get<int>("StatusId"); } set { Set("StatusId", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class ServiceCallStatus : DataObject
    {
        public int StatusId { get { return Get<int>("StatusId"); } set { Set("StatusId", value); } }
    }
    public class ServiceCallStatusParams : DataObject
    {
        public int StatusId { get { return Get<int>("StatusId"); } set { Set("StatusId", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class ServiceCallType : DataObject
    {
        public int CallTypeID { get { return Get<int>("CallTypeID"); } set { Set("CallTypeID", value); } }
    }
    public class ServiceCallTypeParams : DataObject
    {
        public int CallTypeID { get { return Get<int>("CallTypeID"); } set { Set("CallTypeID", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
    public class ServiceGroup : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class ServiceGroupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
        public string ServiceGroupCode { get { return Get<string>("ServiceGroupCode"); } set { Set("ServiceGroupCode", value); } }
    }
    public class State : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class StateParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
        public string Country { get { return Get<string>("Country"); } set { Set("Country", value); } }
    }
    public class TargetGroup : DataObject
    {
        public string TargetGroupCode { get { return Get<string>("TargetGroupCode"); } set { Set("TargetGroupCode", value); } }
        public TargetGroupsDetails TargetGroupsDetails { get { return Lines<TargetGroupsDetails>("TargetGroupsDetails"); } }
    }
    public class TargetGroupParams : DataObject
    {
        public string TargetGroupCode { get { return Get<string>("TargetGroupCode"); } set { Set("TargetGroupCode", value); } }
    }
    public class TaxCodeDetermination : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class TaxCodeDeterminationParams : DataObject
    {
        public int DocEntry { get { return Get<int>("DocEntry"); } set { Set("DocEntry", value); } }
    }
    public class UnitOfMeasurementGroup : DataObject { }
    public class UnitOfMeasurementGroupParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class UnitOfMeasurement : DataObject { }
    public class UnitOfMeasurementParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class WarehouseSublevelCode : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
        public int WarehouseSublevel { get { return Get<int>("WarehouseSublevel"); } set { Set("WarehouseSublevel", value); } }
    }
    public class WarehouseSublevelCodeParams : DataObject
    {
        public int AbsEntry { get { return Get<int>("AbsEntry"); } set { Set("AbsEntry", value); } }
    }
    public class WTDCode : DataObject
    {
        public int AbsoluteEntry { get { return Get<int>("AbsoluteEntry"); } set { Set("AbsoluteEntry", value); } }
    }
    public class WTDCodeParams : DataObject
    {
        public int AbsoluteEntry { get { return Get<int>("AbsoluteEntry"); } set { Set("AbsoluteEntry", value); } }
    }
    public class BOEInstruction : BOEDocumentType { }
    public class BOEInstructionParams : BOEDocumentTypeParams
    {
        public string InstructionCode { get { return Get<string>("InstructionCode"); } set { Set("InstructionCode", value); } }
    }
    public class BOEPortfolioParams : DataObject
    {
        public string PortfolioCode { get { return Get<string>("PortfolioCode"); } set { Set("PortfolioCode", value); } }
    }
    public class BlanketAgreements_DetailsLine : DataObject { }
    public class BlanketAgreements_ItemsLine : DataObject
    {
        public BlanketAgreements_DetailsLines BlanketAgreements_DetailsLines { get { return Lines<BlanketAgreements_DetailsLines>("BlanketAgreements_DetailsLines"); } }
    }
    public class CampaignBusinessPartner : DataObject { }
    public class CampaignItem : DataObject { }
    public class CampaignPartner : DataObject { }
    public class DiscountGroupLine : DataObject
    {
        public DiscountGroupBaseObjectEnum ObjectType { get { return Get<DiscountGroupBaseObjectEnum>("ObjectType"); } set { Set("ObjectType", value); } }
        public string ObjectCode { get { return Get<string>("ObjectCode"); } set { Set("ObjectCode", value); } }
    }
    public class FinancialYearParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class LandedCost_CostLine : DataObject { }
    public class LandedCost_ItemLine : DataObject { }
    public class SectionParams : DataObject
    {
        public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
    }
    public class TargetGroupsDetail : DataObject { }
    public class BlanketAgreements_DetailsLines : Lines<BlanketAgreements_DetailsLine> { }
    public class BlanketAgreements_ItemsLines : Lines<BlanketAgreements_ItemsLine> { }
    public class CampaignBusinessPartners : Lines<CampaignBusinessPartner> { }
    public class CampaignItems : Lines<CampaignItem> { }
    public class CampaignPartners : Lines<CampaignPartner> { }
    public class DiscountGroupLineCollection : Lines<DiscountGroupLine> { }
    public class LandedCost_CostLines : Lines<LandedCost_CostLine> { }
    public class LandedCost_ItemLines : Lines<LandedCost_ItemLine> { }
    public class TargetGroupsDetails : Lines<TargetGroupsDetail> { }
    public class LandedCostClass : LandedCost { }
    public class LandedCost_ItemLineClass : LandedCost_ItemLine { }
    public class LandedCost_CostLineClass : LandedCost_CostLine { }
    public class BlanketAgreementClass : BlanketAgreement { }
    public class BlanketAgreements_ItemsLineClass : BlanketAgreements_ItemsLine { }
    public class BlanketAgreements_DetailsLineClass : BlanketAgreements_DetailsLine { }
    public class TargetGroupClass : TargetGroup { }
    public class TargetGroupsDetailClass : TargetGroupsDetail { }
    public class CampaignClass : Campaign { }
    public class CampaignBusinessPartnerClass : CampaignBusinessPartner { }
    public class CampaignItemClass : CampaignItem { }
    public class CampaignPartnerClass : CampaignPartner { }
    public class EnhancedDiscountGroupClass : EnhancedDiscountGroup { }
    public class DiscountGroupLineClass : DiscountGroupLine { }
    /// <summary>The payment-instruction use of the document-type service: DTW casts its data and params to BOEInstruction(Params).</summary>
    public class BOEInstructionsService : BOEDocumentTypesService
    {
        internal override Type DataType { get { return typeof(BOEInstruction); } }
        internal override Type ParamsType { get { return typeof(BOEInstructionParams); } }
    }
}

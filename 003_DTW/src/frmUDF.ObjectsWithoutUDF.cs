using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace DTW {

/// <summary>
/// Class frmUDF.
/// </summary>
public partial class frmUDF : Form
{
    
    /// <summary>
    /// Removes the given tree node from the UDF form when the object behind it has no user-defined
    /// fields. A field is detected by the text "U_" appearing in the object's XML schema. There are
    /// three routes to the schema: DI objects with a positive object code, company services matched
    /// by name, and a prebuilt schema cache keyed by caption. As a side effect, txtObjectName and
    /// cboMI keep this object's values after the call, even if the node is removed.
    /// </summary>
    public void RemoveObjectWithoutUDF(string strObjectName, string strNodeKey, TreeNode node)
	{
		SAPbobsCOM.ServiceCallOriginsServiceDataInterfaces originsInterface = default(SAPbobsCOM.ServiceCallOriginsServiceDataInterfaces);
		SAPbobsCOM.SalesOpportunityCompetitorsSetupServiceDataInterfaces competitorsInterface = default(SAPbobsCOM.SalesOpportunityCompetitorsSetupServiceDataInterfaces);
		SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces sourcesInterface = default(SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces);
		string text = null;
		SAPbobsCOM.BoObjectTypes boObjectTypes = default(SAPbobsCOM.BoObjectTypes);

		// Maps the tree caption to the name that GetObjectCode and the service dispatch below
		// expect. "U_" and "UDO_" captions are passed through unchanged. The three blanket
		// agreement captions share one service. "Branches" maps to BranchesService only for node
		// key "SetupD6082"; any other "Branches" node falls through to the numeric lookup. That
		// fallback drops the first six characters of the key and takes their numeric value, so
		// "ABCDEF123" becomes 123, and a non-numeric tail gives 0. A key shorter than six
		// characters makes the length argument negative, and Strings.Right then throws.
		if (strObjectName == "Exchange Rates and Indexes")
			txtObjectName.Text = "BoBridge";
		else if (Strings.Left(strObjectName, 2) == "U_")
			txtObjectName.Text = strObjectName;
		else if (Strings.Left(strObjectName, 4) == "UDO_")
			txtObjectName.Text = strObjectName;
		else if (strObjectName == "Dunning Terms")
			txtObjectName.Text = "DunningTermsService";
		else if (strObjectName == "Profit Centers")
			txtObjectName.Text = "ProfitCentersService";
		else if (strObjectName == "Predefined Text")
			txtObjectName.Text = "PredefinedTextService";
		else if (strObjectName == "Cash Discount")
			txtObjectName.Text = "CashDiscountService";
		else if (strObjectName == "NCM Code")
			txtObjectName.Text = "NCMCodesSetupService";
		else if (strObjectName == "Distribution Rules")
			txtObjectName.Text = "DistributionRulesService";
		else if (strObjectName == "MaterialRevaluationFIFO")
			txtObjectName.Text = "MaterialRevaluationFIFOService";
		else if (strObjectName == "DNF Code")
			txtObjectName.Text = "DNFCodeSetupService";
		else if (strObjectName == "Opportunity Interests")
			txtObjectName.Text = "SalesOpportunityInterestsSetupService";
		else if (strObjectName == "Opportunity Competitors")
			txtObjectName.Text = "SalesOpportunityCompetitorsSetupService";
		else if (strObjectName == "Opportunity Sources")
			txtObjectName.Text = "SalesOpportunitySourcesSetupService";
		else if (strObjectName == "Opportunity Reasons")
			txtObjectName.Text = "SalesOpportunityReasonsSetupService";
		else if (strObjectName == "Service Call Status")
			txtObjectName.Text = "ServiceCallStatusService";
		else if (strObjectName == "Service Call Problem Types")
			txtObjectName.Text = "ServiceCallProblemTypesService";
		else if (strObjectName == "Departments")
			txtObjectName.Text = "DepartmentsService";
		else if (strObjectName == "Employee Roles")
			txtObjectName.Text = "EmployeeRolesSetupService";
		else if (strObjectName == "Branches" && strNodeKey == "SetupD6082")
			txtObjectName.Text = "BranchesService";
		else if (strObjectName == "Service Call Types")
			txtObjectName.Text = "ServiceCallTypesService";
		else if (strObjectName == "Service Call Origins")
			txtObjectName.Text = "ServiceCallOriginsService";
		else if (strObjectName == "Service Call Solution Status")
			txtObjectName.Text = "ServiceCallSolutionStatusService";
		else if (strObjectName == "Projects")
			txtObjectName.Text = "ProjectsService";
		else if (strObjectName == "States")
			txtObjectName.Text = "StatesService";
		else if (strObjectName == "Accrual Types")
			txtObjectName.Text = "AccrualTypesService";
		else if (strObjectName == "Bank Charges Allocation Codes")
			txtObjectName.Text = "BankChargesAllocationCodesService";
		else if (strObjectName == "Deposit")
			txtObjectName.Text = "DepositsService";
		else if (strObjectName == "Report Types")
			txtObjectName.Text = "ReportTypesService";
		else if (strObjectName == "Material Groups")
			txtObjectName.Text = "MaterialGroupsService";
		else if (strObjectName == "Payment Blocks")
			txtObjectName.Text = "PaymentBlocksService";
		else if (strObjectName == "Service Groups")
			txtObjectName.Text = "ServiceGroupsService";
		else if (strObjectName == "Tax Code Determination")
			txtObjectName.Text = "TaxCodeDeterminationsService";
		else if (strObjectName == "Blanket Agreement" || strObjectName == "Sales Blanket Agreement" || strObjectName == "Purchase Blanket Agreement")
			txtObjectName.Text = "BlanketAgreementsService";
		else if (strObjectName == "Target Group")
			txtObjectName.Text = "TargetGroupsService";
		else if (strObjectName == "Campaign")
			txtObjectName.Text = "CampaignsService";
		else if (strObjectName == "Landed Costs")
			txtObjectName.Text = "LandedCostsService";
		else if (strObjectName == "Approval Stages")
			txtObjectName.Text = "ApprovalStagesService";
		else if (strObjectName == "Approval Templates")
			txtObjectName.Text = "ApprovalTemplatesService";
		else
			txtObjectName.Text = ModMain.cs.GetObjectCodeFromNumMaintainAPImeta((int)Conversion.Val(Strings.Right(strNodeKey, Strings.Len(strNodeKey) - 6)));

		// This is set before the schema lookup and is not cleared afterwards.
		cboMI.Text = strObjectName;
		// txtObjectName.Text must be assigned before this line, because it is the value looked up
		// here and the name the service dispatch compares against. A positive code selects the DI
		// business object path, which returns in every case.
		boObjectTypes = (SAPbobsCOM.BoObjectTypes)ModMain.cs.GetObjectCode(txtObjectName.Text);
		if ((int)boObjectTypes > 0)
		{
			try
			{
				string xmlschma;
				xmlschma = ModMain.vCmp.GetBusinessObjectXmlSchema(boObjectTypes);
				// InStr is 1-based and returns 0 when there is no match, so only a "U_" found at
				// position 2 or later keeps the node. A schema string that begins with "U_" counts
				// the same as one with no match at all.
				if (Strings.InStr(1, xmlschma, "U_") > 1 == false)
					node.Remove(); // There is no UDF, so remove from the UDF form
				return;
			}
			catch (Exception)
			{
				// Any failure while fetching the schema is treated as "no UDF", so the node is
				// removed rather than the error being reported.
				node.Remove();
				return;
			}
		}
		else if (Strings.Right(txtObjectName.Text, 5) == "rvice")
		{
			// Reached only when GetObjectCode returned zero or less for the mapped name. Any name
			// whose last five characters are "rvice" takes this path. Exceptions raised by the
			// service calls below are not caught here, so they reach the caller and the node
			// stays.
			SAPbobsCOM.CompanyService mySc = null;
			string strName = null;

			strName = txtObjectName.Text;

			// Each branch obtains the company service, casts it to the specific service type, and
			// reads the schema of that service's data interface into text. Only one branch can
			// match, and a name that matches no branch leaves text null.
			if (strName == "DunningTermsService")
			{
				object oBs = null;
				SAPbobsCOM.DunningTermsService oSc = null;
				SAPbobsCOM.DunningTerm oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DunningTermsService);
				oSc = (SAPbobsCOM.DunningTermsService)oBs;
				oDu = (SAPbobsCOM.DunningTerm)oSc.GetDataInterface(SAPbobsCOM.DunningTermsServiceDataInterfaces.dntsDunningTerm);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ProfitCentersService")
			{
				object oBs = null;
				SAPbobsCOM.ProfitCentersService oSc = null;
				SAPbobsCOM.ProfitCenter oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ProfitCentersService);
				oSc = (SAPbobsCOM.ProfitCentersService)oBs;
				oDu = (SAPbobsCOM.ProfitCenter)oSc.GetDataInterface(SAPbobsCOM.ProfitCentersServiceDataInterfaces.pcsProfitCenter);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "PredefinedTextService")
			{
				object oBs = null;
				SAPbobsCOM.PredefinedTextsService oSc = null;
				SAPbobsCOM.PredefinedText oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.PredefinedTextService);
				oSc = (SAPbobsCOM.PredefinedTextsService)oBs;
				oDu = (SAPbobsCOM.PredefinedText)oSc.GetDataInterface(SAPbobsCOM.PredefinedTextsServiceDataInterfaces.ptsPredefinedText);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "CashDiscountService")
			{
				object oBs = null;
				SAPbobsCOM.CashDiscountsService oSc = null;
				SAPbobsCOM.CashDiscount oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.CashDiscountService);
				oSc = (SAPbobsCOM.CashDiscountsService)oBs;
				oDu = (SAPbobsCOM.CashDiscount)oSc.GetDataInterface(SAPbobsCOM.CashDiscountsServiceDataInterfaces.csCashDiscount);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "NCMCodesSetupService")
			{
				object oBs = null;
				SAPbobsCOM.NCMCodesSetupService oSc = null;
				SAPbobsCOM.NCMCodeSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.NCMCodesSetupService);
				oSc = (SAPbobsCOM.NCMCodesSetupService)oBs;
				oDu = (SAPbobsCOM.NCMCodeSetup)oSc.GetDataInterface(SAPbobsCOM.NCMCodesSetupServiceDataInterfaces.ncsCodeSetup);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "DNFCodeSetupService")
			{
				object oBs = null;
				SAPbobsCOM.DNFCodeSetupService oSc = null;
				SAPbobsCOM.DNFCodeSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DNFCodeSetupService);
				oSc = (SAPbobsCOM.DNFCodeSetupService)oBs;
				oDu = (SAPbobsCOM.DNFCodeSetup)oSc.GetDataInterface(SAPbobsCOM.DNFCodeSetupServiceDataInterfaces.dcssDNFCodeSetup);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "DistributionRulesService")
			{
				object oBs = null;
				SAPbobsCOM.DistributionRulesService oSc = null;
				SAPbobsCOM.DistributionRule oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DistributionRulesService);
				oSc = (SAPbobsCOM.DistributionRulesService)oBs;
				oDu = (SAPbobsCOM.DistributionRule)oSc.GetDataInterface(SAPbobsCOM.DistributionRulesServiceDataInterfaces.distRulesServiceDistributionRule);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "MaterialRevaluationFIFOService")
			{
				object oBs = null;
				SAPbobsCOM.MaterialRevaluationFIFOService oSc = null;
				SAPbobsCOM.MaterialRevaluationFIFO oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.MaterialRevaluationFIFOService);
				oSc = (SAPbobsCOM.MaterialRevaluationFIFOService)oBs;
				oDu = (SAPbobsCOM.MaterialRevaluationFIFO)oSc.GetDataInterface(SAPbobsCOM.MaterialRevaluationFIFOServiceDataInterfaces.mrfsMaterialRevaluationFIFO);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ExternalCallsService")
			{
				// None of the caption mappings above produce this name or the similar names that
				// follow, such as BankStatementsService, CountriesService, DimensionsService and
				// SeriesService. They are reached only when the numeric fallback lookup returns
				// them.
				object oBs = null;
				SAPbobsCOM.ExternalCallsService oSc = null;
				SAPbobsCOM.ExternalCall oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ExternalCallsService);
				oSc = (SAPbobsCOM.ExternalCallsService)oBs;
				oDu = (SAPbobsCOM.ExternalCall)oSc.GetDataInterface(SAPbobsCOM.ExternalCallsServiceDataInterfaces.ecsConfig);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ProjectsService")
			{
				object oBs = null;
				SAPbobsCOM.ProjectsService oSc = null;
				SAPbobsCOM.Project oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ProjectsService);
				oSc = (SAPbobsCOM.ProjectsService)oBs;
				oDu = (SAPbobsCOM.Project)oSc.GetDataInterface(SAPbobsCOM.ProjectsServiceDataInterfaces.psProject);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "BankStatementsService")
			{
				object oBs = null;
				SAPbobsCOM.BankStatementsService oSc = null;
				SAPbobsCOM.BankStatement oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BankStatementsService);
				oSc = (SAPbobsCOM.BankStatementsService)oBs;
				oDu = (SAPbobsCOM.BankStatement)oSc.GetDataInterface(SAPbobsCOM.BankStatementsServiceDataInterfaces.bssBankStatement);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "AlternativeItemsService")
			{
				object oBs = null;
				SAPbobsCOM.AlternativeItemsService oSc = null;
				SAPbobsCOM.AlternativeItem oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.AlternativeItemsService);
				oSc = (SAPbobsCOM.AlternativeItemsService)oBs;
				oDu = (SAPbobsCOM.AlternativeItem)oSc.GetDataInterface(SAPbobsCOM.AlternativeItemsServiceDataInterfaces.aisAlternativeItem);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "AccountCategoryService")
			{
				object oBs = null;
				SAPbobsCOM.AccountCategoryService oSc = null;
				SAPbobsCOM.AccountCategory oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.AccountCategoryService);
				oSc = (SAPbobsCOM.AccountCategoryService)oBs;
				oDu = (SAPbobsCOM.AccountCategory)oSc.GetDataInterface(SAPbobsCOM.AccountCategoryServiceDataInterfaces.acsAccountCategory);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "BOEDocumentTypesService")
			{
				object oBs = null;
				SAPbobsCOM.BOEDocumentTypesService oSc = null;
				SAPbobsCOM.BOEDocumentType oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEDocumentTypesService);
				oSc = (SAPbobsCOM.BOEDocumentTypesService)oBs;
				oDu = (SAPbobsCOM.BOEDocumentType)oSc.GetDataInterface(SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces.bdtsBOEDocumentType);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "BOEPortfoliosService")
			{
				object oBs = null;
				SAPbobsCOM.BOEPortfoliosService oSc = null;
				SAPbobsCOM.BOEPortfolio oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEPortfoliosService);
				oSc = (SAPbobsCOM.BOEPortfoliosService)oBs;
				oDu = (SAPbobsCOM.BOEPortfolio)oSc.GetDataInterface(SAPbobsCOM.BOEPortfoliosServiceDataInterfaces.bpsBOEPortfolio);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "BOEInstructionsService")
			{
				object oBs = null;
				SAPbobsCOM.BOEDocumentTypesService oSc = null;
				SAPbobsCOM.BOEInstruction oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BOEPaymentInstructionService);
				oSc = (SAPbobsCOM.BOEDocumentTypesService)oBs;
				oDu = (SAPbobsCOM.BOEInstruction)oSc.GetDataInterface(SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces.bdtsBOEDocumentType);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "CountriesService")
			{
				object oBs = null;
				SAPbobsCOM.CountriesService oSc = null;
				SAPbobsCOM.Country oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.CountriesService);
				oSc = (SAPbobsCOM.CountriesService)oBs;
				oDu = (SAPbobsCOM.Country)oSc.GetDataInterface(SAPbobsCOM.CountriesServiceDataInterfaces.csCountry);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SalesOpportunityInterestsSetupService")
			{
				object oBs = null;
				SAPbobsCOM.SalesOpportunityInterestsSetupService oSc = null;
				SAPbobsCOM.SalesOpportunityInterestSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityInterestsSetupService);
				oSc = (SAPbobsCOM.SalesOpportunityInterestsSetupService)oBs;
				oDu = (SAPbobsCOM.SalesOpportunityInterestSetup)oSc.GetDataInterface(SAPbobsCOM.SalesOpportunityInterestsSetupServiceDataInterfaces.soisDataInterest);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SalesOpportunitySourcesSetupService")
			{
				object oBs = null;
				SAPbobsCOM.SalesOpportunitySourcesSetupService oSc = null;
				SAPbobsCOM.SalesOpportunitySourceSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunitySourcesSetupService);
				oSc = (SAPbobsCOM.SalesOpportunitySourcesSetupService)oBs;
				oDu = (SAPbobsCOM.SalesOpportunitySourceSetup)oSc.GetDataInterface(sourcesInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SalesOpportunityCompetitorsSetupService")
			{
				object oBs = null;
				SAPbobsCOM.SalesOpportunityCompetitorsSetupService oSc = null;
				SAPbobsCOM.SalesOpportunityCompetitorSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityCompetitorsSetupService);
				oSc = (SAPbobsCOM.SalesOpportunityCompetitorsSetupService)oBs;
				oDu = (SAPbobsCOM.SalesOpportunityCompetitorSetup)oSc.GetDataInterface(competitorsInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SalesOpportunityReasonsSetupService")
			{
				object oBs = null;
				SAPbobsCOM.SalesOpportunityReasonsSetupService oSc = null;
				SAPbobsCOM.SalesOpportunityReasonSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SalesOpportunityReasonsSetupService);
				oSc = (SAPbobsCOM.SalesOpportunityReasonsSetupService)oBs;
				oDu = (SAPbobsCOM.SalesOpportunityReasonSetup)oSc.GetDataInterface(SAPbobsCOM.SalesOpportunityReasonsSetupServiceDataInterfaces.sorsDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ServiceCallStatusService")
			{
				object oBs = null;
				SAPbobsCOM.ServiceCallStatusService oSc = null;
				SAPbobsCOM.ServiceCallStatus oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallStatusService);
				oSc = (SAPbobsCOM.ServiceCallStatusService)oBs;
				oDu = (SAPbobsCOM.ServiceCallStatus)oSc.GetDataInterface(SAPbobsCOM.ServiceCallStatusServiceDataInterfaces.ssssServiceCallStatus);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ServiceCallProblemTypesService")
			{
				object oBs = null;
				SAPbobsCOM.ServiceCallProblemTypesService oSc = null;
				SAPbobsCOM.ServiceCallProblemType oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallProblemTypesService);
				oSc = (SAPbobsCOM.ServiceCallProblemTypesService)oBs;
				oDu = (SAPbobsCOM.ServiceCallProblemType)oSc.GetDataInterface(SAPbobsCOM.ServiceCallProblemTypesServiceDataInterfaces.sptsServiceCallProblemType);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "DepartmentsService")
			{
				object oBs = null;
				SAPbobsCOM.DepartmentsService oSc = null;
				SAPbobsCOM.Department oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DepartmentsService);
				oSc = (SAPbobsCOM.DepartmentsService)oBs;
				oDu = (SAPbobsCOM.Department)oSc.GetDataInterface(SAPbobsCOM.DepartmentsServiceDataInterfaces.dsDepartment);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "EmployeeRolesSetupService")
			{
				object oBs = null;
				SAPbobsCOM.EmployeeRolesSetupService oSc = null;
				SAPbobsCOM.EmployeeRoleSetup oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.EmployeeRolesSetupService);
				oSc = (SAPbobsCOM.EmployeeRolesSetupService)oBs;
				oDu = (SAPbobsCOM.EmployeeRoleSetup)oSc.GetDataInterface(SAPbobsCOM.EmployeeRolesSetupServiceDataInterfaces.ersDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "BranchesService")
			{
				object oBs = null;
				SAPbobsCOM.BranchesService oSc = null;
				SAPbobsCOM.Branch oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BranchesService);
				oSc = (SAPbobsCOM.BranchesService)oBs;
				oDu = (SAPbobsCOM.Branch)oSc.GetDataInterface(SAPbobsCOM.BranchesServiceDataInterfaces.bsBranch);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ServiceCallTypesService")
			{
				object oBs = null;
				SAPbobsCOM.ServiceCallTypesService oSc = null;
				SAPbobsCOM.ServiceCallType oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallTypesService);
				oSc = (SAPbobsCOM.ServiceCallTypesService)oBs;
				oDu = (SAPbobsCOM.ServiceCallType)oSc.GetDataInterface(SAPbobsCOM.ServiceCallTypesServiceDataInterfaces.stsServiceCallType);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ServiceCallOriginsService")
			{
				object oBs = null;
				SAPbobsCOM.ServiceCallOriginsService oSc = null;
				SAPbobsCOM.ServiceCallOrigin oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallOriginsService);
				oSc = (SAPbobsCOM.ServiceCallOriginsService)oBs;
				oDu = (SAPbobsCOM.ServiceCallOrigin)oSc.GetDataInterface(originsInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ServiceCallSolutionStatusService")
			{
				object oBs = null;
				SAPbobsCOM.ServiceCallSolutionStatusService oSc = null;
				SAPbobsCOM.ServiceCallSolutionStatus oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceCallSolutionStatusService);
				oSc = (SAPbobsCOM.ServiceCallSolutionStatusService)oBs;
				oDu = (SAPbobsCOM.ServiceCallSolutionStatus)oSc.GetDataInterface(SAPbobsCOM.ServiceCallSolutionStatusServiceDataInterfaces.scssDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "DimensionsService")
			{
				object oBs = null;
				SAPbobsCOM.DimensionsService oSc = null;
				SAPbobsCOM.Dimension oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DimensionsService);
				oSc = (SAPbobsCOM.DimensionsService)oBs;
				oDu = (SAPbobsCOM.Dimension)oSc.GetDataInterface(SAPbobsCOM.DimensionsServiceDataInterfaces.dimsDimension);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "FinancialYearsService")
			{
				object oBs = null;
				SAPbobsCOM.FinancialYearsService oSc = null;
				SAPbobsCOM.FinancialYear oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.FinancialYearsService);
				oSc = (SAPbobsCOM.FinancialYearsService)oBs;
				oDu = (SAPbobsCOM.FinancialYear)oSc.GetDataInterface(SAPbobsCOM.FinancialYearsServiceDataInterfaces.fyDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SectionsService")
			{
				object oBs = null;
				SAPbobsCOM.SectionsService oSc = null;
				SAPbobsCOM.Section oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SectionsService);
				oSc = (SAPbobsCOM.SectionsService)oBs;
				oDu = (SAPbobsCOM.Section)oSc.GetDataInterface(SAPbobsCOM.SectionsServiceDataInterfaces.ssDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "StatesService")
			{
				object oBs = null;
				SAPbobsCOM.StatesService oSc = null;
				SAPbobsCOM.State oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.StatesService);
				oSc = (SAPbobsCOM.StatesService)oBs;
				oDu = (SAPbobsCOM.State)oSc.GetDataInterface(SAPbobsCOM.StatesServiceDataInterfaces.stsDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "SeriesService")
			{
				object oBs = null;
				SAPbobsCOM.SeriesService oSc = null;
				SAPbobsCOM.Series oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.SeriesService);
				oSc = (SAPbobsCOM.SeriesService)oBs;
				oDu = (SAPbobsCOM.Series)oSc.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.ssDataInterface);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "ReportLayoutsService")
			{
				object oBs = null;
				SAPbobsCOM.ReportLayoutsService oSc = null;
				SAPbobsCOM.ReportLayout oDu = null;

				mySc = ModMain.vCmp.GetCompanyService();
				oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportLayoutsService);
				oSc = (SAPbobsCOM.ReportLayoutsService)oBs;
				oDu = (SAPbobsCOM.ReportLayout)oSc.GetDataInterface(SAPbobsCOM.ReportLayoutsServiceDataInterfaces.rlsReportLayout);
				text = oDu.GetXMLSchema();
			}

			else if (strName == "AccountsService" || strName == "UserMenusService" || strName == "AlertManagementService" || strName == "ReportFilterService")
			{
				// Naming Different
			}
			else
			{

				// Services listed below exist only when versionHighEight is true. Otherwise text
				// stays null and the node is removed at the end.
				if (DTW.ClassExtension.versionHighEight())
				{
					if (strName == "AccrualTypesService")
					{
						object oBs = null;
						SAPbobsCOM.AccrualTypesService oSc = null;
						SAPbobsCOM.AccrualType oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.AccrualTypesService);
						oSc = (SAPbobsCOM.AccrualTypesService)oBs;
						oDu = (SAPbobsCOM.AccrualType)oSc.GetDataInterface(SAPbobsCOM.AccrualTypesServiceDataInterfaces.atsAccrualType);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "ActivitiesService")
					{
						object oBs = null;
						SAPbobsCOM.ActivitiesService oSc = null;
						SAPbobsCOM.Activity oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ActivitiesService);
						oSc = (SAPbobsCOM.ActivitiesService)oBs;
						oDu = (SAPbobsCOM.Activity)oSc.GetDataInterface(SAPbobsCOM.ActivitiesServiceDataInterfaces.asDataInterface);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "BankChargesAllocationCodesService")
					{
						object oBs = null;
						SAPbobsCOM.BankChargesAllocationCodesService oSc = null;
						SAPbobsCOM.BankChargesAllocationCode oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BankChargesAllocationCodesService);
						oSc = (SAPbobsCOM.BankChargesAllocationCodesService)oBs;
						oDu = (SAPbobsCOM.BankChargesAllocationCode)oSc.GetDataInterface(SAPbobsCOM.BankChargesAllocationCodesServiceDataInterfaces.bcacsDataInterface);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "DepositsService")
					{
						object oBs = null;
						SAPbobsCOM.DepositsService oSc = null;
						SAPbobsCOM.Deposit oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						// The ServiceTypes member is DepositService, singular, although the mapped
						// name and the service class use the plural.
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.DepositService);
						oSc = (SAPbobsCOM.DepositsService)oBs;
						oDu = (SAPbobsCOM.Deposit)oSc.GetDataInterface(SAPbobsCOM.DepositsServiceDataInterfaces.dsDeposit);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "ReportTypesService")
					{
						object oBs = null;
						SAPbobsCOM.ReportTypesService oSc = null;
						SAPbobsCOM.ReportType oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportTypesService);
						oSc = (SAPbobsCOM.ReportTypesService)oBs;
						oDu = (SAPbobsCOM.ReportType)oSc.GetDataInterface(SAPbobsCOM.ReportTypesServiceDataInterfaces.rptsDataInterface);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "MaterialGroupsService")
					{
						object oBs = null;
						SAPbobsCOM.MaterialGroupsService oSc = null;
						SAPbobsCOM.MaterialGroup oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.MaterialGroupsService);
						oSc = (SAPbobsCOM.MaterialGroupsService)oBs;
						oDu = (SAPbobsCOM.MaterialGroup)oSc.GetDataInterface(SAPbobsCOM.MaterialGroupsServiceDataInterfaces.mgsMaterialGroup);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "PaymentBlocksService")
					{
						object oBs = null;
						SAPbobsCOM.PaymentBlocksService oSc = null;
						SAPbobsCOM.PaymentBlock oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.PaymentBlocksService);
						oSc = (SAPbobsCOM.PaymentBlocksService)oBs;
						oDu = (SAPbobsCOM.PaymentBlock)oSc.GetDataInterface(SAPbobsCOM.PaymentBlocksServiceDataInterfaces.pbsDataInterface);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "ServiceGroupsService")
					{
						object oBs = null;
						SAPbobsCOM.ServiceGroupsService oSc = null;
						SAPbobsCOM.ServiceGroup oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ServiceGroupsService);
						oSc = (SAPbobsCOM.ServiceGroupsService)oBs;
						oDu = (SAPbobsCOM.ServiceGroup)oSc.GetDataInterface(SAPbobsCOM.ServiceGroupsServiceDataInterfaces.sgsDataInterface);
						text = oDu.GetXMLSchema();
					}

					else if (strName == "TaxCodeDeterminationsService")
					{
						object oBs = null;
						SAPbobsCOM.TaxCodeDeterminationsService oSc = null;
						SAPbobsCOM.TaxCodeDetermination oDu = null;

						mySc = ModMain.vCmp.GetCompanyService();
						oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.TaxCodeDeterminationsService);
						oSc = (SAPbobsCOM.TaxCodeDeterminationsService)oBs;
						oDu = (SAPbobsCOM.TaxCodeDetermination)oSc.GetDataInterface(SAPbobsCOM.TaxCodeDeterminationsServiceDataInterfaces.tcdsDataInterface);
						text = oDu.GetXMLSchema();
					}

					// This check sits inside the versionHighEight block, so these services are
					// resolved only when both version checks pass. It is a separate if rather than
					// an else-if, so it runs even when a name above already matched. Because the
					// names do not overlap, text is set at most once.
					if (DTW.ClassExtension.versionHighEightOne())
					{
						// All three blanket agreement captions end up here, so they share one
						// schema and are removed or kept together.
						if (strName == "BlanketAgreementsService")
						{
							object oBs = null;
							SAPbobsCOM.BlanketAgreementsService oSc = null;
							SAPbobsCOM.BlanketAgreement oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.BlanketAgreementsService);
							oSc = (SAPbobsCOM.BlanketAgreementsService)oBs;
							oDu = (SAPbobsCOM.BlanketAgreement)oSc.GetDataInterface(SAPbobsCOM.BlanketAgreementsServiceDataInterfaces.bansBlanketAgreement);
							text = oDu.GetXMLSchema();
						}

						else if (strName == "TargetGroupsService")
						{
							object oBs = null;
							SAPbobsCOM.TargetGroupsService oSc = null;
							SAPbobsCOM.TargetGroup oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.TargetGroupsService);
							oSc = (SAPbobsCOM.TargetGroupsService)oBs;
							oDu = (SAPbobsCOM.TargetGroup)oSc.GetDataInterface(SAPbobsCOM.TargetGroupsServiceDataInterfaces.tgsTargetGroup);
							text = oDu.GetXMLSchema();
						}

						else if (strName == "CampaignsService")
						{
							object oBs = null;
							SAPbobsCOM.CampaignsService oSc = null;
							SAPbobsCOM.Campaign oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.CampaignsService);
							oSc = (SAPbobsCOM.CampaignsService)oBs;
							oDu = (SAPbobsCOM.Campaign)oSc.GetDataInterface(SAPbobsCOM.CampaignsServiceDataInterfaces.csDataInterface);
							text = oDu.GetXMLSchema();
						}

						else if (strName == "LandedCostsService")
						{
							object oBs = null;
							SAPbobsCOM.LandedCostsService oSc = null;
							SAPbobsCOM.LandedCost oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.LandedCostsService);
							oSc = (SAPbobsCOM.LandedCostsService)oBs;
							oDu = (SAPbobsCOM.LandedCost)oSc.GetDataInterface(SAPbobsCOM.LandedCostsServiceDataInterfaces.lcsLandedCost);
							text = oDu.GetXMLSchema();
						}

						else if (strName == "ApprovalStagesService")
						{
							object oBs = null;
							SAPbobsCOM.ApprovalStagesService oSc = null;
							SAPbobsCOM.ApprovalStage oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalStagesService);
							oSc = (SAPbobsCOM.ApprovalStagesService)oBs;
							oDu = (SAPbobsCOM.ApprovalStage)oSc.GetDataInterface(SAPbobsCOM.ApprovalStagesServiceDataInterfaces.astsSetup);
							text = oDu.GetXMLSchema();
						}

						else if (strName == "ApprovalTemplatesService")
						{
							object oBs = null;
							SAPbobsCOM.ApprovalTemplatesService oSc = null;
							SAPbobsCOM.ApprovalTemplate oDu = null;

							mySc = ModMain.vCmp.GetCompanyService();
							oBs = mySc.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalTemplatesService);
							oSc = (SAPbobsCOM.ApprovalTemplatesService)oBs;
							oDu = (SAPbobsCOM.ApprovalTemplate)oSc.GetDataInterface(SAPbobsCOM.ApprovalTemplatesServiceDataInterfaces.atsSetup);
							text = oDu.GetXMLSchema();
						}

					}
				}
			}

			// Text is still null when no branch above matched, including the AccountsService,
			// UserMenusService, AlertManagementService and ReportFilterService names and names
			// gated behind a version check that failed. Strings.InStr treats a null string as
			// empty and returns 0, so in those cases the node is always removed.
			if (Strings.InStr(1, text, "U_") > 1 == false)
				node.Remove(); // There is no UDF, so remove from the UDF form
		}
		else
		{
			// Reached when the object code is not positive and the name does not end in "rvice".
			// If the caption is missing from objSvrNameInfo, the node is left in place. This
			// differs from the service path, where an unresolved name removes the node.
			if (DTW.ClassExtension.objSvrNameInfo.ContainsKey(strObjectName) == true)
			{
				// This is a two-step lookup. The caption gives a key into newObjInfomation, and
				// the schema stored there is tested for "U_" in the same way as the other paths.
				text = DTW.ClassExtension.newObjInfomation[DTW.ClassExtension.objSvrNameInfo[strObjectName]].objServiceSchema;
				if (Strings.InStr(1, text, "U_") > 1 == false)
					node.Remove(); // There is no UDF, so remove from the UDF form
			}
		}
	}
}
}

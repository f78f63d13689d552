using System;
using System.Collections.Generic;
using SAPbobsCOM;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace DTW
{
    public static partial class ClassExtension
    {
        /// <summary>
        /// These flags are filled only by InntConfig, and each one stays false until that method
        /// runs.
        /// </summary>
        private static bool VersionHighSeven;

        private static bool VersionHighEight;

        private static bool VersionHighEightOne;

        private static bool IsVersionNine;

        /// <summary>
        /// Zero means the value has not been loaded yet; see IsVersionHigherCheck.
        /// </summary>
        public static int apiVersionInt32;

#if UNUSED_COPY // declared in ClassExtension.Helpers.cs, which is built
        public static string apiVersion;
#endif

     
        /// <summary>
        /// 构建DTW左侧树形菜单
        /// 
        /// </summary>
        public static void SetDTWMenu(ref TreeView tvwObjectStructure, ref UserTables UserTables, ref ComboBox cbo, ref TreeNode oNodexLevel1, ref TreeNode oOthers)
        {
            int oUDT_Count = 0;
            int m = 0;
            int k = 0;

            //主菜单
            TreeNode oNodex_Admin = null;
            //Financials
            TreeNode oNodex_Fin = null;
            //Opportunities
            TreeNode oNodex_Opp = null;
            //Sales
            TreeNode oNodex_Sal = null;
            //Purchasing
            TreeNode oNodex_Pur = null;
            //Business Partners
            TreeNode oNodex_Bus = null;
            //Banking
            TreeNode oNodex_Ban = null;
            //Inventory
            TreeNode oNodex_Inv = null;
            //Resources
            TreeNode oNodex_Res = null;
            //Production
            TreeNode oNodex_Pro = null;
            //MRP
            TreeNode oNodex_Mrp = null;
            //Service 
            TreeNode oNodex_Ser = null;
            //Human Resources
            TreeNode oNodex_Hum = null;
            //User Defined Data
            TreeNode oNodex_Cus = null;
            //Administration 往左侧树结构中加入节点，并返回添加的节点引用。
            oNodex_Admin = tvwObjectStructure.Nodes.Add("Administration", "Administration");
            //Financials 添加节点
            oNodex_Fin = tvwObjectStructure.Nodes.Add("Financials", "Financials");
            //Opportunities 添加节点
            oNodex_Opp = tvwObjectStructure.Nodes.Add("SalesOpportunities", "Opportunities");
            //Sales 添加节点
            oNodex_Sal = tvwObjectStructure.Nodes.Add("Sales", "Sales");
            //Purchasing 添加节点
            oNodex_Pur = tvwObjectStructure.Nodes.Add("oPurchasing", "Purchasing");
            //BusinessPartners 添加节点
            oNodex_Bus = tvwObjectStructure.Nodes.Add("BusinessPartners", "Business Partners");
            //Banking 添加节点
            oNodex_Ban = tvwObjectStructure.Nodes.Add("Banking", "Banking");
            //Inventory 添加节点
            oNodex_Inv = tvwObjectStructure.Nodes.Add("Inventory", "Inventory");
            //Resources 添加节点
            oNodex_Res = tvwObjectStructure.Nodes.Add("Resources", "Resources");
            //Production 添加节点
            oNodex_Pro = tvwObjectStructure.Nodes.Add("Production", "Production");
            //MRP 添加节点
            oNodex_Mrp = tvwObjectStructure.Nodes.Add("MRP", "MRP");
            //Service 添加节点
            oNodex_Ser = tvwObjectStructure.Nodes.Add("Service", "Service");
            //HumanResources 添加节点
            oNodex_Hum = tvwObjectStructure.Nodes.Add("HumanResources", "Human Resources");
            //UserDefinedData 添加节点
            oNodex_Cus = tvwObjectStructure.Nodes.Add("UserDefinedData", "User Defined Data");
            //Others 添加节点
            oOthers = tvwObjectStructure.Nodes.Add("Others", "Others");

            //^^^^^^^^^最上层节点为Administration、Financials、SalesOpportunities、Sales、Purchasing、BusinessPartners、Banking、Inventory、Resource、Production、MRP、Service、HumanResources、UserDefineData
            //Administration  Level 1  行开始
            oNodexLevel1 = oNodex_Admin;
            // Leaves are added in display order, so the order of these calls is the order shown in
            // the tree.
            AddSetupDLeafNode(oNodexLevel1, 2001, "Exchange Rates and Indexes");

            //SystemInitialization Level 2   列开始
            TreeNode oNodex2 = AddMenuNode(oNodexLevel1, "System Initialization", "System Initialization");
            // An empty or null strLocation shows every location-specific entry, so with no
            // location set all country branches of the menu appear together.
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "Israel")
            {
                AddSetupDLeafNode(oNodex2, 117, "Deduction Tax Groups");
            }
            AddSetupDLeafNode(oNodex2, 125, "Additional Expenses");
            AddSetupDLeafNode(oNodex2, 221, "Attachments2");
            AddSetupDLeafNode(oNodex2, 223, "User Languages");
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex2, 6016, "States");
            }
            //Authorization Level 3           层开始
            TreeNode oNodex3 = AddMenuNode(oNodex2, "Authorization", "Authorization");
            AddSetupDLeafNode(oNodex3, 214, "User Permission Tree");
            //LeafNodeEnd          层结束
            //Opening Balance Level 3            层开始
            oNodex3 = AddMenuNode(oNodex2, "Opening Balances", "Opening Balances");
            // Both opening balance entries share id -9, so any code that looks a node up by this
            // id cannot tell them apart.
            AddSetupDLeafNode(oNodex3, -9, "G/L Accounts Opening Balance");
            AddSetupDLeafNode(oNodex3, -9, "Business Partners Opening Balance");
            //LeafNodeEnd           层结束

            //Setup Level 2            列开始
            TreeNode oNodex_Admin2 = AddMenuNode(oNodexLevel1, "Setup", "Setup");

            //General Level 3             层开始
            TreeNode oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "General", "General");
            AddSetupDLeafNode(oNodex_Admin3, 12, "Users");
            AddSetupDLeafNode(oNodex_Admin3, 200, "Territories");
            AddSetupDLeafNode(oNodex_Admin3, 65, "Commission Groups");
            AddSetupDLeafNode(oNodex_Admin3, 53, "Sales Employees");
            AddSetupDLeafNode(oNodex_Admin3, 93, "User Default Groups");
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6003, "Predefined Text");
                AddSetupDLeafNode(oNodex_Admin3, 6022, "Departments");
                AddSetupDLeafNode(oNodex_Admin3, 6082, "Branches");
            }
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6105, "Report Types");
            }
            //LeafNodeEnd              层结束


            //Financials Level 3             层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupFinancials", "Financials");
            TreeNode oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "G/L Account Determination", "G/L Account Determination");
            AddSetupDLeafNode(oNodex_Admin3_4, 1470000057, "Advanced GL Account Determination Rules - Inventory");
            AddSetupDLeafNode(oNodex_Admin3_4, 1470000048, "Determination Criteria - Inventory");
            AddSetupDLeafNode(oNodex_Admin3, 37, "Currencies");
            AddSetupDLeafNode(oNodex_Admin3, 142, "Account Segmentation");
            AddSetupDLeafNode(oNodex_Admin3, 143, "Account Segmentation Categories");
            AddSetupDLeafNode(oNodex_Admin3, 145, "Forms 1099");
            // Branch support is read from the live company's admin info. When it is on, object 247
            // is shown as "Branches" and the location check is skipped; when it is off, object 247
            // is shown as "Business Places" only for South Korea or when no location is set.
            if (((IAdminInfo)(((ICompanyService)ModMain.vCmp.GetCompanyService()).GetAdminInfo())).EnableBranches == SAPbobsCOM.BoYesNoEnum.tYES)
            {
                AddSetupDLeafNode(oNodex_Admin3, 247, "Branches");
            }
            else if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "South Korea")
            {
                AddSetupDLeafNode(oNodex_Admin3, 247, "Business Places");
            }
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6011, "Projects");
            }
            //Tax Level 4           层开始
            oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "Tax", "Tax");
            AddSetupDLeafNode(oNodex_Admin3_4, 5, "Tax Groups");
            // Argentina uses a different object id for Withholding Tax than every other location,
            // and that includes locations left empty.
            if (ModLoadSub.strLocation == "Argentina")
            {
                AddSetupDLeafNode(oNodex_Admin3_4, 234000019, "Withholding Tax");
            }
            else
            {
                AddSetupDLeafNode(oNodex_Admin3_4, 178, "Withholding Tax");
            }
            AddSetupDLeafNode(oNodex_Admin3_4, 126, "Sales Tax Authorities");
            AddSetupDLeafNode(oNodex_Admin3_4, 127, "Sales Tax Authorities Types");
            AddSetupDLeafNode(oNodex_Admin3_4, 128, "Sales Tax Codes");
            //LeafNodeEnd             层结束

            //TDS Level 4             层开始
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "India")
            {
                oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "TDS", "TDS");
            }
            //LeafNodeEnd             层结束
            if (versionHighEight())
            {
                // These entries go under whichever node oNodex_Admin3_4 holds at this point,
                // either TDS or Tax.
                AddSetupDLeafNode(oNodex_Admin3_4, 6109, "Tax Code Determination");
                TreeNode oNodex_Admin3_5 = AddMenuNode(oNodex_Admin3_4, "ItemClassification", "Item Classification");
                AddSetupDLeafNode(oNodex_Admin3_5, 6106, "Material Groups");
                AddSetupDLeafNode(oNodex_Admin3_5, 6108, "Service Groups");
            }
            if (versionNine())
            {
                oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "Fixed Assets", "Fixed Assets");
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000002, NewServiceStr.adt);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000000, NewServiceStr.dtp);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000004, NewServiceStr.dpp);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000003, NewServiceStr.dpa);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000032, NewServiceStr.acs);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000046, NewServiceStr.ags);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000220, NewServiceStr.adg);
                AddSetupDLeafNode(oNodex_Admin3_4, 1470000226, NewServiceStr.faa);
            }
            oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "Intrastat", "Intrastat");
            AddSetupDLeafNode(oNodex_Admin3_4, 1470000035, NewServiceStr.dci);
            //LeafNodeEnd         层结束

            //Opportunities   Level 3         层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupSalesOpportunities", "Opportunities");
            AddSetupDLeafNode(oNodex_Admin3, 101, "Opportunity Stages");
            AddSetupDLeafNode(oNodex_Admin3, 212, "Relationships");
            //LeafNodeEnd         层结束

            //Purchasing  Level 3    层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupPurchasing", "Purchasing");
            AddSetupDLeafNode(oNodex_Admin3, 48, "Landed Costs");
            //LeafNodeEnd      层结束

            //Business Partners Level 3  层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupBusiness Partners", "Business Partners");
            AddSetupDLeafNode(oNodex_Admin3, 10, "Business Partner Groups");
            AddSetupDLeafNode(oNodex_Admin3, 217, "Activity Status");
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "Japan")
            {
                AddSetupDLeafNode(oNodex_Admin3, 261, "Closing Date Procedure");
            }
            AddSetupDLeafNode(oNodex_Admin3, 278, "BPFiscalRegistryID");
            AddSetupDLeafNode(oNodex_Admin3, 150, "Business Partner Priorities");
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6001, "Dunning Terms");
                AddSetupDLeafNode(oNodex_Admin3, 6004, "Cash Discount");
            }
            if (versionHighEightOne())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6203, "Target Group");
            }
            AddSetupDLeafNode(oNodex_Admin3, 234000004, "E-Mail Group");
            //LeafNodeEnd      层结束

            //Banking  Level 3   层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupBanking", "Banking");
            AddSetupDLeafNode(oNodex_Admin3, 3, "Banks");
            AddSetupDLeafNode(oNodex_Admin3, 36, "Credit Cards");
            AddSetupDLeafNode(oNodex_Admin3, 70, "Credit Card Payment Methods");
            AddSetupDLeafNode(oNodex_Admin3, 71, "Credit Card Payment");
            AddSetupDLeafNode(oNodex_Admin3, 231, "House Bank Accounts");
            AddSetupDLeafNode(oNodex_Admin3, 147, "Payment Methods");
            if (versionHighEight())
            {
                AddSetupDLeafNode(oNodex_Admin3, 6103, "Bank Charges Allocation Codes");
            }
            //LeafNodeEnd        层结束

            //Inventory     Level 3         层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupInventory", "Inventory");
            AddSetupDLeafNode(oNodex_Admin3, 52, "Item Groups");
            AddSetupDLeafNode(oNodex_Admin3, 8, "Item Properties");
            AddSetupDLeafNode(oNodex_Admin3, 64, "Warehouses");
            AddSetupDLeafNode(oNodex_Admin3, 10000199, NewServiceStr.uom);
            AddSetupDLeafNode(oNodex_Admin3, 10000197, NewServiceStr.ugp);
            AddSetupDLeafNode(oNodex_Admin3, 43, "Manufacturers");
            AddSetupDLeafNode(oNodex_Admin3, 49, "Shipping Types");
            AddSetupDLeafNode(oNodex_Admin3, 50, "Length and Width UoM");
            AddSetupDLeafNode(oNodex_Admin3, 51, "Weight UoM");
            AddSetupDLeafNode(oNodex_Admin3, 56, "Customs Groups");
            AddSetupDLeafNode(oNodex_Admin3, 144, "Warehouse Locations");
            AddSetupDLeafNode(oNodex_Admin3, 146, "Inventory Cycles");
            AddSetupDLeafNode(oNodex_Admin3, 1470000092, NewServiceStr.ccs);
            //LeafNodeEnd              层结束


            if (versionNine())
            {
                //Bin Locations   Level 4  层开始
                oNodex_Admin3_4 = AddMenuNode(oNodex_Admin3, "Bin Locations", "\tBin Locations");
                AddSetupDLeafNode(oNodex_Admin3_4, 10000205, NewServiceStr.bsl);
                AddSetupDLeafNode(oNodex_Admin3_4, 10000204, NewServiceStr.bat);
                AddSetupDLeafNode(oNodex_Admin3_4, 10000203, NewServiceStr.bfc);
                //LeafNodeEnd    层结束
            }


            //Resource   Level 3         层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "AdministrationSetupResources", "Resources");
            AddSetupDLeafNode(oNodex_Admin3, 292, NewServiceStr.rsb);
            AddSetupDLeafNode(oNodex_Admin3, 291, NewServiceStr.rsg);
            //LeafNodeEnd         层结束

            //Service     Level 3          层开始
            oNodex_Admin3 = AddMenuNode(oNodex_Admin2, "SetService", "Service");
            AddSetupDLeafNode(oNodex_Admin3, 170, "Contract Templates");
            // The leading space belongs to the display text.
            AddSetupDLeafNode(oNodex_Admin3, 194, " Queues");
            //LeafNodeEnd       层结束

            //^^^^^^^^^^^^Left尾部增加Administration子节点的各个内容
            if (versionHighEightOne())
            {
                //Approval Procedures Level 2
                oNodex2 = AddMenuNode(oNodexLevel1, "ApprovalProcedures", "Approval Procedures");

                //Approval Stages Level 3
                AddSetupDLeafNode(oNodex2, 6206, "Approval Stages");
                //Approval Templates Level 3
                AddSetupDLeafNode(oNodex2, 6207, "Approval Templates");
            }
            //Financials   Level 1  新开始
            oNodexLevel1 = oNodex_Fin;
            //Chart of Accounts  Level 2
            AddMasterLeafNode(oNodexLevel1, 1, "Chart of Accounts");

            //Journal Entry   Level 1   新结束
            AddTransaLeafNode(oNodexLevel1, 30, "Journal Entry");

            //Journal Vouchers  Level 1  新结束
            AddTransaLeafNode(oNodexLevel1, 28, "Journal Vouchers");

            //Fixed Asset  Level 1   行开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Fixed Asset", "Fixed Asset");
            //Level 2
            AddTransaLeafNode(oNodex2, 1470000049, NewServiceStr.acq);
            //Level 2
            AddTransaLeafNode(oNodex2, 1470000060, NewServiceStr.acd);
            //Level 2
            AddTransaLeafNode(oNodex2, 1470000094, NewServiceStr.rti);
            //Level 2
            AddTransaLeafNode(oNodex2, 1470000090, NewServiceStr.ftr);
            //Level 2
            AddTransaLeafNode(oNodex2, 1470000075, NewServiceStr.mdp);
            //LeafNodeEnd     行结束

            //BudgetSetup   Level 1    行开始
            oNodex2 = AddMenuNode(oNodexLevel1, "BudgetSetup", "Budget Setup");
            //Level 2
            AddTransaLeafNode(oNodex2, 78, "Budget Distribution");
            //Level 2
            AddTransaLeafNode(oNodex2, 77, "Budget");
            //Level 2
            AddTransaLeafNode(oNodex2, 91, "Budget Scenarios");
            //LeafNodeEnd

            //CostAccounting   Level 1    行开始
            //Level 2
            oNodex2 = AddMenuNode(oNodexLevel1, "CostAccounting", "Cost Accounting");
            if (versionHighEight())
            {
                //Level 3
                AddSetupDLeafNode(oNodex2, 6002, "Profit Centers");
                //Level 3
                AddSetupDLeafNode(oNodex2, 6006, "Distribution Rules");
            }
            if (versionHighEight())
            {
                //Level 3
                AddSetupDLeafNode(oNodex2, 6101, "Accrual Types");
            }
            //LeafNodeEnd     行结束



            //Opportunities   Level 1    新开始
            oNodexLevel1 = oNodex_Opp;
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 97, "Opportunities");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 201, "Industries");
            if (versionHighEight())
            {
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 6024, "Opportunity Interests");
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 6025, "Opportunity Sources");
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 6026, "Opportunity Competitors");
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 6027, "Opportunity Reasons");
            }
            //LeafNodeEnd     Level 3 结束
            //Business Partners    Level 1   新开始
            oNodexLevel1 = oNodex_Bus;
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 2, "Business Partner Master Data");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 1007, NewServiceStr.clg);
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 40, "Payment Terms Types");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 103, "Activity Types");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 104, "Activity Locations");
            // This adds to oNodex2, which at this point is still the Cost Accounting node, not the
            // Business Partners node.
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "Israel")
            {
                AddSetupDLeafNode(oNodex2, 117, "Deduction Tax Groups");
            }
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 151, "Dunning Letters");
            if (versionHighEight())
            {
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 6107, "Payment Blocks");
            }
            if (versionHighEightOne())
            {
                //Level 2

                AddMasterLeafNode(oNodexLevel1, 6204, "Campaign");
            }

            //LeafNodeEnd     Level 3 结束
            //Sales   Level 1   新开始
            oNodexLevel1 = oNodex_Sal;
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 6201, "Sales Blanket Agreement");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 23, "Sales Quotation");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 17, "Sales Order");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 15, "Delivery");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 16, "Return");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 203, "AR Down Payment");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 13, "AR Invoice");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 14, "AR Credit Memo");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 165, "Correction Invoice");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 166, "Correction Invoice Reversal");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 205, "Packages Types");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 280, "Tax Invoice");
            //LeafNodeEnd     Level 3 结束

            //Purchasing    Level 1   新开始
            oNodexLevel1 = oNodex_Pur;
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 6201, "Purchase Blanket Agreement");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 1470000113, "Purchase Request");
            if (versionHighEight())
            {
                //Level 2
                AddTransaLeafNode(oNodexLevel1, 3006, "Purchase Quotation");
            }
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 22, "Purchase Order");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 20, "Goods Receipt PO");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 21, "Goods Return");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 204, "AP Down Payment");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 18, "AP Invoice");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 19, "AP Credit Memo");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 163, "Correction Purchase Invoice");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 164, "Correction Purchase Invoice Reversal");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 281, "Purchase Tax Invoice");
            //Level 2
            if (versionHighEightOne())
            {
                AddTransaLeafNode(oNodexLevel1, 6205, "Landed Costs");
            }
            //LeafNodeEnd     Level 3 结束
            //Banking      Level 1    新开始
            oNodexLevel1 = oNodex_Ban;
            //Level 2   列开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Incoming Payments", "Incoming Payments");
            //Level 3
            AddTransaLeafNode(oNodex2, 24, "Incoming Payments");
            //Level 2   列开始
            if (versionHighEight())
            {
                oNodex2 = AddMenuNode(oNodexLevel1, "Deposits", "Deposits");
                //Level 3
                AddTransaLeafNode(oNodex2, 6104, "Deposit");
            }
            //Level 2   列开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Outgoing Payments", "Outgoing Payments");
            //Level 3
            AddTransaLeafNode(oNodex2, 46, "Outgoing Payments");
            //Level 3
            AddTransaLeafNode(oNodex2, 57, "Checks for Payment");
            //Level 2   列开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Bank Statements and External Reconciliations", "Bank Statements and External Reconciliations");
            //Level 3
            AddTransaLeafNode(oNodex2, 42, "Bank Pages");
            //Level 2   列开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Bill of Exchange", "Bill of Exchange");
            AddTransaLeafNode(oNodex2, 182, "Bill of Exchange Transactions");
            AddTransaLeafNode(oNodexLevel1, 140, "Payments Drafts");
            //LeafNodeEnd       层结束

            //Resources    Level 1    新开始
            oNodexLevel1 = oNodex_Res;
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 290, NewServiceStr.rsc);
            //LeafNodeEnd        层结束

            //Inventory   Level 1    新开始
            oNodexLevel1 = oNodex_Inv;
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 4, "Item Master Data");
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 1470000062, NewServiceStr.bcd);
            oNodex2 = AddMenuNode(oNodexLevel1, "Bin Locations", "Bin Locations");
            AddMasterLeafNode(oNodex2, 10000206, NewServiceStr.bin);
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "Brazil" || ModLoadSub.strLocation == "Argentina")
            {
                if (versionHighEight())
                {
                    //Level 2
                    AddSetupDLeafNode(oNodexLevel1, 257, "NCM Code");
                    //Level 2
                    AddSetupDLeafNode(oNodexLevel1, 6008, "DNF Code");
                }
            }
            //Level 2          班列开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Item Management", "Item Management");

            //Item Serial Number Level 3     新班开始
            TreeNode oNodexRow3_mid = AddMenuNode(oNodex2, "Item Serial Numbers", "Item Serial Numbers");
            //Level 4        列开始
            AddTransaLeafNode(oNodexRow3_mid, 10000045, NewServiceStr.srn);

            //Batch        Level 3          新班开始
            oNodexRow3_mid = AddMenuNode(oNodex2, "Batches", "Batches");
            //Level 4       列开始
            AddTransaLeafNode(oNodexRow3_mid, 10000044, NewServiceStr.btn);
            //Level 4
            AddTransaLeafNode(oNodexRow3_mid, 73, "Business Partner Catalog Numbers");
            //Level 3           班开始
            AddTransaLeafNode(oNodex2, 107, "Alternative Items");
            //LeafNode2End     班列结束


            //Inventory Transactions    Level 2    新开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Inventory Transactions", "Inventory Transactions");
            //Level 3
            AddTransaLeafNode(oNodex2, 59, "Goods Receipt");
            //Level 3
            AddTransaLeafNode(oNodex2, 60, "Goods Issue");
            if (versionHighEightOne())
            {
                //Level 3
                AddTransaLeafNode(oNodex2, 3007, "Inventory Transfer Request");
            }
            //Level 3
            AddTransaLeafNode(oNodex2, 67, "Inventory Transfer");
            //Level 3
            AddTransaLeafNode(oNodex2, 1470000065, "Inventory Counting");
            //Level 3
            AddTransaLeafNode(oNodex2, 310000001, "Inventory Opening Balance");
            //Level 3
            AddTransaLeafNode(oNodex2, 10000071, "Inventory Posting");
            //Level 3
            AddSetupDLeafNode(oNodex2, 162, "Inventory Revaluation");
            //LeafNodeEnd     Level 3 结束

            //Price Lists   Level 2    新开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Price Lists", "Price Lists");
            //Level 3
            AddSetupDLeafNode(oNodex2, 6, "Price Lists");
            //Level 3
            oNodex3 = AddMenuNode(oNodex2, "Special Prices", "Special Prices");
            //Level 4
            AddSetupDLeafNode(oNodex3, 7, "Special Prices for Business Partners");
            //Level 4
            AddSetupDLeafNode(oNodex3, 1470000077, NewServiceStr.edg);
            //LeafNodeEnd     Level 3 结束

            //Pick List   Level 2    新开始
            oNodex2 = AddMenuNode(oNodexLevel1, "Pick and Pack", "Pick and Pack");
            //Level 3
            AddSetupDLeafNode(oNodex2, 156, "Pick List");
            //LeafNodeEnd     Level 3 结束
            //Production     Level 1   新开始
            oNodexLevel1 = oNodex_Pro;
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 66, "Bill of Materials");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 202, "Production Orders");
            //LeafNodeEnd     Level 3 结束
            //MRP     Level 1  新开始
            oNodexLevel1 = oNodex_Mrp;
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 198, "Sales Forecast");
            //LeafNodeEnd     Level 3 结束
            //Service    Level 1   新开始
            oNodexLevel1 = oNodex_Ser;
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 176, "Customer Equipment Card");
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 189, "Knowledgebase Solutions");
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 190, "Service Contract");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 191, "Service Call");
            if (versionHighEight())
            {
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6030, "Service Call Status");
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6031, "Service Call Problem Types");
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6032, "Service Call Types");
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6033, "Service Call Origins");
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6094, "Service Call Solution Status");
            }
            //LeafNode1End     Level 3 结束
            //Human Resources   Level 1   新开始
            oNodexLevel1 = oNodex_Hum;
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 171, "Employee Master Data");
            //Level 2
            AddMasterLeafNode(oNodexLevel1, 211, "Teams");

            if (versionHighEight())
            {
                //Level 2

                AddSetupDLeafNode(oNodexLevel1, 6029, "Employee Roles");
            }
            //UserDefinedData   Level 1   新开始
            oNodexLevel1 = oNodex_Cus;
            //Level 2       行开始
            oNodex2 = AddMenuNode(oNodexLevel1, "MetaData", "Meta Data");
            //Level 3
            AddSetupDLeafNode(oNodex2, 152, "UserFieldsMD");
            //Level 3
            AddSetupDLeafNode(oNodex2, 153, "UserTablesMD");
            //Level 3
            AddSetupDLeafNode(oNodex2, 193, "UserKeysMD");
            //Level 3
            AddSetupDLeafNode(oNodex2, 206, "UserObjectsMD");
            //LeafNodeEnd   行结束

            //UserDefinedTable   Level 2  行开始
            oNodex2 = AddMenuNode(oNodexLevel1, "UserDefinedTable", "Tables(UDT)");
            //Level 3
            oUDT_Count = 0;
            // The ref parameter is replaced with the company's collection, so the caller ends up
            // holding the same UserTables object that was listed here.
            UserTables = ModMain.vCmp.UserTables;
            for (m = 0; m <= UserTables.Count - 1; m++)
            {
                oUDT_Count = oUDT_Count + 1;
                // Each combo entry is the tree label with a "U_" prefix, so the combo and the tree
                // list the same names in the same order.
                cbo.Items.Add("U_" + UserTables.Item(m).TableName);
                // The leaf id is 1000 plus the 1-based table position, so the first table gets
                // 1001 and the tenth 1010; Convert.ToInt16 throws OverflowException once 1000 plus
                // the count passes 32767, which needs more than 31767 tables.
                AddSetupDLeafNode(oNodex2, Convert.ToInt16(1000 + oUDT_Count), Convert.ToString("U_" + UserTables.Item(m).TableName));
            }
            //LeafNodeEnd   行结束

            //UserDefinedObject   Level 2  行开始
            oNodexLevel1 = oNodex_Cus;
            oNodex2 = AddMenuNode(oNodexLevel1, "UserDefinedObject", "Objects(UDO)");
            //Level 3
            int iFields;
            string colName;
            string sValue;
            int i;
            SAPbobsCOM.Recordset Object_RecordSet;
            string[] Query_For_Metadata_Object = new string[4];
            Object_RecordSet = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
            Object_RecordSet.DoQuery("select * from OUDO");

            // The array has RecordCount + 1 slots because k is incremented before use, so slot 0
            // is never filled and the first UDO lands in slot 1.
            ModLoadSub.strArrayUDO = new string[Object_RecordSet.RecordCount + 1][];
            k = 0;
            while (!Object_RecordSet.EoF)
            {
                // k counts rows, and is incremented first so it is 1-based, matching both the 2000
                // + k node id and the strArrayUDO slot.
                k = k + 1;
                iFields = Object_RecordSet.Fields.Count;
                for (i = 0; i <= iFields - 1; i++)
                {
                    colName = Object_RecordSet.Fields.Item(i).Name;
                    sValue = Convert.ToString(Object_RecordSet.Fields.Item(i).Value);
                    switch (colName)
                    {
                        case "Code":
                            Query_For_Metadata_Object[0] = sValue;
                            cbo.Items.Add("UDO_" + sValue);
                            // Field 4 is read by position, not by name, so the Master Data versus
                            // document choice depends on the column order returned by "select *
                            // from OUDO".
                            if (Object_RecordSet.Fields.Item(4).ValidValue == "Master Data")
                            {
                                // UDO ids start at 2001 for the first object, so they sit above
                                // the 1001-based UDT ids unless there are more than 1000 user
                                // tables.
                                AddMasterLeafNode(oNodex2, Convert.ToInt16(2000 + k), "UDO_" + sValue);
                            }
                            else
                            {
                                AddTransaLeafNode(oNodex2, Convert.ToInt16(2000 + k), "UDO_" + sValue);
                            }
                            break;
                        case "Name":
                            Query_For_Metadata_Object[1] = sValue;
                            break;
                        case "TableName":
                            Query_For_Metadata_Object[2] = sValue;
                            break;
                    }
                }
                // Query_For_Metadata_Object is reused for every row, so each row is stored as a
                // DeepCopy; storing the array itself would leave every slot pointing at the last
                // row's values.
                ModLoadSub.strArrayUDO[k] = DeepCopy(Query_For_Metadata_Object);
                Object_RecordSet.MoveNext();
            }
            //LeafNodeEnd   行结束

            //UserDefinedQuery
            oNodexLevel1 = oNodex_Cus;
            //Level2
            AddTransaLeafNode(oNodexLevel1, 134, "Query Categories");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 160, "User Queries");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 219, "Formatted Searches");

            //Others   Level 1
            oNodexLevel1 = oOthers;
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 138, "Factoring Indicators");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 229, "Dynamic System Strings");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 112, "Draft");
            //Level 2
            AddTransaLeafNode(oNodexLevel1, 81, "Message");
            //Level 2
            AddSetupDLeafNode(oNodexLevel1, 224, "MultiLanguageTranslations");
            //Level 2

            AddSetupDLeafNode(oNodexLevel1, 218, "Choose From List");
            if (string.IsNullOrEmpty(ModLoadSub.strLocation) || ModLoadSub.strLocation == "Brazil")
            {
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 260, "NotaFiscalUsage");
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 258, "NotaFiscalCFOP");
                //Level 2
                AddSetupDLeafNode(oNodexLevel1, 259, "NotaFiscalCST");
            }
            //^^^^^^^^^^^最下角的节点^^^^^^^^^^^^^^
            //====================================

            tvwObjectStructure.SelectedNode = oNodex_Admin;
            tvwObjectStructure.Focus();

            // The root nodes are added with no children expanded, so Administration is collapsed
            // here after it is selected and focused.
            oNodex_Admin.Collapse();

            // "BoBridge" is appended last, after every UDT and UDO name, so it always appears at
            // the end of the combo list.
            cbo.Items.Add("BoBridge");


        }

        /// <summary>
        /// 获取sdk库版本
        /// </summary>
        /// <returns></returns>
        public static string GetAPIVERSION()
        {
            // The version string is fetched once and cached; null and empty both trigger the
            // fetch.
            if (string.IsNullOrEmpty(apiVersion))
            {
                apiVersion = ModMain.apiVer.apiVersion();
            }
            return apiVersion;
        }

        /// <summary>
        /// This must run before SetDTWMenu, because the version flags start out false and every
        /// versioned branch of the menu would otherwise be skipped.
        /// </summary>
        public static void InntConfig()
        {
            System.Globalization.NumberFormatInfo dFi = System.Globalization.CultureInfo.GetCultureInfo("").NumberFormat;
            var version = Strings.Left(ClassExtension.GetAPIVERSION(), 3);
            // The four-character prefix is needed because "8.81" and "8.82" share the
            // three-character prefix "8.8" and can only be told apart here.
            var version_2 = Strings.Left(ClassExtension.GetAPIVERSION(), 4);
            double apiversion = Convert.ToDouble(version, dFi);

            // The flags nest. Any 9.x version sets all four, 8.82 sets every flag except
            // IsVersionNine, 8.81 sets VersionHighSeven and VersionHighEight, and 8.80 sets only
            // VersionHighSeven.
            VersionHighSeven = (version == "8.8" || apiversion >= 9);
            VersionHighEight = (version_2 == "8.81" || version_2 == "8.82" || apiversion >= 9);
            VersionHighEightOne = (version_2 == "8.82" || apiversion >= 9);
            IsVersionNine = (apiversion >= 9);
        }

        public static bool versionHighSeven()
        {
            return VersionHighSeven;
        }

        public static bool versionHighEight()
        {
            return VersionHighEight;
        }

        public static bool versionHighEightOne()
        {
            return VersionHighEightOne;
        }

        public static bool versionNine()
        {
            return IsVersionNine;
        }

        public static bool IsVersionHigherCheck(int nVersion)
        {
            // Zero means the value has not been loaded yet. If the API itself reports 0, it is
            // asked again on every call.
            if (apiVersionInt32 == 0)
            {
                apiVersionInt32 = ModMain.apiVer.apiVersionInt32();
            }
            if (apiVersionInt32 >= nVersion)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取根节点
        /// </summary>
        /// <param name="InputValue"></param>
        /// <returns></returns>
        public static TreeNode root(this TreeNode InputValue)
        {
            // This walks up to the top-level node; a node with no parent is returned as it is.
            while (InputValue.Parent != null)
            {
                InputValue = InputValue.Parent;
            }
            return InputValue;
        }


        /// <summary>
        /// DataGridView
        /// 设置列宽度
        /// </summary>
        /// <param name="view"></param>
        /// <param name="colIndex">列标</param>
        /// <param name="width">宽度</param>
        public static void set_ColWidth(this DataGridView view, int colIndex, int width)
        {
            view.Columns[colIndex].Width = width;
        }

        /// <summary>
        /// DataGridView
        /// 通过列标获取列宽度
        /// </summary>
        /// <param name="view"></param>
        /// <param name="colIndex">列标</param>
        /// <returns></returns>
        public static int get_ColWidth(this DataGridView view, int colIndex)
        {
            return view.Columns[colIndex].Width;
        }

        public static int get_RowHeight(this DataGridView view, int rowIndex)
        {
            // Index 0 stands for the header, so it returns the header width, and index n reads row
            // n-1. This means index 1 is the first data row.
            if (rowIndex == 0)
            {
                return view.RowHeadersWidth;
            }
            else
            {
                return view.Rows[rowIndex - 1].Height;
            }
        }

        public static bool stringIsinArray(this string source, string target)
        {

            // The split is on commas only and spaces are not trimmed, so "a, b" will not match
            // "b". A null source or target throws.
            string[] strs = target.Split(',');
            foreach (string i in strs)
            {
                // The comparison ignores case by uppercasing both sides with the current culture.
                if (source.ToUpper() == i.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// DTW-22
        ///  
        /// </summary>
        /// <param name="str"></param>
        /// <param name="cmpStr"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        public static void DTWSubstring(ref string str, string cmpStr, int start, int len)
        {
            {
                // If start or len falls outside cmpStr, or cmpStr is null, the exception is
                // swallowed and str is left as it was.
                try
                {
                    str = cmpStr.Substring(start, len);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// 选中当前列
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int ColSel(this DataGridView view)
        {
            if (view.CurrentCell != null)
            {
                return view.CurrentCell.ColumnIndex;

            }
            // With no current cell this returns 0, which looks the same as the first column being
            // selected.
            return 0;
        }

        /// <summary>
        /// 选中当前列头往下一行
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int RowSel(this DataGridView view)
        {
            if (view.CurrentCell == null)
            {
                return 0;
            }

            // The result is shifted up by one to match the 1-based convention used by
            // get_RowHeight, and only "no current cell" maps to 0.
            int row = view.CurrentCell.RowIndex;

            if (row == 0)
            {

                return 1;
            }
            else
            {

                return row + 1;
            }


        }


        public static string[] InsertStr(string[] strArray, string insertValue, int pos)
        {
            List<string> strList = new List<string>(strArray);

            // pos may be anywhere from 0 up to the array length; anything else throws
            // ArgumentOutOfRangeException. The input array is not modified and a new array is
            // returned.
            strList.Insert(pos, insertValue);

            return strList.ToArray();
        }

    }

}

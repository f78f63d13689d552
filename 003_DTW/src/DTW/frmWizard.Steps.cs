/*
 * Drives the step-by-step import wizard: SetStep takes a step number from 0 to 8 and a direction
 * value, sets that step's heading and instructions, records choices in shared ModLoadSub flags,
 * and, for direction value 2, checks the earlier choices before moving on. Each step feeds later
 * ones: the data type from step 1 limits steps 2 to 4, the operation flags from step 3 gate
 * objects in step 4, the source files from step 4 shape the mapping tree in step 5, and the error
 * options from step 6 become rollback flags and the summary in step 7. A failed check returns
 * early, so the final MoveToNewStep call is skipped and the visible frame stays where it was.
 * MoveToNewStep slides the chosen frame into place and updates the navigation button; on the
 * multi-threaded path of step 7 it is called early and the final call is suppressed. Step 8 runs
 * the import, and HandleFinishStepUI writes the counts and shows the finished frame.
 */
#pragma warning disable 109
using System;
namespace DTW
{
	public partial class frmWizard : System.Windows.Forms.Form
	{
        /// <summary>
        /// Switches the wizard to nStep. Direction value 2 makes several steps check earlier
        /// choices and reset to defaults; any other value only relabels and redisplays. Most steps
        /// assign ModLoadSub.iWizardStep before they validate. When a check then fails and the
        /// method returns, that field already holds the new step number, but the frame on screen
        /// has not changed.
        /// </summary>
        private void SetStep(short nStep, short nDirection)
        {
            short i = 0;
            int e1 = 0;
            int i1 = 0;
            string[] sourArray = null;
            string[] desArray = null;
            string SelType = String.Empty;
            string myOperation = String.Empty;
            string strBOUploaded = String.Empty;
            string str = String.Empty;
            string sErrorHandling = String.Empty;
            // Set only on the multi-threaded path of step 7, which calls MoveToNewStep itself.
            // Left false, it lets the call at the end of this method run.
            bool bMultiThreadExec = false;
            // Hidden on every step change. Only step 5 shows the checkbox again, and only after it
            // has found at least one source file.
            chkShowUnmappedFieldsOnly.Visible = false;
            switch (nStep)
            {
                // Step 0 only sets its heading and has no checks, so it always moves on.
                case 0: { ModLoadSub.iWizardStep = 0; lblStepHeading[1].Text = "Data Import Wizard for SAP Business One"; break; }
                case 1:
                    // 选择数据类型
                    {
                        ModLoadSub.iWizardStep = 1;
                        lblStepHeading[1].Text = "Step 1: Select Data Type";
                        lblStep[1].Text = "Select the type of data you want to import. To continue, choose the \"Next\" button.";
                        // With direction value 2 the data type is reset to Setup, before the
                        // multi-thread rule below is applied.
                        if ((nDirection == 2))
                        {
                            optSetup.Checked = true;
                        }
                        // In multi-threaded mode Setup data can't be chosen, so Master is selected
                        // instead. This runs after the reset above and so overrides it.
                        if (ModMain.IsMultiThread) {
                            optSetup.Enabled = false;
                            optMaster.Checked = true;
                        }
                        break;
                    }
                case 2:
                    // 选择操作类型
                    {
                        ModLoadSub.iWizardStep = 2;
                        lblStepHeading[2].Text = "Step 2: Specify Operation Type";
                        lblStepSubheading[2].Text = "Select the type of operation you want to perform while importing the data.\r\n" + "To continue, choose the \"Next\" button.";
                        // Add is preselected as the operation, then the data type from step 1 is
                        // checked. With no data type chosen, the method returns and the frame does
                        // not move.
                        if ((nDirection == 2))
                        {
                            optAdd.Checked = true;
                            if ((optSetup.Checked == false) && (optMaster.Checked == false) && (optTransaction.Checked == false))
                            {
                                DTW.ClassExtension.ErrorDealing("Please choose a data type.");
                                return;
                            }
                            // The combined Add/Update option is offered only for Setup and Master
                            // data; with Transaction data it is hidden.
                            if ((optTransaction.Checked))
                            {
                                optAddUpdate.Visible = false;
                            }
                            else
                            {
                                optAddUpdate.Visible = true;
                            }
                        }
                        break;
                    }
                case 3:
                    // 选择业务对象
                    {
                        ModLoadSub.iWizardStep = 3;
                        lblStepHeading[3].Text = "Step 3: Select a Business Object";
                        lblStep[3].Text = "Select a business object that you want to import. To continue, choose \"Next\" button.";

                        // The three operation flags are refreshed from the step 2 buttons on every
                        // call, whatever the direction, and each ends as 1 or 0. Step 4 tests
                        // iAddFlag and iUpdateFlag against an object's CanAdd and CanUpdate, and
                        // tests Journal Vouchers against iUpdateFlag and iAddUpdateFlag.
                        if ((optAdd.Checked))
                        {
                            ModLoadSub.iAddFlag = 1;
                        }
                        else
                        {
                            ModLoadSub.iAddFlag = 0;
                        }
                        if ((optUpdate.Checked))
                        {
                            ModLoadSub.iUpdateFlag = 1;
                        }
                        else
                        {
                            ModLoadSub.iUpdateFlag = 0;
                        }

                        if ((optAddUpdate.Checked))
                        {
                            ModLoadSub.iAddUpdateFlag = 1;
                        }
                        else
                        {
                            ModLoadSub.iAddUpdateFlag = 0;
                        }
                        if ((nDirection == 2))
                        {
                            // With none of the three operations chosen, the method returns before
                            // the object tree is prepared, so step 3's frame is not shown.
                            if ((optAdd.Checked == false) && (optUpdate.Checked == false) && (optAddUpdate.Checked == false))
                            {
                                DTW.ClassExtension.ErrorDealing("Please choose an operation type.");
                                return;
                            }
                            // The object tree is passed to traversalTreeForDisableNode together
                            // with the chosen data type. Step 4 refuses any selected node whose
                            // ForeColor is ControlDark, so whatever this traversal does to node
                            // colours affects what can be picked there.
                            if ((optSetup.Checked))
                            {
                                traversalTreeForDisableNode(tvwObjectStructure, ModCommon.DataType.SetupData);
                            }
                            else if ((optMaster.Checked))
                            {
                                traversalTreeForDisableNode(tvwObjectStructure, ModCommon.DataType.MasterData);
                            }
                            else if ((optTransaction.Checked))
                            {
                                traversalTreeForDisableNode(tvwObjectStructure, ModCommon.DataType.TransactionData);
                            }
                        }

                        break;
                    }
                case 4:
                    // 选择数据源
                    {
                        ModLoadSub.iWizardStep = 4;
                        lblStepHeading[4].Text = "Step 4: Select Data Source";
                        lblStep[4].Text = "To define data sources for business objects, do the following: " + "\r\n" + "1. From the \"Select File Type\" dropdown list, select either a file delimiter character type or \"ODBC\"." + "\r\n" + "2. Select parent or child business object(s) to be imported." + "\r\n" + "3. Choose the adjacent browse button to define the navigation path." + "\r\n" + "To continue, choose the \"Next\" button.";
                        // No selection, or a node drawn in ControlDark, ends the step silently: no
                        // message is shown and the frame does not move.
                        if ((tvwObjectStructure.SelectedNode == null) || (tvwObjectStructure.SelectedNode.ForeColor == System.Drawing.SystemColors.ControlDark))
                        {
                            return;
                        }
                        // A node's Name starts with a six-character prefix for its data type,
                        // followed by a number, as in SetupD6082 or Transa6205. The prefix must
                        // match the data type chosen in step 1; otherwise the user gets a message
                        // and the step stops.
                        if ((optSetup.Checked))
                        {
                            if ((tvwObjectStructure.SelectedNode != null) && Microsoft.VisualBasic.Strings.Left(tvwObjectStructure.SelectedNode.Name, 6) != "SetupD")
                            {
                                DTW.ClassExtension.ErrorDealing("The object does not belong to Setup Data, change the type of data in Step 1.");
                                return;
                            }
                        }
                        else if ((optMaster.Checked))
                        {
                            if ((tvwObjectStructure.SelectedNode != null) && Microsoft.VisualBasic.Strings.Left(tvwObjectStructure.SelectedNode.Name, 6) != "Master")
                            {
                                DTW.ClassExtension.ErrorDealing("The object does not belong to Master Data, change the type of data in Step 1.");
                                return;
                            }
                        }
                        else if ((tvwObjectStructure.SelectedNode == null) || Microsoft.VisualBasic.Strings.Left(tvwObjectStructure.SelectedNode.Name, 6) != "Transa")
                        {
                            DTW.ClassExtension.ErrorDealing("The object does not belong to Transactional Data, change the type of data in Step 1.");
                            return;
                        }
                        // The object name is cleared and then filled by the chain below, which
                        // maps the node's visible text to a service name. Branches are tested in
                        // order and the first match wins, so a new entry must go before any
                        // broader test that would also match its text.
                        cboObjectName.Text = String.Empty;
                        if ((tvwObjectStructure.SelectedNode.Text == "Exchange Rates and Indexes"))
                        {
                            cboObjectName.Text = "BoBridge";
                        }
                        else if ((Microsoft.VisualBasic.Strings.Left(tvwObjectStructure.SelectedNode.Text, 2) == "U_"))
                        {
                            // Names starting with U_ are used unchanged, with no lookup. The next
                            // test does the same for names starting with UDO_, which the U_ test
                            // does not catch.
                            cboObjectName.Text = tvwObjectStructure.SelectedNode.Text;
                        }
                        else if ((Microsoft.VisualBasic.Strings.Left(tvwObjectStructure.SelectedNode.Text, 4) == "UDO_"))
                        {
                            cboObjectName.Text = tvwObjectStructure.SelectedNode.Text;
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Dunning Terms")
                        {
                            cboObjectName.Text = "DunningTermsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Profit Centers")
                        {
                            cboObjectName.Text = "ProfitCentersService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Predefined Text")
                        {
                            cboObjectName.Text = "PredefinedTextService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Cash Discount")
                        {
                            cboObjectName.Text = "CashDiscountService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Distribution Rules")
                        {
                            cboObjectName.Text = "DistributionRulesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "MaterialRevaluationFIFO")
                        {
                            cboObjectName.Text = "MaterialRevaluationFIFOService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "DNF Code")
                        {
                            cboObjectName.Text = "DNFCodeSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Interests")
                        {
                            cboObjectName.Text = "SalesOpportunityInterestsSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Competitors")
                        {
                            cboObjectName.Text = "SalesOpportunityCompetitorsSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Sources")
                        {
                            cboObjectName.Text = "SalesOpportunitySourcesSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Reasons")
                        {
                            cboObjectName.Text = "SalesOpportunityReasonsSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Call Status")
                        {
                            cboObjectName.Text = "ServiceCallStatusService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Call Problem Types")
                        {
                            cboObjectName.Text = "ServiceCallProblemTypesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Departments")
                        {
                            cboObjectName.Text = "DepartmentsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Employee Roles")
                        {
                            cboObjectName.Text = "EmployeeRolesSetupService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Branches" && tvwObjectStructure.SelectedNode.Name == "SetupD6082")
                        {
                            // Branches is matched on both text and Name. A node titled Branches
                            // under any other Name skips this branch and falls through to the
                            // later tests.
                            cboObjectName.Text = "BranchesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Call Types")
                        {
                            cboObjectName.Text = "ServiceCallTypesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Call Origins")
                        {
                            cboObjectName.Text = "ServiceCallOriginsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Call Solution Status")
                        {
                            cboObjectName.Text = "ServiceCallSolutionStatusService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Projects")
                        {
                            cboObjectName.Text = "ProjectsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "States")
                        {
                            cboObjectName.Text = "StatesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Accrual Types")
                        {
                            cboObjectName.Text = "AccrualTypesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Activities")
                        {
                            cboObjectName.Text = "ActivitiesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Bank Charges Allocation Codes")
                        {
                            cboObjectName.Text = "BankChargesAllocationCodesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Deposit")
                        {
                            cboObjectName.Text = "DepositsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Report Types")
                        {
                            cboObjectName.Text = "ReportTypesService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Material Groups")
                        {
                            cboObjectName.Text = "MaterialGroupsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Payment Blocks")
                        {
                            cboObjectName.Text = "PaymentBlocksService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Service Groups")
                        {
                            cboObjectName.Text = "ServiceGroupsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Tax Code Determination")
                        {
                            cboObjectName.Text = "TaxCodeDeterminationsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Blanket Agreement" || tvwObjectStructure.SelectedNode.Text == "Sales Blanket Agreement" || tvwObjectStructure.SelectedNode.Text == "Purchase Blanket Agreement")
                        {
                            cboObjectName.Text = "BlanketAgreementsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Target Group")
                        {
                            cboObjectName.Text = "TargetGroupsService";
                        }
                        else if (tvwObjectStructure.SelectedNode.Text == "Campaign")
                        {
                            cboObjectName.Text = "CampaignsService";
                        }
                        else if ((tvwObjectStructure.SelectedNode.Text == "Landed Costs") & (tvwObjectStructure.SelectedNode.Name == "Transa6205"))
                        {
                            // Landed Costs also needs the Name Transa6205. Both sides of the & are
                            // evaluated, and the branch is taken only when both are true.
                            cboObjectName.Text = "LandedCostsService";
                        }
                        else if ((tvwObjectStructure.SelectedNode.Text == "Approval Stages"))
                        {
                            cboObjectName.Text = "ApprovalStagesService";
                        }
                        else if ((tvwObjectStructure.SelectedNode.Text == "Approval Templates"))
                        {
                            cboObjectName.Text = "ApprovalTemplatesService";
                        }
                        else if ((tvwObjectStructure.SelectedNode.Name == "SetupD234000019"))
                        {
                            // Matched by Name alone, whatever the node's text.
                            cboObjectName.Text = "WitholdingTaxDefinitionService";
                        }
                        else if (DTW.ClassExtension.objSvrNameInfo.ContainsKey(tvwObjectStructure.SelectedNode.Text))
                        {
                            // For text found in objSvrNameInfo, the mapped key picks a
                            // NewVersionExposeObj from newObjInfomation. Its CanAdd and CanUpdate
                            // are checked against the step 3 flags before its serviceName is used.
                            // A refused operation returns with a message and leaves cboObjectName
                            // empty.
                            DTW.NewVersionExposeObj info = DTW.ClassExtension.newObjInfomation[DTW.ClassExtension.objSvrNameInfo[tvwObjectStructure.SelectedNode.Text]];
                            if (ModLoadSub.iAddFlag == 1 && !info.CanAdd)
                            {
                                DTW.ClassExtension.ErrorDealing("You cannot add " + tvwObjectStructure.SelectedNode.Text);
                                return;
                            }
                            if (ModLoadSub.iUpdateFlag == 1 && !info.CanUpdate)
                            {
                                DTW.ClassExtension.ErrorDealing("You cannot Update " + tvwObjectStructure.SelectedNode.Text);
                                return;
                            }
                            
                            cboObjectName.Text = info.serviceName;
                        }
                        else
                        {
                            // Journal Vouchers can only be added. The Update and Add/Update
                            // operations are refused here, before the code lookup.
                            if (tvwObjectStructure.SelectedNode.Text == "Journal Vouchers")
                            {
                                if (ModLoadSub.iUpdateFlag == 1 || ModLoadSub.iAddUpdateFlag == 1)
                                {
                                    DTW.ClassExtension.ErrorDealing("You cannot Update " + tvwObjectStructure.SelectedNode.Text);
                                    return;
                                }
                            }
                            try
                            {
                                // Every other node is resolved by number. The first six characters
                                // of the Name are dropped and Val parses the rest, so
                                // SetupD234000019 gives 234000019 and Transa6205 gives 6205. That
                                // number goes to GetObjectCodeFromNum, and the result becomes the
                                // object name.
                                cboObjectName.Text = Convert.ToString(ModMain.cs.GetObjectCodeFromNum((int)Microsoft.VisualBasic.Conversion.Val(Microsoft.VisualBasic.Strings.Right(tvwObjectStructure.SelectedNode.Name, Microsoft.VisualBasic.Strings.Len(tvwObjectStructure.SelectedNode.Name) - 6))));
                            }
                            catch (System.Runtime.InteropServices.COMException ex)
                            {
                                // A COM failure during the lookup clears the name and shows the
                                // COM message, and the frame does not move.
                                cboObjectName.Text = String.Empty;
                                DTW.ClassExtension.ErrorDealing(ex.Message, DTW.Properties.Resources.str63044, System.Windows.Forms.MessageBoxIcon.None);
                                return;
                            }
                        }
                        // An empty name at this point, from any branch, stops the step with a
                        // message.
                        if (cboObjectName.Text == String.Empty)
                        {
                            DTW.ClassExtension.ErrorDealing(DTW.Properties.Resources.str30200, DTW.Properties.Resources.str63044, System.Windows.Forms.MessageBoxIcon.None);
                            return;
                        }
                        // The selection handler is invoked directly so its work runs for the name
                        // just set in code. The first row of the file list is then selected.
                        cboObjectName_SelectedIndexChanged();
                        tvwSelectFiles.Items[0].Selected = true;
                        // The name is checked again after the handler has run. This time, on
                        // failure, focus is returned to the object box.
                        if (cboObjectName.Text == String.Empty)
                        {
                            DTW.ClassExtension.ErrorDealing(DTW.Properties.Resources.str63057, DTW.Properties.Resources.str63044, System.Windows.Forms.MessageBoxIcon.None);
                            cboObjectName.Focus();
                            return;
                        }
                        // When iWizardFlag is 0 and iTemplateFlag is 1, the business object is set
                        // once with all nodes exported. It is then always set again with
                        // ExportImportMode, so that export type is the one in force after this
                        // step.
                        if (ModMain.iWizardFlag == 0 & ModMain.iTemplateFlag == 1)
                        {
                            ((SAPbobsCOM.ICompany)ModMain.vCmp).XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
                            ModMain.cs.setCurrBO2(cboObjectName.Text);
                        }

                        ((SAPbobsCOM.ICompany)ModMain.vCmp).XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;
                        ModMain.cs.setCurrBO2(cboObjectName.Text);
                        // Direction value 2 builds the file tree anew for the chosen object; other
                        // values redisplay the tree already built.
                        if ((nDirection == 2))
                        {
                            InitSelectFileTree();
                        }
                        else
                        {
                            ShowSelectFileTree();
                        }
                        tvwSelectFiles.Focus();
                        break;
                    }
                case 5:
                    // 映射对象字段
                    {
                        ModLoadSub.iWizardStep = 5;
                        lblStepHeading[5].Text = "Step 5: Map Object Fields";
                        lblStep[5].Text = "To map business objects from each field in the source file to the target company database." + "\r\n" + "  1. In the left pane, select the business object." + "\r\n" + "  2. In the \"Mapping Rules\" tab, map the source fields to the target fields. To display unmapped fields only, select \"Show Unmapped Fields Only\"" + "\r\n" + "To change mapping, click in the \"Target Fields\" column. From the dropdown list, select the required option." + "\r\n" + "To view the file selected, choose the \"Source Data\" tab, and to view target data, choose the \"Target Data\" tab." + "\r\n" + "To continue, choose the \"Next\" button.";
                        System.Collections.Generic.List<System.Windows.Forms.TreeNode> allTreeNode = null;
                        i1 = 0;
                        // Looks for any source file among the 23 entries of iSelectedNode, indexes
                        // 0 to 22. The first entry equal to 1 sets e1 and ends the scan; with none
                        // found, the step stops with a message.
                        for (i1 = 0; (i1 <= 22); i1++)
                        {
                            if (ModLoadSub.iSelectedNode[i1] == 1)
                            {
                                e1 = 1;
                                break;
                            }
                        }
                        if (e1 == 0)
                        {
                            DTW.ClassExtension.ErrorDealing("At least one source file must be provided.");
                            return;
                        }
                        chkShowUnmappedFieldsOnly.Visible = true;
                        // The code treats list index 0 as the tree's root and indexes from 1 as
                        // the root's children. These are the same indexes that iSelectedNode and
                        // txtFile use.
                        allTreeNode = DTW.ClassExtension.GetAllRootNode(tvBusinessObject);
                        if ((nDirection == 2))
                        {
                            // With direction value 2, children without a source file are removed
                            // from the tree, and each remaining child stores its file path in Tag,
                            // taken from txtFile at the same index. For example, with
                            // iSelectedNode[2] equal to 0, the node at list index 2 is removed.
                            // The list itself keeps all its entries, so the indexes stay aligned
                            // while the loop runs.
                            for (short nRootNode = (short)(allTreeNode.Count - 1); nRootNode >= 1; nRootNode--)
                            {
                                if (ModLoadSub.iSelectedNode[nRootNode] == 0)
                                {
                                    tvBusinessObject.Nodes[0].Nodes.Remove(allTreeNode[nRootNode]);
                                }
                                else
                                {
                                    allTreeNode[nRootNode].Tag = txtFile[nRootNode].Text;
                                }
                            }
                        }
                        // The root's Tag holds its file path, or the text Not Applied when no file
                        // was given for it.
                        if ((ModLoadSub.iSelectedNode[0] == 0))
                        {
                            tvBusinessObject.Nodes[0].Tag = "Not Applied";
                        }
                        else
                        {
                            tvBusinessObject.Nodes[0].Tag = txtFile[0].Text;
                        }
                        // The file format handler is run directly before the headers are read, so
                        // it acts on the format currently selected.
                        cboFileFormat_SelectedIndexChanged(cboFileFormat, new System.EventArgs());
                        // Source fields come either from ODBC attributes or from the header of
                        // each file, using the delimiter that Delimiter2 returns for the selected
                        // format index. Both calls receive ModMain.cs.m_bo by ref.
                        if ((cboFileFormat.Text == "ODBC"))
                        {
                            modODBCExtractor.GetAttributesFromODBC(ref ModMain.cs.m_bo);
                        }
                        else
                        {
                            modFileExtractor.GetHeaderFromBusinessObjectFiles(ref ModMain.cs.m_bo, ModLoadSub.Delimiter2(cboFileFormat.SelectedIndex));
                        }
                        // After MatchRule5 runs, element 1 of each mapping array, if that array
                        // exists, is passed through DeepCopy. A missing array leaves null, which
                        // PreviewStructure3 receives as it is.
                        frmMapTempMain.DefInstance.MatchRule5();
                        if (ModLoadSub.srcMapArray != null)
                        {
                            sourArray = DTW.ClassExtension.DeepCopy(ModLoadSub.srcMapArray[1]);
                        }
                        if (ModLoadSub.desMapArray != null)
                        {
                            desArray = DTW.ClassExtension.DeepCopy(ModLoadSub.desMapArray[1]);
                        }
                        ModLoadSub.PreviewStructure3(sourArray, desArray);
                        cboFields[0].SendToBack();

                        // The node list is fetched again because the one above still holds the
                        // children that were removed from the tree.
                        allTreeNode = DTW.ClassExtension.GetAllRootNode(tvBusinessObject);
                        // If the root has no file, the first remaining child is selected and its
                        // click handler is called directly with that node. Otherwise the root
                        // itself is selected.
                        if ((ModLoadSub.iSelectedNode[0] == 0))
                        {
                            tvBusinessObject.SelectedNode = allTreeNode[1];
                            tvBusinessObject.Focus();
                            tvBusinessObject_NodeClick(tvBusinessObject, new System.Windows.Forms.TreeViewEventArgs(allTreeNode[1]));
                        }
                        else
                        {
                            tvBusinessObject.SelectedNode = allTreeNode[0];
                            tvBusinessObject.Focus();
                        }
                        break;
                    }
                case 6:
                    // 定义错误处理方式
                    {
                        ModLoadSub.iWizardStep = 6;
                        lblStepHeading[6].Text = "Step 6: Define Error Handling";
                        lblStep[6].Text = "Define the options for handling errors that occur during the import process." + "\r\n" + "To simulate the data import in order to identify possible errors, select an option and choose the \"Run Simulation\" button. This does not affect the company database." + "\r\n" + "To continue, choose the \"Next\" button.";

                        // Saved choices are read from the same settings key and Login section that
                        // step 7 writes to. The defaults are 0 for each option and 10 for the
                        // ignore limit.
                        optOperation1.Checked = DTW.ClassExtension.convertStrToBool(Microsoft.VisualBasic.Interaction.GetSetting("SAP DXWB B1", "Login", "bOptOperation1", "0"));
                        optOperation2.Checked = DTW.ClassExtension.convertStrToBool(Microsoft.VisualBasic.Interaction.GetSetting("SAP DXWB B1", "Login", "bOptOperation2", "0"));
                        optOperation3.Checked = DTW.ClassExtension.convertStrToBool(Microsoft.VisualBasic.Interaction.GetSetting("SAP DXWB B1", "Login", "bOptOperation3", "0"));
                        txtMaximalIgnoreNumber.Text = Microsoft.VisualBasic.Interaction.GetSetting("SAP DXWB B1", "Login", "txtMaximalIgnoreNumber", "10");

                        // The data type overrides the saved option: Master data selects option 3
                        // and Transaction data selects option 1. The loaded choice is therefore
                        // kept only for Setup data.
                        if ((optMaster.Checked))
                        {
                            optOperation3.Checked = true;
                        }
                        if ((optTransaction.Checked))
                        {
                            optOperation1.Checked = true;
                        }
                        FrameAccelerateImport.Visible = false;
                        // In multi-threaded mode, option 1 and the simulation run are disabled. A
                        // selected option 1, including the one forced for Transaction data above,
                        // is switched to option 3. Frame13 is 170 high while the warning label
                        // shows and 125 otherwise.
                        if (ModMain.IsMultiThread)
                        {
                            optOperation1.Enabled = false;
                            cmdSimulationRun.Enabled = false;
                            if (optOperation1.Checked)
                            {
                                optOperation3.Checked = true;
                            }
                            lblMultiThreadWarning.Visible = true;
                            Frame13.Height = 170;
                        }
                        else
                        {
                            lblMultiThreadWarning.Visible = false;
                            Frame13.Height = 125;
                        }
                        break;
                    }
                case 7:
                    // 启动数据导入
                    {
                        // Unlike the other steps, this step assigns iWizardStep only with
                        // direction value 2.
                        lblStepHeading[7].Text = "Step 7: Start Importing Data";
                        lblStep[7].Text = "To start importing data into SAP Business One, choose the \"Import\" button." + "\r\n" + "Note that the duration of the data import depends on the number of records imported." + "\r\n" + "You can save these wizard setting to XML file and run it later in batch mode as a Scheduled Run - press the \"Save\" button below to save it to XML for later use.";

                        // The error-handling choices are saved on every call to this step, before
                        // any check. Convert.ToString writes a bool as True or False, and step 6
                        // reads it back through convertStrToBool.
                        Microsoft.VisualBasic.Interaction.SaveSetting("SAP DXWB B1", "Login", "bOptOperation1", Convert.ToString(optOperation1.Checked));
                        Microsoft.VisualBasic.Interaction.SaveSetting("SAP DXWB B1", "Login", "bOptOperation2", Convert.ToString(optOperation2.Checked));
                        Microsoft.VisualBasic.Interaction.SaveSetting("SAP DXWB B1", "Login", "bOptOperation3", Convert.ToString(optOperation3.Checked));
                        Microsoft.VisualBasic.Interaction.SaveSetting("SAP DXWB B1", "Login", "txtMaximalIgnoreNumber", txtMaximalIgnoreNumber.Text);

                        // Option 1 sets the rollback flag and option 2 sets the no-rollback flag;
                        // with option 3 both flags are 0.
                        if ((optOperation1.Checked))
                        {
                            ModLoadSub.iRollbackFlag = 1;
                        }
                        else
                        {
                            ModLoadSub.iRollbackFlag = 0;
                        }
                        if ((optOperation2.Checked))
                        {
                            ModLoadSub.iNoRollbackFlag = 1;
                        }
                        else
                        {
                            ModLoadSub.iNoRollbackFlag = 0;
                        }
                        if ((nDirection == 2))
                        {
                            ModLoadSub.iWizardStep = (short)7;
                            // The simulation flag and the test-run box are reset each time the
                            // step is entered with direction value 2.
                            ModLoadSub.iSimulationFlag = 0;
                            ckTestRun.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            if ((optOperation1.Checked == false && optOperation2.Checked == false && optOperation3.Checked == false))
                            {
                                DTW.ClassExtension.ErrorDealing("You have to choose a type.");
                                return;
                            }
                            // At least one of Create and Update must be checked, or the step stops
                            // with a message.
                            if (ckCreate.CheckState != System.Windows.Forms.CheckState.Checked && ckUpdate.CheckState != System.Windows.Forms.CheckState.Checked)
                            {
                                DTW.ClassExtension.ErrorDealing(DTW.Properties.Resources.str63046, DTW.Properties.Resources.str63044, System.Windows.Forms.MessageBoxIcon.None);
                                return;
                            }
                            // CreatConfig5 receives ModMain.config by ref. The config is then
                            // shown in tvwTransfer and, in multi-threaded mode, handed to
                            // MultiThreadHandler. The test run is not offered for the chart of
                            // accounts.
                            CreatConfig5(ref ModMain.config);
                            if (ModMain.cs.m_bo == SAPbobsCOM.BoObjectTypes.oChartOfAccounts)
                            {
                                ckTestRun.CheckState = System.Windows.Forms.CheckState.Unchecked;
                                ckTestRun.Enabled = false;
                            }
                            else
                            {
                                ckTestRun.Enabled = true;
                            }
                            modXMLHelper.viewXML(ModMain.config, tvwTransfer);
                            if ((optMaster.Checked))
                            {
                                SelType = "Master Data";
                            }
                            else if ((optSetup.Checked))
                            {
                                SelType = "Setup Data";
                            }
                            else
                            {
                                SelType = "Transactional Data";
                            }
                            if ((optAdd.Checked))
                            {
                                myOperation = optAdd.Text;
                            }
                            else if ((optUpdate.Checked))
                            {
                                myOperation = optUpdate.Text;
                            }
                            else
                            {
                                myOperation = optAddUpdate.Text;
                            }
                            // The list of business objects starts with element 2 of
                            // boTreeNodeArray. For each i from 2 to 22, an iSelectedNode[i - 1]
                            // equal to 1 appends element i + 1, so selection index k maps to array
                            // element k + 2; for example, iSelectedNode[1] adds element 3. Index 0
                            // is not tested, so element 2 is listed whether or not the root has a
                            // file.
                            strBOUploaded = ModMain.cs.boTreeNodeArray()[2];
                            i = 2;
                            for (; i <= 22; i++)
                            {
                                if (ModLoadSub.iSelectedNode[i - 1] == 1)
                                {
                                    strBOUploaded = strBOUploaded + ", " + ModMain.cs.boTreeNodeArray()[i + 1];
                                }
                            }

                            if ((ModLoadSub.iUsingMappingRule == 1))
                            {
                                str = ModLoadSub.MappingRule;
                            }
                            else
                            {
                                str = "";
                            }
                            if ((optOperation1.Checked))
                            {
                                sErrorHandling = optOperation1.Text;
                            }
                            else if ((optOperation2.Checked))
                            {
                                sErrorHandling = optOperation2.Text;
                            }
                            else
                            {
                                // Option 3 is described by joining the option text, the ignore
                                // limit, a space and the label text, for example the option text
                                // followed by 10, a space and the label.
                                sErrorHandling = optOperation3.Text + txtMaximalIgnoreNumber.Text + " " + lblIgnoreString.Text;
                            }

                            // The summary is rebuilt from scratch here, one line each for data
                            // type, operation and business objects.
                            txtSummary.Text = "Import Data Type:" + SelType + "\r\n" + "Import Process Type:" + myOperation + "\r\n" + "Business Objects:" + strBOUploaded + "\r\n";


                            // The mapping rule line appears only when a mapping rule is in use.
                            // The braced block after it is not part of that if and always runs: it
                            // adds the error-handling line and makes the summary end with a line
                            // break.
                            if ((ModLoadSub.iUsingMappingRule == 1))
                            {
                                txtSummary.Text = txtSummary.Text + "Mapping Rules:" + str + "\r\n";
                            }
                            {
                                txtSummary.Text = txtSummary.Text + "Error Handling Type:" + sErrorHandling;
                                if (!txtSummary.Text.EndsWith("\r\n"))
                                {
                                    txtSummary.Text += ("\r\n");
                                }
                            }
                            // Multi-threaded mode switches the frame now and sets
                            // bMultiThreadExec, so the switch at the end of the method is skipped.
                            // The Import button is then disabled and turned back on only when COM
                            // setup succeeds. Step 8 runs the import only while that button is
                            // enabled.
                            if (ModMain.IsMultiThread)
                            {
                                bMultiThreadExec = true; //avoider MoveToNewStep(nStep) double call
                                MoveToNewStep(nStep);
                                cmdNav[3].Enabled = false;
                                txtSummary.Text = txtSummary.Text + DTW.Properties.Resources.str66005 + ModMain.ThreadCount + DTW.Properties.Resources.str66006 + "\r\n";
                                bool comStatus = false;
                                txtSummary.Text = txtSummary.Text + DTW.Properties.Resources.str66007 + "\r\n";
                                // Any existing COM application is deleted first, then a new one is
                                // installed with a pool sized to ThreadCount. The config is handed
                                // to MultiThreadHandler, and the application restarted, only if
                                // the install succeeded. comStatus is false if either the install
                                // or the restart failed.
                                if (DTW.ComApplciationHandler.Instance.Com_IsAppExist())
                                {
                                    DTW.ComApplciationHandler.Instance.Com_Delete(true);
                                }
                                
                                DTW.ComApplciationHandler.Instance.PoolSize = System.Convert.ToInt32(ModMain.ThreadCount);
                                comStatus = DTW.ComApplciationHandler.Instance.Com_Install();
                                if (comStatus)
                                {
                                    DTW.MultiThreadHandler.Instance.Config = ModMain.config;
                                    comStatus = DTW.ComApplciationHandler.Instance.Com_Restart(true);
                                }

                                // The status text is str66010 on success and str66009 on failure.
                                // On failure, str66015 is appended as well and the button stays
                                // disabled.
                                string strLoadActionCOM = ((!comStatus) ? DTW.Properties.Resources.str66009 : DTW.Properties.Resources.str66010);

                                txtSummary.Text = txtSummary.Text + DTW.Properties.Resources.str66008 + strLoadActionCOM + "\r\n";
                                if (comStatus)
                                {
                                    cmdNav[3].Enabled = true;
                                }
                                else
                                {
                                    txtSummary.Text += DTW.Properties.Resources.str66015;
                                }
                            }
                        }
                        break;
                    }
                case 8:
                    // 完成数据导入
                    {
                        ModLoadSub.iWizardStep = (short)8;
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        lblStepHeading[8].Text = "Data Import Completed";
                        lblStep[8].Text = "Review the messages below." + "\r\n" + "For more details, select the \"Open Log File\" checkbox and choose the \"Finish\" button. Check your data and reload." + "\r\n" + "To exit, choose the \"Finish\" button";
                        // The import runs only if the Import button is still enabled. The form is
                        // disabled while LoadObject3 runs on ModMain.config, and globalconfig
                        // holds the same config. A false result clears ModMain.vBP.
                        if (cmdNav[3].Enabled)
                        {
                            this.Enabled = false;
                            globalconfig = ModMain.config;
                            if (!ModLoadSub.LoadObject3(ref ModMain.config))
                            {
                                ModMain.vBP = null;
                            }
                        }


                        // The result counts are shown here only for single-threaded runs, once the
                        // run is over and the form enabled again (a disabled form reads its buttons
                        // as disabled). In multi-threaded mode HandleFinishStepUI is public and is
                        // left to its other callers. The wait cursor set above is reset only by
                        // HandleFinishStepUI.
                        if (!ModMain.IsMultiThread)
                        {
                            this.Enabled = true;
                            HandleFinishStepUI(cmdNav[3].Enabled);
                        }
                        break;
                    }
            }

            // Reached after every completed case. A failed check returns earlier and skips this
            // call, and in multi-threaded mode step 7 has already made the switch.
            if (!bMultiThreadExec)
            {
                MoveToNewStep(nStep);
            }
        }


        /// <summary>
        /// Writes the result counts for the operations that were checked. Update unchecked shows
        /// the add counts, Create unchecked shows the update counts, and both checked shows both.
        /// The counts go in only when bFinishedEnable is true. The heading shows success only when
        /// add plus update failures are zero. This method also restores the cursor, saves the file
        /// format, and shows step 8 on the form, enabled again so that it can be closed.
        /// </summary>
        public void HandleFinishStepUI(bool bFinishedEnable)
        {
            // The form is enabled first, because step 8 disables it for the import.
            this.Enabled = true;
            if ((bFinishedEnable))
            {
                // Each %1 in the resource text is replaced by the count: start 1 and count -1
                // replace every occurrence, using a binary, case-sensitive compare. For example, a
                // TotalRecordCount of 25 turns each %1 in str21606 into 25.
                if (ckUpdate.CheckState != System.Windows.Forms.CheckState.Checked)
                {
                    txtMessage.Text = Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21606, "%1", Convert.ToString(ModLoadSub.TotalRecordCount), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21607, "%1", Convert.ToString(ModLoadSub.logSt.AddSucCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21608, "%1", Convert.ToString(ModLoadSub.logSt.AddFaiCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
                else if (ckCreate.CheckState != System.Windows.Forms.CheckState.Checked)
                {
                    txtMessage.Text = Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21606, "%1", Convert.ToString(ModLoadSub.TotalRecordCount), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21609, "%1", Convert.ToString(ModLoadSub.logSt.UpdSucCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21610, "%1", Convert.ToString(ModLoadSub.logSt.UpdFaiCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
                else
                {
                    txtMessage.Text = Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21606, "%1", Convert.ToString(ModLoadSub.TotalRecordCount), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21607, "%1", Convert.ToString(ModLoadSub.logSt.AddSucCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21608, "%1", Convert.ToString(ModLoadSub.logSt.AddFaiCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21609, "%1", Convert.ToString(ModLoadSub.logSt.UpdSucCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "\r\n" + Microsoft.VisualBasic.Strings.Replace(DTW.Properties.Resources.str21610, "%1", Convert.ToString(ModLoadSub.logSt.UpdFaiCnt), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
            }
            // The heading is chosen even when bFinishedEnable is false, from the counts as they
            // stand. For example, 0 add failures and 2 update failures give a sum of 2, which
            // selects str21603.
            if (ModLoadSub.logSt.AddFaiCnt + ModLoadSub.logSt.UpdFaiCnt == 0)
            {
                lblStep[8].Text = DTW.Properties.Resources.str21602;
            }
            else
            {
                lblStep[8].Text = DTW.Properties.Resources.str21603;
            }
            // mbFinishOK is set and the cursor restored before the file format is saved under the
            // LoadingWizard section.
            mbFinishOK = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            Microsoft.VisualBasic.Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", "cboFileFormat", cboFileFormat.Text);
            // The finished frame is shown through MoveToNewStep, so the navigation button and
            // caption are updated as for any other step.
            MoveToNewStep(8);
        }

        /// <summary>
        /// Slides the wizard to nStep. The frame at mnCurStep is disabled and, if it belongs to a
        /// different step, moved left by its own width out of view; the new frame is placed at 0
        /// and enabled. For example, a current frame 600 wide ends at Left -600. When nStep equals
        /// mnCurStep the frame stays at 0, so re-entering a step leaves it visible. mnCurStep is
        /// read but not assigned here.
        /// </summary>
        private void MoveToNewStep(short nStep)
        {
            // disable the old step
            fraStep[mnCurStep].Enabled = false;
            // Move frame back into position
            fraStep[nStep].Left = 0;
            if (nStep != mnCurStep)
            {
                fraStep[mnCurStep].Left = -fraStep[mnCurStep].Width;
            }
            // 执行(E)
            if (nStep == 7)
            {
                // The main navigation button reads Import only on step 7 and Next> on every other
                // step.
                cmdNav[3].Text = "Import";
            }
            else
            {
                cmdNav[3].Text = "Next>";
            }
            // 显示新步骤框体
            fraStep[nStep].Enabled = true;
            // nStep is passed by ref to SetCaption and then to SetNavBtns, after the frames have
            // been placed and enabled.
            SetCaption(ref nStep);
            SetNavBtns(ref nStep);
        }
    }
}
#pragma warning restore 109

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DTW
{
	public partial class frmWizard : System.Windows.Forms.Form
	{
		#region Methods

		#region Non Dot Net
		private void SetNavBtns(ref short nStep)
		{
			mnCurStep = nStep;

			switch (mnCurStep)
			{
				case 0:

					cmdNav[2].Enabled = false;
					cmdNav[3].Enabled = true;
					break;
				case 8:
					cmdNav[3].Enabled = false;

					cmdNav[2].Enabled = false;
					cmdNav[1].Enabled = false;
					break;
				case 3:
					cmdNav[2].Enabled = true;
					cmdNav[3].Enabled = true;
					break;
				default:
					cmdNav[2].Enabled = true;
					cmdNav[3].Enabled = true;
					break;
			}

			if (mbFinishOK == true)
			{
				cmdNav[4].Enabled = true;
			}
			else
			{
				cmdNav[4].Enabled = false;
			}

			if (mnCurStep == 6)
			{
				cmdSimulationRun.Visible = true;
			}
			else
			{
				cmdSimulationRun.Visible = false;
			}

		}

		private void SetCaption(ref short nStep)
		{

			Text = Properties.Resources.str21000;

		}

		#endregion

		#region User Functions

		public void IncompleteData(ref short nIndex)
		{
			string strErrDesc = string.Empty;

			strErrDesc = Properties.Resources.str30000;

			strErrDesc = strErrDesc + "\r\n" + Properties.Resources.ResourceManager.GetString("str" + System.Convert.ToString(30000 + nIndex));

			Interaction.Beep();

			strErrDesc.ErrorDealing(Properties.Resources.str31007, MessageBoxIcon.Asterisk);

		}

		#endregion

		#endregion


		#region Events

		private void ckCreate_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (ckCreate.CheckState == CheckState.Checked)
			{

				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", CREATETASK, CREATE_KEY);
				ckCreate.CheckState = CheckState.Checked;
			}
			else
			{
				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", CREATETASK, string.Empty);
			}

		}

		private void ckUpdate_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{

			if (ckUpdate.CheckState == CheckState.Checked)
			{

				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", UPDATETASK, UPDATE_KEY);
				ckUpdate.CheckState = CheckState.Checked;

			}
			else
			{
				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", UPDATETASK, string.Empty);
			}

		}

		private void ckTestRun_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (ckTestRun.CheckState == CheckState.Checked)
			{

				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", "TestRun", "TestRun");
				ckTestRun.CheckState = CheckState.Checked;

			}
			else
			{
				Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", "TestRun", string.Empty);
			}

		}

		private void cboObjectName_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			cboObjectName_SelectedIndexChanged();
		}
		public void cboObjectName_SelectedIndexChanged()
		{
			int i = 0;
			for (i = 0; i <= cboFields.UBound(); i++)
			{
				cboFields[(short)i].Items.Clear();
			}

			currentObjectName = cboObjectName.Text;

			if (((ModMain.iWizardFlag == 0) && (ModMain.iTemplateFlag == 1)))
			{
				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboObjectName.Text);

			}

			ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;
			ModMain.cs.setCurrBO2(cboObjectName.Text);

			setListView2(ref tvwSelectFiles, ref ModMain.cs);

			setTreeView5(ref tvBusinessObject, ref ModMain.cs);

			frmMapTempMain.DefInstance.Close();
		}
		public void cboObjectNameChoose(ref string cboObjectName)
		{
			if (((ModMain.iWizardFlag == 0) && ModMain.iTemplateFlag == 1))
			{
				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboObjectName);
			}

			ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;
			ModMain.cs.setCurrBO2(cboObjectName);

			setListView2(ref tvwSelectFiles, ref ModMain.cs);

			setTreeView5(ref tvBusinessObject, ref ModMain.cs);
		}
		public void listCreateObjectsInCBO2(ref ComboBox cbo)
		{
			try
			{
				short iSetupDPointer = 7001;
				TreeNode oFatherNode = null;
				TreeNode oMenuXNode = null;

				ClassExtension.SetDTWMenu(ref tvwObjectStructure, ref UserTables, ref cbo, ref oFatherNode, ref oMenuXNode);

				for (int i = 1; i <= Information.UBound(ModMain.cs.bosArray(), 1); i++)
				{
					iExistStructure = 0;
					tempstr = Conversion.Str(ModMain.cs.bosArray()[i][1]);

					cbo.Items.Add(ModMain.cs.bosArray()[i][0]);

					traversalTree(tvwObjectStructure);

					if (iExistStructure == 0)
					{

						oFatherNode = oMenuXNode;

						if (ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1], 0) > 0)
						{
							if (ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1], 0) < 32768)
							{

								AddSetupDLeafNode(oFatherNode, System.Convert.ToInt16(ModMain.cs.bosArray()[i][1]), Strings.Right(ModMain.cs.bosArray()[i][0], Strings.Len(ModMain.cs.bosArray()[i][0]) - 1));
							}
						}
						else
						{
							AddSetupDLeafNode(oFatherNode, iSetupDPointer, Strings.Right(ModMain.cs.bosArray()[i][0], Strings.Len(ModMain.cs.bosArray()[i][0]) - 1));
							iSetupDPointer = (short)(iSetupDPointer + 1);
						}
					}
				}

				if (ClassExtension.versionHighEight())
				{

					cbo.Items.Add("DunningTermsService");
					cbo.Items.Add("ProfitCentersService");
					cbo.Items.Add("PredefinedTextService");
					cbo.Items.Add("CashDiscountService");
					cbo.Items.Add("DistributionRulesService");

					//Not on DI-API but use COmpany Service for the follow services:
					cbo.Items.Add("DNFCodeSetupService");
					cbo.Items.Add("ProjectsService");
					cbo.Items.Add("SalesOpportunityInterestsSetupService");
					cbo.Items.Add("SalesOpportunitySourcesSetupService");
					cbo.Items.Add("SalesOpportunityCompetitorsSetupService");
					cbo.Items.Add("SalesOpportunityReasonsSetupService");
					cbo.Items.Add("ServiceCallStatusService");
					cbo.Items.Add("ServiceCallProblemTypesService");
					cbo.Items.Add("DepartmentsService");
					cbo.Items.Add("EmployeeRolesSetupService");
					cbo.Items.Add("BranchesService");
					cbo.Items.Add("ServiceCallTypesService");
					cbo.Items.Add("ServiceCallOriginsService");
					cbo.Items.Add("ServiceCallSolutionStatusService");
					cbo.Items.Add("StatesService");
				}

				if (ClassExtension.versionHighEight())
				{

					cbo.Items.Add("AccrualTypesService");
					cbo.Items.Add("BankChargesAllocationCodesService");
					cbo.Items.Add("DepositsService");
					cbo.Items.Add("ReportTypesService");
					cbo.Items.Add("MaterialGroupsService");
					cbo.Items.Add("PaymentBlocksService");
					cbo.Items.Add("ServiceGroupsService");
					cbo.Items.Add("TaxCodeDeterminationsService");
				}

				if (ClassExtension.versionHighEightOne())
				{

					cbo.Items.Add("BlanketAgreementsService");
					cbo.Items.Add("TargetGroupsService");
					cbo.Items.Add("CampaignsService");
					cbo.Items.Add("LandedCostsService");
					cbo.Items.Add("ApprovalStagesService");
					cbo.Items.Add("ApprovalTemplatesService");
				}

				if (ClassExtension.versionNine())
				{

					foreach (string key in ClassExtension.newObjInfomation.Keys)
					{

						cbo.Items.Add(key);

					}
				}

			}
			catch (Exception ex)
			{
				ex.ErrorDealing();
			}
		}
		public TreeNode AddMenuNode(TreeNode oFatherNodex, string strKey, string strMenuName)
		{

			try
			{
				TreeNode @AddMenuNode = oFatherNodex.Nodes.Add(strKey, strMenuName);
				return @AddMenuNode;
			}
			catch (Exception ex)
			{

				ex.ErrorDealing();
			}
			return null;

		}
		public TreeNode AddSetupDLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				TreeNode @AddSetupDLeafNode = oFatherNodex.Nodes.Add(string.Concat("SetupD", iObjectNum), strObjectName);
				return @AddSetupDLeafNode;
			}
			catch (Exception ex)
			{

				ex.ErrorDealing();
			}
			return null;

		}
		public TreeNode AddMasterLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				TreeNode @AddMasterLeafNode = oFatherNodex.Nodes.Add(string.Concat("Master", iObjectNum), strObjectName);
				return @AddMasterLeafNode;
			}
			catch (Exception ex)
			{

				ex.ErrorDealing();
			}
			return null;

		}
		public TreeNode AddTransaLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				TreeNode @AddTransaLeafNode = oFatherNodex.Nodes.Add(string.Concat("Transa", iObjectNum), strObjectName);
				return @AddTransaLeafNode;
			}
			catch (Exception ex)
			{

				ex.ErrorDealing();
			}
			return null;

		}

		private void fgStructList_Scroll(System.Object eventSender, System.EventArgs eventArgs)
		{
			fgStructList[0].BringToFront();
		}

		private void fillCBOItems(int inx, ComboBox cbo, string strNodeName, bool isSelectedNodeNULL)
		{
			int i = 0;
			int j = 0;
			int iExist = 0;
			int TreeIndex = 0;

			if (isSelectedNodeNULL == true)
			{
				TreeIndex = 0;
			}
			else
			{
				for (i = 1; i <= Information.UBound(ModMain.cs.FieldsArray(), 1); i++)
				{

					if (ModMain.cs.boTreeNodeArray()[i] == strNodeName)
					{
						TreeIndex = (i - 2);
						break;
					}
				}
			}
			inx = (short)TreeIndex;
			////Initialization
			iExist = 0;

			cbo.Items.Clear();

			if (object.ReferenceEquals(cbo, cboFields[0]))
			{
				cbo.Items.Add(" [Leave it Blank]");
				cbo.Items.Add(" [Conversion Values]");
			}

			if (chkShowUnmappedFieldsOnly.CheckState == CheckState.Checked)
			{
				for (i = 0; i <= Information.UBound(ModMain.cs.FieldsArray()[inx + 2], 1); i++)
				{
					iExist = 0;
					for (j = 0; j < fgStructList[0].Rows.Count; j++)
					{
						try
						{
							if (ModMain.cs.FieldsArray()[inx + 2][i] == fgStructList[0].get_TextArray(j * 3 + 2))
							{
								iExist = 1;
								break;
							}
						}
						catch
						{
						}
					}
					if (((iExist == 0) && ModMain.cs.FieldsArray()[inx + 2][i] != "RecordKey"))
					{
						cbo.Items.Add(ModMain.cs.FieldsArray()[inx + 2][i]);
					}
				}
			}
			else
			{
				for (i = 0; i <= Information.UBound(ModMain.cs.FieldsArray()[inx + 2], 1); i++)
				{
					cbo.Items.Add(ModMain.cs.FieldsArray()[inx + 2][i]);
				}
			}
		}

		private void cboFields_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			short index = cboFields.GetIndex(cboFields[0]);

			if (cboFields[index].Text == " [Leave it Blank]")
			{
				fgStructList[index].CurrentCell.Value = string.Empty;
			}
			else if (cboFields[index].Text == " [Conversion Values]")
			{
				this.Enabled = false;
				if ((tvBusinessObject.SelectedNode == null))
				{
					fillCBOItems(0, frmExpression.DefInstance.cboFields, "", true);
				}
				else
				{
					fillCBOItems(tvBusinessObject.SelectedNode.Index - 1, frmExpression.DefInstance.cboFields, tvBusinessObject.SelectedNode.Text, false);

				}
				frmExpression.DefInstance.ShowDialog();
			}
			else
			{
				fgStructList[index].CurrentCell.Value = cboFields[index].Text;
			}

			refreshHeaderandItemLines2();

		}

		private void cboFields_DropDown(System.Object eventSender, System.EventArgs eventArgs)
		{

			if ((tvBusinessObject.SelectedNode == null))
			{
				fillCBOItems(0, cboFields[0], "", true);
			}
			else
			{
				fillCBOItems((short)(tvBusinessObject.SelectedNode.Index - 1), cboFields[0], tvBusinessObject.SelectedNode.Text, false);
			}


		}

		private void fgStructList_ClickEvent(System.Object eventSender, System.EventArgs eventArgs)
		{

			if (fgStructList[0].ColSel() == 2)
			{
				if ((tvBusinessObject.SelectedNode == null))
				{
					fillCBOItems(0, cboFields[0], "", true);
				}
				else
				{
					fillCBOItems(tvBusinessObject.SelectedNode.Index - 1, cboFields[0], tvBusinessObject.SelectedNode.Text, false);
				}

				fgStructList[0].BringToFront();
				fgStructList[0].Focus();
				cboFields[0].BringToFront();

				DataGridViewCell currentCell = fgStructList[0].CurrentCell;
				Rectangle r = fgStructList[0].GetCellDisplayRectangle(currentCell.ColumnIndex, currentCell.RowIndex, false);

				cboFields[0].SetBounds(r.Left + 15, r.Top, r.Width, r.Height);

			}


		}

		public void setListView2(ref MyListView tvw, ref clsSBOStructure cs)
		{

			int j = 0;
			////Clear the list items
			tvw.Items.Clear();
			string RootNodeName = string.Empty;

			if (ModMain.cs.m_apispversion == 1)
			{
				switch (ModMain.cs.m_bo)
				{
					case SAPbobsCOM.BoObjectTypes.oInvoices:
					case SAPbobsCOM.BoObjectTypes.oCreditNotes:
					case SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
					case SAPbobsCOM.BoObjectTypes.oReturns:
					case SAPbobsCOM.BoObjectTypes.oOrders:
					case SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
					case SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
					case SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
					case SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
					case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
					case SAPbobsCOM.BoObjectTypes.oQuotations:
					case SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
					case SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
					case SAPbobsCOM.BoObjectTypes.oDrafts:
					case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoice:
					case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
					case SAPbobsCOM.BoObjectTypes.oCorrectionInvoice:
					case SAPbobsCOM.BoObjectTypes.oCorrectionInvoiceReversal:

						RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
						if (string.IsNullOrEmpty(RootNodeName))
						{
							RootNodeName = cboObjectName.Text;
						}
						setListViewItem(ref tvw, RootNodeName, RootNodeName, 0);

						for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
						{
							setListViewItem(ref tvw, ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0);

						}

						break;

					default:

						RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
						if (string.IsNullOrEmpty(RootNodeName))
						{
							RootNodeName = cboObjectName.Text;
						}
						setListViewItem(ref tvw, RootNodeName, RootNodeName, 0);
						for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
						{
							setListViewItem(ref tvw, ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0);

						}

						break;


				}
			}
			else
			{
				RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
				if (string.IsNullOrEmpty(RootNodeName))
				{
					RootNodeName = cboObjectName.Text;
				}
				setListViewItem(ref tvw, RootNodeName, RootNodeName, 0);

				for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
				{
					setListViewItem(ref tvw, ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0);

				}
			}

		}

		public void setListViewItem(ref MyListView tvw, string ItemName, string ItemText, int ImageIndex)
		{

			System.Windows.Forms.ListViewItem itemAdd = tvw.Items.Add(ItemName, ItemText, ImageIndex);
			itemAdd.SubItems.Add("");
			itemAdd.SubItems.Add("");
			itemAdd.SubItems.Add("");

			cmdBrowse[(short)itemAdd.Index].Bounds = itemAdd.SubItems[1].Bounds;
			tvw.Controls.Add(cmdBrowse[(short)itemAdd.Index]);

			picDel[(short)itemAdd.Index].Bounds = itemAdd.SubItems[2].Bounds;
			tvw.Controls.Add(picDel[(short)itemAdd.Index]);

			txtFile[(short)itemAdd.Index].Bounds = itemAdd.SubItems[3].Bounds;
			tvw.Controls.Add(txtFile[(short)itemAdd.Index]);
		}


		public void setTreeView5(ref TreeView tvw, ref clsSBOStructure cs)
		{
			int j = 0;
			////Clear the list items
			tvw.Nodes.Clear();
			string RootNodeName = string.Empty;

			if (ModMain.cs.m_apispversion == 1)
			{
				switch (ModMain.cs.m_bo)
				{
					case SAPbobsCOM.BoObjectTypes.oInvoices:
					case SAPbobsCOM.BoObjectTypes.oCreditNotes:
					case SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
					case SAPbobsCOM.BoObjectTypes.oReturns:
					case SAPbobsCOM.BoObjectTypes.oOrders:
					case SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
					case SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
					case SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
					case SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
					case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
					case SAPbobsCOM.BoObjectTypes.oQuotations:
					case SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
					case SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
					case SAPbobsCOM.BoObjectTypes.oDrafts:
					case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoice:
					case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
					case SAPbobsCOM.BoObjectTypes.oCorrectionInvoice:
					case SAPbobsCOM.BoObjectTypes.oCorrectionInvoiceReversal:

						RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
						if (string.IsNullOrEmpty(RootNodeName))
						{
							RootNodeName = cboObjectName.Text;
						}
						tvw.Nodes.Add(RootNodeName, RootNodeName, 0, 1);
						for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
						{
							tvw.Nodes.Find(RootNodeName, true)[0].Nodes.Add(ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0, 1);

						}

						break;

					default:

						RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
						if (string.IsNullOrEmpty(RootNodeName))
						{
							RootNodeName = cboObjectName.Text;
						}
						tvw.Nodes.Add(RootNodeName, RootNodeName, 0, 1);
						for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
						{
							tvw.Nodes.Find(RootNodeName, true)[0].Nodes.Add(ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0, 1);

						}

						break;


				}
			}
			else
			{
				RootNodeName = ModMain.cs.boTreeNodeArray()[2].ToString();
				if (string.IsNullOrEmpty(RootNodeName))
				{
					RootNodeName = cboObjectName.Text;
				}
				tvw.Nodes.Add(RootNodeName, RootNodeName, 0, 1);
				for (j = 3; j <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); j++)
				{
					tvw.Nodes.Find(RootNodeName, true)[0].Nodes.Add(ModMain.cs.boTreeNodeArray()[j], cs.boTreeNodeArray()[j], 0, 1);

				}
			}

		}

		private void tvwObjectStructure_NodeClick(System.Object eventSender, System.Windows.Forms.TreeNodeMouseClickEventArgs eventArgs)
		{
			TreeNode Node = eventArgs.Node;

			Rectangle r = Node.Bounds;
			if (r.Contains(eventArgs.Location))
			{
				if (eventArgs.Node.IsExpanded == true)
				{
					eventArgs.Node.Collapse();
				}
				else
				{
					eventArgs.Node.Expand();
				}
			}


		}

		private void tvwSelectFiles_ItemSelectionChanged(object sender, EventArgs e)
		{

			for (int i = 0; i < tvwSelectFiles.Items.Count; i++)
			{
				tvwSelectFiles.Items[i].ImageIndex = 0;
				if (tvwSelectFiles.Items[i].Selected == true)
				{
					tvwSelectFiles.Items[i].ImageIndex = 1;
				}
			}

		}


		#endregion

	}
}

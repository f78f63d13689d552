/*
 * Shows a dialog with a tree of objects, lets the user pick one, and passes the choice back to
 * frmMaintainAPImeta. On load, listCreateObjectsInCBO2 fills the tree through
 * ClassExtension.SetDTWMenu and adds leaf nodes for objects the tree lacks. It also fills
 * frmMaintainAPImeta's combo box with object codes and service names. The fields tempstr and
 * iExistStructure pass state between that loop and traversalTree, so each object must set tempstr
 * and clear the flag before the tree walk. cmdOK_Click turns the chosen node into a name, writes
 * it into cboMI, and calls that form's selection handler directly.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace DTW
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public class frmChangeObject : System.Windows.Forms.Form
	{
		/// <summary>
		/// Formatted number of the object currently being looked up. traversalTree compares
		/// node-name suffixes against it.
		/// </summary>
		string tempstr;
		/// <summary>
		/// Set to 1 by traversalTree when a matching leaf exists and reset to 0 for each object, so
		/// it only reflects the current object's search.
		/// </summary>
		short iExistStructure;
	
		/// <summary>
		/// Builds the tree and fills cbo in one pass over ModMain.cs.bosArray(). Each row's element
		/// [0] is added to the combo. If no leaf in the tree already carries the row's number
		/// ([1]), a SetupD leaf is added under the master node. Version-gated service names are
		/// appended after the loop. Any exception goes to ErrorDealing, and the remaining work is
		/// skipped.
		/// </summary>
		public void listCreateObjectsInCBO2(ComboBox cbo)
		{
			try
			{
				SAPbobsCOM.UserTables oTable = null;
				
				// Starting key for objects whose number is not positive. The first such object
				// becomes SetupD7001, the next SetupD7002, and so on.
				short iNodeKey = Convert.ToInt16(7001);
				
				TreeNode oNodeSetupDef = null;
				TreeNode oNodeMaster = null;
				TreeNode oRootNode = null;
				
				// The tree, combo and node references go by ref. After this call, oNodeMaster is
				// the parent used for every leaf added below.
				ClassExtension.SetDTWMenu(ref tvwObjectStructure, ref oTable, ref cbo, ref oNodeSetupDef, ref oNodeMaster);
				
				// The loop runs from 1 through UBound, so row 0 of the array is never listed.
				for (int i = 1; i <= Information.UBound(ModMain.cs.bosArray(), 1); i++)
				{
					String strObjectID;
					
					strObjectID = ModMain.cs.bosArray()[i][0];
					// The flag and tempstr must be set before the walk below, because
					// traversalTree reads and writes these fields rather than taking parameters.
					iExistStructure = 0;
					tempstr = Conversion.Str(ModMain.cs.bosArray()[i][1]);
					cbo.Items.Add(ModMain.cs.bosArray()[i][0]);
					
					// Walks every root and its whole subtree. A match anywhere sets
					// iExistStructure, and later matches leave it at 1.
					foreach (TreeNode oNode in tvwObjectStructure.Nodes)
					{
						traversalTree(oNode);
					}
					
					
					if (iExistStructure == 0)
					{
						oRootNode = oNodeMaster;
						// A positive object number becomes the leaf key directly. Otherwise a
						// generated key from iNodeKey is used.
						if (DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1]) > 0)
						{
							// Limits the number to the 16-bit range, -32768 to 32767, before a
							// leaf is added.
							if(DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1]) <= 32767 && DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1]) >= - 32768)
							{
								// The display text drops the first character of the code, so
								// "xABC" would show as "ABC".
								AddSetupDLeafNode(oRootNode, DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][1]), Strings.Right(ModMain.cs.bosArray()[i][0], Strings.Len(ModMain.cs.bosArray()[i][0]) - 1));
							}
						}
						else
						{
							if(DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][0]) <= 32767 && DTW.ClassExtension.DTWStringToInt(ModMain.cs.bosArray()[i][0]) >= - 32768)
							{
								AddSetupDLeafNode(oRootNode, Convert.ToInt16(iNodeKey), Strings.Right(ModMain.cs.bosArray()[i][0], Strings.Len(ModMain.cs.bosArray()[i][0]) - 1));
							}
							// The counter advances for every non-positive entry not found in the
							// tree, even when the range check skips the add, so keys stay unique.
							iNodeKey += 1;
						}
					}
				}
				
				// The version blocks below are separate ifs, so each group is added only when its
				// own check returns true.
				if (ClassExtension.versionHighSeven() == true)
				{
					cbo.Items.Add("DunningTermsService");
					cbo.Items.Add("ProfitCentersService");
					cbo.Items.Add("PredefinedTextService");
					cbo.Items.Add("CashDiscountService");
					cbo.Items.Add("DistributionRulesService");
					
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
				if (ClassExtension.versionHighEight() == true)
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
				if (ClassExtension.versionHighEightOne() == true)
				{
					cbo.Items.Add("BlanketAgreementsService");
					cbo.Items.Add("TargetGroupsService");
					cbo.Items.Add("CampaignsService");
					cbo.Items.Add("LandedCostsService");
					
					cbo.Items.Add("ApprovalStagesService");
					cbo.Items.Add("ApprovalTemplatesService");
				}
				
				if (ClassExtension.versionNine() == true)
				{
					// The names come from ClassExtension.newObjInfomation in its enumeration
					// order. cmdOK_Click reverses this mapping through objSvrNameInfo.
					foreach (NewVersionExposeObj objNewVersionExposeObj in ClassExtension.newObjInfomation.Values)
					{
						cbo.Items.Add(objNewVersionExposeObj.serviceName);
					}
				}
				
				
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); }
		}
		
		/// <summary>
		/// Depth-first recursion over N and all its descendants. A node counts only if it is a
		/// leaf, its name is longer than six characters, and it starts with one of the three
		/// prefixes used by the Add*LeafNode methods. The part after that six-character prefix is
		/// compared with tempstr.
		/// </summary>
		private void traversalTree(TreeNode N)
		{
			// The length guard makes sure there is a suffix after the six-character prefix.
			if (Strings.Len(N.Name) > 6)
			{
				if (N.GetNodeCount(false) == 0 & (Strings.Left(N.Name, 6) == "SetupD" | Strings.Left(N.Name, 6) == "Master" | Strings.Left(N.Name, 6) == "Transa"))
				{
					// Both sides pass through Conversion.Str, so they are compared in the same
					// format.
					if (tempstr == Conversion.Str(Strings.Right(N.Name, Strings.Len(N.Name) - 6)))
					{
						iExistStructure = 1;
					}
				}
			}
			foreach (TreeNode oNode in N.Nodes)
			{
				traversalTree(oNode);
			}
		}
		/// <summary>
		/// Adds a child whose Name is strKey and whose Text is strMenuName. On failure the error is
		/// reported and null is returned, so callers must check the result.
		/// </summary>
		public TreeNode AddMenuNode(TreeNode oFatherNodex, String strKey, String strMenuName)
		{
			TreeNode functionReturnValue = null;
			try
			{
				functionReturnValue = oFatherNodex.Nodes.Add(strKey, strMenuName);
				return functionReturnValue;
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); functionReturnValue = null; }
			return functionReturnValue;
		}
		
		/// <summary>
		/// The key is "SetupD" plus the number, such as SetupD42. traversalTree and cmdOK_Click cut
		/// the first six characters to get the number back, so the prefix length must stay six.
		/// </summary>
		public TreeNode AddSetupDLeafNode(TreeNode oFatherNodex, int iObjectNum, String strObjectName)
		{
			TreeNode functionReturnValue = null;
			try
			{
				functionReturnValue = oFatherNodex.Nodes.Add("SetupD" + iObjectNum.ToString(), strObjectName);
				
				return functionReturnValue;
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); functionReturnValue = null; }
			return functionReturnValue;
		}
		
		/// <summary>
		/// Same scheme as AddSetupDLeafNode with the "Master" prefix, which is also six characters
		/// long.
		/// </summary>
		public TreeNode AddMasterLeafNode(TreeNode oFatherNodex, short iObjectNum, String strObjectName)
		{
			TreeNode functionReturnValue = null;
			try
			{
				functionReturnValue = oFatherNodex.Nodes.Add("Master" + iObjectNum.ToString(), strObjectName);
				
				return functionReturnValue;
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); functionReturnValue = null; }
			return functionReturnValue;
		}
		
		/// <summary>
		/// Same scheme with the six-character "Transa" prefix, the third prefix traversalTree
		/// accepts.
		/// </summary>
		public TreeNode AddTransaLeafNode(TreeNode oFatherNodex, short iObjectNum, String strObjectName)
		{
			TreeNode functionReturnValue = null;
			try
			{
				functionReturnValue = oFatherNodex.Nodes.Add("Transa" + iObjectNum.ToString(), strObjectName);
				
				return functionReturnValue;
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); functionReturnValue = null; }
			return functionReturnValue;
		}
		
		private void cmdCancel_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				Close();
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); }
		}
		
		/// <summary>
		/// Fixes the dialog size, then fills this tree and frmMaintainAPImeta's cboMI together. The
		/// cursor on MDIMain is reset last, after the slow build.
		/// </summary>
		private void frmChangeObject_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				Height = 296;
				Width = 314;
				
				listCreateObjectsInCBO2(DTW.frmMaintainAPImeta.DefInstance.cboMI);
				
				MDIMain.DefInstance.Cursor = Cursors.Default;
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); }
		}
		
		/// <summary>
		/// Maps the selected node to a name in an if/else chain where the first match wins. Most
		/// entries match on the display text. Branches, Landed Costs and one SetupD key also check
		/// Name, so nodes with the same text fall through to later branches. If no node is
		/// selected, SelectedNode is null, and the access throws into the catch handler.
		/// </summary>
		private void cmdOK_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				if (tvwObjectStructure.SelectedNode.Text == "Exchange Rates and Indexes")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "BoBridge";
				}
				else if (Strings.Left(tvwObjectStructure.SelectedNode.Text, 2) == "U_")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = tvwObjectStructure.SelectedNode.Text;
				}
				else if (Strings.Left(tvwObjectStructure.SelectedNode.Text, 4) == "UDO_")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = tvwObjectStructure.SelectedNode.Text;
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Dunning Terms")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "DunningTermsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Profit Centers")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ProfitCentersService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Predefined Text")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "PredefinedTextService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Cash Discount")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "CashDiscountService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Distribution Rules")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "DistributionRulesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "MaterialRevaluationFIFO")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "MaterialRevaluationFIFOService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "DNF Code")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "DNFCodeSetupService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Interests")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "SalesOpportunityInterestsSetupService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Competitors")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "SalesOpportunityCompetitorsSetupService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Sources")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "SalesOpportunitySourcesSetupService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Opportunity Reasons")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "SalesOpportunityReasonsSetupService";
				}
				
				else if (tvwObjectStructure.SelectedNode.Text == "Service Call Status")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceCallStatusService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Service Call Problem Types")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceCallProblemTypesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Departments")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "DepartmentsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Employee Roles")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "EmployeeRolesSetupService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Branches" && tvwObjectStructure.SelectedNode.Name == "SetupD6082")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "BranchesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Service Call Types")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceCallTypesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Service Call Origins")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceCallOriginsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Service Call Solution Status")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceCallSolutionStatusService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Projects")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ProjectsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "States")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "StatesService";
				}
				
				
				else if (tvwObjectStructure.SelectedNode.Text == "Accrual Types")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "AccrualTypesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Bank Charges Allocation Codes")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "BankChargesAllocationCodesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Deposit")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "DepositsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Report Types")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ReportTypesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Material Groups")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "MaterialGroupsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Payment Blocks")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "PaymentBlocksService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Service Groups")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ServiceGroupsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Tax Code Determination")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "TaxCodeDeterminationsService";
				}
				
				
				
				
				
				else if (tvwObjectStructure.SelectedNode.Text == "Blanket Agreement" || tvwObjectStructure.SelectedNode.Text == "Sales Blanket Agreement" || tvwObjectStructure.SelectedNode.Text == "Purchase Blanket Agreement")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "BlanketAgreementsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Target Group")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "TargetGroupsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Campaign")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "CampaignsService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Landed Costs" & tvwObjectStructure.SelectedNode.Name == "Transa6205")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "LandedCostsService";
				}
				
				else if (tvwObjectStructure.SelectedNode.Text == "Approval Stages")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ApprovalStagesService";
				}
				else if (tvwObjectStructure.SelectedNode.Text == "Approval Templates")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "ApprovalTemplatesService";
				}
				else if (tvwObjectStructure.SelectedNode.Name == "SetupD234000019")
				{
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = "WitholdingTaxDefinitionService";
				}
				else if(ClassExtension.objSvrNameInfo.ContainsKey(tvwObjectStructure.SelectedNode.Text))
				{
					NewVersionExposeObj exposeObj = ClassExtension.newObjInfomation[ClassExtension.objSvrNameInfo[tvwObjectStructure.SelectedNode.Text]];
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = exposeObj.serviceName;
				}
				else
				{
					// Fallback that parses the number after the six-character prefix with
					// Conversion.Val. For example, "Master17" leaves "17", which becomes 17, and
					// GetObjectCodeFromNumMaintainAPImeta turns it into an object code.
					frmMaintainAPImeta.DefInstance.txtObjectName.Text = ModMain.cs.GetObjectCodeFromNumMaintainAPImeta((int) Conversion.Val(Strings.Right(tvwObjectStructure.SelectedNode.Name, Strings.Len(tvwObjectStructure.SelectedNode.Name) - 6)));
				}
				
				this.Cursor = Cursors.WaitCursor;
				
				string tempObj = null;
				
				
				// The swap after this line leaves txtObjectName showing the node text and cboMI
				// holding the resolved name. Then the handler is called directly, because setting
				// Text alone is not relied on to run it.
				tempObj = frmMaintainAPImeta.DefInstance.txtObjectName.Text;
				frmMaintainAPImeta.DefInstance.txtObjectName.Text = tvwObjectStructure.SelectedNode.Text;
				frmMaintainAPImeta.DefInstance.cboMI.Text = tempObj;
				frmMaintainAPImeta.DefInstance.cboMI_SelectedIndexChanged(null, new EventArgs());
				
				this.Cursor = Cursors.Default;
				
				Close();
			}
			catch (Exception exc){ DTW.ClassExtension.ErrorDealing(exc); }
		}

		/// <summary>
		/// Default-instance constructor. While DefInstance is creating the form,
		/// m_InitializingDefInstance marks this object as the default. Otherwise this object
		/// becomes the default only if this form's type declares the assembly's entry point. Every
		/// instance is then made a child of MDIMain.DefInstance.
		/// </summary>
		public frmChangeObject()
		{
			if (m_vb6FormDefInstance == null)
			{
				if (m_InitializingDefInstance)
				{
					m_vb6FormDefInstance = this;
				}
				else
				{
					try
					{
						//For the start-up form, the first instance created is the default instance.						
						if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
						{
							m_vb6FormDefInstance = this;
						}
					}
					catch (Exception exc)
					{						
						DTW.ClassExtension.ErrorDealing(exc);
					}
				}
			}
			
			InitializeComponent();
			this.MdiParent = MDIMain.DefInstance;
		}
		
		/// <summary>
		/// Lazily creates the shared form and makes a new one after the old one is disposed, so
		/// callers always get a usable instance. The setter replaces it without any checks.
		/// </summary>
		public static frmChangeObject DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmChangeObject();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}
		
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool Disposing)
		{
			// Components are disposed only on an explicit Dispose, not during finalization, before
			// the base form cleans up.
			if (Disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.Button cmdCancel;
		public System.Windows.Forms.Button cmdOK;
		public System.Windows.Forms.TreeView tvwObjectStructure;
		/// <summary>
		/// Shared default form returned by DefInstance. It is set either there or by the
		/// constructor.
		/// </summary>
		private static frmChangeObject m_vb6FormDefInstance;
		
		/// <summary>
		/// True only while the DefInstance getter is running the constructor, so that constructor
		/// registers itself as the default.
		/// </summary>
		private static bool m_InitializingDefInstance;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(components);
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tvwObjectStructure = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCancel.Font = new System.Drawing.Font("Arial", (float) 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdCancel.Location = new System.Drawing.Point(80, 240);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCancel.Size = new System.Drawing.Size(81, 25);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
			this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdOK.Font = new System.Drawing.Font("Arial", (float) 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdOK.Location = new System.Drawing.Point(0, 240);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdOK.Size = new System.Drawing.Size(73, 25);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.tvwObjectStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvwObjectStructure.Font = new System.Drawing.Font("Arial", (float) 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.tvwObjectStructure.LabelEdit = true;
			this.tvwObjectStructure.Location = new System.Drawing.Point(0, 0);
			this.tvwObjectStructure.Name = "tvwObjectStructure";
			this.tvwObjectStructure.Size = new System.Drawing.Size(305, 233);
			this.tvwObjectStructure.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(308, 268);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.tvwObjectStructure);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = new System.Drawing.Font("Arial", (float) 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(148, 250);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangeObject";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Object";
			this.Load += new System.EventHandler(this.frmChangeObject_Load);
			this.ResumeLayout(false);
		}
	}
}

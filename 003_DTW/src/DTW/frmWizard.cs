/*
 * Runs the data-loading wizard. The user picks a business-object node in a tree, gives a file or
 * an ODBC source for each row of a file list, and sees results on three tabs: the mapping, the
 * source lines, and the composed XML. SSTab2_SelectedIndexChanged is the hub. It rebuilds an XML
 * config with CreatConfig5 and then runs the step for the current tab. Browse, the option boxes,
 * Reload, the mapping dialog and node clicks all clear ModLoadSub's stage flags or call that hub
 * again, so what is shown follows the latest input. Tree nodes are greyed or blackened by data
 * category and, in multi-thread mode, by object type. Some options are kept in the registry's
 * LoadingWizard section between runs.
 */
using DTW.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VB6 = Microsoft.VisualBasic.Compatibility.VB6;

namespace DTW
{
    public partial class frmWizard : Form
	{
		public frmWizard() : base()
		{
            // These two choices fill _cboLineData in frmWizard_Load, where index 0 (keep existing
            // lines) is preselected.
            strLineDatas = new string[] {"Keep Existing Lines and Add Source Lines", "Delete Existing Lines and Add Source Lines"};
			static_SSTab2_SelectedIndexChanged_PreviousTab_Init = new StaticLocalInitFlag();
			// The default instance is claimed only once. It goes to the form being built by the
			// DefInstance getter (m_InitializingDefInstance set), or else to the first instance
			// when this form type holds the assembly's entry point.
			if (m_vb6FormDefInstance == null)
			{
				if (m_InitializingDefInstance)
				{
					m_vb6FormDefInstance = this;
				}
				else
				{
					// EntryPoint is null for an assembly without one, so the type check can throw;
					// the exception is reported and no default instance is set.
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
                        exc.ErrorDealing();
                    }
				}
			}
			//This call is required by the designer.
			InitializeComponent();
			// This must run after InitializeComponent, because _fgStructList_0 only exists once
			// the designer code has created it; it becomes slot 0 of the fgStructList control
			// array.
			fgStructList.SetIndex(_fgStructList_0, System.Convert.ToInt16(0));
			// Setting MdiParent opens the wizard as a child window inside the main MDI form.
			MdiParent = MDIMain.DefInstance;
		}
		
		/// <summary>
		/// Sets iExistStructure to 1 when any leaf in the list from GetAllRootNode has a name that
		/// starts with SetupD, Master or Transa and whose numeric tail, run through Conversion.Str,
		/// equals tempstr. It never sets the flag back to 0, so the caller has to reset it first.
		/// </summary>
		private void traversalTree(System.Windows.Forms.TreeView viewNode)
		{
            List<System.Windows.Forms.TreeNode> nodeList = viewNode.GetAllRootNode();
			foreach (TreeNode tn in nodeList)
			{
				if (tn.Name.Length > 6 && tn.GetNodeCount(false) == 0)
				{
					if (Strings.Left(tn.Name, 6) == "SetupD" || Strings.Left(tn.Name, 6) == "Master" || Strings.Left(tn.Name, 6) == "Transa")
					{
						// Str puts a leading space before a non-negative number, so for a node
						// named Master12 the compared value is " 12", and tempstr must have that
						// form. A tail that is not numeric makes the conversion throw.
						if (tempstr == Conversion.Str(Strings.Right(tn.Name, Strings.Len(tn.Name) - 6)))
						{
							iExistStructure = 1;
						}
					}
				}
			}
		}

        /// <summary>
        /// Greys every node, then blackens the leaves of the chosen category together with all of
        /// their ancestors. A folder therefore ends up black only if at least one leaf below it was
        /// enabled.
        /// </summary>
        private void traversalTreeForElableNode(System.Windows.Forms.TreeView viewNode, ModCommon.DataType dataType)
        {
            viewNode.CollapseAll();
            List<System.Windows.Forms.TreeNode> nodeList = viewNode.GetAllRootNode();
            string nameKey = string.Empty;
            // Node names start with a six-character category prefix. Any DataType other than the
            // three listed falls back to Master.
            switch (dataType)
            {
                case ModCommon.DataType.SetupData:
                    nameKey = "SetupD";
                    break;
                case ModCommon.DataType.MasterData:
                    nameKey = "Master";
                    break;
                case ModCommon.DataType.TransactionData:
                    nameKey = "Transa";
                    break;
                default:
                    nameKey = "Master";
                    break;
            }

            foreach (TreeNode tn in nodeList)
            {
                // The first pass resets all nodes to grey, so colours from an earlier category do
                // not carry over.
                tn.ForeColor = SystemColors.ControlDark;
            }

            foreach (TreeNode tn in nodeList)
            {
                if (Strings.Left(tn.Name, 6) == nameKey && tn.GetNodeCount(false) == 0)
                {
                    // In multi-thread mode a matching leaf turns black only when
                    // IsObjectSupportMultiThread accepts its object type; otherwise every matching
                    // leaf turns black.
                    if (ModMain.IsMultiThread)
                    {
                        if (IsObjectSupportMultiThread(tn))
                        {
                            tn.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        tn.ForeColor = Color.Black;
                    }

                    // A black leaf lights its whole parent chain. For example, with
                    // TransactionData, a leaf Transa17 under a folder turns both the leaf and the
                    // folder black.
                    if (tn.ForeColor == Color.Black)
                    {
                        RecursiveEnableParentNode(tn);
                    }
                }
            }
        }

        /// <summary>
        /// Walks upward from curNode and blackens each ancestor up to the root; curNode keeps its
        /// own colour. It returns at once for a null node or a root node.
        /// </summary>
        private void RecursiveEnableParentNode(TreeNode curNode)
        {
            if (curNode == null || curNode.Parent == null)
            {
                return;
            }

            TreeNode pNode = curNode.Parent;
            pNode.ForeColor = Color.Black;
            RecursiveEnableParentNode(pNode);
        }

        /// <summary>
        /// In multi-thread mode the whole job goes to traversalTreeForElableNode. Otherwise this
        /// uses a single pass in which every node with children stays black whether or not any of
        /// its leaves match.
        /// </summary>
        private void traversalTreeForDisableNode(System.Windows.Forms.TreeView viewNode, ModCommon.DataType dataType)
        {
            if (ModMain.IsMultiThread)
            {
                this.traversalTreeForElableNode(viewNode, dataType);
                return;
            }

            viewNode.CollapseAll();
            List<System.Windows.Forms.TreeNode> nodeList = viewNode.GetAllRootNode();
            string nameKey = string.Empty;
            switch (dataType)
            {
                case ModCommon.DataType.SetupData:
                    nameKey = "SetupD";
                    break;
                case ModCommon.DataType.MasterData:
                    nameKey = "Master";
                    break;
                case ModCommon.DataType.TransactionData:
                    nameKey = "Transa";
                    break;
                default:
                    nameKey = "Master";
                    break;
            }

            foreach (TreeNode tn in nodeList)
            {
                // A node stays black when it has the category prefix or has children; a leaf from
                // another category turns grey. For example, with SetupData, leaf Master4 is greyed
                // and leaf SetupD7 stays black.
                if (Strings.Left(tn.Name, 6) == nameKey || tn.GetNodeCount(false) > 0)
                {
                    if (ModMain.IsMultiThread)
                    {
                        if (IsObjectSupportMultiThread(tn))
                        {
                            tn.ForeColor = Color.Black;
                        }
                        else
                        {
                            tn.ForeColor = SystemColors.ControlDark;
                        }
                    }
                    else
                    {
                        tn.ForeColor = Color.Black;
                    }
                }
                else
                {
                    tn.ForeColor = SystemColors.ControlDark;
                }
            }
        }

        /// <summary>
        /// Folder nodes always count as supported. For a leaf, the text after the six-character
        /// prefix is parsed as a BoObjectTypes value, and only the ten types listed in the switch
        /// return true.
        /// </summary>
        private bool IsObjectSupportMultiThread(System.Windows.Forms.TreeNode node)
        {
            bool flag = false;
            if (node.GetNodeCount(false) > 0)
            {
                return true;
            }

            try
            {
                // A name of six characters or fewer gives an empty or invalid tail, and a
                // non-numeric tail such as MasterX fails Convert.ToInt32. Both throw and end up as
                // false in the catch block.
                string objKey = Strings.Right(node.Name, Strings.Len(node.Name) - 6);
                // The key 3006 is swapped for 540000006 before the cast, so that node is judged by
                // the object type of the latter.
                if (objKey == "3006")
                {
                    objKey = "540000006";
                }

                BoObjectTypes objectType = (BoObjectTypes)Convert.ToInt32(objKey);

                switch (objectType)
                {
                    case BoObjectTypes.oItems:
                    case BoObjectTypes.oBusinessPartners:
                    case BoObjectTypes.oOrders:
                    case BoObjectTypes.oDeliveryNotes:
                    case BoObjectTypes.oInvoices:
                    case BoObjectTypes.oQuotations:
                    case BoObjectTypes.oPurchaseOrders:
                    case BoObjectTypes.oPurchaseDeliveryNotes:
                    case BoObjectTypes.oPurchaseInvoices:
                    case BoObjectTypes.oPurchaseQuotations:
                        // Purchase quotations are supported only while ModLoadSub.iAddFlag is not
                        // 1; every other listed type is always supported.
                        if (objectType == BoObjectTypes.oPurchaseQuotations && ModLoadSub.iAddFlag == 1)
                        {
                            flag = false;
                        }
                        else
                        {
                            flag = true;
                        }

                        break;
                }
            }
            catch (Exception)
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// A change of file format makes all three preview tabs visible again and goes back to the
        /// first one.
        /// </summary>
        private void cboFileFormat_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            this._SSTab2_TabPage0.Visible = true;
            this._SSTab2_TabPage1.Visible = true;
            this._SSTab2_TabPage2.Visible = true;
            SSTab2.SelectedIndex = 0;
        }


        /// <summary>
        /// Resets all 23 rows (indices 0 to 22) of the parallel cmdBrowse, txtFile and picDel
        /// arrays and the iSelectedNode flags. It then shows controls again for each row that
        /// exists in tvwSelectFiles, so the list may hold at most 23 items.
        /// </summary>
        private void ShowSelectFileTree()
        {
            short i = 0;
            int tvwCount = this.tvwSelectFiles.Items.Count;
            for (i = 0; i <= 22; i++)
            {
                this.cmdBrowse[i].Visible = false;
                this.txtFile[i].Visible = false;
                this.picDel[i].Visible = false;
                ModLoadSub.iSelectedNode[i] = 0;
                ToolTip1.SetToolTip(picDel[i], "Remove selected file for this object");
            }

            for (i = 0; i <= tvwCount - 1; i++)
            {
                this.cmdBrowse[i].Visible = true;
                // Under Mono a control shown inside the list view is stacked under its item pane
                // and can't be clicked; adding it again puts it on top.
                this.tvwSelectFiles.Controls.Remove(this.cmdBrowse[i]);
                this.tvwSelectFiles.Controls.Add(this.cmdBrowse[i]);
                // A row counts as having a file, with its path box and delete picture shown and
                // its flag set to 1, only when its text is not empty and is not exactly "txt".
                if (!(this.txtFile[i].Text == "txt") && !string.IsNullOrEmpty(this.txtFile[i].Text))
                {
                    this.txtFile[i].Visible = true;
                    ModLoadSub.iSelectedNode[i] = 1;
                    this.picDel[i].Visible = true;
                    ToolTip1.SetToolTip(picDel[i], "Remove selected file for this object");
                }
            }
        }

        /// <summary>
        /// Expands the top-level business-object nodes and clears every row's file state. Unlike
        /// ShowSelectFileTree, it shows only the browse buttons and leaves all path boxes hidden
        /// whatever text they hold.
        /// </summary>
        private void InitSelectFileTree()
        {
            short i = 0;
            for (i = 0; i < tvBusinessObject.Nodes.Count; i++)
            {
                tvBusinessObject.Nodes[i].Expand();
            }

            for (i = 0; i <= 22; i++)
            {
                this.cmdBrowse[i].Visible = false;
                this.txtFile[i].Visible = false;
                this.picDel[i].Visible = false;
                ModLoadSub.iSelectedNode[i] = 0;
            }

            int tvwCount = this.tvwSelectFiles.Items.Count;
            for (i = 0; i < tvwCount; i++)
            {
                this.cmdBrowse[i].Visible = true;
                // This is the same remove-and-add step that ShowSelectFileTree uses to bring each
                // browse button to the top.
                this.tvwSelectFiles.Controls.Remove(this.cmdBrowse[i]);
                this.tvwSelectFiles.Controls.Add(this.cmdBrowse[i]);
            }
        }

        private void ckAddAllItems_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Clearing compostToXMLDone marks the composed XML as stale; re-running the tab
            // handler then rebuilds the preview with the new option.
            ModLoadSub.compostToXMLDone = false;
            SSTab2_SelectedIndexChanged((object)this.SSTab2, new System.EventArgs());
        }

        private void ckUpdateSchema_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // This is the same stale-mark-and-refresh step as for ckAddAllItems.
            ModLoadSub.compostToXMLDone = false;
            SSTab2_SelectedIndexChanged((object)this.SSTab2, new System.EventArgs());
        }

        private void cmdAdvance_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The error dialog is a shared instance; the optOperation handlers write its rollback
            // and error-limit controls even while it is not shown.
            dlgError.DefInstance.ShowDialog();
        }

        private void CmdBrowse_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The row index comes from the tail of the button's name, and the same index selects
            // the list item, path box and delete picture.
            short Index = (eventSender as Button).Name.GetTailIndex();
            // With a new source, the earlier load, mapping and compose results no longer apply, so
            // all three stage flags are cleared and the next tab refresh redoes each stage.
            ModLoadSub.SourceDataLoaded = false;
            ModLoadSub.compostToXMLDone = false;
            ModLoadSub.mapped = false;
            if (cboFileFormat.Text == "ODBC")
            {
                // The ODBC dialog reads this index to know which row it is filling.
                iODBCSelectedIndex = Index;
                frmODBC.DefInstance.ShowDialog();
                // Closed without Open (its FormClosed cleared the flag), the dialog is done with; it
                // is disposed so that no box it owns is left to a finalizer at exit.
                if (ModLoadSub.iODBCFlag == 0)
                {
                    frmODBC.DefInstance.Dispose();
                }
            }
            else
            {
                string sExt = string.Empty;
                var tmp9 = cboFileFormat.SelectedIndex;
                // Indexes 0 to 2 match the three delimited-text entries that frmWizard_Load adds
                // in this order; ODBC is index 3 and is handled above by its text.
                if (tmp9 == 0)
                {
                    sExt = Resources.str30062;
                }
                else if (tmp9 == 1)
                {
                    sExt = Resources.str30064;
                }
                else if (tmp9 == 2)
                {
                    sExt = Resources.str30063;
                }

                if (ModMain.loadTextControl(cdStep2Open, " ", sExt, false))
                {
                    // The chosen path is stored in sub-item 3 and in the item's Tag. The path box
                    // is laid over sub-item 3 and the delete picture over sub-item 2, so they line
                    // up with the row.
                    tvwSelectFiles.Items[(int)Index].SubItems[3].Text = cdStep2Open.FileName;
                    tvwSelectFiles.Items[(int)Index].Tag = cdStep2Open.FileName;
                    this.picDel[Index].Bounds = tvwSelectFiles.Items[(int)Index].SubItems[2].Bounds;
                    this.picDel[Index].Visible = true;
                    this.txtFile[Index].Text = cdStep2Open.FileName;
                    this.txtFile[Index].Bounds = tvwSelectFiles.Items[(int)Index].SubItems[3].Bounds;
                    txtFile[Index].Visible = true;
                    ToolTip1.SetToolTip(picDel[Index], "Remove selected file for this object");
                    ModLoadSub.iSelectedNode[Index] = 1;
                }
            }
        }

        private void cmdReload_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // Rebuilds the current tab's preview from scratch; any failure is reported instead
                // of being thrown.
                SSTab2_SelectedIndexChanged((object)this.SSTab2, new System.EventArgs());
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
            }
        }

        private void cmdSimulationRun_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            Cursor = Cursors.WaitCursor;
            // Option 1 sets only the rollback flag, option 2 only the no-rollback flag, and option
            // 3 leaves both at 0.
            if (this.optOperation1.Checked == true)
            {
                ModLoadSub.iRollbackFlag = 1;
            }
            else
            {
                ModLoadSub.iRollbackFlag = 0;
            }

            if (optOperation2.Checked == true)
            {
                ModLoadSub.iNoRollbackFlag = 1;
            }
            else
            {
                ModLoadSub.iNoRollbackFlag = 0;
            }

            // The simulation flag is set before the choice is checked, so it stays 1 even when the
            // method returns early.
            ModLoadSub.iSimulationFlag = 1;
            if (this.optOperation1.Checked == false & this.optOperation2.Checked == false & this.optOperation3.Checked == false)
            {
                ("You have to choose a type.").ErrorDealing();
                return;
            }

            // A simulation always runs as a test run. The config is built into ModMain.config, a
            // reference is kept in globalconfig, and that same document is handed to LoadObject3.
            this.ckTestRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CreatConfig5(ref ModMain.config);
            globalconfig = ModMain.config;
            ModLoadSub.LoadObject3(ref ModMain.config);
            // After the run, vBP is dropped and the cancel flag is cleared, so a following run
            // does not start out cancelled.
            ModMain.vBP = null;
            ModLoadSub.iCancelProgress = 0;
            Cursor = Cursors.Default;
        }

        private void Command2_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (ModMain.loadTextControl(cdStep2Save, " ", "XML", true))
            {
                // Saves the shared run config built by CreatConfig5, not the composed data.
                ModMain.config.Save(cdStep2Save.FileName);
            }
        }

        private void Command3_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            cboFields[(short)0].SendToBack();
            frmMapTempMain.DefInstance.ShowDialog();
            // After the mapping dialog closes, the preview is rebuilt so any mapping changes
            // appear at once.
            SSTab2_SelectedIndexChanged((object)this.SSTab2, new System.EventArgs());
        }

        private void Command5_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (ModMain.loadTextControl(cdStep2Save, " ", "XML", false))
            {
                // Saves ModLoadSub.xmlDoc instead of the run config that Command2 saves.
                ModLoadSub.xmlDoc.Save(cdStep2Save.FileName);
            }
        }

        private void frmWizard_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            int i = 0;
            // Marks the wizard as open; frmWizard_FormClosed sets this back to 0.
            ModMain.iWizardFlag = 1;
            SBOfields = new clsSBOStructure();
            // Centres the form horizontally on the main window and raises it 900 twips above the
            // vertical centre. At 96 DPI (15 twips per pixel), a 1200×900 main window and an
            // 800×600 form give left 200 and top 150 − 60 = 90. Only the location is applied, so
            // the zero size is ignored.
            this.SetBounds((int)VB6.Support.TwipsToPixelsX(VB6.Support.PixelsToTwipsX((double)MDIMain.DefInstance.Width) / 2d - VB6.Support.PixelsToTwipsX((double)this.Width) / 2d), (int)VB6.Support.TwipsToPixelsY(VB6.Support.PixelsToTwipsY((double)MDIMain.DefInstance.Height) / 2d - VB6.Support.PixelsToTwipsY((double)this.Height) / 2d - 900d), 0, 0, System.Windows.Forms.BoundsSpecified.Location);
            mbFinishOK = false;
            // Relative paths used later resolve against the program's startup folder.
            FileSystem.ChDir(System.Windows.Forms.Application.StartupPath);
            // All nine step frames are parked off-screen, their own width to the left, and SetStep
            // then brings the current step into view.
            for (i = 0; i <= 8; i++)
            {
                this.fraStep[(short)i].Left = -this.fraStep[(short)i].Width;
            }
            // The data-category options start out as they were chosen on the login form.
            optSetup.Checked = frmLogin.DefInstance.bOptSetup;
            optMaster.Checked = frmLogin.DefInstance.bOptMaster;
            optTransaction.Checked = frmLogin.DefInstance.bOptTransaction;
            cboFileFormat.Items.Add("csv" + " (" + Resources.str30062.ToString() + " " + "delimited" + ")");
            cboFileFormat.Items.Add("csv" + " (" + Resources.str30064.ToString() + " " + "delimited" + ")");
            cboFileFormat.Items.Add("txt" + " (" + Resources.str30063.ToString() + " " + "delimited" + ")");
            cboFileFormat.Items.Add("ODBC");
            cboFileFormat.SelectedIndex = 0;
            modWizard.LoadResStrings(this);
            // A saved format text replaces the default selection of index 0. When nothing is
            // saved, str30062 is used.
            cboFileFormat.Text = Interaction.GetSetting("SAP DXWB B1", "LoadingWizard", "cboFileFormat", Resources.str30062);
            // The intro setting decides the starting step: SetStep(1, 2) when it equals
            // SHOW_INTRO, otherwise SetStep(0, 0).
            if (Interaction.GetSetting("SAP DXWB B1", "LoadingWizard", INTRO_KEY, string.Empty) == SHOW_INTRO)
            {
                this.chkShowIntro.CheckState = System.Windows.Forms.CheckState.Checked;
                SetStep(1, 2);
            }
            else
            {
                SetStep(0, 0);
            }

            // These saved options can only switch their boxes on; when no setting exists, the
            // designer state stays.
            if (Interaction.GetSetting("SAP DXWB B1", "LoadingWizard", CREATETASK, string.Empty) == CREATE_KEY)
            {
                this.ckCreate.CheckState = System.Windows.Forms.CheckState.Checked;
            }

            if (Interaction.GetSetting("SAP DXWB B1", "LoadingWizard", UPDATETASK, string.Empty) == UPDATE_KEY)
            {
                this.ckUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            }

            if (Interaction.GetSetting("SAP DXWB B1", "LoadingWizard", "TestRun", string.Empty) == "TestRun")
            {
                this.ckTestRun.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            listCreateObjectsInCBO2(ref this.cboObjectName);
            // Template category 4 is set here, and again before each compose on the third tab.
            modAPImetaMaintain.iTemplateCategory = 4;
            _fgStructList_0.SetDefault();
            // The line-data choices are filled here; the combo is only shown on the source tab for
            // UDO_ objects in update mode.
            _cboLineData.Items.AddRange(strLineDatas);
            _cboLineData.SelectedIndex = 0;
        }


        /// <summary>
        /// The file format is saved on every close so that the next load can restore it; the shared
        /// config stays, as Re-Import Errors in the log of the run runs it again once this has closed.
        /// </summary>
        private void frmWizard_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
        {
            // Clears the flag that frmWizard_Load set, so other code sees the wizard as closed.
            ModMain.iWizardFlag = 0;
            Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", "cboFileFormat", cboFileFormat.Text);
            dlgError.DefInstance.Close();
            utbl = null;
            UserTables = null;
            // Both conditions are evaluated because the operator is the non-short-circuit &. The
            // form is hidden only when logging is checked and mbFinishOK is true.
            if (ckLog.CheckState == System.Windows.Forms.CheckState.Checked & mbFinishOK)
            {
                this.Hide();
                Thread.Sleep(50);
            }
            // The ODBC dialog is still open only when its flag is 1; when the flag is 0,
            // CmdBrowse_Click has already disposed of it.
            if (ModLoadSub.iODBCFlag == 1)
            {
                frmODBC.DefInstance.Close();
            }
        }

        private void frmWizard_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            // F1 is sent to the handler of navigation button 0, the same path that clicking that
            // button takes.
            if (eventArgs.KeyCode == System.Windows.Forms.Keys.F1)
            {
                cmdNav_Click(cmdNav[(short)0], new System.EventArgs());
            }
        }


        public void cmdNav_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The button's position in the cmdNav control array picks the action: 0 sends an F1
            // keystroke, 1 closes, 2 goes back, 3 goes forward, and 4 finishes.
            short index = cmdNav.GetIndex((Button)eventSender);
            short lStep = 0;
            var tmp21 = index;
            if (tmp21 == 0)
            {
                SendKeys.Send("{F1}");
                return;
            }
            else if (tmp21 == 1)
            {
                Close();
                return;
            }
            else if (tmp21 == 2)
            {
                //' <-- Back
                lStep = System.Convert.ToInt16(mnCurStep - 1);
                // Back moves to the step before the current one, with direction 1. For example,
                // from step 3 it calls SetStep(2, 1).
                SetStep(lStep, 1);
            }
            else if (tmp21 == 3)
            {
                //' Next -->
                lStep = System.Convert.ToInt16(mnCurStep + 1);
                // Next uses direction 2. Step 8 is the last of the nine frames parked in
                // frmWizard_Load; reaching it resets iWizardStep and closes the form, except in
                // multi-thread mode, where the form stays open on that step.
                SetStep(lStep, 2);
                if (lStep == 8)
                {
                    ModLoadSub.iWizardStep = 0;
                    if (!ModMain.IsMultiThread)
                    {
                        Close();
                        return;
                    }
                }
            }
            else if (tmp21 == 4)
            {
                // Finish resets the wizard step counter before closing, just as reaching step 8
                // does.
                ModLoadSub.iWizardStep = 0;
                Close();
            }
        }


        private void chkShowIntro_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // frmWizard_Load compares this value with SHOW_INTRO; storing an empty string makes
            // the next load start with SetStep(0, 0).
            if (chkShowIntro.CheckState == System.Windows.Forms.CheckState.Checked)
            {
                Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", INTRO_KEY, SHOW_INTRO);
            }
            else
            {
                Interaction.SaveSetting("SAP DXWB B1", "LoadingWizard", INTRO_KEY, string.Empty);
            }
        }

        private void fraTopPanel_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            short lIndex = fraTopPanel.GetIndex(fraTopPanel[(short)0]);
            cboFields[(short)0].SendToBack();
        }

        private void imgStep_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            short lIndex = imgStep.GetIndex(imgStep[(short)0]);
            cboFields[(short)0].SendToBack();
        }

        private void lblStep_0_Click()
        {
        }

        private void lblStep_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            short lIndex = lblStep.GetIndex((System.Windows.Forms.Label)eventSender);
            cboFields[(short)0].SendToBack();
        }

        private void lblStepHeading_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            short lIndex = lblStepHeading.GetIndex(lblStepHeading[(short)0]);
            cboFields[(short)0].SendToBack();
        }

        private void optAdd_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The Add option maps to create on and update off.
            if (optAdd.Checked)
            {
                if (optAdd.Checked)
                {
                    this.ckCreate.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.ckUpdate.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
        }

        private void optAddUpdate_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Add-and-update maps to both create and update on.
            if (this.optAddUpdate.Checked)
            {
                if (optAddUpdate.Checked)
                {
                    this.ckCreate.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.ckUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
                }
            }
        }

        private void optOperation1_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {

            if (optOperation1.Checked)
            {
                if (optOperation1.Checked)
                {
                    // Operation 1 selects rollback in the shared error dialog.
                    dlgError.DefInstance.optRollback.Checked = true;
                    dlgError.DefInstance.optNoRollback.Checked = false;
                }
            }
        }

        private void optOperation2_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (optOperation2.Checked)
            {
                if (optOperation2.Checked)
                {
                    // Operation 2 selects no rollback and sets the error limit to 9999999; the
                    // multi-thread warning is greyed.
                    dlgError.DefInstance.optNoRollback.Checked = true;
                    dlgError.DefInstance.txtMaxError.Text = Convert.ToString(9999999);
                    dlgError.DefInstance.optRollback.Checked = false;
                    lblMultiThreadWarning.ForeColor = SystemColors.ControlDark;
                }
            }
        }

        private void optOperation3_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (optOperation3.Checked)
            {
                if (optOperation3.Checked)
                {
                    dlgError.DefInstance.optNoRollback.Checked = true;
                    dlgError.DefInstance.optRollback.Checked = false;
                    // Operation 3 copies the limit from txtMaximalIgnoreNumber at the moment the
                    // option is checked; later edits to that box are not copied by this handler.
                    // The multi-thread warning turns black.
                    dlgError.DefInstance.txtMaxError.Text = txtMaximalIgnoreNumber.Text;
                    lblMultiThreadWarning.ForeColor = Color.Black;
                }
            }
        }

        private void optUpdate_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (this.optUpdate.Checked)
            {
                // The Update option maps to create off and update on.
                if (optUpdate.Checked)
                {
                    this.ckCreate.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    this.ckUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
                }
            }
        }

        private void picDel_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Undoes CmdBrowse_Click for the row named by the picture's name tail. Clearing the
            // path text also keeps ShowSelectFileTree from showing the row's path box again.
            short Index = (eventSender as PictureBox).Name.GetTailIndex();
            try
            {
                this.tvwSelectFiles.Items[(int)Index].Tag = "";
                this.tvwSelectFiles.Items[(int)Index].SubItems[3].Text = "";
                this.txtFile[Index].Visible = false;
                this.txtFile[Index].Text = "";
                this.picDel[Index].Visible = false;
                ModLoadSub.iSelectedNode[Index] = 0;
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
            }
        }

        private void picNav_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                this.cboFields[(short)0].SendToBack();
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
            }
        }

        private void sstabSourceList_MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            try
            {
                this.cboFields[(short)0].SendToBack();
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
            }
        }

        private void SSTab2_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // This emulates a static local. On the first call, under a lock, PreviousTab takes the
            // current tab index. State is 2 while that runs and is set to 1 in the finally block,
            // so initialisation is not tried again even after an exception.
            if (static_SSTab2_SelectedIndexChanged_PreviousTab_Init.State == 0)
            {
                {
                    var withBlock = static_SSTab2_SelectedIndexChanged_PreviousTab_Init;
                    System.Threading.Monitor.Enter(withBlock);
                    try
                    {
                        if (withBlock.State == 0)
                        {
                            withBlock.State = 2;
                            static_SSTab2_SelectedIndexChanged_PreviousTab = System.Convert.ToInt16(SSTab2.SelectedIndex);
                        }
                    }
                    finally
                    {
                        static_SSTab2_SelectedIndexChanged_PreviousTab_Init.State = 1;
                        System.Threading.Monitor.Exit(withBlock);
                    }
                }
            }

            XmlDocument xmlDoc = null;
            string[] tmp;
            string[] tmp2;
            try
            {
                int fileFormatIndex = cboFileFormat.SelectedIndex;
                // A fresh config document is built on every refresh, so each tab works from the
                // current options and files.
                CreatConfig5(ref xmlDoc);
                // currentNode is the position of the selected node in the list from
                // GetAllRootNode, or 0 when none is selected. The map arrays are read at
                // currentNode + 1, so selecting the third node (i = 2) reads element 3.
                var allNodes = tvBusinessObject.GetAllRootNode();
                var currentNode = System.Convert.ToInt32(0);
                for (int i = 0; i < allNodes.Count; i++)
                {
                    if (allNodes[i].IsSelected)
                    {
                        currentNode = i;
                        break;
                    }
                }

                var tabSelectedIndex = SSTab2.SelectedIndex;
                switch (tabSelectedIndex)
                {
                    case 0:
                        chkShowUnmappedFieldsOnly.Visible = true;
                        tmp = ModLoadSub.srcMapArray[currentNode + 1];
                        tmp2 = ModLoadSub.desMapArray[currentNode + 1];
                        // When both the source map and the destination map are empty, the preview
                        // falls back to the field list of ModMain.cs for that node.
                        if (ModMain.isEmptyArray(tmp) & ModMain.isEmptyArray(tmp2))
                        {
                            tmp2 = ModMain.cs.FieldsArray()[currentNode + 1];
                        }

                        ModLoadSub.PreviewStructure3(tmp, tmp2);
                        cboFields[(short)0].SendToBack();
                        break;
                    case 1:
                        chkShowUnmappedFieldsOnly.Visible = false;
                        // The source tab stops without changing the line-data controls when
                        // loading fails.
                        if (modFileExtractor.LoadSourceData5(ref xmlDoc) == false)
                            break;

                        ModLoadSub.showLines(ModLoadSub.itemLineArray[currentNode + 1]);
                        // The config must contain a Transfer/Run/Update node, and
                        // tvwObjectStructure must have a selected node. Otherwise this throws, and
                        // the catch below reports the error.
                        bool isUpdate = xmlDoc.SelectSingleNode("Transfer/Run/Update").InnerText.convertStrToBool();
                        // The line-data choice is offered only for objects whose text starts with
                        // UDO_ and only when the run updates existing records.
                        bool isShowLineArgs = Strings.Left(tvwObjectStructure.SelectedNode.Text, 4) == "UDO_" && isUpdate;
                        _cboLineData.Visible = isShowLineArgs;
                        _lblLineData.Visible = isShowLineArgs;
                        break;
                    case 2:
                        chkShowUnmappedFieldsOnly.Visible = false;
                        // The XML tab chains three stages: load, map, then compose. Each stage
                        // runs only when the one before it returned true.
                        if (modFileExtractor.LoadSourceData5(ref xmlDoc) == false)
                            break;

                        if (ModMap.MapCollection(ref xmlDoc) == false)
                            break;

                        modAPImetaMaintain.iTemplateCategory = 4;
                        // Clearing mapped just before composing makes the compose step treat the
                        // mapping as not yet done.
                        ModLoadSub.mapped = false;
                        if (modFileExtractor.ComposeToXML(ref xmlDoc) == false)
                            break;

                        break;
                }
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
                // After an error is reported, PreviousTab is set to the tab that was being shown.
                static_SSTab2_SelectedIndexChanged_PreviousTab = System.Convert.ToInt16(SSTab2.SelectedIndex);
            }
        }

        private void SSTab2_MouseDown(System.Object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            cboFields[(short)0].SendToBack();
        }

        private void tvBusinessObject_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // When row 0 has no file, the second top-level node is collapsed on every click.
            if (ModLoadSub.iSelectedNode[0] == 0)
            {
                tvBusinessObject.Nodes[1].Collapse();
            }

            cboFields[(short)0].SendToBack();
        }

        private void tvBusinessObject_NodeClick(object eventSender, System.Windows.Forms.TreeViewEventArgs eventArgs)
        {
            TreeNode Node = eventArgs.Node;
            try
            {
                // The preview is refreshed unless row 0 has no file and the clicked node has
                // exactly one direct child.
                if (!(ModLoadSub.iSelectedNode[0] == 0 & Node.GetNodeCount(false) == 1))
                {
                    SSTab2_SelectedIndexChanged((object)this.SSTab2, new System.EventArgs());
                }
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
            }
        }

        private void lvwSourceList_ColumnClick(System.Object eventSender, System.Windows.Forms.ColumnClickEventArgs eventArgs)
        {
            ColumnHeader col = lvwSourceList.Columns[eventArgs.Column];
            // The order flips on every header click, whichever column is clicked. For example, an
            // ascending list clicked on column 2 is then sorted descending by column 2.
            if (lvwSourceList.Sorting == SortOrder.Ascending)
            {
                lvwSourceList.Sorting = SortOrder.Descending;
            }
            else
            {
                lvwSourceList.Sorting = SortOrder.Ascending;
            }

            // A new sorter is built for the clicked column and direction, and Sort applies it at
            // once.
            lvwSourceList.ListViewItemSorter = new ListViewSort(eventArgs.Column, lvwSourceList.Sorting == SortOrder.Ascending);
            lvwSourceList.Sort();
        }

        private void lvwSourceList_DoubleClick(System.Object eventSender, System.EventArgs eventArgs)
        {
            TreeNode Node = tvBusinessObject.SelectedNode;
            int CurNode = Node.GetNodeCount(false);
        }
	}
}

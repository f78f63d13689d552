/*
 * Shows a dialog that lists the company's user-defined objects and displays the chosen one's
 * structure as a tree. Load copies only the "UDO_" entries from a list that
 * ClassExtension.SetDTWMenu fills. A selection sets the shared template category to 2, reads the
 * object through ModMain.cs and rebuilds the tree. Closing sets the category to 4.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SAPbobsCOM;

namespace DTW
{
	/// <summary>
	/// UDO templates: cboMI lists the company's user-defined objects ("UDO_" entries of the
	/// object menu); choosing one shows its structure (iTemplateCategory 2 makes the structure
	/// reader take the object from cboMI).
	/// </summary>
	public class frmUDO : System.Windows.Forms.Form
	{
		private IContainer components;
		public Label lblUDO;
		public ComboBox cboMI;
		public TreeView APImetaTree;
		public Button cmdClose;

		private static frmUDO m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		/// <summary>
		/// Returns the shared instance and makes a new form when none exists or the last one was
		/// disposed.
		/// </summary>
		public static frmUDO DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmUDO();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public frmUDO()
		{
			// Only a form that DefInstance creates registers itself as the shared instance; a form
			// made directly with new does not.
			if (m_vb6FormDefInstance == null && m_InitializingDefInstance)
			{
				m_vb6FormDefInstance = this;
			}
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(Disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblUDO = new Label();
			this.cboMI = new ComboBox();
			this.APImetaTree = new TreeView();
			this.cmdClose = new Button();
			this.SuspendLayout();
			this.lblUDO.Location = new Point(12, 15);
			this.lblUDO.Name = "lblUDO";
			this.lblUDO.Size = new Size(80, 17);
			this.lblUDO.Text = "Object";
			this.cboMI.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboMI.Location = new Point(96, 12);
			this.cboMI.Name = "cboMI";
			this.cboMI.Size = new Size(281, 22);
			this.cboMI.Sorted = true;
			this.cboMI.TabIndex = 0;
			this.cboMI.SelectedIndexChanged += new EventHandler(this.cboMI_SelectedIndexChanged);
			this.APImetaTree.Location = new Point(12, 42);
			this.APImetaTree.Name = "APImetaTree";
			this.APImetaTree.Size = new Size(365, 341);
			this.APImetaTree.TabIndex = 1;
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(302, 391);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(75, 25);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "Close";
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(389, 425);
			this.Controls.Add(this.lblUDO);
			this.Controls.Add(this.cboMI);
			this.Controls.Add(this.APImetaTree);
			this.Controls.Add(this.cmdClose);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUDO";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "UDO Templates";
			this.Load += new EventHandler(this.frmUDO_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmUDO_FormClosed);
			this.ResumeLayout(false);
		}

		private void frmUDO_Load(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// SetDTWMenu fills these throwaway controls. Only the combo's items are kept, and
				// both controls are disposed after the copy.
				TreeView menu = new TreeView();
				ComboBox all = new ComboBox();
				UserTables userTables = null;
				TreeNode oFatherNode = null;
				TreeNode oMenuXNode = null;
				ClassExtension.SetDTWMenu(ref menu, ref userTables, ref all, ref oFatherNode, ref oMenuXNode);
				cboMI.Items.Clear();
				foreach (object item in all.Items)
				{
					if (Convert.ToString(item).StartsWith("UDO_"))
					{
						cboMI.Items.Add(item);
					}
				}
				menu.Dispose();
				all.Dispose();
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		private void cboMI_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
		{
			try
			{
				modAPImetaMaintain.iTemplateCategory = 2;
				// The object is read twice, first with all nodes and then as metadata only, and
				// the tree is built after the second read.
				ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboMI.Text);
				ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_MetaDataOnly;
				ModMain.cs.setCurrBO2(cboMI.Text);
				modAPImetaMaintain.createTreelist(ref APImetaTree, ref ModMain.cs);
				if (APImetaTree.Nodes.Count > 0)
				{
					APImetaTree.Nodes[0].Expand();
				}
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		private void frmUDO_FormClosed(object eventSender, FormClosedEventArgs eventArgs)
		{
			// Replaces the category 2 that a selection set, so the value does not stay after the
			// dialog closes.
			modAPImetaMaintain.iTemplateCategory = 4;
		}
	}
}

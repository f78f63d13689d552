/*
 * Shows one object's structure as an editable tree and saves that tree as the API metadata file in
 * use. The picker form supplies the object, and cboMI_SelectedIndexChanged reads it through
 * ModMain.cs into APImetaTree. Save turns the tree into text and writes it to a file the user
 * picks, then records that file as the interface. Reset calls reSetInterface and redraws. The form
 * shares modAPImetaMaintain.iTemplateCategory with other code: it is 1 once an object is read here
 * and 4 after the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// API metadata of one object: frmChangeObject ("...") picks the object and writes it into
	/// txtObjectName and cboMI, then calls cboMI_SelectedIndexChanged, which shows the object's
	/// structure in APImetaTree.
	/// </summary>
	public class frmMaintainAPImeta : System.Windows.Forms.Form
	{
		private IContainer components;
		public Label lblObjectName;
		public TextBox txtObjectName;
		public Button cmdChangeObject;
		public ComboBox cboMI;
		public TreeView APImetaTree;
		public Label lblInterface;
		public Button cmdSave;
		public Button cmdReset;
		public Button cmdClose;
		public SaveFileDialog cdSave;

		private static frmMaintainAPImeta m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		public static frmMaintainAPImeta DefInstance
		{
			get
			{
				// A closed form is disposed, so the getter builds a fresh form instead of
				// returning the dead one.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					// The flag lets the constructor register the new form as the default instance
					// while it is being built.
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmMaintainAPImeta();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public frmMaintainAPImeta()
		{
			// A form created with new outside DefInstance does not replace the default instance.
			if (m_vb6FormDefInstance == null && m_InitializingDefInstance)
			{
				m_vb6FormDefInstance = this;
			}
			InitializeComponent();
			// An MDI child like frmChangeObject, which fills it.
			this.MdiParent = MDIMain.DefInstance;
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
			this.lblObjectName = new Label();
			this.txtObjectName = new TextBox();
			this.cmdChangeObject = new Button();
			this.cboMI = new ComboBox();
			this.APImetaTree = new TreeView();
			this.lblInterface = new Label();
			this.cmdSave = new Button();
			this.cmdReset = new Button();
			this.cmdClose = new Button();
			this.cdSave = new SaveFileDialog();
			this.SuspendLayout();
			this.lblObjectName.Location = new Point(12, 15);
			this.lblObjectName.Name = "lblObjectName";
			this.lblObjectName.Size = new Size(80, 17);
			this.lblObjectName.Text = "Object";
			this.txtObjectName.Location = new Point(96, 12);
			this.txtObjectName.Name = "txtObjectName";
			this.txtObjectName.ReadOnly = true;
			this.txtObjectName.Size = new Size(250, 20);
			this.txtObjectName.TabIndex = 0;
			this.cmdChangeObject.Location = new Point(350, 11);
			this.cmdChangeObject.Name = "cmdChangeObject";
			this.cmdChangeObject.Size = new Size(27, 22);
			this.cmdChangeObject.TabIndex = 1;
			this.cmdChangeObject.Text = "...";
			this.cmdChangeObject.Click += new EventHandler(this.cmdChangeObject_Click);
			this.cboMI.Location = new Point(96, 40);
			this.cboMI.Name = "cboMI";
			this.cboMI.Size = new Size(281, 22);
			this.cboMI.Sorted = true;
			this.cboMI.TabIndex = 2;
			this.cboMI.SelectedIndexChanged += new EventHandler(this.cboMI_SelectedIndexChanged);
			this.APImetaTree.Location = new Point(12, 70);
			this.APImetaTree.Name = "APImetaTree";
			this.APImetaTree.Size = new Size(365, 290);
			this.APImetaTree.TabIndex = 3;
			// field names can be changed in place before the structure is saved
			this.APImetaTree.LabelEdit = true;
			this.lblInterface.BorderStyle = BorderStyle.Fixed3D;
			this.lblInterface.Location = new Point(12, 366);
			this.lblInterface.Name = "lblInterface";
			this.lblInterface.Size = new Size(365, 19);
			this.cmdSave.Location = new Point(140, 391);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new Size(75, 25);
			this.cmdSave.TabIndex = 4;
			this.cmdSave.Text = "Save...";
			this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
			this.cmdReset.Location = new Point(221, 391);
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.Size = new Size(75, 25);
			this.cmdReset.TabIndex = 5;
			this.cmdReset.Text = "Reset";
			this.cmdReset.Click += new EventHandler(this.cmdReset_Click);
			this.cmdClose.Location = new Point(302, 391);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(75, 25);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(389, 425);
			this.Controls.Add(this.lblObjectName);
			this.Controls.Add(this.txtObjectName);
			this.Controls.Add(this.cmdChangeObject);
			this.Controls.Add(this.cboMI);
			this.Controls.Add(this.APImetaTree);
			this.Controls.Add(this.lblInterface);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdReset);
			this.Controls.Add(this.cmdClose);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmMaintainAPImeta";
			this.Text = "API Metadata";
			this.Load += new EventHandler(this.frmMaintainAPImeta_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmMaintainAPImeta_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cmdChangeObject_Click(object eventSender, EventArgs eventArgs)
		{
			MDIMain.DefInstance.Cursor = Cursors.WaitCursor;
			// DefInstance rebuilds the picker if it was closed, so Show works again after an
			// earlier close.
			frmChangeObject.DefInstance.Show();
			frmChangeObject.DefInstance.Activate();
		}

		/// <summary>
		/// Reads the chosen object's structure (all nodes, then metadata only) and lists it; a
		/// selection that names no object (a category) lists nothing.
		/// </summary>
		public void cboMI_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// The tree is cleared first, so an empty selection or a failed read leaves an
				// empty tree rather than the previous object's nodes.
				APImetaTree.Nodes.Clear();
				if (string.IsNullOrEmpty(cboMI.Text))
				{
					return;
				}
				modAPImetaMaintain.iTemplateCategory = 1;
				// The object is read twice, first with all nodes and then with metadata only;
				// createTreelist builds from ModMain.cs as the second read left it.
				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboMI.Text);
				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_MetaDataOnly;
				ModMain.cs.setCurrBO2(cboMI.Text);
				modAPImetaMaintain.createTreelist(ref APImetaTree, ref ModMain.cs);
				// createTreelist may add no nodes, so only an existing root is expanded.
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

		/// <summary>
		/// Shows the API metadata file in use (defaultinterface.data names it; apimeta.data by default).
		/// </summary>
		private void frmMaintainAPImeta_Load(object eventSender, EventArgs eventArgs)
		{
			lblInterface.Text = modAPImetaMaintain.getInterfaceFilename();
		}

		/// <summary>
		/// Writes the shown structure, as its nodes now read, to an API metadata file chosen by the
		/// user and makes that file the one in use.
		/// </summary>
		private void cmdSave_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// There is nothing to save until an object has been read into the tree.
				if (APImetaTree.Nodes.Count == 0)
				{
					ClassExtension.ErrorDealing("Please select object");
					return;
				}
				APImetaTree.SelectedNode = APImetaTree.Nodes[0];
				string text = modAPImetaMaintain.TreeViewToString(APImetaTree);
				// The dialog starts from the file in use; on false nothing is written and the
				// interface file stays as it was.
				if (ModMain.loadTextControl(cdSave, lblInterface.Text, "APIFILE", true))
				{
					System.IO.File.WriteAllText(cdSave.FileName, text);
					modAPImetaMaintain.SetdefaultInterface(cdSave.FileName);
					// The label is read back from the module rather than taken from the dialog, so
					// it shows what is now recorded.
					lblInterface.Text = modAPImetaMaintain.getInterfaceFilename();
				}
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		private void cmdReset_Click(object eventSender, EventArgs eventArgs)
		{
			modAPImetaMaintain.reSetInterface();
			lblInterface.Text = modAPImetaMaintain.getInterfaceFilename();
			// the shown structure goes back to the object as read, without the names changed in place
			cboMI_SelectedIndexChanged(null, EventArgs.Empty);
		}

		private void cmdClose_Click(object eventSender, EventArgs eventArgs)
		{
			this.Close();
		}

		private void frmMaintainAPImeta_FormClosed(object eventSender, FormClosedEventArgs eventArgs)
		{
			// Closing puts the shared template category to 4.
			modAPImetaMaintain.iTemplateCategory = 4;
		}
	}
}

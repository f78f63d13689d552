using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SAPbobsCOM;

namespace DTW
{
	// Designer part of the field-template form: controls, default instance and the tree fill.
	public partial class frmUDF : System.Windows.Forms.Form
	{
		private static frmUDF m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		// Indent levels of this form's own copies of TreeViewToString / TreeViewToStringField.
		private static int static_TreeViewToString_Level;
		private static int static_TreeViewToStringField_Level;

		private IContainer components;
		public ToolTip ToolTip1;
		public TreeView tvwObjectStructure;
		public TreeView APImetaTree;
		public ComboBox cboMI;
		public TextBox txtObjectName;
		public Label lblFolder;
		public Label lblFolderPath;
		public Button cmdBrowseFolder;
		public Button cmdGenerateTemplate;
		public Button cmdClose;
		public ProgressBar pbrGenerating;
		public FolderBrowserDialog dlgFolder;

		public frmUDF()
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
			InitializeComponent();
		}

		public static frmUDF DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmUDF();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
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
			this.ToolTip1 = new ToolTip(this.components);
			this.tvwObjectStructure = new TreeView();
			this.APImetaTree = new TreeView();
			this.cboMI = new ComboBox();
			this.txtObjectName = new TextBox();
			this.lblFolder = new Label();
			this.lblFolderPath = new Label();
			this.cmdBrowseFolder = new Button();
			this.cmdGenerateTemplate = new Button();
			this.cmdClose = new Button();
			this.pbrGenerating = new ProgressBar();
			this.dlgFolder = new FolderBrowserDialog();
			this.SuspendLayout();
			this.tvwObjectStructure.CheckBoxes = true;
			this.tvwObjectStructure.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tvwObjectStructure.HideSelection = false;
			this.tvwObjectStructure.Location = new Point(8, 8);
			this.tvwObjectStructure.Name = "tvwObjectStructure";
			this.tvwObjectStructure.Size = new Size(377, 329);
			this.tvwObjectStructure.TabIndex = 0;
			this.tvwObjectStructure.AfterCheck += new TreeViewEventHandler(this.tvwObjectStructure_AfterCheck);
			this.tvwObjectStructure.BeforeLabelEdit += new NodeLabelEditEventHandler(this.tvwObjectStructure_BeforeLabelEdit);
			// The structure of the chosen object is built in these hidden controls.
			this.APImetaTree.Location = new Point(8, 8);
			this.APImetaTree.Name = "APImetaTree";
			this.APImetaTree.Size = new Size(10, 10);
			this.APImetaTree.Visible = false;
			this.cboMI.Location = new Point(8, 8);
			this.cboMI.Name = "cboMI";
			this.cboMI.Size = new Size(10, 22);
			this.cboMI.Visible = false;
			this.cboMI.SelectedIndexChanged += new EventHandler(this.cboMI_SelectedIndexChanged);
			this.txtObjectName.Location = new Point(8, 8);
			this.txtObjectName.Name = "txtObjectName";
			this.txtObjectName.Size = new Size(10, 20);
			this.txtObjectName.Visible = false;
			this.lblFolder.Location = new Point(8, 347);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new Size(80, 17);
			this.lblFolder.Text = "Target Folder:";
			this.lblFolderPath.BorderStyle = BorderStyle.Fixed3D;
			this.lblFolderPath.Location = new Point(88, 345);
			this.lblFolderPath.Name = "lblFolderPath";
			this.lblFolderPath.Size = new Size(265, 19);
			this.cmdBrowseFolder.Location = new Point(358, 344);
			this.cmdBrowseFolder.Name = "cmdBrowseFolder";
			this.cmdBrowseFolder.Size = new Size(27, 21);
			this.cmdBrowseFolder.TabIndex = 1;
			this.cmdBrowseFolder.Text = "...";
			this.cmdBrowseFolder.Click += new EventHandler(this.cmdBrowseFolder_Click);
			this.pbrGenerating.Location = new Point(8, 372);
			this.pbrGenerating.Name = "pbrGenerating";
			this.pbrGenerating.Size = new Size(377, 13);
			this.pbrGenerating.Visible = false;
			this.cmdGenerateTemplate.Location = new Point(192, 392);
			this.cmdGenerateTemplate.Name = "cmdGenerateTemplate";
			this.cmdGenerateTemplate.Size = new Size(113, 25);
			this.cmdGenerateTemplate.TabIndex = 2;
			this.cmdGenerateTemplate.Text = "Generate Templates";
			this.cmdGenerateTemplate.Click += new EventHandler(this.cmdGenerateTemplate_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(310, 392);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(75, 25);
			this.cmdClose.TabIndex = 3;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(393, 425);
			this.Controls.Add(this.tvwObjectStructure);
			this.Controls.Add(this.APImetaTree);
			this.Controls.Add(this.cboMI);
			this.Controls.Add(this.txtObjectName);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this.lblFolderPath);
			this.Controls.Add(this.cmdBrowseFolder);
			this.Controls.Add(this.pbrGenerating);
			this.Controls.Add(this.cmdGenerateTemplate);
			this.Controls.Add(this.cmdClose);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUDF";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Field Templates";
			this.Load += new EventHandler(this.frmUDF_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmUDF_FormClosed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the objects as the wizard does, keeps only those whose schema has user-defined
		/// fields, and points the target folder at the built-in templates folder.
		/// </summary>
		private void frmUDF_Load(object eventSender, EventArgs eventArgs)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				tvwObjectStructure.Nodes.Clear();
				cboMI.Items.Clear();
				UserTables userTables = null;
				TreeNode oFatherNode = null;
				TreeNode oMenuXNode = null;
				ClassExtension.SetDTWMenu(ref tvwObjectStructure, ref userTables, ref cboMI, ref oFatherNode, ref oMenuXNode);
				foreach (TreeNode node in tvwObjectStructure.GetAllRootNode())
				{
					if (node.GetNodeCount(false) == 0 && node.Name.Length > 6)
					{
						try
						{
							RemoveObjectWithoutUDF(node.Text, node.Name, node);
						}
						catch (Exception exc)
						{
							ModMain.Log4Debug(node.Text + ": " + exc.Message);
						}
					}
				}
				lblFolderPath.Text = Application.StartupPath + "\\Templates\\Templates\\";
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void cmdBrowseFolder_Click(object eventSender, EventArgs eventArgs)
		{
			dlgFolder.SelectedPath = lblFolderPath.Text;
			if (dlgFolder.ShowDialog(this) == DialogResult.OK)
			{
				lblFolderPath.Text = dlgFolder.SelectedPath;
			}
		}

		private void cmdClose_Click(object eventSender, EventArgs eventArgs)
		{
			this.Close();
		}
	}
}

/*
 * Lets the user choose the target field and conversion table for the wizard's current mapping
 * cell. Load lists the table names read through clsADO, and frmAddTT reports a newly stored table
 * through cmdAddTT. OK writes the field into the cell and records the table's file in the wizard's
 * conversionFiles.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// Conversion values of the wizard's mapping step: the target field (cboFields, filled by the
	/// wizard) and a conversion table (cboTT, the OTRT rows; new ones come from frmAddTT). OK maps
	/// the field in the wizard's current grid cell and keeps the table's file for it; closing
	/// enables the wizard again.
	/// </summary>
	public class frmExpression : System.Windows.Forms.Form
	{
		private IContainer components;
		public ToolTip ToolTip1;
		public Label lblFields;
		public ComboBox cboFields;
		public Label lblTT;
		public ComboBox cboTT;
		public Button cmdNewTT;
		public Button cmdOK;
		public Button cmdCancel;

		private static frmExpression m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		public static frmExpression DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmExpression();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public frmExpression()
		{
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
			this.ToolTip1 = new ToolTip(this.components);
			this.lblFields = new Label();
			this.cboFields = new ComboBox();
			this.lblTT = new Label();
			this.cboTT = new ComboBox();
			this.cmdNewTT = new Button();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			this.lblFields.Location = new Point(12, 15);
			this.lblFields.Name = "lblFields";
			this.lblFields.Size = new Size(100, 17);
			this.lblFields.Text = "Field";
			this.cboFields.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFields.Location = new Point(118, 12);
			this.cboFields.Name = "cboFields";
			this.cboFields.Size = new Size(217, 22);
			this.cboFields.TabIndex = 0;
			this.lblTT.Location = new Point(12, 45);
			this.lblTT.Name = "lblTT";
			this.lblTT.Size = new Size(100, 17);
			this.lblTT.Text = "Conversion Values";
			this.cboTT.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboTT.Location = new Point(118, 42);
			this.cboTT.Name = "cboTT";
			this.cboTT.Size = new Size(190, 22);
			this.cboTT.TabIndex = 1;
			this.cmdNewTT.Location = new Point(312, 42);
			this.cmdNewTT.Name = "cmdNewTT";
			this.cmdNewTT.Size = new Size(23, 22);
			this.cmdNewTT.TabIndex = 2;
			this.cmdNewTT.Text = "...";
			this.cmdNewTT.Click += new EventHandler(this.cmdNewTT_Click);
			this.cmdOK.Location = new Point(179, 76);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(75, 25);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Location = new Point(260, 76);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(75, 25);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(347, 111);
			this.Controls.Add(this.lblFields);
			this.Controls.Add(this.cboFields);
			this.Controls.Add(this.lblTT);
			this.Controls.Add(this.cboTT);
			this.Controls.Add(this.cmdNewTT);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExpression";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Conversion Values";
			this.Load += new EventHandler(this.frmExpression_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmExpression_FormClosed);
			this.ResumeLayout(false);
		}

		private void frmExpression_Load(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// Clearing first keeps names from appearing twice if Load runs again on the same
				// form.
				cboTT.Items.Clear();
				clsADO dbApp = new clsADO();
				// A failure in the connect, read or close step leaves the list empty and passes
				// the exception to ErrorDealing. A null name list leaves it empty without an
				// error.
				dbApp.init();
				dbApp.ConnectTT();
				string[] names = dbApp.getTTName();
				dbApp.CloseTT();
				if (names != null)
				{
					cboTT.Items.AddRange(names);
				}
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		/// <summary>
		/// Called by frmAddTT after it stored a new conversion table: the table is listed and chosen.
		/// </summary>
		public void cmdAddTT(string name, string file)
		{
			// Setting Text on a DropDownList selects the entry with that text, so the new table
			// becomes the current choice.
			if (!cboTT.Items.Contains(name))
			{
				cboTT.Items.Add(name);
			}
			cboTT.Text = name;
			// The file of the table just added is shown as the list's tool tip.
			ToolTip1.SetToolTip(cboTT, file);
		}

		private void cmdNewTT_Click(object eventSender, EventArgs eventArgs)
		{
			// This form stays disabled while frmAddTT, shown modeless, is open.
			this.Enabled = false;
			frmAddTT.DefInstance.Show();
		}

		private void cmdOK_Click(object eventSender, EventArgs eventArgs)
		{
			DataGridViewCell cell = frmWizard.DefInstance.fgStructList[0].CurrentCell;
			// With no current cell in the wizard's first grid, or no field chosen, OK only closes
			// the form.
			if (cell != null && !string.IsNullOrEmpty(cboFields.Text))
			{
				cell.Value = cboFields.Text;
				// The chosen table's file goes with the field's mapping into the run's configuration.
				clsADO dbApp = new clsADO();
				dbApp.init();
				dbApp.ConnectTT();
				// With no tree node selected, the first root node is used, so node N and field F
				// give the key "N/F". A later OK for the same pair replaces the stored file.
				TreeNode level = frmWizard.DefInstance.tvBusinessObject.SelectedNode ?? frmWizard.DefInstance.tvBusinessObject.Nodes[0];
				frmWizard.DefInstance.conversionFiles[level.Name + "/" + cboFields.Text] = dbApp.FindFileName(cboTT.Text);
				dbApp.CloseTT();
			}
			this.Close();
		}

		private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
		{
			this.Close();
		}

		private void frmExpression_FormClosed(object eventSender, FormClosedEventArgs eventArgs)
		{
			// Runs on OK, Cancel and any other close, so the wizard is enabled again however this
			// form ends.
			frmWizard.DefInstance.Enabled = true;
		}
	}
}

using System;
using System.Windows.Forms;

namespace DTW
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmODBC : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool Disposing)
		{
			if (Disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.CheckBox chkSettingMaxLength;
		public System.Windows.Forms.TextBox txtMaxLength;
		public System.Windows.Forms.Label lblMaxLength;
		public System.Windows.Forms.Label Label5;
		public System.Windows.Forms.GroupBox Frame2;
		public System.Windows.Forms.TextBox txUID;
		public System.Windows.Forms.TextBox txPW;
		public System.Windows.Forms.ComboBox cboDSN;
		public System.Windows.Forms.Label LabelDSN;
		public System.Windows.Forms.Label Label3;
		public System.Windows.Forms.Label Label4;
		public System.Windows.Forms.GroupBox Frame1;
		public System.Windows.Forms.TextBox txSQLstmt;
		public System.Windows.Forms.DataGridView MSFlexGrid1;
		public System.Windows.Forms.ImageList ImageList2;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button1;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button2;
		public System.Windows.Forms.ToolStripSeparator _ToolbarMapRule_Button3;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button4;
		public System.Windows.Forms.ToolStrip ToolbarMapRule;
		public System.Windows.Forms.Label Label1;
		public System.Windows.Forms.TextBox txHANAServer;
		public System.Windows.Forms.Label LabelHANAServer;
		public System.Windows.Forms.CheckBox chkHANA;
		public System.Windows.Forms.CheckBox chkSSL;
		public System.Windows.Forms.TextBox txDB;
		public System.Windows.Forms.Label labelDB;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (frmODBC));
			this.ToolTip1 = new System.Windows.Forms.ToolTip(components);
			this.Frame2 = new System.Windows.Forms.GroupBox();
			this.chkSettingMaxLength = new System.Windows.Forms.CheckBox();
			this.txtMaxLength = new System.Windows.Forms.TextBox();
			this.lblMaxLength = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Frame1 = new System.Windows.Forms.GroupBox();
			this.txDB = new System.Windows.Forms.TextBox();
			this.labelDB = new System.Windows.Forms.Label();
			this.chkSSL = new System.Windows.Forms.CheckBox();
			this.chkHANA = new System.Windows.Forms.CheckBox();
			this.LabelHANAServer = new System.Windows.Forms.Label();
			this.txUID = new System.Windows.Forms.TextBox();
			this.txPW = new System.Windows.Forms.TextBox();
			this.cboDSN = new System.Windows.Forms.ComboBox();
			this.LabelDSN = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.txHANAServer = new System.Windows.Forms.TextBox();
			this.txSQLstmt = new System.Windows.Forms.TextBox();
			this.MSFlexGrid1 = new System.Windows.Forms.DataGridView();
			this.ImageList2 = new System.Windows.Forms.ImageList(components);
			this.ToolbarMapRule = new System.Windows.Forms.ToolStrip();
			this._ToolbarMapRule_Button1 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button2 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button3 = new System.Windows.Forms.ToolStripSeparator();
			this._ToolbarMapRule_Button4 = new System.Windows.Forms.ToolStripButton();
			this.Label1 = new System.Windows.Forms.Label();
			this.Frame2.SuspendLayout();
			this.Frame1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.MSFlexGrid1).BeginInit();
			this.ToolbarMapRule.SuspendLayout();
			this.SuspendLayout();
			this.Frame2.BackColor = System.Drawing.SystemColors.Control;
			this.Frame2.Controls.Add(this.chkSettingMaxLength);
			this.Frame2.Controls.Add(this.txtMaxLength);
			this.Frame2.Controls.Add(this.lblMaxLength);
			this.Frame2.Controls.Add(this.Label5);
			this.Frame2.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Frame2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame2.Location = new System.Drawing.Point(5, 226);
			this.Frame2.Name = "Frame2";
			this.Frame2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame2.Size = new System.Drawing.Size(345, 65);
			this.Frame2.TabIndex = 11;
			this.Frame2.TabStop = false;
			this.Frame2.Text = "Set Maximum Data Length ";
			this.chkSettingMaxLength.BackColor = System.Drawing.SystemColors.Control;
			this.chkSettingMaxLength.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkSettingMaxLength.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.chkSettingMaxLength.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSettingMaxLength.Location = new System.Drawing.Point(24, 17);
			this.chkSettingMaxLength.Name = "chkSettingMaxLength";
			this.chkSettingMaxLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkSettingMaxLength.Size = new System.Drawing.Size(17, 17);
			this.chkSettingMaxLength.TabIndex = 13;
			this.chkSettingMaxLength.Text = "Check1";
			this.chkSettingMaxLength.UseVisualStyleBackColor = false;
			this.chkSettingMaxLength.CheckStateChanged += new System.EventHandler(this.chkSettingMaxLength_CheckStateChanged);
			this.txtMaxLength.AcceptsReturn = true;
			this.txtMaxLength.BackColor = System.Drawing.SystemColors.Window;
			this.txtMaxLength.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtMaxLength.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtMaxLength.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtMaxLength.Location = new System.Drawing.Point(96, 40);
			this.txtMaxLength.MaxLength = 0;
			this.txtMaxLength.Name = "txtMaxLength";
			this.txtMaxLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtMaxLength.Size = new System.Drawing.Size(217, 20);
			this.txtMaxLength.TabIndex = 12;
			this.txtMaxLength.Text = "10000";
			this.txtMaxLength.Visible = false;
			this.lblMaxLength.BackColor = System.Drawing.SystemColors.Control;
			this.lblMaxLength.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMaxLength.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMaxLength.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMaxLength.Location = new System.Drawing.Point(24, 40);
			this.lblMaxLength.Name = "lblMaxLength";
			this.lblMaxLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMaxLength.Size = new System.Drawing.Size(65, 17);
			this.lblMaxLength.TabIndex = 15;
			this.lblMaxLength.Text = "Max Length";
			this.lblMaxLength.Visible = false;
			this.Label5.BackColor = System.Drawing.SystemColors.Control;
			this.Label5.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label5.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label5.Location = new System.Drawing.Point(48, 17);
			this.Label5.Name = "Label5";
			this.Label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label5.Size = new System.Drawing.Size(265, 25);
			this.Label5.TabIndex = 14;
			this.Label5.Text = "Maximum Data Length Is Larger Than 10000";
			this.Frame1.BackColor = System.Drawing.SystemColors.Control;
			this.Frame1.Controls.Add(this.txDB);
			this.Frame1.Controls.Add(this.labelDB);
			this.Frame1.Controls.Add(this.chkSSL);
			this.Frame1.Controls.Add(this.txHANAServer);
			this.Frame1.Controls.Add(this.chkHANA);
			this.Frame1.Controls.Add(this.LabelHANAServer);
			this.Frame1.Controls.Add(this.txUID);
			this.Frame1.Controls.Add(this.txPW);
			this.Frame1.Controls.Add(this.cboDSN);
			this.Frame1.Controls.Add(this.LabelDSN);
			this.Frame1.Controls.Add(this.Label3);
			this.Frame1.Controls.Add(this.Label4);
			this.Frame1.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Frame1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame1.Location = new System.Drawing.Point(0, 64);
			this.Frame1.Name = "Frame1";
			this.Frame1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame1.Size = new System.Drawing.Size(345, 156);
			this.Frame1.TabIndex = 4;
			this.Frame1.TabStop = false;
			this.Frame1.Text = "Connect To ODBC";
			// 
			// txDB
			// 
			this.txDB.Location = new System.Drawing.Point(89, 102);
			this.txDB.Name = "txDB";
			this.txDB.Size = new System.Drawing.Size(229, 20);
			this.txDB.TabIndex = 4;
			this.txDB.Visible = false;
			// 
			// labelDB
			// 
			this.labelDB.AutoSize = true;
			this.labelDB.Location = new System.Drawing.Point(24, 105);
			this.labelDB.Name = "labelDB";
			this.labelDB.Size = new System.Drawing.Size(53, 14);
			this.labelDB.TabIndex = 10;
			this.labelDB.Text = "Database";
			this.labelDB.Visible = false;
			// 
			// chkSSL
			// 
			this.chkSSL.AutoSize = true;
			this.chkSSL.Location = new System.Drawing.Point(133, 132);
			this.chkSSL.Name = "chkSSL";
			this.chkSSL.Size = new System.Drawing.Size(118, 18);
			this.chkSSL.TabIndex = 5;
			this.chkSSL.Text = "Connect using SSL";
			this.chkSSL.UseVisualStyleBackColor = true;
			this.chkSSL.Visible = false;
			// 
			// chkHANA
			// 
			this.chkHANA.AutoSize = true;
			this.chkHANA.Location = new System.Drawing.Point(24, 132);
			this.chkHANA.Name = "chkHANA";
			this.chkHANA.Size = new System.Drawing.Size(56, 18);
			this.chkHANA.TabIndex = 4;
			this.chkHANA.Text = "HANA";
			this.chkHANA.UseVisualStyleBackColor = true;
			this.chkHANA.CheckedChanged += new System.EventHandler(this.chkHANA_CheckedChanged);
			// 
			// LabelHANAServer
			// 
			this.LabelHANAServer.AutoSize = true;
			this.LabelHANAServer.Location = new System.Drawing.Point(24, 20);
			this.LabelHANAServer.Name = "LabelHANAServer";
			this.LabelHANAServer.Size = new System.Drawing.Size(62, 14);
			this.LabelHANAServer.TabIndex = 6;
			this.LabelHANAServer.Text = "Server:Port";
			this.LabelHANAServer.Visible = false;
			// 
			// txUID
			// 
			this.txUID.AcceptsReturn = true;
			this.txUID.BackColor = System.Drawing.SystemColors.Window;
			this.txUID.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txUID.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txUID.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txUID.Location = new System.Drawing.Point(89, 46);
			this.txUID.MaxLength = 0;
			this.txUID.Name = "txUID";
			this.txUID.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txUID.Size = new System.Drawing.Size(229, 20);
			this.txUID.TabIndex = 2;
			this.txPW.AcceptsReturn = true;
			this.txPW.BackColor = System.Drawing.SystemColors.Window;
			this.txPW.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txPW.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txPW.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txPW.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txPW.Location = new System.Drawing.Point(89, 74);
			this.txPW.MaxLength = 0;
			this.txPW.Name = "txPW";
			this.txPW.PasswordChar = '*';
			this.txPW.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txPW.Size = new System.Drawing.Size(229, 20);
			this.txPW.TabIndex = 3;
			this.cboDSN.BackColor = System.Drawing.SystemColors.Window;
			this.cboDSN.Cursor = System.Windows.Forms.Cursors.Default;
			this.cboDSN.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.cboDSN.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboDSN.Location = new System.Drawing.Point(89, 16);
			this.cboDSN.Name = "cboDSN";
			this.cboDSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboDSN.Size = new System.Drawing.Size(229, 22);
			this.cboDSN.TabIndex = 5;
			this.LabelDSN.BackColor = System.Drawing.SystemColors.Control;
			this.LabelDSN.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelDSN.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.LabelDSN.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelDSN.Location = new System.Drawing.Point(24, 20);
			this.LabelDSN.Name = "LabelDSN";
			this.LabelDSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelDSN.Size = new System.Drawing.Size(33, 17);
			this.LabelDSN.TabIndex = 7;
			this.LabelDSN.Text = "DSN";
			this.Label3.BackColor = System.Drawing.SystemColors.Control;
			this.Label3.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label3.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label3.Location = new System.Drawing.Point(24, 48);
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label3.Size = new System.Drawing.Size(57, 17);
			this.Label3.TabIndex = 8;
			this.Label3.Text = "User ID";
			this.Label4.BackColor = System.Drawing.SystemColors.Control;
			this.Label4.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label4.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label4.Location = new System.Drawing.Point(24, 76);
			this.Label4.Name = "Label4";
			this.Label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label4.Size = new System.Drawing.Size(73, 17);
			this.Label4.TabIndex = 9;
			this.Label4.Text = "Password";
			// 
			// txHANAServer
			// 
			this.txHANAServer.Location = new System.Drawing.Point(89, 16);
			this.txHANAServer.Name = "txHANAServer";
			this.txHANAServer.Size = new System.Drawing.Size(229, 20);
			this.txHANAServer.TabIndex = 1;
			this.txHANAServer.Visible = false;
			this.txSQLstmt.AcceptsReturn = true;
			this.txSQLstmt.BackColor = System.Drawing.SystemColors.Window;
			this.txSQLstmt.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txSQLstmt.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txSQLstmt.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txSQLstmt.Location = new System.Drawing.Point(8, 40);
			this.txSQLstmt.MaxLength = 0;
			this.txSQLstmt.Name = "txSQLstmt";
			this.txSQLstmt.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txSQLstmt.Size = new System.Drawing.Size(337, 20);
			this.txSQLstmt.TabIndex = 5;
			this.MSFlexGrid1.Location = new System.Drawing.Point(3, 297);
			this.MSFlexGrid1.Name = "MSFlexGrid1";
			this.MSFlexGrid1.Size = new System.Drawing.Size(345, 169);
			this.MSFlexGrid1.TabIndex = 0;
			this.ImageList2.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList2.ImageStream");
			this.ImageList2.TransparentColor = System.Drawing.ColorTranslator.FromOle(0xff00ff);
			this.ImageList2.Images.SetKeyName(0, "");
			this.ImageList2.Images.SetKeyName(1, "");
			this.ImageList2.Images.SetKeyName(2, "");
			this.ToolbarMapRule.ImageList = this.ImageList2;
			this.ToolbarMapRule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._ToolbarMapRule_Button1,
				this._ToolbarMapRule_Button2,
				this._ToolbarMapRule_Button3,
				this._ToolbarMapRule_Button4
			});
			this.ToolbarMapRule.Location = new System.Drawing.Point(0, 0);
			this.ToolbarMapRule.Name = "ToolbarMapRule";
			this.ToolbarMapRule.Size = new System.Drawing.Size(350, 25);
			this.ToolbarMapRule.TabIndex = 3;
			this._ToolbarMapRule_Button1.AutoSize = false;
			this._ToolbarMapRule_Button1.ImageIndex = 0;
			this._ToolbarMapRule_Button1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button1.Name = "_ToolbarMapRule_Button1";
			this._ToolbarMapRule_Button1.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button1.ToolTipText = "Open";
			this._ToolbarMapRule_Button1.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			this._ToolbarMapRule_Button2.AutoSize = false;
			this._ToolbarMapRule_Button2.ImageIndex = 2;
			this._ToolbarMapRule_Button2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button2.Name = "_ToolbarMapRule_Button2";
			this._ToolbarMapRule_Button2.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button2.ToolTipText = "Close";
			this._ToolbarMapRule_Button2.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			this._ToolbarMapRule_Button3.AutoSize = false;
			this._ToolbarMapRule_Button3.Name = "_ToolbarMapRule_Button3";
			this._ToolbarMapRule_Button3.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button4.AutoSize = false;
			this._ToolbarMapRule_Button4.ImageIndex = 1;
			this._ToolbarMapRule_Button4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button4.Name = "_ToolbarMapRule_Button4";
			this._ToolbarMapRule_Button4.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button4.ToolTipText = "Test";
			this._ToolbarMapRule_Button4.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			this.Label1.BackColor = System.Drawing.SystemColors.Control;
			this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label1.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Location = new System.Drawing.Point(0, 24);
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label1.Size = new System.Drawing.Size(129, 17);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Simple Select Statement";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 14f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(350, 466);
			this.Controls.Add(this.Frame2);
			this.Controls.Add(this.Frame1);
			this.Controls.Add(this.txSQLstmt);
			this.Controls.Add(this.MSFlexGrid1);
			this.Controls.Add(this.ToolbarMapRule);
			this.Controls.Add(this.Label1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(221, 222);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmODBC";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "Extract by ODBC";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmODBC_FormClosed);
			this.Load += new System.EventHandler(this.frmODBC_Load);
			this.Frame2.ResumeLayout(false);
			this.Frame2.PerformLayout();
			this.Frame1.ResumeLayout(false);
			this.Frame1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.MSFlexGrid1).EndInit();
			this.ToolbarMapRule.ResumeLayout(false);
			this.ToolbarMapRule.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#region "Upgrade Support "
		private static frmODBC m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;
		public static frmODBC DefInstance {
			get {
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed) {
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmODBC();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set { m_vb6FormDefInstance = value; }
		}
		#endregion
	}
}

using Microsoft.VisualBasic.Compatibility.VB6;
using Microsoft.VisualBasic;
using DTW;
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace DTW{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class dlgProgress : System.Windows.Forms.Form
	{
		#region "Upgrade Support "
		private static dlgProgress m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;
		public static dlgProgress DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new dlgProgress();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool Disposing)
		{
			if (Disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.Button cmdFinishProgress;
		public System.Windows.Forms.Button cmdCancelProgress;
		public System.Windows.Forms.ProgressBar pbrLoading;
		public System.Windows.Forms.Panel pbxLoading;
		public System.Windows.Forms.Label lblUpdateFail;
		public System.Windows.Forms.Label lblUpdateSuc;
		public System.Windows.Forms.Label lblAddFail;
		public System.Windows.Forms.Label lblAddSuc;
		public System.Windows.Forms.Label lblProcessPercentage;
		public System.Windows.Forms.Label lblNumberofProcess;
		public System.Windows.Forms.Label lblErrorNumberDetected;
		public System.Windows.Forms.Label lblInProcess;
		public System.Windows.Forms.Label lblNumberProcessed;
		public System.Windows.Forms.Label lblNumberofErrors;
		public System.Windows.Forms.Label lblHeading;

		//NOTE: The following procedure is required by the VB 6 to VBNET Upgrade Assistant
		//It can be modified using the VBNET Upgrade Assistant.  It is even recommended that you use the
		// VBNET Upgrade Assistant to make any such modifications.  The editor used to modify the code
		//using techniques other than those supported by the VB to VBNET Upgrade Assistant may not be supported.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgProgress));
            this.ToolTip1 = new System.Windows.Forms.ToolTip(components);
            this.cmdFinishProgress = new System.Windows.Forms.Button();
            this.cmdCancelProgress = new System.Windows.Forms.Button();
            this.pbxLoading = new System.Windows.Forms.Panel();
            this.pbrLoading = new System.Windows.Forms.ProgressBar();
            this.lblUpdateFail = new System.Windows.Forms.Label();
            this.lblUpdateSuc = new System.Windows.Forms.Label();
            this.lblAddFail = new System.Windows.Forms.Label();
            this.lblAddSuc = new System.Windows.Forms.Label();
            this.lblProcessPercentage = new System.Windows.Forms.Label();
            this.lblNumberofProcess = new System.Windows.Forms.Label();
            this.lblErrorNumberDetected = new System.Windows.Forms.Label();
            this.lblInProcess = new System.Windows.Forms.Label();
            this.lblNumberProcessed = new System.Windows.Forms.Label();
            this.lblNumberofErrors = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.pbxLoading.SuspendLayout();
            this.SuspendLayout();
            //
            //cmdFinishProgress
            //
            this.cmdFinishProgress.BackColor = System.Drawing.SystemColors.Control;
            this.cmdFinishProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdFinishProgress.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.cmdFinishProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdFinishProgress.Location = new System.Drawing.Point(296, 216);
            this.cmdFinishProgress.Name = "cmdFinishProgress";
            this.cmdFinishProgress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdFinishProgress.Size = new System.Drawing.Size(65, 25);
            this.cmdFinishProgress.TabIndex = 10;
            this.cmdFinishProgress.Text = "Finish";
            this.cmdFinishProgress.UseVisualStyleBackColor = false;
            this.cmdFinishProgress.Click += new System.EventHandler(this.cmdFinishProgress_Click);
            //
            //cmdCancelProgress
            //
            this.cmdCancelProgress.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancelProgress.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.cmdCancelProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancelProgress.Location = new System.Drawing.Point(224, 216);
            this.cmdCancelProgress.Name = "cmdCancelProgress";
            this.cmdCancelProgress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancelProgress.Size = new System.Drawing.Size(65, 25);
            this.cmdCancelProgress.TabIndex = 9;
            this.cmdCancelProgress.Text = "Cancel";
            this.cmdCancelProgress.UseVisualStyleBackColor = false;
            this.cmdCancelProgress.Click += new System.EventHandler(this.cmdCancelProgress_Click);
            //
            //pbxLoading
            //
            this.pbxLoading.BackColor = System.Drawing.SystemColors.Control;
            this.pbxLoading.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbxLoading.Controls.Add(this.pbrLoading);
            this.pbxLoading.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbxLoading.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.pbxLoading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pbxLoading.Location = new System.Drawing.Point(16, 40);
            this.pbxLoading.Name = "pbxLoading";
            this.pbxLoading.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pbxLoading.Size = new System.Drawing.Size(337, 17);
            this.pbxLoading.TabIndex = 0;
            this.pbxLoading.TabStop = true;

            //
            //pbrLoading
            //
            this.pbrLoading.Location = new System.Drawing.Point(0, 0);
            this.pbrLoading.Name = "pbrLoading";
            this.pbrLoading.Size = new System.Drawing.Size(335, 13);
            this.pbrLoading.TabIndex = 1;
            //
            //lblUpdateFail
            //
            this.lblUpdateFail.BackColor = System.Drawing.SystemColors.Control;
            this.lblUpdateFail.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUpdateFail.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblUpdateFail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUpdateFail.Location = new System.Drawing.Point(16, 192);
            this.lblUpdateFail.Name = "lblUpdateFail";
            this.lblUpdateFail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUpdateFail.Size = new System.Drawing.Size(209, 17);
            this.lblUpdateFail.TabIndex = 14;
            this.lblUpdateFail.Text = "Label2";
            //
            //lblUpdateSuc
            //
            this.lblUpdateSuc.BackColor = System.Drawing.SystemColors.Control;
            this.lblUpdateSuc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUpdateSuc.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblUpdateSuc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUpdateSuc.Location = new System.Drawing.Point(16, 176);
            this.lblUpdateSuc.Name = "lblUpdateSuc";
            this.lblUpdateSuc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUpdateSuc.Size = new System.Drawing.Size(233, 17);
            this.lblUpdateSuc.TabIndex = 13;
            this.lblUpdateSuc.Text = "Label1";
            //
            //lblAddFail
            //
            this.lblAddFail.BackColor = System.Drawing.SystemColors.Control;
            this.lblAddFail.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddFail.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblAddFail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddFail.Location = new System.Drawing.Point(16, 160);
            this.lblAddFail.Name = "lblAddFail";
            this.lblAddFail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAddFail.Size = new System.Drawing.Size(345, 17);
            this.lblAddFail.TabIndex = 12;
            this.lblAddFail.Text = "Label2";
            //
            //lblAddSuc
            //
            this.lblAddSuc.BackColor = System.Drawing.SystemColors.Control;
            this.lblAddSuc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddSuc.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblAddSuc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddSuc.Location = new System.Drawing.Point(16, 144);
            this.lblAddSuc.Name = "lblAddSuc";
            this.lblAddSuc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAddSuc.Size = new System.Drawing.Size(345, 17);
            this.lblAddSuc.TabIndex = 11;
            this.lblAddSuc.Text = "Label1";
            //
            //lblProcessPercentage
            //
            this.lblProcessPercentage.BackColor = System.Drawing.SystemColors.Control;
            this.lblProcessPercentage.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProcessPercentage.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblProcessPercentage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProcessPercentage.Location = new System.Drawing.Point(248, 80);
            this.lblProcessPercentage.Name = "lblProcessPercentage";
            this.lblProcessPercentage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProcessPercentage.Size = new System.Drawing.Size(33, 17);
            this.lblProcessPercentage.TabIndex = 8;
            //
            //lblNumberofProcess
            //
            this.lblNumberofProcess.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumberofProcess.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberofProcess.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblNumberofProcess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberofProcess.Location = new System.Drawing.Point(16, 120);
            this.lblNumberofProcess.Name = "lblNumberofProcess";
            this.lblNumberofProcess.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumberofProcess.Size = new System.Drawing.Size(153, 25);
            this.lblNumberofProcess.TabIndex = 7;
            this.lblNumberofProcess.Text = "Number of Processed Records:";
            //
            //lblErrorNumberDetected
            //
            this.lblErrorNumberDetected.BackColor = System.Drawing.SystemColors.Control;
            this.lblErrorNumberDetected.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblErrorNumberDetected.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblErrorNumberDetected.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblErrorNumberDetected.Location = new System.Drawing.Point(248, 99);
            this.lblErrorNumberDetected.Name = "lblErrorNumberDetected";
            this.lblErrorNumberDetected.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblErrorNumberDetected.Size = new System.Drawing.Size(33, 17);
            this.lblErrorNumberDetected.TabIndex = 6;
            //
            //lblInProcess
            //
            this.lblInProcess.BackColor = System.Drawing.SystemColors.Control;
            this.lblInProcess.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInProcess.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblInProcess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInProcess.Location = new System.Drawing.Point(16, 82);
            this.lblInProcess.Name = "lblInProcess";
            this.lblInProcess.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblInProcess.Size = new System.Drawing.Size(129, 17);
            this.lblInProcess.TabIndex = 5;
            this.lblInProcess.Text = "In Process:";
            //
            //lblNumberProcessed
            //
            this.lblNumberProcessed.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumberProcessed.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberProcessed.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblNumberProcessed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberProcessed.Location = new System.Drawing.Point(248, 118);
            this.lblNumberProcessed.Name = "lblNumberProcessed";
            this.lblNumberProcessed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumberProcessed.Size = new System.Drawing.Size(121, 17);
            this.lblNumberProcessed.TabIndex = 4;
            //
            //lblNumberofErrors
            //
            this.lblNumberofErrors.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumberofErrors.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberofErrors.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblNumberofErrors.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberofErrors.Location = new System.Drawing.Point(16, 101);
            this.lblNumberofErrors.Name = "lblNumberofErrors";
            this.lblNumberofErrors.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumberofErrors.Size = new System.Drawing.Size(177, 17);
            this.lblNumberofErrors.TabIndex = 3;
            this.lblNumberofErrors.Text = "Number of Errors Detected:";
            //
            //lblHeading
            //
            this.lblHeading.BackColor = System.Drawing.SystemColors.Control;
            this.lblHeading.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHeading.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.lblHeading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHeading.Location = new System.Drawing.Point(16, 8);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblHeading.Size = new System.Drawing.Size(321, 17);
            this.lblHeading.TabIndex = 2;
            this.lblHeading.Tag = "20101";
            this.lblHeading.Text = "lblHeading";
            //
            //dlgProgress
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(374, 246);
            this.Controls.Add(this.cmdFinishProgress);
            this.Controls.Add(this.cmdCancelProgress);
            this.Controls.Add(this.pbxLoading);
            this.Controls.Add(this.lblUpdateFail);
            this.Controls.Add(this.lblUpdateSuc);
            this.Controls.Add(this.lblAddFail);
            this.Controls.Add(this.lblAddSuc);
            this.Controls.Add(this.lblProcessPercentage);
            this.Controls.Add(this.lblNumberofProcess);
            this.Controls.Add(this.lblErrorNumberDetected);
            this.Controls.Add(this.lblInProcess);
            this.Controls.Add(this.lblNumberProcessed);
            this.Controls.Add(this.lblNumberofErrors);
            this.Controls.Add(this.lblHeading);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            this.Location = new System.Drawing.Point(184, 250);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgProgress";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Tag = "20100";
            this.Text = "dlgProgress";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgProgress_FormClosed);
            this.Load += new System.EventHandler(this.dlgProgress_Load);
            this.pbxLoading.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}

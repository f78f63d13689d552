/*
 * Holds one import's error-handling choice. The two radio buttons exclude each other, rollback is
 * checked at first, and the error limit starts at 10. OK only hides the dialog, so DefInstance
 * keeps returning this same form and the choice can still be read after it closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// Advanced error handling of the import wizard: roll the whole import back on an error, or
	/// go on up to a maximal number of errors. CreatConfig5 reads optRollback into Run/Rollback.
	/// </summary>
	public class dlgError : System.Windows.Forms.Form
	{
		private IContainer components;
		public RadioButton optRollback;
		public RadioButton optNoRollback;
		public Label lblMaxError;
		public TextBox txtMaxError;
		public Button cmdOK;

		private static dlgError m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		/// <summary>
		/// Creates a new dialog only when none exists or the last one was disposed. The flag set
		/// around the constructor makes that new form register itself as the shared instance.
		/// </summary>
		public static dlgError DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new dlgError();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public dlgError()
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
			this.optRollback = new RadioButton();
			this.optNoRollback = new RadioButton();
			this.lblMaxError = new Label();
			this.txtMaxError = new TextBox();
			this.cmdOK = new Button();
			this.SuspendLayout();
			this.optRollback.Checked = true;
			this.optRollback.Location = new Point(16, 16);
			this.optRollback.Name = "optRollback";
			this.optRollback.Size = new Size(345, 20);
			this.optRollback.TabIndex = 0;
			this.optRollback.TabStop = true;
			this.optRollback.Text = "Cancel Import and Perform Rollback When an Error Occurs";
			this.optNoRollback.Location = new Point(16, 44);
			this.optNoRollback.Name = "optNoRollback";
			this.optNoRollback.Size = new Size(345, 20);
			this.optNoRollback.TabIndex = 1;
			this.optNoRollback.Text = "Process Valid Records and Skip Errors";
			this.lblMaxError.Location = new Point(34, 75);
			this.lblMaxError.Name = "lblMaxError";
			this.lblMaxError.Size = new Size(160, 17);
			this.lblMaxError.Text = "Maximal Number of Errors:";
			this.txtMaxError.Location = new Point(200, 72);
			this.txtMaxError.Name = "txtMaxError";
			this.txtMaxError.Size = new Size(73, 20);
			this.txtMaxError.TabIndex = 2;
			this.txtMaxError.Text = "10";
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Location = new Point(286, 108);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(75, 25);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(377, 145);
			this.Controls.Add(this.optRollback);
			this.Controls.Add(this.optNoRollback);
			this.Controls.Add(this.lblMaxError);
			this.Controls.Add(this.txtMaxError);
			this.Controls.Add(this.cmdOK);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgError";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Error Handling";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cmdOK_Click(object eventSender, EventArgs eventArgs)
		{
			this.Hide();
		}
	}
}

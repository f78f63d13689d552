/*
 * Finds a message code's record in a file of fixed-size records and shows the rest of that record
 * as text. ShowReasons must run before the dialog is shown, and it keeps the code for Help.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// Shows the reason text kept for a message code in MSGINFO.BIN beside the program (236-byte
	/// UTF-16 records, the code from the third character on, as ModMain.ReadMsgInfo reads them);
	/// Help opens the code's help topic.
	/// </summary>
	public class dlgReason : System.Windows.Forms.Form
	{
		/// <summary>
		/// 236 bytes decode to 118 UTF-16 characters per record.
		/// </summary>
		private const int RECORD_SIZE = 236;

		private IContainer components;
		private string messageID;
		public Label lblMessageID;
		public TextBox txtReasons;
		public Button cmdHelp;
		public Button cmdClose;

		private static dlgReason m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		public static dlgReason DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new dlgReason();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public dlgReason()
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
			this.lblMessageID = new Label();
			this.txtReasons = new TextBox();
			this.cmdHelp = new Button();
			this.cmdClose = new Button();
			this.SuspendLayout();
			this.lblMessageID.Location = new Point(12, 12);
			this.lblMessageID.Name = "lblMessageID";
			this.lblMessageID.Size = new Size(369, 17);
			this.txtReasons.Location = new Point(12, 34);
			this.txtReasons.Multiline = true;
			this.txtReasons.Name = "txtReasons";
			this.txtReasons.ReadOnly = true;
			this.txtReasons.ScrollBars = ScrollBars.Vertical;
			this.txtReasons.Size = new Size(369, 121);
			this.txtReasons.TabIndex = 0;
			this.cmdHelp.Location = new Point(225, 163);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new Size(75, 25);
			this.cmdHelp.TabIndex = 1;
			this.cmdHelp.Text = "Help";
			this.cmdHelp.Click += new EventHandler(this.cmdHelp_Click);
			this.cmdClose.Location = new Point(306, 163);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(75, 25);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(393, 198);
			this.Controls.Add(this.lblMessageID);
			this.Controls.Add(this.txtReasons);
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdClose);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgReason";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Reasons";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Fills the dialog with the record of message id; the caller then shows it.
		/// </summary>
		public void ShowReasons(ref string id)
		{
			messageID = id;
			lblMessageID.Text = "Message " + id;
			txtReasons.Text = string.Empty;
			try
			{
				byte[] data = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.StartupPath, "MSGINFO.BIN"));
				// Only whole records are read: a 500-byte file gives records at offsets 0 and 236,
				// and its last 28 bytes are skipped.
				for (int offset = 0; offset + RECORD_SIZE <= data.Length; offset += RECORD_SIZE)
				{
					string record = Encoding.Unicode.GetString(data, offset, RECORD_SIZE);
					// The length check keeps Substring inside the record. The first record that
					// holds the code at character 2 wins.
					if (record.Length >= 2 + id.Length && record.Substring(2, id.Length) == id)
					{
						// NULs, spaces and tabs padding the text are trimmed from both ends.
						txtReasons.Text = record.Substring(2 + id.Length).Trim('\0', ' ', '\t');
						break;
					}
				}
			}
			catch (Exception exc)
			{
				// A missing or unreadable file leaves the box empty, and the exception goes to
				// ErrorDealing instead of the caller.
				exc.ErrorDealing();
			}
		}

		private void cmdHelp_Click(object eventSender, EventArgs eventArgs)
		{
			// Before any ShowReasons call, messageID is null.
			ModMain.ReadMsgInfo(ref messageID);
		}

		private void cmdClose_Click(object eventSender, EventArgs eventArgs)
		{
			this.Close();
		}
	}
}

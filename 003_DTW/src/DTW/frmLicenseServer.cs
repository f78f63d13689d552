/*
 * A dialog that collects a license server host and port and passes them to the login form as one
 * "host:port" string. On load it copies the login form's server text into the host box, cutting at
 * the first colon. OK flags the login form, shows it, writes the combined string into its server
 * box and runs its OK handler. Cancel only closes this dialog. A static DefInstance keeps one
 * shared form and creates a new one when the old one is missing or disposed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DTW
{
	[DesignerGenerated]
	public class frmLicenseServer : Form
	{
		
		[DebuggerNonUserCode]
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.ToolTip1 = new ToolTip(this.components);
			this.cmdCalcel = new Button();
			this.cmdOK = new Button();
			this.txtLicensePort = new TextBox();
			this.txtLicenseServer = new TextBox();
			this.lblSemicolon = new Label();
			this.lblLicenseServer = new Label();
			base.SuspendLayout();
			this.cmdCalcel.BackColor = SystemColors.Control;
			this.cmdCalcel.Cursor = Cursors.Default;
			this.cmdCalcel.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmdCalcel.ForeColor = SystemColors.ControlText;
			this.cmdCalcel.Location = new Point(88, 64);
			this.cmdCalcel.Name = "cmdCalcel";
			this.cmdCalcel.RightToLeft = RightToLeft.No;
			this.cmdCalcel.Size = new Size(73, 25);
			this.cmdCalcel.TabIndex = 5;
			this.cmdCalcel.Text = "Cancel";
			this.cmdCalcel.UseVisualStyleBackColor = false;
			this.cmdCalcel.Click += new EventHandler(this.cmdCalcel_Click);
			this.cmdOK.BackColor = SystemColors.Control;
			this.cmdOK.Cursor = Cursors.Default;
			this.cmdOK.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmdOK.ForeColor = SystemColors.ControlText;
			this.cmdOK.Location = new Point(8, 64);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.RightToLeft = RightToLeft.No;
			this.cmdOK.Size = new Size(73, 25);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.txtLicensePort.AcceptsReturn = true;
			this.txtLicensePort.BackColor = SystemColors.Window;
			this.txtLicensePort.Cursor = Cursors.IBeam;
			this.txtLicensePort.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLicensePort.ForeColor = SystemColors.WindowText;
			this.txtLicensePort.Location = new Point(216, 32);
			this.txtLicensePort.MaxLength = 0;
			this.txtLicensePort.Name = "txtLicensePort";
			this.txtLicensePort.RightToLeft = RightToLeft.No;
			this.txtLicensePort.Size = new Size(81, 19);
			this.txtLicensePort.TabIndex = 2;
			this.txtLicensePort.Text = "30000";
			this.txtLicenseServer.AcceptsReturn = true;
			this.txtLicenseServer.BackColor = SystemColors.Window;
			this.txtLicenseServer.Cursor = Cursors.IBeam;
			this.txtLicenseServer.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLicenseServer.ForeColor = SystemColors.WindowText;
			this.txtLicenseServer.Location = new Point(8, 32);
			this.txtLicenseServer.MaxLength = 0;
			this.txtLicenseServer.Name = "txtLicenseServer";
			this.txtLicenseServer.RightToLeft = RightToLeft.No;
			this.txtLicenseServer.Size = new Size(193, 19);
			this.txtLicenseServer.TabIndex = 1;
			this.lblSemicolon.BackColor = SystemColors.Control;
			this.lblSemicolon.Cursor = Cursors.Default;
			this.lblSemicolon.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblSemicolon.ForeColor = SystemColors.ControlText;
			this.lblSemicolon.Location = new Point(208, 32);
			this.lblSemicolon.Name = "lblSemicolon";
			this.lblSemicolon.RightToLeft = RightToLeft.No;
			this.lblSemicolon.Size = new Size(9, 25);
			this.lblSemicolon.TabIndex = 4;
			this.lblSemicolon.Text = ":";
			this.lblLicenseServer.BackColor = SystemColors.Control;
			this.lblLicenseServer.Cursor = Cursors.Default;
			this.lblLicenseServer.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblLicenseServer.ForeColor = SystemColors.ControlText;
			this.lblLicenseServer.Location = new Point(8, 8);
			this.lblLicenseServer.Name = "lblLicenseServer";
			this.lblLicenseServer.RightToLeft = RightToLeft.No;
			this.lblLicenseServer.Size = new Size(281, 25);
			this.lblLicenseServer.TabIndex = 0;
			this.lblLicenseServer.Text = "Enter IP Address or Server Name for the License Server";
			base.AutoScaleDimensions = new SizeF(6f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.ClientSize = new Size(324, 95);
			base.Controls.Add(this.cmdCalcel);
			base.Controls.Add(this.cmdOK);
			base.Controls.Add(this.txtLicensePort);
			base.Controls.Add(this.txtLicenseServer);
			base.Controls.Add(this.lblSemicolon);
			base.Controls.Add(this.lblLicenseServer);
			this.Cursor = Cursors.Default;
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Location = new Point(4, 23);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "frmLicenseServer";
			this.RightToLeft = RightToLeft.No;
			this.Text = "License Server Selection";
			base.Load += new EventHandler(this.frmLicenseServer_Load);
			base.ResumeLayout(false);
		}
		
		public frmLicenseServer()
		{
			// This form becomes the default instance only when none exists and either DefInstance
			// is building it or this type declares the assembly entry point. InitializeComponent
			// runs in every case.
			if (frmLicenseServer.m_vb6FormDefInstance == null)
			{
				if (frmLicenseServer.m_InitializingDefInstance)
				{
					frmLicenseServer.m_vb6FormDefInstance = this;
				}
				else
				{
					try
					{
						if (Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == base.GetType())
						{
							frmLicenseServer.m_vb6FormDefInstance = this;
						}
					}
					catch (Exception ex)
					{
						ClassExtension.ErrorDealing(ex);
					}
				}
			}
			this.InitializeComponent();
		}
		
		public static frmLicenseServer DefInstance
		{
			get
			{
				if (frmLicenseServer.m_vb6FormDefInstance == null || frmLicenseServer.m_vb6FormDefInstance.IsDisposed)
				{
					// The flag is set around construction so the constructor takes its first
					// branch and registers the new form.
					frmLicenseServer.m_InitializingDefInstance = true;
					frmLicenseServer.m_vb6FormDefInstance = new frmLicenseServer();
					frmLicenseServer.m_InitializingDefInstance = false;
				}
				return frmLicenseServer.m_vb6FormDefInstance;
			}
			set
			{
				frmLicenseServer.m_vb6FormDefInstance = value;
			}
		}
		
		private void cmdCalcel_Click(object eventSender, EventArgs eventArgs)
		{
			base.Close();
		}
		
		private void cmdOK_Click(object eventSender, EventArgs eventArgs)
		{
			frmLogin.DefInstance.iSetLicenseFlag = 1;
			frmLogin.DefInstance.Show();
			// Neither value is checked. For example, "srv" and "30000" become "srv:30000".
			frmLogin.DefInstance.txtLicenseServer.Text = this.txtLicenseServer.Text + ":" + this.txtLicensePort.Text;
			frmLogin.DefInstance.cmdOK_Click(null, new EventArgs());
		}
		
		private void frmLicenseServer_Load(object eventSender, EventArgs eventArgs)
		{
			try
			{
				this.SendToBack();
				if (Strings.InStr(frmLogin.DefInstance.txtLicenseServer.Text, ":", CompareMethod.Binary) > 0)
				{
					this.txtLicenseServer.Text = Strings.Left(frmLogin.DefInstance.txtLicenseServer.Text, Strings.InStr(frmLogin.DefInstance.txtLicenseServer.Text, ":", CompareMethod.Binary) - 1);
				}
				else
				{
					this.txtLicenseServer.Text = frmLogin.DefInstance.txtLicenseServer.Text;
				}
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
			}
		}
		
		private static frmLicenseServer m_vb6FormDefInstance;
		
		/// <summary>
		/// True only while DefInstance is constructing a replacement form.
		/// </summary>
		private static bool m_InitializingDefInstance;
		
		private IContainer components;
		
		public ToolTip ToolTip1;
		
		public Button cmdCalcel;
		
		public Button cmdOK;
		
		public TextBox txtLicensePort;
		
		public TextBox txtLicenseServer;
		
		public Label lblSemicolon;
		
		public Label lblLicenseServer;
	}
}

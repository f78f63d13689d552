/*
 * Connects ModMain.vCmp with the entered server, company, user and database values. Once the
 * connect succeeds, it saves those values in the "Login" settings section and calls
 * MDIMain.AfterLogon. Load restores the same settings, so each start offers the last successful
 * logon. The license-server dialog drives this form through iSetLicenseFlag and cmdOK_Click, and
 * the multi-thread check and process count reach ModMain only after a successful connect.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SAPbobsCOM;

namespace DTW
{
	/// <summary>
	/// Logon to a company through the client library. The fields read by the wizard and the
	/// configuration writer (CreatConfig5) hold what was entered at the last successful logon.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		private static frmLogin m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		/// <summary>
		/// Restored from the UserStorage setting on Load; this form never saves it.
		/// </summary>
		public string UserStorage = string.Empty;
		public string AttachmentPath = string.Empty;
		public string DBType = string.Empty;
		public string DBUser = string.Empty;
		public string DBPwd = string.Empty;
		public bool bWinAuth;
		public bool bDBAuth;
		public bool bOptSetup;
		/// <summary>
		/// Of the three option flags, only bOptMaster starts true, and this form does not change
		/// them.
		/// </summary>
		public bool bOptMaster = true;
		public bool bOptTransaction;
		// 1 while the licence-server dialog is pressing OK on this form.
		public int iSetLicenseFlag;

		private IContainer components;
		public ToolTip ToolTip1;
		public Label lblServer;
		public TextBox txtServer;
		public Label lblDBType;
		public ComboBox cboDBType;
		public CheckBox chkWinAuth;
		public Label lblDBUser;
		public TextBox txtDBUser;
		public Label lblDBPwd;
		public TextBox txtDBPwd;
		public Label lblCompany;
		public TextBox txtCompany;
		public Label lblUserName;
		public TextBox txtUserName;
		public Label lblPassword;
		public TextBox txtPassword;
		public Label lblLicenseServer;
		public TextBox txtLicenseServer;
		public Button cmdLicenseServer;
		public CheckBox chkMultiThread;
		public Label lblThreadCount;
		public TextBox txtThreadCount;
		public Button cmdOK;
		public Button cmdCancel;

		public frmLogin()
		{
			// Becomes the shared instance when built by DefInstance or when this type declares the
			// program's entry point, so a startup-form instance is the one DefInstance returns.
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
						// EntryPoint is null for an assembly without one. The exception then goes
						// to ErrorDealing and the form is not registered.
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

		public static frmLogin DefInstance
		{
			get
			{
				// A new form is made only when none exists or the last one was disposed.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmLogin();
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
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblServer = new Label();
			this.txtServer = new TextBox();
			this.lblDBType = new Label();
			this.cboDBType = new ComboBox();
			this.chkWinAuth = new CheckBox();
			this.lblDBUser = new Label();
			this.txtDBUser = new TextBox();
			this.lblDBPwd = new Label();
			this.txtDBPwd = new TextBox();
			this.lblCompany = new Label();
			this.txtCompany = new TextBox();
			this.lblUserName = new Label();
			this.txtUserName = new TextBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.lblLicenseServer = new Label();
			this.txtLicenseServer = new TextBox();
			this.cmdLicenseServer = new Button();
			this.chkMultiThread = new CheckBox();
			this.lblThreadCount = new Label();
			this.txtThreadCount = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			Label[] labels = { lblServer, lblDBType, lblDBUser, lblDBPwd, lblCompany, lblUserName, lblPassword, lblLicenseServer };
			string[] texts = { "Server", "Server Type", "DB User Name", "DB Password", "Company Database", "User Name", "Password", "License Server" };
			TextBox[] boxes = { txtServer, null, txtDBUser, txtDBPwd, txtCompany, txtUserName, txtPassword, txtLicenseServer };
			for (int i = 0; i < labels.Length; i++)
			{
				int top = 16 + 28 * i + (i >= 4 ? 28 : 0);
				labels[i].Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				labels[i].Location = new Point(16, top + 3);
				labels[i].Name = "lbl" + i;
				labels[i].Size = new Size(120, 17);
				labels[i].Text = texts[i];
				this.Controls.Add(labels[i]);
				if (boxes[i] != null)
				{
					boxes[i].Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
					boxes[i].Location = new Point(144, top);
					boxes[i].Size = new Size(boxes[i] == txtLicenseServer ? 177 : 201, 20);
					boxes[i].TabIndex = i;
					this.Controls.Add(boxes[i]);
				}
			}
			this.txtServer.Name = "txtServer";
			this.txtDBUser.Name = "txtDBUser";
			this.txtDBPwd.Name = "txtDBPwd";
			this.txtDBPwd.PasswordChar = '*';
			this.txtCompany.Name = "txtCompany";
			this.txtUserName.Name = "txtUserName";
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtLicenseServer.Name = "txtLicenseServer";
			this.cboDBType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDBType.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cboDBType.Location = new Point(144, 44);
			this.cboDBType.Name = "cboDBType";
			this.cboDBType.Size = new Size(201, 22);
			this.cboDBType.TabIndex = 1;
			this.chkWinAuth.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.chkWinAuth.Location = new Point(144, 128);
			this.chkWinAuth.Name = "chkWinAuth";
			this.chkWinAuth.Size = new Size(201, 20);
			this.chkWinAuth.TabIndex = 4;
			this.chkWinAuth.Text = "Use Trusted Connection";
			this.chkWinAuth.CheckedChanged += new EventHandler(this.chkWinAuth_CheckedChanged);
			this.cmdLicenseServer.Location = new Point(324, 240);
			this.cmdLicenseServer.Name = "cmdLicenseServer";
			this.cmdLicenseServer.Size = new Size(21, 20);
			this.cmdLicenseServer.TabIndex = 8;
			this.cmdLicenseServer.Text = "...";
			this.cmdLicenseServer.Click += new EventHandler(this.cmdLicenseServer_Click);
			this.chkMultiThread.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.chkMultiThread.Location = new Point(16, 272);
			this.chkMultiThread.Name = "chkMultiThread";
			this.chkMultiThread.Size = new Size(180, 20);
			this.chkMultiThread.TabIndex = 9;
			this.chkMultiThread.Text = "Multi-Threaded Import";
			this.chkMultiThread.CheckedChanged += new EventHandler(this.chkMultiThread_CheckedChanged);
			this.lblThreadCount.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblThreadCount.Location = new Point(200, 275);
			this.lblThreadCount.Name = "lblThreadCount";
			this.lblThreadCount.Size = new Size(90, 17);
			this.lblThreadCount.Text = "Process Count:";
			this.txtThreadCount.Location = new Point(296, 272);
			this.txtThreadCount.Name = "txtThreadCount";
			this.txtThreadCount.Size = new Size(49, 20);
			this.txtThreadCount.TabIndex = 10;
			this.cmdOK.Location = new Point(184, 306);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(75, 25);
			this.cmdOK.TabIndex = 11;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(270, 306);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(75, 25);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(364, 343);
			this.Controls.Add(this.cboDBType);
			this.Controls.Add(this.chkWinAuth);
			this.Controls.Add(this.cmdLicenseServer);
			this.Controls.Add(this.chkMultiThread);
			this.Controls.Add(this.lblThreadCount);
			this.Controls.Add(this.txtThreadCount);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Logon";
			this.Load += new EventHandler(this.frmLogin_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Fills the server types and restores the last logon from the "Login" settings section.
		/// </summary>
		private void frmLogin_Load(object eventSender, EventArgs eventArgs)
		{
			try
			{
				cboDBType.Items.Clear();
				// The items are the enum values themselves, so they can be cast back and compared
				// by number.
				foreach (BoDataServerTypes type in Enum.GetValues(typeof(BoDataServerTypes)))
				{
					cboDBType.Items.Add(type);
				}
				// Each missing setting falls back to the box's current text.
				txtServer.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "Server", txtServer.Text);
				txtCompany.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "Company", txtCompany.Text);
				txtUserName.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "UserName", txtUserName.Text);
				txtDBUser.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "DBUser", txtDBUser.Text);
				// With iSetLicenseFlag at 1, the license server box keeps its current text instead
				// of the saved one.
				if (iSetLicenseFlag != 1)
				{
					txtLicenseServer.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "LicenseServer", txtLicenseServer.Text);
				}
				chkWinAuth.Checked = ClassExtension.convertStrToBool(Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "UseTrusted", "False"));
				// DTWStringToInt gets -1 as its fallback for a missing or unparsable DBType. When
				// no listed type has that number, the first entry is chosen below.
				int dbType = ClassExtension.DTWStringToInt(Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "DBType", string.Empty), -1);
				// Every item is checked, so with two items of the same number, the last one stays
				// selected.
				for (int i = 0; i < cboDBType.Items.Count; i++)
				{
					if ((int)(BoDataServerTypes)cboDBType.Items[i] == dbType)
					{
						cboDBType.SelectedIndex = i;
					}
				}
				if (cboDBType.SelectedIndex < 0 && cboDBType.Items.Count > 0)
				{
					cboDBType.SelectedIndex = 0;
				}
				chkMultiThread.Checked = ClassExtension.convertStrToBool(Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "MultiThread", "False"));
				txtThreadCount.Text = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "ThreadNum", Convert.ToString(ModMain.ThreadCount));
				UserStorage = Interaction.GetSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "UserStorage", string.Empty);
				// Called directly because setting Checked to the value it already has raises no
				// CheckedChanged, which would leave the dependent boxes' enabled state unset.
				chkWinAuth_CheckedChanged(chkWinAuth, EventArgs.Empty);
				chkMultiThread_CheckedChanged(chkMultiThread, EventArgs.Empty);
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		private void chkWinAuth_CheckedChanged(object eventSender, EventArgs eventArgs)
		{
			// Database credentials are used only without trusted authentication.
			txtDBUser.Enabled = !chkWinAuth.Checked;
			txtDBPwd.Enabled = !chkWinAuth.Checked;
		}

		private void chkMultiThread_CheckedChanged(object eventSender, EventArgs eventArgs)
		{
			txtThreadCount.Enabled = chkMultiThread.Checked;
			lblThreadCount.Enabled = chkMultiThread.Checked;
		}

		private void cmdLicenseServer_Click(object eventSender, EventArgs eventArgs)
		{
			// Shown modal over this form and disposed once it returns.
			frmLicenseServer.DefInstance.ShowDialog(this);
			frmLicenseServer.DefInstance.Dispose();
		}

		private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
		{
			// Without a company there is nothing the main window can do.
			if (ModMain.vCmp == null || !ModMain.vCmp.Connected)
			{
				Application.Exit();
			}
			else
			{
				// With a connected company, cancelling only closes the form and the connection
				// stays.
				this.Close();
			}
		}

		/// <summary>
		/// Logs on with the entered values. On success the values are kept for the configuration,
		/// saved for the next start, the multi-thread choice is taken over and the main window is
		/// told; on failure the client library's message is shown and the form stays open.
		/// </summary>
		public void cmdOK_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The authentication flags are set as opposites. These fields keep the entered
				// values even when the logon fails.
				bWinAuth = chkWinAuth.Checked;
				bDBAuth = !chkWinAuth.Checked;
				// DBType holds the enum's number as text, the form saved in settings and read back
				// by Load.
				DBType = cboDBType.SelectedItem == null ? string.Empty : Convert.ToString((int)(BoDataServerTypes)cboDBType.SelectedItem);
				DBUser = txtDBUser.Text;
				DBPwd = txtDBPwd.Text;
				bool connected = logonToB1(txtServer.Text, txtCompany.Text, txtUserName.Text, txtPassword.Text, bWinAuth, txtLicenseServer.Text, DBType, DBUser, DBPwd);
				this.Cursor = Cursors.Default;
				// The license-server dialog is closed whether or not the logon succeeded. The flag
				// is reset so a later Load reads the saved license server again.
				if (iSetLicenseFlag == 1)
				{
					iSetLicenseFlag = 0;
					frmLicenseServer.DefInstance.Close();
				}
				if (!connected)
				{
					return;
				}
				// Reached only after a successful connect. A thread count that does not parse
				// keeps the current ModMain.ThreadCount, which is given as the fallback.
				ModMain.IsMultiThreadFlagCheck = chkMultiThread.Checked;
				ModMain.IsMultiThread = chkMultiThread.Checked;
				ModMain.ThreadCount = ClassExtension.DTWStringToInt(txtThreadCount.Text, ModMain.ThreadCount);
				// The saved values are those Load reads back; the passwords are not among them.
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "Server", txtServer.Text);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "Company", txtCompany.Text);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "UserName", txtUserName.Text);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "DBUser", txtDBUser.Text);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "LicenseServer", txtLicenseServer.Text);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "UseTrusted", Convert.ToString(bWinAuth));
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "DBType", DBType);
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "MultiThread", Convert.ToString(ModMain.IsMultiThread));
				Interaction.SaveSetting(ModMain.C_REG_APPL, ModMain.C_REG_SECT_LOGIN, "ThreadNum", Convert.ToString(ModMain.ThreadCount));
				// Ends the modal logon shown by the main window; shown modeless, it is hidden.
				if (this.Modal)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.Hide();
				}
				// An exception here lands in the catch below, which resets the cursor and passes
				// it to ErrorDealing.
				MDIMain.DefInstance.AfterLogon();
			}
			catch (Exception exc)
			{
				this.Cursor = Cursors.Default;
				exc.ErrorDealing();
			}
		}

		/// <summary>
		/// Connects ModMain.vCmp. A failed connect reports the client library's last error and
		/// returns false; a client library that cannot be created ends the program.
		/// </summary>
		public bool logonToB1(string server, string company, string user, string pwd, bool trusted, string licenseServer, string dbType, string dbUser, string dbPwd)
		{
			try
			{
				// Every attempt drops the old connection and makes a new Company object, so a
				// failed logon leaves ModMain.vCmp unconnected.
				if (ModMain.vCmp != null && ModMain.vCmp.Connected)
				{
					ModMain.vCmp.Disconnect();
				}
				ModMain.vCmp = new Company();
			}
			catch (Exception)
			{
				// Also reached when disconnecting the old connection throws.
				ClassExtension.HandleDIError();
				return false;
			}
			ModMain.vCmp.UseTrusted = trusted;
			ModMain.vCmp.Server = server;
			ModMain.vCmp.CompanyDB = company;
			ModMain.vCmp.UserName = user;
			ModMain.vCmp.Password = pwd;
			ModMain.vCmp.language = (BoSuppLangs)ModMain.Language("English");
			ModMain.vCmp.LicenseServer = licenseServer;
			ModMain.vCmp.DbServerType = (BoDataServerTypes)dbType.DTWStringToInt();
			// With trusted authentication, the database user and password stay unset on the new
			// object.
			if (!trusted)
			{
				ModMain.vCmp.DbUserName = dbUser;
				ModMain.vCmp.DbPassword = dbPwd;
			}
			// Connect returns 0 on success. For any other value, the client library's last error
			// code and text are copied to ModMain.errcode and errMsg, then shown.
			if (ModMain.vCmp.Connect() != 0)
			{
				int errCode;
				string errText;
				ModMain.vCmp.GetLastError(out errCode, out errText);
				ModMain.errcode = errCode;
				ModMain.errMsg = errText;
				ClassExtension.ErrorDealing(errText, this.Text, MessageBoxIcon.Exclamation);
				return false;
			}
			// Set only after a successful connect, so XML exchanged through this company is passed
			// as strings.
			ModMain.vCmp.XMLAsString = true;
			return true;
		}
	}
}

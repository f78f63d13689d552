/*
 * Runs the program's main MDI window and routes its menu and tool-bar clicks to the other forms.
 * Load disables the menu and subscribes to MultiThreadHandler messages, Shown opens the logon
 * dialog, and AfterLogon re-enables the menu. FormClosed unsubscribes, disposes the logon form and
 * disconnects the company. One shared window is kept in a static default instance, created on
 * demand by DefInstance. Modal menu entries set a shared value on the target form or on
 * modAPImetaMaintain, show the form, then dispose it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// The main window: an MDI container whose menu and tool bar open each of the program's
	/// windows. The logon form is shown first; the menu is enabled once a company is connected.
	/// </summary>
	public class MDIMain : System.Windows.Forms.Form
	{
		// Highest step number of the import wizard (steps 0 to 8).
		public static short MaxWizardStep = 8;

		// 1 when a run takes its ODBC credentials from the loaded configuration (modODBCExtractor).
		public int iSR;
		public string logFileName;

		/// <summary>
		/// The shared window that DefInstance returns.
		/// </summary>
		private static MDIMain m_vb6FormDefInstance;
		/// <summary>
		/// True only while the DefInstance getter runs the constructor, so that the new object
		/// registers itself as the default instance.
		/// </summary>
		private static bool m_InitializingDefInstance;

		private IContainer components;
		public MenuStrip MainMenu1;
		public ToolStripMenuItem mnuFile;
		public ToolStripMenuItem mnuWizard;
		public ToolStripMenuItem mnuLog;
		public ToolStripMenuItem mnuScenario;
		public ToolStripMenuItem mnuScenarioSchema;
		public ToolStripMenuItem mnuScenarioByKey;
		public ToolStripSeparator mnuFileSep;
		public ToolStripMenuItem mnuExit;
		public ToolStripMenuItem mnuTemplates;
		public ToolStripMenuItem mnuMapTemplates;
		public ToolStripMenuItem mnuUDFTemplates;
		public ToolStripMenuItem mnuUDOTemplates;
		public ToolStripMenuItem mnuAPImeta;
		public ToolStripMenuItem mnuHelp;
		public ToolStripMenuItem mnuHelpContents;
		public ToolStrip Toolbar1;
		public ToolStripButton _Toolbar1_Button1;
		public ToolStripButton _Toolbar1_Button2;
		public ToolStripButton _Toolbar1_Button3;
		public ToolStripButton _Toolbar1_Button4;
		public ImageList ImageList1;
		public StatusStrip sbMain;
		public ToolStripStatusLabel sbCompany;
		public ToolStripStatusLabel sbMessage;

		public MDIMain()
		{
			// A window becomes the default instance only if none exists and either DefInstance is
			// creating it or its type declares the entry point. Any other instance is an ordinary
			// window.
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
						// EntryPoint is null when the assembly has no entry point, and the
						// resulting exception goes to the catch below.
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

		public static MDIMain DefInstance
		{
			get
			{
				// A disposed window is replaced, so DefInstance works again after the form has
				// been closed.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new MDIMain();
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
			this.MainMenu1 = new MenuStrip();
			this.mnuFile = new ToolStripMenuItem();
			this.mnuWizard = new ToolStripMenuItem();
			this.mnuLog = new ToolStripMenuItem();
			this.mnuScenario = new ToolStripMenuItem();
			this.mnuScenarioSchema = new ToolStripMenuItem();
			this.mnuScenarioByKey = new ToolStripMenuItem();
			this.mnuFileSep = new ToolStripSeparator();
			this.mnuExit = new ToolStripMenuItem();
			this.mnuTemplates = new ToolStripMenuItem();
			this.mnuMapTemplates = new ToolStripMenuItem();
			this.mnuUDFTemplates = new ToolStripMenuItem();
			this.mnuUDOTemplates = new ToolStripMenuItem();
			this.mnuAPImeta = new ToolStripMenuItem();
			this.mnuHelp = new ToolStripMenuItem();
			this.mnuHelpContents = new ToolStripMenuItem();
			this.Toolbar1 = new ToolStrip();
			this._Toolbar1_Button1 = new ToolStripButton();
			this._Toolbar1_Button2 = new ToolStripButton();
			this._Toolbar1_Button3 = new ToolStripButton();
			this._Toolbar1_Button4 = new ToolStripButton();
			this.ImageList1 = new ImageList(this.components);
			this.sbMain = new StatusStrip();
			this.sbCompany = new ToolStripStatusLabel();
			this.sbMessage = new ToolStripStatusLabel();
			this.MainMenu1.SuspendLayout();
			this.Toolbar1.SuspendLayout();
			this.sbMain.SuspendLayout();
			this.SuspendLayout();
			this.MainMenu1.Items.AddRange(new ToolStripItem[] { this.mnuFile, this.mnuTemplates, this.mnuHelp });
			this.MainMenu1.Location = new Point(0, 0);
			this.MainMenu1.Name = "MainMenu1";
			this.MainMenu1.Size = new Size(1016, 24);
			this.MainMenu1.TabIndex = 0;
			this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { this.mnuWizard, this.mnuLog, this.mnuScenario, this.mnuFileSep, this.mnuExit });
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			this.mnuWizard.Name = "mnuWizard";
			this.mnuWizard.Text = "&Import Wizard";
			this.mnuWizard.Click += new EventHandler(this.mnuWizard_Click);
			this.mnuLog.Name = "mnuLog";
			this.mnuLog.Text = "&Logs";
			this.mnuLog.Click += new EventHandler(this.mnuLog_Click);
			this.mnuScenario.Name = "mnuScenario";
			this.mnuScenario.Text = "&Export Scenario";
			this.mnuScenario.DropDownItems.AddRange(new ToolStripItem[] { this.mnuScenarioSchema, this.mnuScenarioByKey });
			// frmScenario.method: 1 = the object's XML schema, 2 = the records of the keys in the input file
			this.mnuScenarioSchema.Name = "mnuScenarioSchema";
			this.mnuScenarioSchema.Text = "Export &Schema";
			this.mnuScenarioSchema.Tag = 1;
			this.mnuScenarioSchema.Click += new EventHandler(this.mnuScenario_Click);
			this.mnuScenarioByKey.Name = "mnuScenarioByKey";
			this.mnuScenarioByKey.Text = "Export Records by &Key";
			this.mnuScenarioByKey.Tag = 2;
			this.mnuScenarioByKey.Click += new EventHandler(this.mnuScenario_Click);
			this.mnuFileSep.Name = "mnuFileSep";
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
			this.mnuTemplates.DropDownItems.AddRange(new ToolStripItem[] { this.mnuMapTemplates, this.mnuUDFTemplates, this.mnuUDOTemplates, this.mnuAPImeta });
			this.mnuTemplates.Name = "mnuTemplates";
			this.mnuTemplates.Text = "&Templates";
			this.mnuMapTemplates.Name = "mnuMapTemplates";
			this.mnuMapTemplates.Text = "&Mapping Templates";
			this.mnuMapTemplates.Click += new EventHandler(this.mnuMapTemplates_Click);
			this.mnuUDFTemplates.Name = "mnuUDFTemplates";
			this.mnuUDFTemplates.Text = "&Field Templates";
			this.mnuUDFTemplates.Click += new EventHandler(this.mnuUDFTemplates_Click);
			this.mnuUDOTemplates.Name = "mnuUDOTemplates";
			this.mnuUDOTemplates.Text = "&UDO Templates";
			this.mnuUDOTemplates.Click += new EventHandler(this.mnuUDOTemplates_Click);
			this.mnuAPImeta.Name = "mnuAPImeta";
			this.mnuAPImeta.Text = "&API Metadata";
			this.mnuAPImeta.Click += new EventHandler(this.mnuAPImeta_Click);
			this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] { this.mnuHelpContents });
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Text = "&Help";
			this.mnuHelpContents.Name = "mnuHelpContents";
			this.mnuHelpContents.ShortcutKeys = Keys.F1;
			this.mnuHelpContents.Text = "&Contents";
			this.mnuHelpContents.Click += new EventHandler(this.mnuHelpContents_Click);
			this.ImageList1.ColorDepth = ColorDepth.Depth24Bit;
			this.ImageList1.ImageSize = new Size(16, 16);
			this.ImageList1.TransparentColor = Color.Transparent;
			this.Toolbar1.ImageList = this.ImageList1;
			this.Toolbar1.Items.AddRange(new ToolStripItem[] { this._Toolbar1_Button1, this._Toolbar1_Button2, this._Toolbar1_Button3, this._Toolbar1_Button4 });
			this.Toolbar1.Location = new Point(0, 24);
			this.Toolbar1.Name = "Toolbar1";
			this.Toolbar1.Renderer = new CustomProfessionalRenderer();
			this.Toolbar1.Size = new Size(1016, 25);
			this.Toolbar1.TabIndex = 1;
			this._Toolbar1_Button1.ImageIndex = 0;
			this._Toolbar1_Button1.Name = "_Toolbar1_Button1";
			this._Toolbar1_Button1.Text = "Import Wizard";
			this._Toolbar1_Button1.ToolTipText = "Import Wizard";
			this._Toolbar1_Button1.Click += new EventHandler(this.mnuWizard_Click);
			this._Toolbar1_Button2.ImageIndex = 1;
			this._Toolbar1_Button2.Name = "_Toolbar1_Button2";
			this._Toolbar1_Button2.Text = "Logs";
			this._Toolbar1_Button2.ToolTipText = "Logs";
			this._Toolbar1_Button2.Click += new EventHandler(this.mnuLog_Click);
			this._Toolbar1_Button3.ImageIndex = 2;
			this._Toolbar1_Button3.Name = "_Toolbar1_Button3";
			this._Toolbar1_Button3.Text = "Mapping Templates";
			this._Toolbar1_Button3.ToolTipText = "Mapping Templates";
			this._Toolbar1_Button3.Click += new EventHandler(this.mnuMapTemplates_Click);
			this._Toolbar1_Button4.ImageIndex = 3;
			this._Toolbar1_Button4.Name = "_Toolbar1_Button4";
			this._Toolbar1_Button4.Text = "Help";
			this._Toolbar1_Button4.ToolTipText = "Help";
			this._Toolbar1_Button4.Click += new EventHandler(this.mnuHelpContents_Click);
			this.sbMain.Items.AddRange(new ToolStripItem[] { this.sbCompany, this.sbMessage });
			this.sbMain.Location = new Point(0, 712);
			this.sbMain.Name = "sbMain";
			this.sbMain.Size = new Size(1016, 22);
			this.sbMain.TabIndex = 2;
			this.sbCompany.Name = "sbCompany";
			this.sbCompany.Size = new Size(200, 17);
			this.sbMessage.Name = "sbMessage";
			this.sbMessage.Spring = true;
			this.sbMessage.TextAlign = ContentAlignment.MiddleLeft;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1016, 734);
			this.Controls.Add(this.Toolbar1);
			this.Controls.Add(this.MainMenu1);
			this.Controls.Add(this.sbMain);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.MainMenu1;
			this.Name = "MDIMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Data Transfer Workbench";
			this.WindowState = FormWindowState.Maximized;
			this.Load += new EventHandler(this.MDIMain_Load);
			this.Shown += new EventHandler(this.MDIMain_Shown);
			this.FormClosed += new FormClosedEventHandler(this.MDIMain_FormClosed);
			this.MainMenu1.ResumeLayout(false);
			this.MainMenu1.PerformLayout();
			this.Toolbar1.ResumeLayout(false);
			this.Toolbar1.PerformLayout();
			this.sbMain.ResumeLayout(false);
			this.sbMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void MDIMain_Load(object eventSender, EventArgs eventArgs)
		{
			ClassExtension.SetMDIClientBackColor(this);
			this._Toolbar1_Button1.ResetImage(this.ImageList1);
			this._Toolbar1_Button2.ResetImage(this.ImageList1);
			this._Toolbar1_Button3.ResetImage(this.ImageList1);
			this._Toolbar1_Button4.ResetImage(this.ImageList1);
			// Removed again in FormClosed.
			MultiThreadHandler.Instance.MsgReceived += new EventHandler<logEventArgs>(this.Instance_MsgReceived);
			// Stays disabled until AfterLogon.
			SetMenuEnabled(false);
		}

		private void MDIMain_Shown(object eventSender, EventArgs eventArgs)
		{
			// Shown rather than Load, so the logon dialog opens over the visible main window,
			// which is its owner.
			frmLogin.DefInstance.ShowDialog(this);
		}

		private void MDIMain_FormClosed(object eventSender, FormClosedEventArgs eventArgs)
		{
			// The logon form is kept for its values; it owns the boxes shown over it (Mono's owner
			// for a box without one), so it is disposed here, not left to a finalizer at exit.
			frmLogin.DefInstance.Dispose();
			// A new delegate with the same target and method still removes the one added in Load.
			MultiThreadHandler.Instance.MsgReceived -= new EventHandler<logEventArgs>(this.Instance_MsgReceived);
			if (ModMain.vCmp != null && ModMain.vCmp.Connected)
			{
				ModMain.vCmp.Disconnect();
			}
		}

		/// <summary>
		/// Help, its tool-bar button and Exit are left out here, so they work before logon.
		/// </summary>
		private void SetMenuEnabled(bool enabled)
		{
			mnuWizard.Enabled = enabled;
			mnuLog.Enabled = enabled;
			mnuScenario.Enabled = enabled;
			mnuTemplates.Enabled = enabled;
			_Toolbar1_Button1.Enabled = enabled;
			_Toolbar1_Button2.Enabled = enabled;
			_Toolbar1_Button3.Enabled = enabled;
		}

		/// <summary>
		/// Called by the logon form once ModMain.vCmp is connected: sets the version flags, fills
		/// the service registry and the object list, and enables the menu.
		/// </summary>
		public void AfterLogon()
		{
			ClassExtension.InntConfig();
			ClassExtension.SetObjInformation();
			ModMain.cs = new clsSBOStructure();
			ModMain.cs.init();
			sbCompany.Text = ModMain.vCmp.CompanyName;
			SetMenuEnabled(true);
		}

		private void mnuWizard_Click(object eventSender, EventArgs eventArgs)
		{
			frmWizard.DefInstance.Show();
			frmWizard.DefInstance.Activate();
		}

		private void mnuLog_Click(object eventSender, EventArgs eventArgs)
		{
			frmLog.DefInstance.Show();
			frmLog.DefInstance.Activate();
		}

		private void mnuScenario_Click(object eventSender, EventArgs eventArgs)
		{
			// The Tag is the boxed int (1 or 2) set in InitializeComponent; any other type would
			// fail the cast.
			frmScenario.DefInstance.method = (int)((ToolStripMenuItem)eventSender).Tag;
			// The input-file label, button and box are shown only for method 2.
			frmScenario.DefInstance.Label1.Visible = frmScenario.DefInstance.Command1.Visible = frmScenario.DefInstance.inputFile.Visible = frmScenario.DefInstance.method == 2;
			frmScenario.DefInstance.ShowDialog(this);
			frmScenario.DefInstance.Dispose();
		}

		private void mnuMapTemplates_Click(object eventSender, EventArgs eventArgs)
		{
			frmMapTempMain.DefInstance.ShowDialog(this);
			frmMapTempMain.DefInstance.Dispose();
		}

		private void mnuUDFTemplates_Click(object eventSender, EventArgs eventArgs)
		{
			// Each template window gets its own category value before it opens: 3 here, 2 for UDO
			// templates and 1 for API metadata.
			modAPImetaMaintain.iTemplateCategory = 3;
			frmUDF.DefInstance.ShowDialog(this);
			frmUDF.DefInstance.Dispose();
		}

		private void mnuUDOTemplates_Click(object eventSender, EventArgs eventArgs)
		{
			modAPImetaMaintain.iTemplateCategory = 2;
			frmUDO.DefInstance.ShowDialog(this);
			frmUDO.DefInstance.Dispose();
		}

		private void mnuAPImeta_Click(object eventSender, EventArgs eventArgs)
		{
			modAPImetaMaintain.iTemplateCategory = 1;
			frmMaintainAPImeta.DefInstance.Show();
			frmMaintainAPImeta.DefInstance.Activate();
		}

		private void mnuHelpContents_Click(object eventSender, EventArgs eventArgs)
		{
			// A null topic opens the table of contents.
			string helpTopic = null;
			mnuSBOHelpContents(ref helpTopic);
		}

		private void mnuExit_Click(object eventSender, EventArgs eventArgs)
		{
			this.Close();
		}

		/// <summary>
		/// Opens the help file beside the program, at helpTopic when one is given (ReadMsgInfo
		/// passes the topic of a message), else at its contents.
		/// </summary>
		public void mnuSBOHelpContents(ref string helpTopic)
		{
			string helpFile = Path.Combine(Application.StartupPath, "DTW.chm");
			if (!File.Exists(helpFile))
			{
				ClassExtension.ErrorDealing("The help file " + helpFile + " cannot be found.", this.Text, MessageBoxIcon.Information);
				return;
			}
			if (string.IsNullOrEmpty(helpTopic))
			{
				Help.ShowHelp(this, helpFile, HelpNavigator.TableOfContents);
			}
			else
			{
				// The topic is trimmed and ".htm" is appended, so "abc " opens abc.htm.
				Help.ShowHelp(this, helpFile, HelpNavigator.Topic, helpTopic.Trim() + ".htm");
			}
		}

		/// <summary>
		/// Raised by each WorkThread as it ends a record; the handler's work touches the forms, so
		/// it runs on this window's thread. When every thread has finished, the job is closed.
		/// </summary>
		public void Instance_ThreadNotifyEvent(object sender, ThreadNotifyEventArgs e)
		{
			// BeginInvoke posts the same call to this window's thread and returns at once, so the
			// worker thread is not blocked.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler<ThreadNotifyEventArgs>(this.Instance_ThreadNotifyEvent), sender, e);
				return;
			}
			if (MultiThreadHandler.Instance.IsAllThreadFinished())
			{
				MultiThreadHandler.Instance.OnJobFinished();
			}
		}

		private void Instance_MsgReceived(object sender, logEventArgs e)
		{
			// Messages may arrive from worker threads, so the status bar is updated only on the
			// window's own thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler<logEventArgs>(this.Instance_MsgReceived), sender, e);
				return;
			}
			sbMessage.Text = e.Message;
		}
	}
}

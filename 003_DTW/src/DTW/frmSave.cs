/*
 * Asks for a template name and description and stores the wizard's mapping under that name through
 * ModMap.Map. compareFiles decides the outcome: a new name is added, an existing name is
 * overwritten after a Yes, and any other result is refused. Every refusal or No returns with the
 * dialog still open, so the user can change the name. Only a completed save clears cancFlg, and it
 * then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DTW
{
	/// <summary>
	/// Saves the wizard's current mapping (ModLoadSub.desMapArray) as a mapping template of the
	/// current object. On return ModLoadSub.cancFlg tells whether it was cancelled and
	/// ModMap.Map.mapName holds the saved name.
	/// </summary>
	public class frmSave : System.Windows.Forms.Form
	{
		private IContainer components;
		public Label lblMapName;
		public TextBox txtMapName;
		public Label lblDescription;
		public TextBox txtDescription;
		public Button cmdOK;
		public Button cmdCancel;

		private static frmSave m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		public static frmSave DefInstance
		{
			get
			{
				// Same default-instance pattern as the other forms: a disposed dialog is replaced
				// by a new one.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmSave();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public frmSave()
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
			this.lblMapName = new Label();
			this.txtMapName = new TextBox();
			this.lblDescription = new Label();
			this.txtDescription = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			this.lblMapName.Location = new Point(12, 15);
			this.lblMapName.Name = "lblMapName";
			this.lblMapName.Size = new Size(90, 17);
			this.lblMapName.Text = "Template Name";
			this.txtMapName.Location = new Point(108, 12);
			this.txtMapName.MaxLength = 50;
			this.txtMapName.Name = "txtMapName";
			this.txtMapName.Size = new Size(225, 20);
			this.txtMapName.TabIndex = 0;
			this.lblDescription.Location = new Point(12, 43);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(90, 17);
			this.lblDescription.Text = "Description";
			this.txtDescription.Location = new Point(108, 40);
			this.txtDescription.MaxLength = 100;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(225, 20);
			this.txtDescription.TabIndex = 1;
			this.cmdOK.Location = new Point(177, 72);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(75, 25);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Location = new Point(258, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(75, 25);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(345, 107);
			this.Controls.Add(this.lblMapName);
			this.Controls.Add(this.txtMapName);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSave";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save Mapping Template";
			this.Load += new EventHandler(this.frmSave_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void frmSave_Load(object eventSender, EventArgs eventArgs)
		{
			// Set first, so closing by the window box, Escape or Cancel reports a cancellation.
			ModLoadSub.cancFlg = true;
			txtMapName.Text = ModMap.Map.mapName;
		}

		/// <summary>
		/// A new name is added as a template; an existing one is overwritten after the user agrees.
		/// </summary>
		private void cmdOK_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// The trimmed name is what is compared and stored, so " Orders " is saved as
				// "Orders" and a name of only blanks is rejected.
				string name = txtMapName.Text.Trim();
				if (string.IsNullOrEmpty(name))
				{
					ClassExtension.ErrorDealing("Please enter a template name.");
					return;
				}
				string user = ModMain.vCmp.UserName;
				// The timestamp is the current time as text, formatted in the current culture.
				string now = Convert.ToString(DateTime.Now);
				switch (ModMap.Map.compareFiles(name))
				{
					case 0:
						// The object type is the current business object's enum value as a string;
						// element 1 of desMapArray is passed on its own as well as inside the
						// whole array.
						ModMap.Map.createMapRule(Convert.ToString(ClassExtension.GetBoEnumFromType(ModMain.cs.m_bo)), name, txtDescription.Text, user, now, ModLoadSub.desMapArray[1], ModLoadSub.desMapArray);
						break;
					case 1:
						// On No the method returns with cancFlg still true and nothing written.
						if (MessageBox.Show("The template " + name + " exists already. Overwrite it?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return;
						}
						ModMap.Map.OverwriteMapRule(txtDescription.Text, user, now, ModLoadSub.desMapArray[1], ModLoadSub.desMapArray);
						break;
					default:
						ClassExtension.ErrorDealing("The template " + name + " was deleted in this session; choose another name.");
						return;
				}
				// The manager's list is read again; that walks mapName, so the saved name is set after.
				frmMapTempMain.DefInstance.loadDataIntoLvw();
				ModMap.Map.mapName = name;
				ModLoadSub.cancFlg = false;
				this.Close();
			}
			catch (Exception exc)
			{
				exc.ErrorDealing();
			}
		}

		private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
		{
			ModLoadSub.cancFlg = true;
			this.Close();
		}
	}
}

/*
 * Shows the stored mapping rules in a list view and lets the user open, save, delete, undo a
 * delete, or close, all through the shared ModMap.Map object. Load initialises that object,
 * fetches the filtered rules and fills the list. Each toolbar click is routed by its tooltip text.
 * Open writes the chosen rule name and its column lists into ModLoadSub globals and fills the
 * wizard's structure grid. MatchRule2 and MatchRule5 pair source header names with business-object
 * field names, ignoring case, and write the results into ModLoadSub.desMapArray and srcMapArray.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility.VB6;
using System.Collections.Generic;
using DTW.Properties;

namespace DTW
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmMapTempMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns ToolTip1 and ImageList2, which are created with this container, so disposing it
		/// releases both.
		/// </summary>
		private System.ComponentModel.IContainer components;
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool Disposing)
		{
			// The component list is released only on an explicit Dispose, not on the finalizer
			// path.
			if (Disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.ImageList ImageList2;
		public System.Windows.Forms.ToolStripStatusLabel _sbMapRule_Panel1;
		public System.Windows.Forms.StatusStrip sbMapRule;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_1;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_2;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_3;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_4;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_5;
		public System.Windows.Forms.ColumnHeader _lvwMapRule_ColumnHeader_6;
		/// <summary>
		/// The designer columns are replaced at runtime, because loadDataIntoLvw clears and re-adds
		/// all six columns with resource captions and twip-based widths.
		/// </summary>
		public System.Windows.Forms.ListView lvwMapRule;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button1;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button2;
		public System.Windows.Forms.ToolStripSeparator _ToolbarMapRule_Button3;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button4;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button5;
		public System.Windows.Forms.ToolStripSeparator _ToolbarMapRule_Button6;
		public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button7;
		/// <summary>
		/// Code reaches these buttons by Items index, and the index counts separators: 0 Open, 1
		/// Save, 2 separator, 3 Delete, 4 Undo, 5 separator, 6 Close.
		/// </summary>
		public System.Windows.Forms.ToolStrip ToolbarMapRule;
		public System.Windows.Forms.Label lblMapping;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMapTempMain));
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ImageList2 = new System.Windows.Forms.ImageList(this.components);
			this.sbMapRule = new System.Windows.Forms.StatusStrip();
			this._sbMapRule_Panel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lvwMapRule = new System.Windows.Forms.ListView();
			this._lvwMapRule_ColumnHeader_1 = new System.Windows.Forms.ColumnHeader();
			this._lvwMapRule_ColumnHeader_2 = new System.Windows.Forms.ColumnHeader();
			this._lvwMapRule_ColumnHeader_3 = new System.Windows.Forms.ColumnHeader();
			this._lvwMapRule_ColumnHeader_4 = new System.Windows.Forms.ColumnHeader();
			this._lvwMapRule_ColumnHeader_5 = new System.Windows.Forms.ColumnHeader();
			this._lvwMapRule_ColumnHeader_6 = new System.Windows.Forms.ColumnHeader();
			this.ToolbarMapRule = new System.Windows.Forms.ToolStrip();
			this._ToolbarMapRule_Button1 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button2 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button3 = new System.Windows.Forms.ToolStripSeparator();
			this._ToolbarMapRule_Button4 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button5 = new System.Windows.Forms.ToolStripButton();
			this._ToolbarMapRule_Button6 = new System.Windows.Forms.ToolStripSeparator();
			this._ToolbarMapRule_Button7 = new System.Windows.Forms.ToolStripButton();
			this.lblMapping = new System.Windows.Forms.Label();
			this.sbMapRule.SuspendLayout();
			this.ToolbarMapRule.SuspendLayout();
			this.SuspendLayout();
			//
			//ImageList2
			//
			this.ImageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList2.ImageStream")));
			this.ImageList2.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 255);
			this.ImageList2.Images.SetKeyName(0, "");
			this.ImageList2.Images.SetKeyName(1, "");
			this.ImageList2.Images.SetKeyName(2, "");
			this.ImageList2.Images.SetKeyName(3, "");
			this.ImageList2.Images.SetKeyName(4, "");
			//
			//sbMapRule
			//
			this.sbMapRule.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbMapRule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._sbMapRule_Panel1
			});
			this.sbMapRule.Location = new System.Drawing.Point(0, 258);
			this.sbMapRule.Name = "sbMapRule";
			this.sbMapRule.Size = new System.Drawing.Size(446, 22);
			this.sbMapRule.TabIndex = 1;
			//
			//_sbMapRule_Panel1
			//
			this._sbMapRule_Panel1.AutoSize = false;
			this._sbMapRule_Panel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this._sbMapRule_Panel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this._sbMapRule_Panel1.Margin = new System.Windows.Forms.Padding(0);
			this._sbMapRule_Panel1.Name = "_sbMapRule_Panel1";
			this._sbMapRule_Panel1.Size = new System.Drawing.Size(96, 22);
			this._sbMapRule_Panel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lvwMapRule
			//
			this.lvwMapRule.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.lvwMapRule.AllowColumnReorder = true;
			this.lvwMapRule.BackColor = System.Drawing.SystemColors.Window;
			this.lvwMapRule.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this._lvwMapRule_ColumnHeader_1,
				this._lvwMapRule_ColumnHeader_2,
				this._lvwMapRule_ColumnHeader_3,
				this._lvwMapRule_ColumnHeader_4,
				this._lvwMapRule_ColumnHeader_5,
				this._lvwMapRule_ColumnHeader_6
			});
			this.lvwMapRule.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwMapRule.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lvwMapRule.FullRowSelect = true;
			this.lvwMapRule.Location = new System.Drawing.Point(0, 40);
			this.lvwMapRule.Name = "lvwMapRule";
			this.lvwMapRule.Size = new System.Drawing.Size(444, 232);
			this.lvwMapRule.TabIndex = 0;
			this.lvwMapRule.UseCompatibleStateImageBehavior = false;
			this.lvwMapRule.View = System.Windows.Forms.View.Details;
			this.lvwMapRule.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwMapRule_ColumnClick);
			this.lvwMapRule.Click += new System.EventHandler(this.lvwMapRule_Click);
			//
			//_lvwMapRule_ColumnHeader_1
			//
			this._lvwMapRule_ColumnHeader_1.Tag = "21424";
			this._lvwMapRule_ColumnHeader_1.Width = 177;
			//
			//_lvwMapRule_ColumnHeader_2
			//
			this._lvwMapRule_ColumnHeader_2.Tag = "21425";
			this._lvwMapRule_ColumnHeader_2.Width = 294;
			//
			//_lvwMapRule_ColumnHeader_3
			//
			this._lvwMapRule_ColumnHeader_3.Tag = "21426";
			this._lvwMapRule_ColumnHeader_3.Width = 142;
			//
			//_lvwMapRule_ColumnHeader_4
			//
			this._lvwMapRule_ColumnHeader_4.Tag = "21427";
			this._lvwMapRule_ColumnHeader_4.Width = 206;
			//
			//_lvwMapRule_ColumnHeader_5
			//
			this._lvwMapRule_ColumnHeader_5.Tag = "21428";
			this._lvwMapRule_ColumnHeader_5.Width = 177;
			//
			//_lvwMapRule_ColumnHeader_6
			//
			this._lvwMapRule_ColumnHeader_6.Tag = "21429";
			this._lvwMapRule_ColumnHeader_6.Width = 206;
			//
			//ToolbarMapRule
			//
			this.ToolbarMapRule.ImageList = this.ImageList2;
			this.ToolbarMapRule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._ToolbarMapRule_Button1,
				this._ToolbarMapRule_Button2,
				this._ToolbarMapRule_Button3,
				this._ToolbarMapRule_Button4,
				this._ToolbarMapRule_Button5,
				this._ToolbarMapRule_Button6,
				this._ToolbarMapRule_Button7
			});
			this.ToolbarMapRule.Location = new System.Drawing.Point(0, 0);
			this.ToolbarMapRule.Name = "ToolbarMapRule";
			this.ToolbarMapRule.Size = new System.Drawing.Size(446, 25);
			this.ToolbarMapRule.TabIndex = 2;
			//
			//_ToolbarMapRule_Button1
			//
			this._ToolbarMapRule_Button1.AutoSize = false;
			this._ToolbarMapRule_Button1.ImageIndex = 0;
			this._ToolbarMapRule_Button1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button1.Name = "_ToolbarMapRule_Button1";
			this._ToolbarMapRule_Button1.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button1.ToolTipText = "Open";
			this._ToolbarMapRule_Button1.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			//
			//_ToolbarMapRule_Button2
			//
			this._ToolbarMapRule_Button2.AutoSize = false;
			this._ToolbarMapRule_Button2.ImageIndex = 1;
			this._ToolbarMapRule_Button2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button2.Name = "_ToolbarMapRule_Button2";
			this._ToolbarMapRule_Button2.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button2.ToolTipText = "Save";
			this._ToolbarMapRule_Button2.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			//
			//_ToolbarMapRule_Button3
			//
			this._ToolbarMapRule_Button3.AutoSize = false;
			this._ToolbarMapRule_Button3.Name = "_ToolbarMapRule_Button3";
			this._ToolbarMapRule_Button3.Size = new System.Drawing.Size(24, 21);
			//
			//_ToolbarMapRule_Button4
			//
			this._ToolbarMapRule_Button4.AutoSize = false;
			this._ToolbarMapRule_Button4.ImageIndex = 2;
			this._ToolbarMapRule_Button4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button4.Name = "_ToolbarMapRule_Button4";
			this._ToolbarMapRule_Button4.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button4.ToolTipText = "Delete";
			this._ToolbarMapRule_Button4.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			//
			//_ToolbarMapRule_Button5
			//
			this._ToolbarMapRule_Button5.AutoSize = false;
			this._ToolbarMapRule_Button5.ImageIndex = 3;
			this._ToolbarMapRule_Button5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button5.Name = "_ToolbarMapRule_Button5";
			this._ToolbarMapRule_Button5.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button5.ToolTipText = "Undo";
			this._ToolbarMapRule_Button5.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			//
			//_ToolbarMapRule_Button6
			//
			this._ToolbarMapRule_Button6.AutoSize = false;
			this._ToolbarMapRule_Button6.Name = "_ToolbarMapRule_Button6";
			this._ToolbarMapRule_Button6.Size = new System.Drawing.Size(24, 21);
			//
			//_ToolbarMapRule_Button7
			//
			this._ToolbarMapRule_Button7.AutoSize = false;
			this._ToolbarMapRule_Button7.ImageIndex = 4;
			this._ToolbarMapRule_Button7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._ToolbarMapRule_Button7.Name = "_ToolbarMapRule_Button7";
			this._ToolbarMapRule_Button7.Size = new System.Drawing.Size(24, 21);
			this._ToolbarMapRule_Button7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._ToolbarMapRule_Button7.ToolTipText = "Close";
			this._ToolbarMapRule_Button7.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
			//
			//lblMapping
			//
			this.lblMapping.BackColor = System.Drawing.SystemColors.Control;
			this.lblMapping.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMapping.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMapping.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMapping.Location = new System.Drawing.Point(0, 24);
			this.lblMapping.Name = "lblMapping";
			this.lblMapping.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMapping.Size = new System.Drawing.Size(449, 17);
			this.lblMapping.TabIndex = 3;
			this.lblMapping.Text = "Either select existing mapping rule from the list below or save current mapping " + "as a new rule.";
			//
			//frmMapTempMain
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 14.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(446, 280);
			this.Controls.Add(this.sbMapRule);
			this.Controls.Add(this.lvwMapRule);
			this.Controls.Add(this.ToolbarMapRule);
			this.Controls.Add(this.lblMapping);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Location = new System.Drawing.Point(3, 19);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMapTempMain";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Text = "Mapping Rules Manager";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMapTempMain_FormClosed);
			this.Load += new System.EventHandler(this.frmMapTempMain_Load);
			this.Resize += new System.EventHandler(this.frmMapTempMain_Resize);
			this.sbMapRule.ResumeLayout(false);
			this.sbMapRule.PerformLayout();
			this.ToolbarMapRule.ResumeLayout(false);
			this.ToolbarMapRule.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region "Upgrade Support "
		private static frmMapTempMain m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;
		/// <summary>
		/// Lazily creates a form when there is none or the old one was disposed;
		/// m_InitializingDefInstance tells the constructor to register itself as the default.
		/// </summary>
		public static frmMapTempMain DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmMapTempMain();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		#endregion
		/// <summary>
		/// Row index that Delete pushes onto selectedItemPos; it is set by a click, by Load (0) and
		/// by Save.
		/// </summary>
		int selectedItemIndex;
		/// <summary>
		/// Filled by openRule when a rule is opened; entries are read 1-based as comma-separated
		/// column lists by refreshStrucLvw.
		/// </summary>
		private Microsoft.VisualBasic.Collection allRules = new Microsoft.VisualBasic.Collection();
		/// <summary>
		/// Used as a stack: Delete adds selectedItemIndex at the end, and Undo reads and removes
		/// the last entry (VB Collection, 1-based).
		/// </summary>
		private Microsoft.VisualBasic.Collection selectedItemPos = new Microsoft.VisualBasic.Collection();
		
		/// <summary>
		/// A form created through DefInstance becomes the default instance; otherwise it becomes
		/// the default only when this form type declares the assembly entry point.
		/// </summary>
		public frmMapTempMain()
		{
			if (m_vb6FormDefInstance == null)
			{
				if (m_InitializingDefInstance)
				{
					m_vb6FormDefInstance = this;
				}
				else
				{
					// EntryPoint is null for an assembly without one, so reading DeclaringType can
					// throw; the error is reported and construction continues.
					try
					{
						//For the start-up form, the first instance created is the default instance.
						if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
						{
							m_vb6FormDefInstance = this;
						}
					}
					catch (Exception exc)
					{
                        ClassExtension.ErrorDealing(exc);
                       
					}
				}
			}
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The order matters: mapInit must run before mapRulesFiltered fills the rule set, which
		/// loadDataIntoLvw then reads. iUsingMappingRule = 0 and an empty MappingRule mean no rule
		/// is chosen until Open sets them.
		/// </summary>
		private void frmMapTempMain_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				// Indices 0 to 4 include the separator at index 2.
				ToolbarMapRule.Items[0].Enabled = true;
				ToolbarMapRule.Items[1].Enabled = true;
				ToolbarMapRule.Items[2].Enabled = true;
				ToolbarMapRule.Items[3].Enabled = true;
				ToolbarMapRule.Items[4].Enabled = true;
				this.Text = Resources.str21434;
				ModLoadSub.iUsingMappingRule = 0;

				//init global variable that used by import action.
				//default selected rule is null.
				ModLoadSub.MappingRule = "";

				//init mapobject.
				ModMap.mapInit();

				//get all rules.
				ModMap.Map.mapRulesFiltered(ref ModMain.cs.m_bo);
				
				//list rules into listview.
				loadDataIntoLvw();

				//clear undo button.
				ToolbarMapRule.Items[4].Enabled = false;
				
				// With no rows, Open, the separator and Delete are disabled while Save stays
				// usable; otherwise the first row gets focus.
				if (lvwMapRule.Items.Count < 1)
				{
					ToolbarMapRule.Items[0].Enabled = false;
					ToolbarMapRule.Items[2].Enabled = false;
					ToolbarMapRule.Items[3].Enabled = false;
				}					
				else
				{
					lvwMapRule.FocusedItem = lvwMapRule.Items[0];
					selectedItemIndex = 0;
				}                
				ModMain.centerForm(this);
				ClassExtension.ResetImage(_ToolbarMapRule_Button1, ImageList2);
				ClassExtension.ResetImage(_ToolbarMapRule_Button2, ImageList2);
				ClassExtension.ResetImage(_ToolbarMapRule_Button4, ImageList2);
				ClassExtension.ResetImage(_ToolbarMapRule_Button5, ImageList2);
				ClassExtension.ResetImage(_ToolbarMapRule_Button7, ImageList2);
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}					
		}

		/// <summary>
		/// Rebuilds the list from scratch. Rules are walked from the first one, and rules whose
		/// delFlag is set are skipped, so rules marked deleted but still undoable disappear from
		/// view.
		/// </summary>
		public void loadDataIntoLvw()
		{
			ListViewItem columnHeader_M = new ListViewItem();
			
			try
			{
				int i = 0;
				
				//clear the listview
				lvwMapRule.Items.Clear();
				lvwMapRule.Columns.Clear();
				
				//add column name into listview
				lvwMapRule.Columns.Add("", Resources.str21424, Convert.ToInt32(Support.TwipsToPixelsX(1500)));
				lvwMapRule.Columns.Add("", Resources.str21425, Convert.ToInt32(Support.TwipsToPixelsX(2500)));
				lvwMapRule.Columns.Add("", Resources.str21426, Convert.ToInt32(Support.TwipsToPixelsX(1200)));
				lvwMapRule.Columns.Add("", Resources.str21427, Convert.ToInt32(Support.TwipsToPixelsX(1750)));
				lvwMapRule.Columns.Add("", Resources.str21428, Convert.ToInt32(Support.TwipsToPixelsX(1500)));
				lvwMapRule.Columns.Add("", Resources.str21429, Convert.ToInt32(Support.TwipsToPixelsX(1750)));
				
				//list result
				ModMap.Map.moveMapToFirst();

				// Each true return leaves the current rule's fields on ModMap.Map, and those
				// fields are read below.
				while (ModMap.Map.listRules())
				{
					if (!ModMap.Map.delFlag)
					{
						// Inserting at the running index i keeps the map's order; the item key is
						// "key" plus the rule name.
						columnHeader_M = lvwMapRule.Items.Insert(i, "key" + ModMap.Map.mapName, ModMap.Map.mapName, "");

						columnHeader_M.SubItems.Add(ModMap.Map.desc);
						columnHeader_M.SubItems.Add(ModMap.Map.owner);
						columnHeader_M.SubItems.Add(ModMap.Map.createdOn);
						columnHeader_M.SubItems.Add(ModMap.Map.lastChangedBy);
						columnHeader_M.SubItems.Add(ModMap.Map.lastChangedOn);
						
						i = i + 1;
					}
				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}		

		}
		
		private void frmMapTempMain_Resize(System.Object eventSender, System.EventArgs eventArgs)
		{
			
		}
		
		/// <summary>
		/// ExitNow releases the map object and empties the undo stack, so the next Load starts
		/// fresh.
		/// </summary>
		private void frmMapTempMain_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
		{
			try
			{
				ExitNow();
				Close();
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}					
		}
		private void ExitNow()
		{
			try
			{
				ModMap.mapClose();
				selectedItemPos.Clear();
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);				
			}				
		}
        
		/// <summary>
		/// Records the clicked row as the position a later Delete will push, and clears the status
		/// strip.
		/// </summary>
		private void lvwMapRule_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				selectedItemIndex = lvwMapRule.FocusedItem.Index;
				lvwMapRule.FocusedItem = lvwMapRule.Items[selectedItemIndex];			
				sbMapRule.Text = null;
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);				
			}				
		}

		/// <summary>
		/// The action is chosen by ToolTipText, so changing a tooltip string breaks its case; the
		/// status text is cleared before any action.
		/// </summary>
		private void ToolbarMapRule_ButtonClick(System.Object eventSender, System.EventArgs eventArgs)
		{
			ToolStripItem button = (ToolStripItem) eventSender;
			
			try
			{
				sbMapRule.Text = string.Empty;
				switch(button.ToolTipText)
				{
					case "Save" :
						
						// Shown modally; afterwards ModLoadSub.cancFlg tells whether the user
						// cancelled.
						frmSave.DefInstance.ShowDialog();
						frmSave.DefInstance.Dispose();
						if (ModLoadSub.cancFlg)
						{
							//if user canceled, nothing to do
						}
						else
						{
							// Focuses the saved rule's position, clamped to the last row; for
							// example, 5 rows and a returned 7 gives index 4.
							selectedItemIndex = ModMap.Map.locationOfFile(ref ModMap.Map.mapName);

							if (selectedItemIndex > lvwMapRule.Items.Count - 1)
							{
								selectedItemIndex = lvwMapRule.Items.Count - 1;
							}
							lvwMapRule.FocusedItem = lvwMapRule.Items[selectedItemIndex];
							lvwMapRule.FocusedItem.EnsureVisible();
							// Replaces every "&1" in the message with the saved rule name.
							sbMapRule.Text = Strings.Replace(Resources.str21432, "&1", ModMap.Map.mapName, 1, - 1, Microsoft.VisualBasic.CompareMethod.Binary);
							
							if (!(lvwMapRule.Items.Count<=0))
							{
									ToolbarMapRule.Items[0].Enabled = true;
									ToolbarMapRule.Items[3].Enabled = true;
									// Undo stays enabled only while the map reports rules marked
									// deleted.
									if (ModMap.Map.countOfDeletedRule > 0)
									{
										ToolbarMapRule.Items[4].Enabled = true;
									}
									else
									{
										ToolbarMapRule.Items[4].Enabled = false;
									}
							}
						}						
						break;
					case "Open" :
						
						// Sets iUsingMappingRule to 1 and MappingRule to the focused rule, loads
						// its column lists, copies them into desMapArray and the wizard grid, then
						// closes. Nothing happens with no focused row.
						if (lvwMapRule.FocusedItem != null)
						{
							ModLoadSub.iUsingMappingRule = 1;
							//set rule name global
							ModLoadSub.MappingRule = lvwMapRule.FocusedItem.Text;
							
							allRules = ModMap.Map.openRule(lvwMapRule.FocusedItem.Text);
							
							refreshStrucLvw();
							Close();
						}
						break;
					
					case "Delete" :
						
						
						// Delete only marks the rule. The reload hides it, disableBTN syncs the
						// buttons, the recorded row is pushed for Undo, and focus moves to the
						// last row.
						if (lvwMapRule.FocusedItem != null)
						{
							//delete the rule , only mark as deleted.
							ModMap.Map.deleteMapRule(lvwMapRule.FocusedItem.Text);
							
							loadDataIntoLvw();
							disableBTN();
							
							selectedItemPos.Add(selectedItemIndex, null, null, null);
							
							if (!(lvwMapRule.Items.Count<=0))
							{
									lvwMapRule.FocusedItem = lvwMapRule.Items[lvwMapRule.Items.Count-1];
									lvwMapRule.FocusedItem.EnsureVisible();
							}
						}
						break;
					
					// Restores the most recently deleted rule, reloads the list, and refocuses the
					// row popped from selectedItemPos; Undo is disabled once no deleted rules
					// remain.
					case "Undo" :
						ModMap.Map.undoDeleteRule();
						loadDataIntoLvw();
						
						if (ModMap.Map.countOfDeletedRule < 1)
						{
							ToolbarMapRule.Items[4].Enabled = false;
							
							if (!(lvwMapRule.Items.Count <= 0))
							{
								ToolbarMapRule.Items[0].Enabled = true;
								ToolbarMapRule.Items[3].Enabled = true;
								// selectedItemPos[Count] is the last pushed index, and
								// Remove(Count) pops it, so positions come back last-in,
								// first-out.
								selectedItemIndex = (int) selectedItemPos[selectedItemPos.Count];
								lvwMapRule.FocusedItem = lvwMapRule.Items[selectedItemIndex];
								lvwMapRule.FocusedItem.EnsureVisible();
								selectedItemPos.Remove(selectedItemPos.Count);
							}
						}
						else
						{
							ToolbarMapRule.Items[0].Enabled = true;
							ToolbarMapRule.Items[3].Enabled = true;
							ToolbarMapRule.Items[4].Enabled = true;
							selectedItemIndex = (int) selectedItemPos[selectedItemPos.Count];
							lvwMapRule.FocusedItem = lvwMapRule.Items[selectedItemIndex];
							lvwMapRule.FocusedItem.EnsureVisible();
							selectedItemPos.Remove(selectedItemPos.Count);
						}
						break;
					
					case "Close" :
						
						Close();
						break;
				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);				
			}				
		}
		/// <summary>
		/// Syncs Open and Delete with the row count and Undo with countOfDeletedRule; when the list
		/// is empty, Undo is only ever switched on here, never off.
		/// </summary>
		private void disableBTN()
		{
			try
			{
				if (lvwMapRule.Items.Count < 1)
				{
					ToolbarMapRule.Items[3].Enabled = false;
					ToolbarMapRule.Items[0].Enabled = false;
					if (ModMap.Map.countOfDeletedRule > 0)
					{
						ToolbarMapRule.Items[4].Enabled = true;
					}
				}
				else
				{
					ToolbarMapRule.Items[0].Enabled = true;
					ToolbarMapRule.Items[3].Enabled = true;
					if (ModMap.Map.countOfDeletedRule > 0)
					{
						ToolbarMapRule.Items[4].Enabled = true;
					}
					else
					{
						ToolbarMapRule.Items[4].Enabled = false;
					}
				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}					
		}
		/// <summary>
		/// Header row i is matched against FieldsArray()[i + 1], ignoring case, and a match takes
		/// the field's casing. For example, header ["ID","name"] against fields ["Name","Id"] gives
		/// ["Id","Name"]. Unmatched names become null.
		/// </summary>
		public void MatchRule2()
		{
			int j = 0;
			
			try
			{
				int i = 0;
				int k = 0;
				string[] strSrcArrayI = null; // found what
				string[] strDesArrayI = null; //replace with what
				bool matchFound = false;

				string[] boHeaderArray = null;

				// The loop stops one short of UBound because each header row pairs with the next
				// field array.
				for (i = 1; i <= Information.UBound((Array) ModMain.cs.FieldsArray(), 1) - 1; i++)
				{
					strSrcArrayI = ModLoadSub.boHeaderArray[i];
					// Matches are written into a copy, so ModLoadSub.boHeaderArray[i] and
					// srcMapArray[i] keep the source names.
					strDesArrayI = ClassExtension.DeepCopy(ModLoadSub.boHeaderArray[i]);
					boHeaderArray = ModMain.cs.FieldsArray()[i + 1];

					// A null header row yields a null destination entry while the source entry
					// stays null.
					if (ModLoadSub.boHeaderArray[i] != null)
					{
						for (k = 0; k <= Information.UBound((Array) strSrcArrayI, 1); k++)
						{
							matchFound = false;                           
							// The first match wins; later fields with the same name are ignored.
							for (j = 0; j <= Information.UBound((Array) boHeaderArray, 1); j++)
							{
								if (Strings.LCase(strSrcArrayI[k]) == Strings.LCase(boHeaderArray[j]))
								{
									strDesArrayI[k] = boHeaderArray[j];
									matchFound = true;
									break;
								}
							}
							if (!matchFound)
							{
								strDesArrayI[k] = null;
							}
						}                       
					    ModLoadSub.desMapArray[i] = strDesArrayI;
						ModLoadSub.srcMapArray[i] = ModLoadSub.boHeaderArray[i];

					}
					else
					{
						ModLoadSub.desMapArray[i] = null;
						ModLoadSub.srcMapArray[i] = ModLoadSub.boHeaderArray[i];
					}
				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}					
		}
		/// <summary>
		/// Like MatchRule2, but only against the field arrays of selected nodes. desMapArray and
		/// srcMapArray are recreated with arr.Length - 1 slots, and unmatched names become
		/// string.Empty instead of null.
		/// </summary>
		public  void MatchRule5()
		{
			int j = 0;
			
			try
			{
				int i = 0;
				int k = 0;
				string[] strSrcArrayI = null; // found what
				string[] strDesArrayI = null; //replace with what
				bool matchFound = false;
				string[] strArrayI = null;
				object[] arr = null;
				int iSelCount = 0;
				int inCount = 0;

				//Selected Array

				iSelCount = 0;
				// Counts selection flags 0 to 22, so iSelectedNode needs at least 23 entries.
				for (i = 0; i <= 22; i++)
				{
					if (ModLoadSub.iSelectedNode[i] == 1)
					{
						iSelCount = iSelCount + 1;
					}
				}

				// arr[0] is never filled. Example: nodes 0 and 3 selected gives iSelCount = 2 and
				// length 4, holding arr[1] = F[1], arr[2] = F[2] and arr[3] = F[5].
				if (ModLoadSub.iSelectedNode[0] == 0)
				{
					arr = new object[iSelCount + 1 + 2];
				}
				else
				{
					arr = new object[iSelCount + 2];
				}

				arr[1] = ModMain.cs.FieldsArray()[1];
				
				inCount = 2;
				// Both branches store FieldsArray()[2]; a flag other than 0 or 1 leaves arr[2]
				// null.
				if (ModLoadSub.iSelectedNode[0] == 0)
				{
					arr[inCount] = ModMain.cs.FieldsArray()[2];
					inCount = inCount + 1;
				}
				else if (ModLoadSub.iSelectedNode[0] == 1)
				{
					arr[inCount] = ModMain.cs.FieldsArray()[2];
					inCount = inCount + 1;
				}

				// Field array i belongs to selection flag i - 2, so F[5] is taken when
				// iSelectedNode[3] is 1.
				for (i = 3; i <= Information.UBound((Array) ModMain.cs.FieldsArray(), 1); i++)
				{
					if (ModLoadSub.iSelectedNode[i - 2] == 1)
					{
						arr[inCount] = ModMain.cs.FieldsArray()[i];
						inCount = inCount + 1;
					}
				}

				ModLoadSub.desMapArray = new string[arr.Length - 1][];
				ModLoadSub.srcMapArray = new string[arr.Length - 1][];

				for (i = 1; i <= Information.UBound((Array) arr, 1) - 1; i++)
				{
					// Both the source and the destination are copies, so writing matches never
					// changes boHeaderArray.
					strSrcArrayI = ClassExtension.DeepCopy(ModLoadSub.boHeaderArray[i]);
					strDesArrayI = ClassExtension.DeepCopy(ModLoadSub.boHeaderArray[i]);
					strArrayI = (string[]) arr[i + 1];

					if (ModLoadSub.boHeaderArray != null)
					{
						if (ModLoadSub.boHeaderArray[i] != null)
						{
							for (k = 0; k <= Information.UBound((Array) strSrcArrayI, 1); k++)
							{
								matchFound = false;                      
								for (j = 0; j <= Information.UBound((Array) strArrayI, 1); j++)
								{
									if (Strings.LCase(strSrcArrayI[k]) == Strings.LCase(strArrayI[j]))
									{
										strDesArrayI[k] = strArrayI[j];
										matchFound = true;
										break;
									}
								}

								if (!matchFound)
								{
									strDesArrayI[k] = string.Empty;
								}
							}  
							
							ModLoadSub.desMapArray[i] = strDesArrayI;
							ModLoadSub.srcMapArray[i] = ModLoadSub.boHeaderArray[i];
						}
						else
						{
							ModLoadSub.desMapArray[i] = null;
							ModLoadSub.srcMapArray[i] = ModLoadSub.boHeaderArray[i];
						}
					}

				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
			}		
		}
		
		/// <summary>
		/// Each click flips between ascending and descending whichever column is clicked; the first
		/// click, from the initial unsorted state, sorts ascending.
		/// </summary>
		private void lvwMapRule_ColumnClick(System.Object eventSender, System.Windows.Forms.ColumnClickEventArgs eventArgs)
		{
			ColumnHeader ColumnHeader = lvwMapRule.Columns[eventArgs.Column];
			
			try
			{
				if (lvwMapRule.Sorting == SortOrder.Ascending)
				{
					lvwMapRule.Sorting = SortOrder.Descending;
				}
				else
				{
					lvwMapRule.Sorting = SortOrder.Ascending;
				}
				lvwMapRule.ListViewItemSorter = new DTW.ListViewSort(eventArgs.Column, lvwMapRule.Sorting == SortOrder.Ascending);
				lvwMapRule.Sort();
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
			}			
		}
        
		//this function transfers parsed array and put into array 
		private void refreshStrucLvw()
		{
			// Clears desMapArray from index 1 up, then replaces each entry with the opened rule's
			// comma-split column list.
			string[] strArray3 = null;
			int i = 0;
			try
			{
				int j = 0;
				string[] strArray1 = null;

				for (i = 1; i <= Information.UBound((Array) ModLoadSub.desMapArray, 1); i++)
				{
					ModLoadSub.desMapArray[i] = null;
				}
				for (i = 1; i <= allRules.Count; i++)
				{
					//store the column name of rule in to the array
					strArray1 = Strings.Split((string) allRules[i], ",", -1, Microsoft.VisualBasic.CompareMethod.Binary);
					// Copies element by element, so the stored entry is its own array separate
					// from strArray1.
					strArray3 = new string[strArray1.Length];
					for (j = 0; j <= Information.UBound((Array) strArray1, 1); j++)
					{
						strArray3[j] = strArray1[j];
					}
					ModLoadSub.desMapArray[i] = strArray3;

					// Only the pass of the selected tree node clears and fills the grid; entry i
					// belongs to the node at place i - 1 of the whole tree, root first.
					if (i == frmWizard.DefInstance.tvBusinessObject.GetAllRootNode().IndexOf(frmWizard.DefInstance.tvBusinessObject.SelectedNode) + 1)
					{
						frmWizard.DefInstance.fgStructList[0].Rows.Clear();
						//move column name into structure listview; the leading RecordKey is not shown
						frmWizard.DefInstance.fgStructList[0].Rows.Add(Information.UBound((Array) strArray1, 1));
						for (j = 1; j <= Information.UBound((Array) strArray1, 1); j++)
						{
							frmWizard.DefInstance.fgStructList[0].Rows[j-1].Cells[1].Value = strArray1[j];
						}
					}

				}
			}
			catch(Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
			}			
		}
	}
	
}

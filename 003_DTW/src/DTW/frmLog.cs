/*
 * Shows the entries held by modLogMgt.log in a details ListView, and lets the user open, refresh,
 * delete, delete all and undo them from a toolbar or by key. Load builds the twelve columns, calls
 * LogInit and fills the list through ShowLogList. ShowLogList walks the log from its first entry
 * and skips those flagged deleted, and FormClosing ends with LogUnload. Every toolbar click runs
 * through TbrButtons_ButtonClick and small per-button helpers: they change the log, rebuild the
 * whole list, then set buttons by their fixed positions in the toolbar. selectedItemIndex and the
 * selectedItemPos stack carry the row position across rebuilds, so a delete and its undo reselect
 * the same row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DTW
{
    /// <summary>
    /// Form with a shared default instance: DefInstance creates one on first use or after disposal,
    /// and the constructor can also register itself.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Registers this instance as the default only while none exists. That happens when
        /// DefInstance is creating it, or when the entry point's declaring type is frmLog. A
        /// failure of that check goes to ErrorDealing and construction goes on. The form then
        /// becomes an MDI child of MDIMain's default instance.
        /// </summary>
        public frmLog()
        {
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
                        // For the start-up form, the first instance created is the default instance.
                        if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
                        {
                            m_vb6FormDefInstance = this;
                        }
                    }
                    catch (Exception ex)
                    {
                        ClassExtension.ErrorDealing(ex);
                    }
                }
            }
            //This call is required by the Windows Form Designer.

            InitializeComponent();
            this.MdiParent = MDIMain.DefInstance;
        }

        /// <summary>
        /// Stack of row indices, with one pushed by each delete that leaves rows, for Undo to read
        /// and remove. It is a VB Collection, so it is 1-based and its newest entry is at index
        /// Count.
        /// </summary>
        private Collection selectedItemPos = new Collection();
        /// <summary>
        /// Row index to reselect after a rebuild. Load, clicks on the list, Refresh, and the delete
        /// and undo branches set it.
        /// </summary>
        private int selectedItemIndex;
        #region Default Instance

        /// <summary>
        /// Shared form returned by DefInstance.
        /// </summary>
        private static frmLog m_vb6FormDefInstance;
        /// <summary>
        /// True only while the DefInstance getter runs the constructor, so the constructor takes
        /// that new form as the default.
        /// </summary>
        private static bool m_InitializingDefInstance;

        /// <summary>
        /// Returns the default form, building a new one when none exists or the old one is
        /// disposed, for example after it was closed. The setter replaces it without checks.
        /// </summary>
        public static frmLog DefInstance
        {
            get
            {
                if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
                {
                    m_InitializingDefInstance = true;
                    m_vb6FormDefInstance = new frmLog();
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

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolTip ToolTip1;
        public System.Windows.Forms.ImageList ImLog2;
        public System.Windows.Forms.ImageList ImageListLog;
        public System.Windows.Forms.ToolStripButton cmdDetailLog;
        public System.Windows.Forms.ToolStripButton cmdRefresh;
        public System.Windows.Forms.ToolStripButton cmdOK;
        public System.Windows.Forms.ToolStripSeparator _tbrButtons_Button4;
        public System.Windows.Forms.ToolStripButton cmdDel;
        public System.Windows.Forms.ToolStripButton cmdUndo;
        public System.Windows.Forms.ToolStripSeparator _tbrButtons_Button7;
        public System.Windows.Forms.ToolStripButton cmdDelAll;
        public System.Windows.Forms.ToolStrip tbrButtons;
        public System.Windows.Forms.ListView lvwLog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// The order of tbrButtons.Items set here fixes the indices used in the handlers: 0 Detail,
        /// 1 Refresh, 2 OK, 3 separator, 4 Delete, 5 Undo, 6 separator, 7 Delete All. Every
        /// button's Click goes to TbrButtons_ButtonClick, which tells them apart by Name, so
        /// renaming a button takes it out of its branch.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLog));
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ImLog2 = new System.Windows.Forms.ImageList(this.components);
            this.ImageListLog = new System.Windows.Forms.ImageList(this.components);
            this.tbrButtons = new System.Windows.Forms.ToolStrip();
            this.cmdDetailLog = new System.Windows.Forms.ToolStripButton();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdOK = new System.Windows.Forms.ToolStripButton();
            this._tbrButtons_Button4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.cmdUndo = new System.Windows.Forms.ToolStripButton();
            this._tbrButtons_Button7 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdDelAll = new System.Windows.Forms.ToolStripButton();
            this.lvwLog = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbrButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // ImLog2
            //
            this.ImLog2.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImLog2.ImageStream");
            this.ImLog2.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 255);
            for (int n = 0; n <= 6; n++)
            {
                this.ImLog2.Images.SetKeyName(n, "");
            }
            //
            // ImageListLog
            //
            this.ImageListLog.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageListLog.ImageStream");
            this.ImageListLog.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 255);
            for (int n = 0; n <= 5; n++)
            {
                this.ImageListLog.Images.SetKeyName(n, "");
            }
            //
            // tbrButtons
            //
            this.tbrButtons.CanOverflow = false;
            this.tbrButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbrButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbrButtons.ImageList = this.ImageListLog;
            this.tbrButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cmdDetailLog,
                this.cmdRefresh,
                this.cmdOK,
                this._tbrButtons_Button4,
                this.cmdDel,
                this.cmdUndo,
                this._tbrButtons_Button7,
                this.cmdDelAll});
            this.tbrButtons.Location = new System.Drawing.Point(0, 0);
            this.tbrButtons.Name = "tbrButtons";
            this.tbrButtons.Size = new System.Drawing.Size(780, 27);
            this.tbrButtons.TabIndex = 1;
            //
            // cmdDetailLog
            //
            this.cmdDetailLog.AutoSize = false;
            this.cmdDetailLog.ImageIndex = 3;
            this.cmdDetailLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDetailLog.Name = "cmdDetailLog";
            this.cmdDetailLog.Size = new System.Drawing.Size(24, 21);
            this.cmdDetailLog.Tag = "63049";
            this.cmdDetailLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdDetailLog.ToolTipText = "Displays detail log";
            this.cmdDetailLog.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // cmdRefresh
            //
            this.cmdRefresh.AutoSize = false;
            this.cmdRefresh.ImageIndex = 4;
            this.cmdRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(24, 21);
            this.cmdRefresh.Tag = "63050";
            this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdRefresh.ToolTipText = "Refreshs log file list";
            this.cmdRefresh.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // cmdOK
            //
            this.cmdOK.AutoSize = false;
            this.cmdOK.ImageIndex = 1;
            this.cmdOK.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(24, 21);
            this.cmdOK.Tag = "63052";
            this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdOK.ToolTipText = "Return to Main Screen";
            this.cmdOK.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // _tbrButtons_Button4
            //
            this._tbrButtons_Button4.AutoSize = false;
            this._tbrButtons_Button4.Name = "_tbrButtons_Button4";
            this._tbrButtons_Button4.Size = new System.Drawing.Size(24, 21);
            //
            // cmdDel
            //
            this.cmdDel.AutoSize = false;
            this.cmdDel.ImageIndex = 0;
            this.cmdDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(24, 21);
            this.cmdDel.Tag = "Delete One Log";
            this.cmdDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdDel.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // cmdUndo
            //
            this.cmdUndo.AutoSize = false;
            this.cmdUndo.ImageIndex = 2;
            this.cmdUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdUndo.Name = "cmdUndo";
            this.cmdUndo.Size = new System.Drawing.Size(24, 21);
            this.cmdUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdUndo.ToolTipText = "Undo";
            this.cmdUndo.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // _tbrButtons_Button7
            //
            this._tbrButtons_Button7.AutoSize = false;
            this._tbrButtons_Button7.Name = "_tbrButtons_Button7";
            this._tbrButtons_Button7.Size = new System.Drawing.Size(24, 21);
            //
            // cmdDelAll
            //
            this.cmdDelAll.AutoSize = false;
            this.cmdDelAll.ImageIndex = 5;
            this.cmdDelAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDelAll.Name = "cmdDelAll";
            this.cmdDelAll.Size = new System.Drawing.Size(24, 21);
            this.cmdDelAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdDelAll.ToolTipText = "Delete All Logs";
            this.cmdDelAll.Click += new System.EventHandler(this.TbrButtons_ButtonClick);
            //
            // lvwLog
            //
            this.lvwLog.AllowColumnReorder = true;
            this.lvwLog.BackColor = System.Drawing.SystemColors.Window;
            this.lvwLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwLog.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lvwLog.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvwLog.FullRowSelect = true;
            this.lvwLog.GridLines = true;
            this.lvwLog.Location = new System.Drawing.Point(0, 0);
            this.lvwLog.MultiSelect = false;
            this.lvwLog.Name = "lvwLog";
            this.lvwLog.Size = new System.Drawing.Size(776, 321);
            this.lvwLog.SmallImageList = this.ImLog2;
            this.lvwLog.TabIndex = 0;
            this.lvwLog.UseCompatibleStateImageBehavior = false;
            this.lvwLog.View = System.Windows.Forms.View.Details;
            this.lvwLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwLog_ColumnClick);
            this.lvwLog.Click += new System.EventHandler(this.LvwLog_Click);
            this.lvwLog.DoubleClick += new System.EventHandler(this.lvwLog_DoubleClick);
            this.lvwLog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LvwLog_KeyUp);
            //
            // panel1
            //
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.lvwLog);
            this.panel1.Location = new System.Drawing.Point(4, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(776, 321);
            this.panel1.TabIndex = 2;
            //
            // panel2
            //
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.tbrButtons);
            this.panel2.Location = new System.Drawing.Point(0, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(780, 27);
            this.panel2.TabIndex = 1;
            //
            // frmLog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(785, 358);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Location = new System.Drawing.Point(4, 23);
            this.Name = "frmLog";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "30048";
            this.Text = "Log Manager";
            this.Load += new System.EventHandler(this.frmLog_Load);
            this.Shown += new System.EventHandler(this.frmLog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLog_FormClosing);
            this.tbrButtons.ResumeLayout(false);
            this.tbrButtons.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Sizes the form, rebuilds the columns and rows, then sets the starting button states and
        /// sort.
        /// </summary>
        private void frmLog_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                this.Height = 396;
                this.Width = 801;
                lvwLog.Height = 318;
                lvwLog.Width = 760;
                lvwLog.Columns.Clear();
                lvwLog.Items.Clear();
                lvwLog.View = System.Windows.Forms.View.Details;
                // Columns are keyed by name, and ShowLogList inserts sub-items by these keys. The
                // numeric sub-item indices used below follow this order: 6 is Status and 9 is
                // Created2, the failed-add count.
                lvwLog.Columns.Add("LogID", "Log ID", 102);
                lvwLog.Columns.Add("DateTime", "Date/Time", 122);
                lvwLog.Columns.Add("UserCode", "User Code", 100);
                lvwLog.Columns.Add("Company", "Company", 80);
                lvwLog.Columns.Add("Server", "Server", 170);
                lvwLog.Columns.Add("Mode", "Mode", 88);
                lvwLog.Columns.Add("Status", "Status", 71);
                lvwLog.Columns.Add("Total", "Total", 71);
                lvwLog.Columns.Add("Created1", "Created", 85);
                lvwLog.Columns.Add("Created2", "Created", 85);
                lvwLog.Columns.Add("Updated1", "Updated", 85);
                lvwLog.Columns.Add("Updated2", "Updated", 85);
                // A header's ImageIndex picks from the ListView's small image list ImLog2, which
                // holds seven images numbered 0 to 6.
                dynamic _Column_1 = lvwLog.Columns["LogID"];
                _Column_1.ImageIndex = 0;
                dynamic _Column_2 = lvwLog.Columns["DateTime"];
                _Column_2.ImageIndex = 1;
                dynamic _Column_3 = lvwLog.Columns["UserCode"];
                _Column_3.ImageIndex = 2;
                dynamic _Column_4 = lvwLog.Columns["Created1"];
                _Column_4.ImageIndex = 3;
                dynamic _Column_5 = lvwLog.Columns["Updated1"];
                _Column_5.ImageIndex = 3;
                dynamic _Column_6 = lvwLog.Columns["Created2"];
                _Column_6.ImageIndex = 4;
                dynamic _Column_7 = lvwLog.Columns["Updated2"];
                _Column_7.ImageIndex = 4;
                dynamic _Column_8 = lvwLog.Columns["Total"];
                _Column_8.ImageIndex = 5;
                dynamic _Column_9 = lvwLog.Columns["Mode"];
                _Column_9.ImageIndex = 6;
                DTW.modWizard.LoadResStrings(this);

                // LogInit runs before ShowLogList reads modLogMgt.log; ExitNow pairs it with
                // LogUnload on close.
                DTW.modLogMgt.LogInit();
                ShowLogList();
                int i;
                if (lvwLog.Items.Count > 0)
                {
                    for (i = 0; i <= lvwLog.Items.Count - 1; i++)
                    {
                        if (Convert.ToDouble(lvwLog.Items[i].SubItems[9].Text) > 0 & lvwLog.Items[i].SubItems[6].Text != "Failed")
                        {
                            lvwLog.Items[i].SubItems[6].Text = "Failed";
                        }
                    }
                }
                // With no rows, Detail (item 0) and Delete (item 4) are disabled. Undo (item 5)
                // starts disabled either way.
                if (lvwLog.Items.Count < 1)
                {
                    tbrButtons.Items[0].Enabled = false;
                    tbrButtons.Items[4].Enabled = false;
                }
                else
                {
                    lvwLog.Items[0].Selected = true;
                    selectedItemIndex = 0;
                }
                tbrButtons.Items[5].Enabled = false;
                if (lvwLog.Columns.Count > 1)
                {
                    //it is DateTime
                    int nCol = 1;
                    dynamic _Column_10 = lvwLog.Columns[nCol];
                    // Sorting reorders the rows, so the top row is selected again afterwards. With
                    // MultiSelect off, that replaces the earlier selection.
                    lvwLog.Sorting = System.Windows.Forms.SortOrder.Descending;
                    lvwLog.Sort();
                    if (lvwLog.Items.Count > 0)
                    {
                        lvwLog.Items[0].Selected = true;
                    }
                }
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. It clears all rows, rewinds the log to its first entry
        /// and reads entries while listLog returns true, adding one row per entry whose delFlag is
        /// not true. Each row's Name is "key" plus its Log ID. An error goes to ErrorDealing and
        /// leaves the rows added so far.
        /// </summary>
        public void ShowLogList()
        {
            System.Windows.Forms.ListViewItem it = null;
            try
            {
                var i = 0;
                lvwLog.Items.Clear();

                DTW.modLogMgt.log.moveLogToFirst();
                while (DTW.modLogMgt.log.listLog())
                {
                    if (!(DTW.ClassExtension.convertStrToBool(DTW.modLogMgt.log.delFlag)))
                    {
                        // Sub-item 0 is the Log ID. Each insert below lands at its column's index,
                        // which only works while the inserts run in ascending column order:
                        // inserting past the current sub-item count throws. The item joins the list
                        // once complete, as a column sorter compares it on adding.
                        it = new ListViewItem(DTW.modLogMgt.log.logID, "") { Name = "key" + DTW.modLogMgt.log.logID };
                        it.SubItems.Insert(lvwLog.Columns["DateTime"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.dateTime));

                        it.SubItems.Insert(lvwLog.Columns["UserCode"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.userName));
                        it.SubItems.Insert(lvwLog.Columns["Company"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.company));
                        it.SubItems.Insert(lvwLog.Columns["Server"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.server));
                        // SublogModeDescription takes the mode as a string by reference. Whatever
                        // it leaves there is parsed back into CUMMode, with 0 when it is not a
                        // number.
                        string temp = Convert.ToString(modLogMgt.log.CUMMode);
                        it.SubItems.Insert(lvwLog.Columns["Mode"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.SublogModeDescription(ref temp)));
                        modLogMgt.log.CUMMode = DTW.ClassExtension.DTWStringToInt(temp, 0);
                        // Status is str65121 when successful adds and updates cover every record,
                        // e.g. Total 10 with 6 added and 4 updated. Otherwise any failed add or
                        // update, e.g. 1 failed add, shows str65122. The remaining case shows the
                        // Log ID.
                        if (DTW.modLogMgt.log.TotalRecord - DTW.modLogMgt.log.AddSucCnt - DTW.modLogMgt.log.UpdSucCnt == 0)
                        {
                            it.SubItems.Insert(lvwLog.Columns["Status"].Index, new ListViewItem.ListViewSubItem(null, DTW.Properties.Resources.str65121));
                        }
                        else if (DTW.modLogMgt.log.AddFaiCnt > 0 | DTW.modLogMgt.log.UpdFaiCnt > 0)
                        {
                            it.SubItems.Insert(lvwLog.Columns["Status"].Index, new ListViewItem.ListViewSubItem(null, DTW.Properties.Resources.str65122));
                        }
                        else
                        {
                            it.SubItems.Insert(lvwLog.Columns["Status"].Index, new ListViewItem.ListViewSubItem(null, DTW.modLogMgt.log.logID));
                        }

                        it.SubItems.Insert(lvwLog.Columns["Total"].Index, new ListViewItem.ListViewSubItem(null, Convert.ToString(DTW.modLogMgt.log.TotalRecord)));
                        it.SubItems.Insert(lvwLog.Columns["Created1"].Index, new ListViewItem.ListViewSubItem(null, Convert.ToString(DTW.modLogMgt.log.AddSucCnt)));
                        it.SubItems.Insert(lvwLog.Columns["Created2"].Index, new ListViewItem.ListViewSubItem(null, Convert.ToString(DTW.modLogMgt.log.AddFaiCnt)));
                        it.SubItems.Insert(lvwLog.Columns["Updated1"].Index, new ListViewItem.ListViewSubItem(null, Convert.ToString(DTW.modLogMgt.log.UpdSucCnt)));
                        it.SubItems.Insert(lvwLog.Columns["Updated2"].Index, new ListViewItem.ListViewSubItem(null, Convert.ToString(DTW.modLogMgt.log.UpdFaiCnt)));
                        lvwLog.Items.Add(it);
                        i = i + 1;
                    }
                }
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        private void frmLog_Resize(System.Object eventSender, System.EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Closing by any route, including the OK button and Escape, runs ExitNow.
        /// </summary>
        private void frmLog_FormClosing(System.Object eventSender, System.Windows.Forms.FormClosingEventArgs eventArgs)
        {
            ExitNow();
        }

        /// <summary>
        /// Clears the selection state and calls LogUnload, the counterpart of LogInit in Load. A
        /// form built later by DefInstance after disposal starts with a fresh selectedItemPos.
        /// </summary>
        private void ExitNow()
        {
            try
            {
                tbrButtons.Items[6].Enabled = false;
                selectedItemPos = null;
                selectedItemIndex = 0;
                modLogMgt.LogUnload();
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Records the focused row's index as the position later deletes keep. If nothing has
        /// focus, FocusedItem is null and the exception is passed to ErrorDealing.
        /// </summary>
        private void LvwLog_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                selectedItemIndex = lvwLog.FocusedItem.Index;
                lvwLog.Items[selectedItemIndex].Focused = true;
                lvwLog.Items[selectedItemIndex].Selected = true;
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Shortcuts on the list: Return and F2 open the detail dialog (F2 only when a row has
        /// focus), Escape closes the form, and F5 reloads and resets the buttons.
        /// </summary>
        private void LvwLog_KeyUp(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            try
            {
                Keys Keycode = eventArgs.KeyCode;
                switch (Keycode)
                {
                    case System.Windows.Forms.Keys.Return:
                        cmdDetailLog_Click();
                        break;
                    case System.Windows.Forms.Keys.Escape:
                        cmdOK_Click();
                        this.Close();
                        break;
                    case System.Windows.Forms.Keys.F2:
                        if (!((lvwLog.FocusedItem == null)))
                        {
                            cmdDetailLog_Click();
                        }
                        break;
                    case System.Windows.Forms.Keys.F5:
                        cmdRefresh_Click();
                        // Here Undo follows the row count alone, while the toolbar Refresh branch
                        // also checks deletedLog.
                        if (lvwLog.Items.Count > 0)
                        {
                            tbrButtons.Items[0].Enabled = true;
                            tbrButtons.Items[4].Enabled = true;
                            tbrButtons.Items[5].Enabled = true;
                        }
                        else
                        {
                            tbrButtons.Items[0].Enabled = false;
                            tbrButtons.Items[4].Enabled = false;
                            tbrButtons.Items[5].Enabled = false;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Single handler for every toolbar button, chosen by the sender's Name rather than its
        /// position. delLog also calls it with the Delete All button as sender.
        /// </summary>
        private void TbrButtons_ButtonClick(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                System.Windows.Forms.ToolStripItem Button = (System.Windows.Forms.ToolStripItem)eventSender;
                string sKey = Button.Name;
                switch (sKey)
                {
                    case "cmdDetailLog":
                        if (!((lvwLog.FocusedItem == null)))
                        {
                            cmdDetailLog_Click();
                        }

                        break;

                    case "cmdRefresh":
                        cmdRefresh_Click();
                        // Detail and Delete follow whether any rows are shown. Undo follows
                        // whether deletedLog still holds entries, even when the list is empty.
                        if (lvwLog.Items.Count > 0)
                        {
                            tbrButtons.Items[0].Enabled = true;
                            tbrButtons.Items[4].Enabled = true;
                            if (DTW.modLogMgt.log.deletedLog.Count > 0)
                            {
                                tbrButtons.Items[5].Enabled = true;
                            }
                            else
                            {
                                tbrButtons.Items[5].Enabled = false;
                            }
                        }
                        else if (DTW.modLogMgt.log.deletedLog.Count > 0)
                        {
                            tbrButtons.Items[0].Enabled = false;
                            tbrButtons.Items[4].Enabled = false;
                            tbrButtons.Items[5].Enabled = true;
                        }
                        else
                        {
                            tbrButtons.Items[0].Enabled = false;
                            tbrButtons.Items[4].Enabled = false;
                            tbrButtons.Items[5].Enabled = false;
                        }
                        if (lvwLog.Items.Count > 0)
                        {
                            lvwLog.Items[0].Selected = true;
                        }
                        // Resets to 0 to match the row selected just above.
                        selectedItemIndex = 0;
                        break;
                    case "cmdOK":
                        cmdOK_Click();
                        this.Close();
                        break;
                    case "cmdDel":
                        // Deletes the focused row, rebuilds the list and keeps the selection at
                        // the same position. Example: with 5 rows and row 4 selected, 4 rows
                        // remain after the delete; 4 >= 4, so row 3 is selected.
                        if (!((lvwLog.FocusedItem == null)))
                        {
                            cmdDel_click();
                            ShowLogList();
                            disableBTN();
                            if (lvwLog.Items.Count != 0)
                            {
                                // Resolve the problem that the latest log won't be selected.
                                if (selectedItemIndex >= lvwLog.Items.Count)
                                {
                                    selectedItemIndex = selectedItemIndex - 1;
                                }
                                lvwLog.Items[selectedItemIndex].Selected = true;
                                lvwLog.Items[selectedItemIndex].Focused = true;
                                lvwLog.FocusedItem.EnsureVisible();
                                // The position is pushed so Undo can reselect it.
                                selectedItemPos.Add(selectedItemIndex);
                            }
                        }

                        break;
                    // Deletes rows one at a time through the same steps as Delete, with the form
                    // disabled so no user input arrives mid-loop.
                    case "cmdDelAll":
                        this.Enabled = false;
                        // Without a focused row the loop below would stop at once, so row 0 is
                        // focused first.
                        if (lvwLog.FocusedItem == null && lvwLog.Items.Count > 0)
                        {
                            selectedItemIndex = 0;
                            lvwLog.Items[0].Focused = true;
                        }
                        while (!(lvwLog.Items.Count == 0))
                        {
                            if (!((lvwLog.FocusedItem == null)))
                            {
                                int countBefore = lvwLog.Items.Count;
                                cmdDel_click();
                                ShowLogList();
                                disableBTN();
                                // Stops when the list empties, or when a delete left the count
                                // unchanged, which would otherwise repeat forever on the same row.
                                // Each pass pushes one position for Undo to pop.
                                if (lvwLog.Items.Count != 0 && lvwLog.Items.Count < countBefore)
                                {
                                    // Resolve the problem that the latest log won't be selected.
                                    if (selectedItemIndex >= lvwLog.Items.Count)
                                    {
                                        selectedItemIndex = selectedItemIndex - 1;
                                    }
                                    lvwLog.Items[selectedItemIndex].Selected = true;
                                    lvwLog.Items[selectedItemIndex].Focused = true;
                                    lvwLog.FocusedItem.EnsureVisible();
                                    selectedItemPos.Add(selectedItemIndex);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Reached on every exit from the loop above, since each stop uses break.
                        this.Enabled = true;
                        break;
                    // Undoes through the log and rebuilds the list. It then pops the last position
                    // pushed by a delete and reselects that row, or row 0 when the stack is empty.
                    // Undo stays enabled while deletedLog still has entries.
                    case "cmdUndo":
                        //Undo
                        cmdUndo_click();
                        ShowLogList();
                        if (DTW.modLogMgt.log.deletedLog.Count < 1)
                        {
                            tbrButtons.Items[5].Enabled = false;
                            if (lvwLog.Items.Count > 0)
                            {
                                tbrButtons.Items[0].Enabled = true;
                                tbrButtons.Items[4].Enabled = true;
                                // If you removed items from log manager and clicked Undo button, use the original position to keep consistent
                                if (selectedItemPos.Count > 0)
                                {
                                    // Index Count is the newest push. For example, pushes of 3
                                    // then 2 give [1]=3 and [2]=2, so this reads 2.
                                    selectedItemIndex = DTW.ClassExtension.DTWStringToInt(Convert.ToString(selectedItemPos[selectedItemPos.Count]), 0);
                                }
                                else
                                {
                                    selectedItemIndex = 0;
                                }
                                lvwLog.Items[selectedItemIndex].Selected = true;
                                lvwLog.Items[selectedItemIndex].Focused = true;
                                lvwLog.FocusedItem.EnsureVisible();
                                if (selectedItemPos.Count > 0)
                                {
                                    // Remove(Count) drops the same newest entry that was just
                                    // read.
                                    selectedItemPos.Remove(selectedItemPos.Count);
                                }
                            }
                        }
                        else
                        {
                            tbrButtons.Items[0].Enabled = true;
                            tbrButtons.Items[4].Enabled = true;
                            tbrButtons.Items[5].Enabled = true;
                            // If you removed items from log manager and clicked Undo button, use the original position to keep consistent
                            if (selectedItemPos.Count > 0)
                            {
                                selectedItemIndex = DTW.ClassExtension.DTWStringToInt(Convert.ToString(selectedItemPos[selectedItemPos.Count]), 0);
                            }
                            else
                            {
                                selectedItemIndex = 0;
                            }
                            lvwLog.Items[selectedItemIndex].Focused = true;
                            lvwLog.Items[selectedItemIndex].Selected = true;
                            lvwLog.FocusedItem.EnsureVisible();
                            if (selectedItemPos.Count > 0)
                            {
                                selectedItemPos.Remove(selectedItemPos.Count);
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                // On any failure, such as a stored position past the end of the rebuilt list, the
                // last row is selected before the error is reported.
                if (lvwLog.Items.Count > 0)
                {
                    selectedItemIndex = lvwLog.Items.Count - 1;
                    lvwLog.Items[selectedItemIndex].Focused = true;
                    lvwLog.Items[selectedItemIndex].Selected = true;
                    lvwLog.FocusedItem.EnsureVisible();
                }
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Goes through the double-click handler, so both paths share its empty-list check.
        /// </summary>
        private void cmdDetailLog_Click()
        {
            try
            {
                lvwLog_DoubleClick(lvwLog, new System.EventArgs());
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        private void cmdOK_Click()
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// The log is refreshed first, so ShowLogList reads the log after that refresh.
        /// </summary>
        private void cmdRefresh_Click()
        {
            try
            {
                DTW.modLogMgt.log.Refresh();
                ShowLogList();
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Deletes the log whose ID is the focused row's text. The ID is passed by reference, and
        /// whatever Delete leaves in it is written back to the row's text; callers rebuild the list
        /// right after. A null FocusedItem throws and is reported.
        /// </summary>
        private void cmdDel_click()
        {
            try
            {
                string temp = lvwLog.FocusedItem.Text;
                DTW.modLogMgt.log.Delete(ref temp);
                lvwLog.FocusedItem.Text = temp;
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }
        private void cmdUndo_click()
        {
            try
            {
                DTW.modLogMgt.log.Undo();
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Sorts by the clicked column through ListViewSort. The direction flips on every click,
        /// whichever column is clicked, so a newly clicked column can start out descending.
        /// </summary>
        private void lvwLog_ColumnClick(object eventSender, System.Windows.Forms.ColumnClickEventArgs eventArgs)
        {
            dynamic _Column_1 = lvwLog.Columns[eventArgs.Column];
            try
            {
                if (lvwLog.Sorting == System.Windows.Forms.SortOrder.Ascending)
                {
                    lvwLog.Sorting = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    lvwLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
                }


                lvwLog.ListViewItemSorter = new DTW.ListViewSort(eventArgs.Column, lvwLog.Sorting == System.Windows.Forms.SortOrder.Ascending);
                lvwLog.Sort();

            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Shows the detail dialog modally, but only when the list has rows.
        /// </summary>
        private void lvwLog_DoubleClick(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                if (lvwLog.Items.Count > 0)
                {
                    DTW.dlgDetailedLog.DefInstance.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Sets Detail, Delete and Undo after a delete. An empty list disables Detail and Delete,
        /// and enables Undo only if deletedLog holds entries, otherwise leaving Undo as it was. Any
        /// rows enable all three.
        /// </summary>
        private void disableBTN()
        {
            try
            {
                if (lvwLog.Items.Count < 1)
                {
                    tbrButtons.Items[0].Enabled = false;
                    tbrButtons.Items[4].Enabled = false;
                    if (DTW.modLogMgt.log.deletedLog.Count > 0)
                    {
                        tbrButtons.Items[5].Enabled = true;
                    }
                }
                else
                {
                    tbrButtons.Items[0].Enabled = true;
                    tbrButtons.Items[4].Enabled = true;
                    tbrButtons.Items[5].Enabled = true;
                }
            }
            catch (Exception exc)
            {
                DTW.ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Public way to run Delete All: passing toolbar item 7 as sender makes the dispatcher take
        /// the cmdDelAll branch by that item's Name.
        /// </summary>
        public void delLog()
        {
            this.TbrButtons_ButtonClick(tbrButtons.Items[7], new System.EventArgs());
        }

        /// <summary>
        /// Centers the form over the MDI parent set in the constructor when it is first shown.
        /// </summary>
        private void frmLog_Shown(System.Object sender, System.EventArgs e)
        {
            this.CenterToParent();
        }
    }
}

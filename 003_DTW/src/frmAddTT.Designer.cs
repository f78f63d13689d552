using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace DTW {

[DesignerGenerated()]
public partial class frmAddTT : Form
{
    private static frmAddTT m_vb6FormDefInstance;
    private static bool m_InitializingDefInstance;
    public static frmAddTT DefInstance
    {
        get
        {
            if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
            {
                m_InitializingDefInstance = true;
                m_vb6FormDefInstance = new frmAddTT();
                m_InitializingDefInstance = false;
            }
            return m_vb6FormDefInstance;
        }
        set
        {
            m_vb6FormDefInstance = value;
        }
    }

    // Forms overrides dispose to clean up the component list.
    [DebuggerNonUserCode()]
    protected override void Dispose(bool Disposing)
    {
        if (Disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(Disposing);
    }

    private System.ComponentModel.IContainer components;
    public System.Windows.Forms.ToolTip ToolTip1;
    public System.Windows.Forms.TextBox txtFilePath;
    public System.Windows.Forms.Button cmdInputFile;
    public System.Windows.Forms.TextBox txtTTName;
    public System.Windows.Forms.Label frmInputTTFile;
    public System.Windows.Forms.Label Label1;
    public System.Windows.Forms.GroupBox Frame1;
    public System.Windows.Forms.OpenFileDialog cdInputFileOpen;
    public System.Windows.Forms.SaveFileDialog cdInputFileSave;
    public System.Windows.Forms.FontDialog cdInputFileFont;
    public System.Windows.Forms.ColorDialog cdInputFileColor;
    public System.Windows.Forms.PrintDialog cdInputFilePrint;
    public System.Windows.Forms.DataGridView MSFlexGrid1;
    public System.Windows.Forms.ImageList ImageList2;
    public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button1;
    public System.Windows.Forms.ToolStripButton _ToolbarMapRule_Button2;
    public System.Windows.Forms.ToolStrip ToolbarMapRule;
    public System.Windows.Forms.Label lblTT;
    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddTT));
        this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.Frame1 = new System.Windows.Forms.GroupBox();
        this.txtFilePath = new System.Windows.Forms.TextBox();
        this.cmdInputFile = new System.Windows.Forms.Button();
        this.txtTTName = new System.Windows.Forms.TextBox();
        this.frmInputTTFile = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.cdInputFileOpen = new System.Windows.Forms.OpenFileDialog();
        this.cdInputFileSave = new System.Windows.Forms.SaveFileDialog();
        this.cdInputFileFont = new System.Windows.Forms.FontDialog();
        this.cdInputFileColor = new System.Windows.Forms.ColorDialog();
        this.cdInputFilePrint = new System.Windows.Forms.PrintDialog();
        this.MSFlexGrid1 = new System.Windows.Forms.DataGridView();
        this.ImageList2 = new System.Windows.Forms.ImageList(this.components);
        this.ToolbarMapRule = new System.Windows.Forms.ToolStrip();
        this._ToolbarMapRule_Button1 = new System.Windows.Forms.ToolStripButton();
        this._ToolbarMapRule_Button2 = new System.Windows.Forms.ToolStripButton();
        this.lblTT = new System.Windows.Forms.Label();
        this.Frame1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.MSFlexGrid1).BeginInit();
        this.ToolbarMapRule.SuspendLayout();
        this.SuspendLayout();
        // 
        // Frame1
        // 
        this.Frame1.BackColor = System.Drawing.SystemColors.Control;
        this.Frame1.Controls.Add(this.txtFilePath);
        this.Frame1.Controls.Add(this.cmdInputFile);
        this.Frame1.Controls.Add(this.txtTTName);
        this.Frame1.Controls.Add(this.frmInputTTFile);
        this.Frame1.Controls.Add(this.Label1);
        this.Frame1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.Frame1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.Frame1.Location = new System.Drawing.Point(0, 144);
        this.Frame1.Name = "Frame1";
        this.Frame1.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.Frame1.Size = new System.Drawing.Size(449, 95);
        this.Frame1.TabIndex = 2;
        this.Frame1.TabStop = false;
        // 
        // txtFilePath
        // 
        this.txtFilePath.AcceptsReturn = true;
        this.txtFilePath.BackColor = System.Drawing.SystemColors.Window;
        this.txtFilePath.Cursor = System.Windows.Forms.Cursors.IBeam;
        this.txtFilePath.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.txtFilePath.ForeColor = System.Drawing.SystemColors.WindowText;
        this.txtFilePath.Location = new System.Drawing.Point(8, 24);
        this.txtFilePath.MaxLength = 0;
        this.txtFilePath.Name = "txtFilePath";
        this.txtFilePath.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.txtFilePath.Size = new System.Drawing.Size(177, 19);
        this.txtFilePath.TabIndex = 5;
        // 
        // cmdInputFile
        // 
        this.cmdInputFile.BackColor = System.Drawing.SystemColors.Control;
        this.cmdInputFile.Cursor = System.Windows.Forms.Cursors.Default;
        this.cmdInputFile.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.cmdInputFile.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmdInputFile.Location = new System.Drawing.Point(192, 24);
        this.cmdInputFile.Name = "cmdInputFile";
        this.cmdInputFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.cmdInputFile.Size = new System.Drawing.Size(25, 19);
        this.cmdInputFile.TabIndex = 4;
        this.cmdInputFile.Text = "...";
        this.cmdInputFile.UseVisualStyleBackColor = false;
        this.cmdInputFile.Click += new System.EventHandler(this.cmdInputFile_Click);
        // 
        // txtTTName
        // 
        this.txtTTName.AcceptsReturn = true;
        this.txtTTName.BackColor = System.Drawing.SystemColors.Window;
        this.txtTTName.Cursor = System.Windows.Forms.Cursors.IBeam;
        this.txtTTName.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.txtTTName.ForeColor = System.Drawing.SystemColors.WindowText;
        this.txtTTName.Location = new System.Drawing.Point(8, 64);
        this.txtTTName.MaxLength = 0;
        this.txtTTName.Name = "txtTTName";
        this.txtTTName.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.txtTTName.Size = new System.Drawing.Size(201, 19);
        this.txtTTName.TabIndex = 3;
        // 
        // frmInputTTFile
        // 
        this.frmInputTTFile.BackColor = System.Drawing.SystemColors.Control;
        this.frmInputTTFile.Cursor = System.Windows.Forms.Cursors.Default;
        this.frmInputTTFile.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.frmInputTTFile.ForeColor = System.Drawing.SystemColors.ControlText;
        this.frmInputTTFile.Location = new System.Drawing.Point(8, 8);
        this.frmInputTTFile.Name = "frmInputTTFile";
        this.frmInputTTFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.frmInputTTFile.Size = new System.Drawing.Size(81, 17);
        this.frmInputTTFile.TabIndex = 7;
        this.frmInputTTFile.Text = "File Name";
        // 
        // Label1
        // 
        this.Label1.BackColor = System.Drawing.SystemColors.Control;
        this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
        this.Label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.Label1.Location = new System.Drawing.Point(8, 48);
        this.Label1.Name = "Label1";
        this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.Label1.Size = new System.Drawing.Size(161, 17);
        this.Label1.TabIndex = 6;
        this.Label1.Text = "Conversion Rule Name";
        // 
        // MSFlexGrid1
        // 
        this.MSFlexGrid1.Location = new System.Drawing.Point(0, 240);
        this.MSFlexGrid1.Name = "MSFlexGrid1";
        this.MSFlexGrid1.Size = new System.Drawing.Size(449, 137);
        this.MSFlexGrid1.TabIndex = 0;
        // 
        // ImageList2
        // 
        this.ImageList2.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList2.ImageStream");
        this.ImageList2.TransparentColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(255), Conversions.ToInteger(0), Conversions.ToInteger(255));
        this.ImageList2.Images.SetKeyName(0, "");
        this.ImageList2.Images.SetKeyName(1, "");
        this.ImageList2.Images.SetKeyName(2, "");
        this.ImageList2.Images.SetKeyName(3, "");
        this.ImageList2.Images.SetKeyName(4, "");
        this.ImageList2.Images.SetKeyName(5, "");
        // 
        // ToolbarMapRule
        // 
        this.ToolbarMapRule.ImageList = this.ImageList2;
        this.ToolbarMapRule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ToolbarMapRule_Button1,
            this._ToolbarMapRule_Button2});
        this.ToolbarMapRule.Location = new System.Drawing.Point(0, 0);
        this.ToolbarMapRule.Name = "ToolbarMapRule";
        this.ToolbarMapRule.Size = new System.Drawing.Size(449, 25);
        this.ToolbarMapRule.TabIndex = 1;
        // 
        // _ToolbarMapRule_Button1
        // 
        this._ToolbarMapRule_Button1.AutoSize = false;
        this._ToolbarMapRule_Button1.ImageIndex = 1;
        this._ToolbarMapRule_Button1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this._ToolbarMapRule_Button1.Name = "_ToolbarMapRule_Button1";
        this._ToolbarMapRule_Button1.Size = new System.Drawing.Size(24, 21);
        this._ToolbarMapRule_Button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this._ToolbarMapRule_Button1.ToolTipText = "Save";
        this._ToolbarMapRule_Button1.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
        // 
        // _ToolbarMapRule_Button2
        // 
        this._ToolbarMapRule_Button2.AutoSize = false;
        this._ToolbarMapRule_Button2.ImageIndex = 4;
        this._ToolbarMapRule_Button2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this._ToolbarMapRule_Button2.Name = "_ToolbarMapRule_Button2";
        this._ToolbarMapRule_Button2.Size = new System.Drawing.Size(24, 21);
        this._ToolbarMapRule_Button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this._ToolbarMapRule_Button2.ToolTipText = "Close";
        this._ToolbarMapRule_Button2.Click += new System.EventHandler(this.ToolbarMapRule_ButtonClick);
        // 
        // lblTT
        // 
        this.lblTT.BackColor = System.Drawing.SystemColors.Control;
        this.lblTT.Cursor = System.Windows.Forms.Cursors.Default;
        this.lblTT.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.lblTT.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblTT.Location = new System.Drawing.Point(8, 24);
        this.lblTT.Name = "lblTT";
        this.lblTT.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.lblTT.Size = new System.Drawing.Size(425, 121);
        this.lblTT.TabIndex = 8;
        this.lblTT.Text = resources.GetString("lblTT.Text");
        // 
        // frmAddTT
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(449, 379);
        this.Controls.Add(this.Frame1);
        this.Controls.Add(this.MSFlexGrid1);
        this.Controls.Add(this.ToolbarMapRule);
        this.Controls.Add(this.lblTT);
        this.Cursor = System.Windows.Forms.Cursors.Default;
        this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Location = new System.Drawing.Point(3, 22);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmAddTT";
        this.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
        this.Text = "Conversion Values Definitions";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAddTT_FormClosed);
        this.Load += new System.EventHandler(this.frmAddTT_Load);
        this.Frame1.ResumeLayout(false);
        this.Frame1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.MSFlexGrid1).EndInit();
        this.ToolbarMapRule.ResumeLayout(false);
        this.ToolbarMapRule.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}

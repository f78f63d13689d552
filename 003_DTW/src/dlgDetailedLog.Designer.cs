using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace DTW {
 
[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
public partial class dlgDetailedLog : System.Windows.Forms.Form
{

    //Form overrides dispose to clean up the component list.
    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool Disposing)
    {
        if (Disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }
        base.Dispose(Disposing);
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;
    public System.Windows.Forms.ToolTip ToolTip1;
    public System.Windows.Forms.ImageList imgList;
    public System.Windows.Forms.PictureBox _picSummary_3;
    public System.Windows.Forms.PictureBox _picSummary_2;
    public System.Windows.Forms.PictureBox _picSummary_1;
    public System.Windows.Forms.PictureBox _picSummary_0;
    public System.Windows.Forms.Label lblUpdateFail;
    public System.Windows.Forms.Label lblCreateFail;
    public System.Windows.Forms.Label lblCreateSuccess;
    public System.Windows.Forms.Label lblUpdateSuccess;
    public System.Windows.Forms.GroupBox fraSummary;
    public System.Windows.Forms.GroupBox fraDescription;
    public System.Windows.Forms.ImageList ImgListIcons;
    public Microsoft.VisualBasic.Compatibility.VB6.PictureBoxArray picSummary;
    private System.Windows.Forms.Panel panel1;
    public System.Windows.Forms.GroupBox fraTitle;
    public System.Windows.Forms.TextBox txtErrorFile;
    public System.Windows.Forms.TextBox txtDateTime;
    public System.Windows.Forms.TextBox txtUsername;
    public System.Windows.Forms.TextBox txtServer;
    public System.Windows.Forms.TextBox txtCompany;
    public System.Windows.Forms.TextBox txtLog;
    public System.Windows.Forms.TextBox txttime;
    public System.Windows.Forms.Button cmdPrevious;
    public System.Windows.Forms.Button cmdNext;
    public System.Windows.Forms.Label lblErrorFile;
    public System.Windows.Forms.Label lblCompany;
    public System.Windows.Forms.Label lblUserName;
    public System.Windows.Forms.Label lblServer;
    public System.Windows.Forms.Label lblLogFile;
    public System.Windows.Forms.Label lblDateTime;
    public System.Windows.Forms.Button cmdRetry;
    public System.Windows.Forms.Label lblDisplay;
    public System.Windows.Forms.ComboBox cboFilter;
    public System.Windows.Forms.Button cmdClose;
    public System.Windows.Forms.Button cmdErrorFile;
    public System.Windows.Forms.ListView lvwDescription;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ContextMenuStrip contextMenulvw;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDetailedLog));
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.fraSummary = new System.Windows.Forms.GroupBox();
            this._picSummary_3 = new System.Windows.Forms.PictureBox();
            this._picSummary_2 = new System.Windows.Forms.PictureBox();
            this._picSummary_1 = new System.Windows.Forms.PictureBox();
            this._picSummary_0 = new System.Windows.Forms.PictureBox();
            this.lblUpdateFail = new System.Windows.Forms.Label();
            this.lblCreateFail = new System.Windows.Forms.Label();
            this.lblCreateSuccess = new System.Windows.Forms.Label();
            this.lblUpdateSuccess = new System.Windows.Forms.Label();
            this.fraDescription = new System.Windows.Forms.GroupBox();
            this.ImgListIcons = new System.Windows.Forms.ImageList(this.components);
            this.picSummary = new Microsoft.VisualBasic.Compatibility.VB6.PictureBoxArray(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblErrorFile = new System.Windows.Forms.Label();
            this.cmdNext = new System.Windows.Forms.Button();
            this.cmdPrevious = new System.Windows.Forms.Button();
            this.txttime = new System.Windows.Forms.TextBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.txtErrorFile = new System.Windows.Forms.TextBox();
            this.fraTitle = new System.Windows.Forms.GroupBox();
            this.cmdErrorFile = new System.Windows.Forms.Button();
            this.cboFilter = new System.Windows.Forms.ComboBox();
            this.cmdRetry = new System.Windows.Forms.Button();
            this.lvwDescription = new System.Windows.Forms.ListView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenulvw = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fraSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_0)).BeginInit();
            this.fraDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSummary)).BeginInit();
            this.panel1.SuspendLayout();
            this.fraTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenulvw.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.DimGray;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            // 
            // fraSummary
            // 
            this.fraSummary.BackColor = System.Drawing.SystemColors.Control;
            this.fraSummary.Controls.Add(this._picSummary_3);
            this.fraSummary.Controls.Add(this._picSummary_2);
            this.fraSummary.Controls.Add(this._picSummary_1);
            this.fraSummary.Controls.Add(this._picSummary_0);
            this.fraSummary.Controls.Add(this.lblUpdateFail);
            this.fraSummary.Controls.Add(this.lblCreateFail);
            this.fraSummary.Controls.Add(this.lblCreateSuccess);
            this.fraSummary.Controls.Add(this.lblUpdateSuccess);
            this.fraSummary.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fraSummary.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fraSummary.Location = new System.Drawing.Point(521, 12);
            this.fraSummary.Name = "fraSummary";
            this.fraSummary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fraSummary.Size = new System.Drawing.Size(124, 76);
            this.fraSummary.TabIndex = 20;
            this.fraSummary.TabStop = false;
            this.fraSummary.Tag = "30017";
            this.fraSummary.Text = "Loading Summary";
            // 
            // _picSummary_3
            // 
            this._picSummary_3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this._picSummary_3.Cursor = System.Windows.Forms.Cursors.Default;
            this._picSummary_3.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
            | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._picSummary_3.ForeColor = System.Drawing.SystemColors.WindowText;
            this._picSummary_3.Image = ((System.Drawing.Image)(resources.GetObject("_picSummary_3.Image")));
            this.picSummary.SetIndex(this._picSummary_3, ((short)(3)));
            this._picSummary_3.Location = new System.Drawing.Point(2, 59);
            this._picSummary_3.Name = "_picSummary_3";
            this._picSummary_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._picSummary_3.Size = new System.Drawing.Size(15, 15);
            this._picSummary_3.TabIndex = 28;
            this._picSummary_3.TabStop = false;
            // 
            // _picSummary_2
            // 
            this._picSummary_2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this._picSummary_2.Cursor = System.Windows.Forms.Cursors.Default;
            this._picSummary_2.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
            | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._picSummary_2.ForeColor = System.Drawing.SystemColors.WindowText;
            this._picSummary_2.Image = ((System.Drawing.Image)(resources.GetObject("_picSummary_2.Image")));
            this.picSummary.SetIndex(this._picSummary_2, ((short)(2)));
            this._picSummary_2.Location = new System.Drawing.Point(2, 44);
            this._picSummary_2.Name = "_picSummary_2";
            this._picSummary_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._picSummary_2.Size = new System.Drawing.Size(15, 15);
            this._picSummary_2.TabIndex = 27;
            this._picSummary_2.TabStop = false;
            // 
            // _picSummary_1
            // 
            this._picSummary_1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this._picSummary_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._picSummary_1.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
            | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._picSummary_1.ForeColor = System.Drawing.SystemColors.WindowText;
            this._picSummary_1.Image = ((System.Drawing.Image)(resources.GetObject("_picSummary_1.Image")));
            this.picSummary.SetIndex(this._picSummary_1, ((short)(1)));
            this._picSummary_1.Location = new System.Drawing.Point(2, 30);
            this._picSummary_1.Name = "_picSummary_1";
            this._picSummary_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._picSummary_1.Size = new System.Drawing.Size(15, 15);
            this._picSummary_1.TabIndex = 26;
            this._picSummary_1.TabStop = false;
            // 
            // _picSummary_0
            // 
            this._picSummary_0.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this._picSummary_0.Cursor = System.Windows.Forms.Cursors.Default;
            this._picSummary_0.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
            | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._picSummary_0.ForeColor = System.Drawing.SystemColors.WindowText;
            this._picSummary_0.Image = ((System.Drawing.Image)(resources.GetObject("_picSummary_0.Image")));
            this.picSummary.SetIndex(this._picSummary_0, ((short)(0)));
            this._picSummary_0.Location = new System.Drawing.Point(2, 15);
            this._picSummary_0.Name = "_picSummary_0";
            this._picSummary_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._picSummary_0.Size = new System.Drawing.Size(15, 15);
            this._picSummary_0.TabIndex = 25;
            this._picSummary_0.TabStop = false;
            // 
            // lblUpdateFail
            // 
            this.lblUpdateFail.AutoSize = true;
            this.lblUpdateFail.BackColor = System.Drawing.SystemColors.Control;
            this.lblUpdateFail.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUpdateFail.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateFail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUpdateFail.Location = new System.Drawing.Point(23, 59);
            this.lblUpdateFail.Name = "lblUpdateFail";
            this.lblUpdateFail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUpdateFail.Size = new System.Drawing.Size(94, 12);
            this.lblUpdateFail.TabIndex = 24;
            this.lblUpdateFail.Text = "Label2";
            // 
            // lblCreateFail
            // 
            this.lblCreateFail.AutoSize = true;
            this.lblCreateFail.BackColor = System.Drawing.SystemColors.Control;
            this.lblCreateFail.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCreateFail.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreateFail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCreateFail.Location = new System.Drawing.Point(23, 30);
            this.lblCreateFail.Name = "lblCreateFail";
            this.lblCreateFail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCreateFail.Size = new System.Drawing.Size(94, 12);
            this.lblCreateFail.TabIndex = 23;
            this.lblCreateFail.Text = "Label1";
            // 
            // lblCreateSuccess
            // 
            this.lblCreateSuccess.AutoSize = true;
            this.lblCreateSuccess.BackColor = System.Drawing.SystemColors.Control;
            this.lblCreateSuccess.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCreateSuccess.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreateSuccess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCreateSuccess.Location = new System.Drawing.Point(23, 15);
            this.lblCreateSuccess.Name = "lblCreateSuccess";
            this.lblCreateSuccess.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCreateSuccess.Size = new System.Drawing.Size(94, 13);
            this.lblCreateSuccess.TabIndex = 22;
            this.lblCreateSuccess.Text = "Label1";
            // 
            // lblUpdateSuccess
            // 
            this.lblUpdateSuccess.AutoSize = true;
            this.lblUpdateSuccess.BackColor = System.Drawing.SystemColors.Control;
            this.lblUpdateSuccess.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUpdateSuccess.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateSuccess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUpdateSuccess.Location = new System.Drawing.Point(23, 44);
            this.lblUpdateSuccess.Name = "lblUpdateSuccess";
            this.lblUpdateSuccess.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUpdateSuccess.Size = new System.Drawing.Size(94, 13);
            this.lblUpdateSuccess.TabIndex = 21;
            this.lblUpdateSuccess.Text = "Label2";
            // 
            // fraDescription
            // 
            this.fraDescription.BackColor = System.Drawing.SystemColors.Control;
            this.fraDescription.Controls.Add(this.lvwDescription);
            this.fraDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fraDescription.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fraDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fraDescription.Location = new System.Drawing.Point(0, 0);
            this.fraDescription.Name = "fraDescription";
            this.fraDescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fraDescription.Size = new System.Drawing.Size(788, 295);
            this.fraDescription.TabIndex = 10;
            this.fraDescription.TabStop = false;
            this.fraDescription.Tag = "30046";
            this.fraDescription.Text = "Description";
            // 
            // ImgListIcons
            // 
            this.ImgListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListIcons.ImageStream")));
            this.ImgListIcons.TransparentColor = System.Drawing.SystemColors.Control;
            this.ImgListIcons.Images.SetKeyName(0, "");
            this.ImgListIcons.Images.SetKeyName(1, "");
            this.ImgListIcons.Images.SetKeyName(2, "");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fraSummary);
            this.panel1.Controls.Add(this.fraTitle);
            this.panel1.Controls.Add(this.cmdRetry);
            this.panel1.Controls.Add(this.lblDisplay);
            this.panel1.Controls.Add(this.cboFilter);
            this.panel1.Controls.Add(this.cmdClose);
            this.panel1.Controls.Add(this.cmdErrorFile);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 128);
            this.panel1.TabIndex = 32;
            // 
            // lblDisplay
            // 
            this.lblDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.lblDisplay.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDisplay.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDisplay.Location = new System.Drawing.Point(24, 98);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDisplay.Size = new System.Drawing.Size(73, 17);
            this.lblDisplay.TabIndex = 30;
            this.lblDisplay.Text = "Display";
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdClose.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdClose.Location = new System.Drawing.Point(662, 12);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdClose.Size = new System.Drawing.Size(114, 21);
            this.cmdClose.TabIndex = 9;
            this.cmdClose.Tag = "30041";
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lblDateTime
            // 
            this.lblDateTime.BackColor = System.Drawing.SystemColors.Control;
            this.lblDateTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDateTime.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateTime.Location = new System.Drawing.Point(16, 16);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDateTime.Size = new System.Drawing.Size(73, 17);
            this.lblDateTime.TabIndex = 13;
            this.lblDateTime.Tag = "30036";
            this.lblDateTime.Text = "Date-Time";
            // 
            // lblLogFile
            // 
            this.lblLogFile.BackColor = System.Drawing.SystemColors.Control;
            this.lblLogFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLogFile.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLogFile.Location = new System.Drawing.Point(248, 40);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLogFile.Size = new System.Drawing.Size(73, 17);
            this.lblLogFile.TabIndex = 14;
            this.lblLogFile.Tag = "30028";
            this.lblLogFile.Text = "Log";
            // 
            // lblServer
            // 
            this.lblServer.BackColor = System.Drawing.SystemColors.Control;
            this.lblServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblServer.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblServer.Location = new System.Drawing.Point(16, 64);
            this.lblServer.Name = "lblServer";
            this.lblServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblServer.Size = new System.Drawing.Size(73, 17);
            this.lblServer.TabIndex = 15;
            this.lblServer.Tag = "30039";
            this.lblServer.Text = "Server";
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.SystemColors.Control;
            this.lblUserName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUserName.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUserName.Location = new System.Drawing.Point(16, 40);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUserName.Size = new System.Drawing.Size(73, 17);
            this.lblUserName.TabIndex = 16;
            this.lblUserName.Tag = "22001";
            this.lblUserName.Text = "Username";
            // 
            // lblCompany
            // 
            this.lblCompany.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompany.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCompany.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCompany.Location = new System.Drawing.Point(248, 16);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCompany.Size = new System.Drawing.Size(89, 17);
            this.lblCompany.TabIndex = 17;
            this.lblCompany.Tag = "30037";
            this.lblCompany.Text = "Company";
            // 
            // lblErrorFile
            // 
            this.lblErrorFile.BackColor = System.Drawing.SystemColors.Control;
            this.lblErrorFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblErrorFile.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblErrorFile.Location = new System.Drawing.Point(248, 64);
            this.lblErrorFile.Name = "lblErrorFile";
            this.lblErrorFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblErrorFile.Size = new System.Drawing.Size(57, 17);
            this.lblErrorFile.TabIndex = 18;
            this.lblErrorFile.Tag = "30040";
            this.lblErrorFile.Text = "Error File";
            // 
            // cmdNext
            // 
            this.cmdNext.BackColor = System.Drawing.SystemColors.Control;
            this.cmdNext.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdNext.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdNext.Image = ((System.Drawing.Image)(resources.GetObject("cmdNext.Image")));
            this.cmdNext.Location = new System.Drawing.Point(456, 50);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdNext.Size = new System.Drawing.Size(29, 27);
            this.cmdNext.TabIndex = 7;
            this.cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNext.UseVisualStyleBackColor = false;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.cmdPrevious.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdPrevious.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPrevious.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdPrevious.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.Image")));
            this.cmdPrevious.Location = new System.Drawing.Point(456, 24);
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdPrevious.Size = new System.Drawing.Size(29, 27);
            this.cmdPrevious.TabIndex = 6;
            this.cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdPrevious.UseVisualStyleBackColor = false;
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // txttime
            // 
            this.txttime.AcceptsReturn = true;
            this.txttime.BackColor = System.Drawing.SystemColors.Window;
            this.txttime.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txttime.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txttime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txttime.Location = new System.Drawing.Point(320, 16);
            this.txttime.MaxLength = 0;
            this.txttime.Name = "txttime";
            this.txttime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txttime.Size = new System.Drawing.Size(129, 20);
            this.txttime.TabIndex = 12;
            // 
            // txtLog
            // 
            this.txtLog.AcceptsReturn = true;
            this.txtLog.BackColor = System.Drawing.SystemColors.Window;
            this.txtLog.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLog.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtLog.Location = new System.Drawing.Point(320, 40);
            this.txtLog.MaxLength = 0;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLog.Size = new System.Drawing.Size(129, 20);
            this.txtLog.TabIndex = 3;
            // 
            // txtCompany
            // 
            this.txtCompany.AcceptsReturn = true;
            this.txtCompany.BackColor = System.Drawing.SystemColors.Window;
            this.txtCompany.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCompany.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompany.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCompany.Location = new System.Drawing.Point(320, 16);
            this.txtCompany.MaxLength = 0;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCompany.Size = new System.Drawing.Size(129, 20);
            this.txtCompany.TabIndex = 1;
            // 
            // txtServer
            // 
            this.txtServer.AcceptsReturn = true;
            this.txtServer.BackColor = System.Drawing.SystemColors.Window;
            this.txtServer.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtServer.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServer.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtServer.Location = new System.Drawing.Point(96, 64);
            this.txtServer.MaxLength = 0;
            this.txtServer.Name = "txtServer";
            this.txtServer.ReadOnly = true;
            this.txtServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtServer.Size = new System.Drawing.Size(129, 20);
            this.txtServer.TabIndex = 4;
            // 
            // txtUsername
            // 
            this.txtUsername.AcceptsReturn = true;
            this.txtUsername.BackColor = System.Drawing.SystemColors.Window;
            this.txtUsername.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUsername.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsername.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUsername.Location = new System.Drawing.Point(96, 40);
            this.txtUsername.MaxLength = 0;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.ReadOnly = true;
            this.txtUsername.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUsername.Size = new System.Drawing.Size(129, 20);
            this.txtUsername.TabIndex = 2;
            // 
            // txtDateTime
            // 
            this.txtDateTime.AcceptsReturn = true;
            this.txtDateTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtDateTime.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDateTime.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDateTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDateTime.Location = new System.Drawing.Point(96, 16);
            this.txtDateTime.MaxLength = 0;
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            this.txtDateTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDateTime.Size = new System.Drawing.Size(129, 20);
            this.txtDateTime.TabIndex = 0;
            // 
            // txtErrorFile
            // 
            this.txtErrorFile.AcceptsReturn = true;
            this.txtErrorFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtErrorFile.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtErrorFile.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrorFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtErrorFile.Location = new System.Drawing.Point(320, 64);
            this.txtErrorFile.MaxLength = 0;
            this.txtErrorFile.Name = "txtErrorFile";
            this.txtErrorFile.ReadOnly = true;
            this.txtErrorFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtErrorFile.Size = new System.Drawing.Size(129, 20);
            this.txtErrorFile.TabIndex = 5;
            // 
            // fraTitle
            // 
            this.fraTitle.BackColor = System.Drawing.SystemColors.Control;
            this.fraTitle.Controls.Add(this.txtErrorFile);
            this.fraTitle.Controls.Add(this.txtDateTime);
            this.fraTitle.Controls.Add(this.txtUsername);
            this.fraTitle.Controls.Add(this.txtServer);
            this.fraTitle.Controls.Add(this.txtCompany);
            this.fraTitle.Controls.Add(this.txtLog);
            this.fraTitle.Controls.Add(this.txttime);
            this.fraTitle.Controls.Add(this.cmdPrevious);
            this.fraTitle.Controls.Add(this.cmdNext);
            this.fraTitle.Controls.Add(this.lblErrorFile);
            this.fraTitle.Controls.Add(this.lblCompany);
            this.fraTitle.Controls.Add(this.lblUserName);
            this.fraTitle.Controls.Add(this.lblServer);
            this.fraTitle.Controls.Add(this.lblLogFile);
            this.fraTitle.Controls.Add(this.lblDateTime);
            this.fraTitle.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fraTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fraTitle.Location = new System.Drawing.Point(6, 1);
            this.fraTitle.Name = "fraTitle";
            this.fraTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fraTitle.Size = new System.Drawing.Size(497, 97);
            this.fraTitle.TabIndex = 11;
            this.fraTitle.TabStop = false;
            // 
            // cmdErrorFile
            // 
            this.cmdErrorFile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdErrorFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdErrorFile.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdErrorFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdErrorFile.Location = new System.Drawing.Point(662, 44);
            this.cmdErrorFile.Name = "cmdErrorFile";
            this.cmdErrorFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdErrorFile.Size = new System.Drawing.Size(114, 21);
            this.cmdErrorFile.TabIndex = 19;
            this.cmdErrorFile.Tag = "30100";
            this.cmdErrorFile.Text = "&Error File";
            this.cmdErrorFile.UseVisualStyleBackColor = false;
            this.cmdErrorFile.Click += new System.EventHandler(this.cmdErrorFile_Click);
            // 
            // cboFilter
            // 
            this.cboFilter.BackColor = System.Drawing.SystemColors.Window;
            this.cboFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilter.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFilter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboFilter.Location = new System.Drawing.Point(104, 98);
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboFilter.Size = new System.Drawing.Size(129, 22);
            this.cboFilter.TabIndex = 29;
            this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
            // 
            // cmdRetry
            // 
            this.cmdRetry.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRetry.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdRetry.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRetry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRetry.Location = new System.Drawing.Point(662, 71);
            this.cmdRetry.Name = "cmdRetry";
            this.cmdRetry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdRetry.Size = new System.Drawing.Size(114, 21);
            this.cmdRetry.TabIndex = 31;
            this.cmdRetry.Text = "Re-Import Errors";
            this.cmdRetry.UseVisualStyleBackColor = false;
            this.cmdRetry.Click += new System.EventHandler(this.cmdRetry_Click);
            // 
            // lvwDescription
            // 
            this.lvwDescription.AllowColumnReorder = true;
            this.lvwDescription.BackColor = System.Drawing.SystemColors.Window;
            this.lvwDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDescription.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvwDescription.FullRowSelect = true;
            this.lvwDescription.GridLines = true;
            this.lvwDescription.Location = new System.Drawing.Point(3, 16);
            this.lvwDescription.Name = "lvwDescription";
            this.lvwDescription.Size = new System.Drawing.Size(782, 276);
            this.lvwDescription.TabIndex = 8;
            this.lvwDescription.UseCompatibleStateImageBehavior = false;
            this.lvwDescription.View = System.Windows.Forms.View.Details;
            this.lvwDescription.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwDescription_ColumnClick);
            this.lvwDescription.DoubleClick += new System.EventHandler(this.lvwDescription_DoubleClick);
            this.lvwDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwDescription_KeyUp);
            this.lvwDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwDescription_MouseClick);
            this.lvwDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvwDescription_MouseDown);
            this.lvwDescription.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwDescription_MouseMove);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 128);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.fraDescription);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(788, 295);
            this.splitContainer1.SplitterDistance = 645;
            this.splitContainer1.TabIndex = 33;
            // 
            // contextMenulvw
            // 
            this.contextMenulvw.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenulvw.Name = "contextMenulvw";
            this.contextMenulvw.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // dlgDetailedLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(788, 423);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(185, 251);
            this.Name = "dlgDetailedLog";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "30092";
            this.Text = "Dialog Caption";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgDetailedLog_FormClosed);
            this.Load += new System.EventHandler(this.dlgDetailedLog_Load);
            this.fraSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSummary_0)).EndInit();
            this.fraDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSummary)).EndInit();
            this.panel1.ResumeLayout(false);
            this.fraTitle.ResumeLayout(false);
            this.fraTitle.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenulvw.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #region "Upgrade Support "
    private static dlgDetailedLog m_vb6FormDefInstance;
    private static bool m_InitializingDefInstance;
    public static dlgDetailedLog DefInstance
    {
        get
        {
            if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
            {
                m_InitializingDefInstance = true;
                m_vb6FormDefInstance = new dlgDetailedLog();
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
}
}

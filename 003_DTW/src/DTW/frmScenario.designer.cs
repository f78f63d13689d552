using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace DTW
{
	[DesignerGenerated()]
	public partial class frmScenario : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
		public System.Windows.Forms.Button cmdTool;
		public System.Windows.Forms.Button Command1;
		public System.Windows.Forms.OpenFileDialog cdOpen;
		public System.Windows.Forms.SaveFileDialog cdSave;
		public System.Windows.Forms.FontDialog cdFont;
		public System.Windows.Forms.ColorDialog cdColor;
		public System.Windows.Forms.PrintDialog cdPrint;
		public System.Windows.Forms.ComboBox cboObjectName1;
		public System.Windows.Forms.TextBox inputFile;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label Label1;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(components);
			this.cmdTool = new System.Windows.Forms.Button();
			this.Command1 = new System.Windows.Forms.Button();
			this.cdOpen = new System.Windows.Forms.OpenFileDialog();
			this.cdSave = new System.Windows.Forms.SaveFileDialog();
			this.cdFont = new System.Windows.Forms.FontDialog();
			this.cdColor = new System.Windows.Forms.ColorDialog();
			this.cdPrint = new System.Windows.Forms.PrintDialog();
			this.cboObjectName1 = new System.Windows.Forms.ComboBox();
			this.inputFile = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.cmdTool.BackColor = System.Drawing.SystemColors.Control;
			this.cmdTool.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdTool.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.cmdTool.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTool.Location = new System.Drawing.Point(264, 16);
			this.cmdTool.Name = "cmdTool";
			this.cmdTool.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdTool.Size = new System.Drawing.Size(89, 25);
			this.cmdTool.TabIndex = 5;
			this.cmdTool.Text = "OK";
			this.cmdTool.UseVisualStyleBackColor = false;
			this.cmdTool.Click += new System.EventHandler(this.cmdTool_Click);
			this.Command1.BackColor = System.Drawing.SystemColors.Control;
			this.Command1.Cursor = System.Windows.Forms.Cursors.Default;
			this.Command1.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.Command1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Command1.Location = new System.Drawing.Point(328, 48);
			this.Command1.Name = "Command1";
			this.Command1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Command1.Size = new System.Drawing.Size(25, 25);
			this.Command1.TabIndex = 4;
			this.Command1.Text = "....";
			this.Command1.UseVisualStyleBackColor = false;
			this.Command1.Click += new System.EventHandler(this.Command1_Click);
			this.cboObjectName1.BackColor = System.Drawing.SystemColors.Window;
			this.cboObjectName1.Cursor = System.Windows.Forms.Cursors.Default;
			this.cboObjectName1.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.cboObjectName1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboObjectName1.Location = new System.Drawing.Point(80, 16);
			this.cboObjectName1.Name = "cboObjectName1";
			this.cboObjectName1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboObjectName1.Size = new System.Drawing.Size(169, 22);
			this.cboObjectName1.Sorted = true;
			this.cboObjectName1.TabIndex = 1;
			this.inputFile.AcceptsReturn = true;
			this.inputFile.BackColor = System.Drawing.SystemColors.Window;
			this.inputFile.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.inputFile.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.inputFile.ForeColor = System.Drawing.SystemColors.WindowText;
			this.inputFile.Location = new System.Drawing.Point(80, 48);
			this.inputFile.MaxLength = 0;
			this.inputFile.Name = "inputFile";
			this.inputFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.inputFile.Size = new System.Drawing.Size(241, 21);
			this.inputFile.TabIndex = 0;
			this.Label2.BackColor = System.Drawing.SystemColors.Control;
			this.Label2.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label2.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.Label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label2.Location = new System.Drawing.Point(0, 16);
			this.Label2.Name = "Label2";
			this.Label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label2.Size = new System.Drawing.Size(57, 17);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "Object List";
			this.Label1.BackColor = System.Drawing.SystemColors.Control;
			this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label1.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Location = new System.Drawing.Point(8, 48);
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label1.Size = new System.Drawing.Size(65, 17);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Imput File";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 14f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(376, 86);
			this.Controls.Add(this.cmdTool);
			this.Controls.Add(this.Command1);
			this.Controls.Add(this.cboObjectName1);
			this.Controls.Add(this.inputFile);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
			this.Location = new System.Drawing.Point(236, 252);
			this.Name = "frmScenario";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Scenario Wizard";
			this.Load += new System.EventHandler(this.frmScenario_Load);
			this.ResumeLayout(false);
		}
	}
}

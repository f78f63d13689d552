/*
 * Lets the user pick a two-column conversion-values file, preview it in a grid and save it as a
 * named transfer table through clsADO. On success, the name and path go to frmExpression's default
 * instance. Clicking "..." fills the path box, enlarges the form and loads the grid. Both toolbar
 * buttons share one handler that branches on the button's ToolTipText.
 */
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility.VB6;
using System;
using System.Windows.Forms;
namespace DTW {

partial class frmAddTT
{

    #region Windows Form Designer generated code

    public frmAddTT()
	{
        // A new form becomes the shared default instance only if none exists yet. That happens
        // either while the DefInstance getter is building it, or when this type declares the
        // assembly's entry point.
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

	#endregion

	private void cmdInputFile_Click(System.Object eventSender, System.EventArgs eventArgs)
	{
		try
		{
            string cFile = string.Empty;
			// If the dialog is not confirmed, cFile stays empty. The path box is then cleared and
			// inputMapFile does nothing, but the grid is still shown and the form enlarged.
			if (ModMain.loadTextControl(cdInputFileOpen, " ", "xmlORtxt", false))
			{
				cFile = cdInputFileOpen.FileName;
			}
			txtFilePath.Text = cFile;
			MSFlexGrid1.Visible = true;
			this.Height = (int) Support.TwipsToPixelsY(6060);
			inputMapFile(cFile);
		}
		catch (Exception exc)
		{
            ClassExtension.ErrorDealing(exc);
		}
	}
	private void inputMapFile(string fileName)
	{
		try
		{
			string[][] arrayDatos = null;
			short i = 0;

			if (!(string.IsNullOrEmpty(fileName)))
			{
				arrayDatos = ModLoadSub.ImportConversionValueDelimitedFile(false, Strings.Trim(fileName), ",");
                // The check starts at row 1, so row 0's width is not checked, yet inputGrid takes
                // the column count from row 0. An upper bound of 1 means exactly two fields, at
                // indices 0 and 1.
                for (i = 1; i <= Information.UBound(arrayDatos, 1); i++)
				{
					if (Information.UBound(arrayDatos[i], 1) != 1)
					{
                        ClassExtension.ErrorDealing("Error while converting; check that the current file contains 2 columns only.");
						return;
					}
				}
				inputGrid(arrayDatos);
			}
		}
		catch (Exception exc)
		{
            ClassExtension.ErrorDealing(exc);
		}
	}
	private void inputGrid(string[][] inputLine)
	{
		int iCol = 0;
		int iRow = 0;
		int JMAX = 0;
		try
		{
			int MaxCol = 0;
			MaxCol = Information.UBound(inputLine[0], 1);
			JMAX = Information.UBound(inputLine, 1);
			this.MSFlexGrid1.Rows.Clear();
			MSFlexGrid1.Columns.Clear();
			// Column 0 is an unnamed row-number column, so data field j lands in cell j+1. For a
			// three-line file, JMAX is 2: rows 0 to 2 are numbered, and their fields fill Code and
			// Member.
			MSFlexGrid1.Columns.Add(string.Empty, string.Empty);
			MSFlexGrid1.Rows.Add(JMAX + 1);
			for (iRow = 0; iRow <= JMAX; iRow++)
			{
				MSFlexGrid1.Rows[iRow].Cells[0].Value = iRow;
			}
			for (iCol = 1; iCol <= MaxCol + 1; iCol++)
			{
				if (iCol == 1)
				{
					MSFlexGrid1.Columns.Add("Code", "Code");
				}
				else if (iCol == 2)
				{
					MSFlexGrid1.Columns.Add("Member", "Member");
				}
			}
			for (iRow = 0; iRow <= JMAX; iRow++)
			{
				for (iCol = 0; iCol <= MaxCol; iCol++)
				{
					MSFlexGrid1.Rows[iRow].Cells[iCol + 1].Value = inputLine[iRow][iCol];
				}
			}
			MSFlexGrid1.Columns[0].Width = 30;
			ClassExtension.ChangeGridColumnDefaultStyle(MSFlexGrid1, true);
		}
		catch (Exception exc)
		{
            ClassExtension.ErrorDealing(exc);
		}
	}
	private void frmAddTT_Load(System.Object eventSender, System.EventArgs eventArgs)
	{
		this.Width = 455;
		this.Height = 407;
		ClassExtension.SetCenter(this);
		ClassExtension.SetDefault(MSFlexGrid1);
		ClassExtension.ResetImage(_ToolbarMapRule_Button1, ImageList2);
		ClassExtension.ResetImage(_ToolbarMapRule_Button2, ImageList2);
	}
	private void frmAddTT_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
	{
		frmExpression.DefInstance.Enabled = true;
	}
	private void ToolbarMapRule_ButtonClick(System.Object eventSender, System.EventArgs eventArgs)
	{
        var item = (ToolStripItem)eventSender;
		var dbApp = new clsADO();
		// The switch keys on ToolTipText, so the tooltips must stay exactly "Save" and "Close".
		string key = item.ToolTipText;
		switch (key)
		{
			case "Save":
				dbApp.init();
				dbApp.ConnectTT();
				if (string.IsNullOrEmpty(Strings.Trim(txtTTName.Text)))
				{
                    ClassExtension.ErrorDealing("Please input the name of the Transfer Table.");
					return;
				}
				
				if (string.IsNullOrEmpty(Strings.Trim(txtFilePath.Text)))
				{
                    ClassExtension.ErrorDealing("Please input the path and name of the file.");
					return;
				}
                string temp = txtFilePath.Text;
				// addTT receives the path by reference. cmdAddTT gets the path as typed, and any
				// changed value is written back to the box afterwards, whether or not addTT
				// succeeded.
				if (dbApp.addTT(txtTTName.Text, ref temp))
				{
					dbApp.CloseTT();
					frmExpression.DefInstance.cmdAddTT(txtTTName.Text, txtFilePath.Text);
					this.Hide();
					frmExpression.DefInstance.Enabled = true;
					frmExpression.DefInstance.Show();
				}
                txtFilePath.Text = temp;
				break;
			case "Close":
				this.Close();
				break;
		}
	}
}
}

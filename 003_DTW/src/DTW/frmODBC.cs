using System;
using System.Windows.Forms;

namespace DTW
{
	public partial class frmODBC : System.Windows.Forms.Form
	{

        
        public frmODBC()
		{
			// While DefInstance is building an instance, that instance becomes the default.
			// Otherwise only the start-up form registers itself.
			if (m_vb6FormDefInstance == null) {
				if (m_InitializingDefInstance) {
					m_vb6FormDefInstance = this;
				} else {
					try {
						//For the start-up form, the first instance created is the default instance.
						if ((System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())) {
							m_vb6FormDefInstance = this;
						}
					} catch (Exception ex) {
                        ex.ErrorDealing();
					}
				}
			}

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Variable to hold results of Wizard Map xml
		public bool loaded;

		void Test()
		{
			int iI = 0;
			int iJ = 0;

			if (!loaded) {

				//Try and load map again, if it hasnt already been loaded
                modODBCExtractor.Load();

				//If map still cant be loaded clear the grid
				if (!loaded) {
					MSFlexGrid1.Rows.Clear();
					MSFlexGrid1.Columns.Clear();
					return;
				}

			}

			string[] @par = null;
			//Attributes returned from QueryFromODBC as an Array
            @par = modODBCExtractor.QueryAttributes( txSQLstmt.Text);

			int iUBound = 0;

			if (par == null) {
				return;
			}
			// UBound is the last index, so iUBound >= 1 means at least two attributes. With one or
			// none, the grid keeps its previous contents.
			iUBound = Microsoft.VisualBasic.Information.UBound(par, 1);
			//There should be at least 2 attributes in each row
			if (iUBound >= 1) {
				MSFlexGrid1.Rows.Clear();
				MSFlexGrid1.Columns.Clear();
			} else {
				return;
			}

			const int MIN_COLWIDTH = 30;
			//Calculate col width
			int iColWidth = 0;
			// Splits the grid width evenly across the columns. For example, 345 / 20 columns = 17,
			// which is raised to the 30 minimum; columns then overflow the grid.
			iColWidth = Convert.ToInt32(MSFlexGrid1.Width)/(iUBound + 1);
			if (iColWidth < MIN_COLWIDTH) {
				iColWidth = MIN_COLWIDTH;
			}

			//Column names = attribute names
			for (iJ = 0; iJ <= iUBound; iJ++) {
                MSFlexGrid1.Columns.Add(@par[iJ], @par[iJ]);
				MSFlexGrid1.set_ColWidth(iJ, iColWidth);
			}

			//Array used to hold results of query
			string[][] var = null;
			//Populate par 2 with query results
            @var = modODBCExtractor.GetQueryResult( txSQLstmt.Text);

			if (var == null) {
				return;
			}
			
            // Check that there is at least one row to display
            if (var.Length > 2)
            {
                // Rows 0 and 1 of the result hold attribute names, so only the rest are data rows.
                // For example, a length of 5 gives 3 grid rows, filled from var[2] to var[4].
                MSFlexGrid1.Rows.Add(var.Length - 2);
            }

			//Start at 2, because attribute names are in first 2 rows
			for (iI = 2; iI <= Microsoft.VisualBasic.Information.UBound(var, 1); iI++) {
				//Add results to each cell
				for (iJ = 0; iJ <= iUBound; iJ++) {
                    MSFlexGrid1.Rows[iI-2].Cells[iJ].Value = var[iI][iJ];
				}

			}
            MSFlexGrid1.ChangeGridColumnDefaultStyle ( true);
            MSFlexGrid1.AllowUserToResizeColumns = true;

		}
		private void Command2_Click()
		{
			this.Hide();
		}
		private void chkSettingMaxLength_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{

			try {
				// Only Unchecked is 0, so Indeterminate shows the length box.
				if (Convert.ToInt32(chkSettingMaxLength.CheckState) == 0) {
					txtMaxLength.Visible = false;
					lblMaxLength.Visible = false;
				} else {
					txtMaxLength.Visible = true;
					lblMaxLength.Visible = true;
				}
			} catch (Exception excep) {
                excep.ErrorDealing();
			}



		}

        
        private void frmODBC_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			int i = 0;
            string[] s = null;

			try {
                HandleHANAUI(chkHANA.Checked);

                _ToolbarMapRule_Button1.ResetImage(ImageList2);
                _ToolbarMapRule_Button2.ResetImage(ImageList2);
				_ToolbarMapRule_Button4.ResetImage(ImageList2);

				ModLoadSub.iODBCFlag = 1;
				//Reset variable for results of Wizard Map xml
				loaded = false;
                //Get list of all DSNs configured on system
                s = (string[])Microsoft.VisualBasic.Compatibility.VB6.Support.CopyArray(ModMain.apiVer.getDSN());
				//Add each to the DSN list box
                cboDSN.Items.Clear();
                for ( i = 0; i <= Microsoft.VisualBasic.Information.UBound(s, 1); i++)
                {
                    if (!string.IsNullOrEmpty(s[i]))
                    {
                        cboDSN.Items.Add(s[i]);
                    }
                }
				MSFlexGrid1.SetDefault();
            } catch (Exception excep) {
                excep.ErrorDealing();
            } finally {
                // The size and centring are applied even when loading the DSN list fails.
                this.Width = 356;
                this.Height = 454;
				this.SetCenter();

			}
		}

        private void frmODBC_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs) {
			// This runs on every close, including the Close button, so the flag, wizard and
			// connection are always reset here.
			ModLoadSub.iODBCFlag = 0;
            frmWizard.DefInstance.Enabled = true;
			//ODBC Closed here without query result.
            modODBCExtractor.CloseODBC();
		}

        private void ToolbarMapRule_ButtonClick(System.Object eventSender, System.EventArgs eventArgs)
		{
			var Button = (ToolStripItem)eventSender;

			string sCaption = Button.ToolTipText;
			string switchexpr = sCaption;
			//Open
			if (switchexpr == "Open") {
                double dMaxLength;
                if (double.TryParse(txtMaxLength.Text, out dMaxLength) && dMaxLength > 10000000)
                {
                    "The maxinum length is less than 10000000".ErrorDealing();
                    return;
                }
                // Hiding ends the modal dialog but leaves it open (its connection stays for the
                // import); its result is cleared first, as Mono closes a hidden dialog that still
                // has one (Cancel, from its previous display). The main window and the wizard are
                // re-enabled (Mono enables the forms a dialog disabled only when it closes) before
                // the selected row gets the delete picture and query box over subitems 2 and 3.
                // The row's Tag and iSelectedNode record that this row now has a query.
                this.DialogResult = DialogResult.None;
                this.Hide();
                MDIMain.DefInstance.Enabled = true;
                frmWizard.DefInstance.Enabled = true;
                frmWizard.DefInstance.picDel[frmWizard.DefInstance.iODBCSelectedIndex].Visible = true;
                frmWizard.DefInstance.picDel[frmWizard.DefInstance.iODBCSelectedIndex].Bounds = frmWizard.DefInstance.tvwSelectFiles.Items[frmWizard.DefInstance.iODBCSelectedIndex].SubItems[2].Bounds;
                frmWizard.DefInstance.txtFile[frmWizard.DefInstance.iODBCSelectedIndex].Visible = true;
                frmWizard.DefInstance.txtFile[frmWizard.DefInstance.iODBCSelectedIndex].Text = txSQLstmt.Text;
                frmWizard.DefInstance.txtFile[frmWizard.DefInstance.iODBCSelectedIndex].Bounds = frmWizard.DefInstance.tvwSelectFiles.Items[frmWizard.DefInstance.iODBCSelectedIndex].SubItems[3].Bounds;
                frmWizard.DefInstance.tvwSelectFiles.Items[frmWizard.DefInstance.iODBCSelectedIndex].Tag = txSQLstmt.Text;
                ModLoadSub.iSelectedNode[frmWizard.DefInstance.iODBCSelectedIndex] = 1;
				//Test
			} else if (switchexpr == "Test") {
				//use query provided in textbox
                double dMaxLength;
                if (double.TryParse(txtMaxLength.Text, out dMaxLength) && dMaxLength > 10000000)
                {
                    "The maximum length cann't larger than 10000000".ErrorDealing();
                    return;
                }

                this.Test();

				// At 96 DPI a pixel is 15 twips, so 6795 twips gives 453 pixels. The height scales
				// with the screen DPI.
				this.Height = (int) Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(6795);

				
				
			//Close
			} else if (switchexpr == "Close") {
				Close();
			}
		}
        private void chkHANA_CheckedChanged(object sender, EventArgs e)
        {
            HandleHANAUI(chkHANA.Checked);
        }
        /// <summary>
        /// Switching the connection type clears loaded, so the next Test calls Load again.
        /// </summary>
        private void HandleHANAUI(bool bHANA)
        {
            //SSL for HANA only
            chkSSL.Visible = bHANA;
            //Server for HANA only
            LabelHANAServer.Visible = bHANA;
            txHANAServer.Visible = bHANA;
            //DSN for everything except HANA
            LabelDSN.Visible = !bHANA;
            cboDSN.Visible = !bHANA;
            //Database for HANA only
            labelDB.Visible = bHANA;
            txDB.Visible = bHANA;
            //Reset loaded flag for new connection
            loaded = false;
        }
    }
}

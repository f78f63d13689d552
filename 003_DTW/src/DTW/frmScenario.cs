using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using Microsoft.VisualBasic.FileIO;

namespace DTW
{
	public partial class frmScenario : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only 0, 1 and 2 are handled by cmdTool_Click; any other value reports "method not set".
		/// </summary>
		public int method; // 0=prepare export 1=export_schema 2=export_per_key
		private static frmScenario m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;
		public static frmScenario DefInstance
		{
			get
			{
				// A disposed default instance is replaced, so a closed form is never returned.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					// The flag tells the constructor that this new form is the default instance
					// being built.
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new frmScenario();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}

		public frmScenario()
		{
			// Only the first form created becomes the default, either through DefInstance or
			// because this form type declares the entry point.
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
					catch (System.Exception ex)
					{
						DTW.ClassExtension.ErrorDealing(ex);
					}
				}
			}

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		private void cmdTool_Click(Object eventSender, System.EventArgs eventArgs)
		{
			if (cboObjectName1.SelectedIndex == - 1)
			{
				DTW.ClassExtension.ErrorDealing("Please select object");
				return;
			}
			// The file name is required only while the input box is visible.
			if (Strings.Trim(inputFile.Text) == "" & this.inputFile.Visible)
			{
				DTW.ClassExtension.ErrorDealing("Please select the input file");
				return;
			}
			switch(method)
			{
				case 0:
					// When both flags match, setCurrBO2 first runs under xet_AllNodes; the export
					// type left in place is always xet_ExportImportMode.
					if (ModMain.iWizardFlag == 0 & ModMain.iTemplateFlag == 1)
					{ //  not for row exports
						ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_AllNodes;
						ModMain.cs.setCurrBO2(cboObjectName1.Text);
					}
					// To be GetBusinessObjectXmlSchema ready
					ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
					ModMain.cs.setCurrBO2(cboObjectName1.Text);
					break;
				case 1:
					//    Get the XML schema and to file
					GetXMLSchema();
					break;
				case 2:
					//    Export docs per key and add to file
					GetBykey();
					break;
				default:
					DTW.ClassExtension.ErrorDealing("method not set");
					break;
			}
		}
		private void GetXMLSchema()
		{
			//create a XML document out of exported schema xmlText
			// Export schema to xmlText
			string xmlText = null;
			xmlText = ModMain.vCmp.GetBusinessObjectXmlSchema((BoObjectTypes) ModMain.cs.GetObjectCode(cboObjectName1.Text));
			//filter out any paths with sub path that has 1..? (where ? is any digit)
			xmlText = ModMain.cs.EliminateLineNum(xmlText, ModMain.cs.GetObjectCode(cboObjectName1.Text));
			//filter out any paths from UserDefinedField to UserDefinedField with sub path that has 1..?
			xmlText = ModMain.cs.EliminateLineNumber(xmlText, ModMain.cs.GetObjectCode(cboObjectName1.Text));
			// For these document types the schema is rewritten to use DocNum as the key.
			switch(ModMain.cs.GetObjectCode(cboObjectName1.Text))
			{
				case (int) BoObjectTypes.oInvoices:
				case (int) BoObjectTypes.oCreditNotes:
				case (int) BoObjectTypes.oDeliveryNotes:
				case (int) BoObjectTypes.oReturns:
				case (int) BoObjectTypes.oOrders:
				case (int) BoObjectTypes.oPurchaseInvoices:
				case (int) BoObjectTypes.oPurchaseCreditNotes:
				case (int) BoObjectTypes.oPurchaseDeliveryNotes:
				case (int) BoObjectTypes.oPurchaseReturns:
				case (int) BoObjectTypes.oPurchaseOrders:
				case (int) BoObjectTypes.oQuotations:
				case (int) BoObjectTypes.oIncomingPayments:
				case (int) BoObjectTypes.oVendorPayments:
				case (int) BoObjectTypes.oInventoryGenEntry:
				case (int) BoObjectTypes.oInventoryGenExit:
				case (int) BoObjectTypes.oPaymentsDrafts:
					case (int) BoObjectTypes.oDownPayments:
					case (int) BoObjectTypes.oPurchaseDownPayments:
					case 3006:
					case (int) BoObjectTypes.oPurchaseQuotations:
					case (int) BoObjectTypes.oPurchaseRequest:
					xmlText = ModMain.cs.AdoptDocNumAsKey(xmlText, ModMain.cs.GetObjectCode(cboObjectName1.Text));
					break;
			}
			XmlDocument oXML = null;
			oXML = new XmlDocument();
			DTW.ClassExtension.LoadXML(ref oXML, xmlText);
			if (ModMain.loadTextControl(cdSave, " ", "XML", true))
			{ // savefile selector of .XML
				oXML.Save(cdSave.FileName);
			}
		}
		private void Command1_Click(Object eventSender, System.EventArgs eventArgs)
		{
			if (ModMain.loadTextControl(cdOpen, " ", DTW.Properties.Resources.str30062, false))
			{
				inputFile.Text = cdOpen.FileName;
			}
		}
		/// <summary>
		/// Each key row is fetched into one business object, and its XML is merged into a single
		/// document.
		/// </summary>
		private void GetBykey()
		{
            dynamic m_bo = null;
			string[][] InputArray = null;
			XmlDocument oHeaderDoc = null;
			XmlDocument oLineDoc = null;
			int j = 0;
			oHeaderDoc = new XmlDocument();
			oLineDoc = new XmlDocument();
			// To be GetBykey ready
			if (ModMain.iWizardFlag == 0 & ModMain.iTemplateFlag == 1)
			{ //  not for row exports
				ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboObjectName1.Text);
			}
			// To be GetBusinessObjectXmlSchema ready
			ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
			ModMain.cs.setCurrBO2(cboObjectName1.Text);
			m_bo = ModLoadSub.InitSboBusinessObject(ref ModMain.cs.m_bo);
			// read the key file, one key set per row
			InputArray = ModLoadSub.ImportConversionValueDelimitedFile(false, Strings.Trim(inputFile.Text), "\x000d\x000a");
			string[] arrRows = null;
			// the key+delim char string
			for (int i = 0; i <= Information.UBound((System.Array) InputArray, 1); i++)
			{
				arrRows = Strings.Split(InputArray[i][0], ",", -1, Microsoft.VisualBasic.CompareMethod.Binary);
				// j is the last index, so "C1,5" gives j = 1 and two key values; rows with more
				// than three values match no case.
				j = Information.UBound((System.Array) arrRows, 1);
				switch(j)
				{
					// here the key is in first place
					case 0: 
						Interaction.CallByName(m_bo, "GetBykey", Microsoft.VisualBasic.CallType.Method, arrRows[0]); 
						break;
					case 1: 
						Interaction.CallByName(m_bo, "GetBykey", Microsoft.VisualBasic.CallType.Method, arrRows[0], arrRows[1]); 
						break;
					// here the key is in second place
					case 2:
                            // Alternate catalog numbers take the values in file order; other
                            // objects swap the first two.
                            if (ModMain.cs.m_bo == BoObjectTypes.oAlternateCatNum)
                            {
                                Interaction.CallByName(m_bo, "GetBykey", Microsoft.VisualBasic.CallType.Method, arrRows[0], arrRows[1], arrRows[2]);
                            }
                            else
                            {
                                Interaction.CallByName(m_bo, "GetBykey", Microsoft.VisualBasic.CallType.Method, arrRows[1], arrRows[0], arrRows[2]);
                            }
                            break;
				}
				// The first record's XML is the container, and each later record's first node is
				// appended under its second top-level node.
				if (i == 0)
				{
					DTW.ClassExtension.LoadXML(ref oHeaderDoc, m_bo.GetAsXML());
				}
				else
				{
					DTW.ClassExtension.LoadXML(ref oLineDoc, m_bo.GetAsXML());
					// appends the exported SAPmeory object details to file 'string (xml)
					oHeaderDoc.ChildNodes[1].AppendChild(oHeaderDoc.ImportNode(oLineDoc.ChildNodes[1].ChildNodes[0], true));
				}
			}
			if (ModMain.loadTextControl(cdSave, " ", "XML", true))
			{ // savefile selector of .XML
				oHeaderDoc.Save(cdSave.FileName);
			}
		}
		private void frmScenario_Load(Object eventSender, System.EventArgs eventArgs)
		{
			// The object list is filled by the wizard form.
			frmWizard.DefInstance.listCreateObjectsInCBO2(ref cboObjectName1);
		}
	}
}

/*
 * Reads the XML schema that the SAPbobsCOM company object returns for the business object type in
 * m_bo and builds a list of field names for each tree-node index in m_FieldsArray. When the
 * company's XML export type is all-nodes, some variants also fill parallel, index-aligned arrays
 * of field types and table names; CentralPool2 adds descriptions and sizes. Every CentralPool
 * variant follows the same steps. It loads the schema, picks an XPath for each node from the
 * schema's shape and the row index, reads the child element names, and puts RecordKey/LineNum
 * columns in front of rows from index 3 onward. It then calls toUpdateableHeader, which
 * CentralPool2 skips for chart of accounts in all-nodes mode. GetBusinessObjectWithUDFXmlSchema
 * separately inserts warehouse user-defined fields into an Items schema string.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DTW;
using VB6 = Microsoft.VisualBasic.Compatibility.VB6.Support;
namespace DTW {
public partial class clsSBOStructure
	{
		/// <summary>
		/// Fills m_FieldsArray, and in all-nodes mode m_FieldsDBTypeArray and m_FieldsDBTableArray,
		/// with field names in schema order, without sorting them or preprocessing the schema. Slot
		/// i pairs with m_boTreeNodeArray[i]. Slot 0 is never assigned because the loop starts at
		/// 1.
		/// </summary>
		private void CentralPool22005SP01()
		{
			string[] varBO = null;
			
			string[] varBOType = null;
			
			string[] varBOTable = null;
			
			string[] varBOTypeDB = null;
			
			string[] varBOTableDB = null;
			
			string txtStructure = null;
			
			System.Xml.XmlDocument apiBO = null;
			
			apiBO = new System.Xml.XmlDocument();
			// The schema text is loaded exactly as the company returns it; unlike CentralPool2, no
			// fields are removed or rewritten first.
			txtStructure = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
			
			ClassExtension.LoadXML(ref apiBO, txtStructure);
			
			System.Xml.XmlNode boAttr = null;
			
			System.Xml.XmlNodeList boChild = null;
			
			int i = 0;
			
			int j = 0;
			
			// The array is sized UBound+2. For example, a four-entry boTreeNodeArray() has UBound
			// 3, so this array gets five slots and the loop fills slots 1 to 3.
			m_FieldsArray = new string[Information.UBound(boTreeNodeArray(), 1) + 2][];
			

			string[] varBO2 = new string[1];
			// The type and table arrays are only reallocated in all-nodes mode. In any other mode
			// those fields keep whatever they held before this call.
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				m_FieldsDBTypeArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				m_FieldsDBTableArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				

				varBOTypeDB = new string[1];
				varBOTableDB = new string[1];
			}
			string boPath = null;
			
			int boPathCount = 0;
			
			string varBO23 = null;
			
			for (i = 1; i <= Information.UBound(boTreeNodeArray(), 1); i++)
			{
				// When the root complexType starts with a sequence, the schema is treated as the
				// shape recorded in m_apispversion = 1. The nested check then chooses between two
				// placements of the all and sequence groups. Row 1 reads the named node's own all
				// group. Later rows go down through a sequence of repeated line elements to reach
				// their all group.
				if (apiBO.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
				{
					m_apispversion = 1;
					if (apiBO.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
					{
						if (i == 1)
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
						}
						else
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
						}
					}
					else if (i == 1)
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
					}
					else
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else if (i == 1)
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
				}
				else
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
				}
				// Only the first match is used; its child elements are the fields whose name
				// attributes form this row's columns.
				boChild = apiBO.SelectNodes(boPath);
				// This variant reads ChildNodes from the first match directly, whereas
				// CentralPool2 checks for no match and treats it as zero fields.
				boPathCount = boChild[0].ChildNodes.Count;
				varBO = new string[boPathCount];
				
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					varBOType = new string[boPathCount];
					varBOTable = new string[boPathCount];
				}
				
				for (j = 0; j <= boPathCount - 1; j++)
				{
					boAttr = boChild[0].ChildNodes[j];
					varBO[j] = boAttr.Attributes. GetNamedItem("name").InnerText;
					
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOType[j] = boAttr.Attributes. GetNamedItem("type").InnerText;
						// For line rows, where the path runs
						// element[@name]/complexType/sequence/element/complexType/all/element, the
						// sixth ancestor of a field is the element named after the tree node, so
						// its name becomes the table name. For row 1 the sixth ancestor is an
						// outer element instead.
						varBOTable[j] = boAttr.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText;
					}
				}
				// Key columns are added only when boTreeNodeArray() has more than three entries
				// (UBound > 2) and the row index is above 2. For example, fields [A, B, C, D] at i
				// = 3 become [RecordKey, LineNum, A, B, C, D], and the copied type and table
				// values move two places right so they stay aligned with the names.
				if (Information.UBound(boTreeNodeArray(), 1) > 2 & i > 2)
				{
					if (i >= 3)
					{
						varBO2 = new string[boPathCount + 2];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB = new string[boPathCount + 2];
							varBOTableDB = new string[boPathCount + 2];
						}
						varBO2[0] = ("RecordKey");
						varBO2[1] = ("LineNum");
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[0] = ("");
							
							varBOTypeDB[0] = ("");
							varBOTableDB[1] = ("");
							
							varBOTableDB[1] = ("");
						}
						for (j = 2; j <= boPathCount + 1; j++)
						{
							varBO2[j] = varBO[j - 2];
							if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
							{
								varBOTypeDB[j] = varBOType[j - 2];
								varBOTableDB[j] = varBOTable[j - 2];
							}
						}
					}
					else
					{
						varBO2 = new string[boPathCount + 1];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB = new string[boPathCount + 1];
							varBOTableDB = new string[boPathCount + 1];
						}
						varBO2[0] = ("RecordKey");
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[0] = ("");
							varBOTableDB[0] = ("");
						}
						for (j = 1; j <= boPathCount; j++)
						{
							varBO2[j] = varBO[j - 1];
							if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
							{
								varBOTypeDB[j] = varBOType[j - 1];
								varBOTableDB[j] = varBOTable[j - 1];
							}
						}
					}
				}
				else if (boPathCount == 0)
				{
					// A row with no fields that does not get key columns still stores a
					// one-element array holding an empty string, so every slot the loop visits
					// ends up non-null.
					varBO2 = new string[1];
					varBO2[0] = ("");
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOTypeDB = new string[1];
						
						varBOTypeDB[0] = ("");
						varBOTableDB = new string[1];
						
						varBOTableDB[0] = ("");
					}
				}
				else
				{
					// Rows 1 and 2, and all rows when boTreeNodeArray() has at most three entries,
					// are copied unchanged with no key columns.
					varBO2 = new string[boPathCount];
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOTypeDB = new string[boPathCount];
						varBOTableDB = new string[boPathCount];
					}
					for (j = 0; j <= boPathCount - 1; j++)
					{
						varBO2[j] = varBO[j];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[j] = varBOType[j];
							varBOTableDB[j] = varBOTable[j];
						}
					}
				}
				
				// The header reorder tests ModMain.cs.m_bo, not this instance's m_bo. For type 143
				// the first two names swap. For 229 the first three rotate left, so [X, Y, Z, W]
				// becomes [Y, Z, X, W]. Only the name list is reordered, and the header must have
				// at least two or three names respectively.
				if (i == 1)
				{
					if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)143)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO23;
					}
					else if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)229)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO2[2];
						varBO2[2] = varBO23;
					}
				}
				
				
				// Every branch above creates a new varBO2, so each stored row is its own array and
				// the next pass cannot overwrite it.
				m_FieldsArray[i] = (string[])VB6.CopyArray(varBO2);
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					m_FieldsDBTypeArray[i] = (string[])VB6.CopyArray(varBOTypeDB);
					m_FieldsDBTableArray[i] = (string[])VB6.CopyArray(varBOTableDB);
				}
			}
			// Called only after every row is built, so it sees the complete field arrays.
			toUpdateableHeader();
		}
		
		/// <summary>
		/// Preprocesses the schema text before parsing. It then fills, for every row, index-aligned
		/// names and, in all-nodes mode, types, table names, descriptions and sizes. Unlike
		/// CentralPool22005SP01, it treats a path that matches nothing as a row with zero fields.
		/// </summary>
		private void CentralPool2()
		{
			string[] varBO = null;
			
			int boCount = 0;
			
			string[] varBOType = null;
			
			string[] varBOTable = null;
			
			string[] varBOTypeDB = null;
			
			string[] varBOTableDB = null;
			
			string[] varBODesc = null;
			
			string[] varBODescDB = null;
			
			string[] varBOSize = null;
			
			string[] varBOSizeDB = null;
			
			string txtStructure = null;
			
			System.Xml.XmlDocument apiBO = null;
			
			apiBO = new System.Xml.XmlDocument();
			txtStructure = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
			
			// Both line-number removal passes change the raw schema text before it is parsed, so
			// any elements they remove never reach a row's field list.
			txtStructure = EliminateLineNum(txtStructure, (int)m_bo);
			
			txtStructure = EliminateLineNumber(txtStructure, (int)m_bo);
			
			
			// The listed document, payment and request types, plus object type 3006, get an extra
			// AdoptDocNumAsKey rewrite before parsing; other types skip it.
			switch (m_bo)
			{
				case SAPbobsCOM.BoObjectTypes.oInvoices:
				case SAPbobsCOM.BoObjectTypes.oCreditNotes:
				case SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
				case SAPbobsCOM.BoObjectTypes.oReturns:
				case SAPbobsCOM.BoObjectTypes.oOrders:
				case SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
				case SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
				case SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
				case SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
				case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
				case SAPbobsCOM.BoObjectTypes.oQuotations:
				case SAPbobsCOM.BoObjectTypes.oIncomingPayments:
				case SAPbobsCOM.BoObjectTypes.oVendorPayments:
				case SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
				case SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
				case SAPbobsCOM.BoObjectTypes.oPaymentsDrafts:
				case SAPbobsCOM.BoObjectTypes.oDownPayments:
				case SAPbobsCOM.BoObjectTypes.oPurchaseDownPayments:
				case (SAPbobsCOM.BoObjectTypes)3006:
				case SAPbobsCOM.BoObjectTypes.oPurchaseQuotations:
				case SAPbobsCOM.BoObjectTypes.oPurchaseRequest:
					txtStructure = AdoptDocNumAsKey(txtStructure, (int)m_bo);
					break;
			}
			
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				// Read-only fields are removed only in all-nodes mode. Type 540000006 is filtered
				// with code 3006 and type 1250000001 with code 3007; every other type passes its
				// own numeric value.
				boCount = (int)m_bo;
				if (boCount == 540000006)
				{
					txtStructure = ModMain.cs.EliminateReadOnlyFields(txtStructure, 3006);
				}
				else if (boCount == 1250000001)
				{
					txtStructure = ModMain.cs.EliminateReadOnlyFields(txtStructure, 3007);
				}
				else
				{
					txtStructure = ModMain.cs.EliminateReadOnlyFields(txtStructure, (int)m_bo);
				}
			}
			
			ClassExtension.LoadXML(ref apiBO, txtStructure);
			
			System.Xml.XmlNode boAttr = null;
			
			System.Xml.XmlNodeList boChild = null;
			
			int i = 0;
			
			int j = 0;
			
			// This array is sized UBound+1, one slot fewer than in CentralPool22005SP01 and
			// CentralPool2sp01, and slot 0 again stays unset.
			m_FieldsArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			

			string[] varBO2 = new string[1];
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				
				
				m_FieldsDBTypeArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				m_FieldsDBTableArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				

				varBOTypeDB = new string[1];
				varBOTableDB = new string[1];
				// The description and size arrays exist only in all-nodes mode and match the type
				// and table arrays slot for slot.
				m_FieldsDBDescArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				m_FieldsDBSizeArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
				

				varBODescDB = new string[1];
				varBOSizeDB = new string[1];
			}
			string boPath = null;
			
			int boPathCount = 0;
			
			string varBO23 = null;
			
			for (i = 1; i <= Information.UBound(boTreeNodeArray(), 1); i++)
			{
				if (apiBO.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
				{
					m_apispversion = 1;
					if (apiBO.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
					{
						if (i == 1)
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
						}
						else
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
						}
					}
					else if (i == 1)
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
					}
					else
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else if (i == 1)
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
				}
				else
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
				}
				boChild = apiBO.SelectNodes(boPath);
				// An XmlNodeList indexer returns null for a missing index, so a path with no match
				// gives boPathCount 0 rather than an exception.
				boPathCount = 0;
				if (!(boChild[0] == null))
				{
					boPathCount = boChild[0].ChildNodes.Count;
				}
				varBO = new string[boPathCount];
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					
					
					
					
					varBOType = new string[boPathCount];
					varBOTable = new string[boPathCount];
					varBODesc = new string[boPathCount];
					varBOSize = new string[boPathCount];
				}
				
				for (j = 0; j <= boPathCount - 1; j++)
				{
					if (!(boChild[0] == null))
					{
						boAttr = boChild[0].ChildNodes[j];
					}
					varBO[j] = boAttr.Attributes. GetNamedItem("name").InnerText;
					
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOType[j] = boAttr.Attributes. GetNamedItem("type").InnerText;
						varBOTable[j] = boAttr.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText;
						// When the sixth ancestor is the element named BO, the table name comes
						// from the element after the field's third ancestor.
						if (varBOTable[j] == "BO")
						{
							varBOTable[j] = boAttr.ParentNode.ParentNode.ParentNode.NextSibling.Attributes.GetNamedItem("name").InnerText;
						}
						// getDesc receives the resolved table name and the field name. An empty or
						// single-space result falls back to the field name, so each described
						// column has visible text.
						varBODesc[j] = getDesc(varBOTable[j], boAttr.Attributes.GetNamedItem("name").InnerText, 0);
						
						if (string.IsNullOrEmpty(varBODesc[j]) | varBODesc[j] == " ")
						{
							varBODesc[j] = varBO[j];
						}
						// The size lookup uses the same table and field pair as the description
						// lookup.
						varBOSize[j] = getSize(varBOTable[j], boAttr.Attributes.GetNamedItem("name").InnerText);
					}
				}
				// Same key-column rule as CentralPool22005SP01. Here the description and size
				// slots 0 and 1 are also set to empty, and all four detail arrays move two places
				// right with the names.
				if (Information.UBound(boTreeNodeArray(), 1) > 2 & i > 2)
				{
					if (i >= 3)
					{
						varBO2 = new string[boPathCount + 2];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							
							
							
							
							varBOTypeDB = new string[boPathCount + 2];
							varBOTableDB = new string[boPathCount + 2];
							varBODescDB = new string[boPathCount + 2];
							varBOSizeDB = new string[boPathCount + 2];
						}
						varBO2[0] = "RecordKey";
						varBO2[1] = "LineNum";
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[0] = "";
							varBOTypeDB[0] = "";
							varBOTableDB[1] = "";
							varBOTableDB[1] = "";
							varBODescDB[0] = "";
							varBOSizeDB[0] = "";
							varBODescDB[1] = "";
							varBOSizeDB[1] = "";
						}
						for (j = 2; j <= boPathCount + 1; j++)
						{
							varBO2[j] = varBO[j - 2];
							if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
							{
								varBOTypeDB[j] = varBOType[j - 2];
								varBOTableDB[j] = varBOTable[j - 2];
								varBODescDB[j] = varBODesc[j - 2];
								varBOSizeDB[j] = varBOSize[j - 2];
							}
						}
					}
					else
					{
						varBO2 = new string[boPathCount + 1];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							
							
							
							varBOTypeDB = new string[boPathCount + 1];
							varBOTableDB = new string[boPathCount + 1];
							varBODescDB = new string[boPathCount + 1];
							varBOSizeDB = new string[boPathCount + 1];
						}
						varBO2[0] = "RecordKey";
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[0] = "";
							varBOTableDB[0] = "";
							varBODescDB[0] = "";
							varBOSizeDB[0] = "";
						}
						for (j = 1; j <= boPathCount; j++)
						{
							varBO2[j] = varBO[j - 1];
							if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
							{
								varBOTypeDB[j] = varBOType[j - 1];
								varBOTableDB[j] = varBOTable[j - 1];
								varBODescDB[j] = varBODesc[j - 1];
								varBOSizeDB[j] = varBOSize[j - 1];
							}
						}
					}
				}
				else if (boPathCount == 0)
				{
					// An empty row gets a single blank entry in every parallel array as well, so
					// all five arrays keep the same length.
					varBO2 = new string[1];
					varBO2[0] = "";
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOTypeDB = new string[1];
						varBOTypeDB[0] = "";
						varBOTableDB = new string[1];
						varBOTableDB[0] = "";
						varBODescDB = new string[1];
						varBOSizeDB = new string[1];
						varBODescDB[0] = "";
						varBOSizeDB[0] = "";
					}
				}
				else
				{
					varBO2 = new string[boPathCount];
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						varBOTypeDB = new string[boPathCount];
						varBOTableDB = new string[boPathCount];
						varBODescDB = new string[boPathCount];
						varBOSizeDB = new string[boPathCount];
					}
					for (j = 0; j <= boPathCount - 1; j++)
					{
						varBO2[j] = varBO[j];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							varBOTypeDB[j] = varBOType[j];
							varBOTableDB[j] = varBOTable[j];
							varBODescDB[j] = varBODesc[j];
							varBOSizeDB[j] = varBOSize[j];
						}
					}
				}
				
				// The same header reorder on ModMain.cs.m_bo as in CentralPool22005SP01, again
				// applied only to the name list.
				if (i == 1)
				{
					if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)143)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO23;
					}
					else if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)229)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO2[2];
						varBO2[2] = varBO23;
					}
				}
				
				
				m_FieldsArray[i] = (string[])VB6.CopyArray(varBO2);
				
				
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					m_FieldsDBTypeArray[i] = (string[])VB6.CopyArray(varBOTypeDB);
					
					m_FieldsDBTableArray[i] = (string[])VB6.CopyArray(varBOTableDB);
					
					m_FieldsDBDescArray[i] = (string[])VB6.CopyArray(varBODescDB);
					m_FieldsDBSizeArray[i] = (string[])VB6.CopyArray(varBOSizeDB);
				}
			}
			// In all-nodes mode, chart of accounts returns here without calling
			// toUpdateableHeader; in any other export mode it continues like every other type.
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				if (m_bo == SAPbobsCOM.BoObjectTypes.oChartOfAccounts)
				{
					return;
				}
			}
			
			
			
			toUpdateableHeader();
		}
		
		/// <summary>
		/// Builds names only, with no type, table, description or size arrays. Each row's names are
		/// sorted before the key columns are added, so RecordKey and LineNum stay at the front
		/// whatever the sort order.
		/// </summary>
		private void CentralPool2sp01()
		{
			string[] varBO = null;
			
			string[] varBO2 = null;
			
			string varBO23 = null;
			
			System.Xml.XmlDocument apiBO = null;
			
			apiBO = new System.Xml.XmlDocument();
			string txtStructure = null;
			
			txtStructure = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
			ClassExtension.LoadXML(ref apiBO, txtStructure);
			
			System.Xml.XmlNode boAttr = null;
			
			System.Xml.XmlNodeList boChild = null;
			
			int i = 0;
			
			int j = 0;
			
			// Sized UBound+2, like CentralPool22005SP01; slot 0 is never filled.
			m_FieldsArray = new string[Information.UBound(boTreeNodeArray(), 1) + 2][];
			

			string boPath = string.Empty;
			
			int boPathCount = 0;
			for (i = 1; i <= Information.UBound(boTreeNodeArray(), 1); i++)
			{
				if (apiBO.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
				{
					m_apispversion = 1;
					if (apiBO.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
					{
						// In this schema shape, row 1 uses the same path as the line rows and
						// reaches its all group through sequence/element, unlike the other
						// variants.
						if (i == 1)
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
						}
						else
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
						}
					}
					else if (i == 1)
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
					}
					else
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else if (i == 1)
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
				}
				else
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
				}
				
				boChild = apiBO.SelectNodes(boPath);
				boPathCount = boChild[0].ChildNodes.Count;
				varBO = new string[boPathCount];
				for (j = 0; j <= boPathCount - 1; j++)
				{
					boAttr = boChild[0].ChildNodes[j];
					varBO[j] = boAttr.Attributes. GetNamedItem("name").InnerText;
				}
				// The sort runs on the raw names before the key columns are added and before the
				// header reorder, so the 143 swap and the 229 rotation act on positions in
				// alphabetical order.
				modFileExtractor.QuickSort4Str(ref varBO, 0, (boPathCount - 1));
				// Rows from index 3 onward get RecordKey and LineNum in front only when
				// boTreeNodeArray() has more than three entries.
				if (Information.UBound(boTreeNodeArray(), 1) > 2 & i > 2)
				{
					if (i >= 3)
					{
						varBO2 = new string[boPathCount + 2];
						varBO2[0] = "RecordKey";
						varBO2[1] = "LineNum";
						for (j = 2; j <= boPathCount + 1; j++)
						{
							varBO2[j] = varBO[j - 2];
						}
					}
					else
					{
						varBO2 = new string[boPathCount + 1];
						varBO2[0] = "RecordKey";
						for (j = 1; j <= boPathCount; j++)
						{
							varBO2[j] = varBO[j - 1];
						}
					}
				}
				else if (boPathCount == 0)
				{
					varBO2 = new string[1];
					varBO2[0] = "";
				}
				else
				{
					varBO2 = new string[boPathCount];
					for (j = 0; j <= boPathCount - 1; j++)
					{
						varBO2[j] = varBO[j];
					}
				}
				
				// The header reorder tests ModMain.cs.m_bo and needs at least two names for type
				// 143 and three for type 229.
				if (i == 1)
				{
					if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)143)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO23;
					}
					else if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)229)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO2[2];
						varBO2[2] = varBO23;
					}
				}
				
				
				m_FieldsArray[i] = (string[])VB6.CopyArray(varBO2);
				
			}
			
			toUpdateableHeader();
		}
		
		/// <summary>
		/// Returns the company's schema for bo. For Items whose warehouse info has user-defined
		/// fields, one element declaration per field is inserted into the schema. bo is passed by
		/// reference but not assigned here. An exception goes to ClassExtension.ErrorDealing, and
		/// the method then returns an empty string because the result is only set just before the
		/// normal return.
		/// </summary>
		private string GetBusinessObjectWithUDFXmlSchema(ref SAPbobsCOM.BoObjectTypes bo)
		{
			string functionReturnValue = string.Empty;
			string txtStructure = null;
			
			try
			{
				txtStructure = null;
				
				SAPbobsCOM.Items boItems = null;
				
				int boStartUDF = 0;
				
				int boEndUDF = 0;
				
				string boUDFs = string.Empty;
				
				int UDFIndex = 0;
				
				string udfType = string.Empty;
				
				boUDFs = "";
				txtStructure = ModMain.vCmp.GetBusinessObjectXmlSchema(bo);
				
				switch (bo)
				{
					case SAPbobsCOM.BoObjectTypes.oItems:
						// An Items business object is created only to list the user fields on its
						// warehouse info.
						boItems = (SAPbobsCOM.Items) ModMain.vCmp.GetBusinessObject(bo);
						if (boItems.WhsInfo.UserFields.Fields.Count != 0)
						{
							
							
							// InStr is 1-based, so boEndUDF is the number of characters before the
							// first "</all>" at or after the first "ItemWarehouseInfo". For
							// example, if "</all>" starts at character 101, boEndUDF is 100; Left
							// keeps characters 1 to 100 and Right returns the rest starting with
							// "</all>". The new elements therefore go just inside that closing
							// tag.
							boStartUDF = Strings.InStr(1, txtStructure, "ItemWarehouseInfo", CompareMethod.Binary);
							boEndUDF = Strings.InStr(boStartUDF, txtStructure, "</all>", CompareMethod.Binary) - 1;
							// The loop counts from 1, but Fields.Item is called with UDFIndex - 1,
							// so the fields are read at indexes 0 to Count - 1.
							for (UDFIndex = 1; UDFIndex <= boItems.WhsInfo.UserFields.Fields.Count; UDFIndex++)
							{
								
								var userField = boItems.WhsInfo.UserFields.Fields.Item(UDFIndex - 1);
								// Alpha, memo and date fields become string, numeric becomes long
								// and float becomes double. Any other field type keeps the type
								// set for the previous field, or an empty type if it is the first.
								switch (userField.Type)
								{
									case SAPbobsCOM.BoFieldTypes.db_Alpha:
										udfType = "string";
										break;
									
									case SAPbobsCOM.BoFieldTypes.db_Memo:
										udfType = "string";
										break;
									
									case SAPbobsCOM.BoFieldTypes.db_Numeric:
										udfType = "long";
										break;
									
									case SAPbobsCOM.BoFieldTypes.db_Date:
										udfType = "string";
										break;
									
									case SAPbobsCOM.BoFieldTypes.db_Float:
										udfType = "double";
										break;
								}
								// Each declaration is optional and occurs at most once. They are
								// joined in field order and inserted in one step after the loop.
								boUDFs = boUDFs + "<element maxOccurs=\"1\" minOccurs=\"0\" name=\"" + userField.Name + "\" type=\"" + udfType + "\"/>";
							}
							txtStructure = Strings.Left(txtStructure, boEndUDF) + boUDFs + Strings.Right(txtStructure, Strings.Len(txtStructure) - boEndUDF);
						}
						break;
				}
				
				functionReturnValue = txtStructure;
				
				return functionReturnValue;
			}
			catch (Exception exc)
			{
				ClassExtension.ErrorDealing(exc);
				
				return functionReturnValue;
			}
		}
		
		/// <summary>
		/// Builds sorted names only, like CentralPool2sp01. Here the header row always reads the
		/// named node's own all group, and m_FieldsArray has UBound+1 slots.
		/// </summary>
		private void CentralPoolSeries()
		{
			string[] varBO = null;
			
			string[] varBO2 = null;
			
			string varBO23 = null;
			
			System.Xml.XmlDocument apiBO = null;
			
			apiBO = new System.Xml.XmlDocument();
			string txtStructure = null;
			
			txtStructure = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
			ClassExtension.LoadXML(ref apiBO, txtStructure);
			
			System.Xml.XmlNode boAttr = null;
			
			System.Xml.XmlNodeList boChild = null;
			
			int i = 0;
			
			int j = 0;
			
			m_FieldsArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			

			string boPath = null;
			
			int boPathCount = 0;
			for (i = 1; i <= Information.UBound(boTreeNodeArray(), 1); i++)
			{
				// Path selection matches CentralPool22005SP01: row 1 reads the node's own all
				// group, and later rows go down through their sequence of line elements.
				if (apiBO.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
				{
					m_apispversion = 1;
					if (apiBO.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
					{
						if (i == 1)
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
						}
						else
						{
							boPath = "schema/element/complexType/sequence/element/complexType/all/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
						}
					}
					else if (i == 1)
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
					}
					else
					{
						boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else if (i == 1)
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/all";
				}
				else
				{
					boPath = "schema/element/complexType/all/element/complexType/sequence/element[@name='" + m_boTreeNodeArray[i] + "']/complexType/sequence/element/complexType/all";
				}
				
				// This variant reads ChildNodes from the first match directly, the same as
				// CentralPool2sp01.
				boChild = apiBO.SelectNodes(boPath);
				boPathCount = boChild[0].ChildNodes.Count;
				varBO = new string[boPathCount];
				for (j = 0; j <= boPathCount - 1; j++)
				{
					boAttr = boChild[0].ChildNodes[j];
					varBO[j] = boAttr.Attributes. GetNamedItem("name").InnerText;
				}
				// Names are sorted before the key columns and the header reorder, so those act on
				// alphabetical positions.
				modFileExtractor.QuickSort4Str(ref varBO, 0, (boPathCount - 1));
				// Key columns are added only for rows above index 2 when boTreeNodeArray() has
				// more than three entries. For example, sorted [A, B] at i = 3 becomes [RecordKey,
				// LineNum, A, B].
				if (Information.UBound(boTreeNodeArray(), 1) > 2 & i > 2)
				{
					if (i >= 3)
					{
						varBO2 = new string[boPathCount + 2];
						varBO2[0] = "RecordKey";
						varBO2[1] = "LineNum";
						for (j = 2; j <= boPathCount + 1; j++)
						{
							varBO2[j] = varBO[j - 2];
						}
					}
					else
					{
						varBO2 = new string[boPathCount + 1];
						varBO2[0] = "RecordKey";
						for (j = 1; j <= boPathCount; j++)
						{
							varBO2[j] = varBO[j - 1];
						}
					}
				}
				else if (boPathCount == 0)
				{
					varBO2 = new string[1];
					varBO2[0] = "";
				}
				else
				{
					varBO2 = new string[boPathCount];
					for (j = 0; j <= boPathCount - 1; j++)
					{
						varBO2[j] = varBO[j];
					}
				}
				
				// The header reorder follows ModMain.cs.m_bo: type 143 swaps the first two names
				// and type 229 rotates the first three left.
				if (i == 1)
				{
					if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)143)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO23;
					}
					else if (ModMain.cs.m_bo == (SAPbobsCOM.BoObjectTypes)229)
					{
						varBO23 = varBO2[0];
						varBO2[0] = varBO2[1];
						varBO2[1] = varBO2[2];
						varBO2[2] = varBO23;
					}
				}
				
				
				m_FieldsArray[i] = (string[])VB6.CopyArray(varBO2);
				
			}
			
			// Runs after all rows are stored, as in the other variants.
			toUpdateableHeader();
		}
	}
}

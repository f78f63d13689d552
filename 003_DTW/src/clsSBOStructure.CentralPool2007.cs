/*
 * Builds the per-node field lists that describe an SAP Business One object's import layout, using
 * the DI API company object held in ModMain.vCmp. For a user-defined table, GetFieldsArray reads
 * the table's user fields directly and prefixes key columns according to m_UDOType. For a business
 * object, CentralPool22007 fetches its XML schema, trims it, walks one schema branch per entry of
 * the tree-node array, and fills m_FieldsArray by node index. CentralPool22007DB makes a similar
 * pass to fill m_FieldsDBArray. Extra name, type, description, size and table arrays are kept in
 * step only when the export type is xet_AllNodes, so readers must check that mode before using
 * them.
 */
using System;
using Microsoft.VisualBasic; 
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using Microsoft.VisualBasic.Compatibility.VB6;
using System.Xml;
namespace DTW {



public partial class clsSBOStructure
{
	
	/// <summary>
	/// * Get the schema of the user-defined table
	/// </summary>
	/// <param name="UDTName">The name of the needed user-defined table</param>
	private void GetFieldsArray(int i, string UDTName)
	{
		string[] temparray = null;
		string[] temparraydb = null;
		string[] temparraydbdesc = null;
		string[] temparraydbtype = null;
		string[] temparraydbsize = null;
		string[] temparraydbtable = null;
		
		int j = 0;
		int Ncolumn = 0;
		int i1 = 0;
		SAPbobsCOM.UserTable oUserTable = null;
		
		try
		{
			// Linear search by exact TableName; on a match the loop breaks with i1 at that table's
			// index.
			SAPbobsCOM.UserTables oUserTables = ModMain.vCmp.UserTables;
			for (i1 = 0; i1 <= oUserTables.Count - 1; i1++)
			{
				if (oUserTables.Item(i1).TableName == UDTName)
				{
					break;
				}
			}
			// If no table matched, i1 equals the collection count here; the catch block below
			// handles any error raised from this point on.
			oUserTable = oUserTables.Item(i1);
			Ncolumn = oUserTable.UserFields.Fields.Count;
			// m_UDOType selects the key columns placed before the user fields. Type 1 gets
			// RecordKey, LineNum and Code, type 3 gets RecordKey and LineNum. Type 2 builds
			// nothing, so slot i of m_FieldsArray receives null.
			switch (m_UDOType)
			{
				case 1:
					// With 4 user fields and type 1 the array has length 7, and user field j lands
					// at index j+3, so field 0 is at 3 and field 3 is at 6.
					temparray = new string[Ncolumn + 3];
					temparray[0] = "RecordKey";
					temparray[1] = "LineNum";
					temparray[2] = "Code";
					for (j = 0; j <= Ncolumn - 1; j++)
					{
						temparray[j + 3] = oUserTable.UserFields.Fields.Item(j).Name;
					}
					// The parallel name, description, type, size and table arrays share
					// temparray's indexing, so index k describes the same column in every array.
					// The key-column slots repeat the key name in place of real metadata.
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydb = new string[Ncolumn + 3];
						temparraydbdesc = new string[Ncolumn + 3];
						temparraydbtype = new string[Ncolumn + 3];
						temparraydbsize = new string[Ncolumn + 3];
						temparraydb[0] = "RecordKey";
						temparraydb[1] = "LineNum";
						temparraydb[2] = "Code";
						temparraydbdesc[0] = "RecordKey";
						temparraydbdesc[1] = "LineNum";
						temparraydbdesc[2] = "Code";
						temparraydbtype[0] = "RecordKey";
						temparraydbtype[1] = "LineNum";
						temparraydbtype[2] = "Code";
						temparraydbsize[0] = "RecordKey";
						temparraydbsize[1] = "LineNum";
						temparraydbsize[2] = "Code";
						// Every entry, including the key columns, records the owning table name.
						temparraydbtable = new string[Ncolumn + 3];
						temparraydbtable[0] = oUserTable.TableName;
						temparraydbtable[1] = oUserTable.TableName;
						temparraydbtable[2] = oUserTable.TableName;
						for (j = 0; j <= Ncolumn - 1; j++)
						{
							temparraydb[j + 3] = oUserTable.UserFields.Fields.Item(j).Name;
							temparraydbdesc[j + 3] = oUserTable.UserFields.Fields.Item(j).Description;
							temparraydbtype[j + 3] = oUserTable.UserFields.Fields.Item(j).Type.ToString();
							temparraydbsize[j + 3] = oUserTable.UserFields.Fields.Item(j).Size.ToString();
							temparraydbtable[j + 3] = oUserTable.TableName;
						}
					}
					break;
				case 2:
					break;
				case 3:
					temparray = new string[Ncolumn + 2];
					temparray[0] = "RecordKey";
					temparray[1] = "LineNum";
					for (j = 0; j <= Ncolumn - 1; j++)
					{
						temparray[j + 2] = oUserTable.UserFields.Fields.Item(j).Name;
					}
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydb = new string[Ncolumn + 2];
						temparraydbdesc = new string[Ncolumn + 2];
						temparraydbtype = new string[Ncolumn + 2];
						temparraydbsize = new string[Ncolumn + 2];
						temparraydb[0] = "RecordKey";
						temparraydb[1] = "LineNum";
						temparraydbdesc[0] = "RecordKey";
						temparraydbdesc[1] = "LineNum";
						temparraydbtype[0] = "RecordKey";
						temparraydbtype[1] = "LineNum";
						temparraydbsize[0] = "RecordKey";
						temparraydbsize[1] = "LineNum";
						temparraydbtable = new string[Ncolumn + 2];
						temparraydbtable[0] = oUserTable.TableName;
						temparraydbtable[1] = oUserTable.TableName;
						for (j = 0; j <= Ncolumn - 1; j++)
						{
							temparraydb[j + 2] = oUserTable.UserFields.Fields.Item(j).Name;
							temparraydbdesc[j + 2] = oUserTable.UserFields.Fields.Item(j).Description;
							temparraydbtype[j + 2] = oUserTable.UserFields.Fields.Item(j).Type.ToString();
							temparraydbsize[j + 2] = oUserTable.UserFields.Fields.Item(j).Size.ToString();
							temparraydbtable[j + 2] = oUserTable.TableName;
						}
					}
					break;
			}
			
			// Store into array m_FieldsArray() and m_FieldsArrayType()
			m_FieldsArray[i] = temparray;
			// The metadata arrays are stored only in xet_AllNodes mode, which matches the
			// condition under which they were built, so in other modes the m_FieldsDB* slots for i
			// are left unchanged.
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				m_FieldsDBArray[i] = temparraydb;
				m_FieldsDBDescArray[i] = temparraydbdesc;
				m_FieldsDBTypeArray[i] = temparraydbtype;
				m_FieldsDBSizeArray[i] = temparraydbsize;
				m_FieldsDBTableArray[i] = temparraydbtable;
			}
			
		}
		catch (Exception exc)
		{
			DTW.ClassExtension.ErrorDealing(exc);
			
			// Error -1135 gets an extra user message on top of the generic error report.
			if (Information.Err().Number == - 1135)
			{
				DTW.ClassExtension.ErrorDealing("The object you choosed does not exist.");
			}
		}
	}
	
	
	/// <summary>
	/// * Simply get the needed schema
	/// </summary>
	private void CentralPool22007()
	{
		string[] temparraydbtype = null;
		string[] temparraydbdesc = new string[1];
		string[] temparraydbsize = new string[1];
		string[] temparraydb = null;
		string[] temparray = null;
		string[] temparraydbdefmandatorycheck = null;
		string[] temparraydbtable = null;
		string[] temparraydbdesccheck = null;
		string[] temparraydbsizecheck = null;
		string[] temparraydbtablecheck = null;
		string[] temparrayNotFound = null;
		string@line = null;
		System.Xml.XmlDocument xmlDoc = null;
		xmlDoc = new System.Xml.XmlDocument();
		
		// The schema comes back as an XML string, and every rewrite below replaces it before it is
		// parsed.
		line = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
		
		// Both line-number eliminators run on every object before any type-specific adjustment.
		line = EliminateLineNum(line, Convert.ToInt32(m_bo));
		line = EliminateLineNumber(line, Convert.ToInt32(m_bo));
		// Only the listed document and payment types, plus type code 3006, have their key
		// rewritten by AdoptDocNumAsKey.
		switch (((int) m_bo))
		{
			case (int) SAPbobsCOM.BoObjectTypes.oInvoices:
			case (int) SAPbobsCOM.BoObjectTypes.oCreditNotes:
			case (int) SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
			case (int) SAPbobsCOM.BoObjectTypes.oReturns:
			case (int) SAPbobsCOM.BoObjectTypes.oOrders:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
			case (int) SAPbobsCOM.BoObjectTypes.oQuotations:
			case (int) SAPbobsCOM.BoObjectTypes.oIncomingPayments:
			case (int) SAPbobsCOM.BoObjectTypes.oVendorPayments:
			case (int) SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
			case (int) SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
			case (int) SAPbobsCOM.BoObjectTypes.oPaymentsDrafts:
			case (int) SAPbobsCOM.BoObjectTypes.oDownPayments:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseDownPayments:
			case 3006:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseQuotations:
			case (int) SAPbobsCOM.BoObjectTypes.oPurchaseRequest:
				line = AdoptDocNumAsKey(line, Convert.ToInt32(m_bo));
				break;
		}
		// Read-only fields are removed only in xet_AllNodes mode. Purchase quotations and
		// inventory transfer requests pass fixed codes 3006 and 3007 instead of their m_bo value.
		if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
		{
			if (m_bo == SAPbobsCOM.BoObjectTypes.oPurchaseQuotations)
			{
				line = ModMain.cs.EliminateReadOnlyFields(line, 3006);
			}
			else if (m_bo == SAPbobsCOM.BoObjectTypes.oInventoryTransferRequest)
			{
				line = ModMain.cs.EliminateReadOnlyFields(line, 3007);
			}
			else
			{
				line = ModMain.cs.EliminateReadOnlyFields(line, Convert.ToInt32(m_bo));
			}
		}
		
		// From here on xmlDoc is queried with XPath, so the element paths built below must match
		// the trimmed schema.
		DTW.ClassExtension.LoadXML(ref xmlDoc, line);
		
		System.Xml.XmlNode oNode = null;
		System.Xml.XmlNodeList oNodelist = null;
		int Count_Renamed = 0;
		int i1 = 0;
		
		// The arrays are sized to the tree node array's upper bound plus one. The loop starts at
		// 1, so index 0 is never filled here.
		m_FieldsArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
		m_FieldsArrayType = new string[Information.UBound(boTreeNodeArray(), 1) + 1];
		if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
		{
			m_FieldsDBTypeArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			m_FieldsDBTableArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			temparraydbtype = new string[1];
			temparraydb = new string[1];
			m_FieldsDBDescArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			m_FieldsDBSizeArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
			temparraydbdesc = new string[1];
			temparraydbsize = new string[1];
			
		}
		
		string node = null;
		int Count_Renamed_4 = 0;
		string swap = null;
		
		// One pass per tree node. Node 1 is the header object, and nodes 2 and above are child
		// collections.
		for (Count_Renamed = 1; Count_Renamed <= Information.UBound(boTreeNodeArray(), 1); Count_Renamed++)
		{
			
			// The root's first child decides the schema shape. If it is a sequence, m_apispversion
			// is set to 1 and the path prefix depends on whether a
			// sequence/element/complexType/all branch exists.
			if (xmlDoc.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
			{
				m_apispversion = 1;
				if (xmlDoc.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
				{
					if (Count_Renamed == 1)
					{
						// The header node's fields sit directly in the named element's
						// complexType/all.
						node = "schema/element/complexType/sequence/element/complexType/all" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/all";
					}
					else
					{
						// A child collection's fields sit one level deeper, under
						// complexType/sequence/element/complexType/all of the named element.
						node = "schema/element/complexType/sequence/element/complexType/all" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else
				{
					if (Count_Renamed == 1)
					{
						node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/all";
					}
					else
					{
						node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
					}
				}
			}
			else
			{
				// With the other root shape, the same header and child paths hang under
				// all/element/complexType/sequence.
				if (Count_Renamed == 1)
				{
					node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/all";
				}
				else
				{
					node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
				}
			}
			
			oNodelist = xmlDoc.SelectNodes(node);
			
			// In xet_AllNodes mode, the last node whose name ends in 12 and matches two elements
			// reads its fields from the second match. Every other case uses the first match.
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes & Strings.Right(m_boTreeNodeArray[Count_Renamed].ToString(), 2) == "12" & oNodelist.Count == 2 & Count_Renamed == Information.UBound(m_boTreeNodeArray, 1))
			{
				Count_Renamed_4 = oNodelist[1].ChildNodes.Count;
				temparraydbtablecheck = new string[Count_Renamed_4];
				temparrayNotFound = new string[Count_Renamed_4];
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					temparraydbdefmandatorycheck = new string[Count_Renamed_4];
					temparraydbtable = new string[Count_Renamed_4];
					temparraydbdesccheck = new string[Count_Renamed_4];
					temparraydbsizecheck = new string[Count_Renamed_4];
				}
				for (i1 = 0; i1 <= Count_Renamed_4 - 1; i1++)
				{
					// Each child element is one field. Its name attribute becomes the column name,
					// and its type attribute is kept as the type metadata.
					oNode = oNodelist[1].ChildNodes[i1];
					temparraydbtablecheck[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
					temparrayNotFound[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbdefmandatorycheck[i1] = oNode.Attributes.GetNamedItem("type").InnerText;
						// The table name is the name attribute of the sixth ancestor element of
						// the field node.
						temparraydbtable[i1] = oNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText;
						
						// When that ancestor is named BO, the name comes instead from the element
						// that follows the field's third ancestor.
						if (temparraydbtable[i1] == "BO")
						{
							temparraydbtable[i1] = oNode.ParentNode.ParentNode.ParentNode.NextSibling.Attributes.GetNamedItem("name").InnerText;
						}
						
						// An empty or single-space description falls back to the field name, so a
						// description entry never ends up blank.
						temparraydbdesccheck[i1] = getDesc(temparraydbtable[i1], oNode.Attributes.GetNamedItem("name").InnerText, 0);
						if ((string.IsNullOrEmpty(temparraydbdesccheck[i1]) || temparraydbdesccheck[i1] == " "))
						{
							temparraydbdesccheck[i1] = temparraydbtablecheck[i1];
						}
						// The size is looked up from the same table name and field name pair that
						// was used for the description.
						temparraydbsizecheck[i1] = getSize(temparraydbtable[i1], oNode.Attributes.GetNamedItem("name").InnerText, 0, "", "");
					}
				}
			}
			else
			{
				// Same collection logic as above, applied to the first matching element.
				Count_Renamed_4 = oNodelist[0].ChildNodes.Count;
				temparraydbtablecheck = new string[Count_Renamed_4];
				temparrayNotFound = new string[Count_Renamed_4];
				if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
				{
					temparraydbdefmandatorycheck = new string[Count_Renamed_4];
					temparraydbtable = new string[Count_Renamed_4];
					temparraydbdesccheck = new string[Count_Renamed_4];
					temparraydbsizecheck = new string[Count_Renamed_4];
				}
				for (i1 = 0; i1 <= Count_Renamed_4 - 1; i1++)
				{
					oNode = oNodelist[0].ChildNodes[i1];
					temparraydbtablecheck[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
					temparrayNotFound[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbdefmandatorycheck[i1] = oNode.Attributes.GetNamedItem("type").InnerText;
						temparraydbtable[i1] = oNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText;
						
						if (temparraydbtable[i1] == "BO")
						{
							temparraydbtable[i1] = oNode.ParentNode.ParentNode.ParentNode.NextSibling.Attributes.GetNamedItem("name").InnerText;
						}
						
						temparraydbdesccheck[i1] = getDesc(temparraydbtable[i1], oNode.Attributes.GetNamedItem("name").InnerText, 0);
						if ((string.IsNullOrEmpty(temparraydbdesccheck[i1]) || temparraydbdesccheck[i1] == " "))
						{
							temparraydbdesccheck[i1] = temparraydbtablecheck[i1];
						}
						temparraydbsizecheck[i1] = getSize(temparraydbtable[i1], oNode.Attributes.GetNamedItem("name").InnerText, 0, "", "");
					}
				}
			}
			
			
			// Only when there are more than two tree nodes, and only for nodes from 3 upward, do
			// columns get a RecordKey plus LineNum prefix. Nodes 1 and 2, and every node of a
			// two-node tree, take the plain list.
			if (Information.UBound(boTreeNodeArray(), 1) > 2 & Count_Renamed > 2)
			{
				if (Count_Renamed >= 3)
				{
					// +2 Blank because 1st is always RecordKey, 2nd is only LineNum
					temparray = new string[Count_Renamed_4 + 2];
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						// The metadata arrays are sized to match temparray, so a metadata entry
						// and its column share the same index.
						temparraydbtype = new string[Count_Renamed_4 + 2];
						temparraydb = new string[Count_Renamed_4 + 2];
						temparraydbdesc = new string[Count_Renamed_4 + 2];
						temparraydbsize = new string[Count_Renamed_4 + 2];
					}
					
					temparray[0] = "RecordKey";
					temparray[1] = "LineNum";
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbtype[0] = "";
						temparraydbtype[0] = "";
						temparraydb[1] = "";
						temparraydb[1] = "";
						temparraydbdesc[0] = "";
						temparraydbsize[0] = "";
						temparraydbdesc[1] = "";
						temparraydbsize[1] = "";
					}
					
					// Fields are shifted by two: with 5 fields, temparray becomes RecordKey,
					// LineNum, then fields 0 to 4 at indexes 2 to 6, with metadata copied to the
					// same indexes.
					for (i1 = 2; i1 <= Count_Renamed_4 + 1; i1++)
					{
						temparray[i1] = temparraydbtablecheck[i1-2];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							temparraydbtype[i1] = temparraydbdefmandatorycheck[i1-2];
							temparraydb[i1] = temparraydbtable[i1-2];
							temparraydbdesc[i1] = temparraydbdesccheck[i1-2];
							temparraydbsize[i1] = temparraydbsizecheck[i1-2];
						}
					}
				}
				else
				{
					// +1 Blank becasue 1st is always RecordKey
					temparray = new string[Count_Renamed_4 + 1];
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbtype = new string[Count_Renamed_4 + 1];
						temparraydb = new string[Count_Renamed_4 + 1];
						temparraydbdesc = new string[Count_Renamed_4 + 1];
						temparraydbsize = new string[Count_Renamed_4 + 1];
					}
					
					temparray[0] = "RecordKey";
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbtype[0] = "";
						temparraydb[0] = "";
						temparraydbdesc[0] = "";
						temparraydbsize[0] = "";
					}
					for (i1 = 1; i1 <= Count_Renamed_4; i1++)
					{
						temparray[i1] = temparraydbtablecheck[i1-1];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							temparraydbtype[i1] = temparraydbdefmandatorycheck[i1-1];
							temparraydb[i1] = temparraydbtable[i1-1];
							temparraydbdesc[i1] = temparraydbdesccheck[i1-1];
							temparraydbsize[i1] = temparraydbsizecheck[i1-1];
						}
					}
				}
			}
			else
			{
				// Without a key prefix the list is the schema fields in document order.
				if (Count_Renamed_4 == 0)
				{
					// A node with no fields still gets a one-element array holding an empty
					// string, so later code always finds at least one entry.
					temparray = new string[1];
					temparray[0] = "";
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbtype = new string[1];
						temparraydb = new string[1];
						temparraydb[0] = "";
						temparraydbtype[0] = "";
						temparraydbdesc = new string[1];
						temparraydbsize = new string[1];
						temparraydbdesc[0] = "";
						temparraydbsize[0] = "";
					}
				}
				else
				{
					temparray = new string[Count_Renamed_4];
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
					{
						temparraydbtype = new string[Count_Renamed_4];
						temparraydb = new string[Count_Renamed_4];
						temparraydbdesc = new string[Count_Renamed_4];
						temparraydbsize = new string[Count_Renamed_4];
					}
					for (i1 = 0; i1 <= Count_Renamed_4 - 1; i1++)
					{
						temparray[i1] = temparraydbtablecheck[i1];
						if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
						{
							temparraydbtype[i1] = temparraydbdefmandatorycheck[i1];
							
							temparraydb[i1] = temparraydbtable[i1];
							temparraydbdesc[i1] = temparraydbdesccheck[i1];
							temparraydbsize[i1] = temparraydbsizecheck[i1];
						}
					}
				}
			}
			
			// The header column order is adjusted only for two object types. Account segmentation
			// categories swap the first two columns, [a,b,c] becomes [b,a,c]. Dynamic system
			// strings rotate the first three, [a,b,c] becomes [b,c,a]. Either change needs the
			// header to have at least two or three fields.
			if (Count_Renamed == 1)
			{
				if (ModMain.cs.m_bo == SAPbobsCOM.BoObjectTypes.oAccountSegmentationCategories)
				{
					// swap the first two fields
					swap = temparray[0];
					temparray[0] = temparray[1];
					temparray[1] = swap;
				}
				else if (ModMain.cs.m_bo == SAPbobsCOM.BoObjectTypes.oDynamicSystemStrings)
				{
					// Deal with temparray
					swap = temparray[0];
					temparray[0] = temparray[1];
					temparray[1] = temparray[2];
					temparray[2] = swap;
				}
			}
			// Store into array m_FieldsArray() and m_FieldsArrayType()
			// Copy to m_FieldsArray
			
			m_FieldsArray[Count_Renamed] = (string[]) (Support.CopyArray(temparray));
			// The metadata is stored only in xet_AllNodes mode. m_FieldsDBTableArray takes the
			// table names gathered per field.
			if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes)
			{
				m_FieldsDBTypeArray[Count_Renamed] = (string[]) (Support.CopyArray(temparraydbtype));
				m_FieldsDBTableArray[Count_Renamed] = (string[]) (Support.CopyArray(temparraydb));
				m_FieldsDBDescArray[Count_Renamed] = (string[]) (Support.CopyArray(temparraydbdesc));
				m_FieldsDBSizeArray[Count_Renamed] = (string[]) (Support.CopyArray(temparraydbsize));
				
			}
		}
		
		// toUpdateableHeader runs once, after every node slot has been filled.
		toUpdateableHeader();
	}
	
	/// <summary>
	/// * Simply get the needed DB table information
	/// </summary>
	private void CentralPool22007DB()
	{
		string[] temparraydbtable = null;
		string[] temparraydbtablesorted = null;
		string[] temparraydb = null;
		string@line = null;
		System.Xml.XmlDocument xmlDoc = null;
		xmlDoc = new System.Xml.XmlDocument();
		
		// The export type is forced to xet_AllNodes before the schema request, because this pass
		// needs the full node set.
		ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
		
		// Unlike CentralPool22007, the raw schema is used here, with no line-number, key or
		// read-only trimming.
		line = ModMain.vCmp.GetBusinessObjectXmlSchema(m_bo);
		DTW.ClassExtension.LoadXML(ref xmlDoc, line);
		
		System.Xml.XmlNode oNode = null;
		System.Xml.XmlNodeList oNodelist = null;
		int Count_Renamed = 0;
		int i1 = 0;
		
		// m_FieldsDBArray is sized from boTreeNodeArray while the loop below is bounded by
		// boDBTreeNodeArray, so the two node arrays must agree in length.
		m_FieldsDBArray = new string[Information.UBound(boTreeNodeArray(), 1) + 1][];
		m_FieldsDBArrayType = new string[Information.UBound(boTreeNodeArray(), 1) + 1];
		
		string node = null;
		int Count_Renamed_3 = 0;
		
		// The path selection mirrors CentralPool22007 but takes its node names from
		// m_boDBTreeNodeArray, and it has no special second-match case.
		for (Count_Renamed = 1; Count_Renamed <= Information.UBound(boDBTreeNodeArray(), 1); Count_Renamed++)
		{
			if (xmlDoc.SelectNodes("schema/element/complexType")[0].ChildNodes[0].Name == "sequence")
			{
				m_apispversion = 1;
				if (xmlDoc.SelectNodes("schema/element/complexType/sequence/element/complexType/all").Count > 0)
				{
					if (Count_Renamed == 1)
					{
						node = "schema/element/complexType/sequence/element/complexType/all" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/all";
					}
					else
					{
						node = "schema/element/complexType/sequence/element/complexType/all" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
					}
				}
				else
				{
					if (Count_Renamed == 1)
					{
						node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/all";
					}
					else
					{
						node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
					}
				}
			}
			else
			{
				if (Count_Renamed == 1)
				{
					node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/all";
				}
				else
				{
					node = "schema/element/complexType/all/element/complexType/sequence" + "/element[@name='" + m_boDBTreeNodeArray[Count_Renamed] + "']/complexType/sequence/element/complexType/all";
				}
			}
			
			oNodelist = xmlDoc.SelectNodes(node);
			
			// Only names are collected here; no type, description or size is read.
			Count_Renamed_3 = oNodelist[0].ChildNodes.Count;
			temparraydbtablesorted = new string[Count_Renamed_3];
			temparraydbtable = new string[Count_Renamed_3];
			for (i1 = 0; i1 <= Count_Renamed_3 - 1; i1++)
			{
				oNode = oNodelist[0].ChildNodes[i1];
				temparraydbtablesorted[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
				temparraydbtable[i1] = oNode.Attributes.GetNamedItem("name").InnerText;
			}
			
			// The name list is passed to QuickSort4Str over indexes 0 to count-1. That processed
			// list, not document order, is what gets emitted below.
			modFileExtractor.QuickSort4Str(ref temparraydbtablesorted, 0, Count_Renamed_3 - 1, null);
			
			// The same key-prefix rule as the schema pass applies: only nodes 3 and above of a
			// tree with more than two nodes get RecordKey and LineNum in front.
			if (Information.UBound(boDBTreeNodeArray(), 1) > 2 & Count_Renamed > 2)
			{
				if (Count_Renamed >= 3)
				{
					// +2 Blank because 1st is always RecordKey, 2nd is only LineNum
					temparraydb = new string[Count_Renamed_3 + 2];
					temparraydb[0] = "RecordKey";
					temparraydb[1] = "LineNum";
					for (i1 = 2; i1 <= Count_Renamed_3 + 1; i1++)
					{
						temparraydb[i1] = temparraydbtablesorted[i1-2];
					}
				}
				else
				{
					// +1 Blank becasue 1st is always RecordKey
					temparraydb = new string[Count_Renamed_3 + 1];
					temparraydb[0] = "RecordKey";
					for (i1 = 1; i1 <= Count_Renamed_3; i1++)
					{
						temparraydb[i1] = temparraydbtablesorted[i1-1];
					}
				}
			}
			else
			{
				// An empty node again yields a single empty-string entry.
				if (Count_Renamed_3 == 0)
				{
					temparraydb = new string[1];
					temparraydb[0] = "";
				}
				else
				{
					temparraydb = new string[Count_Renamed_3];
					for (i1 = 0; i1 <= Count_Renamed_3 - 1; i1++)
					{
						temparraydb[i1] = temparraydbtablesorted[i1];
					}
				}
			}
			
			// The same header reordering as CentralPool22007 is applied, here after the names have
			// been through QuickSort4Str.
			if (Count_Renamed == 1)
			{
				if (ModMain.cs.m_bo == SAPbobsCOM.BoObjectTypes.oAccountSegmentationCategories)
				{
					// swap the first two fields
					var tmp = temparraydb[0];
					temparraydb[0] = temparraydb[1];
					temparraydb[1] = tmp;
				}
				else if (ModMain.cs.m_bo == SAPbobsCOM.BoObjectTypes.oDynamicSystemStrings)
				{
					var tmp2 = temparraydb[0];
					temparraydb[0] = temparraydb[1];
					temparraydb[1] = temparraydb[2];
					temparraydb[2] = tmp2;
				}
			}
			// Copy to m_FieldsArray
			
			m_FieldsDBArray[Count_Renamed] = (string[]) (Support.CopyArray(temparraydb));
		}
		
		toUpdateableHeader();
		
		// The export type is set to xet_ExportImportMode afterwards, whatever it was before this
		// method ran.
		ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;
	}
}
}

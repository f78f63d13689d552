/*
 * Turns an XML schema string for a business object service into numbered field lists per level,
 * and reads those lists back as tab-separated header rows. CentralPool2Service parses the schema
 * and numbers the levels: 1 for query parameters, 2 for the root element, and 3 and up for child
 * collections and the collections nested inside them. It fills the shared arrays
 * m_boTreeNodeArray, m_boTreeParentNodeArray and m_FieldsArray, then calls toUpdateableHeader.
 * Each get* method finds a level by exact name in m_boTreeNodeArray and joins one parallel field
 * array with tabs, putting parent key columns first for child levels. CentralPool2Service must
 * therefore run on a schema before any getter is used for it.
 */
using System;



using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility;
using Microsoft.VisualBasic.Compatibility.VB6;







using SAPbouiCOM;
using SAPbobsCOM;

namespace DTW
{
	public partial class clsSBOStructure
	{
		
			 /// <summary>
			 /// Builds the level tree and field lists from the schema in two passes over the same
			 /// nodes: one counts the child levels, one names them. It then extracts each level's
			 /// leaf fields. Any exception goes to ClassExtension.ErrorDealing and the arrays are
			 /// left as far as they were filled.
			 /// </summary>
			 private void CentralPool2Service(ref string strServiceSchema)
		{
			 
			int i = 0;
			string[] FieldsArray = null;
			string[] tmpArray = null;
			string[] tmpArray2 = null;
			int k = 0;
			int j = 0;
			System.Xml.XmlNode MyNode = null;
			System.Xml.XmlNodeList MyNodeList = null;
			int nn = 0;
			int mm = 0;
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			System.Xml.XmlNodeList tmpXmlNodeList = null;
			// An entry is set to 3 only for a level index that is a collection nested inside
			// another child collection; every other entry stays 0 and selects the simpler XPath
			// later.
			int[] nParentNum = new int[21];
			try
			{
				ClassExtension.LoadXML(ref xmlDoc, strServiceSchema);
				var _with1 = xmlDoc;
				k = 0;
				//UDO
				if (_with1.SelectNodes("schema/element/complexType/all").Count > 0) {
					tmpXmlNodeList = _with1.SelectNodes("schema/element/complexType/all");
					 for (nn = 0; nn <= tmpXmlNodeList[0].ChildNodes.Count - 1; nn++) {
						MyNode = tmpXmlNodeList[0].ChildNodes[nn];
						if (MyNode.ChildNodes.Count > 0) {
							if (MyNode.ChildNodes[0].Name == "complexType") {
								k = k + 1;
								// The five ChildNodes[0] steps descend
								// complexType/sequence/element/complexType/all of the child
								// element to reach the elements of its row type.
								for (mm = 0; mm <= MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; mm++) {
									if (MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[mm].ChildNodes.Count > 0) {
										if (MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[mm].ChildNodes[0].Name == "complexType") {
											k = k + 1;
										}
									}
								}
							}
						}
					}
					//-----'
					m_boTreeNodeArray = new string[k + 3];
					m_boDBTreeNodeArray = new string[k + 3];
					m_boTreeParentNodeArray = new string[k + 3];
					m_FieldsArray = new string[k + 3][];
					m_FieldsArrayType = new string[k + 3];
					// In this export mode the database field arrays are cleared, so the
					// getDBTypeFields, getDBTableFields, getDBDescFields and getDBSizeFields
					// lookups have nothing to read until those arrays are set again.
					if (ModMain.vCmp.XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes) {
						m_FieldsDBTypeArray = null;
						m_FieldsDBTableArray = null;
						m_FieldsDBDescArray = null;
						m_FieldsDBSizeArray = null;
					//-----'
					}
					m_boTreeNodeArray[1] = "QueryParams";
					m_boTreeNodeArray[2] = _with1.SelectNodes("schema/element")[0].Attributes.GetNamedItem("name").InnerText;
					j = 2;
					 // Second pass: this loop must visit the nodes in the same order and with the
					 // same tests as the counting pass, so that j ends at k+2 and each name lands
					 // in the slot sized for it.
					 for (nn = 0; nn <= tmpXmlNodeList[0].ChildNodes.Count - 1; nn++) {
						MyNode = tmpXmlNodeList[0].ChildNodes[nn];
						if (MyNode.ChildNodes.Count > 0) {
							if (MyNode.ChildNodes[0].Name == "complexType") {
								j = j + 1;
								m_boTreeNodeArray[j] = MyNode.Attributes.GetNamedItem("name").InnerText;
								for (mm = 0; mm <= MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; mm++) {
									if (MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[mm].ChildNodes.Count > 0) {
										if (MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[mm].ChildNodes[0].Name == "complexType") {
											j = j + 1;
											m_boTreeNodeArray[j] = MyNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[mm].Attributes.GetNamedItem("name").InnerText;
											// A nested level records its enclosing child's name,
											// because its XPath below has to pass through that
											// parent element.
											nParentNum[j] = 3;
											m_boTreeParentNodeArray[j] = MyNode.Attributes.GetNamedItem("name").InnerText;
										}
									}
								}
							}
						}
					}
				}
				string strPath = string.Empty;
				 // Level 1 and level 2 both select the root's element list. A nested level uses a
				 // path through its parent. Any other child level uses a path through its own
				 // element down to its row type's element list.
				 for (nn = 1; nn <= k + 2; nn++) {
					if (_with1.SelectNodes("schema/element/complexType/all").Count > 0) {
						if (nn == 1) {
							strPath = "schema/element/complexType/all";
						} else if (nn == 2) {
							strPath = "schema/element/complexType/all";
						} else if (nParentNum[nn] == 3) {
							strPath = "schema/element/complexType/all/element[@name='" +
								m_boTreeParentNodeArray[nn] + "']/" + "complexType/sequence/element/" +
								"complexType/all/element[@name='" + m_boTreeNodeArray[nn] + "']/complexType/sequence/element/complexType/all";
						} else {
							strPath = "schema/element/complexType/all/element[@name='" + m_boTreeNodeArray[nn] + "']/complexType/sequence/element/complexType/all";
						}
					}
					//-----'
					if (nn == 1) {
						// The query-parameter level always holds exactly one key field, chosen
						// from the root element's name; setting i to 1 makes the copy below take
						// that single entry.
						tmpArray = new string[1];
						tmpArray2 = new string[1];
						i = 1;
						string name = _with1.SelectNodes("schema/element")[0].Attributes.GetNamedItem("name").InnerText;
						switch (name)
						{
							case "ProfitCenter":
								tmpArray[0] = "CenterCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "PredefinedText":
								// PredefinedText is keyed by TextCode when ModLoadSub.iAddFlag is
								// 1, otherwise by Numerator.
								if (ModLoadSub.iAddFlag == 1) {
									tmpArray[0] = "TextCode";
									tmpArray2[0] = tmpArray[0];
								} else {
									if (i == 1) {
										tmpArray[0] = "Numerator";
										tmpArray2[0] = tmpArray[0];
									} else {
										tmpArray[0] = "Numerator";
										tmpArray2[0] = tmpArray[0];
									}
								}
								break;
							case "NCMCodes":
								tmpArray[0] = "NCMCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "DistributionRule":
								tmpArray[0] = "FactorCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "MaterialRevaluationFIFO":
								tmpArray[0] = "ItemCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "Deposit":
								tmpArray[0] = "DepositNumber";
								tmpArray2[0] = tmpArray[0];
								break;
							case "ReportType":
								tmpArray[0] = "TypeCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "MaterialGroup":
								tmpArray[0] = "MaterialGroupCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "PaymentBlock":
								tmpArray[0] = "PaymentBlockCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "ServiceGroup":
								tmpArray[0] = "ServiceGroupCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "BlanketAgreement":
								tmpArray[0] = "AgreementNo";
								tmpArray2[0] = tmpArray[0];
								break;
							case "TargetGroup":
								tmpArray[0] = "TargetGroupCode";
								tmpArray2[0] = tmpArray[0];
								break;
							case "Campaign":
								tmpArray[0] = "CampaignNumber";
								tmpArray2[0] = tmpArray[0];
								break;
							case "LandedCost":
								tmpArray[0] = "LandedCostNumber";
								tmpArray2[0] = tmpArray[0];
								break;
							case "TaxCodeDetermination":
								tmpArray[0] = "DocEntry";
								tmpArray2[0] = tmpArray[0];
								break;
							case "EnhancedDiscountGroup":
								tmpArray[0] = "AbsEntry";
								tmpArray2[0] = tmpArray[0];
								break;
							case "BinLocationField":
								tmpArray[0] = "AbsEntry";
								tmpArray2[0] = tmpArray[0];
								break;
							case "BarCode":
								tmpArray[0] = "AbsEntry";
								tmpArray2[0] = tmpArray[0];
								break;
							case "OriginalItem":
								tmpArray[0] = "ItemCode";
								tmpArray2[0] = tmpArray[0];
								break;
							default:
								string primaryKey;
								//From xml QueryResultsInfo
								if (ClassExtension.objMenuInfo.ContainsKey(name)) {
									primaryKey = ClassExtension.newObjInfomation[ClassExtension.objMenuInfo[name]].primaryKey;
									if (string.IsNullOrEmpty(primaryKey)) {
										tmpArray[0] = "Code";
										tmpArray2[0] = tmpArray[0];
									} else {
										tmpArray[0] = primaryKey;
										tmpArray2[0] = tmpArray[0];
									}
								} else {
									tmpArray[0] = "Code";
									tmpArray2[0] = tmpArray[0];
								}
								break;
						}
					} else {
						MyNodeList = _with1.SelectNodes(strPath);
						// When the path matches nothing, i is 0 and the level gets no fields.
						i = 0;
						if (MyNodeList[0] != null) {
							i = MyNodeList[0].ChildNodes.Count;
						}
						//UDO
						int j_i = 0;
						int nCount = i;
						// Counts only leaf elements: those whose first child is a simpleType, or
						// that have no children. Nested complexType collections are left out, so
						// they appear only as their own levels.
						for (mm = 1; mm <= i; mm++) {
							if (MyNodeList[0] != null && MyNodeList[0].ChildNodes[mm - 1].ChildNodes.Count > 0) {
								if (MyNodeList[0].ChildNodes[mm - 1].ChildNodes[0].Name == "simpleType") {
									j_i = j_i + 1;
								}
							} else {
								j_i = j_i + 1;
							}
						}
						i = j_i;
						j_i = 0;
						tmpArray = new string[i];
						tmpArray2 = new string[i];
						//UDO
						for (j = 0; j <= nCount - 1; j++) {
							if (MyNodeList[0] != null) {
								MyNode = MyNodeList[0].ChildNodes[j];
							}
							if (MyNode.ChildNodes.Count > 0) {
								if (MyNode.ChildNodes[0].Name == "simpleType") {
									tmpArray[j_i] = MyNode.Attributes.GetNamedItem("name").InnerText;
									tmpArray2[j_i] = MyNode.Attributes.GetNamedItem("name").InnerText;
									j_i = j_i + 1;
								}
							} else {
								tmpArray[j_i] = MyNode.Attributes.GetNamedItem("name").InnerText;
								tmpArray2[j_i] = MyNode.Attributes.GetNamedItem("name").InnerText;
								j_i = j_i + 1;
							}
						}
					}
					//-----'
					if (k > 0 & nn > 2) {
						if (nn >= 3) {
							//Line Num
							FieldsArray = new string[i + 2];
							FieldsArray[0] = "RecordKey";
							FieldsArray[1] = "LineNum";
							for (j = 2; j <= i + 1; j++) {
								FieldsArray[j] = tmpArray[j - 2];
							}
						} else {
							FieldsArray = new string[i + 1];
							FieldsArray[0] = "RecordKey";
							for (j = 1; j <= i; j++) {
								FieldsArray[j] = tmpArray[j - 1];
							}
						}
					} else {
						// Levels 1 and 2, and every level of a schema with no child collections,
						// keep their leaf fields without any prefix.
						FieldsArray = new string[i];
						for (j = 0; j <= i - 1; j++) {
							FieldsArray[j] = tmpArray[j];
						}
					}
					// The array is copied before it is stored, so the next level's reuse of
					// FieldsArray and tmpArray cannot alter this entry.
					m_FieldsArray[nn] = (string[])Support.CopyArray(FieldsArray);
				}
				// Runs only after every level's field list is in place.
				toUpdateableHeader();
			}
			catch (Exception excep)
			{
				ClassExtension.ErrorDealing(excep);
			}
		}

		/// <summary>
		/// Returns the tab-separated field names of the level named strNodeName from m_FieldsArray.
		/// Example: a child level holding {RecordKey, LineNum, ItemCode} with keysNum 0 gives
		/// "ParentKey\tLineNum\tItemCode". If no level matches, an empty string is returned.
		/// </summary>
		public string getProperties(string strNodeName)
		{ 
			
			string functionReturnValue = string.Empty;
			int k = 0;
			int j = 0;
			string strIndex = string.Empty;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 0;
				j = 0;
				strIndex = string.Empty;
				_ifrom = 0;
				keysNum = 0;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					// A position test plus an equal-length test amounts to an exact,
					// case-sensitive match of the whole name.
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						// An upper bound of 2 means the schema has no child levels, so index 0 is
						// included. Otherwise output starts at index 1, which drops RecordKey from
						// child levels and also the first field of the root level. Example: root
						// fields {Code, Name, Remarks} give "Name\tRemarks" when child levels
						// exist, and "Code\tName\tRemarks" when none do.
						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						// Child levels begin with one, two or three parent key columns, depending
						// on getKeysNum returning 0, 1 or 2. For any other value no prefix is set,
						// and the row starts with a tab.
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						// The root level starts a fresh string at its first field. Every other
						// level appends after a tab, so level 1's result begins with a tab, as in
						// "\tCode".
						for (j = _ifrom; j <= Information.UBound(m_FieldsArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsArray[k][j]);
							}
						}
						break;
					}
				}
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				// A failure is reported through ClassExtension.ErrorDealing, and the initial empty
				// value is returned, because functionReturnValue is assigned only just before a
				// normal return.
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Same lookup and joining as getProperties, but it reads m_FieldsDBArray at the matched
		/// level. The result is an empty string when no level matches or when an error occurs.
		/// </summary>
		public string getDBFields(string strNodeName)
		{ 
			string functionReturnValue = string.Empty;
			int k = 0;
			int j = 0;
			string strIndex = string.Empty;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 1;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						// m_FieldsDBArray is indexed by the same level numbers as
						// m_boTreeNodeArray, so a missing or shorter entry there throws and ends
						// up in the catch.
						for (j = _ifrom; j <= Information.UBound(m_FieldsDBArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsDBArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsDBArray[k][j]);
							}
						}
						break;
					}
				}
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Same lookup and joining as getProperties, reading m_FieldsDBTypeArray. If that array is
		/// null, indexing it throws, ErrorDealing runs and an empty string is returned.
		/// </summary>
		public string getDBTypeFields(string strNodeName)
		{ 
			string functionReturnValue = string.Empty;
			int k = 0;
			int j = 0;
			string strIndex = string.Empty;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 1;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						for (j = _ifrom; j <= Information.UBound(m_FieldsDBTypeArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsDBTypeArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsDBTypeArray[k][j]);
							}
						}
						break;
					}
				}
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Same lookup and joining as getProperties, reading m_FieldsDBTableArray. strIndex starts
		/// as null, so the result is null rather than empty when no level matches.
		/// </summary>
		public string getDBTableFields(string strNodeName)
		{ 
			string functionReturnValue = string.Empty;
			int k = 0;
			int j = 0;
			string strIndex = null;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 1;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						// Appending to a null strIndex acts like appending to an empty string, so
						// level 1 still yields a leading tab.
						for (j = _ifrom; j <= Information.UBound(m_FieldsDBTableArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsDBTableArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsDBTableArray[k][j]);
							}
						}
						break;
					}
				}
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Same lookup and joining as getProperties, reading m_FieldsDBDescArray. Both the no-match
		/// result and the error result are null.
		/// </summary>
		public string getDBDescFields(string strNodeName)
		{ 
			string functionReturnValue = null;
			int k = 0;
			int j = 0;
			string strIndex = null;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 0;
				j = 0;
				strIndex = null;
				_ifrom = 0;
				keysNum = 0;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						for (j = _ifrom; j <= Information.UBound(m_FieldsDBDescArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsDBDescArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsDBDescArray[k][j]);
							}
						}
						break;
					}
				}
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Same lookup and joining as getProperties, reading m_FieldsDBSizeArray. It returns null
		/// when no level matches, when the array is null, or when another error is caught.
		/// </summary>
		public string getDBSizeFields(string strNodeName)
		{ 
			string functionReturnValue = null;
			int k = 0;
			int j = 0;
			string strIndex = null;
			int _ifrom = 0;
			int keysNum = 0;
			try {
				k = 1;
				for (k = 1; k <= Information.UBound(m_boTreeNodeArray, 1); k++) {
					if (Strings.InStr(1, Convert.ToString(m_boTreeNodeArray[k]), strNodeName, CompareMethod.Binary) != 0 & Strings.Len(Convert.ToString(m_boTreeNodeArray[k])) == Strings.Len(strNodeName)) {
						keysNum = getKeysNum();

						if (Information.UBound(m_boTreeNodeArray, 1) == 2) {
							_ifrom = 0;
						} else {
							_ifrom = 1;
						}
						if (k > 2)
						{
							switch (keysNum)
							{
								case 0:
									strIndex = "ParentKey";
									break;
								case 1:
									strIndex = "ParentKey\tParentKey2";
									break;
								case 2:
									strIndex = "ParentKey\tParentKey2\tParentKey3";
									break;
							}
						}
						for (j = _ifrom; j <= Information.UBound(m_FieldsDBSizeArray[k], 1); j++) {
							if (k == 2 & j == _ifrom) {
								strIndex = System.Convert.ToString(m_FieldsDBSizeArray[k][j]);
							} else {
								strIndex = strIndex + "\t" + System.Convert.ToString(m_FieldsDBSizeArray[k][j]);
							}
						}
						break;
					}
				}
				// Only the matched level's joined row is returned. When several entries share the
				// name, the break after the first match means only the lowest index is used.
				functionReturnValue = strIndex;
				return functionReturnValue;
			}
			catch(Exception e) {
				ClassExtension.ErrorDealing(e);
				return functionReturnValue;
			}
		}
	}
}

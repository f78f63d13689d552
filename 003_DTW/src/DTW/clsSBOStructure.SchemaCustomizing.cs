/*
 * Rewrites a schema string for a business object code and builds tab-separated column lists for a
 * node chosen in a tree. The schema methods find quoted names with the 1-based Strings.InStr, then
 * cut text out or splice it in with Left, Right and Mid. EliminateLineNum also calls
 * EliminateFieldByTable, and EliminateLineNumber calls itself through ModMain.cs until no more is
 * cut. The six customize methods walk m_boTreeNodeArray and, for the matching node, test each name
 * in m_FieldsArray against x; they differ mainly in which parallel array, indexed the same way by
 * node and field, supplies the output. getSpecialField maps a table and property name pair to
 * another column name.
 */
using System;
using Microsoft.VisualBasic;

namespace DTW
{
	public partial class clsSBOStructure
	{
		/// <summary>
		/// Eliminate the line numbers from SchemaFields:
		/// 
		///  - The Sales BOs
		///  - The InvoiceLine BO
		///  - The SalesOrderLine BO
		/// </summary>
		public string EliminateLineNum(string strSchema, int bo)
		{
			int nStart = 0;
			int nEnd = 0;
			int nPos = 0;

			nStart = 1;

			// Only the bo codes listed below are changed; any other value returns strSchema as it
			// came in.
			switch (bo)
			{
				case 2:
				case 4:
				case 7:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 28:
				case 30:
				case 46:
				case 59:
				case 60:
				case 66:
				case 67:
				case 77:
				case 97:
				case 117:
				case 126:
				case 140:
				case 147:
				case 152:
				case 162:
				case 182:
				case 191:
				case 198:
				case 202:
				case 203:
				case 204:
				case 1179:
				case 3006:
				case 3007:
				case 1470000113:
					{
						// InStr counts from 1 and gives 0 when the quoted name is absent, and it
						// finds only the first occurrence. The cut starts 14 characters before the
						// opening quote, so a miss gives nStart -14 and the block is skipped; a
						// quote at position 200 gives nStart 186.
						nPos = Strings.InStr(nStart, strSchema, "\"LineNum\"", CompareMethod.Binary);
						nStart = nPos - 14;
						if (nStart > 0)
						{
							// nEnd is the first ">" at or after nStart, so the span removed runs
							// from nStart through that character.
							nEnd = Strings.InStr(nStart, strSchema, ">", CompareMethod.Binary);

							// The cut is made only when the character 100 before the start is "1",
							// or the five characters 104 before it read "Lines". Either check ties
							// this "LineNum" to a lines table and not a header. The single |
							// evaluates both checks. Each Mid call runs only when its start is at
							// least 1, so that branch is simply false near the head of the
							// schema.
							if (nEnd > 1 && nEnd > nStart && ((nStart > 100 && Strings.Mid(strSchema, nStart - 100, 1) == "1") | (nStart > 104 && Strings.Mid(strSchema, nStart - 104, 5) == "Lines")))
							{
								// Left keeps characters 1 to nStart-1 and Right keeps the Len-nEnd
								// characters after nEnd. Example: length 500, nStart 186 and nEnd
								// 230 keep 185 and 270 characters, which drops 45.
								strSchema = Strings.Left(strSchema, nStart - 1) + Strings.Right(strSchema, Strings.Len(strSchema) - nEnd);
							}

						}
						// Runs for every listed bo, whether or not a cut was made above, and
						// removes the first LineNum that follows the WithholdingTaxDataWTX table
						// name.
						strSchema = EliminateFieldByTable(strSchema, "WithholdingTaxDataWTX", "LineNum");
						break;
					}
			}

			return strSchema;
		}

		/// <summary>
		/// Eliminate field in special table from SchemaFields:
		///  
		///   - Eliminate field "LineNum" in table "WithholdingTaxDataWTX"
		///   
		/// </summary>
		private string EliminateFieldByTable(string strSchema, string tableName, string FieldName)
		{
			int nStart = 0;
			int nEnd = 0;
			int nPos = 0;

			nStart = 1;
			// The field search starts at the table name's position, so a field with the same name
			// earlier in the schema is left alone. If the table name is absent, the schema comes
			// back unchanged.
			nPos = Strings.InStr(nStart, strSchema, "\"" + tableName + "\"", CompareMethod.Binary);
			if (nPos > 0)
			{
				nStart = nPos;
				nPos = 0;
				nPos = Strings.InStr(nStart, strSchema, "\"" + FieldName + "\"", CompareMethod.Binary);
				// A missing field gives nPos 0 and nStart -14, which skips the cut; as in
				// EliminateLineNum, the cut starts 14 characters before the field's opening quote.
				nStart = nPos - 14;
				if (nStart > 0)
				{
					nEnd = Strings.InStr(nStart, strSchema, ">", CompareMethod.Binary);

					// nEnd is 0 when no ">" follows, and the closing character must also lie past
					// nStart; in either failing case nothing is removed.
					if (nEnd > 1 && nEnd > nStart)
					{
						strSchema = Strings.Left(strSchema, nStart - 1) + Strings.Right(strSchema, Strings.Len(strSchema) - nEnd);
					}
				}
			}

			return strSchema;
		}

		/// <summary>
		/// Eliminate the LineNumber of StockTransferLines from SchemaFields:
		/// </summary>
		public string EliminateLineNumber(string strSchema, int bo)
		{
			int nStart = 0;
			int nEnd = 0;
			int nPos = 0;

			nStart = 1;

			// Only bo 156 and 202 are handled here; 202 also appears in the EliminateLineNum and
			// AdoptDocNumAsKey lists.
			switch (bo)
			{
				case 156:
				case 202:
					{
						// Each pass removes the first LineNumber element still present, from 14
						// characters before its opening quote through the next ">".
						nPos = Strings.InStr(nStart, strSchema, "\"LineNumber\"", CompareMethod.Binary);
						nStart = nPos - 14;
						if (nStart > 0)
						{
							nEnd = Strings.InStr(nStart, strSchema, ">", CompareMethod.Binary);

							if (nEnd > 1 && nEnd > nStart)
							{
								// A cut always shortens the string by at least two characters, so
								// the repeated calls below stop once no LineNumber is found or the
								// span check fails. A pass that cuts nothing returns without
								// calling again.
								strSchema = Strings.Left(strSchema, nStart - 1) + Strings.Right(strSchema, Strings.Len(strSchema) - nEnd);

								//recall the function for multiple fields  
								strSchema = ModMain.cs.EliminateLineNumber(strSchema, bo);
							}
						}

						break;
					}
			}

			return strSchema;
		}

		/// <summary>
		/// Adopt Document Number as Key from SchemaFields: Sales BOs & Purchase BOs
		/// </summary>
		public string AdoptDocNumAsKey(string strSchema, int bo)
		{
			int nStart = 0;
			int nPos = 0;

			nStart = 1;

			// This list differs from EliminateLineNum's: it adds 540000006 and leaves out 2, 4 and
			// 3007.
			switch (bo)
			{
				case 7:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 28:
				case 30:
				case 46:
				case 59:
				case 60:
				case 66:
				case 67:
				case 77:
				case 97:
				case 117:
				case 126:
				case 140:
				case 147:
				case 152:
				case 162:
				case 182:
				case 191:
				case 198:
				case 202:
				case 203:
				case 204:
				case 1179:
				case 3006:
				case 540000006:
				case 1470000113:
					{
						// Only the first quoted DocEntry is renamed; nPos points at its opening
						// quote.
						nPos = Strings.InStr(nStart, strSchema, "\"DocEntry\"", CompareMethod.Binary);
						if (nPos > 0)
						{
							// Left(nPos) keeps everything up to and including the opening quote,
							// DocNum is inserted, and Right drops the 8 letters of DocEntry but
							// keeps the closing quote. Example: x"DocEntry"y has length 12 and
							// nPos 2, so Left gives x" and Right(2) gives "y, producing
							// x"DocNum"y.
							strSchema = Strings.Left(strSchema, nPos) + "DocNum" + Strings.Right(strSchema, Strings.Len(strSchema) - nPos - 8);
						}

						break;
					}
			}
			return strSchema;
		}




		/// <summary>
		/// Returns, boxed as an object, a tab-separated list of the names from m_FieldsArray for
		/// the node whose entry in m_boTreeNodeArray equals strSelectedNode, keeping only names
		/// found in x. On any exception the error goes to ErrorDealing and null is returned,
		/// because returnValue is set only after the loop.
		/// </summary>
		public object customizePropertyLine(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			string strLine = null;
			string strLine1 = null;
			string strLine2 = null;


			int nPos1 = 0;
			string strLines = null;

			try
			{
				// Node slots start at index 1, and UBound gives the last valid index, so the loop
				// includes it. Every matching slot is processed, and text already built carries
				// over into the next match.
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						// x is checked for ParentKey at character 1, ParentKey2 at character 11
						// and ParentKey3 at character 23; the length guards skip these checks for
						// short strings.
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							strLines = strLine2;
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strLines = strLines + "\t" + strLine1;
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strLines = strLines + "\t" + strLine;
						}
						// The match is a case-sensitive substring test, so a name counts whenever
						// it appears anywhere in x, even inside a longer name.
						for (nPos = 0; nPos <= Information.UBound(m_FieldsArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								// A match on the node's first name restarts the list and drops
								// anything gathered before it, including the ParentKey prefix.
								if (nPos == 0)
								{
									strLines = m_FieldsArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									// When the node's first name is RecordKey and x does not start
									// with ParentKey, a match on the second name also restarts the
									// list. The single & evaluates all three tests.
									strLines = m_FieldsArray[nPos1][nPos];
								}
								else
								{
									// Every other match is appended after a tab, so the order
									// follows m_FieldsArray, not the order of names in x.
									strLines = strLines + "\t" + m_FieldsArray[nPos1][nPos];
								}
							}
						}
					}
				}
				returnValue = strLines;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}
		/// <summary>
		/// Uses the same selection as customizePropertyLine, but outputs the entry at the same node
		/// and field indexes of m_FieldsDBArray, so its columns line up with the name list.
		/// </summary>
		public object customizeDBFields(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			int nPos1 = 0;
			string strFields = null;


			try
			{
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							// The ParentKey prefixes take m_FieldsArray slot 1, positions 0, 1 and
							// 2, whichever node is selected.
							strFields = m_FieldsArray[1][0];
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strFields = strFields + "\t" + m_FieldsArray[1][1];
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strFields = strFields + "\t" + m_FieldsArray[1][2];
						}
						for (nPos = 0; nPos <= Information.UBound(m_FieldsArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								if (nPos == 0)
								{
									strFields = m_FieldsDBArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									strFields = m_FieldsDBArray[nPos1][nPos];
								}
								else
								{
									strFields = strFields + "\t" + m_FieldsDBArray[nPos1][nPos];
								}
							}
						}
					}
				}
				returnValue = strFields;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}
		/// <summary>
		/// Uses the same selection, with its entries taken from m_FieldsDBTypeArray.
		/// </summary>
		public object customizeDBTypeFields(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			int nPos1 = 0;
			string strFields = null;


			try
			{
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							// Each ParentKey prefix adds an empty column: "" first, then one tab
							// for each further key. This keeps the type entries aligned with the
							// names; ParentKey plus ParentKey2 puts a single tab before the first
							// matched type.
							strFields = "";
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strFields = strFields + "\t";
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strFields = strFields + "\t";
						}
						for (nPos = 0; nPos <= Information.UBound(m_FieldsArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								if (nPos == 0)
								{
									strFields = m_FieldsDBTypeArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									strFields = m_FieldsDBTypeArray[nPos1][nPos];
								}
								else
								{
									strFields = strFields + "\t" + m_FieldsDBTypeArray[nPos1][nPos];
								}
							}
						}
					}
				}

				returnValue = strFields;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}
		/// <summary>
		/// Uses the same pattern over m_FieldsDBTableArray. strFields starts as string.Empty here,
		/// so a node with no matches returns "" rather than null.
		/// </summary>
		public object customizeDBTableFields(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			int nPos1 = 0;
			string strFields = string.Empty;

			try
			{
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							strFields = "";
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strFields = strFields + "\t";
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strFields = strFields + "\t";
						}
						for (nPos = 0; nPos <= Information.UBound(m_FieldsArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								if (nPos == 0)
								{
									strFields = m_FieldsDBTableArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									strFields = m_FieldsDBTableArray[nPos1][nPos];
								}
								else
								{
									strFields = strFields + "\t" + m_FieldsDBTableArray[nPos1][nPos];
								}
							}
						}
					}
				}
				returnValue = strFields;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}
		/// <summary>
		/// Uses the same selection and empty-column prefixes, with its entries taken from
		/// m_FieldsDBDescArray.
		/// </summary>
		public object customizeDBDescFields(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			int nPos1 = 0;
			string strFields = null;

			try
			{
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							strFields = "";
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strFields = strFields + "\t";
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strFields = strFields + "\t";
						}
						for (nPos = 0; nPos <= Information.UBound(m_FieldsArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								if (nPos == 0)
								{
									strFields = m_FieldsDBDescArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									strFields = m_FieldsDBDescArray[nPos1][nPos];
								}
								else
								{
									strFields = strFields + "\t" + m_FieldsDBDescArray[nPos1][nPos];
								}
							}
						}
					}
				}
				returnValue = strFields;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}
		/// <summary>
		/// Uses the same selection and empty-column prefixes, with its entries taken from
		/// m_FieldsDBSizeArray.
		/// </summary>
		public object customizeDBSizeFields(string strSelectedNode, string x)
		{
			object returnValue = null;
			int nPos = 0;
			int nPos1 = 0;
			string strFields = null;


			try
			{
				for (nPos1 = 1; nPos1 <= Information.UBound(m_boTreeNodeArray, 1); nPos1++)
				{
					if (m_boTreeNodeArray[nPos1] == strSelectedNode)
					{
						if (Strings.Len(x) >= 9 && Strings.Left(x, 9) == "ParentKey")
						{
							strFields = "";
						}
						if (Strings.Len(x) >= 20 && Strings.Mid(x, 11, 10) == "ParentKey2")
						{
							strFields = strFields + "\t";
						}
						if (Strings.Len(x) >= 31 && Strings.Mid(x, 23, 10) == "ParentKey3")
						{
							strFields = strFields + "\t";
						}
						// The loop bound comes from this node's entry in m_FieldsDBSizeArray,
						// while the match test still reads names from m_FieldsArray at the same
						// index.
						for (nPos = 0; nPos <= Information.UBound(m_FieldsDBSizeArray[nPos1], 1); nPos++)
						{
							if (Strings.InStr(1, x, m_FieldsArray[nPos1][nPos], CompareMethod.Binary) > 0)
							{
								if (nPos == 0)
								{
									strFields = m_FieldsDBSizeArray[nPos1][nPos];
								}
								else if (nPos == 1 & m_FieldsArray[nPos1][0] == "RecordKey" & Strings.Left(x, 9) != "ParentKey")
								{
									strFields = m_FieldsDBSizeArray[nPos1][nPos];
								}
								else
								{
									strFields = strFields + "\t" + m_FieldsDBSizeArray[nPos1][nPos];
								}
							}
						}
					}
				}
				returnValue = strFields;
				return returnValue;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return returnValue;
			}
		}

		/// <summary>
		/// Maps a property name to a different column name for the given table. Pairs not listed
		/// return strField unchanged. Both comparisons are exact and case-sensitive, and the first
		/// matching branch wins.
		/// </summary>
		public string getSpecialField(string strTable, string strField)
		{
			// The original value is kept here because strField is overwritten below; the catch
			// path returns it.
			string strFieldName = strField;

			try
			{
				// One property name can map differently per table: Code becomes AlcCode for OALC
				// but AcctCode for OACT, and Numerator becomes SCNCounter for OBGT but AbsId for
				// OASG. Example: OITW with WarehouseCode returns WhsCode.
				if (strField == "TreeCode" & strTable == "OITT")
				{
					strField = "Code";
				}
				else if (strField == "PermissionID" & strTable == "OUPT")
				{
					strField = "AbsId";
				}
				else if (strField == "WarehouseCode" & strTable == "OITW")
				{
					strField = "WhsCode";
				}
				else if (strField == "Code" & strTable == "OALC")
				{
					strField = "AlcCode";
				}
				else if (strField == "IndicatorCode" & strTable == "OIDC")
				{
					strField = "Code";
				}
				else if (strField == "RowNumber" & strTable == "ODUN")
				{
					strField = "LineNum";
				}
				else if (strField == "PaymentMethodCode" & strTable == "OPYM")
				{
					strField = "PayMethCod";
				}
				else if (strField == "Code" & strTable == "OACT")
				{
					strField = "AcctCode";
				}
				else if (strField == "AccountCode" & strTable == "OBNK")
				{
					strField = "AcctCode";
				}
				else if (strField == "Priority" & strTable == "OBPP")
				{
					strField = "PrioCode";
				}
				else if (strField == "ObjectName" & strTable == "OCHF")
				{
					strField = "ObjName";
				}
				else if (strField == "TemplateName" & strTable == "OCTT")
				{
					strField = "TmpltName";
				}
				else if (strField == "DueDateCode" & strTable == "OCDT")
				{
					strField = "Code";
				}
				else if (strField == "Code" & strTable == "OCRN")
				{
					strField = "CurrCode";
				}
				else if (strField == "Numerator" & strTable == "OBGT")
				{
					strField = "SCNCounter";
				}
				else if (strField == "PaymentMethodCode" & strTable == "OCRP")
				{
					strField = "CrTypeCode";
				}
				else if (strField == "CycleCode" & strTable == "OCYC")
				{
					strField = "Code";
				}
				else if (strField == "ExpensCode" & strTable == "OEXD")
				{
					strField = "ExpnsCode";
				}
				else if (strField == "OutputVATGroup" & strTable == "OEXD")
				{
					strField = "VatGroupO";
				}
				else if (strField == "InputVATGroup" & strTable == "OEXD")
				{
					strField = "VatGroupI";
				}
				else if (strField == "TableName" & strTable == "CUFD")
				{
					strField = "TableID";
				}
				else if (strField == "Index" & strTable == "CSHS")
				{
					strField = "IndexID";
				}
				else if (strField == "AbsoluteEntry" & strTable == "ODSC")
				{
					strField = "AbsEntry";
				}
				else if (strField == "CreditCardCode" & strTable == "OCRC")
				{
					strField = "CreditCard";
				}
				else if (strField == "AbsoluteEntry" & strTable == "DSC1")
				{
					strField = "AbsEntry";
				}
				else if (strField == "Code" & strTable == "OCRG")
				{
					strField = "GroupCode";
				}
				else if (strField == "Numerator" & strTable == "OASG")
				{
					strField = "AbsId";
				}
				else if (strField == "CommissionGroupCode" & strTable == "OCOG")
				{
					strField = "GroupCode";
				}
				else if (strField == "SalesEmployeeCode" & strTable == "OSLP")
				{
					strField = "SlpCode";
				}
				else if (strField == "TerritoryID" & strTable == "OTER")
				{
					strField = "territryID";
				}
				else if (strField == "InternalKey" & strTable == "OUSR")
				{
					strField = "INTERNAL_K";
				}
				else if (strField == "Code" & strTable == "OARG")
				{
					strField = "CstGrpCode";
				}
				else if (strField == "Number" & strTable == "OITB")
				{
					strField = "ItmsGrpCod";
				}
				else if (strField == "Number" & strTable == "OITG")
				{
					strField = "ItmsTypCod";
				}
				else if (strField == "Code" & strTable == "OMRC")
				{
					strField = "FirmCode";
				}
				else if (strField == "Code" & strTable == "OSHP")
				{
					strField = "TrnspCode";
				}
				else if (strField == "WarehouseCode" & strTable == "OWHS")
				{
					strField = "WhsCode";
				}
				else if (strField == "RelationshipCode" & strTable == "OORL")
				{
					strField = "OrlCode";
				}
				else if (strField == "SequenceNo" & strTable == "OOST")
				{
					strField = "Num";
				}
				else if (strField == "AbsoluteEntry" & strTable == "OATC")
				{
					strField = "AbsEntry";
				}
				else if (strField == "GroupKey" & strTable == "ODDG")
				{
					strField = "Numerator";
				}
				else if (strField == "BOETransactionkey" & strTable == "OBOT")
				{
					strField = "AbsEntry";
				}
				else if (strField == "ContactCode" & strTable == "OCLG")
				{
					strField = "CntctCode";
				}
				else if (strField == "AbsEntry" & strTable == "ODDT")
				{
					strField = "ABS_ENTRY";
				}
				else if (strField == "GroupNumber" & strTable == "OCTG")
				{
					strField = "GroupNum";
				}
				else if (strField == "DivisionCode" & strTable == "OBGD")
				{
					strField = "BgdCode";
				}
				else if (strField == "Numerator" & strTable == "OBGS")
				{
					strField = "AbsId";
				}
				else if (strField == "JdtNum" & strTable == "OJDT")
				{
					strField = "JDT_NUM";
				}
				else if (strField == "EmployeeID" & strTable == "OHEM")
				{
					strField = "empID";
				}
				else if (strField == "AbsoluteEntry" & strTable == "OPKL")
				{
					strField = "AbsEntry";
				}
				else if (strField == "PriceListNo" & strTable == "OPLN")
				{
					strField = "ListNum";
				}
				else if (strField == "Numerator" & strTable == "OFCT")
				{
					strField = "AbsID";
				}
				else if (strField == "Numerator" & strTable == "OMLT")
				{
					strField = "TranEntry";
				}
				else if (strField == "AbsoluteEntry" & strTable == "OWOR")
				{
					strField = "DocEntry";
				}
				else if (strField == "EquipmentCardNum" & strTable == "OINS")
				{
					strField = "insID";
				}
				else if (strField == "SolutionCode" & strTable == "OSLT")
				{
					strField = "SltCode";
				}
				else if (strField == "ServiceCallID" & strTable == "OSCL")
				{
					strField = "callID";
				}
				else if (strField == "SequentialNo" & strTable == "OOPR")
				{
					strField = "OpprId";
				}
				else if (strField == "AttachmentEntry" & strTable == "OOPR")
				{
					strField = "AtcEntry";
				}
				else if (strField == "IndustryCode" & strTable == "OOND")
				{
					strField = "IndCode";
				}
				return strField;
			}
			catch (Exception excep)
			{
				excep.ErrorDealing();
				return strFieldName;
			}
		}

		/// <summary>
		/// Each of these dictionaries starts empty when the object is created. They use the default
		/// string comparer, so keys are matched case-sensitively.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> DescDic = new System.Collections.Generic.Dictionary<string, string>();        //记录每个字段的描述
		private System.Collections.Generic.Dictionary<string, string> TypeDic = new System.Collections.Generic.Dictionary<string, string>();        //记录每个字段的格式
		/// <summary>
		/// Maps each key to a set of names; the HashSet holds a name once, so adding it again
		/// changes nothing.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>> IsEnumType = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>>();   //记录每个表格的枚举字段情况

		private System.Collections.Generic.Dictionary<string, string> SizeDic = new System.Collections.Generic.Dictionary<string, string>();        //记录每个字段的长度

		/// <summary>
		/// A two-level map from an outer string key to its own string-to-string map. The inner map
		/// must exist before entries go under a new outer key.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> KeysSize = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
		/// <summary>
		/// Starts empty like the others and maps a string key to a string value.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> RelateTableDic = new System.Collections.Generic.Dictionary<string, string>();
	}//class
}//namespace

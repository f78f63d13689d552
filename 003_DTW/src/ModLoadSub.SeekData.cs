/*
 * Finds the existing SAP Business One record that matches row i of the transfer data. It creates a
 * business object of the configured type and stores it in ModMain.vBP, replacing whatever was
 * there. It then turns the configured key field names into values from the row's header line; a
 * DocNum key is first resolved to a DocEntry through a SQL query. Finally it calls GetBykey, or
 * GetBykeyDiscounts for special prices, with one to three keys and returns whether that lookup
 * succeeded.
 */
using Microsoft.VisualBasic;
using SAPbobsCOM;
using System;
using System.Linq;
using System.Data.OleDb;
using DTW;
using System.Windows.Forms;
namespace DTW {

partial class ModLoadSub
{
	/// <summary>
	/// Wraps the value in single quotes and doubles any embedded quote, so O'Neil becomes
	/// 'O''Neil'. Null becomes ''.
	/// </summary>
	private static string SqlLiteral(string value)
	{
		return "'" + (value ?? "").Replace("'", "''") + "'";
	}

	public static bool SeekDataByKey3(ref int i)
	{
		string[] slKey2;
		int i_key;
		BoObjectTypes obj_key;
		bool bFound = false;
		obj_key = (BoObjectTypes)(ModMain.cs.GetObjectCode(ModMain.config.SelectSingleNode("Transfer/ObjectCode").InnerText)); 
		ModMain.vBP = InitSboBusinessObject(ref obj_key);
		
		// Copied because key names are overwritten in place with row values below, and the source
		// array must keep its names.
		slKey2 = ClassExtension.DeepCopy(ModMain.cs.FieldsArray()[1]);
		// i_key is the upper bound, so one key gives 0 and three give 2. It chooses the GetBykey
		// arity in the switch below.
		i_key = Information.UBound(slKey2, 1);
		Recordset oRec = (Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);

		try {
			// A DocNum key is resolved to DocEntry in the header table for the object type, and
			// the lookup then uses that entry.
			if (slKey2[0] == "DocNum")
			{
				string table = "";
				switch  (obj_key)
				{
					case BoObjectTypes.oDrafts:
						table = "ODRF";
						break;
					case BoObjectTypes.oInvoices:
						table = "OINV";
						break;
					case BoObjectTypes.oCreditNotes:
						table = "ORIN";
						break;
					case BoObjectTypes.oDeliveryNotes:
						table = "ODLN";
						break;
					case BoObjectTypes.oReturns:
						table = "ORDN";
						break;
					case BoObjectTypes.oOrders:
						table = "ORDR";
						break;
					case BoObjectTypes.oPurchaseInvoices:
						table = "OPCH";
						break;
					case BoObjectTypes.oPurchaseCreditNotes:
						table = "ORPC";
						break;
					case BoObjectTypes.oPurchaseDeliveryNotes:
						table = "OPDN";
						break;
					case BoObjectTypes.oPurchaseReturns:
						table = "ORPD";
						break;
					case BoObjectTypes.oPurchaseOrders:
						table = "OPOR";
						break;
					case BoObjectTypes.oQuotations:
						table = "OQUT";
						break;
					case BoObjectTypes.oPurchaseQuotations:
						table = "OPQT";
						break;
					case BoObjectTypes.oInventoryGenEntry:
						table = "OIGN";
						break;
					case BoObjectTypes.oInventoryGenExit:
						table = "OIGE";
						break;
					case BoObjectTypes.oPurchaseRequest:
						table = "OPRQ";
						break;
					case BoObjectTypes.oIncomingPayments:
						table = "ORCT";
						break;
					case BoObjectTypes.oVendorPayments:
						table = "OVPM";
						break;
					case BoObjectTypes.oCorrectionPurchaseInvoice:
						table = "OPCH";
						break;
					case BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
						table = "OPCH";
						break;
					case BoObjectTypes.oCorrectionInvoice:
						table = "OINV";
						break;
					case BoObjectTypes.oCorrectionInvoiceReversal:
						table = "OINV";
						break;
					case BoObjectTypes.oDownPayments:
						table = "ODPI";
						break;
					case BoObjectTypes.oPurchaseDownPayments:
						table = "ODPO";
						break;
					default:
						break;
				}
				// Row 0 of itemLineArray[1] holds column names and row i holds values. The
				// document number is read from column 1 of row i.
				string strSQL = "select \"DocEntry\" from " + table + " where \"DocNum\" = " + SqlLiteral(itemLineArray[1][i][1]);

				// for AR invoices, add conditions based on subtype and series (if the exist in the transfer file)
				for (int i_Line = 1; i_Line <= Information.UBound(itemLineArray[1][i], 1); i_Line++)
					{
						// Both the enum name and its number are accepted, so "3" or "bod_Bill"
						// adds DocSubType = 'IB'. Any other value adds no condition.
						if (itemLineArray[1][0][i_Line] == "DocumentSubType" && itemLineArray[1][i][i_Line] != "")
						{
							if (itemLineArray[1][i][i_Line] == "bod_InvoiceExempt" || itemLineArray[1][i][i_Line] == "1")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'IE'";
							}
							else if (itemLineArray[1][i][i_Line] == "bod_DebitMemo" || itemLineArray[1][i][i_Line] == "2")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'DN'";
							}
							else if (itemLineArray[1][i][i_Line] == "bod_Bill" || itemLineArray[1][i][i_Line] == "3")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'IB'";
							}
							else if (itemLineArray[1][i][i_Line] == "bod_ExemptBill" || itemLineArray[1][i][i_Line] == "4")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'EB'";
							}
							else if (itemLineArray[1][i][i_Line] == "bod_PurchaseDebitMemo" || itemLineArray[1][i][i_Line] == "5")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'DM'";
							}
							else if (itemLineArray[1][i][i_Line] == "bod_ExportInvoice" || itemLineArray[1][i][i_Line] == "6")
							{
								strSQL = strSQL + " and \"DocSubType\" = 'IX'";
							}
						}
						if (itemLineArray[1][0][i_Line] == "Series" && itemLineArray[1][i][i_Line] != "")
						{
							// Restricting by Series keeps the same number in another series from
							// matching.
							strSQL = strSQL + " and \"Series\" = " + SqlLiteral(itemLineArray[1][i][i_Line]);
						}
					}
				

				oRec.DoQuery(strSQL);		

				// Only the first row is used. With no row, slKey2[0] keeps the text "DocNum" and
				// is passed on as the key.
				if (!oRec.EoF)
				{
					string Field = oRec.Fields.Item(0).Name;
					string Value = (oRec.Fields.Item(0).Value).DTWObjToString();
					slKey2[0] = Value;
				}
			}
			else
			{
				// Each key name is replaced by the value under the column whose trimmed header
				// equals it. A name with no matching column is left unchanged.
				for (int j = 0; j <= i_key; j++)
				{
					for (int col = 0; col <= Information.UBound(itemLineArray[1][0], 1); col++)
					{
						if (slKey2[j] == itemLineArray[1][0][col].Trim())
						{
							slKey2[j] = itemLineArray[1][i][col];
							if (j == i_key)
								break;
						}
					}
				}
			}


			bFound = true;
			// An i_key above 2 matches no case, so bFound stays true and no lookup is made.
			switch (i_key)
			{
				case 0:
					// CallByName binds late, so one call serves every object type.
					bFound = Interaction.CallByName(ModMain.vBP, "GetBykey", CallType.Method, slKey2[0]);
					break;
				case 1:
					if (obj_key == BoObjectTypes.oSpecialPrices)
					{
						// An empty second key makes the lookup use the row's PriceListNum column
						// with the discounts method.
						if (slKey2[1] == "")
						{
							for (int col = 0; col <= Information.UBound(itemLineArray[1][0], 1); col++)
							{
								if (itemLineArray[1][0][col] == "PriceListNum")
								{
									bFound = Interaction.CallByName(ModMain.vBP, "GetBykeyDiscounts", CallType.Method, slKey2[0], itemLineArray[1][i][col].Trim());
									// quit out of for after this
									break;
								}
							}
							break;
						}
						if (slKey2[1].Length >= 1)
						{ 
							// A leading * selects the discounts lookup, and the Substring drops
							// that character, so "*12" gives "12".
							if (slKey2[1].Substring(0, 1) == "*")
							{
								bFound = Interaction.CallByName(ModMain.vBP, "GetBykeyDiscounts", CallType.Method, slKey2[0], slKey2[1].Substring(slKey2[1].Length - (slKey2[1].Length - 1)).Trim());
								break;
							}
						}
						bFound = Interaction.CallByName(ModMain.vBP, "GetBykey", CallType.Method, slKey2[0], slKey2[1]);
						break;
					}
					if (obj_key == BoObjectTypes.oAccountSegmentationCategories)
					{
						// Account segmentation categories take their two keys in reverse order.
						bFound = Interaction.CallByName(ModMain.vBP, "GetBykey", CallType.Method, slKey2[1], slKey2[0]);
						break;
					}
					bFound = Interaction.CallByName(ModMain.vBP, "GetBykey", CallType.Method, slKey2[0], slKey2[1]);
					break;
				case 2:
					bFound = Interaction.CallByName(ModMain.vBP, "GetBykey", CallType.Method, slKey2[0], slKey2[1], slKey2[2]);
					break;
			}
		}
		catch
		{
			// Any exception, whether from the query or from the late-bound call, is reported as
			// not found.
			bFound = false;
		}
		finally
		{
        // The recordset COM object is released on every path, including after an exception.
        if (oRec != null) { if (System.Runtime.InteropServices.Marshal.IsComObject(oRec)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oRec); oRec = null; } 
    }
		return bFound;
	}
}
}

/*
 * Cuts selected field definitions out of a schema text, choosing them by the numeric code bo.
 * EliminateReadOnlyFields first fills two parallel jagged arrays indexed by that code: for each
 * code, row i of one array names a field and row i of the other names the table whose quoted name
 * must appear earlier in the text. Many lists share one field list and differ only in the table
 * name each section gets. Checks on ClassExtension turn a few rows on or off by version. After all
 * lists are built, only the rows for the requested code are applied, each cutting at most one tag;
 * any exception makes the method return null.
 */
using System;
using System.Windows.Forms;
using VB6 = Microsoft.VisualBasic.Compatibility.VB6.Support;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DTW
{
	/// <summary>
	/// Usuwa pola readonly ze schematu
	/// </summary>
	public partial class clsSBOStructure
	{
		//----------------------------------
		#region "Declarations"
		
		#endregion

		//----------------------------------
		#region "Methods"

		public string EliminateReadOnlyFields(string strSchema, int bo)
		{
			// Assigned only just before the successful return. If anything in the body throws, the
			// catch block hands back this still-null value, for example for an index past an
			// array's end or a code whose slot was never filled.
			string returnValue = null;
			// Field names per code: slot n holds the list used when bo equals n. The 4000 slots
			// cover every literal code below, the highest being 3007. Codes taken from elsewhere,
			// such as purchaseRequestId or MapAssetDocument keys, must also be below 4000 or the
			// assignment throws. Slots that are never filled stay null.
			object[][] strFieldForRemove = new object[4000][];
			// Runs parallel to strFieldForRemove: the same slot and row give the table whose
			// quoted name anchors the field search. A null or empty table entry makes the removal
			// loop skip that row. Several blocks below use this to switch rows off.
			object[][] strObjectForRemove = new object[4000][];
			// intStart, intFinish and intCount are 1-based positions from Strings.InStr, which
			// returns 0 when there is no match. intFinish is the opening quote of the field name,
			// intStart the first character to cut and intCount the '>' that ends the cut.
			int intStart = 0;
			int intFinish = 0;
			int intCount = 0;
			int i = 0;
			// Position of the quoted table name. It only sets where the field search begins and
			// does not bound how far that search runs.
			int Pos = 0;
			// Slot 2's list has eight rows, and the table array below pairs rows 0-6 with OCRD and
			// row 7 with OCPR.
			string[] strFieldsStandard = new string[8];
			string[] strObjectsStandard = new string[8];

			try
			{
				strFieldsStandard[0] = "Balance";
				strFieldsStandard[1] = "DNotesBal";
				strFieldsStandard[2] = "OrdersBal";
				strFieldsStandard[3] = "OprCount";
				strFieldsStandard[4] = "DunnLevel";
				strFieldsStandard[5] = "DunnDate";
                strFieldsStandard[6] = "HsBnkIBAN";
                strFieldsStandard[7] = "CntctCode";

				// The inclusive bound fills rows 0 to 6; row 7 belongs to a different table and is
				// set on its own just after.
				for (i = 0; i <= 6; i++)
				{
					strObjectsStandard[i] = "OCRD";
				}
				strObjectsStandard[7] = "OCPR";

				// The string arrays are stored as object[] through array covariance, and the
				// removal loop casts each element back to string before using it.
				strFieldForRemove[2] = (object[])VB6.CopyArray(strFieldsStandard);
				strObjectForRemove[2] = (object[])VB6.CopyArray(strObjectsStandard);

				// Seventeen item rows across five tables: 0-7 OITM, 8-10 OITW, 11 ITM10, 12 ITM3
				// and 13-16 ITM7.
				string[] strFieldsItems = new string[17];
				string[] strObjectsItems = new string[17];

				// Some names repeat for OITM: OnHand at rows 0 and 4, OnOrder at 1 and 6,
				// IsCommited at 2 and 5. Each row cuts only the first match still left in the
				// schema. The repeated row therefore removes the next matching tag after the
				// earlier one has gone.
				strFieldsItems[0] = "OnHand";
				strFieldsItems[1] = "OnOrder";
				strFieldsItems[2] = "IsCommited";
				strFieldsItems[3] = "AvgPrice";
				strFieldsItems[4] = "OnHand";
				strFieldsItems[5] = "IsCommited";
				strFieldsItems[6] = "OnOrder";
				strFieldsItems[7] = "Counted";

				for (i = 0; i <= 7; i++)
				{
					strObjectsItems[i] = "OITM";
				}

				// Counted appears again at row 10 under OITW. That search starts at the OITW name
				// rather than at OITM, so it can reach a different tag than row 7 did.
				strFieldsItems[8] = "WasCounted";
				strFieldsItems[9] = "UserSign";
				strFieldsItems[10] = "Counted";

				for (i = 8; i <= 10; i++)
				{
					strObjectsItems[i] = "OITW";
				}

				// ItemCode is listed twice, under ITM10 and ITM3. Each copy starts searching from
				// its own table name.
				strFieldsItems[11] = "ItemCode";
				strObjectsItems[11] = "ITM10";

				strFieldsItems[12] = "ItemCode";
				strObjectsItems[12] = "ITM3";

				strFieldsItems[13] = "RemainLife";
				strFieldsItems[14] = "DprEnd";
				strFieldsItems[15] = "RemainUnit";
				strFieldsItems[16] = "StanUnit";

				for (i = 13; i <= 16; i++)
				{
					strObjectsItems[i] = "ITM7";
				}

				// Slot 4 receives the item lists; rows 11 and 12 differ only in their table name.
				strFieldForRemove[4] = (object[])VB6.CopyArray(strFieldsItems);
				strObjectForRemove[4] = (object[])VB6.CopyArray(strObjectsItems);

				// This length is shared by the sales-order list and by every table list built from
				// it. The rows fill indexes 0-198 in every version branch, with WtmCode written
				// last at 198.
				int SIZE_OF_ARR = 199;
				// This field list is stored under slot 17 and reused unchanged for slots 13-16,
				// 18-22, 59, 60, 203 and 204, which differ only in their table lists. Adding,
				// removing or reordering a row here shifts the section boundaries that every one
				// of those table lists depends on.
				string[] strFieldsDownPaymentInvoice = new string[SIZE_OF_ARR];
				string[] strObjectsDownPaymentInvoice = new string[SIZE_OF_ARR];

				// Section boundaries inside the 199-row list: arrStart[k] is the first row of
				// section k and arrStart[k+1] the first row after it, so each table loop runs from
				// arrStart[k] to arrStart[k+1] - 1. Tracing the assignments gives 0, 51, 94, 112,
				// 124, 147, 159, 179, 182 and 193 in every version branch. The same array is
				// reused later for other layouts.
				int[] arrStart = new int[10];
				// Write cursor. Each post-increment stores at the current row and then advances,
				// so once a section is written intOdd equals that section's end and can be copied
				// into arrStart.
				int intOdd = 0;
				// id selects arrStart[9], the start of the final six rows (193-198). The lists
				// built from slot 17's field list fill those rows with header, line, numbered-6
				// and OWDDV tables. The service-call block also uses id as the bound when it
				// clears arrStart.
				int id = 9;

				arrStart[0] = 0;

				// When the ClassExtension check against VERSION_9_0_0_PL04 passes, row 0 gets no
				// field. intOdd still advances, so CreateDate stays at row 1 and every later row
				// keeps the same index in both branches.
				if (ClassExtension.IsVersionHigherCheck (ClassExtension.VERSION_9_0_0_PL04))
                {
					intOdd++;
				}
                else
                {
					strFieldsDownPaymentInvoice[intOdd++] = "DocEntry";
				}
				// Rows 1-50 are the ORDR header fields. CANCELED appears at 39 and again at 50, so
				// up to two tags with that name after the ORDR anchor are cut.
				strFieldsDownPaymentInvoice[intOdd++] = "CreateDate";
				strFieldsDownPaymentInvoice[intOdd++] = "UpdateDate";
				strFieldsDownPaymentInvoice[intOdd++] = "FinncPriod";
				strFieldsDownPaymentInvoice[intOdd++] = "TransId";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSum";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumFC";
				strFieldsDownPaymentInvoice[intOdd++] = "NetProc";
				strFieldsDownPaymentInvoice[intOdd++] = "DocTotalSy";
				strFieldsDownPaymentInvoice[intOdd++] = "submitted";
				strFieldsDownPaymentInvoice[intOdd++] = "Segment";
				strFieldsDownPaymentInvoice[intOdd++] = "PickStatus";
				strFieldsDownPaymentInvoice[intOdd++] = "Reserve";
				strFieldsDownPaymentInvoice[intOdd++] = "NCorrInv";
				strFieldsDownPaymentInvoice[intOdd++] = "WTApplied";
				strFieldsDownPaymentInvoice[intOdd++] = "WTAppliedF";
				strFieldsDownPaymentInvoice[intOdd++] = "BoeReserev";
				strFieldsDownPaymentInvoice[intOdd++] = "WTAppliedS";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSum";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "NnSbAmnt";
				strFieldsDownPaymentInvoice[intOdd++] = "NnSbAmntSC";
				strFieldsDownPaymentInvoice[intOdd++] = "NbSbAmntFC";
				strFieldsDownPaymentInvoice[intOdd++] = "ExepAmnt";
				strFieldsDownPaymentInvoice[intOdd++] = "ExepAmntSC";
				strFieldsDownPaymentInvoice[intOdd++] = "ExepAmntFC";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseAmnt";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseAmntSC";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseAmntFC";
				strFieldsDownPaymentInvoice[intOdd++] = "WTSum";
				strFieldsDownPaymentInvoice[intOdd++] = "WTSumSC";
				strFieldsDownPaymentInvoice[intOdd++] = "WTSumFC";
				strFieldsDownPaymentInvoice[intOdd++] = "DocStatus";
				strFieldsDownPaymentInvoice[intOdd++] = "PIndicator";
				strFieldsDownPaymentInvoice[intOdd++] = "DiscSum";
				strFieldsDownPaymentInvoice[intOdd++] = "RoundDifFC";
				strFieldsDownPaymentInvoice[intOdd++] = "RoundDifSy";
				strFieldsDownPaymentInvoice[intOdd++] = "CANCELED";
				strFieldsDownPaymentInvoice[intOdd++] = "SignMsg";
				strFieldsDownPaymentInvoice[intOdd++] = "SignDigest";
				strFieldsDownPaymentInvoice[intOdd++] = "CertifNum";
				strFieldsDownPaymentInvoice[intOdd++] = "KeyVersion";
				strFieldsDownPaymentInvoice[intOdd++] = "EDocNum";
				strFieldsDownPaymentInvoice[intOdd++] = "WddStatus";
				strFieldsDownPaymentInvoice[intOdd++] = "DiscSumFC";
				strFieldsDownPaymentInvoice[intOdd++] = "DiscSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "BPLName";
				strFieldsDownPaymentInvoice[intOdd++] = "VATRegNum";
				strFieldsDownPaymentInvoice[intOdd++] = "CANCELED";
				// arrStart[1] becomes 51. The loop below gives rows 0-50 the table ORDR, including
				// row 0 whichever branch ran above.
				arrStart[1] = intOdd;

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "ORDR";
				}

				// Line section rows 51-93. PickStatus is listed at 51 and again at 81, so two
				// PickStatus tags after the RDR1 anchor can be removed.
				strFieldsDownPaymentInvoice[intOdd++] = "PickStatus";
				strFieldsDownPaymentInvoice[intOdd++] = "PickOty";
				strFieldsDownPaymentInvoice[intOdd++] = "PickIdNo";
				strFieldsDownPaymentInvoice[intOdd++] = "OrigItem";
				// FreeTxt sits at row 55. The removal loop treats this name specially and skips
				// its first match.
				strFieldsDownPaymentInvoice[intOdd++] = "FreeTxt";

				strFieldsDownPaymentInvoice[intOdd++] = "PoTrgNum";
				strFieldsDownPaymentInvoice[intOdd++] = "PoTrgEntry";
				strFieldsDownPaymentInvoice[intOdd++] = "PoLineNum";

				strFieldsDownPaymentInvoice[intOdd++] = "VatAppld";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldFC";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldSC";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatPer";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSum";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVat";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVatlF";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVatS";

				// Row 69 holds VatSum only when versionHighEightOne() is false. Both branches
				// advance intOdd, so TaxPerUnit lands at 70 and the section still ends at 94.
				if (ClassExtension.versionHighEightOne ())
                {
					intOdd++;
				}
                else
                {
					strFieldsDownPaymentInvoice[intOdd++] = "VatSum";
                }

				strFieldsDownPaymentInvoice[intOdd++] = "TaxPerUnit";
				strFieldsDownPaymentInvoice[intOdd++] = "TotInclTax";
				strFieldsDownPaymentInvoice[intOdd++] = "TotalSumSy";

				// Rows 73-80 hold the stock-price fields and row 81 repeats PickStatus. Row 93,
				// OpenInvQty, closes the line section.
				strFieldsDownPaymentInvoice[intOdd++] = "LstBINMPr";
				strFieldsDownPaymentInvoice[intOdd++] = "LstByDsFc";
				strFieldsDownPaymentInvoice[intOdd++] = "LstByDsSc";
				strFieldsDownPaymentInvoice[intOdd++] = "LstByDsSum";
				strFieldsDownPaymentInvoice[intOdd++] = "StckDstFc";
				strFieldsDownPaymentInvoice[intOdd++] = "StckDstSc";
				strFieldsDownPaymentInvoice[intOdd++] = "StckDstSum";
				strFieldsDownPaymentInvoice[intOdd++] = "StckINMPr";

				strFieldsDownPaymentInvoice[intOdd++] = "PickStatus";
				strFieldsDownPaymentInvoice[intOdd++] = "VatWoDpm";
				strFieldsDownPaymentInvoice[intOdd++] = "VatWoDpmFc";
				strFieldsDownPaymentInvoice[intOdd++] = "VatWoDpmSc";
				strFieldsDownPaymentInvoice[intOdd++] = "VisOrder";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseOpnQty";
				strFieldsDownPaymentInvoice[intOdd++] = "PackQty";
				strFieldsDownPaymentInvoice[intOdd++] = "OpenQty";
				strFieldsDownPaymentInvoice[intOdd++] = "OpenSum";
				strFieldsDownPaymentInvoice[intOdd++] = "OpenSumFC";
				strFieldsDownPaymentInvoice[intOdd++] = "OpenSumSys";
				strFieldsDownPaymentInvoice[intOdd++] = "UomCode";
				strFieldsDownPaymentInvoice[intOdd++] = "OpenInvQty";
				// arrStart[2] becomes 94, which the RDR1 loop and every derived list's second loop
				// use as the end of the line section.
				arrStart[2] = intOdd;

				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "RDR1";
				}

				// Rows 94-111 form the third section, 18 rows. The last three are spelled lineVat,
				// lineVatlF and lineVatS. InStr is called with CompareMethod.Binary, so matching
				// is case-sensitive and these strings do not match a capitalised LineVat.
				strFieldsDownPaymentInvoice[intOdd++] = "TotalFrgn";
				strFieldsDownPaymentInvoice[intOdd++] = "TotalSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidToDate";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidFC";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidSys";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumFrgn";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "DedVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "DedVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "IsAcquistn";
				strFieldsDownPaymentInvoice[intOdd++] = "VatApplied";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldFC";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldSC";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "lineVat";
				strFieldsDownPaymentInvoice[intOdd++] = "lineVatlF";
				strFieldsDownPaymentInvoice[intOdd++] = "lineVatS";
				arrStart[3] = intOdd;

				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "RDR2";
				}

				// Rows 112-123 go to INV5V. Every derived list keeps this table name unchanged for
				// these rows.
				strFieldsDownPaymentInvoice[intOdd++] = "Type";
				strFieldsDownPaymentInvoice[intOdd++] = "RoundType";
				strFieldsDownPaymentInvoice[intOdd++] = "Rate";
				strFieldsDownPaymentInvoice[intOdd++] = "Criteria";
				strFieldsDownPaymentInvoice[intOdd++] = "Category";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseType";
				strFieldsDownPaymentInvoice[intOdd++] = "Account";
				strFieldsDownPaymentInvoice[intOdd++] = "LineNum";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseRef";
				strFieldsDownPaymentInvoice[intOdd++] = "Status";

				strFieldsDownPaymentInvoice[intOdd++] = "TrgAbsEntr";
				strFieldsDownPaymentInvoice[intOdd++] = "TrgType";
				arrStart[4] = intOdd;

				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "INV5V";
				}

				// Rows 124-146 form the RDR3 section: the same 18 tax names as rows 94-111 with
				// different capitalisation at the end, followed by five more rows.
				strFieldsDownPaymentInvoice[intOdd++] = "TotalFrgn";
				strFieldsDownPaymentInvoice[intOdd++] = "TotalSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidToDate";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidFC";
				strFieldsDownPaymentInvoice[intOdd++] = "PaidSys";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumFrgn";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumSy";
				strFieldsDownPaymentInvoice[intOdd++] = "DedVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "DedVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "IsAcquistn";
				strFieldsDownPaymentInvoice[intOdd++] = "VatApplied";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldFC";
				strFieldsDownPaymentInvoice[intOdd++] = "VatAppldSC";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumF";
				strFieldsDownPaymentInvoice[intOdd++] = "EquVatSumS";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVat";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVatF";
				strFieldsDownPaymentInvoice[intOdd++] = "LineVatS";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseRef";
				strFieldsDownPaymentInvoice[intOdd++] = "LineNum";
				strFieldsDownPaymentInvoice[intOdd++] = "Status";

				strFieldsDownPaymentInvoice[intOdd++] = "TrgAbsEnt";
				strFieldsDownPaymentInvoice[intOdd++] = "TrgType";
				arrStart[5] = intOdd;

				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "RDR3";
				}

				// Rows 147-158 repeat the twelve names of rows 112-123 for RDR5.
				strFieldsDownPaymentInvoice[intOdd++] = "Type";
				strFieldsDownPaymentInvoice[intOdd++] = "RoundType";
				strFieldsDownPaymentInvoice[intOdd++] = "Rate";
				strFieldsDownPaymentInvoice[intOdd++] = "Criteria";
				strFieldsDownPaymentInvoice[intOdd++] = "Category";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseType";
				strFieldsDownPaymentInvoice[intOdd++] = "Account";
				strFieldsDownPaymentInvoice[intOdd++] = "LineNum";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseRef";
				strFieldsDownPaymentInvoice[intOdd++] = "Status";
				strFieldsDownPaymentInvoice[intOdd++] = "TrgAbsEntr";
				strFieldsDownPaymentInvoice[intOdd++] = "TrgType";
				arrStart[6] = intOdd;

				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "RDR5";
				}

				// Rows 159-178 form the IN10V section, which every derived list also keeps
				// unchanged.
				strFieldsDownPaymentInvoice[intOdd++] = "LineSeq";
				strFieldsDownPaymentInvoice[intOdd++] = "OrderNum";
				strFieldsDownPaymentInvoice[intOdd++] = "SubTotal";
				strFieldsDownPaymentInvoice[intOdd++] = "SubTotalFC";
				strFieldsDownPaymentInvoice[intOdd++] = "SubTotalSC";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSum";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumFC";
				strFieldsDownPaymentInvoice[intOdd++] = "VatSumSC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight1";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight1FC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight1SC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight2";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight2FC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight2SC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight3";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight3FC";
				strFieldsDownPaymentInvoice[intOdd++] = "Freight3SC";
				strFieldsDownPaymentInvoice[intOdd++] = "GTotal";
				strFieldsDownPaymentInvoice[intOdd++] = "GTotalFC";
				strFieldsDownPaymentInvoice[intOdd++] = "GTotalSC";
				arrStart[7] = intOdd;

				// The inclusive bound also writes IN10V to row 179. The RDR4 loop below starts at
				// 179 and overwrites it, so row 179 ends as RDR4.
				for (i = arrStart[6]; i <= arrStart[7]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "IN10V";
				}

				// Rows 179-181 for RDR4; arrStart[8] becomes 182.
				strFieldsDownPaymentInvoice[intOdd++] = "TaxSumSys";
				strFieldsDownPaymentInvoice[intOdd++] = "TaxSumFrgn";
				strFieldsDownPaymentInvoice[intOdd++] = "TaxRate";
				arrStart[8] = intOdd;

				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "RDR4";
				}

				// Rows 182-192 for WTX1; arrStart[9] becomes 193, the start of the last six rows.
				strFieldsDownPaymentInvoice[intOdd++] = "WhtType";
				strFieldsDownPaymentInvoice[intOdd++] = "Category";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseType";
				strFieldsDownPaymentInvoice[intOdd++] = "ApplSumSc";
				strFieldsDownPaymentInvoice[intOdd++] = "ApplSumFc";
				strFieldsDownPaymentInvoice[intOdd++] = "ApplSum";
				strFieldsDownPaymentInvoice[intOdd++] = "Account";
				strFieldsDownPaymentInvoice[intOdd++] = "LineSeq";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseAbs";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseLinNum";
				strFieldsDownPaymentInvoice[intOdd++] = "BaseObjTyp";
				arrStart[9] = intOdd;

				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentInvoice[i] = "WTX1";
				}

				// Rows 193-196 get Printed, DocTotalFC, unitMsr and NumPerMsr only when neither
				// version check is true. Otherwise they stay null in both arrays and the removal
				// loop skips them. Consuming four rows in every branch keeps DunDate at 197 and
				// WtmCode at 198, the rows the derived lists address as arrStart[id] + 4 and + 5.
				if (ClassExtension.versionHighEightOne())
                {
					intOdd = intOdd + 4;
				}
                else if (ClassExtension.versionHighSeven ()) //WERSJA 7
                {
					intOdd = intOdd + 4;
                }
                else  //STARA WERSJA TAK JAK BYŁO
                {
					// The field and table are written to the same row, and intOdd advances on the
					// table line only, so both arrays stay aligned.
					strFieldsDownPaymentInvoice[intOdd] = "Printed";
					strObjectsDownPaymentInvoice[intOdd++] = "ORDR";

					strFieldsDownPaymentInvoice[intOdd] = "DocTotalFC";
					strObjectsDownPaymentInvoice[intOdd++] = "ORDR";

					strFieldsDownPaymentInvoice[intOdd] = "unitMsr";
					strObjectsDownPaymentInvoice[intOdd++] = "RDR1";

					strFieldsDownPaymentInvoice[intOdd] = "NumPerMsr";
					strObjectsDownPaymentInvoice[intOdd++] = "RDR1";
				}

				// Row 197 pairs DunDate with RDR6. Each derived list puts its own numbered-6 table
				// at arrStart[id] + 4 to match this row.
				strFieldsDownPaymentInvoice[intOdd] = "DunDate";
				strObjectsDownPaymentInvoice[intOdd++] = "RDR6";

				// Row 198 is the last slot of the 199-row arrays, so the cursor is not advanced
				// after WtmCode.
				strFieldsDownPaymentInvoice[intOdd] = "WtmCode";
				strObjectsDownPaymentInvoice[intOdd] = "OWDDV";

				// Slot 17 is the only list in this group whose table list was built row by row
				// rather than from the arrStart boundaries.
				strFieldForRemove[17] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice);
				strObjectForRemove[17] = (object[])VB6.CopyArray(strObjectsDownPaymentInvoice);

				// Slot 13's table list: the shared field list is kept and each arrStart section
				// gets an OINV-family table. Rows 112-123 keep INV5V and rows 159-178 keep IN10V,
				// as in every derived list.
				string[] strObjectsDownPaymentInvoiceCredit = new string[SIZE_OF_ARR];

				// Each loop copies one section boundary pair from arrStart, so these loops only
				// stay correct while arrStart still holds the sales-order values computed above.
				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "OINV";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "INV4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentInvoiceCredit[i] = "WTX1";
				}
				// For versionHighSeven() the empty branch leaves rows 193-196 without a table, so
				// those rows are skipped. Otherwise rows 193-194 pair Printed and DocTotalFC with
				// the header table, and rows 195-196 pair unitMsr and NumPerMsr with the line
				// table.
				if (ClassExtension.versionHighSeven ())  //HA, NIE MA TAKICH TABEL W V7
                {
					
				}
                else
                {
					// Both loops use inclusive bounds: rows 193-194 here and rows 195-196 in the
					// next loop.
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentInvoiceCredit[i] = "OINV";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentInvoiceCredit[i] = "INV1";
					}
				}
				// These two rows are set in every version: 197 pairs with DunDate and 198 with
				// WtmCode.
				strObjectsDownPaymentInvoiceCredit[arrStart[id] + 4] = "INV6";
				strObjectsDownPaymentInvoiceCredit[arrStart[id] + 5] = "OWDDV";

				// Slot 13 gets the slot-17 field list, so only its table names set which anchors
				// are searched.
				strFieldForRemove[13] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[13] = (object[])VB6.CopyArray(strObjectsDownPaymentInvoiceCredit);

				// Slot 14's table list uses the ORIN/RIN names. Its version-dependent rows and
				// final two rows are handled the same way as slot 13's.
				string[] strObjectsDownPaymentCredit = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentCredit[i] = "ORIN";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentCredit[i] = "RIN1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentCredit[i] = "RIN2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentCredit[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentCredit[i] = "RIN3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentCredit[i] = "RIN5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentCredit[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentCredit[i] = "RIN4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentCredit[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentCredit[i] = "ORIN";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentCredit[i] = "RIN1";
					}
				}
				// RIN6 pairs with DunDate at row 197; OWDDV at row 198 is the same in every
				// derived list.
				strObjectsDownPaymentCredit[arrStart[id] + 4] = "RIN6";
				strObjectsDownPaymentCredit[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[14] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[14] = (object[])VB6.CopyArray(strObjectsDownPaymentCredit);

				// Slot 15's table list uses the ODLN/DLN names for the same sections.
				string[] strObjectsDeliveryDownPaymentInvoice = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "ODLN";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "DLN1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "DLN2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "DLN3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "DLN5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "DLN4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDeliveryDownPaymentInvoice[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDeliveryDownPaymentInvoice[i] = "ODLN";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDeliveryDownPaymentInvoice[i] = "DLN1";
					}
				}
				// DLN6 goes at row 197 and OWDDV at row 198 for slot 15.
				strObjectsDeliveryDownPaymentInvoice[arrStart[id] + 4] = "DLN6";
				strObjectsDeliveryDownPaymentInvoice[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[15] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[15] = (object[])VB6.CopyArray(strObjectsDeliveryDownPaymentInvoice);

				// Slot 16's table list uses the ORDN/RDN names.
				string[] strObjectsDownPaymentDelivery = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "ORDN";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "RDN1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "RDN2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "RDN3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "RDN5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "RDN4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentDelivery[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentDelivery[i] = "ORDN";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentDelivery[i] = "RDN1";
					}
				}
				// RDN6 pairs with DunDate for slot 16.
				strObjectsDownPaymentDelivery[arrStart[id] + 4] = "RDN6";
				strObjectsDownPaymentDelivery[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[16] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[16] = (object[])VB6.CopyArray(strObjectsDownPaymentDelivery);

				// Slot 18's table list uses the OPCH/PCH names.
				string[] strObjectsDownPaymentPurchaseInvoice = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "OPCH";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "PCH1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "PCH2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "PCH3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "PCH5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "PCH4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentPurchaseInvoice[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentPurchaseInvoice[i] = "OPCH";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentPurchaseInvoice[i] = "PCH1";
					}
				}
				// PCH6 pairs with DunDate for slot 18.
				strObjectsDownPaymentPurchaseInvoice[arrStart[id] + 4] = "PCH6";
				strObjectsDownPaymentPurchaseInvoice[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[18] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[18] = (object[])VB6.CopyArray(strObjectsDownPaymentPurchaseInvoice);

				// Slot 19's table list uses the ORPC/RPC names.
				string[] strObjectsDownPaymentPurchaseCredit = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "ORPC";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "RPC1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "RPC2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "RPC3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "RPC5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "RPC4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentPurchaseCredit[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentPurchaseCredit[i] = "ORPC";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentPurchaseCredit[i] = "RPC1";
					}
				}
				// RPC6 pairs with DunDate for slot 19.
				strObjectsDownPaymentPurchaseCredit[arrStart[id] + 4] = "RPC6";
				strObjectsDownPaymentPurchaseCredit[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[19] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[19] = (object[])VB6.CopyArray(strObjectsDownPaymentPurchaseCredit);

				// Slot 20's table list uses the OPDN/PDN names.
				string[] strObjectsDownPaymentDelInvoice = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "OPDN";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "PDN1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "PDN2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "PDN3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "PDN5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "PDN4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentDelInvoice[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentDelInvoice[i] = "OPDN";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentDelInvoice[i] = "PDN1";
					}
				}
				// PDN6 pairs with DunDate for slot 20.
				strObjectsDownPaymentDelInvoice[arrStart[id] + 4] = "PDN6";
				strObjectsDownPaymentDelInvoice[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[20] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[20] = (object[])VB6.CopyArray(strObjectsDownPaymentDelInvoice);

				// Slot 21's table list uses the ORPD/RPD names.
				string[] strObjectsDownPaymentDelCredit = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "ORPD";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "RPD1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "RPD2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "RPD3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "RPD5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "RPD4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentDelCredit[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentDelCredit[i] = "ORPD";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentDelCredit[i] = "RPD1";
					}
				}
				// RPD6 pairs with DunDate for slot 21.
				strObjectsDownPaymentDelCredit[arrStart[id] + 4] = "RPD6";
				strObjectsDownPaymentDelCredit[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[21] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[21] = (object[])VB6.CopyArray(strObjectsDownPaymentDelCredit);

				// Slot 22's table list uses the OPOR/POR names. It is the last derived list before
				// the quotation blocks, which lay out their rows with fixed indexes instead.
				string[] strObjectsDownPaymentDelPurchase = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "OPOR";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "POR1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "POR2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "POR3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "POR5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "POR4";
				}
				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsDownPaymentDelPurchase[i] = "WTX1";
				}
				if (ClassExtension.versionHighSeven ())
                {
					
				}
                else
                {
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPaymentDelPurchase[i] = "OPOR";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPaymentDelPurchase[i] = "POR1";
					}
				}
				// POR6 pairs with DunDate for slot 22.
				strObjectsDownPaymentDelPurchase[arrStart[id] + 4] = "POR6";
				strObjectsDownPaymentDelPurchase[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[22] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[22] = (object[])VB6.CopyArray(strObjectsDownPaymentDelPurchase);

				// Slot 23 uses fixed indexes instead of the intOdd cursor, so its layout does not
				// depend on arrStart. Rows 0-50 are OQUT, 51-93 QUT1, 94-111 QUT2, 112-134 QUT3,
				// 135-154 IN10V, 155-158 the version-dependent rows, 159 QUT6, 160-162 QUT4 and
				// 163 OWDDV.
				string[] strFieldsQuotation = new string[164];
				string[] strObjectsQuotation = new string[164];

				// Row 0 keeps DocEntry only when the PL04 version check fails. When it passes, the
				// row is overwritten with an empty string.
				strFieldsQuotation[0] = "DocEntry";
                if (ClassExtension.IsVersionHigherCheck (ClassExtension.VERSION_9_0_0_PL04))
                {
					strFieldsQuotation[0] = "";
                }
                else
                {
					
				}
				strFieldsQuotation[1] = "CreateDate";
				strFieldsQuotation[2] = "UpdateDate";
				strFieldsQuotation[3] = "FinncPriod";
				strFieldsQuotation[4] = "TransId";
				strFieldsQuotation[5] = "VatSum";
				strFieldsQuotation[6] = "VatSumSy";
				strFieldsQuotation[7] = "VatSumFC";
				strFieldsQuotation[8] = "NetProc";
				strFieldsQuotation[9] = "DocTotalSy";
				strFieldsQuotation[10] = "submitted";
				strFieldsQuotation[11] = "Segment";
				strFieldsQuotation[12] = "PickStatus";
				strFieldsQuotation[13] = "Reserve";
				strFieldsQuotation[14] = "NCorrInv";
				strFieldsQuotation[15] = "WTApplied";
				strFieldsQuotation[16] = "WTAppliedF";
				strFieldsQuotation[17] = "BoeReserev";
				strFieldsQuotation[18] = "WTAppliedS";
				strFieldsQuotation[19] = "EquVatSum";
				strFieldsQuotation[20] = "EquVatSumF";
				strFieldsQuotation[21] = "EquVatSumS";
				strFieldsQuotation[22] = "NnSbAmnt";
				strFieldsQuotation[23] = "NnSbAmntSC";
				strFieldsQuotation[24] = "NbSbAmntFC";
				strFieldsQuotation[25] = "ExepAmnt";
				strFieldsQuotation[26] = "ExepAmntSC";
				strFieldsQuotation[27] = "ExepAmntFC";
				strFieldsQuotation[28] = "BaseAmnt";
				strFieldsQuotation[29] = "BaseAmntSC";
				strFieldsQuotation[30] = "BaseAmntFC";
				strFieldsQuotation[31] = "WTSum";
				strFieldsQuotation[32] = "WTSumSC";
				strFieldsQuotation[33] = "WTSumFC";
				strFieldsQuotation[34] = "DocStatus";
				strFieldsQuotation[35] = "PIndicator";
				strFieldsQuotation[36] = "DiscSum";
				strFieldsQuotation[37] = "RoundDifFC";
				strFieldsQuotation[38] = "RoundDifSy";
				strFieldsQuotation[39] = "CANCELED";
				strFieldsQuotation[40] = "SignMsg";
				strFieldsQuotation[41] = "SignDigest";
				strFieldsQuotation[42] = "CertifNum";
				strFieldsQuotation[43] = "KeyVersion";
				strFieldsQuotation[44] = "EDocNum";
				strFieldsQuotation[45] = "WddStatus";
				strFieldsQuotation[46] = "DiscSumFC";
				strFieldsQuotation[47] = "DiscSumSy";
				strFieldsQuotation[48] = "BPLName";
				strFieldsQuotation[49] = "VATRegNum";
				strFieldsQuotation[50] = "CANCELED";
				// The inclusive bound gives all 51 header rows, 0 to 50, the table OQUT.
				for (i = 0; i <= 50; i++)
				{
					strObjectsQuotation[i] = "OQUT";
				}
				strFieldsQuotation[51] = "PickStatus";
				strFieldsQuotation[52] = "PickOty";
				strFieldsQuotation[53] = "PickIdNo";
				strFieldsQuotation[54] = "OrigItem";
				strFieldsQuotation[55] = "PoTrgNum";
				strFieldsQuotation[56] = "PoTrgEntry";
				strFieldsQuotation[57] = "PoLineNum";
				strFieldsQuotation[58] = "VatAppld";
				strFieldsQuotation[59] = "VatAppldFC";
				strFieldsQuotation[60] = "VatAppldSC";
				strFieldsQuotation[61] = "EquVatPer";
				strFieldsQuotation[62] = "EquVatSum";
				strFieldsQuotation[63] = "EquVatSumF";
				strFieldsQuotation[64] = "EquVatSumS";
				strFieldsQuotation[65] = "LineVat";
				strFieldsQuotation[66] = "LineVatlF";
				strFieldsQuotation[67] = "LineVatS";
				strFieldsQuotation[69] = "TaxPerUnit";
				strFieldsQuotation[70] = "TotInclTax";
				strFieldsQuotation[71] = "TotalSumSy";
				strFieldsQuotation[72] = "LstBINMPr";
				strFieldsQuotation[73] = "LstByDsFc";
				strFieldsQuotation[74] = "LstByDsSc";
				strFieldsQuotation[75] = "LstByDsSum";
				strFieldsQuotation[76] = "StckDstFc";
				strFieldsQuotation[77] = "StckDstSc";
				strFieldsQuotation[78] = "StckDstSum";
				strFieldsQuotation[79] = "StckINMPr";
				strFieldsQuotation[80] = "PickStatus";
				strFieldsQuotation[81] = "VatWoDpm";
				strFieldsQuotation[82] = "VatWoDpmFc";
				strFieldsQuotation[83] = "VatWoDpmSc";
				strFieldsQuotation[84] = "VisOrder";
				strFieldsQuotation[85] = "BaseOpnQty";
				strFieldsQuotation[86] = "PackQty";
				// FreeTxt sits at row 87 in this list, later than in the sales-order layout. The
				// removal loop still skips its first match.
				strFieldsQuotation[87] = "FreeTxt";
				strFieldsQuotation[88] = "OpenQty";
				strFieldsQuotation[89] = "OpenSum";
				strFieldsQuotation[90] = "OpenSumFC";
				strFieldsQuotation[91] = "OpenSumSys";
				strFieldsQuotation[92] = "UomCode";
				strFieldsQuotation[93] = "OpenInvQty";
				for (i = 51; i <= 93; i++)
				{
					strObjectsQuotation[i] = "QUT1";
				}
				strFieldsQuotation[94] = "TotalFrgn";
				strFieldsQuotation[95] = "TotalSumSy";
				strFieldsQuotation[96] = "PaidToDate";
				strFieldsQuotation[97] = "PaidFC";
				strFieldsQuotation[98] = "PaidSys";
				strFieldsQuotation[99] = "VatSumFrgn";
				strFieldsQuotation[100] = "VatSumSy";
				strFieldsQuotation[101] = "DedVatSumF";
				strFieldsQuotation[102] = "DedVatSumS";
				strFieldsQuotation[103] = "IsAcquistn";
				strFieldsQuotation[104] = "VatApplied";
				strFieldsQuotation[105] = "VatAppldFC";
				strFieldsQuotation[106] = "VatAppldSC";
				strFieldsQuotation[107] = "EquVatSumF";
				strFieldsQuotation[108] = "EquVatSumS";
				// The lowercase lineVat names also appear in this section, and the binary
				// comparison keeps them distinct from LineVat.
				strFieldsQuotation[109] = "lineVat";
				strFieldsQuotation[110] = "lineVatlF";
				strFieldsQuotation[111] = "lineVatS";
				for (i = 94; i <= 111; i++)
				{
					strObjectsQuotation[i] = "QUT2";
				}
				strFieldsQuotation[112] = "TotalFrgn";
				strFieldsQuotation[113] = "TotalSumSy";
				strFieldsQuotation[114] = "PaidToDate";
				strFieldsQuotation[115] = "PaidFC";
				strFieldsQuotation[116] = "PaidSys";
				strFieldsQuotation[117] = "VatSumFrgn";
				strFieldsQuotation[118] = "VatSumSy";
				strFieldsQuotation[119] = "DedVatSumF";
				strFieldsQuotation[120] = "DedVatSumS";
				strFieldsQuotation[121] = "IsAcquistn";
				strFieldsQuotation[122] = "VatApplied";
				strFieldsQuotation[123] = "VatAppldFC";
				strFieldsQuotation[124] = "VatAppldSC";
				strFieldsQuotation[125] = "EquVatSumF";
				strFieldsQuotation[126] = "EquVatSumS";
				strFieldsQuotation[127] = "LineVat";
				strFieldsQuotation[128] = "LineVatF";
				strFieldsQuotation[129] = "LineVatS";
				strFieldsQuotation[130] = "BaseRef";
				strFieldsQuotation[131] = "LineNum";
				strFieldsQuotation[132] = "Status";
				strFieldsQuotation[133] = "TrgAbsEnt";
				strFieldsQuotation[134] = "TrgType";
				for (i = 112; i <= 134; i++)
				{
					strObjectsQuotation[i] = "QUT3";
				}
				// Rows 135-154 are the same twenty totals as the sales-order IN10V section.
				strFieldsQuotation[135] = "LineSeq";
				strFieldsQuotation[136] = "OrderNum";
				strFieldsQuotation[137] = "SubTotal";
				strFieldsQuotation[138] = "SubTotalFC";
				strFieldsQuotation[139] = "SubTotalSC";
				strFieldsQuotation[140] = "VatSum";
				strFieldsQuotation[141] = "VatSumFC";
				strFieldsQuotation[142] = "VatSumSC";
				strFieldsQuotation[143] = "Freight1";
				strFieldsQuotation[144] = "Freight1FC";
				strFieldsQuotation[145] = "Freight1SC";
				strFieldsQuotation[146] = "Freight2";
				strFieldsQuotation[147] = "Freight2FC";
				strFieldsQuotation[148] = "Freight2SC";
				strFieldsQuotation[149] = "Freight3";
				strFieldsQuotation[150] = "Freight3FC";
				strFieldsQuotation[151] = "Freight3SC";
				strFieldsQuotation[152] = "GTotal";
				strFieldsQuotation[153] = "GTotalFC";
				strFieldsQuotation[154] = "GTotalSC";
				for (i = 135; i <= 154; i++)
				{
					strObjectsQuotation[i] = "IN10V";
				}
				// For versionHighSeven() the empty branch leaves rows 155-158 null in both arrays,
				// so they are skipped. Row 159 still follows at its fixed index.
				if (ClassExtension.versionHighSeven ())
                {

				}
                else
                {
					
					strFieldsQuotation[155] = "Printed";
					strObjectsQuotation[155] = "OQUT";
					strFieldsQuotation[156] = "DocTotalFC";
					strObjectsQuotation[156] = "OQUT";
					strFieldsQuotation[157] = "unitMsr";
					strObjectsQuotation[157] = "QUT1";
					strFieldsQuotation[158] = "NumPerMsr";
					strObjectsQuotation[158] = "QUT1";
				}
				// Row 159 pairs DunDate with QUT6, and rows 160-162 are the three tax fields of
				// QUT4.
				strFieldsQuotation[159] = "DunDate";
				strObjectsQuotation[159] = "QUT6";
				strFieldsQuotation[160] = "TaxSumSys";
				strFieldsQuotation[161] = "TaxSumFrgn";
				strFieldsQuotation[162] = "TaxRate";
				for (i = 160; i <= 162; i++)
				{
					strObjectsQuotation[i] = "QUT4";
				}
				strFieldsQuotation[163] = "WtmCode";
				strObjectsQuotation[163] = "OWDDV";

				// Slot 23 holds the sales quotation lists.
				strFieldForRemove[23] = (object[])VB6.CopyArray(strFieldsQuotation);
				strObjectForRemove[23] = (object[])VB6.CopyArray(strObjectsQuotation);

				// Slot 3006 uses the same 164-row fixed layout as slot 23, with OPQT/PQT table
				// names.
				string[] strFieldsPurchaseQuotation = new string[164];
				string[] strObjectsPurchaseQuotation = new string[164];

				// Row 0 is decided directly by the PL04 check: an empty string when it passes,
				// DocEntry when it fails.
				if (ClassExtension.IsVersionHigherCheck (ClassExtension.VERSION_9_0_0_PL04))
				{
					strFieldsPurchaseQuotation[0] = "";
				}
				else
				{
					strFieldsPurchaseQuotation[0] = "DocEntry";
				}
				strFieldsPurchaseQuotation[1] = "CreateDate";
				strFieldsPurchaseQuotation[2] = "UpdateDate";
				strFieldsPurchaseQuotation[3] = "FinncPriod";
				strFieldsPurchaseQuotation[4] = "TransId";
				strFieldsPurchaseQuotation[5] = "VatSum";
				strFieldsPurchaseQuotation[6] = "VatSumSy";
				strFieldsPurchaseQuotation[7] = "VatSumFC";
				strFieldsPurchaseQuotation[8] = "NetProc";
				strFieldsPurchaseQuotation[9] = "DocTotalSy";
				strFieldsPurchaseQuotation[10] = "submitted";
				strFieldsPurchaseQuotation[11] = "Segment";
				strFieldsPurchaseQuotation[12] = "PickStatus";
				strFieldsPurchaseQuotation[13] = "Reserve";
				strFieldsPurchaseQuotation[14] = "NCorrInv";
				strFieldsPurchaseQuotation[15] = "WTApplied";
				strFieldsPurchaseQuotation[16] = "WTAppliedF";
				strFieldsPurchaseQuotation[17] = "BoeReserev";
				strFieldsPurchaseQuotation[18] = "WTAppliedS";
				strFieldsPurchaseQuotation[19] = "EquVatSum";
				strFieldsPurchaseQuotation[20] = "EquVatSumF";
				strFieldsPurchaseQuotation[21] = "EquVatSumS";
				strFieldsPurchaseQuotation[22] = "NnSbAmnt";
				strFieldsPurchaseQuotation[23] = "NnSbAmntSC";
				strFieldsPurchaseQuotation[24] = "NbSbAmntFC";
				strFieldsPurchaseQuotation[25] = "ExepAmnt";
				strFieldsPurchaseQuotation[26] = "ExepAmntSC";
				strFieldsPurchaseQuotation[27] = "ExepAmntFC";
				strFieldsPurchaseQuotation[28] = "BaseAmnt";
				strFieldsPurchaseQuotation[29] = "BaseAmntSC";
				strFieldsPurchaseQuotation[30] = "BaseAmntFC";
				strFieldsPurchaseQuotation[31] = "WTSum";
				strFieldsPurchaseQuotation[32] = "WTSumSC";
				strFieldsPurchaseQuotation[33] = "WTSumFC";
				strFieldsPurchaseQuotation[34] = "DocStatus";
				strFieldsPurchaseQuotation[35] = "PIndicator";
				strFieldsPurchaseQuotation[36] = "DiscSum";
				strFieldsPurchaseQuotation[37] = "RoundDifFC";
				strFieldsPurchaseQuotation[38] = "RoundDifSy";
				strFieldsPurchaseQuotation[39] = "CANCELED";
				strFieldsPurchaseQuotation[40] = "SignMsg";
				strFieldsPurchaseQuotation[41] = "SignDigest";
				strFieldsPurchaseQuotation[42] = "CertifNum";
				strFieldsPurchaseQuotation[43] = "KeyVersion";
				strFieldsPurchaseQuotation[44] = "EDocNum";
				strFieldsPurchaseQuotation[45] = "WddStatus";
				strFieldsPurchaseQuotation[46] = "DiscSumFC";
				strFieldsPurchaseQuotation[47] = "DiscSumSy";
				strFieldsPurchaseQuotation[48] = "BPLName";
				strFieldsPurchaseQuotation[49] = "VATRegNum";
				strFieldsPurchaseQuotation[50] = "CANCELED";
				for (i = 0; i <= 50; i++)
				{
					strObjectsPurchaseQuotation[i] = "OPQT";
				}
				strFieldsPurchaseQuotation[51] = "PickStatus";
				strFieldsPurchaseQuotation[52] = "PickOty";
				strFieldsPurchaseQuotation[53] = "PickIdNo";
				strFieldsPurchaseQuotation[54] = "OrigItem";
				strFieldsPurchaseQuotation[55] = "PoTrgNum";
				strFieldsPurchaseQuotation[56] = "PoTrgEntry";
				strFieldsPurchaseQuotation[57] = "PoLineNum";
				strFieldsPurchaseQuotation[58] = "VatAppld";
				strFieldsPurchaseQuotation[59] = "VatAppldFC";
				strFieldsPurchaseQuotation[60] = "VatAppldSC";
				strFieldsPurchaseQuotation[61] = "EquVatPer";
				strFieldsPurchaseQuotation[62] = "EquVatSum";
				strFieldsPurchaseQuotation[63] = "EquVatSumF";
				strFieldsPurchaseQuotation[64] = "EquVatSumS";
				strFieldsPurchaseQuotation[65] = "LineVat";
				strFieldsPurchaseQuotation[66] = "LineVatlF";
				strFieldsPurchaseQuotation[67] = "LineVatS";
				strFieldsPurchaseQuotation[68] = "";
				strFieldsPurchaseQuotation[69] = "TaxPerUnit";
				strFieldsPurchaseQuotation[70] = "TotInclTax";
				strFieldsPurchaseQuotation[71] = "TotalSumSy";
				strFieldsPurchaseQuotation[72] = "LstBINMPr";
				strFieldsPurchaseQuotation[73] = "LstByDsFc";
				strFieldsPurchaseQuotation[74] = "LstByDsSc";
				strFieldsPurchaseQuotation[75] = "LstByDsSum";
				strFieldsPurchaseQuotation[76] = "StckDstFc";
				strFieldsPurchaseQuotation[77] = "StckDstSc";
				strFieldsPurchaseQuotation[78] = "StckDstSum";
				strFieldsPurchaseQuotation[79] = "StckINMPr";
				strFieldsPurchaseQuotation[80] = "PickStatus";
				strFieldsPurchaseQuotation[81] = "VatWoDpm";
				strFieldsPurchaseQuotation[82] = "VatWoDpmFc";
				strFieldsPurchaseQuotation[83] = "VatWoDpmSc";
				strFieldsPurchaseQuotation[84] = "VisOrder";
				strFieldsPurchaseQuotation[85] = "BaseOpnQty";
				strFieldsPurchaseQuotation[86] = "PackQty";
				strFieldsPurchaseQuotation[87] = "FreeTxt";
				strFieldsPurchaseQuotation[88] = "OpenQty";
				strFieldsPurchaseQuotation[89] = "OpenSum";
				strFieldsPurchaseQuotation[90] = "OpenSumFC";
				strFieldsPurchaseQuotation[91] = "OpenSumSys";
				strFieldsPurchaseQuotation[92] = "UomCode";
				strFieldsPurchaseQuotation[93] = "OpenInvQty";
				for (i = 51; i <= 93; i++)
				{
					strObjectsPurchaseQuotation[i] = "PQT1";
				}
				strFieldsPurchaseQuotation[94] = "TotalFrgn";
				strFieldsPurchaseQuotation[95] = "TotalSumSy";
				strFieldsPurchaseQuotation[96] = "PaidToDate";
				strFieldsPurchaseQuotation[97] = "PaidFC";
				strFieldsPurchaseQuotation[98] = "PaidSys";
				strFieldsPurchaseQuotation[99] = "VatSumFrgn";
				strFieldsPurchaseQuotation[100] = "VatSumSy";
				strFieldsPurchaseQuotation[101] = "DedVatSumF";
				strFieldsPurchaseQuotation[102] = "DedVatSumS";
				strFieldsPurchaseQuotation[103] = "IsAcquistn";
				strFieldsPurchaseQuotation[104] = "VatApplied";
				strFieldsPurchaseQuotation[105] = "VatAppldFC";
				strFieldsPurchaseQuotation[106] = "VatAppldSC";
				strFieldsPurchaseQuotation[107] = "EquVatSumF";
				strFieldsPurchaseQuotation[108] = "EquVatSumS";
				strFieldsPurchaseQuotation[109] = "lineVat";
				strFieldsPurchaseQuotation[110] = "lineVatlF";
				strFieldsPurchaseQuotation[111] = "lineVatS";
				for (i = 94; i <= 111; i++)
				{
					strObjectsPurchaseQuotation[i] = "PQT2";
				}
				strFieldsPurchaseQuotation[112] = "TotalFrgn";
				strFieldsPurchaseQuotation[113] = "TotalSumSy";
				strFieldsPurchaseQuotation[114] = "PaidToDate";
				strFieldsPurchaseQuotation[115] = "PaidFC";
				strFieldsPurchaseQuotation[116] = "PaidSys";
				strFieldsPurchaseQuotation[117] = "VatSumFrgn";
				strFieldsPurchaseQuotation[118] = "VatSumSy";
				strFieldsPurchaseQuotation[119] = "DedVatSumF";
				strFieldsPurchaseQuotation[120] = "DedVatSumS";
				strFieldsPurchaseQuotation[121] = "IsAcquistn";
				strFieldsPurchaseQuotation[122] = "VatApplied";
				strFieldsPurchaseQuotation[123] = "VatAppldFC";
				strFieldsPurchaseQuotation[124] = "VatAppldSC";
				strFieldsPurchaseQuotation[125] = "EquVatSumF";
				strFieldsPurchaseQuotation[126] = "EquVatSumS";
				strFieldsPurchaseQuotation[127] = "LineVat";
				strFieldsPurchaseQuotation[128] = "LineVatF";
				strFieldsPurchaseQuotation[129] = "LineVatS";
				strFieldsPurchaseQuotation[130] = "BaseType";
				strFieldsPurchaseQuotation[131] = "LineNum";
				strFieldsPurchaseQuotation[132] = "Status";
				strFieldsPurchaseQuotation[133] = "TrgAbsEnt";
				strFieldsPurchaseQuotation[134] = "TrgType";
				for (i = 112; i <= 134; i++)
				{
					strObjectsPurchaseQuotation[i] = "PQT3";
				}
				strFieldsPurchaseQuotation[135] = "LineSeq";
				strFieldsPurchaseQuotation[136] = "OrderNum";
				strFieldsPurchaseQuotation[137] = "SubTotal";
				strFieldsPurchaseQuotation[138] = "SubTotalFC";
				strFieldsPurchaseQuotation[139] = "SubTotalSC";
				strFieldsPurchaseQuotation[140] = "VatSum";
				strFieldsPurchaseQuotation[141] = "VatSumFC";
				strFieldsPurchaseQuotation[142] = "VatSumSC";
				strFieldsPurchaseQuotation[143] = "Freight1";
				strFieldsPurchaseQuotation[144] = "Freight1FC";
				strFieldsPurchaseQuotation[145] = "Freight1SC";
				strFieldsPurchaseQuotation[146] = "Freight2";
				strFieldsPurchaseQuotation[147] = "Freight2FC";
				strFieldsPurchaseQuotation[148] = "Freight2SC";
				strFieldsPurchaseQuotation[149] = "Freight3";
				strFieldsPurchaseQuotation[150] = "Freight3FC";
				strFieldsPurchaseQuotation[151] = "Freight3SC";
				strFieldsPurchaseQuotation[152] = "GTotal";
				strFieldsPurchaseQuotation[153] = "GTotalFC";
				strFieldsPurchaseQuotation[154] = "GTotalSC";
				for (i = 135; i <= 154; i++)
				{
					strObjectsPurchaseQuotation[i] = "IN10V";
				}
				// The condition is negated rather than using an empty branch, but the effect
				// matches slot 23: rows 155-158 are filled only when versionHighSeven() is false.
				if (!ClassExtension.versionHighSeven())
				{
					strFieldsPurchaseQuotation[155] = "Printed";
					strObjectsPurchaseQuotation[155] = "OPQT";
					strFieldsPurchaseQuotation[156] = "DocTotalFC";
					strObjectsPurchaseQuotation[156] = "OPQT";
					strFieldsPurchaseQuotation[157] = "unitMsr";
					strObjectsPurchaseQuotation[157] = "PQT1";
					strFieldsPurchaseQuotation[158] = "NumPerMsr";
					strObjectsPurchaseQuotation[158] = "PQT1";
				}
				// Row 159 pairs with PQT6 and rows 160-162 with PQT4. Row 163 ends the list with
				// WtmCode on OWDDV.
				strFieldsPurchaseQuotation[159] = "DunDate";
				strObjectsPurchaseQuotation[159] = "PQT6";
				strFieldsPurchaseQuotation[160] = "TaxSumSys";
				strFieldsPurchaseQuotation[161] = "TaxSumFrgn";
				strFieldsPurchaseQuotation[162] = "TaxRate";
				for (i = 160; i <= 162; i++)
				{
					strObjectsPurchaseQuotation[i] = "PQT4";
				}
				strFieldsPurchaseQuotation[163] = "WtmCode";
				strObjectsPurchaseQuotation[163] = "OWDDV";

				strFieldForRemove[3006] = (object[])VB6.CopyArray(strFieldsPurchaseQuotation);
				strObjectForRemove[3006] = (object[])VB6.CopyArray(strObjectsPurchaseQuotation);

				// Slot 59's table list uses the OIGN/IGN names. It has no WTX1 loop, so rows
				// 182-192 keep a null table and are skipped for this code.
				string[] strObjectsGoodsReceipt = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsGoodsReceipt[i] = "OIGN";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsGoodsReceipt[i] = "IGN1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsGoodsReceipt[i] = "IGN2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsGoodsReceipt[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsGoodsReceipt[i] = "IGN3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsGoodsReceipt[i] = "IGN5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsGoodsReceipt[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsGoodsReceipt[i] = "IGN4";
				}
				// The version-dependent rows 193-196 follow the same rule as in the earlier
				// derived lists, written here as a negated condition.
				if (!ClassExtension.versionHighSeven())
				{
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsGoodsReceipt[i] = "OIGN";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsGoodsReceipt[i] = "IGN1";
					}
				}
				// IGN6 pairs with DunDate at row 197 and OWDDV with WtmCode at row 198.
				strObjectsGoodsReceipt[arrStart[id] + 4] = "IGN6";
				strObjectsGoodsReceipt[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[59] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[59] = (object[])VB6.CopyArray(strObjectsGoodsReceipt);

				// Slot 60's table list uses the OIGE/IGE names. Like slot 59 it omits the WTX1
				// section, so rows 182-192 are skipped.
				string[] strObjectsGoodsIssue = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsGoodsIssue[i] = "OIGE";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsGoodsIssue[i] = "IGE1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsGoodsIssue[i] = "IGE2";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsGoodsIssue[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsGoodsIssue[i] = "IGE3";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsGoodsIssue[i] = "IGE5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsGoodsIssue[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsGoodsIssue[i] = "IGE4";
				}
				if (!ClassExtension.versionHighSeven())
				{
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsGoodsIssue[i] = "OIGE";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsGoodsIssue[i] = "IGE1";
					}
				}
				// IGE6 pairs with DunDate for slot 60.
				strObjectsGoodsIssue[arrStart[id] + 4] = "IGE6";
				strObjectsGoodsIssue[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[60] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[60] = (object[])VB6.CopyArray(strObjectsGoodsIssue);

				// Slot 203's table list uses the ODPI/DPI names. Sections 2 and 4 (rows 94-111 and
				// 124-146) get an empty table name, which IsNullOrEmpty treats like null, so those
				// rows are skipped. The WTX1 section is omitted as in the goods lists.
				string[] strObjectsDownPayment = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsDownPayment[i] = "ODPI";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsDownPayment[i] = "DPI1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsDownPayment[i] = "";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsDownPayment[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsDownPayment[i] = "";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsDownPayment[i] = "DPI5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsDownPayment[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsDownPayment[i] = "DPI4";
				}
				if (!ClassExtension.versionHighSeven())
				{
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsDownPayment[i] = "ODPI";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsDownPayment[i] = "DPI1";
					}
				}
				// DPI6 pairs with DunDate for slot 203.
				strObjectsDownPayment[arrStart[id] + 4] = "DPI6";
				strObjectsDownPayment[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[203] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[203] = (object[])VB6.CopyArray(strObjectsDownPayment);

				// Slot 204's table list uses the ODPO/DPO names, with the same empty sections 2
				// and 4 and no WTX1 section.
				string[] strObjectsPurchaseDownPayment = new string[SIZE_OF_ARR];

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "ODPO";
				}
				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "DPO1";
				}
				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "";
				}
				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "INV5V";
				}
				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "";
				}
				for (i = arrStart[5]; i < arrStart[6]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "DPO5";
				}
				for (i = arrStart[6]; i < arrStart[7]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "IN10V";
				}
				for (i = arrStart[7]; i < arrStart[8]; i++)
				{
					strObjectsPurchaseDownPayment[i] = "DPO4";
				}
				if (!ClassExtension.versionHighSeven())
				{
					for (i = arrStart[id]; i <= arrStart[id] + 1; i++)
					{
						strObjectsPurchaseDownPayment[i] = "ODPO";
					}
					for (i = arrStart[id] + 2; i <= arrStart[id] + 3; i++)
					{
						strObjectsPurchaseDownPayment[i] = "DPO1";
					}
				}
				// DPO6 pairs with DunDate for slot 204. This is the last list that reads the
				// sales-order values in arrStart.
				strObjectsPurchaseDownPayment[arrStart[id] + 4] = "DPO6";
				strObjectsPurchaseDownPayment[arrStart[id] + 5] = "OWDDV";

				strFieldForRemove[204] = (object[])VB6.CopyArray(strFieldsDownPaymentInvoice); //BASED ON STANDARD
				strObjectForRemove[204] = (object[])VB6.CopyArray(strObjectsPurchaseDownPayment);

				// Slot 24 has 53 rows: 0-18 ORCT, 19 RCT1, 20-24 RCT2, 25-26 RCT4, 27 OBOE, 28-50
				// WTX1, 51 OCFT and 52 OWDDV. The last write leaves intOdd at 53, the array
				// length.
				string[] strFieldsIncomingPayment = new string[53];
				string[] strObjectsIncomingPayment = new string[53];

				strFieldsIncomingPayment[0] = "CashSumFC";
				strFieldsIncomingPayment[1] = "CashSumSy";
				strFieldsIncomingPayment[2] = "BoeSumFc";
				strFieldsIncomingPayment[3] = "BoeSumSc";
				strFieldsIncomingPayment[4] = "WtSumFrgn";
				strFieldsIncomingPayment[5] = "WtSumSys";
				strFieldsIncomingPayment[6] = "WtAccount";
				strFieldsIncomingPayment[7] = "WtBaseAmnt";
				strFieldsIncomingPayment[8] = "DocEntry";
				strFieldsIncomingPayment[9] = "BcgSumFC";
				strFieldsIncomingPayment[10] = "UndOvDiff";
				strFieldsIncomingPayment[11] = "UndOvDiffS";
				strFieldsIncomingPayment[12] = "WtBaseSumF";
				strFieldsIncomingPayment[13] = "WtBaseSumS";
				strFieldsIncomingPayment[14] = "Canceled";
				strFieldsIncomingPayment[15] = "UndOvDiffF";
				strFieldsIncomingPayment[16] = "WddStatus";
				strFieldsIncomingPayment[17] = "BPLName";
				strFieldsIncomingPayment[18] = "VATRegNum";
				for (i = 0; i <= 18; i++)
				{
					strObjectsIncomingPayment[i] = "ORCT";
				}
				// Row 19 is a single CheckAbs row tied to RCT1, set directly rather than through a
				// loop.
				strFieldsIncomingPayment[19] = "CheckAbs";
				strObjectsIncomingPayment[19] = "RCT1";
				strFieldsIncomingPayment[20] = "WtAppld";
				strFieldsIncomingPayment[21] = "WtAppldFC";
				strFieldsIncomingPayment[22] = "WtAppldSC";
				strFieldsIncomingPayment[23] = "LinkDate";
				strFieldsIncomingPayment[24] = "DcntSumSy";
				for (i = 20; i <= 24; i++)
				{
					strObjectsIncomingPayment[i] = "RCT2";
				}
				strFieldsIncomingPayment[25] = "LocCode";
				strFieldsIncomingPayment[26] = "EquVatSum";
				for (i = 25; i <= 26; i++)
				{
					strObjectsIncomingPayment[i] = "RCT4";
				}
				strFieldsIncomingPayment[27] = "ControlKey";
				strObjectsIncomingPayment[27] = "OBOE";

				// arrStart[8] and arrStart[9] are overwritten here with 28 and 51. Every list that
				// depends on the sales-order boundaries has to be built above this point.
				intOdd = 28;
				arrStart[8] = intOdd;
				strFieldsIncomingPayment[intOdd++] = "WhtType";
				strFieldsIncomingPayment[intOdd++] = "Category";
				strFieldsIncomingPayment[intOdd++] = "BaseType";
				strFieldsIncomingPayment[intOdd++] = "ApplSumSc";
				strFieldsIncomingPayment[intOdd++] = "ApplSumFc";
				strFieldsIncomingPayment[intOdd++] = "ApplSum";
				strFieldsIncomingPayment[intOdd++] = "Account";
				strFieldsIncomingPayment[intOdd++] = "LineSeq";
				strFieldsIncomingPayment[intOdd++] = "BaseAbs";
				strFieldsIncomingPayment[intOdd++] = "BaseLinNum";
				strFieldsIncomingPayment[intOdd++] = "BaseObjTyp";
				strFieldsIncomingPayment[intOdd++] = "BaseNetSC";
				strFieldsIncomingPayment[intOdd++] = "BaseNetFC";
				strFieldsIncomingPayment[intOdd++] = "BaseNetSum";
				strFieldsIncomingPayment[intOdd++] = "BaseVatSC";
				strFieldsIncomingPayment[intOdd++] = "BaseVatFC";
				strFieldsIncomingPayment[intOdd++] = "BaseVatSum";
				strFieldsIncomingPayment[intOdd++] = "AccBaseSC";
				strFieldsIncomingPayment[intOdd++] = "AccBaseFC";
				strFieldsIncomingPayment[intOdd++] = "AccBaseSum";
				strFieldsIncomingPayment[intOdd++] = "AccWTaxSC";
				strFieldsIncomingPayment[intOdd++] = "AccWTaxFC";
				strFieldsIncomingPayment[intOdd++] = "AccWTaxSum";
				// arrStart[9] becomes 51 after the 23 WTX1 rows (28 + 23).
				arrStart[9] = intOdd;

				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsIncomingPayment[i] = "WTX1";
				}

				// The table is written before the field on the same row, and the post-increment on
				// the field line then moves to the next row. The pair fills rows 51 and 52.
				strObjectsIncomingPayment[intOdd] = "OCFT";
				strFieldsIncomingPayment[intOdd++] = "CFTId";
				strObjectsIncomingPayment[intOdd] = "OWDDV";
				strFieldsIncomingPayment[intOdd++] = "WtmCode";

				// Slot 24 holds the incoming payment lists.
				strFieldForRemove[24] = (object[])VB6.CopyArray(strFieldsIncomingPayment);
				strObjectForRemove[24] = (object[])VB6.CopyArray(strObjectsIncomingPayment);

				// Slot 46 uses the same 53-row layout as slot 24, with OVPM/VPM table names.
				string[] strFieldsVendorPayment = new string[53];
				string[] strObjectsVendorPayment = new string[53];

				strFieldsVendorPayment[0] = "CashSumFC";
				strFieldsVendorPayment[1] = "CashSumSy";
				strFieldsVendorPayment[2] = "BoeSumFc";
				strFieldsVendorPayment[3] = "BoeSumSc";
				strFieldsVendorPayment[4] = "WtSumFrgn";
				strFieldsVendorPayment[5] = "WtSumSys";
				strFieldsVendorPayment[6] = "WtAccount";
				strFieldsVendorPayment[7] = "WtBaseAmnt";
				strFieldsVendorPayment[8] = "DocEntry";
				strFieldsVendorPayment[9] = "BcgSumFC";
				strFieldsVendorPayment[10] = "UndOvDiff";
				strFieldsVendorPayment[11] = "UndOvDiffS";
				strFieldsVendorPayment[12] = "WtBaseSumF";
				strFieldsVendorPayment[13] = "WtBaseSumS";
				strFieldsVendorPayment[14] = "Canceled";
				strFieldsVendorPayment[15] = "UndOvDiffF";
				strFieldsVendorPayment[16] = "WddStatus";
				strFieldsVendorPayment[17] = "BPLName";
				strFieldsVendorPayment[18] = "VATRegNum";
				for (i = 0; i <= 18; i++)
				{
					strObjectsVendorPayment[i] = "OVPM";
				}
				strFieldsVendorPayment[19] = "CheckAbs";
				strObjectsVendorPayment[19] = "VPM1";
				strFieldsVendorPayment[20] = "WtAppld";
				strFieldsVendorPayment[21] = "WtAppldFC";
				strFieldsVendorPayment[22] = "WtAppldSC";
				strFieldsVendorPayment[23] = "LinkDate";
				strFieldsVendorPayment[24] = "DcntSumSy";
				for (i = 20; i <= 24; i++)
				{
					strObjectsVendorPayment[i] = "VPM2";
				}
				strFieldsVendorPayment[25] = "LocCode";
				strFieldsVendorPayment[26] = "EquVatSum";
				for (i = 25; i <= 26; i++)
				{
					strObjectsVendorPayment[i] = "VPM4";
				}
				strFieldsVendorPayment[27] = "ControlKey";
				strObjectsVendorPayment[27] = "OBOE";

				// The cursor and boundaries are reset to the same values as in the incoming
				// payment block, so the WTX1 rows again cover 28-50.
				intOdd = 28;
				arrStart[8] = intOdd;
				strFieldsVendorPayment[intOdd++] = "WhtType";
				strFieldsVendorPayment[intOdd++] = "Category";
				strFieldsVendorPayment[intOdd++] = "BaseType";
				strFieldsVendorPayment[intOdd++] = "ApplSumSc";
				strFieldsVendorPayment[intOdd++] = "ApplSumFc";
				strFieldsVendorPayment[intOdd++] = "ApplSum";
				strFieldsVendorPayment[intOdd++] = "Account";
				strFieldsVendorPayment[intOdd++] = "LineSeq";
				strFieldsVendorPayment[intOdd++] = "BaseAbs";
				strFieldsVendorPayment[intOdd++] = "BaseLinNum";
				strFieldsVendorPayment[intOdd++] = "BaseObjTyp";
				strFieldsVendorPayment[intOdd++] = "BaseNetSC";
				strFieldsVendorPayment[intOdd++] = "BaseNetFC";
				strFieldsVendorPayment[intOdd++] = "BaseNetSum";
				strFieldsVendorPayment[intOdd++] = "BaseVatSC";
				strFieldsVendorPayment[intOdd++] = "BaseVatFC";
				strFieldsVendorPayment[intOdd++] = "BaseVatSum";
				strFieldsVendorPayment[intOdd++] = "AccBaseSC";
				strFieldsVendorPayment[intOdd++] = "AccBaseFC";
				strFieldsVendorPayment[intOdd++] = "AccBaseSum";
				strFieldsVendorPayment[intOdd++] = "AccWTaxSC";
				strFieldsVendorPayment[intOdd++] = "AccWTaxFC";
				strFieldsVendorPayment[intOdd++] = "AccWTaxSum";
				arrStart[9] = intOdd;

				for (i = arrStart[8]; i < arrStart[9]; i++)
				{
					strObjectsVendorPayment[i] = "WTX1";
				}

				strObjectsVendorPayment[intOdd] = "OCFT";
				strFieldsVendorPayment[intOdd++] = "CFTId";
				strObjectsVendorPayment[intOdd] = "OWDDV";
				strFieldsVendorPayment[intOdd++] = "WtmCode";

				// Slot 46 holds the vendor payment lists.
				strFieldForRemove[46] = (object[])VB6.CopyArray(strFieldsVendorPayment);
				strObjectForRemove[46] = (object[])VB6.CopyArray(strObjectsVendorPayment);

				// Slot 140 has 29 rows: 0-15 OPDF, 16-21 PDF1, 22-23 PDF2, 24 PDF3, 25-27 PDF4 and
				// 28 OBOE.
				string[] strFieldsPaymentDraft = new string[29];
				string[] strObjectsPaymentDraft = new string[29];

				strFieldsPaymentDraft[0] = "CashSumFC";
				strFieldsPaymentDraft[1] = "CashSumSy";
				strFieldsPaymentDraft[2] = "BoeSumFc";
				strFieldsPaymentDraft[3] = "BoeSumSc";
				strFieldsPaymentDraft[4] = "WtSumFrgn";
				strFieldsPaymentDraft[5] = "WtSumSys";
				strFieldsPaymentDraft[6] = "WtAccount";
				strFieldsPaymentDraft[7] = "WtBaseAmnt";
				strFieldsPaymentDraft[8] = "DocEntry";
				strFieldsPaymentDraft[9] = "BcgSumFC";
				strFieldsPaymentDraft[10] = "UndOvDiff";
				strFieldsPaymentDraft[11] = "UndOvDiffS";
				strFieldsPaymentDraft[12] = "WtBaseSumF";
				strFieldsPaymentDraft[13] = "WtBaseSumS";
				strFieldsPaymentDraft[14] = "Canceled";
				strFieldsPaymentDraft[15] = "UndOvDiffF";
				for (i = 0; i <= 15; i++)
				{
					strObjectsPaymentDraft[i] = "OPDF";
				}
				strFieldsPaymentDraft[16] = "LineID";
				strFieldsPaymentDraft[17] = "CheckAbs";
				strFieldsPaymentDraft[18] = "WtAppld";
				strFieldsPaymentDraft[19] = "WtAppldFC";
				strFieldsPaymentDraft[20] = "WtAppldSC";
				strFieldsPaymentDraft[21] = "DcntSumSy";
				for (i = 16; i <= 21; i++)
				{
					strObjectsPaymentDraft[i] = "PDF1";
				}
				strFieldsPaymentDraft[22] = "InvoiceId";
				strFieldsPaymentDraft[23] = "LinkDate";
				for (i = 22; i <= 23; i++)
				{
					strObjectsPaymentDraft[i] = "PDF2";
				}
				strFieldsPaymentDraft[24] = "LineID";
				strObjectsPaymentDraft[24] = "PDF3";
				// LineId at row 25 differs in case from LineID at rows 16 and 24. With the binary
				// comparison, each spelling matches only its own case.
				strFieldsPaymentDraft[25] = "LineId";
				strFieldsPaymentDraft[26] = "LocCode";
				strFieldsPaymentDraft[27] = "EquVatSum";
				for (i = 25; i <= 27; i++)
				{
					strObjectsPaymentDraft[i] = "PDF4";
				}
				strFieldsPaymentDraft[28] = "ControlKey";
				strObjectsPaymentDraft[28] = "OBOE";

				strFieldForRemove[140] = (object[])VB6.CopyArray(strFieldsPaymentDraft);
				strObjectForRemove[140] = (object[])VB6.CopyArray(strObjectsPaymentDraft);

				// Slot 1 holds a single row, Finanse on OACT.
				string[] strFieldsAccounts = new string[1];
				string[] strObjectsAccounts = new string[1];

				strFieldsAccounts[0] = "Finanse";
				strObjectsAccounts[0] = "OACT";

				strFieldForRemove[1] = (object[])VB6.CopyArray(strFieldsAccounts);
				strObjectForRemove[1] = (object[])VB6.CopyArray(strObjectsAccounts);

				// Slot 30 has 37 rows: 0-15 OJDT, 16-23 JDT1, 24 OCFT and 25-36 JDT2.
				string[] strFieldsJournalEntry = new string[37];
				string[] strObjectsJournalEntry = new string[37];

				strFieldsJournalEntry[0] = "TransId";
				strFieldsJournalEntry[1] = "Number";
				strFieldsJournalEntry[2] = "FolioNum";
				strFieldsJournalEntry[3] = "FolioPref";
				strFieldsJournalEntry[4] = "Printed";
				strFieldsJournalEntry[5] = "TransType";
				strFieldsJournalEntry[6] = "CreatedBy";
				strFieldsJournalEntry[7] = "BaseRef";
				strFieldsJournalEntry[8] = "WTSum";
				strFieldsJournalEntry[9] = "WTSumSC";
				strFieldsJournalEntry[10] = "WTSumFC";
				strFieldsJournalEntry[11] = "SignMsg";
				strFieldsJournalEntry[12] = "SignDigest";
				strFieldsJournalEntry[13] = "CertifNum";
				strFieldsJournalEntry[14] = "KeyVersion";
				strFieldsJournalEntry[15] = "AgrNo";
				for (i = 0; i <= 15; i++)
				{
					strObjectsJournalEntry[i] = "OJDT";
				}
				strFieldsJournalEntry[16] = "CheckAbs";
				strFieldsJournalEntry[17] = "EquVatSum";
				strFieldsJournalEntry[18] = "SYSEquSum";
				strFieldsJournalEntry[19] = "TotalVat";
				strFieldsJournalEntry[20] = "SYSTVat";
				strFieldsJournalEntry[21] = "BPLName";
				strFieldsJournalEntry[22] = "VatRegNum";
				strFieldsJournalEntry[23] = "Ordered";
				for (i = 16; i <= 23; i++)
				{
					strObjectsJournalEntry[i] = "JDT1";
				}
				// Row 24 ties CFTId to OCFT. The JDT2 section follows from row 25 through the
				// loop's inclusive bound of 36.
				strFieldsJournalEntry[24] = "CFTId";
				strObjectsJournalEntry[24] = "OCFT";
				strFieldsJournalEntry[25] = "Type";
				strFieldsJournalEntry[26] = "RoundType";
				strFieldsJournalEntry[27] = "Rate";
				strFieldsJournalEntry[28] = "Criteria";
				strFieldsJournalEntry[29] = "Category";
				strFieldsJournalEntry[30] = "BaseType";
				strFieldsJournalEntry[31] = "Account";
				strFieldsJournalEntry[32] = "LineNum";
				strFieldsJournalEntry[33] = "BaseRef";
				strFieldsJournalEntry[34] = "Status";
				strFieldsJournalEntry[35] = "TrgAbsEntr";
				strFieldsJournalEntry[36] = "TrgType";
				for (i = 25; i <= 36; i++)
				{
					strObjectsJournalEntry[i] = "JDT2";
				}

				strFieldForRemove[30] = (object[])VB6.CopyArray(strFieldsJournalEntry);
				strObjectForRemove[30] = (object[])VB6.CopyArray(strObjectsJournalEntry);

				// Slot 147 has rows 0-4 on OPYM and rows 5-6 on PYM1.
				string[] strFieldsPaymentMethod = new string[7];
				string[] strObjectsPaymentMethod = new string[7];

				strFieldsPaymentMethod[0] = "UserSign";
				strFieldsPaymentMethod[1] = "CreateDate";
				strFieldsPaymentMethod[2] = "GLAccount";
				strFieldsPaymentMethod[3] = "Branch";
				strFieldsPaymentMethod[4] = "BnkActKey";
				for (i = 0; i <= 4; i++)
				{
					strObjectsPaymentMethod[i] = "OPYM";
				}
				strFieldsPaymentMethod[5] = "PymCode";
				strFieldsPaymentMethod[6] = "CurrName";
				for (i = 5; i <= 6; i++)
				{
					strObjectsPaymentMethod[i] = "PYM1";
				}

				strFieldForRemove[147] = (object[])VB6.CopyArray(strFieldsPaymentMethod);
				strObjectForRemove[147] = (object[])VB6.CopyArray(strObjectsPaymentMethod);

				// Slot 12 has two OUSR rows and one USR3 row.
				string[] strFieldsUsers = new string[3];
				string[] strObjectsUsers = new string[3];

				strFieldsUsers[0] = "INTERNAL_K";
				strFieldsUsers[1] = "GROUPS";
				for (i = 0; i <= 1; i++)
				{
					strObjectsUsers[i] = "OUSR";
				}
				strFieldsUsers[2] = "UserLink";
				strObjectsUsers[2] = "USR3";

				strFieldForRemove[12] = (object[])VB6.CopyArray(strFieldsUsers);
				strObjectForRemove[12] = (object[])VB6.CopyArray(strObjectsUsers);

				// Slot 1179 has six ODRF header rows.
				string[] strFieldsDrafts = new string[6];
				string[] strObjectsDrafts = new string[6];

				strFieldsDrafts[0] = "DocEntry";
				strFieldsDrafts[1] = "CreateDate";
				strFieldsDrafts[2] = "UpdateDate";
				strFieldsDrafts[3] = "FinncPriod";
				strFieldsDrafts[4] = "TransId";
				strFieldsDrafts[5] = "DocNum";
				for (i = 0; i <= 5; i++)
				{
					strObjectsDrafts[i] = "ODRF";
				}

				strFieldForRemove[1179] = (object[])VB6.CopyArray(strFieldsDrafts);
				strObjectForRemove[1179] = (object[])VB6.CopyArray(strObjectsDrafts);

				// Slot 67 has 16 rows: 0-10 OWTR, 11 OWDDV and 12-15 WTR1. DocEntry appears at
				// rows 0 and 12; the second search starts at the WTR1 anchor.
				string[] strFieldsStockTransfer = new string[16];
				string[] strObjectsStockTransfer = new string[16];

				strFieldsStockTransfer[0] = "DocEntry";
				strFieldsStockTransfer[1] = "CreateDate";
				strFieldsStockTransfer[2] = "UpdateDate";
				strFieldsStockTransfer[3] = "FinncPriod";
				strFieldsStockTransfer[4] = "TransId";
				strFieldsStockTransfer[5] = "DocNum";
				strFieldsStockTransfer[6] = "WddStatus";
				strFieldsStockTransfer[7] = "BPLId";
				strFieldsStockTransfer[8] = "BPLName";
				strFieldsStockTransfer[9] = "VATRegNum";
				strFieldsStockTransfer[10] = "ElCoMsg";
				for (i = 0; i <= 10; i++)
				{
					strObjectsStockTransfer[i] = "OWTR";
				}
				strFieldsStockTransfer[11] = "WtmCode";
				strObjectsStockTransfer[11] = "OWDDV";
				strFieldsStockTransfer[12] = "DocEntry";
				strFieldsStockTransfer[13] = "UomCode";
				strFieldsStockTransfer[14] = "OpenQty";
				strFieldsStockTransfer[15] = "OpenInvQty";
				for (i = 12; i <= 15; i++)
				{
					strObjectsStockTransfer[i] = "WTR1";
				}

				strFieldForRemove[67] = (object[])VB6.CopyArray(strFieldsStockTransfer);
				strObjectForRemove[67] = (object[])VB6.CopyArray(strObjectsStockTransfer);

				// Slot 3007 uses the same 16-row layout as slot 67, with OWTQ/WTQ1 table names.
				string[] strFieldsStockTransferRequest = new string[16];
				string[] strObjectsStockTransferRequest = new string[16];

				strFieldsStockTransferRequest[0] = "DocEntry";
				strFieldsStockTransferRequest[1] = "CreateDate";
				strFieldsStockTransferRequest[2] = "UpdateDate";
				strFieldsStockTransferRequest[3] = "FinncPriod";
				strFieldsStockTransferRequest[4] = "TransId";
				strFieldsStockTransferRequest[5] = "DocNum";
				strFieldsStockTransferRequest[6] = "WddStatus";
				strFieldsStockTransferRequest[7] = "BPLId";
				strFieldsStockTransferRequest[8] = "BPLName";
				strFieldsStockTransferRequest[9] = "VATRegNum";
				strFieldsStockTransferRequest[10] = "ElCoMsg";
				for (i = 0; i <= 10; i++)
				{
					strObjectsStockTransferRequest[i] = "OWTQ";
				}
				strFieldsStockTransferRequest[11] = "WtmCode";
				strObjectsStockTransferRequest[11] = "OWDDV";
				strFieldsStockTransferRequest[12] = "DocEntry";
				strFieldsStockTransferRequest[13] = "UomCode";
				strFieldsStockTransferRequest[14] = "OpenQty";
				strFieldsStockTransferRequest[15] = "OpenInvQty";
				for (i = 12; i <= 15; i++)
				{
					strObjectsStockTransferRequest[i] = "WTQ1";
				}

				strFieldForRemove[3007] = (object[])VB6.CopyArray(strFieldsStockTransferRequest);
				strObjectForRemove[3007] = (object[])VB6.CopyArray(strObjectsStockTransferRequest);

				// Slot 7 lists ItemCode and CardCode twice, once for SPP1 and once for SPP2, each
				// anchored on its own table name.
				string[] strFieldsSpecialPrices = new string[4];
				string[] strObjectsSpecialPrices = new string[4];

				strFieldsSpecialPrices[0] = "ItemCode";
				strFieldsSpecialPrices[1] = "CardCode";
				for (i = 0; i <= 1; i++)
				{
					strObjectsSpecialPrices[i] = "SPP1";
				}
				strFieldsSpecialPrices[2] = "ItemCode";
				strFieldsSpecialPrices[3] = "CardCode";
				for (i = 2; i <= 3; i++)
				{
					strObjectsSpecialPrices[i] = "SPP2";
				}

				strFieldForRemove[7] = (object[])VB6.CopyArray(strFieldsSpecialPrices);
				strObjectForRemove[7] = (object[])VB6.CopyArray(strObjectsSpecialPrices);

				// Slot 191 has 25 rows: 0-15 OSCL, 16 SCL5, 17-19 SCL4, 20 SCL1 and 21-24 SCL6.
				// The last write leaves intOdd at 25, the array length.
				string[] strFieldsServiceCall = new string[25];
				string[] strObjectsServiceCall = new string[25];

				// This loop clears arrStart[0] through arrStart[8] (i < id) before reuse.
				// arrStart[9] keeps 51 from the vendor payment block, but nothing in this list
				// reads it.
				intOdd = 0;
				for (i = 0; i < id; i++)
				{
					arrStart[i] = 0;
				}
				strFieldsServiceCall[intOdd++] = "callID";
				strFieldsServiceCall[intOdd++] = "cntrctDate";
				strFieldsServiceCall[intOdd++] = "itemGroup";
				strFieldsServiceCall[intOdd++] = "responder";
				strFieldsServiceCall[intOdd++] = "UpdateTime";
				strFieldsServiceCall[intOdd++] = "respByTime";
				strFieldsServiceCall[intOdd++] = "respByDate";
				strFieldsServiceCall[intOdd++] = "resolOnDat";
				strFieldsServiceCall[intOdd++] = "respOnTime";
				strFieldsServiceCall[intOdd++] = "respOnDate";
				strFieldsServiceCall[intOdd++] = "AssignDate";
				strFieldsServiceCall[intOdd++] = "respAssign";
				strFieldsServiceCall[intOdd++] = "isEntitled";
				strFieldsServiceCall[intOdd++] = "resolOnTim";
				strFieldsServiceCall[intOdd++] = "AssignTime";
				strFieldsServiceCall[intOdd++] = "PIndicator";
				arrStart[1] = intOdd;

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsServiceCall[i] = "OSCL";
				}

				// Even a one-row section records its end, so the SCL5 loop covers exactly row 16.
				strFieldsServiceCall[intOdd++] = "Line";
				arrStart[2] = intOdd;

				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsServiceCall[i] = "SCL5";
				}

				strFieldsServiceCall[intOdd++] = "Line";
				strFieldsServiceCall[intOdd++] = "PartType";
				strFieldsServiceCall[intOdd++] = "DocPstDate";
				arrStart[3] = intOdd;

				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsServiceCall[i] = "SCL4";
				}

				// Row 20 is spelled "line" in lowercase and, under the binary comparison, matches
				// only that exact case.
				strFieldsServiceCall[intOdd++] = "line";
				arrStart[4] = intOdd;

				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsServiceCall[i] = "SCL1";
				}

				strFieldsServiceCall[intOdd++] = "Line";
				strFieldsServiceCall[intOdd++] = "RemSent";
				strFieldsServiceCall[intOdd++] = "RemDate";
				strFieldsServiceCall[intOdd++] = "RemTime";
				arrStart[5] = intOdd;

				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsServiceCall[i] = "SCL6";
				}

				// Slot 191 holds the service call lists.
				strFieldForRemove[191] = (object[])VB6.CopyArray(strFieldsServiceCall);
				strObjectForRemove[191] = (object[])VB6.CopyArray(strObjectsServiceCall);

				// Slot 126 holds a single UserSign row on OSTA.
				string[] strFieldsSalesTaxAuthority = new string[1];
				string[] strObjectsSalesTaxAuthority = new string[1];

				strFieldsSalesTaxAuthority[0] = "UserSign";
				strObjectsSalesTaxAuthority[0] = "OSTA";

				strFieldForRemove[126] = (object[])VB6.CopyArray(strFieldsSalesTaxAuthority);
				strObjectForRemove[126] = (object[])VB6.CopyArray(strObjectsSalesTaxAuthority);

				// Slot 97 is filled only when versionHighSeven() is true. Otherwise the slot still
				// receives two all-null 31-row arrays, so the removal loop runs 31 times and skips
				// every row.
				string[] strFieldsSalesOpportunity = new string[31];
				string[] strObjectsSalesOpportunity = new string[31];

				if (ClassExtension.versionHighSeven())
				{
					strFieldsSalesOpportunity[0] = "OpprId";
					strFieldsSalesOpportunity[1] = "MaxSumLoc";
					strFieldsSalesOpportunity[2] = "MaxSumSys";
					strFieldsSalesOpportunity[3] = "WtSumLoc";
					strFieldsSalesOpportunity[4] = "WtSumSys";
					strFieldsSalesOpportunity[5] = "PrcnProf";
					strFieldsSalesOpportunity[6] = "RealSumSys";
					strFieldsSalesOpportunity[7] = "RealProfL";
					strFieldsSalesOpportunity[8] = "RealProfS";
					strFieldsSalesOpportunity[9] = "CloPrcnt";
					strFieldsSalesOpportunity[10] = "StepLast";
					strFieldsSalesOpportunity[11] = "DocType";
					strFieldsSalesOpportunity[12] = "CardName";
					strFieldsSalesOpportunity[13] = "DocChkbox";
					strFieldsSalesOpportunity[14] = "DocNum";
					strFieldsSalesOpportunity[15] = "CloseDate";
					for (i = 0; i <= 15; i++)
					{
						strObjectsSalesOpportunity[i] = "OOPR";
					}
					// Rows 16-22 are on OPR1, followed by two-row sections for OPR3, OPR2, OPR4
					// and OPR5 (rows 23-30).
					strFieldsSalesOpportunity[16] = "Line";
					strFieldsSalesOpportunity[17] = "MaxSumSys";
					strFieldsSalesOpportunity[18] = "Linked";
					strFieldsSalesOpportunity[19] = "Status";
					strFieldsSalesOpportunity[20] = "WtSumLoc";
					strFieldsSalesOpportunity[21] = "WtSumSys";
					strFieldsSalesOpportunity[22] = "OpprId";
					for (i = 16; i <= 22; i++)
					{
						strObjectsSalesOpportunity[i] = "OPR1";
					}
					strFieldsSalesOpportunity[23] = "Line";
					strFieldsSalesOpportunity[24] = "OpportId";
					for (i = 23; i <= 24; i++)
					{
						strObjectsSalesOpportunity[i] = "OPR3";
					}
					strFieldsSalesOpportunity[25] = "Line";
					strFieldsSalesOpportunity[26] = "OpportId";
					for (i = 25; i <= 26; i++)
					{
						strObjectsSalesOpportunity[i] = "OPR2";
					}
					strFieldsSalesOpportunity[27] = "Line";
					strFieldsSalesOpportunity[28] = "OprId";
					for (i = 27; i <= 28; i++)
					{
						strObjectsSalesOpportunity[i] = "OPR4";
					}
					strFieldsSalesOpportunity[29] = "Line";
					strFieldsSalesOpportunity[30] = "OpportId";
					for (i = 29; i <= 30; i++)
					{
						strObjectsSalesOpportunity[i] = "OPR5";
					}
				}

				strFieldForRemove[97] = (object[])VB6.CopyArray(strFieldsSalesOpportunity);
				strObjectForRemove[97] = (object[])VB6.CopyArray(strObjectsSalesOpportunity);

				// Slot 198 holds a single AbsID row on OFCT, and slot 66 below a single Uom row on
				// ITT1.
				string[] strFieldsForecast = new string[1];
				string[] strObjectsForecast = new string[1];

				strFieldsForecast[0] = "AbsID";
				strObjectsForecast[0] = "OFCT";

				strFieldForRemove[198] = (object[])VB6.CopyArray(strFieldsForecast);
				strObjectForRemove[198] = (object[])VB6.CopyArray(strObjectsForecast);

				string[] strFieldsProductTree = new string[1];
				string[] strObjectsProductTree = new string[1];

				strFieldsProductTree[0] = "Uom";
				strObjectsProductTree[0] = "ITT1";

				strFieldForRemove[66] = (object[])VB6.CopyArray(strFieldsProductTree);
				strObjectForRemove[66] = (object[])VB6.CopyArray(strObjectsProductTree);

				// Slot 202 has rows 0-10 on OWOR and rows 11-14 on WOR1. DocEntry appears in both
				// sections, each anchored on its own table.
				string[] strFieldsProductionOrder = new string[15];
				string[] strObjectsProductionOrder = new string[15];

				strFieldsProductionOrder[0] = "DocEntry";
				strFieldsProductionOrder[1] = "DocNum";
				strFieldsProductionOrder[2] = "CmpltQty";
				strFieldsProductionOrder[3] = "RjctQty";
				strFieldsProductionOrder[4] = "OriginType";
				strFieldsProductionOrder[5] = "UserSign";
				strFieldsProductionOrder[6] = "RlsDate";
				strFieldsProductionOrder[7] = "Uom";
				strFieldsProductionOrder[8] = "TransId";
				strFieldsProductionOrder[9] = "CreateDate";
				strFieldsProductionOrder[10] = "Printed";
				for (i = 0; i <= 10; i++)
				{
					strObjectsProductionOrder[i] = "OWOR";
				}
				strFieldsProductionOrder[11] = "DocEntry";
				strFieldsProductionOrder[12] = "LineNum";
				strFieldsProductionOrder[13] = "IssuedQty";
				strFieldsProductionOrder[14] = "wareHouse";
				for (i = 11; i <= 14; i++)
				{
					strObjectsProductionOrder[i] = "WOR1";
				}

				strFieldForRemove[202] = (object[])VB6.CopyArray(strFieldsProductionOrder);
				strObjectForRemove[202] = (object[])VB6.CopyArray(strObjectsProductionOrder);

				// Slot 162 has rows 0-8 on OMRV and rows 9-14 on MRV1, with DocEntry again in
				// both.
				string[] strFieldsMaterialRevaluation = new string[15];
				string[] strObjectsMaterialRevaluation = new string[15];

				strFieldsMaterialRevaluation[0] = "DocNum";
				strFieldsMaterialRevaluation[1] = "Ref1";
				strFieldsMaterialRevaluation[2] = "DocTime";
				strFieldsMaterialRevaluation[3] = "DocEntry";
				strFieldsMaterialRevaluation[4] = "CreateDate";
				strFieldsMaterialRevaluation[5] = "UpdateDate";
				strFieldsMaterialRevaluation[6] = "TransId";
				strFieldsMaterialRevaluation[7] = "DataSource";
				strFieldsMaterialRevaluation[8] = "UserSign";
				for (i = 0; i <= 8; i++)
				{
					strObjectsMaterialRevaluation[i] = "OMRV";
				}
				strFieldsMaterialRevaluation[9] = "LineNum";
				strFieldsMaterialRevaluation[10] = "Dscription";
				strFieldsMaterialRevaluation[11] = "ROnHand";
				strFieldsMaterialRevaluation[12] = "LineTotal";
				strFieldsMaterialRevaluation[13] = "DocEntry";
				strFieldsMaterialRevaluation[14] = "RToStock";
				for (i = 9; i <= 14; i++)
				{
					strObjectsMaterialRevaluation[i] = "MRV1";
				}

				strFieldForRemove[162] = (object[])VB6.CopyArray(strFieldsMaterialRevaluation);
				strObjectForRemove[162] = (object[])VB6.CopyArray(strObjectsMaterialRevaluation);

				// Slot 28 uses the same 37-row layout as slot 30, with OBTF/BTF1/BTF2 table names.
				string[] strFieldsJournalVoucher = new string[37];
				string[] strObjectsJournalVoucher = new string[37];

				strFieldsJournalVoucher[0] = "TransId";
				strFieldsJournalVoucher[1] = "Number";
				strFieldsJournalVoucher[2] = "FolioNum";
				strFieldsJournalVoucher[3] = "FolioPref";
				strFieldsJournalVoucher[4] = "Printed";
				strFieldsJournalVoucher[5] = "TransType";
				strFieldsJournalVoucher[6] = "CreatedBy";
				strFieldsJournalVoucher[7] = "BaseRef";
				strFieldsJournalVoucher[8] = "WTSum";
				strFieldsJournalVoucher[9] = "WTSumSC";
				strFieldsJournalVoucher[10] = "WTSumFC";
				strFieldsJournalVoucher[11] = "SignMsg";
				strFieldsJournalVoucher[12] = "SignDigest";
				strFieldsJournalVoucher[13] = "CertifNum";
				strFieldsJournalVoucher[14] = "KeyVersion";
				strFieldsJournalVoucher[15] = "AgrNo";
				for (i = 0; i <= 15; i++)
				{
					strObjectsJournalVoucher[i] = "OBTF";
				}
				strFieldsJournalVoucher[16] = "CheckAbs";
				strFieldsJournalVoucher[17] = "EquVatSum";
				strFieldsJournalVoucher[18] = "SYSEquSum";
				strFieldsJournalVoucher[19] = "TotalVat";
				strFieldsJournalVoucher[20] = "SYSTVat";
				strFieldsJournalVoucher[21] = "BPLName";
				strFieldsJournalVoucher[22] = "VatRegNum";
				strFieldsJournalVoucher[23] = "Ordered";
				for (i = 16; i <= 23; i++)
				{
					strObjectsJournalVoucher[i] = "BTF1";
				}
				strFieldsJournalVoucher[24] = "CFTId";
				strObjectsJournalVoucher[24] = "OCFT";
				strFieldsJournalVoucher[25] = "Type";
				strFieldsJournalVoucher[26] = "RoundType";
				strFieldsJournalVoucher[27] = "Rate";
				strFieldsJournalVoucher[28] = "Criteria";
				strFieldsJournalVoucher[29] = "Category";
				strFieldsJournalVoucher[30] = "BaseType";
				strFieldsJournalVoucher[31] = "Account";
				strFieldsJournalVoucher[32] = "LineNum";
				strFieldsJournalVoucher[33] = "BaseRef";
				strFieldsJournalVoucher[34] = "Status";
				strFieldsJournalVoucher[35] = "TrgAbsEntr";
				strFieldsJournalVoucher[36] = "TrgType";
				for (i = 25; i <= 36; i++)
				{
					strObjectsJournalVoucher[i] = "BTF2";
				}

				strFieldForRemove[28] = (object[])VB6.CopyArray(strFieldsJournalVoucher);
				strObjectForRemove[28] = (object[])VB6.CopyArray(strObjectsJournalVoucher);

				// Slot 117 holds a single Numerator row on ODDG.
				string[] strFieldsDunningTerm = new string[1];
				string[] strObjectsDunningTerm = new string[1];

				strFieldsDunningTerm[0] = "Numerator";
				strObjectsDunningTerm[0] = "ODDG";

				strFieldForRemove[117] = (object[])VB6.CopyArray(strFieldsDunningTerm);
				strObjectForRemove[117] = (object[])VB6.CopyArray(strObjectsDunningTerm);

				// Slot 182 has four OBOT rows and one BOT1 row.
				string[] strFieldsBillOfExchange = new string[5];
				string[] strObjectsBillOfExchange = new string[5];

				strFieldsBillOfExchange[0] = "TranDate";
				strFieldsBillOfExchange[1] = "TranTime";
				strFieldsBillOfExchange[2] = "TransId";
				strFieldsBillOfExchange[3] = "AbsEntry";
				for (i = 0; i <= 3; i++)
				{
					strObjectsBillOfExchange[i] = "OBOT";
				}
				strFieldsBillOfExchange[4] = "DueDate";
				strObjectsBillOfExchange[4] = "BOT1";

				strFieldForRemove[182] = (object[])VB6.CopyArray(strFieldsBillOfExchange);
				strObjectForRemove[182] = (object[])VB6.CopyArray(strObjectsBillOfExchange);

				// Slot 77 has rows 0-13 on OBGT and rows 14-28 on BGT1, many with the same names
				// as the header rows.
				string[] strFieldsBudget = new string[29];
				string[] strObjectsBudget = new string[29];

				strFieldsBudget[0] = "FtrODRSSum";
				strFieldsBudget[1] = "FtrODRLSum";
				strFieldsBudget[2] = "FtrOCRSSum";
				strFieldsBudget[3] = "FtrOCRLSum";
				strFieldsBudget[4] = "FtrIDRSSum";
				strFieldsBudget[5] = "FtrIDRLSum";
				strFieldsBudget[6] = "FtrICRSSum";
				strFieldsBudget[7] = "FtrICRLSum";
				strFieldsBudget[8] = "FinancYear";
				strFieldsBudget[9] = "DebRSTotal";
				strFieldsBudget[10] = "DebRLTotal";
				strFieldsBudget[11] = "CrdRSTotal";
				strFieldsBudget[12] = "CrdRLTotal";
				strFieldsBudget[13] = "AbsId";
				for (i = 0; i <= 13; i++)
				{
					strObjectsBudget[i] = "OBGT";
				}
				strFieldsBudget[14] = "MonthPrcnt";
				strFieldsBudget[15] = "FtrODRSSum";
				strFieldsBudget[16] = "FtrODRLSum";
				strFieldsBudget[17] = "FtrOCRSSum";
				strFieldsBudget[18] = "FtrOCRLSum";
				strFieldsBudget[19] = "FtrICRSSum";
				strFieldsBudget[20] = "FtrIDRSSum";
				strFieldsBudget[21] = "FtrICRLSum";
				strFieldsBudget[22] = "DebRSTotal";
				strFieldsBudget[23] = "DebRLTotal";
				strFieldsBudget[24] = "CredRLTotal";
				strFieldsBudget[25] = "CrdRSTotal";
				strFieldsBudget[26] = "BudgId";
				strFieldsBudget[27] = "AcctCode";
				strFieldsBudget[28] = "FtrIDRLSum";
				for (i = 14; i <= 28; i++)
				{
					strObjectsBudget[i] = "BGT1";
				}

				strFieldForRemove[77] = (object[])VB6.CopyArray(strFieldsBudget);
				strObjectForRemove[77] = (object[])VB6.CopyArray(strObjectsBudget);

				// Slot 152 holds TableID on CUFD, and slot 52 below holds BalanceAcc on OITB.
				string[] strFieldsUserFields = new string[1];
				string[] strObjectsUserFields = new string[1];

				strFieldsUserFields[0] = "TableID";
				strObjectsUserFields[0] = "CUFD";

				strFieldForRemove[152] = (object[])VB6.CopyArray(strFieldsUserFields);
				strObjectForRemove[152] = (object[])VB6.CopyArray(strObjectsUserFields);

				string[] strFieldsItemGroup = new string[1];
				string[] strObjectsItemGroup = new string[1];

				strFieldsItemGroup[0] = "BalanceAcc";
				strObjectsItemGroup[0] = "OITB";

				strFieldForRemove[52] = (object[])VB6.CopyArray(strFieldsItemGroup);
				strObjectForRemove[52] = (object[])VB6.CopyArray(strObjectsItemGroup);

				// The asset lists use plain words as table names: rows 0-2 on AssetDocument and
				// rows 3-4 on AssetDocumentLine. For these codes the removal loop starts the cut
				// at the nearest '<' instead of a fixed offset.
				string[] strFieldsAssetDocument = new string[5];
				string[] strObjectsAssetDocument = new string[5];

				strFieldsAssetDocument[0] = "Currency";
				strFieldsAssetDocument[1] = "DocumentTotalFC";
				strFieldsAssetDocument[2] = "DocumentTotalSC";
				for (i = 0; i < 3; i++)
				{
					strObjectsAssetDocument[i] = "AssetDocument";
				}
				strFieldsAssetDocument[3] = "TotalFC";
				strFieldsAssetDocument[4] = "TotalSC";
				for (i = 3; i < 5; i++)
				{
					strObjectsAssetDocument[i] = "AssetDocumentLine";
				}

				// Every key of MapAssetDocument gets the same five-row list, so those codes share
				// one set of rows. A key outside 0-3999 would throw and send the method to its
				// catch block.
				foreach (int assetObjectType in MapAssetDocument.Keys)
				{
					strFieldForRemove[assetObjectType] = (object[])VB6.CopyArray(strFieldsAssetDocument);
					strObjectForRemove[assetObjectType] = (object[])VB6.CopyArray(strObjectsAssetDocument);
				}

				// Slot 247 has BPLId on BPL1 and BPLId plus TributID on BPL2.
				string[] strFieldsBusinessPlace = new string[3];
				string[] strObjectsBusinessPlace = new string[3];

				strFieldsBusinessPlace[0] = "BPLId";
				strFieldsBusinessPlace[1] = "BPLId";
				strFieldsBusinessPlace[2] = "TributID";
				strObjectsBusinessPlace[0] = "BPL1";
				strObjectsBusinessPlace[1] = "BPL2";
				strObjectsBusinessPlace[2] = "BPL2";

				strFieldForRemove[247] = (object[])VB6.CopyArray(strFieldsBusinessPlace);
				strObjectForRemove[247] = (object[])VB6.CopyArray(strObjectsBusinessPlace);

				// Slot 146 holds a single Code row on OCYC.
				string[] strFieldsCycle = new string[1];
				string[] strObjectsCycle = new string[1];

				strFieldsCycle[0] = "Code";
				strObjectsCycle[0] = "OCYC";

				strFieldForRemove[146] = (object[])VB6.CopyArray(strFieldsCycle);
				strObjectForRemove[146] = (object[])VB6.CopyArray(strObjectsCycle);

				// The purchase request lists use the intOdd cursor but have their own layout: 0-49
				// OPRQ, 50-92 PRQ1, 93-110 PRQ2, 111-129 IN10V, 130-132 PRQ4 and 133 OWDDV. Rows
				// 134-198 stay null and are skipped.
				string[] strFieldsPurchaseRequest = new string[SIZE_OF_ARR];
				string[] strObjectsPurchaseRequest = new string[SIZE_OF_ARR];

				// The cursor and arrStart[0] are reset, and the later boundaries are written as
				// each section ends, so none of the values left by the service call block are
				// read.
				intOdd = 0;
				arrStart[0] = 0;
				strFieldsPurchaseRequest[intOdd++] = "CreateDate";
				strFieldsPurchaseRequest[intOdd++] = "UpdateDate";
				strFieldsPurchaseRequest[intOdd++] = "FinncPriod";
				strFieldsPurchaseRequest[intOdd++] = "TransId";
				strFieldsPurchaseRequest[intOdd++] = "VatSum";
				strFieldsPurchaseRequest[intOdd++] = "VatSumSy";
				strFieldsPurchaseRequest[intOdd++] = "VatSumFC";
				strFieldsPurchaseRequest[intOdd++] = "NetProc";
				strFieldsPurchaseRequest[intOdd++] = "DocTotalSy";
				strFieldsPurchaseRequest[intOdd++] = "submitted";
				strFieldsPurchaseRequest[intOdd++] = "Segment";
				strFieldsPurchaseRequest[intOdd++] = "PickStatus";
				strFieldsPurchaseRequest[intOdd++] = "Reserve";
				strFieldsPurchaseRequest[intOdd++] = "NCorrInv";
				strFieldsPurchaseRequest[intOdd++] = "WTApplied";
				strFieldsPurchaseRequest[intOdd++] = "WTAppliedF";
				strFieldsPurchaseRequest[intOdd++] = "BoeReserev";
				strFieldsPurchaseRequest[intOdd++] = "WTAppliedS";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSum";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumF";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumS";
				strFieldsPurchaseRequest[intOdd++] = "NnSbAmnt";
				strFieldsPurchaseRequest[intOdd++] = "NnSbAmntSC";
				strFieldsPurchaseRequest[intOdd++] = "NbSbAmntFC";
				strFieldsPurchaseRequest[intOdd++] = "ExepAmnt";
				strFieldsPurchaseRequest[intOdd++] = "ExepAmntSC";
				strFieldsPurchaseRequest[intOdd++] = "ExepAmntFC";
				strFieldsPurchaseRequest[intOdd++] = "BaseAmnt";
				strFieldsPurchaseRequest[intOdd++] = "BaseAmntSC";
				strFieldsPurchaseRequest[intOdd++] = "BaseAmntFC";
				strFieldsPurchaseRequest[intOdd++] = "WTSum";
				strFieldsPurchaseRequest[intOdd++] = "WTSumSC";
				strFieldsPurchaseRequest[intOdd++] = "WTSumFC";
				strFieldsPurchaseRequest[intOdd++] = "DocStatus";
				strFieldsPurchaseRequest[intOdd++] = "PIndicator";
				strFieldsPurchaseRequest[intOdd++] = "DiscSum";
				strFieldsPurchaseRequest[intOdd++] = "RoundDifFC";
				strFieldsPurchaseRequest[intOdd++] = "RoundDifSy";
				strFieldsPurchaseRequest[intOdd++] = "CANCELED";
				strFieldsPurchaseRequest[intOdd++] = "SignMsg";
				strFieldsPurchaseRequest[intOdd++] = "SignDigest";
				strFieldsPurchaseRequest[intOdd++] = "CertifNum";
				strFieldsPurchaseRequest[intOdd++] = "KeyVersion";
				strFieldsPurchaseRequest[intOdd++] = "WddStatus";
				strFieldsPurchaseRequest[intOdd++] = "DiscSumFC";
				strFieldsPurchaseRequest[intOdd++] = "DiscSumSy";
				strFieldsPurchaseRequest[intOdd++] = "BPLName";
				strFieldsPurchaseRequest[intOdd++] = "VATRegNum";
				strFieldsPurchaseRequest[intOdd++] = "CANCELED";
				strFieldsPurchaseRequest[intOdd++] = "ElCoMsg";
				// arrStart[1] becomes 50. This header has no DocEntry row and no EDocNum row, and
				// it ends with ElCoMsg.
				arrStart[1] = intOdd;

				for (i = arrStart[0]; i < arrStart[1]; i++)
				{
					strObjectsPurchaseRequest[i] = "OPRQ";
				}

				strFieldsPurchaseRequest[intOdd++] = "PickStatus";
				strFieldsPurchaseRequest[intOdd++] = "PickOty";
				strFieldsPurchaseRequest[intOdd++] = "PickIdNo";
				strFieldsPurchaseRequest[intOdd++] = "OrigItem";
				strFieldsPurchaseRequest[intOdd++] = "FreeTxt";
				strFieldsPurchaseRequest[intOdd++] = "PoTrgNum";
				strFieldsPurchaseRequest[intOdd++] = "PoTrgEntry";
				strFieldsPurchaseRequest[intOdd++] = "PoLineNum";
				strFieldsPurchaseRequest[intOdd++] = "VatAppld";
				strFieldsPurchaseRequest[intOdd++] = "VatAppldFC";
				strFieldsPurchaseRequest[intOdd++] = "VatAppldSC";
				strFieldsPurchaseRequest[intOdd++] = "EquVatPer";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSum";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumF";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumS";
				strFieldsPurchaseRequest[intOdd++] = "LineVat";
				strFieldsPurchaseRequest[intOdd++] = "LineVatlF";
				strFieldsPurchaseRequest[intOdd++] = "LineVatS";
                // Row 68 holds VatSum only when versionHighEightOne() is false. Both branches
                // advance the cursor, so TaxPerUnit stays at 69 and the section ends at 93.
                if (ClassExtension.versionHighEightOne())
                {
					intOdd++;
				}
                else
                {
					strFieldsPurchaseRequest[intOdd++] = "VatSum";
				}
				strFieldsPurchaseRequest[intOdd++] = "TaxPerUnit";
				strFieldsPurchaseRequest[intOdd++] = "TotInclTax";
				strFieldsPurchaseRequest[intOdd++] = "TotalSumSy";
				strFieldsPurchaseRequest[intOdd++] = "LstBINMPr";
				strFieldsPurchaseRequest[intOdd++] = "LstByDsFc";
				strFieldsPurchaseRequest[intOdd++] = "LstByDsSc";
				strFieldsPurchaseRequest[intOdd++] = "LstByDsSum";
				strFieldsPurchaseRequest[intOdd++] = "StckDstFc";
				strFieldsPurchaseRequest[intOdd++] = "StckDstSc";
				strFieldsPurchaseRequest[intOdd++] = "StckDstSum";
				strFieldsPurchaseRequest[intOdd++] = "StckINMPr";
				strFieldsPurchaseRequest[intOdd++] = "PickStatus";
				strFieldsPurchaseRequest[intOdd++] = "VatWoDpm";
				strFieldsPurchaseRequest[intOdd++] = "VatWoDpmFc";
				strFieldsPurchaseRequest[intOdd++] = "VatWoDpmSc";
				strFieldsPurchaseRequest[intOdd++] = "VisOrder";
				strFieldsPurchaseRequest[intOdd++] = "BaseOpnQty";
				strFieldsPurchaseRequest[intOdd++] = "OpenQty";
				strFieldsPurchaseRequest[intOdd++] = "OpenSum";
				strFieldsPurchaseRequest[intOdd++] = "OpenSumFC";
				strFieldsPurchaseRequest[intOdd++] = "OpenSumSys";
				strFieldsPurchaseRequest[intOdd++] = "UomCode";
				strFieldsPurchaseRequest[intOdd++] = "OpenInvQty";
				strFieldsPurchaseRequest[intOdd++] = "ItemType";
				// arrStart[2] becomes 93 after ItemType, the extra line row this list has.
				arrStart[2] = intOdd;

				for (i = arrStart[1]; i < arrStart[2]; i++)
				{
					strObjectsPurchaseRequest[i] = "PRQ1";
				}

				strFieldsPurchaseRequest[intOdd++] = "TotalFrgn";
				strFieldsPurchaseRequest[intOdd++] = "TotalSumSy";
				strFieldsPurchaseRequest[intOdd++] = "PaidToDate";
				strFieldsPurchaseRequest[intOdd++] = "PaidFC";
				strFieldsPurchaseRequest[intOdd++] = "PaidSys";
				strFieldsPurchaseRequest[intOdd++] = "VatSumFrgn";
				strFieldsPurchaseRequest[intOdd++] = "VatSumSy";
				strFieldsPurchaseRequest[intOdd++] = "DedVatSumF";
				strFieldsPurchaseRequest[intOdd++] = "DedVatSumS";
				strFieldsPurchaseRequest[intOdd++] = "IsAcquistn";
				strFieldsPurchaseRequest[intOdd++] = "VatApplied";
				strFieldsPurchaseRequest[intOdd++] = "VatAppldFC";
				strFieldsPurchaseRequest[intOdd++] = "VatAppldSC";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumF";
				strFieldsPurchaseRequest[intOdd++] = "EquVatSumS";
				strFieldsPurchaseRequest[intOdd++] = "lineVat";
				strFieldsPurchaseRequest[intOdd++] = "lineVatlF";
				strFieldsPurchaseRequest[intOdd++] = "lineVatS";
				arrStart[3] = intOdd;

				for (i = arrStart[2]; i < arrStart[3]; i++)
				{
					strObjectsPurchaseRequest[i] = "PRQ2";
				}

				strFieldsPurchaseRequest[intOdd++] = "OrderNum";
				strFieldsPurchaseRequest[intOdd++] = "SubTotal";
				strFieldsPurchaseRequest[intOdd++] = "SubTotalFC";
				strFieldsPurchaseRequest[intOdd++] = "SubTotalSC";
				strFieldsPurchaseRequest[intOdd++] = "VatSum";
				strFieldsPurchaseRequest[intOdd++] = "VatSumFC";
				strFieldsPurchaseRequest[intOdd++] = "VatSumSC";
				strFieldsPurchaseRequest[intOdd++] = "Freight1";
				strFieldsPurchaseRequest[intOdd++] = "Freight1FC";
				strFieldsPurchaseRequest[intOdd++] = "Freight1SC";
				strFieldsPurchaseRequest[intOdd++] = "Freight2";
				strFieldsPurchaseRequest[intOdd++] = "Freight2FC";
				strFieldsPurchaseRequest[intOdd++] = "Freight2SC";
				strFieldsPurchaseRequest[intOdd++] = "Freight3";
				strFieldsPurchaseRequest[intOdd++] = "Freight3FC";
				strFieldsPurchaseRequest[intOdd++] = "Freight3SC";
				strFieldsPurchaseRequest[intOdd++] = "GTotal";
				strFieldsPurchaseRequest[intOdd++] = "GTotalFC";
				strFieldsPurchaseRequest[intOdd++] = "GTotalSC";
				// arrStart[4] becomes 130. This IN10V section has 19 rows because it starts at
				// OrderNum and has no LineSeq row.
				arrStart[4] = intOdd;

				for (i = arrStart[3]; i < arrStart[4]; i++)
				{
					strObjectsPurchaseRequest[i] = "IN10V";
				}

				strFieldsPurchaseRequest[intOdd++] = "TaxSumSys";
				strFieldsPurchaseRequest[intOdd++] = "TaxSumFrgn";
				strFieldsPurchaseRequest[intOdd++] = "TaxRate";
				arrStart[5] = intOdd;

				for (i = arrStart[4]; i < arrStart[5]; i++)
				{
					strObjectsPurchaseRequest[i] = "PRQ4";
				}

				// Row 133 holds the last entry. The cursor is not advanced, and the rows after it
				// remain null.
				strFieldsPurchaseRequest[intOdd] = "WtmCode";
				strObjectsPurchaseRequest[intOdd] = "OWDDV";

				// purchaseRequestId is defined outside this method, so the slot is whatever that
				// value is at run time; it must be below 4000.
				strFieldForRemove[purchaseRequestId] = (object[])VB6.CopyArray(strFieldsPurchaseRequest);
				strObjectForRemove[purchaseRequestId] = (object[])VB6.CopyArray(strObjectsPurchaseRequest);

				// The code 1470000113 is far beyond the 4000 slots. It is replaced by
				// purchaseRequestId so the lookup uses the slot filled just above. Rows are
				// applied only if that value is also one of the case labels below.
				if (bo == 1470000113)
                {
					bo = purchaseRequestId;
				}

				// Only the listed codes cause any removal; any other bo falls through and the
				// schema is returned unchanged. Each listed code needs a filled slot, either a
				// literal one above or a MapAssetDocument key. A null slot makes UBound throw, and
				// the method then returns null.
				switch (bo)
				{
					case 1:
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
					case 52:
					case 59:
					case 60:
					case 66:
					case 67:
					case 77:
					case 97:
					case 117:
					case 126:
					case 140:
					case 146:
					case 147:
					case 152:
					case 162:
					case 182:
					case 191:
					case 198:
					case 202:
					case 203:
					case 204:
					case 247:
					case 1179:
					case 3006:
					case 3007:
					case 3008:
					case 3009:
					case 3010:
					case 3011:
					case 3012:
					case 3013:
						// UBound gives the last index, so the loop visits every row including null
						// ones: 199 for the sales-order family, 164 for quotations.
						for (i = 0; i <= Microsoft.VisualBasic.Information.UBound(strFieldForRemove[bo], 1); i++)
						{
							// Rows are skipped by their table name only; the field name is not
							// checked here.
							if (!string.IsNullOrEmpty((string)strObjectForRemove[bo][i]))
							{
								// Finds the first occurrence of the table name with its quotes,
								// for example "ORDR", scanning case-sensitively from position 1.
								// The search is repeated for every row because each earlier cut
								// moves later positions.
								Pos = Microsoft.VisualBasic.Strings.InStr(1, strSchema, "\"" + strObjectForRemove[bo][i] + "\"", Microsoft.VisualBasic.CompareMethod.Binary);
								// InStr returns 0 when the name is missing, so Pos > 1 skips the
								// row. A match at position 1 is skipped too.
								if (Pos > 1)
								{
									intStart = Pos;
									// Searches for the quoted field name from the table's position
									// onward, so the first match at or after the anchor wins
									// however far past it lies. A result of 0 means the field was
									// not found after the anchor.
									intFinish = Microsoft.VisualBasic.Strings.InStr(intStart, strSchema, "\"" + strFieldForRemove[bo][i] + "\"", Microsoft.VisualBasic.CompareMethod.Binary);
									// For FreeTxt the first hit is passed over. The quoted name is
									// nine characters long, so restarting at intFinish + 7 begins
									// inside that match, and the next occurrence is taken.
									// Example: a first hit at 500 restarts the search at 507,
									// beyond the 500 where that match begins.
									if ((string)strFieldForRemove[bo][i] == "FreeTxt")
									{
										intFinish = Microsoft.VisualBasic.Strings.InStr(intFinish + 7, strSchema, "\"" + strFieldForRemove[bo][i] + "\"", Microsoft.VisualBasic.CompareMethod.Binary);
									}

									// The cut is assumed to begin exactly 14 characters before the
									// opening quote of the field name; for example, a field at 300
									// gives intStart 286. When the field was not found, intFinish
									// is 0 and intStart becomes -14, which the check below
									// rejects.
									intStart = intFinish - 14;
									// For asset codes the start is instead the nearest '<' at or
									// before intFinish, found with InStrRev. The intFinish > 0
									// guard keeps InStrRev from being called with a zero start.
									// InStrRev returns 0 when there is no '<', and the next check
									// then cuts nothing.
									if (IsAssetDocumentByObjectNumber(bo) == true && intFinish > 0)
									{
										intStart = Microsoft.VisualBasic.Strings.InStrRev(strSchema, "<", intFinish, Microsoft.VisualBasic.CompareMethod.Binary);
									}
									// intStart must be at least 1, because Left below takes
									// intStart - 1 characters.
									if (intStart > 0)
									{
										// The cut ends at the first '>' at or after intStart.
										intCount = Microsoft.VisualBasic.Strings.InStr(intStart, strSchema, ">", Microsoft.VisualBasic.CompareMethod.Binary);
										// A result of 0 (no '>') or one not past intStart leaves
										// the schema untouched for this row.
										if (intCount > 1 && intCount > intStart)
										{
											// Keeps characters 1 to intStart - 1 and everything
											// after intCount, removing intStart..intCount
											// inclusive. Example: with length 1000, intStart 286
											// and intCount 330, Left keeps 285 characters, Right
											// keeps the last 670, and 45 are removed. Later rows
											// search the shortened text, so a field listed twice
											// for one table removes two successive tags.
											strSchema = Microsoft.VisualBasic.Strings.Left(strSchema, intStart - 1) + Microsoft.VisualBasic.Strings.Right(strSchema, Microsoft.VisualBasic.Strings.Len(strSchema) - intCount);
										}
									}
								}
							}
						}
						break;
				}

				// Reached after the switch, whether or not bo matched a case, so unmatched codes
				// return the input text as given.
				returnValue = strSchema;
				return returnValue;
			}
			catch (Exception exc)
			{
				// ErrorDealing receives the exception. returnValue is still null at this point, so
				// the caller gets null rather than a partly trimmed schema.
				ClassExtension.ErrorDealing (exc);
				return returnValue;
			}
		}
		#endregion
	}
}

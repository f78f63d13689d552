/*
 * Loads the wizard's source data into the shared jagged array ModLoadSub.itemLineArray, sorts each
 * sheet by its record key, and turns each header record and its matching line rows either into XML
 * text or into values set directly on DI API objects. The array is indexed [sheet][row][column].
 * Sheet 1 holds header records and sheets 2 and up hold line rows. Rows 0 and 1 of every sheet are
 * column-name rows, data starts at row 2, and column 0 is the record key. The calls must run in
 * order: LoadSourceData5, then Sort, then ComposeToXML or one builder or SetData call per record
 * index k, all sharing one Pointer array from CreatePointer. Pointer[i] is the next unread row of
 * sheet i, and ModLoadSub.recordKeyisNumerical, set by Sort, chooses the comparison every walk
 * uses to stop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DTW;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Xml;
using SAPbobsCOM;
namespace DTW {
/// <summary>
/// Static module with no instance state: everything it reads and writes lives in public static
/// fields here and in ModLoadSub, so successive calls share and overwrite the same arrays and
/// flags.
/// </summary>
static internal class modFileExtractor
{
	// Transfer/FileExtractor/FilesTypes 0 to 3 are the wizard's csv ",", csv ";", txt and ODBC; none of them is XML.
	public enum DataSourceFormatEnum { XML = 4 }

	/// <summary>
	/// Receives the VB error description, or in SetDataDiscountGroup the exception message,
	/// whenever a SetData method catches an error and returns 0, so the caller can report why a
	/// record failed.
	/// </summary>
	public static string strSetDataErrMsg;
    /// <summary>
    /// Name of the user field InvokeDIPorpertyByName is assigning. It is cleared only after a
    /// successful assignment, so after a throw it still names the failing field, and
    /// SetDataBlanketAgreement appends it to the error message.
    /// </summary>
    public static string LastHandleField { get; set; }
	/// <summary>
	/// Fills ModLoadSub.itemLineArray from the files listed under Transfer/FileExtractor/Files, or
	/// hands off to the ODBC loader. When no header file is listed, it builds sheet 1 from the
	/// distinct keys of sheet 2. Returns false only when the ODBC load fails or when logging fails
	/// after an exception. A caught exception with a working log still returns true.
	/// </summary>
	public static bool LoadSourceData5(ref XmlDocument config)
	{
		bool function = false;
		string itemSAPFileName = null;
		XmlNode node = null;
		int i = 0;
		int RKey = 0;
		string[][] oDT = null;
		int j = 0;

		function = true;

		try {
			int Format = 0;
			// FilesTypes is read as an int with 0 as the second argument to DTWStringToInt. It
			// chooses both the ODBC path and the delimiter that Delimiter2 hands to every file
			// read below.
			Format = ClassExtension.DTWStringToInt(config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText, 0);
			//20150902 增加判斷，如果是ODBC來源的話直接跳過double check及Sort
			j = 1;
			int duplicateRecordLines = 0;
			int diffRecord = 0;
			int iPointer = 0;
			int pointer2 = 0;
			string[] tempHeader = null;
			string[] tempArray = null;
			string[] tempArray2 = null;
			// The ODBC loader fills the data itself and the method returns at once, skipping file
			// reading, header synthesis and the loaded-flag logic further down.
			if (Format == 3) {
				if (!modODBCExtractor.LoadFromODBC(ref config))
				{
					function = false;
					return function;
				}
				ModLoadSub.SourceDataLoaded = true;
				return function;
			} else if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]).Count > 0) {
				ModLoadSub.itemLineArray = new string[config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes.Count + 1][][];
			} else {
				ModLoadSub.itemLineArray = new string[config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes.Count + 2][][];
			}

			// boTreeNodeArray()[2] is the header node name. When a file is listed for it, the file
			// goes into slot 1 and iSelectedNode[0] is set to 1; later builders test that entry to
			// tell whether a header file was loaded.
			if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]).Count > 0) {
				node = config.SelectSingleNode("Transfer/FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]);

				if (node != null) {
					itemSAPFileName = node.InnerText;

					// An empty file name leaves oDT null, and slot 1 is then set to null rather
					// than skipped.
					if (!string.IsNullOrEmpty(itemSAPFileName)) {
						// The first argument false makes this a full data read. The header readers
						// pass true and keep only row 0 of the result.
						oDT = ModLoadSub.ImportConversionValueDelimitedFile(false, itemSAPFileName, ModLoadSub.Delimiter2(Format));
					}

					ModLoadSub.itemLineArray[j] = oDT;

					j = j + 1;
					oDT = null;

					ModLoadSub.iSelectedNode[0] = 1;
				}
			} else if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]).Count == 0) {
				// Without a header file, j still moves to 2, so line sheets land in their usual
				// slots and slot 1 stays free for the synthesized header.
				j = j + 1;

			}
			// get each sheet data

			i = 2;
			// Tree nodes 3 through UBound(boTreeNodeArray) are tested here as node i + 1. Each
			// listed file fills the next free slot j, so sheets are packed with no gaps even when
			// some nodes have no file. iSelectedNode[i - 1] records that node i + 1 was loaded,
			// and SetUDOProperty5 uses that to map a packed sheet back to its node.
			while (i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1) - 1) {
				if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]).Count > 0) {
					node = config.SelectSingleNode("Transfer/FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]);

					if (node != null) {
						itemSAPFileName = node.InnerText;

						if (!string.IsNullOrEmpty(itemSAPFileName)) {
							oDT = ModLoadSub.ImportConversionValueDelimitedFile(false, itemSAPFileName, ModLoadSub.Delimiter2(Format));
						}

						// DeepCopy gives each sheet its own arrays, because oDT is reset and
						// reused for the next file.
						ModLoadSub.itemLineArray[j] = ClassExtension.DeepCopy(oDT);
						j = j + 1;
						oDT = null;

						ModLoadSub.iSelectedNode[i - 1] = 1;
					}
				}

				i = i + 1;
			}

			// Without a header file, sheet 1 is built from the distinct record keys of sheet 2.
			// The switch value is getKeysNum(). Cases 0, 1 and 2 treat a row as a duplicate when
			// its first one, two or three columns equal those of an earlier row. Any other key
			// count builds nothing and leaves slot 1 null.
			if (config.SelectNodes("//FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[2]).Count == 0) {
				pointer2 = 0;
				duplicateRecordLines = 0;
				// diffRecord is one more than the key count. It sizes the synthesized header rows
				// as diffRecord + 1 entries, so with no keys each row has two cells.
				diffRecord = ModMain.cs.getKeysNum() + 1;

				switch ((diffRecord - 1)) {
					case 0:
						i = 2;

						// The first pass only counts first occurrences, to size oDT. Row 2 always
						// counts; a later row counts only when no earlier row from 2 up has the
						// same key. For keys 5, 5, 7, 9 in rows 2 to 5 the count is 3. Every row
						// is compared with all rows before it, so the work grows with the square
						// of the row count.
						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;

							if (i > 2) {
								RKey = 2;

								while (RKey <= i - 1) {
									// C# string == compares by ordinal value, so keys that differ
									// only in letter case or surrounding spaces count as different
									// records.
									if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0]) {
										pointer2 = 1;
									}

									RKey = RKey + 1;
								}
							} else {
								pointer2 = 0;
							}

							if (pointer2 == 0) {
								duplicateRecordLines = duplicateRecordLines + 1;
							}

							i = i + 1;
						}

						// The synthesized sheet has two column-name rows, both holding "RecordKey"
						// and the first key name, then one row per distinct key, so its length is
						// the count plus 2. With the 5, 5, 7, 9 example it has rows 0 to 4,
						// holding keys 5, 7 and 9 in rows 2 to 4.
						tempHeader = new string[diffRecord + 1];
						tempArray = new string[diffRecord + 1];
						tempArray2 = new string[diffRecord + 1];
						oDT = new string[duplicateRecordLines + 2][];
						tempHeader[0] = "RecordKey";
						tempHeader[1] = (string)ModMain.cs.getKey1(0);
						tempArray[0] = "RecordKey";
						tempArray[1] = (string)ModMain.cs.getKey1(0);
						// tempHeader and tempArray are stored without copying because they are not
						// touched again. tempArray2 is refilled for every key, so each data row is
						// stored through DeepCopy.
						oDT[0] = tempHeader;
						oDT[1] = tempArray;
						iPointer = 2;
						i = 2;

						// The second pass repeats the duplicate test and writes only first
						// occurrences, in sheet order. The synthesized header therefore lists keys
						// in the order they first appear in sheet 2, before Sort reorders them.
						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;
							RKey = 2;

							while (RKey <= i - 1) {
								if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0]) {
									pointer2 = 1;
								}

								RKey = RKey + 1;
							}

							if (pointer2 == 0) {
								// Column 0 of the source row fills both cells of the synthesized
								// row, whatever the key count, so RecordKey and the key column
								// always hold the same text.
								tempArray2[0] = ModLoadSub.itemLineArray[2][i][0]; //2013/10/24 為了提升效率，把下面的itemLineArray[i][1]改為itemLineArray[i][0]
								tempArray2[1] = ModLoadSub.itemLineArray[2][i][0];
								oDT[iPointer] = ClassExtension.DeepCopy(tempArray2);
								iPointer = iPointer + 1;
							}

							i = i + 1;
						}

						ModLoadSub.itemLineArray[1] = (string[][])Microsoft.VisualBasic.Compatibility.VB6.Support.CopyArray(oDT);
						break;
					// Case 1 differs from case 0 only in the duplicate test, which needs columns 0
					// and 1 to both match.
					case 1:

						i = 2;

						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;

							if (i > 2) {
								RKey = 2;

								while (RKey <= i - 1) {
									// & on two bools evaluates both sides and gives the same
									// result as &&, only without short-circuiting.
									if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0] & ModLoadSub.itemLineArray[2][i][1] == ModLoadSub.itemLineArray[2][RKey][1]) {
										pointer2 = 1;
									}

									RKey = RKey + 1;
								}
							} else {
								pointer2 = 0;
							}

							if (pointer2 == 0) {
								duplicateRecordLines = duplicateRecordLines + 1;
							}

							i = i + 1;
						}

						tempHeader = new string[diffRecord + 1];
						tempArray = new string[diffRecord + 1];
						tempArray2 = new string[diffRecord + 1];
						oDT = new string[duplicateRecordLines + 2][];
						tempHeader[0] = "RecordKey";
						tempHeader[1] = (string)ModMain.cs.getKey1(0);
						tempArray[0] = "RecordKey";
						tempArray[1] = (string)ModMain.cs.getKey1(0);
						oDT[0] = ClassExtension.DeepCopy(tempHeader);
						oDT[1] = ClassExtension.DeepCopy(tempArray);
						iPointer = 2;

						i = 2;

						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;
							RKey = 2;

							while (RKey <= i - 1) {
								if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0] & ModLoadSub.itemLineArray[2][i][1] == ModLoadSub.itemLineArray[2][RKey][1]) {
									pointer2 = 1;
								}

								RKey = RKey + 1;
							}

							if (pointer2 == 0) {
								tempArray2[0] = ModLoadSub.itemLineArray[2][i][0]; //2013/10/24 為了提升效率，把下面兩個itemLineArray[i][x]改為itemLineArray[i][0]
								tempArray2[1] = ModLoadSub.itemLineArray[2][i][0];
								oDT[iPointer] = ClassExtension.DeepCopy(tempArray2);
								iPointer = iPointer + 1;
							}

							i = i + 1;
						}

						ModLoadSub.itemLineArray[1] = (string[][])Microsoft.VisualBasic.Compatibility.VB6.Support.CopyArray(oDT);
						break;
					// Case 2 needs columns 0, 1 and 2 to all match, and stores the finished sheet
					// through DeepCopy.
					case 2:
						i = 2;

						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;

							if (i > 2) {
								RKey = 2;

								while (RKey <= i - 1) {
									if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0] & ModLoadSub.itemLineArray[2][i][1] == ModLoadSub.itemLineArray[2][RKey][1] & ModLoadSub.itemLineArray[2][i][2] == ModLoadSub.itemLineArray[2][RKey][2]) {
										pointer2 = 1;
									}

									RKey = RKey + 1;
								}
							} else {
								pointer2 = 0;
							}

							if (pointer2 == 0) {
								duplicateRecordLines = duplicateRecordLines + 1;
							}

							i = i + 1;
						}

						tempHeader = new string[diffRecord + 1];
						tempArray = new string[diffRecord + 1];
						tempArray2 = new string[diffRecord + 1];
						oDT = new string[duplicateRecordLines + 2][];
						tempHeader[0] = "RecordKey";
						tempHeader[1] = (string)ModMain.cs.getKey1(0);
						tempArray[0] = "RecordKey";
						tempArray[1] = (string)ModMain.cs.getKey1(0);
						oDT[0] = ClassExtension.DeepCopy(tempHeader);
						oDT[1] = ClassExtension.DeepCopy(tempArray);
						iPointer = 2;

						i = 2;

						while (i <= Information.UBound(ModLoadSub.itemLineArray[2], 1)) {
							pointer2 = 0;
							RKey = 2;

							while (RKey <= i - 1) {
								if (ModLoadSub.itemLineArray[2][i][0] == ModLoadSub.itemLineArray[2][RKey][0] & ModLoadSub.itemLineArray[2][i][1] == ModLoadSub.itemLineArray[2][RKey][1] & ModLoadSub.itemLineArray[2][i][2] == ModLoadSub.itemLineArray[2][RKey][2]) {
									pointer2 = 1;
								}

								RKey = RKey + 1;
							}

							if (pointer2 == 0) {
								tempArray2[0] = ModLoadSub.itemLineArray[2][i][0]; //2013/10/24 為了提升效率，把下面兩個itemLineArray[i][x]改為itemLineArray[i][0]
								tempArray2[1] = ModLoadSub.itemLineArray[2][i][0];
								oDT[iPointer] = ClassExtension.DeepCopy(tempArray2);
								iPointer = iPointer + 1;
							}

							i = i + 1;
						}

						ModLoadSub.itemLineArray[1] = ClassExtension.DeepCopy(oDT);
						break;
				}
			}

			// Reached only when nothing threw. SourceDataLoaded tells later steps that
			// itemLineArray is filled.
			ModLoadSub.SourceDataLoaded = true;
			function = true;
		} catch (Exception exc) {
			// On VB error number 9, the slot at index i is cleared. Here i holds whatever value
			// the failing loop last gave it.
			int ERR = Information.Err().Number;

			if (ERR == 9) {
				ModLoadSub.itemLineArray[i] = null;
			}

			// The message is written through LogProcess with the extractor status. If logging
			// fails, the method returns false. Otherwise it shows the exception and falls through
			// to return true.
			ModLoadSub.errMsg = "65171\t\tLoadFiles Error";

			if (!ModLoadSub.LogProcess(ModCommon.C_STATUS_EXTRACTOR)) {
				function = false;
				return function;
			} else {
				ClassExtension.ErrorDealing(exc);
			}
		}

		return function;
	}

	/// <summary>
	/// Builds the preview XML for the header records once: it returns true at once while
	/// ModLoadSub.compostToXMLDone is set. Each record's fragment comes from SetServiceProperty5 or
	/// SetObjectProperty5. The fragments are joined under a &lt;DTW&gt; root, parsed into
	/// ModLoadSub.xmlDoc, and shown in the wizard's result tree.
	/// </summary>
	public static bool ComposeToXML(ref XmlDocument config)
	{
		bool function = false;
		int i = 0;

		try {
			i = 0;
			function = true;

			if (ModLoadSub.compostToXMLDone) {
				return function;
			}

			// One Pointer array serves every record in the loop, so each line sheet is read
			// forward once over the whole pass. A fresh array per record would make each record
			// rescan the rows already consumed.
			int[] Pointer = CreatePointer();
			int LMax = 0;
			LMax = Information.UBound(ModLoadSub.itemLineArray[1], 1);

			// LMax is the last row index to read, not a count. When the header sheet's upper bound
			// exceeds 100, it becomes 100, and rows 2 through 100 are composed.
			if (LMax > 100) {
				LMax = 100;
				ClassExtension.ErrorDealing("Only top 100 record are displayed.");
			}

			string lheaderStr = null;
			string rheaderStr = null;
			int start = 0;
			bool addAllItem = false;

			// The Add All Items check box becomes addAllItem. It decides whether line rows without
			// a numeric line number are written when the builders run in update mode.
			if (frmWizard.DefInstance.ckAddAllItems.CheckState == System.Windows.Forms.CheckState.Checked) {
				addAllItem = true;
			} else {
				addAllItem = false;
			}

			// When the text of the second child of the config's first node ends in "rvice", the
			// header and rows use the service layout (prepareServiceHeader and
			// SetServiceProperty5). Every other object gets the <BOM><BO> layout (prepareHeader
			// and SetObjectProperty5).
			if (Strings.Right(config.ChildNodes[0].ChildNodes[1].InnerText, 5) == "rvice") {
				prepareServiceHeader(ref lheaderStr, ref rheaderStr, ref start);
			} else {
				prepareHeader(ref lheaderStr, ref rheaderStr, ref start);
			}

			string sStr = null;

			i = 2;

			while (i <= LMax) {
				// The import argument is the inverse of the Update Schema check box. Checked
				// passes import = false, which switches the builders to their update rules for
				// placeholders, unnumbered lines and lookups.
				if (frmWizard.DefInstance.ckUpdateSchema.CheckState == System.Windows.Forms.CheckState.Checked) {
					if (Strings.Right(config.ChildNodes[0].ChildNodes[1].InnerText, 5) == "rvice") {
						sStr = sStr + SetServiceProperty5(i, Pointer, lheaderStr, rheaderStr, start, false, addAllItem, config);
					} else {
						sStr = sStr + SetObjectProperty5(i, Pointer, lheaderStr, rheaderStr, start, false, addAllItem, config);
					}
				} else if (Strings.Right(config.ChildNodes[0].ChildNodes[1].InnerText, 5) == "rvice") {
					sStr = sStr + SetServiceProperty5(i, Pointer, lheaderStr, rheaderStr, start, true, addAllItem, config);
				} else {
					sStr = sStr + SetObjectProperty5(i, Pointer, lheaderStr, rheaderStr, start, true, addAllItem, config);
				}

				i = i + 1;
			}

			// Each record yields its own top-level element, so the fragments are wrapped in one
			// <DTW> root to parse as a single document. A null fragment from an empty record adds
			// nothing to the concatenation.
			sStr = "<DTW>" + sStr + "</DTW>";
			ModLoadSub.xmlDoc = new XmlDocument();

			// LoadXML parses the joined text. A malformed fragment from any record throws here,
			// and the catch reports it with compostToXMLDone still false, so the next call
			// rebuilds everything.
			ClassExtension.LoadXML(ref ModLoadSub.xmlDoc, sStr);
			modXMLHelper.viewXML(ModLoadSub.xmlDoc, frmWizard.DefInstance.tvwResult);
			// The flag is set only after parsing and display succeed, so a later call returns the
			// cached document at once.
			ModLoadSub.compostToXMLDone = true;
			function = true;
		} catch (Exception exc) {
			// The exception is shown first and then logged. The method returns false only when
			// LogProcess also fails.
			ClassExtension.ErrorDealing(exc);
			ModLoadSub.errMsg = "65171\t\tCompose To XML Error";

			if (!ModLoadSub.LogProcess(ModCommon.C_STATUS_COMPOSE)) {
				function = false;
			}
		}

		return function;
	}

	/// <summary>
	/// Returns true when arr[0] through arr[size] never decrease. Each element is compared with its
	/// successor, so size is the last index, not a count. Sort leaves indexes 0 and 1 at 0, so a
	/// negative first key reads as out of order and simply triggers a sort.
	/// </summary>
	public static bool ordered(ref int[] arr, ref int size)
	{
		bool function = false;
		int i = 0;
		i = 0;

		while (i <= size - 1) {
			if (arr[i] > arr[i + 1]) {
				function = false;
				return function;
			}

			i = i + 1;
		}

		function = true;
		return function;
	}

	/// <summary>
	/// String counterpart of ordered, using culture-sensitive string.Compare. QuickSort4Str and the
	/// builders' break tests use the same comparison, so a sheet judged ordered here is also walked
	/// correctly there. Sort leaves indexes 0 and 1 null, and null compares below any string, so
	/// they never report disorder.
	/// </summary>
	public static bool strOrdered(ref string[] arr, ref int size)
	{
		bool function = false;
		int i = 0;
		i = 0;

		while (i <= size - 1) {
			if (string.Compare(arr[i], arr[i + 1]) > 0) {
				function = false;
				return function;
			}

			i = i + 1;
		}

		function = true;
		return function;
	}

	/// <summary>
	/// Sorts every sheet's data rows (row 2 onward) by column 0 in place, trying integer keys
	/// first. If any key fails to parse, the FormatException or OverflowException is caught,
	/// recordKeyisNumerical is cleared, and every sheet is sorted again by trimmed string keys.
	/// Returns false for any other exception unless the VB error number is 6, which takes the
	/// string path too.
	/// </summary>
	public static bool Sort()
	{
		bool function = false;
		int i = 0;
		int L = 0;
		string[][] tempItemLine = null;
		function = true;

		ModLoadSub.recordKeyisNumerical = true;
		int lMax = 0;

		try {
			int[] temparr = null;
			// Slot 0 is skipped. Every slot from the header sheet up is sorted by the same key, so
			// header records and line rows come out in one shared order, which the Pointer walk
			// relies on.
			for (i = 1; i <= Information.UBound(ModLoadSub.itemLineArray, 1); i++) {
				// Sheets whose last row index is 0 are skipped. isEmptyArray filters any remaining
				// empty sheet.
				if (Information.UBound(ModLoadSub.itemLineArray[i], 1) > 0) {
					tempItemLine = ModLoadSub.itemLineArray[i];

					if (!ModMain.isEmptyArray(tempItemLine)) {
						lMax = Information.UBound(tempItemLine, 1);
						// temparr is indexed like the rows. Indexes 0 and 1, the column-name rows,
						// keep the value 0 and are never moved, because QuickSort starts at 2.
						temparr = new int[lMax + 1];

						for (L = 2; L <= lMax; L++) {
							// One non-numeric or out-of-range key anywhere throws here and sends
							// the whole pass to the string path. Sheets already sorted numerically
							// are re-checked and re-sorted by string order there, so all sheets
							// end up with the same comparison.
							temparr[L] = int.Parse(Strings.Trim(tempItemLine[L][0]));
						}

						//直接比較前1碼的值type是int?direct=>if strOrdered=>QuickSort
						if (!ordered(ref temparr, ref lMax)) {
							// QuickSort reorders the key array and swaps the row arrays in
							// tempItemLine in step, so each row stays with its key. tempItemLine
							// is the same array object as the sheet, so the sheet is already
							// sorted when it is stored back.
							QuickSort(ref temparr, 2, lMax, tempItemLine);
							ModLoadSub.itemLineArray[i] = tempItemLine;
						}
					}
				}
			}

			return function;
		} catch (Exception exc) {
			function = false;
			string[] temparr = null;
            string[] tempArr2 = null;

			// A Format or Overflow exception from int.Parse means at least one key is not a 32-bit
			// integer, so the sheets are sorted by their trimmed key text instead.
			if (exc is System.FormatException || exc is System.OverflowException) {
				function = true;
				// Code 或 Key 值有非數值型態

				ModLoadSub.recordKeyisNumerical = false;

				// This pass repeats the integer pass with string keys. Its result stands for every
				// sheet, including any the integer pass had finished before the failure.
				for (i = 1; i <= Information.UBound(ModLoadSub.itemLineArray, 1); i++) {
					if (Information.UBound(ModLoadSub.itemLineArray[i], 1) > 0) {
						tempItemLine = ModLoadSub.itemLineArray[i];

						if (!ModMain.isEmptyArray(tempItemLine)) {
							lMax = Information.UBound(tempItemLine, 1);
							temparr = new string[lMax + 1];

							for (L = 2; L <= lMax; L++) {
								temparr[L] = Strings.Trim(tempItemLine[L][0]);
							}

							if (!strOrdered(ref temparr, ref lMax)) {
								QuickSort4Str(ref temparr, 2, lMax, tempItemLine);
								ModLoadSub.itemLineArray[i] = (string[][])Microsoft.VisualBasic.Compatibility.VB6.Support.CopyArray(tempItemLine);
							}
						}
					}
				}
			} else if (Information.Err().Number == 6) {
				function = true;
				// Code 或 Key 值有非數值型態

				ModLoadSub.recordKeyisNumerical = false;

				for (i = 1; i <= Information.UBound(ModLoadSub.itemLineArray, 1); i++) {
					if (Information.UBound(ModLoadSub.itemLineArray[i], 1) > 0) {
						tempItemLine = ModLoadSub.itemLineArray[i];

						if (!ModMain.isEmptyArray(tempItemLine)) {
							lMax = Information.UBound(tempItemLine, 1);
                            tempArr2 = new string[lMax + 1];

							for (L = 2; L <= lMax; L++) {
								tempArr2[L] = Strings.Trim(tempItemLine[L][0]);
							}

							if (!strOrdered(ref tempArr2, ref lMax)) {
								QuickSort4Str(ref tempArr2, 2, lMax, tempItemLine);
								ModLoadSub.itemLineArray[i] = tempItemLine;
							}
						}
					}
				}
			}

			return function;
		}
	}

	/// <summary>
	/// Recursive Hoare-style quicksort of MyArray[l..R], with the middle element as pivot and
	/// string.Compare as the order. Every swap of two keys also swaps the same two entries of
	/// tempItemLine, so a sheet's rows follow their keys. A string[][] sheet arrives as object[]
	/// through array covariance, and the swapped entries are string[] values, so the stores
	/// succeed.
	/// </summary>
	public static void QuickSort4Str(ref string[] MyArray, int l, int R, object[] tempItemLine = null)
	{
		int i = 0;
		int j = 0;
		string x = null;
		string T = null;
		object tempTag = null;
		i = l;
		j = R;
		// (l + R) / 2 is integer division. For example, l = 2 and R = 5 pick index 3 as the pivot.
		x = MyArray[(l + R) / 2];

		while (i <= j) {

			// The i < R and j > l guards keep both scans inside the range, even when every key in
			// it equals the pivot.
			while (string.Compare(MyArray[i], x) < 0 && i < R) {
				i = i + 1;
			}

			while (string.Compare(x, MyArray[j]) < 0 && j > l) {
				j = j - 1;
			}

			// After a swap both indexes step past the swapped pair, so the loop ends with j below
			// i. The range then splits into l..j and i..R, and only parts with more than one
			// element recurse.
			if (i <= j) {
				T = MyArray[i];
				MyArray[i] = MyArray[j];
				MyArray[j] = T;

				tempTag = tempItemLine[i];
				tempItemLine[i] = tempItemLine[j];
				tempItemLine[j] = tempTag;

				i = i + 1;
				j = j - 1;
			}
		}

		if (l < j) {
			QuickSort4Str(ref MyArray, l, j, tempItemLine);
		}

		if (i < R) {
			QuickSort4Str(ref MyArray, i, R, tempItemLine);
		}
	}

	/// <summary>
	/// Integer version of QuickSort4Str, with the same partitioning and parallel row swaps. For
	/// keys 3, 1, 2 at indexes 2 to 4, the pivot is 1. Indexes 2 and 3 swap to give 1, 3, 2. Then
	/// the range 3..4 with pivot 3 swaps to give 1, 2, 3.
	/// </summary>
	public static void QuickSort(ref int[] MyArray, int l, int R, object[] tempItemLine)
	{
		int i = 0;
		int j = 0;
		int x = 0;
		int T = 0;
		object tempTag = null;

		i = l;
		j = R;
		x = MyArray[(l + R) / 2];

		while (i <= j) {

			while (MyArray[i] < x & i < R) {
				i = i + 1;
			}

			while (x < MyArray[j] & j > l) {
				j = j - 1;
			}

			if (i <= j) {
				T = MyArray[i];
				MyArray[i] = MyArray[j];
				MyArray[j] = T;

				tempTag = tempItemLine[i];
				tempItemLine[i] = tempItemLine[j];
				tempItemLine[j] = tempTag;

				i = i + 1;
				j = j - 1;
			}
		}

		if (l < j) {
			QuickSort(ref MyArray, l, j, tempItemLine);
		}

		if (i < R) {
			QuickSort(ref MyArray, i, R, tempItemLine);
		}
	}

	/// <summary>
	/// Fills ModLoadSub.boHeaderArray[1..n] with the column names for each node of the
	/// business-object tree, in tree order. A node tagged "Not Applied" gets a header built from
	/// the object's key names. Any other node's Tag is a file path, and row 0 of that file becomes
	/// the header. boHeaderArray must already have a slot for every node.
	/// </summary>
	public static void GetHeaderFromSimpleFiles(ref BoObjectTypes businessObjectType, ref string seperator)
	{
		int i = 0;
		int j = 0;
		string tempFileItem = null;
		string[][] oDT = null;

		try {
			int HIdx = ModLoadSub.iSelectedNode[0];
			int numOfKeys = 0;
			string[] tempByteArray = null;
			string[] tempByteArray2 = null;

			for (i = 1; i <= frmWizard.DefInstance.tvBusinessObject.Nodes.Count; i++) {
				tempFileItem = (string)frmWizard.DefInstance.tvBusinessObject.Nodes[i - 1].Tag;

				if (tempFileItem == "Not Applied") {
					// The built header begins with "RecordKey" and continues with the entries
					// returned by getKeys, so it matches the column layout of a header sheet
					// LoadSourceData5 synthesizes.
					numOfKeys = ModMain.cs.getKeysNum();
					tempByteArray = new string[numOfKeys + 1];
					tempByteArray2 = new string[numOfKeys + 2];
					tempByteArray = ModMain.cs.getKeys(numOfKeys);
					tempByteArray2[0] = "RecordKey";

					for (j = 1; j <= numOfKeys + 1; j++) {
						tempByteArray2[j] = tempByteArray[j - 1];
					}

					ModLoadSub.boHeaderArray[i] = tempByteArray2;
				} else {
					if (!string.IsNullOrEmpty(tempFileItem)) {
						// The delimiter comes from the file-format combo box index, not from the
						// config, so both must agree for the header to split like the data.
						oDT = ModLoadSub.ImportConversionValueDelimitedFile(true, tempFileItem, ModLoadSub.Delimiter2(frmWizard.DefInstance.cboFileFormat.SelectedIndex));
					}

					// A node whose Tag is empty gets a null header, because oDT was reset to null
					// after the previous node.
					ModLoadSub.boHeaderArray[i] = oDT != null ? oDT[0] : null;
					oDT = null;
				}
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);

			int ERR = Information.Err().Number;

			// On VB error number 9, the slot for the node being read when the error occurred is
			// cleared. The exception is shown and swallowed, and nodes after it are not read.
			if (ERR == 9) {
				ModLoadSub.boHeaderArray[i] = null;
			}
		}
	}

	/// <summary>
	/// Same header collection as GetHeaderFromSimpleFiles, but over the list from GetAllRootNode,
	/// and boHeaderArray is recreated here with one slot per node plus slot 0, which stays null.
	/// Node i fills slot i + 1. A node with an empty Tag leaves its slot null.
	/// </summary>
	public static void GetHeaderFromBusinessObjectFiles(ref BoObjectTypes businessObjectType, string seperator)
	{
		int i = 0;
		string[][] oDT = null;

		try {
			int j = 0;
			string tempFileItem = string.Empty;
			// The node list is captured once, so later tree edits do not change which headers are
			// read.
			List<TreeNode> treeNodeList = ClassExtension.GetAllRootNode(frmWizard.DefInstance.tvBusinessObject);

			if (ModLoadSub.iSelectedNode[0] == 0) {
				ModLoadSub.boHeaderArray = new string[treeNodeList.Count + 1][];
			} else {
				ModLoadSub.boHeaderArray = new string[treeNodeList.Count + 1][];
			}

			int numOfKeys = 0;
			string[] tempByteArray = null;
			string[] tempByteArray2 = null;

			for (i = 0; i < treeNodeList.Count; i++) {
				tempFileItem = (string)treeNodeList[i].Tag;

				if (tempFileItem == "Not Applied") {
					numOfKeys = ModMain.cs.getKeysNum();
					tempByteArray = new string[numOfKeys + 1];
					tempByteArray2 = new string[numOfKeys + 2];
					tempByteArray = ModMain.cs.getKeys(numOfKeys);

					tempByteArray2[0] = "RecordKey";

					for (j = 1; j <= numOfKeys + 1; j++) {
						tempByteArray2[j] = tempByteArray[j - 1];
					}

					ModLoadSub.boHeaderArray[i + 1] = tempByteArray2;
				} else if (!string.IsNullOrEmpty(tempFileItem)) {
					oDT = ModLoadSub.ImportConversionValueDelimitedFile(true, tempFileItem, ModLoadSub.Delimiter2(frmWizard.DefInstance.cboFileFormat.SelectedIndex));

					// Only row 0, the column names, is kept from the imported file. oDT is reset
					// after each node, and the catch reports only while oDT is non-null, so an
					// exception raised before a file's data came back produces no message.
					ModLoadSub.boHeaderArray[i + 1] = oDT[0];

					oDT = null;
				}
			}
		} catch (Exception exc) {
			if (oDT != null) {
				ClassExtension.ErrorDealing(exc);

				int ERR = Information.Err().Number;

				if (ERR == 9) {
					ModLoadSub.boHeaderArray[i] = null;
				}
			}
		}
	}

	/// <summary>
	/// Builds the &lt;BOM&gt;&lt;BO&gt; XML for header record k. Header cells from column start on
	/// become elements between lheaderStr and rheaderStr. Then each non-empty line sheet adds an
	/// element named boTreeNodeArray()[i + 1], holding one &lt;row&gt; per line whose column 0
	/// equals the record key. Empty cells are left out. Returns null when row k is null or an
	/// exception occurs.
	/// </summary>
	public static string SetObjectProperty4(ref int k, ref int[] Pointer, ref string lheaderStr, ref string rheaderStr, ref int start)
	{
		string function = null;
		int i = 0;
		int j = 0;
		string FName = null;
		string FValue = null;
		string strputStr = null;
		string n2Str = null;
		string nStr = null;
		int p = 0;
		string iStr = null;

		try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				nStr = lheaderStr;
				i = start;

				// Header columns run from start to the last cell of row 0, and each row 0 cell
				// names the element for that column.
				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					FName = ModLoadSub.itemLineArray[1][0][i];
					FValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (!string.IsNullOrEmpty(FValue)) {
						// FormatXmlSpecalStr is applied to values only. Names from row 0 go into
						// the tags as they are, so they must already be valid XML element names.
						FValue = ClassExtension.FormatXmlSpecalStr(FValue);
						nStr = nStr + "<" + FName + ">" + FValue + "</" + FName + ">";
					}

					i = i + 1;
				}

				nStr = nStr + rheaderStr;

				// strputStr is the record key the line rows must match. Lines are written in sheet
				// order, with no reordering by line number.
				strputStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";
						p = Pointer[i];

						// Pointer[i] advances past every row read, matching or not. The loop
						// stops, without consuming, at the first row whose key is greater than the
						// record key. With header keys 1 and 2 and line keys 1, 1, 2, 3, record 1
						// takes rows 2 and 3 and stops at row 4, and record 2 starts there. A line
						// keyed below the current record is consumed and dropped.
						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								// The stop test matches the order Sort produced: integer
								// comparison through DTWStringToInt while recordKeyisNumerical is
								// set, string.Compare otherwise.
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(strputStr, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == strputStr) {
								iStr = iStr + "<row>";

								j = 1;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									FName = ModLoadSub.itemLineArray[i][0][j];
									FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

									// A LineNum column, in any letter case, is never written into
									// a row.
									if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum") {
										FValue = ClassExtension.FormatXmlSpecalStr(FValue);
										iStr = iStr + "<" + FName + ">" + FValue + "</" + FName + ">";
									}

									j = j + 1;
								}

								iStr = iStr + "</row>" + "";
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}

						// Every non-empty sheet writes its element even when no line matched,
						// giving an empty line element for that record.
						nStr = nStr + iStr + "</" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";
					}

					i = i + 1;
				}

				// The closing </BO></BOM> matches what lheaderStr from prepareHeader opened.
				function = nStr + "</BO></BOM>";
			} else {
				function = function;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;
		}

		return function;
	}

	/// <summary>
	/// Builds the text that opens and closes the header element in the &lt;BOM&gt;&lt;BO&gt;
	/// layout, and chooses the first header column the builders write. &lt;Object&gt; holds the
	/// numeric value of ModMain.cs.m_bo's enum from GetBoEnumFromType, and &lt;Version&gt; is fixed
	/// at 2.
	/// </summary>
	public static void prepareHeader(ref string lheaderStr, ref string rheaderStr, ref int start)
	{
		try {
			string AdmInfoStr = null;
			AdmInfoStr = "<AdmInfo><Object>??</Object><Version>2</Version></AdmInfo>";
			// CompareMethod.Binary makes the "??" replacement case-sensitive. The enum's numeric
			// value is written as decimal text.
			AdmInfoStr = Strings.Replace(AdmInfoStr, "??", Convert.ToInt32(ClassExtension.GetBoEnumFromType(ModMain.cs.m_bo)).ToString(), Compare: Microsoft.VisualBasic.CompareMethod.Binary);
			// The layout is <BOM><BO><AdmInfo>...</AdmInfo><Header><row>, with Header being
			// boTreeNodeArray()[2], and the header fields go inside that single <row>. The fixed
			// prefix up to and including <Object> is 26 characters, which is why the builders read
			// the object code from position 27.
			lheaderStr = "<BOM><BO>" + AdmInfoStr + "<" + ModMain.cs.boTreeNodeArray()[2] + "><row>";
			rheaderStr = "</row></" + ModMain.cs.boTreeNodeArray()[2] + ">";

			// Journal vouchers get the header element without the <row> wrapper, so their fields
			// sit directly in it.
			if (ModMain.cs.m_bo == BoObjectTypes.oJournalVouchers) {
				lheaderStr = "<BOM><BO>" + AdmInfoStr + "<" + ModMain.cs.boTreeNodeArray()[2] + ">";
				rheaderStr = "</" + ModMain.cs.boTreeNodeArray()[2] + ">";
			}

			// start skips leading header columns. It skips one when boTreeNodeArray has an index 3
			// or above, and one more when readOnlyKey is set, except for user keys and user
			// fields. So an object with line nodes and a read-only key starts writing at column 2.
			start = 0;

			if (Information.UBound(ModMain.cs.boTreeNodeArray(), 1) >= 3) {
				start = 1;
			}

			if (!(ModMain.cs.m_bo == BoObjectTypes.oUserKeys | ModMain.cs.m_bo == BoObjectTypes.oUserFields) && !string.IsNullOrEmpty(ModMain.cs.readOnlyKey)) {
				start = start + 1;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
		}
	}

	/// <summary>
	/// Service-layout counterpart of prepareHeader. The header is wrapped only in the element named
	/// boTreeNodeArray()[2], with no BOM, AdmInfo or &lt;row&gt;. SetServiceProperty5 appends
	/// rheaderStr after the line collections, so they end up inside that element. start follows the
	/// same rules, except that only oUserKeys is exempt from the read-only-key skip.
	/// </summary>
	public static void prepareServiceHeader(ref string lheaderStr, ref string rheaderStr, ref int start)
	{
		try {
			lheaderStr = "<" + ModMain.cs.boTreeNodeArray()[2] + ">";
			rheaderStr = "</" + ModMain.cs.boTreeNodeArray()[2] + ">";

			start = 0;

			if (Information.UBound(ModMain.cs.boTreeNodeArray(), 1) >= 3) {
				start = 1;
			}

			if (ModMain.cs.m_bo != BoObjectTypes.oUserKeys && !string.IsNullOrEmpty(ModMain.cs.readOnlyKey)) {
				start = start + 1;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
		}
	}

	/// <summary>
	/// Reads the stored UDO record through the company's GeneralService. Returns the joined outer
	/// XML of every UDOName/NodeName/SubNodeName element in it, or an empty string when none match.
	/// CodeString is set as Code for master data and as DocEntry otherwise. There is no catch, so
	/// any DI API error goes to the caller.
	/// </summary>
	public static object GetUDOFormerData(string CodeString, string NodeName, string SubNodeName)
	{
		string TableName = string.Empty;
		string sData = string.Empty;
		// The service name is m_boName without its first four characters. A 10-character name, for
		// example, leaves its last 6.
		TableName = Strings.Right(ModMain.cs.m_boName, Strings.Len(ModMain.cs.m_boName) - 4);
		CompanyService oGeneralService = null;
		GeneralService oService = null;
		GeneralDataParams oParams = null;
		GeneralData oData = null;

		//先取得GeneralService
		oGeneralService = ModMain.vCmp.GetCompanyService();
		oService = oGeneralService.GetGeneralService(TableName);

		//定義GeneralData的參數
		oParams = (GeneralDataParams)oService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);

		// RunDataType decides which key property identifies the record, so CodeString must hold a
		// Code for master data and a DocEntry for documents.
		if (ModMain.RunDataType == ModCommon.DataType.MasterData) {
			//master data
			oParams.SetProperty("Code", CodeString);
		} else {
			//document data
			oParams.SetProperty("DocEntry", CodeString);
		}

		//取得指定的GeneralData
		oData = oService.GetByParams(oParams);

		//將GeneralData物件轉為xml
		string tempXml = oData.ToXMLString();

		XmlDocument tempDoc = null;
		tempDoc = new XmlDocument();
		ClassExtension.LoadXML(ref tempDoc, tempXml);

		XmlNodeList udoNodeList = null;
		string UDOName = ModLoadSub.GetUDONameFromCode(TableName);
		// The XPath is relative to the document, so UDOName from GetUDONameFromCode must be the
		// name of the document element that ToXMLString produced.
		udoNodeList = tempDoc.SelectNodes(UDOName + "/" + NodeName + "/" + SubNodeName);

		//取得GeneralData的明細Node(因為在WebClient無法用Linq,故用foreach方式處理)
		int i = 0;

		// Elements are joined in document order. With no match the empty string sData started with
		// is returned, and the caller appends nothing.
		for (i = 0; i < udoNodeList.Count; i++) {
			sData = sData + udoNodeList[i].OuterXml;
		}

		return sData;
	}

	/// <summary>
	/// UDO version of the row builder. On update, the XML also carries the DocEntry looked up from
	/// DocNum, and with opKeep it also carries the lines already stored on the object. Each line
	/// sheet is written as a "&lt;NodeName&gt;Collection" with one &lt;NodeName&gt; element per
	/// row.
	/// </summary>
	public static string SetUDOProperty5(int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, ModCommon.optionLineData optionLineData)
	{
		string function = null;
		int i = 0;
		int L = 0;
		string tempStr = string.Empty;
		string key = string.Empty;
		string tempNode = string.Empty;
		string Fname = string.Empty;
		string value = string.Empty;
		int p = 0;
		int arrNum = 0;
		string loopStr = string.Empty;
		string uStr = string.Empty;
		Recordset r = null;
		string TableID = string.Empty;
		string XMLStr = string.Empty;
		string NodeName = string.Empty;
		int rPos = 0;
		int j = 0;
		string tStr = null;

		try {
			// A null header row returns an empty string here, because tempStr is still empty. The
			// other builders return null in that case.
			if (ModLoadSub.itemLineArray[1][k] != null) {
				uStr = lheaderStr;
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					Fname = ModLoadSub.itemLineArray[1][0][i];
					value = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (!string.IsNullOrEmpty(value)) {
						// A cell holding only "/" is written as a single space, while an empty
						// cell writes no element at all. This is the only way a file can send a
						// blank value.
						if ((value == "/")) {
							value = Strings.Space(1);
						}

						value = ClassExtension.FormatXmlSpecalStr(value);

						// Date 欄位須自動轉換
						string ch_Type = ModMain.cs.getType_Renamed(Convert.ToString(ModMain.cs.boTreeNodeArray()[2]), Fname);

						// Values of Date fields that are 8 numeric characters are converted by
						// FormatString2Date. Other lengths pass unchanged.
						if (ch_Type == "Date" && Information.IsNumeric(value) && Strings.Len(value) == 8) {
							value = ModLoadSub.FormatString2Date(value);
						}

						uStr = uStr + "<" + Fname + ">" + value + "</" + Fname + ">";
					}

					// In update mode a DocNum column triggers a DocEntry lookup in the UDO's "@"
					// table, and <DocEntry> is appended after the header fields written so far.
					// The lookup runs even when the DocNum cell is empty. Single quotes in the
					// value are doubled inside the SQL literal.
					if (Fname == "DocNum" & !import) {
						tStr = "select \"DocEntry\" from \"@" + ModMain.cs.boTreeNodeArray()[2] + "\" where \"DocNum\" = '" + (value ?? string.Empty).Replace("'", "''") + "'";

						r = (Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);

						r.DoQuery(tStr);

						// Only the first returned row is read. Its DocEntry field becomes the
						// element, and any other fields are read and discarded.
						if (!r.EoF) {
							j = 0;

							while (j <= r.Fields.Count - 1) {
								tempStr = r.Fields.Item(j).Name;
								value = ClassExtension.DTWObjToString(r.Fields.Item(j).Value);

								if (r.Fields.Item(j).Name == "DocEntry") {
									uStr = uStr + "<DocEntry>" + ClassExtension.DTWObjToString(r.Fields.Item(j).Value) + "</DocEntry>";
								}

								j = j + 1;
							}
						}
					}

					i = i + 1;
				}

				// key is the header's RecordKey text. Line rows match it by column 0, and
				// GetUDOFormerData uses it as Code or DocEntry.
				key = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						string[] tempByteArray = new string[0 + 1];
						string[] tempByteArray2 = new string[0 + 1];

						// Maps packed sheet i back to its tree node. L walks iSelectedNode from 1,
						// counting loaded line nodes in L2 until L2 reaches i, and node L + 1 is
						// the one that filled the sheet. For iSelectedNode = 1, 0, 1 and i = 2:
						// index 1 is not loaded, index 2 is, so L2 becomes 2 with L = 3, and the
						// node is boTreeNodeArray()[4].
						L = 1;
						int L2 = 1;

						while (L < ModLoadSub.iSelectedNode.Length && L2 < i) {
							if (ModLoadSub.iSelectedNode[L] == 1) {
								L2 = L2 + 1;
							}

							L = L + 1;
						}

						NodeName = ModMain.cs.boTreeNodeArray()[L + 1];
						loopStr = "<" + NodeName + "Collection>";

						// In update mode with opKeep, the lines already stored on the record come
						// first in the collection, followed by the file's lines.
						if (!import && optionLineData == ModCommon.optionLineData.opKeep) {
							//更新時才需要取前次資料
							TableID = NodeName + "Collection";
							// The record key is passed to GetUDOFormerData as Code or DocEntry, so
							// in this mode the RecordKey column must equal the stored record's
							// identifier.
							XMLStr = (string)GetUDOFormerData(key, TableID, NodeName);
							loopStr = loopStr + XMLStr;
						}

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(key, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], key) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == key) {
								tempStr = "<" + NodeName + ">";

								j = 1;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									Fname = ModLoadSub.itemLineArray[i][0][j];
									value = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

									// Date 欄位須自動轉換
									tempNode = ModMain.cs.getType_Renamed(NodeName, Fname);

									if (tempNode == "Date" && Information.IsNumeric(value) && Strings.Len(value) == 8) {
										value = ModLoadSub.FormatString2Date(value);
									}

									// LineNum, ParentKey, ParentKey2 and ParentKey3 columns, in
									// any letter case, are left out of the line element. Empty
									// cells are left out too, after the date conversion has run.
									if (!string.IsNullOrEmpty(value) & Strings.LCase(Fname) != "linenum" & Strings.LCase(Fname) != "parentkey" & Strings.LCase(Fname) != "parentkey2" & Strings.LCase(Fname) != "parentkey3") {
										if ((value == "/")) {
											value = Strings.Space(1);
										}

										value = ClassExtension.FormatXmlSpecalStr(value);
										tempStr = tempStr + "<" + Fname + ">" + value + "</" + Fname + ">";
									}

									j = j + 1;
								}

								tempStr = tempStr + "</" + NodeName + ">";

								if (Information.IsNumeric(ModLoadSub.itemLineArray[i][p][1])) {
									arrNum = ClassExtension.DTWStringToInt(Strings.Trim(ModLoadSub.itemLineArray[i][p][1]), 0);

									if (arrNum > Information.UBound(tempByteArray, 1)) {
										Array.Resize(ref tempByteArray, arrNum + 1);
									}

									tempByteArray[arrNum] = tempStr;
								} else {
									// Resizing to UBound + 2 adds one slot at the end and the line
									// goes there. Slot 0 of tempByteArray2 therefore always stays
									// null and is skipped when joining.
									Array.Resize(ref tempByteArray2, Information.UBound(tempByteArray2, 1) + 2);
									tempByteArray2[Information.UBound(tempByteArray2, 1)] = tempStr;
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}

						// Import writes the numbered lines in number order, then every unnumbered
						// line. Update writes the numbered lines and adds the unnumbered ones only
						// when addAllItem is set. Empty slots are skipped in both modes.
						if (import) {
							j = 0;

							while (j <= Information.UBound(tempByteArray, 1)) {
								if (!string.IsNullOrEmpty(tempByteArray[j])) {
									loopStr = loopStr + tempByteArray[j];
								}

								j = j + 1;
							}

							j = 0;

							while (j <= Information.UBound(tempByteArray2, 1)) {
								if (!string.IsNullOrEmpty(tempByteArray2[j])) {
									loopStr = loopStr + tempByteArray2[j];
								}

								j = j + 1;
							}
						} else {
							rPos = Information.UBound(tempByteArray, 1);

							j = 0;

							while (j <= rPos) {
								if (!string.IsNullOrEmpty(tempByteArray[j])) {
									loopStr = loopStr + tempByteArray[j];
								}

								j = j + 1;
							}

							// Add all item lines
							if (addAllItem) {
								j = 0;

								while (j <= Information.UBound(tempByteArray2, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray2[j])) {
										loopStr = loopStr + tempByteArray2[j];
									}

									j = j + 1;
								}
							}
						}

						// Each non-empty sheet yields a NodeName + "Collection" element, even when
						// no line matched the record key.
						uStr = uStr + loopStr + "</" + NodeName + "Collection>";
					}

					i = i + 1;
				}

				function = uStr + rheaderStr;
			} else {
				function = tempStr;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
		}

		return function;
	}


	/// <summary>
	/// Builds the &lt;BOM&gt;&lt;BO&gt; XML for header record k in the layout from prepareHeader.
	/// Header fields close with rheaderStr. Each non-empty line sheet becomes an element of
	/// &lt;row&gt; items for lines whose column 0 equals the record key, ordered by the line-number
	/// column, with empty &lt;row/&gt; placeholders for gaps in update mode. config must be
	/// non-null: a null config makes the first line sheet throw, and the record returns null.
	/// </summary>
	public static string SetObjectProperty5(int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
	{
		string function = null;
		int i = 0;
		int j = 0;
		string FName = string.Empty;
		string FValue = string.Empty;
		string strputStr = string.Empty;
		string n2Str = string.Empty;
		string nStr = string.Empty;
		int p = 0;
		string iStr = string.Empty;
		iStr = "";
		string tempFreePriceListNum = string.Empty;
		string tStr = string.Empty;
		int L = 0;
		int arrNum = 0;

		try {
			// Row k is null when the header sheet is shorter than the caller's loop expects. The
			// method then returns null, which concatenates as nothing.
			if (ModLoadSub.itemLineArray[1][k] != null) {
				nStr = lheaderStr;
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					FName = ModLoadSub.itemLineArray[1][0][i];
					FValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (FName == "PriceListNum" & string.IsNullOrEmpty(FValue) & !string.IsNullOrEmpty(iStr)) {
						FValue = iStr;
					}

					// A CardCode value starting with "*" is left out of the header element. Every
					// other non-empty value is written.
					if (!string.IsNullOrEmpty(FValue) & !(FName == "CardCode" & Strings.Left(FValue, 1) == "*")) {
						if (FName == "CardCode" & Strings.Left(FValue, 1) == "*") {
							iStr = Strings.Trim(Strings.Right(FValue, Strings.Len(FValue) - 1));
						}

						// "/" becomes a single space, so the element is written with a blank value
						// instead of being omitted like an empty cell.
						if ((FValue == "/")) {
							FValue = Strings.Space(1);
						}

						FValue = ClassExtension.FormatXmlSpecalStr(FValue);

						// The object code is cut from lheaderStr at position 27, with length
						// InStr("</Object>") - InStr("<Object>") - 8. For object 112, "<Object>"
						// starts at 19 and "</Object>" at 30, giving length 3 and the text "112".
						// Only then is a DocObjectCode name converted by ConvertBoObjectTypes.
						if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "112" & FName == "DocObjectCode") {
							FValue = ConvertBoObjectTypes(ref FValue);
						}

						nStr = nStr + "<" + FName + ">" + FValue + "</" + FName + ">";
					}

					i = i + 1;
				}

				nStr = nStr + rheaderStr;

				strputStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					// ModLoadSub.itemsNum is reset to 0 for every sheet.
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						string[] tempByteArray = new string[0 + 1];
						string[] tempByteArray2 = new string[0 + 1];

						// When the first child of Files is not the header node, no header file was
						// listed, so sheet i (from 2) is the file at child i - 2. Otherwise the
						// header file is child 0 and sheet i is child i - 1. With files Header,
						// Lines and Extra, sheet 2 maps to child 1, Lines, whose element name is
						// used.
						if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2]) {
							iStr = "<" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name + ">";
						} else {
							iStr = "<" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name + ">";
						}

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 1) > ClassExtension.DTWStringToInt(strputStr, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
									break;
								}
							}

							// Each matching line is built into tStr and placed in a slot instead
							// of being appended at once, so the output order follows the
							// line-number column, not the sheet order.
							if (ModLoadSub.itemLineArray[i][p][0] == strputStr) {
								tStr = "<row>";

								j = 1;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									FName = ModLoadSub.itemLineArray[i][0][j];
									FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

									// Besides LineNum and the ParentKey columns, RecordKey and
									// columns with an empty name are left out of rows, in any
									// letter case.
									if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum" & Strings.LCase(FName) != "recordkey" & Strings.LCase(FName) != "parentkey" & Strings.LCase(FName) != "parentkey2" & Strings.LCase(FName) != "parentkey3" & !string.IsNullOrEmpty(Strings.LCase(FName))) {
										if ((FValue == "/")) {
											FValue = Strings.Space(1);
										}

										FValue = ClassExtension.FormatXmlSpecalStr(FValue);

										// InvoiceType names are turned into numbers by
										// ConvertBoRcptInvTypes only when the object code, read
										// from lheaderStr the same way as for DocObjectCode, is 24
										// or 46.
										if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "24" & FName == "InvoiceType") {
											FValue = ConvertBoRcptInvTypes(ref FValue);
										}

										if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "46" & FName == "InvoiceType") {
											FValue = ConvertBoRcptInvTypes(ref FValue);
										}

										tStr = tStr + "<" + FName + ">" + FValue + "</" + FName + ">";
									}

									j = j + 1;
								}

								tStr = tStr + "</row>";

								//20180425-02 修正使用SummationLevel的IF容易導致SummationLevel的Sequence跑掉的問題 
								//原本是只要有ParentKey(有包含ParentKey)就Summary在Column之後，這導致如果主檔只有LineKey&SummationLevel時，
								//SummationLevel也反而跑到Column之後,這是不符合[Column;SummationLevel]的SchemaSequence的 
								//使用以掃描LineKey前欄位的方式避免ParentKey(有包含ParentKey)的欄位影響到相對位置
								arrNum = 0;
								// The line-number column is the one after RecordKey and any
								// ParentKey columns. Every column name of at least 9 characters
								// starting with "ParentKey" shifts it by one. With names
								// RecordKey, ParentKey, LineNum the count is 1, so column 2 is
								// read.
								j = 0;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									if (!(Strings.Len(ModLoadSub.itemLineArray[i][0][j]) < 9) && Strings.Left(ModLoadSub.itemLineArray[i][0][j], 9) == "ParentKey") {
										arrNum = arrNum + 1;
									}

									j = j + 1;
								}

								string Scan = string.Empty;

								// A row too short for that column reads as an empty value, so the
								// line is treated as unnumbered instead of failing the whole
								// record.
								try {
									Scan = ModLoadSub.itemLineArray[i][p][1 + arrNum];
								} catch {
									Scan = string.Empty;
								}

								// Numbered lines go to slot n of tempByteArray and the rest to the
								// end of tempByteArray2, the same placement rule as in
								// SetUDOProperty5.
								if (Information.IsNumeric(Scan)) {
									arrNum = ClassExtension.DTWStringToInt(Strings.Trim(ModLoadSub.itemLineArray[i][p][1 + arrNum]), 0);

									if (arrNum > Information.UBound(tempByteArray, 1)) {
										Array.Resize(ref tempByteArray, arrNum + 1);
									}

									tempByteArray[arrNum] = tStr;
								} else {
									Array.Resize(ref tempByteArray2, Information.UBound(tempByteArray2, 1) + 2);
									tempByteArray2[Information.UBound(tempByteArray2, 1)] = tStr;
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}

						if (import) {
							// When importing items whose first line sheet has PriceList in column
							// 2 of its name row, unnumbered lines are kept only when addAllItem is
							// set. Every other import writes all lines.
							if (ModMain.cs.m_bo == BoObjectTypes.oItems && i == 2 && ModLoadSub.itemLineArray[2][0][2] == "PriceList") {
								j = 0;

								while (j <= Information.UBound(tempByteArray, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray[j])) {
										iStr = iStr + tempByteArray[j];
									}

									j = j + 1;
								}

								// Add all item lines
								if (addAllItem) {
									j = 0;

									while (j <= Information.UBound(tempByteArray2, 1)) {
										if (!string.IsNullOrEmpty(tempByteArray2[j])) {
											iStr = iStr + tempByteArray2[j];
										}

										j = j + 1;
									}
								}
							} else {
								j = 0;

								while (j <= Information.UBound(tempByteArray, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray[j])) {
										iStr = iStr + tempByteArray[j];
									}

									j = j + 1;
								}

								j = 0;

								while (j <= Information.UBound(tempByteArray2, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray2[j])) {
										iStr = iStr + tempByteArray2[j];
									}

									j = j + 1;
								}
							}
						} else {
							j = 0;

							while (j <= Information.UBound(tempByteArray, 1)) {
								if (!string.IsNullOrEmpty(tempByteArray[j])) {
									iStr = iStr + tempByteArray[j];
								} else {
									if (!(j < Information.UBound(tempByteArray, 1) & Information.UBound(tempByteArray, 1) > 0) && addAllItem && Information.UBound(tempByteArray2, 1) > 0) {
									} else {
										iStr = iStr + "<row/>";
									}
								}

								j = j + 1;
							}

							// Add all item lines
							if (addAllItem) {
								j = 0;

								while (j <= Information.UBound(tempByteArray2, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray2[j])) {
										iStr = iStr + tempByteArray2[j];
									}

									j = j + 1;
								}
							}
						}

						// The closing tag uses the same file-list rule as the opening tag, so the
						// element names match.
						if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2]) {
							nStr = nStr + iStr + "</" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name + ">";
						} else {
							nStr = nStr + iStr + "</" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name + ">";
						}
					}

					i = i + 1;
				}

				function = nStr + "</BO></BOM>";
			} else {
				function = function;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;
		}

		return function;
	}

	/// <summary>
	/// Variant of SetObjectProperty5 with ref parameters. It converts DocObjectCode when the object
	/// code is 30, drops every column whose name starts with "ParentKey", names line elements from
	/// the config file list using iSelectedNode[0], and writes no &lt;row/&gt; placeholders. A row
	/// too short for its line-number column throws, and the whole record returns null.
	/// </summary>
	public static string SetObjectProperty50(ref int k, ref int[] Pointer, ref string lheaderStr, ref string rheaderStr, ref int start, ref bool import, ref bool addAllItem, XmlDocument config = null)
	{
		string function = null;
		int i = 0;
		int j = 0;
		string FName = null;
		string FValue = null;
		string strputStr = null;
		string n2Str = null;
		string nStr = null;
		int p = 0;
		string iStr = null;
		int arrNum = 0;
		string tStr = null;
		int L = 0;
		int arrPos = 0;

		try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				nStr = lheaderStr;
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					FName = ModLoadSub.itemLineArray[1][0][i];
					FValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (!string.IsNullOrEmpty(FValue)) {
						if ((FValue == "/")) {
							FValue = Strings.Space(1);
						}

						FValue = ClassExtension.FormatXmlSpecalStr(FValue);

						//如果是Journal Entry
						if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "30" & FName == "DocObjectCode") {
							// The value read back from lheaderStr must be exactly "30", which
							// depends on prepareHeader's fixed prefix length.
							FValue = ConvertBoObjectTypes(ref FValue);
						}

						nStr = nStr + "<" + FName + ">" + FValue + "</" + FName + ">";
					}

					i = i + 1;
				}

				nStr = nStr + rheaderStr;

				strputStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {

						string[] tempByteArray = new string[0 + 1];
						string[] tempByteArray2 = new string[0 + 1];

						// iSelectedNode[0] is 1 only when LoadSourceData5 loaded a header file.
						// Without one, the file list starts with line files, so sheet i is child i
						// - 2.
						if (ModLoadSub.iSelectedNode[0] == 0) {
							iStr = "<" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name + ">";
						} else {
							iStr = "<" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name + ">";
						}

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(strputStr, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == strputStr) {
								tStr = "<row>";

								j = 1;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									// Strings.Left returns the whole name when it is shorter than
									// 9 characters, so only names starting with "ParentKey" are
									// skipped.
									if (Strings.Left(ModLoadSub.itemLineArray[i][0][j], 9) != "ParentKey") {
										FName = ModLoadSub.itemLineArray[i][0][j];
										FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

										if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum") {
											if ((FValue == "/")) {
												FValue = Strings.Space(1);
											}

											FValue = ClassExtension.FormatXmlSpecalStr(FValue);

											if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "24" & FName == "InvoiceType") {
												FValue = ConvertBoRcptInvTypes(ref FValue);
											}

											if (Strings.Mid(lheaderStr, 27, Strings.InStr(lheaderStr, "</Object>", CompareMethod.Binary) - Strings.InStr(lheaderStr, "<Object>", CompareMethod.Binary) - 8) == "46" & FName == "InvoiceType") {
												FValue = ConvertBoRcptInvTypes(ref FValue);
											}

											tStr = tStr + "<" + FName + ">" + FValue + "</" + FName + ">";
										}
									}

									j = j + 1;
								}

								tStr = tStr + "</row>";

								//20180425-02 修正使用SummationLevel的IF容易導致SummationLevel的Sequence跑掉的問題 
								//原本是只要有ParentKey(有包含ParentKey)就Summary在Column之後，這導致如果主檔只有LineKey&SummationLevel時，
								//SummationLevel也反而跑到Column之後,這是不符合[Column;SummationLevel]的SchemaSequence的 
								//使用以掃描LineKey前欄位的方式避免ParentKey(有包含ParentKey)的欄位影響到相對位置
								arrNum = 0;
								arrPos = 0;

								j = 0;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									if (!(Strings.Len(ModLoadSub.itemLineArray[i][0][j]) < 9) && Strings.Left(ModLoadSub.itemLineArray[i][0][j], 9) == "ParentKey") {
										arrNum = arrNum + 1;
									}

									j = j + 1;
								}


								// The column is indexed directly. If it lies beyond the row's end,
								// the exception ends the record in the outer catch instead of
								// marking the line unnumbered.
								if (Information.IsNumeric(ModLoadSub.itemLineArray[i][p][1 + arrNum])) {
									arrPos = ClassExtension.DTWStringToInt(Strings.Trim(ModLoadSub.itemLineArray[i][p][1 + arrNum]), 0);

									if (arrPos > Information.UBound(tempByteArray, 1)) {
										Array.Resize(ref tempByteArray, arrPos + 1);
									}

									tempByteArray[arrPos] = tStr;
								} else {
									Array.Resize(ref tempByteArray2, Information.UBound(tempByteArray2, 1) + 2);
									tempByteArray2[Information.UBound(tempByteArray2, 1)] = tStr;
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}

						if (import) {
							// When importing items, the first line sheet keeps unnumbered lines
							// only with addAllItem. Unlike SetObjectProperty5, no PriceList column
							// test is made.
							if (ModMain.cs.m_bo == BoObjectTypes.oItems & i == 2) {
								j = 0;

								while (j <= Information.UBound(tempByteArray, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray[j])) {
										iStr = iStr + tempByteArray[j];
									}

									j = j + 1;
								}

								// Add all item lines
								if (addAllItem) {
									j = 0;

									while (j <= Information.UBound(tempByteArray2, 1)) {
										if (!string.IsNullOrEmpty(tempByteArray2[j])) {
											iStr = iStr + tempByteArray2[j];
										}

										j = j + 1;
									}
								}
							} else {
								j = 0;

								while (j <= Information.UBound(tempByteArray, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray[j])) {
										iStr = iStr + tempByteArray[j];
									}

									j = j + 1;
								}

								j = 0;

								while (j <= Information.UBound(tempByteArray2, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray2[j])) {
										iStr = iStr + tempByteArray2[j];
									}

									j = j + 1;
								}
							}
						} else {
							j = 0;

							while (j <= Information.UBound(tempByteArray, 1)) {
								if (!string.IsNullOrEmpty(tempByteArray[j])) {
									iStr = iStr + tempByteArray[j];
								}

								j = j + 1;
							}

							// Add all item lines
							if (addAllItem) {
								j = 0;

								while (j <= Information.UBound(tempByteArray2, 1)) {
									if (!string.IsNullOrEmpty(tempByteArray2[j])) {
										iStr = iStr + tempByteArray2[j];
									}

									j = j + 1;
								}
							}
						}

						// The closing tag uses the same index as the opening tag above.
						nStr = nStr + iStr + "</" + config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[ModLoadSub.iSelectedNode[0] == 0 ? i - 2 : i - 1].Name + ">";
					}

					i = i + 1;
				}

				function = nStr + "</BO></BOM>";
			} else {
				function = function;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;
		}

		return function;
	}

	/// <summary>
	/// Builds the &lt;BOM&gt;&lt;BO&gt; XML for item record k from exactly two line sheets. Sheet 2
	/// keeps only matching rows with a numeric column 1, placed and ordered by that number. Sheet 3
	/// keeps every matching row in sheet order. Element names come from boTreeNodeArray()[3] and
	/// [4], and both sheets advance their own Pointer entries as the other builders do.
	/// </summary>
	public static string SetItemsProperty4(ref int k, ref int[] Pointer, ref string lheaderStr, ref string rheaderStr, ref int start)
	{
		string function = null;
		int i = 0;
		int j = 0;
		string FName = null;
		string FValue = null;
		string strputStr = null;
		string n2Str = null;
		string nStr = null;
		int p = 0;
		string iStr = null;
		int arrNum = 0;
		string tStr = null;

        try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				nStr = lheaderStr;
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					FName = ModLoadSub.itemLineArray[1][0][i];
					FValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (!string.IsNullOrEmpty(FValue)) {
						if ((FValue == "/")) {
							FValue = Strings.Space(1);
						}

						FValue = ClassExtension.FormatXmlSpecalStr(FValue);
						nStr = nStr + "<" + FName + ">" + FValue + "</" + FName + ">";
					}

					i = i + 1;
				}

				nStr = nStr + rheaderStr;

				strputStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2; //Invlines

				// Sheets 2 and 3 are handled by fixed index rather than in a loop over all sheets,
				// so other line sheets are not read for items here.
				if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
                    string[] tempByteArray = new string[0 + 1];

					iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

					p = Pointer[i];

					while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
						if (ModLoadSub.recordKeyisNumerical) {
							if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(strputStr, 0)) {
								break;
							}
						} else {
							if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
								break;
							}
						}

						// Rows without a numeric column 1 are consumed but dropped. For numbers 1
						// and 3 the output has two rows, because the empty slots 0 and 2 are
						// skipped when joining.
						if (ModLoadSub.itemLineArray[i][p][0] == strputStr && Information.IsNumeric(ModLoadSub.itemLineArray[i][p][1])) {
							arrNum = ClassExtension.DTWStringToInt(Strings.Trim(ModLoadSub.itemLineArray[i][p][1]), 0);

							if (arrNum > Information.UBound(tempByteArray, 1)) {
								Array.Resize(ref tempByteArray, arrNum + 1);
							}

							//XML START TAG new line
							tStr = "<row>";

							j = 1;

							while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
								FName = ModLoadSub.itemLineArray[i][0][j];
								FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

								if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum") {
									if ((FValue == "/")) {
										FValue = Strings.Space(1);
									}

									FValue = ClassExtension.FormatXmlSpecalStr(FValue);
									tStr = tStr + "<" + FName + ">" + FValue + "</" + FName + ">";
								}

								j = j + 1;
							}

							//XML END TAG new line
                            tStr = tStr + "</row>";

                            // A later row with the same line number replaces the earlier one in
                            // its slot.
                            tempByteArray[arrNum] = tStr;
						}

						Pointer[i] = Pointer[i] + 1;
						p = Pointer[i];
					}

					j = 0;

					while (j <= Information.UBound(tempByteArray, 1)) {
						if (!string.IsNullOrEmpty(tempByteArray[j])) {
							iStr = iStr + tempByteArray[j];
						}

						j = j + 1;
					}

					nStr = nStr + iStr + "</" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";
				}

				i = 3; //'Summation rule lines

				if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
					iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";
					p = Pointer[i];

					// Sheet 3 rows are appended in the order they were sorted, with no line-number
					// placement.
					while (p <= Information.UBound(ModLoadSub.itemLineArray[i])) {
						if (ModLoadSub.recordKeyisNumerical) {
							if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(strputStr, 0)) {
								break;
							}
						} else {
							if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
								break;
							}
						}

						if (ModLoadSub.itemLineArray[i][p][0] == strputStr) {
							//Start tag For Row
							iStr = iStr + "<row>";

							j = 1;

							while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0])) {
								FName = ModLoadSub.itemLineArray[i][0][j];
								FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

								if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum") {
									FValue = ClassExtension.FormatXmlSpecalStr(FValue);
									iStr = iStr + "<" + FName + ">" + FValue + "</" + FName + ">";
								}

								j = j + 1;
							}

							//End tag For Row
							iStr = iStr + "</row>";
						}

						Pointer[i] = Pointer[i] + 1;
						p = Pointer[i];
					}

					nStr = nStr + iStr + "</" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";
				}

				function = nStr + "</BO></BOM>";
			} else {
				function = function;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;
		}

		return function;
	}

	/// <summary>
	/// Maps a DI API object type name, after trimming, to the numeric code string written into
	/// DocObjectCode. A name not listed, including text that is already numeric, is returned
	/// trimmed and unchanged. The trimmed value is also written back through the ref parameter.
	/// </summary>
	public static string ConvertBoObjectTypes(ref string value)
	{
		string function = null;
		string tempDecodeStr = null;

		try {
			// Trim runs before the switch, so a value matches a case label only when it equals the
			// label exactly after trimming.
			value = Strings.Trim(value);

			switch (value) {
				case "oInvoices":
					tempDecodeStr = "13";
					break;
				case "oCreditNotes":
					tempDecodeStr = "14";
					break;
				case "oDeliveryNotes":
					tempDecodeStr = "15";
					break;
				case "oReturns":
					tempDecodeStr = "16";
					break;
				case "oOrders":
					tempDecodeStr = "17";
					break;
				case "oPurchaseInvoices":
					tempDecodeStr = "18";
					break;
				case "oPurchaseCreditNotes":
					tempDecodeStr = "19";
					break;
				case "oPurchaseDeliveryNotes":
					tempDecodeStr = "20";
					break;
				case "oPurchaseReturns":
					tempDecodeStr = "21";
					break;
				case "oPurchaseOrders":
					tempDecodeStr = "22";
					break;
				case "oQuotations ":
					tempDecodeStr = "23";
					break;
				case "oIncomingPayments ":
					tempDecodeStr = "24";
					break;
				case "oJournalVouchers":
					tempDecodeStr = "28";
					break;
				case "oJournalEntries":
					tempDecodeStr = "30";
					break;
				case "oPaymentTermsTypes":
					tempDecodeStr = "40";
					break;
				case "oVendorPayments":
					tempDecodeStr = "46";
					break;
				case "oChecksforPayment":
					tempDecodeStr = "57";
					break;
				case "oInventoryGenEntry":
					tempDecodeStr = "59";
					break;
				case "oInventoryGenExit ":
					tempDecodeStr = "60";
					break;
				case "oWorkOrders":
					tempDecodeStr = "64";
					break;
				case "oSalesOpportunities":
					tempDecodeStr = "97";
					break;
				case "oDrafts":
					tempDecodeStr = "112";
					break;
                case "oAdditionalExpenses":
                    tempDecodeStr = "125";
                    break;
                case "oCorrectionPurchaseInvoice":
                    tempDecodeStr = "163";
                    break;
                case "oCorrectionPurchaseInvoiceReversal":
                    tempDecodeStr = "164";
                    break;
                case "oCorrectionInvoice":
                    tempDecodeStr = "165";
                    break;
                case "oCorrectionInvoiceReversal":
                    tempDecodeStr = "166";
                    break;
                case "oPaymentsDrafts":
                    tempDecodeStr = "140";
                    break;
                case "oSalesForecast ":
                    tempDecodeStr = "198";
                    break;
                case "oSalesTaxInvoice":
                    tempDecodeStr = "280";
                    break;
                case "oPurchaseTaxInvoice":
                    tempDecodeStr = "281";
                    break;
                case "oPurchaseRequest":
                    tempDecodeStr = "1470000113";
                    break;
                default:
                    tempDecodeStr = value;
					break;
			}

			function = Strings.Trim(tempDecodeStr);

			return function;
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;

			return function;
		}
	}

	/// <summary>
	/// Maps an "it_" invoice type name, after trimming, to its numeric code as a string: it_Invoice
	/// gives "13" and it_AllTransactions gives "-1", for example. Unlisted values are passed to
	/// DTWStringToInt with 0 as second argument, and its result is returned as text. The trimmed
	/// input is written back through the ref parameter.
	/// </summary>
	public static string ConvertBoRcptInvTypes(ref string value)
	{
		string function = null;
		int tempDecodeStr = 0;
		try {
			value = Strings.Trim(value);

			switch (value) {
                case "it_AllTransactions":
                    tempDecodeStr = ClassExtension.DTWStringToInt("-1", 0);
                    break;
                case "it_OpeningBalance":
                    tempDecodeStr = ClassExtension.DTWStringToInt("-2", 0);
                    break;
                case "it_ClosingBalance":
					tempDecodeStr = ClassExtension.DTWStringToInt("-3", 0);
					break;
				case "it_Invoice":
					tempDecodeStr = ClassExtension.DTWStringToInt("13", 0);
					break;
				case "it_CredItnote":
					tempDecodeStr = ClassExtension.DTWStringToInt("14", 0);
					break;
				case "it_TaxInvoice":
					tempDecodeStr = ClassExtension.DTWStringToInt("15", 0);
					break;
				case "it_Return":
					tempDecodeStr = ClassExtension.DTWStringToInt("16", 0);
					break;
                case "it_PurchaseInvoice":
                    tempDecodeStr = ClassExtension.DTWStringToInt("18", 0);
                    break;
                case "it_PurchaseCreditNote":
                    tempDecodeStr = ClassExtension.DTWStringToInt("19", 0);
                    break;
                case "it_PurchaseDeliveryNote":
					tempDecodeStr = ClassExtension.DTWStringToInt("20", 0);
					break;
				case "it_PurchaseReturn":
					tempDecodeStr = ClassExtension.DTWStringToInt("21", 0);
					break;
                case "it_Receipt":
                    tempDecodeStr = ClassExtension.DTWStringToInt("24", 0);
                    break;
                case "it_Deposit":
                    tempDecodeStr = ClassExtension.DTWStringToInt("25", 0);
                    break;
				case "it_JournalEntry":
					tempDecodeStr = ClassExtension.DTWStringToInt("30", 0);
					break;
				case "it_PaymentAdvice":
					tempDecodeStr = ClassExtension.DTWStringToInt("46", 0);
					break;
				case "it_ChequesForPayment":
					tempDecodeStr = ClassExtension.DTWStringToInt("57", 0);
					break;
				case "it_StockReconciliations":
					tempDecodeStr = ClassExtension.DTWStringToInt("58", 0);
					break;
				case "it_GeneralReceiptToStock":
					tempDecodeStr = ClassExtension.DTWStringToInt("59", 0);
					break;
				case "it_GeneralReleaseFromStock":
					tempDecodeStr = ClassExtension.DTWStringToInt("60", 0);
					break;
				case "it_TransferBetweenWarehouses":
					tempDecodeStr = ClassExtension.DTWStringToInt("67", 0);
					break;
				case "it_WorkInstructions":
					tempDecodeStr = ClassExtension.DTWStringToInt("68", 0);
					break;
				case "it_DeferredDeposit":
					tempDecodeStr = ClassExtension.DTWStringToInt("76", 0);
					break;
				case "it_CorrectionInvoice":
					tempDecodeStr = ClassExtension.DTWStringToInt("132", 0);
					break;
                default:
					tempDecodeStr = ClassExtension.DTWStringToInt(value, 0);
					break;
			}

			// The int is turned back into text, so the caller always gets a decimal string and
			// never the original name.
			function = Convert.ToString(Strings.Trim(Convert.ToString(tempDecodeStr)));

			return function;
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
			function = function;

			return function;
		}
	}

	/// <summary>
	/// Builds the service-layout XML for header record k. Header fields other than RecordKey follow
	/// lheaderStr, each non-empty line sheet becomes a collection of row elements for matching
	/// lines, and rheaderStr closes the header after the collections. Some services then have
	/// nested collections moved under their parent lines. Returns null when row k is null or an
	/// exception occurs.
	/// </summary>
	public static string SetServiceProperty5(int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
	{
		string function = null;
		// mybo, the business object name, is the key into ClassExtension.newObjInfomation for
		// collections that are not in the fixed lists below.
		string mybo = ModMain.cs.m_boName;
		int i = 0;
		int L = 0;
		string FName = null;
		string FValue = null;
		string strputStr = null;
		string n2Str = null;
		string nStr = null;
		int p = 0;
		string iStr = null;
		string FType = null;
		string NodeName = null;
		string T = null;
		string RowName = null;
		string[] childNames = null;
		int nodeIdx = 0;
		int arrNum = 0;
		string tempXml = null;

		// collection element names and the row element each one holds
		string[] collectionNames = new string[] {
			"DunningTermLines", "DistributionRuleLines", "DiscountLines", "CheckLines", "CreditLines", "BOELines",
			"BlanketAgreements_ItemsLines", "BlanketAgreements_DetailsLines", "BlanketAgreementsDocuments",
			"TargetGroupsDetails", "CampaignBusinessPartners", "CampaignItems", "CampaignPartners",
			"LandedCost_ItemLines", "LandedCost_CostLines",
			"ApprovalStageApprovers", "ApprovalTemplateUsers", "ApprovalTemplateStages", "ApprovalTemplateDocuments", "ApprovalTemplateTerms", "ApprovalTemplateQueries",
			"DepreciationLevelCollection", "AssetClassCollection", "DiscountGroupLineCollection",
			"InventoryCountingLineUoMs", "InventoryCountingSerialNumbers", "InventoryCountingBatchNumbers", "TeamCounters", "IndividualCounters",
			"InventoryPostingLineUoMs", "InventoryPostingSerialNumbers", "InventoryPostingBatchNumbers",
			"InventoryOpeningBalanceLines", "InventoryOpeningBalanceSerialNumbers", "InventoryOpeningBalanceBatchNumbers",
			"WTDEffectiveDateCollection", "WTDValueRangeCollection", "WTDBPCollection", "WTDItemCollection", "WTDFreightCollection",
			"ResourceWarehouses", "ResourceFixedAssets", "ResourceEmployees", "ResourceDailyCapacities"
		};
		// Index n of rowNames is the row element for collectionNames[n], so both lists must keep
		// the same order and length when entries are added.
		string[] rowNames = new string[] {
			"DunningTermLine", "DistributionRuleLine", "DiscountLine", "CheckLine", "CreditLine", "BOELine",
			"BlanketAgreements_ItemsLine", "BlanketAgreements_DetailsLine", "BlanketAgreementsDocument",
			"TargetGroupsDetail", "CampaignBusinessPartner", "CampaignItem", "CampaignPartner",
			"LandedCost_ItemLine", "LandedCost_CostLine",
			"ApprovalStageApprover", "ApprovalTemplateUser", "ApprovalTemplateStage", "ApprovalTemplateDocument", "ApprovalTemplateTerm", "ApprovalTemplateQuery",
			"DepreciationLevel", "AssetClassLine", "DiscountGroupLine",
			"InventoryCountingLineUoM", "InventoryCountingSerialNumber", "InventoryCountingBatchNumber", "TeamCounter", "IndividualCounter",
			"InventoryPostingLineUoM", "InventoryPostingSerialNumber", "InventoryPostingBatchNumber",
			"InventoryOpeningBalanceLine", "InventoryOpeningBalanceSerialNumber", "InventoryOpeningBalanceBatchNumber",
			"WTDEffectiveDate", "WTDValueRange", "WTDBP", "WTDItem", "WTDFreight",
			"ResourceWarehouse", "ResourceFixedAsset", "ResourceEmployee", "ResourceDailyCapacity"
		};

		try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				nStr = lheaderStr;
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					FName = ModLoadSub.itemLineArray[1][0][i];
					FValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					// RecordKey is always left out here, whatever start is.
					if (!string.IsNullOrEmpty(FValue) & FName != "RecordKey") {
						if ((FValue == "/")) {
							FValue = Strings.Space(1);
						}

						FValue = ClassExtension.FormatXmlSpecalStr(FValue);

						// The field type is looked up by header node name and column name, and
						// only "date", in any case, triggers the reformatting below.
						FType = ModMain.cs.getType_Renamed(Convert.ToString(ModMain.cs.boTreeNodeArray()[2]), FName);

						//支援UTC時間
						if (Strings.LCase(FType) == "date" && !(Strings.Mid(FValue, 5, 1) == "-" & Strings.Mid(FValue, 7, 1) == "-" & Strings.Len(FValue) == 10) && Strings.Len(FValue) == 8) {
							FValue = Strings.Left(FValue, 4) + "-" + Strings.Mid(FValue, 5, 2) + "-" + Strings.Right(FValue, 2);
						}

						nStr = nStr + "<" + FName + ">" + FValue + "</" + FName + ">";
					}

					i = i + 1;
				}

				// strputStr is the record key that every line sheet walk below compares against.
				strputStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						string[] tempByteArray = new string[0 + 1];
						string[] tempByteArray2 = new string[0 + 1];

						// Sheet i maps to a child of the file list by the same rule as in
						// SetObjectProperty5, and that child's name becomes the collection
						// element.
						if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2]) {
							NodeName = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
						} else {
							NodeName = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
						}

						iStr = "<" + NodeName + ">";
						// Array.IndexOf gives -1 for names not in the fixed list, which sends the
						// row name lookup to newObjInfomation and rules out placeholders.
						nodeIdx = Array.IndexOf(collectionNames, NodeName);

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(strputStr, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], strputStr) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == strputStr) {
								RowName = null;

								// The row element name comes from the fixed list when the
								// collection is in it. Otherwise it comes from the comma-separated
								// childCollectionStr registered for the object, taking entry i - 2
								// when there is more than one entry and the whole string when
								// there is one. With "A,B" and sheet 3, the name is B.
								if (nodeIdx >= 0) {
									RowName = rowNames[nodeIdx];
								} else if (ClassExtension.newObjInfomation.ContainsKey(mybo)) {
									RowName = ClassExtension.newObjInfomation[mybo].childCollectionStr;
									childNames = RowName.Split(',');

									if (childNames.Length > 1 && childNames.Length > i - 2) {
										RowName = childNames[i - 2];
									}
								}

								if (!string.IsNullOrEmpty(RowName)) {
									T = "<" + RowName + ">";
								} else {
									// Without a row name the fields go straight into the
									// collection element. In C#, null plus a string yields that
									// string, so T still builds correctly.
									T = null;
								}

								L = 1;

								while (L <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									FName = ModLoadSub.itemLineArray[i][0][L];
									FValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][L]);

									if (!string.IsNullOrEmpty(FValue) & Strings.LCase(FName) != "linenum" & Strings.LCase(FName) != "parentkey" & Strings.LCase(FName) != "parentkey2" & Strings.LCase(FName) != "parentkey3") {
										if ((FValue == "/")) {
											FValue = Strings.Space(1);
										}

										FValue = ClassExtension.FormatXmlSpecalStr(FValue);

										//支援UTC時間
										FType = ModMain.cs.getType_Renamed(NodeName, FName);

										if (Strings.LCase(FType) == "date" && !(Strings.Mid(FValue, 5, 1) == "-" & Strings.Mid(FValue, 7, 1) == "-" & Strings.Len(FValue) == 10) && Strings.Len(FValue) == 8) {
											FValue = Strings.Left(FValue, 4) + "-" + Strings.Mid(FValue, 5, 2) + "-" + Strings.Right(FValue, 2);
										}

										T = T + "<" + FName + ">" + FValue + "</" + FName + ">";
									}

									L = L + 1;
								}

								if (!string.IsNullOrEmpty(RowName)) {
									T = T + "</" + RowName + ">";
								}

								// Column 1 is read directly, without the ParentKey shift
								// SetObjectProperty5 applies, and decides slot placement the same
								// way.
								if (Information.IsNumeric(ModLoadSub.itemLineArray[i][p][1])) {
									arrNum = ClassExtension.DTWStringToInt(Strings.Trim(ModLoadSub.itemLineArray[i][p][1]), 0);

									if (arrNum > Information.UBound(tempByteArray, 1)) {
										Array.Resize(ref tempByteArray, arrNum + 1);
									}

									tempByteArray[arrNum] = T;
								} else {
									Array.Resize(ref tempByteArray2, Information.UBound(tempByteArray2, 1) + 2);
									tempByteArray2[Information.UBound(tempByteArray2, 1)] = T;
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}

						if (import) {
							// Import writes the numbered rows in number order and then every
							// unnumbered row.
							for (L = 0; L <= Information.UBound(tempByteArray, 1); L++) {
								if (!string.IsNullOrEmpty(tempByteArray[L])) {
									iStr = iStr + tempByteArray[L];
								}
							}

							for (L = 0; L <= Information.UBound(tempByteArray2, 1); L++) {
								if (!string.IsNullOrEmpty(tempByteArray2[L])) {
									iStr = iStr + tempByteArray2[L];
								}
							}
						} else {
							for (L = 0; L <= Information.UBound(tempByteArray, 1); L++) {
								if (!string.IsNullOrEmpty(tempByteArray[L])) {
									iStr = iStr + tempByteArray[L];
								} else if (L < Information.UBound(tempByteArray, 1) & Information.UBound(tempByteArray, 1) > 0 | !(addAllItem & Information.UBound(tempByteArray2, 1) > 0)) {
									// only the first nine collections get an empty placeholder row
									if (nodeIdx >= 0 && nodeIdx < 9) {
										iStr = iStr + "<" + rowNames[nodeIdx] + "/>";
									}
								}
							}

							//Add all item lines
							if (addAllItem) {
								for (L = 0; L <= Information.UBound(tempByteArray2, 1); L++) {
									if (!string.IsNullOrEmpty(tempByteArray2[L])) {
										iStr = iStr + tempByteArray2[L];
									}
								}
							}
						}

						nStr = nStr + iStr + "</" + NodeName + ">";
					}

					i = i + 1;
				}

				// rheaderStr closes the header element only here, after the collections, so the
				// collections are nested inside the header element.
				n2Str = nStr + rheaderStr;
			}

			// For blanket agreements being added, detail lines are moved under their item lines,
			// matched by AgreementRowNumber with item lines counted from 1.
			if (ModMain.cs.boTreeNodeArray()[2] == "BlanketAgreement" && ModLoadSub.iAddFlag == 1) {
				function = AppliedLevel3ToLevel2(n2Str, "<BlanketAgreements_DetailsLines>", "</BlanketAgreements_DetailsLines>", "<BlanketAgreements_DetailsLine>", "</BlanketAgreements_DetailsLine>", "</BlanketAgreements_ItemsLine>", "<AgreementRowNumber>", "</AgreementRowNumber>", 1);
			} else if (ModMain.cs.boTreeNodeArray()[2] == "InventoryCounting") {
				// Inventory counting lines are matched on four keys. UoM rows carry the same tag
				// names as the lines, while serial and batch rows use BaseLineNumber in place of
				// LineNumber.
				string[] lineKeys = new string[] { "LineNumber", "CounterType", "CounterID", "MultipleCounterRole" };
				string[] baseLineKeys = new string[] { "BaseLineNumber", "CounterType", "CounterID", "MultipleCounterRole" };
				XmlDocument countingDoc = new XmlDocument();
				// XMLLevel3ToLevel2 works on a DOM, so the text is parsed first and serialized
				// again through OuterXml.
				ClassExtension.LoadXML(ref countingDoc, n2Str);
				countingDoc = XMLLevel3ToLevel2(countingDoc, "InventoryCountingLineUoMs", "InventoryCountingLineUoM", "InventoryCountingLine", lineKeys, lineKeys);
				countingDoc = XMLLevel3ToLevel2(countingDoc, "InventoryCountingSerialNumbers", "InventoryCountingSerialNumber", "InventoryCountingLine", lineKeys, baseLineKeys);
				countingDoc = XMLLevel3ToLevel2(countingDoc, "InventoryCountingBatchNumbers", "InventoryCountingBatchNumber", "InventoryCountingLine", lineKeys, baseLineKeys);
				function = countingDoc.OuterXml;
			} else if (ModMain.cs.boTreeNodeArray()[2] == "InventoryPosting") {
				// For inventory posting, UoM rows attach by LineNumber and serial and batch rows
				// by BaseLineNumber, counting posting lines from 1. Each call works on the
				// previous call's output.
				tempXml = AppliedLevel3ToLevel2(n2Str, "<InventoryPostingLineUoMs>", "</InventoryPostingLineUoMs>", "<InventoryPostingLineUoM>", "</InventoryPostingLineUoM>", "</InventoryPostingLine>", "<LineNumber>", "</LineNumber>", 1);
				tempXml = AppliedLevel3ToLevel2(tempXml, "<InventoryPostingSerialNumbers>", "</InventoryPostingSerialNumbers>", "<InventoryPostingSerialNumber>", "</InventoryPostingSerialNumber>", "</InventoryPostingLine>", "<BaseLineNumber>", "</BaseLineNumber>", 1);
				function = AppliedLevel3ToLevel2(tempXml, "<InventoryPostingBatchNumbers>", "</InventoryPostingBatchNumbers>", "<InventoryPostingBatchNumber>", "</InventoryPostingBatchNumber>", "</InventoryPostingLine>", "<BaseLineNumber>", "</BaseLineNumber>", 1);
			} else if (ModMain.cs.boTreeNodeArray()[2] == "InventoryOpeningBalance") {
				// Opening balance serial and batch rows attach to their lines by BaseLineNumber,
				// counting lines from 1.
				tempXml = AppliedLevel3ToLevel2(n2Str, "<InventoryOpeningBalanceSerialNumbers>", "</InventoryOpeningBalanceSerialNumbers>", "<InventoryOpeningBalanceSerialNumber>", "</InventoryOpeningBalanceSerialNumber>", "</InventoryOpeningBalanceLine>", "<BaseLineNumber>", "</BaseLineNumber>", 1);
				function = AppliedLevel3ToLevel2(tempXml, "<InventoryOpeningBalanceBatchNumbers>", "</InventoryOpeningBalanceBatchNumbers>", "<InventoryOpeningBalanceBatchNumber>", "</InventoryOpeningBalanceBatchNumber>", "</InventoryOpeningBalanceLine>", "<BaseLineNumber>", "</BaseLineNumber>", 1);
			} else if (ModMain.cs.boTreeNodeArray()[2] == "WTDCode") {
				// Value ranges are moved under the effective-date element with the same
				// LineNumber. This document is parsed with XmlResolver set to null.
				string[] wtdLineKeys = new string[] { "LineNumber" };
				string[] wtdRangeKeys = new string[] { "LineNumber" };
				XmlDocument wtdDoc = new XmlDocument();
				wtdDoc.XmlResolver = null;
				wtdDoc.LoadXml(n2Str);
				wtdDoc = XMLLevel3ToLevel2(wtdDoc, "WTDValueRangeCollection", "WTDValueRange", "WTDEffectiveDate", wtdLineKeys, wtdRangeKeys);
				function = wtdDoc.OuterXml;
			} else {
				function = n2Str;
			}
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);
		}

		return function;
	}

	/// <summary>
	/// Moves each level3ItemTag element out of the top-level level3CollectionTag element into the
	/// level2Tag element whose key texts match, pairing level2KeyTags[n] with level3KeyTags[n]. A
	/// level-2 element gets its own collection child on its first match. The top-level collection
	/// is then removed, taking any unmatched items with it. Returns Source changed in place, or
	/// unchanged when the document element has no such collection.
	/// </summary>
	static XmlDocument XMLLevel3ToLevel2(XmlDocument Source, string level3CollectionTag, string level3ItemTag, string level2Tag, string[] level2KeyTags, string[] level3KeyTags)
	{
		if (Source == null)
			throw new Exception("Source document is null.");
		// Keys are compared position by position, so both key lists must have the same length.
		if (level2KeyTags.GetLength(0) != level3KeyTags.GetLength(0))
			throw new Exception("Number of level 2 keys does not match number of level 3 keys.");

		// If collection tag does not exist then no processing required
		XmlNode level3Child = Source.DocumentElement.SelectSingleNode(level3CollectionTag);
		// Only a direct child of the document element counts as the collection to dissolve. If it
		// is missing, the method returns before changing anything.
		if (level3Child == null)
			return Source;

		// Select nodes
		XmlNodeList level3List = Source.SelectNodes("//" + level3ItemTag);
		XmlNodeList level2List = Source.SelectNodes("//" + level2Tag);

		// Keys match
		string[] l2Key = new string[level2KeyTags.GetLength(0)];
		string[] l3Key = new string[level3KeyTags.GetLength(0)];
		// Each level-2 element's key texts are read once. A key tag missing from any level-2 or
		// level-3 element makes SelectSingleNode return null, and the InnerText read throws.
		for (int i = 0; i < level2List.Count; i++)
        {
            //build level 2 key
            for (int k = 0; k < level2KeyTags.GetLength(0); k++)
            {
                l2Key[k] = level2List.Item(i).SelectSingleNode(level2KeyTags[k]).InnerText;
            }

            for (int j = 0; j < level3List.Count; j++)
            {
                // Items already moved sit two levels below a level-2 element and are skipped. So
                // an item whose keys match several level-2 elements goes to the first one in
                // document order.
                if (level3List.Item(j).ParentNode.ParentNode.Name == level2Tag)
                    continue;

                //build level 3 key
                for (int k = 0; k < level2KeyTags.GetLength(0); k++)
                {
                    l3Key[k] = level3List.Item(j).SelectSingleNode(level3KeyTags[k]).InnerText;
                }

                //compare keys
                bool m = true;
                for (int k = 0; k < level2KeyTags.GetLength(0); k++)
                {
                    // Every key must match for the item to move. Text is compared ordinally, with
                    // no trimming.
                    if (l2Key[k] != l3Key[k])
                        m = false;
                }

				if (m == false)
					continue;

				if (level2List.Item(i).SelectSingleNode(level3CollectionTag) == null) {
					XmlElement elem = Source.CreateElement(level3CollectionTag);
					level2List.Item(i).AppendChild(elem);
				}

                // AppendChild on a node already in the document moves it rather than copying it,
                // so the item leaves the top-level collection.
                level2List.Item(i).SelectSingleNode(level3CollectionTag).AppendChild(level3List.Item(j));
            }
        }

        //remove old level3 child node
        Source.DocumentElement.RemoveChild(level3Child);

		return Source;
	}

	/// <summary>
	/// Text-based counterpart of XMLLevel3ToLevel2. It cuts the level-3 collection out of xmlStr,
	/// then inserts each item just before the end tag of the level-2 line at the item's base line
	/// number, counting lines from level2StartLineNumber. Further items for the same line join that
	/// line's collection. Returns xmlStr unchanged when the collection start tag is absent, and
	/// throws when an item has no base-line start tag.
	/// </summary>
	static string AppliedLevel3ToLevel2(string xmlStr, string level3CollectStartTag, string level3CollectEndTag, string level3ItemStartTag, string leve3ItemEndTag, string level2ItemEndTag, string level3BaseLineStartTag, string level3BaseLineEndTag, int level2StartLineNumber)
	{
		int v1 = 0;
		//'Base Document Line number
		int m1 = 0;
		//'Level3 item start position
		int m2 = 0;
		//'Level3 item end position
		int n2 = 0;
		//'Base line start tag position
		int n3 = 0;
		//'Base line end tag position
		int i1 = 0;
		//'Position of the matching Level2 line end
		string strBlanketAgreementsDetails = xmlStr;
		//'By default strBlanketAgreementsDetails is assigned to xmlStr
		string strBlanketAgreements = null;

		// InStr positions are 1-based, and 0 means not found. Only the first occurrence of the
		// collection is handled.
		int pos = Strings.InStr(1, xmlStr, level3CollectStartTag, CompareMethod.Binary);
		if (pos > 0) {
			// strBlanketAgreements holds the collection from its start tag through its end tag,
			// and strBlanketAgreementsDetails holds everything else.
			strBlanketAgreements = Strings.Mid(xmlStr, Strings.InStr(1, xmlStr, level3CollectStartTag, CompareMethod.Binary), Strings.InStr(1, xmlStr, level3CollectEndTag, CompareMethod.Binary) - Strings.InStr(1, xmlStr, level3CollectStartTag, CompareMethod.Binary) + level3CollectEndTag.Length);
			// The text after the collection is taken by length: Len minus the end tag's position
			// minus the start tag's length. The end tag is one character ("/") longer than the
			// start tag, so this is exactly the text following the end tag.
			strBlanketAgreementsDetails = Strings.Left(xmlStr, Strings.InStr(1, xmlStr, level3CollectStartTag, CompareMethod.Binary) - 1) + Strings.Right(xmlStr, Strings.Len(xmlStr) - Strings.InStr(1, xmlStr, level3CollectEndTag, CompareMethod.Binary) - level3CollectStartTag.Length);

			// m1 and m2 are the positions of the current item's start tag and end tag inside the
			// collection text.
			m1 = Strings.InStr(1, strBlanketAgreements, level3ItemStartTag, CompareMethod.Binary);
			m2 = Strings.InStr(m1, strBlanketAgreements, leve3ItemEndTag, CompareMethod.Binary);
			// The loop ends when InStr finds no further item start tag and returns 0. The
			// collection text begins with its own start tag, so a real item never sits at position
			// 1.
			while (m1 > 1) {
				n2 = Strings.InStr(m1, strBlanketAgreements, level3BaseLineStartTag, CompareMethod.Binary);
				n3 = Strings.InStr(m1, strBlanketAgreements, level3BaseLineEndTag, CompareMethod.Binary);

				//'v1 is the Base Line Number
				if (n2 == 0) {
					string errMsg = level3BaseLineStartTag + " can't be null.";
					throw new Exception(errMsg);
				}
				// The base line number is the text between the base-line tags, searched from the
				// current item's start and converted with DTWStringToInt.
				v1 = ClassExtension.DTWStringToInt(Strings.Mid(strBlanketAgreements, n2 + level3BaseLineStartTag.Length, n3 - n2 - level3BaseLineStartTag.Length), 0);


				i1 = 0;
				int iA = level2StartLineNumber;

				//'Find the matching (v1+1)th
				while (iA <= v1) {
					i1 = Strings.InStr(i1 + 1, strBlanketAgreementsDetails, level2ItemEndTag, CompareMethod.Binary);
					iA = iA + 1;
				}

				//'if the matching row already ends with a Level3 collection
				if (Strings.Mid(strBlanketAgreementsDetails, i1 - level3CollectEndTag.Length, level3CollectEndTag.Length) == level3CollectEndTag) {
					// The item span is m2 - m1 plus the collection start tag's length. That equals
					// the item end tag's length when the collection name is the item name plus
					// "s", as in every call in SetServiceProperty5, so the span ends right after
					// the item end tag.
					strBlanketAgreementsDetails = Strings.Left(strBlanketAgreementsDetails, i1 - (level3CollectEndTag.Length + 1)) + Strings.Mid(strBlanketAgreements, m1, m2 - m1 + level3CollectStartTag.Length) + Strings.Right(strBlanketAgreementsDetails, Strings.Len(strBlanketAgreementsDetails) - i1 + (level3CollectEndTag.Length + 1));
				} else {
					strBlanketAgreementsDetails = Strings.Left(strBlanketAgreementsDetails, i1 - 1) + level3CollectStartTag + Strings.Mid(strBlanketAgreements, m1, m2 - m1 + level3CollectStartTag.Length) + level3CollectEndTag + Strings.Right(strBlanketAgreementsDetails, Strings.Len(strBlanketAgreementsDetails) - i1 + 1);
				}

				// The next item is searched from one past the current start, so each item is
				// handled once, in document order.
				m1 = Strings.InStr(m1 + 1, strBlanketAgreements, level3ItemStartTag, CompareMethod.Binary);
				m2 = Strings.InStr(m1 + 1, strBlanketAgreements, leve3ItemEndTag, CompareMethod.Binary);

			}
		}

		return strBlanketAgreementsDetails;
	}

	/// <summary>
	/// Copies header record k and its matching line rows onto a DI API LandedCost object through
	/// InvokeDIPorpertyByName, instead of building XML. Header cells skip RecordKey,
	/// LandedCostNumber and DocEntry. Rows of the LandedCost_ItemLines and LandedCost_CostLines
	/// sheets update the existing line at the index in column 1 or add a new line. Returns 1 when
	/// the record was applied and 0 otherwise.
	/// </summary>
	public static int SetDataLandedCost(SAPbobsCOM.LandedCost oLandedCost, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
	{
		int function = 0;
		int result = 0;
		int i = 0;
		int j = 0;
		string key = null;
		string fName = null;
		string fValue = null;
		int p = 0;
		string iStr = null;
		int lPos = 0;
		string tempNode = null;

		try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					fName = ModLoadSub.itemLineArray[1][0][i];
					fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					if (!string.IsNullOrEmpty(fValue) & fName != "RecordKey" & fName != "LandedCostNumber" & fName != "DocEntry") {
						if ((fValue == "/")) {
							fValue = Strings.Space(1);
						}

						// A column that names no writable property of LandedCostClass is passed
						// over: InvokeDIPorpertyByName returns false and nothing is set.
						InvokeDIPorpertyByName(typeof(SAPbobsCOM.LandedCostClass), oLandedCost, fName, fValue);
					}

					i = i + 1;
				}

				// key is compared with column 0 of the line rows in the same way as the XML
				// builders, numerically or as text, so the Pointer walk behaves identically.
				key = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

						// The sheet's element name is taken from the config file list and decides
						// which line collection its rows fill. Sheets with other names are walked
						// but set nothing.
						if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2]) {
							tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
						} else {
							tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
						}

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(key, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], key) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == key) {
								if (tempNode == "LandedCost_ItemLines") {
									lPos = 0;

									if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oLandedCost.LandedCost_ItemLines.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1])) {
										oLandedCost.LandedCost_ItemLines.Add();
										lPos = oLandedCost.LandedCost_ItemLines.Count - 1;
									} else {
										lPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
									}

									j = 1;

									while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
										fName = ModLoadSub.itemLineArray[i][0][j];
										fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

										// Item lines also skip a column named Number, which cost
										// lines do not skip.
										if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber" & Strings.LCase(fName) != "number") {
											if ((fValue == "/")) {
												fValue = Strings.Space(1);
											}

											InvokeDIPorpertyByName(typeof(SAPbobsCOM.LandedCost_ItemLineClass), oLandedCost.LandedCost_ItemLines.Item(lPos), fName, fValue);
										}

										j = j + 1;
									}
								} else if (tempNode == "LandedCost_CostLines") {
									lPos = 0;

									if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oLandedCost.LandedCost_CostLines.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1])) {
										oLandedCost.LandedCost_CostLines.Add();
										lPos = oLandedCost.LandedCost_CostLines.Count - 1;
									} else {
										lPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
									}

									j = 1;

									while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
										fName = ModLoadSub.itemLineArray[i][0][j];
										fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

										if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber") {
											if ((fValue == "/")) {
												fValue = Strings.Space(1);
											}

											InvokeDIPorpertyByName(typeof(SAPbobsCOM.LandedCost_CostLineClass), oLandedCost.LandedCost_CostLines.Item(lPos), fName, fValue);
										}

										j = j + 1;
									}
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}
					}

					i = i + 1;
				}

				// result becomes 1 only after every sheet is walked without an exception.
				result = 1;
			}

			function = result;
		} catch (Exception exc) {
			ClassExtension.ErrorDealing(exc);

			// Either way the result is 0, because result is set to 1 only after the last sheet.
			// This branch decides only whether the VB error description is copied into
			// strSetDataErrMsg.
			if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error") {
				result = 0;
				strSetDataErrMsg = Information.Err().Description;
				function = result;
				return function;
			}

			function = result;
		}

		return function;
	}

	/// <summary>
	/// Copies header record k onto a BlanketAgreement through InvokeDIPorpertyByName, skipping
	/// RecordKey, AgreementNo and DocEntry. Rows of the BlanketAgreements_ItemsLines sheet update
	/// or add item lines. For each item line, detail rows are taken from any sheet whose column 4
	/// is named AgreementEffectiveRowNumber. Returns 1 on success and 0 on a described error, which
	/// is stored in strSetDataErrMsg.
	/// </summary>
	public static int SetDataBlanketAgreement(ref BlanketAgreement oBlanketAgreement, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
	{
		int function = 0;
		int result = 0;
		int i = 0;
		int j = 0;
		int m = 0;
		int n = 0;
		string lheadStr = null;
		string fName = null;
		string fValue = null;
		int p = 0;
		string iStr = null;
		int iPos = 0;
		string tempNode = null;

		try {
			if (ModLoadSub.itemLineArray[1][k] != null) {
				i = start;

				while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1)) {
					fName = ModLoadSub.itemLineArray[1][0][i];
					fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

					//DocEntry不支援ADD模式,改用documentkey,且也不支援更新
					if (!string.IsNullOrEmpty(fValue) & fName != "RecordKey" & fName != "AgreementNo" & fName != "DocEntry") {
						if ((fValue == "/")) {
							fValue = Strings.Space(1);
						}

						InvokeDIPorpertyByName(typeof(SAPbobsCOM.BlanketAgreementClass), oBlanketAgreement, fName, fValue);
					}

					i = i + 1;
				}

				lheadStr = ModLoadSub.itemLineArray[1][k][0];
				i = 2;

				while (i <= Information.UBound(ModLoadSub.itemLineArray, 1)) {
					ModLoadSub.itemsNum = 0;

					if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i])) {
						iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

						if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2]) {
							tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
						} else {
							tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
						}

						p = Pointer[i];

						while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1)) {
							if (ModLoadSub.recordKeyisNumerical) {
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(lheadStr, 0)) {
									break;
								}
							} else {
								if (string.Compare(ModLoadSub.itemLineArray[i][p][0], lheadStr) > 0) {
									break;
								}
							}

							if (ModLoadSub.itemLineArray[i][p][0] == lheadStr && tempNode == "BlanketAgreements_ItemsLines") {
								iPos = 0;

								// Item lines use the same index rule as SetDataLandedCost: column
								// 1 empty or past the end adds a line, otherwise that line is
								// updated.
								if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oBlanketAgreement.BlanketAgreements_ItemsLines.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1])) {
									oBlanketAgreement.BlanketAgreements_ItemsLines.Add();
									iPos = oBlanketAgreement.BlanketAgreements_ItemsLines.Count - 1;
								} else {
									iPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
								}

								j = 1;

								while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1)) {
									fName = ModLoadSub.itemLineArray[i][0][j];
									fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

									if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber" & Strings.LCase(fName) != "number") {
										if ((fValue == "/")) {
											fValue = Strings.Space(1);
										}

										InvokeDIPorpertyByName(typeof(SAPbobsCOM.BlanketAgreements_ItemsLineClass), oBlanketAgreement.BlanketAgreements_ItemsLines.Item(iPos), fName, fValue);
									}

									j = j + 1;
								}

								int m2 = 0;

								// Detail sheets are scanned from row 2 in full for every item
								// line, not through Pointer. A row applies when its key matches
								// the record and column 3 equals the item line index iPos. Column
								// 4 then picks the detail line to update, or adds one, by the same
								// rule as the item index.
								for (m = 2; m <= Information.UBound(ModLoadSub.itemLineArray, 1); m++) {
									if (ModLoadSub.itemLineArray[m][0][4] == "AgreementEffectiveRowNumber") {
										for (j = 2; j <= Information.UBound(ModLoadSub.itemLineArray[m], 1); j++) {
											if (ModLoadSub.itemLineArray[m][j][0] == lheadStr && ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[m][j][3], 0) == iPos) {
												if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[m][j][4], 0) > oBlanketAgreement.BlanketAgreements_ItemsLines.Item(iPos).BlanketAgreements_DetailsLines.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[m][j][4])) {
													oBlanketAgreement.BlanketAgreements_ItemsLines.Item(iPos).BlanketAgreements_DetailsLines.Add();
													m2 = oBlanketAgreement.BlanketAgreements_ItemsLines.Item(iPos).BlanketAgreements_DetailsLines.Count - 1;
												} else {
													m2 = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[m][j][4], 0);
												}
												for (n = 1; n <= Information.UBound(ModLoadSub.itemLineArray[m][j], 1); n++) {
													fName = ModLoadSub.itemLineArray[m][0][n];
													fValue = Strings.Trim(ModLoadSub.itemLineArray[m][j][n]);

													if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber" & Strings.LCase(fName) != "number") {
														if ((fValue == "/")) {
															fValue = Strings.Space(1);
														}

														InvokeDIPorpertyByName(typeof(SAPbobsCOM.BlanketAgreements_DetailsLineClass), oBlanketAgreement.BlanketAgreements_ItemsLines.Item(iPos).BlanketAgreements_DetailsLines.Item(m2), fName, fValue);
													}
												}
											}
										}
									}
								}
							}

							Pointer[i] = Pointer[i] + 1;
							p = Pointer[i];
						}
					}

					i = i + 1;
				}

				result = 1;
			}

			function = result;
		} catch (Exception exc) {
			// When the failure happened while a user field was being set, its name is added in
			// parentheses so the message shows which column failed.
			var sErr = exc.Message;
			if (!string.IsNullOrEmpty(LastHandleField)) {
				sErr += " (" + LastHandleField + ")";
			}
			ClassExtension.ErrorDealing(sErr);

			if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error") {
				result = 0;
				strSetDataErrMsg = Information.Err().Description;
				function = result;
				return function;
			}

			function = result;
		}

		return function;
	}

	/// <summary>
	/// Sets one DI API property named PropertyName from its text value. Names starting with "U_" go
	/// to the UserFields collection on the object's runtime type and always return true, whether or
	/// not the field exists. Other names are looked up on the given type and return false when
	/// missing or read-only. Their values are converted by type name: Double, DateTime, Int32,
	/// enums matched by member name, and anything else set as the string.
	/// </summary>
	private static bool InvokeDIPorpertyByName(Type type, object objInstance, string PropertyName, string PropertyValue)
	{
		//udf
		if (PropertyName.StartsWith("U_")) {
			// UserFields is found by reflection on the instance's runtime type. The type argument
			// plays no part for user fields.
			System.Reflection.PropertyInfo prop1 = objInstance.GetType().GetProperty("UserFields");
			if (prop1 != null) {
				SAPbobsCOM.Fields uFields = prop1.GetValue(objInstance, null) as SAPbobsCOM.Fields;
				if (uFields != null) {
					var uFld = uFields.Item(PropertyName);
					if (uFld != null) {
						// LastHandleField is set before the date check and the assignment, and
						// cleared only after both succeed.
						LastHandleField = PropertyName;
						// Date user fields given as 8 numeric characters are reformatted by
						// FormatString2Date. Convert.ToDateTime then throws on text it cannot
						// parse, before the value is assigned.
						if (uFld.Type == BoFieldTypes.db_Date) {
							//判斷如果是數字，依當地日期格式putFormatDate=yyyyMMdd/ddMMyyyy來轉換
							if (Information.IsNumeric(PropertyValue) && PropertyValue.Length == 8) {
								PropertyValue = ModLoadSub.FormatString2Date(PropertyValue);

							}
                                System.Convert.ToDateTime(PropertyValue);
						}
						uFld.Value = PropertyValue;
						LastHandleField = string.Empty;
					}
				}
            }
            return true;
        }
        // Ordinary properties are looked up on the passed type, such as LandedCostClass, not on
        // objInstance's runtime type.
        System.Reflection.PropertyInfo prop = type.GetProperty(PropertyName);
        if (prop == null || !prop.CanWrite) { return false; }
        switch (prop.PropertyType.Name)
        {
            case "Double":
                // Double values go through DTWStringToDouble, and dates go through String2Date, so
                // both follow this module's parsing rules rather than the DI API's.
                double temp_double = ClassExtension.DTWStringToDouble(PropertyValue);
                prop.SetValue(objInstance, temp_double, null);
                break;
            case "DateTime":
                DateTime dt = String2Date(PropertyValue);
                prop.SetValue(objInstance, dt, null);
                break;
            case "int":
            case "Int32":
                // Convert.ToInt32 throws on non-numeric text, and the exception ends the calling
                // SetData method in its catch.
                int value = Convert.ToInt32(PropertyValue);
                prop.SetValue(objInstance, value, null);
                break;
            default:
                // Enum values must match a member name exactly, letter case included. When nothing
                // matches, en stays null and is passed to SetValue as it is.
                if (prop.PropertyType.BaseType.Name == "Enum")
                {
                    Type t = prop.PropertyType;
                    var vs = t.GetEnumValues();
                    object en = null;
                    for (int i = 0; i < vs.Length; i++)
                    {
                        string memberName = Convert.ToString(vs.GetValue(i));
                        if (memberName == PropertyValue)
                        {
                            en = vs.GetValue(i);
                            break;
                        }
                    }
                    prop.SetValue(objInstance, en, null);
                }
                else
                {
                    prop.SetValue(objInstance, PropertyValue, null);
                }
                break;
        }
        return true;
    }
    /// <summary>
    /// Same pattern as SetDataBlanketAgreement, without nested details. Header fields other than
    /// RecordKey, TargetGroupNumber and DocEntry go onto the TargetGroup. Rows of the
    /// TargetGroupsDetails sheet update the detail line at the index in column 1, or add a new one
    /// when that index is empty or past the end. Returns 1 on success and 0 otherwise.
    /// </summary>
    public static int SetDataTargetGroup(ref SAPbobsCOM.TargetGroup oTargetGroup, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
    {
        int function = 0;
        int result = 0;
        int i = 0;
        int j = 0;
        string lheadStr = null;
        string fName = null;
        string fValue = null;
        int p = 0;
        string iStr = null;
        int iPos = 0;
        string tempNode = null;

        try
        {
            if (ModLoadSub.itemLineArray[1][k] != null)
            {
                i = start;

                while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1))
                {
                    fName = ModLoadSub.itemLineArray[1][0][i];
                    fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

                    //DocEntry不支援ADD模式,改用documentkey,且也不支援更新
                    if (!string.IsNullOrEmpty(fValue) & fName != "RecordKey" & fName != "TargetGroupNumber" & fName != "DocEntry")
                    {
                        if ((fValue == "/"))
                        {
                            fValue = Strings.Space(1);
                        }

                        InvokeDIPorpertyByName(typeof(SAPbobsCOM.TargetGroupClass), oTargetGroup, fName, fValue);
                    }

                    i = i + 1;
                }

                lheadStr = ModLoadSub.itemLineArray[1][k][0];
                i = 2;

                while (i <= Information.UBound(ModLoadSub.itemLineArray, 1))
                {
                    ModLoadSub.itemsNum = 0;

                    if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i]))
                    {
                        iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

                        if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2])
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
                        }
                        else
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
                        }

                        p = Pointer[i];

                        while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1))
                        {
                            if (ModLoadSub.recordKeyisNumerical)
                            {
                                if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(lheadStr, 0))
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (string.Compare(ModLoadSub.itemLineArray[i][p][0], lheadStr) > 0)
                                {
                                    break;
                                }
                            }

                            if (ModLoadSub.itemLineArray[i][p][0] == lheadStr && tempNode == "TargetGroupsDetails")
                            {
                                iPos = 0;

                                // With two existing detail lines, "1" updates the second one,
                                // while "5" or an empty value adds a third.
                                if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oTargetGroup.TargetGroupsDetails.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1]))
                                {
                                    oTargetGroup.TargetGroupsDetails.Add();
                                    iPos = oTargetGroup.TargetGroupsDetails.Count - 1;
                                }
                                else
                                {
                                    iPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
                                }

                                j = 1;

                                while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1))
                                {
                                    fName = ModLoadSub.itemLineArray[i][0][j];
                                    fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

                                    if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber" & Strings.LCase(fName) != "number")
                                    {
                                        if ((fValue == "/"))
                                        {
                                            fValue = Strings.Space(1);
                                        }

                                        InvokeDIPorpertyByName(typeof(SAPbobsCOM.TargetGroupsDetailClass), oTargetGroup.TargetGroupsDetails.Item(iPos), fName, fValue);
                                    }

                                    j = j + 1;
                                }
                            }

                            Pointer[i] = Pointer[i] + 1;
                            p = Pointer[i];
                        }
                    }

                    i = i + 1;
                }

                result = 1;
            }

            function = result;
        }
        catch (Exception exc)
        {
            ClassExtension.ErrorDealing(exc);

            if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error")
            {
                result = 0;
                strSetDataErrMsg = Information.Err().Description;
                function = result;
                return function;
            }

            function = result;
        }

        return function;
    }

    /// <summary>
    /// Applies header record k to a Campaign, skipping RecordKey, CampaignNumber and DocEntry.
    /// Matching line rows are routed by sheet name to CampaignBusinessPartners, CampaignItems or
    /// CampaignPartners, each updating the line at the index in column 1 or adding a new one.
    /// Returns 1 on success and 0 otherwise.
    /// </summary>
    public static int SetDataCampaign(ref SAPbobsCOM.Campaign oCampaign, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
    {
        int function = 0;
        int result = 0;
        int i = 0;
        int j = 0;
        string lheadStr = null;
        string fName = null;
        string fValue = null;
        int p = 0;
        string iStr = null;
        int iPos = 0;
        string tempNode = null;

        try
        {
            if (ModLoadSub.itemLineArray[1][k] != null)
            {
                i = start;

                while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1))
                {
                    fName = ModLoadSub.itemLineArray[1][0][i];
                    fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

                    //DocEntry不支援ADD模式,改用documentkey,且也不支援更新
                    if (!string.IsNullOrEmpty(fValue) & fName != "RecordKey" & fName != "CampaignNumber" & fName != "DocEntry")
                    {
                        if ((fValue == "/"))
                        {
                            fValue = Strings.Space(1);
                        }

                        InvokeDIPorpertyByName(typeof(SAPbobsCOM.CampaignClass), oCampaign, fName, fValue);
                    }

                    i = i + 1;
                }

                lheadStr = ModLoadSub.itemLineArray[1][k][0];
                i = 2;

                while (i <= Information.UBound(ModLoadSub.itemLineArray, 1))
                {
                    ModLoadSub.itemsNum = 0;

                    if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i]))
                    {
                        iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

                        if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2])
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
                        }
                        else
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
                        }

                        p = Pointer[i];

                        while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1))
                        {
                            if (ModLoadSub.recordKeyisNumerical)
                            {
                                if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(lheadStr, 0))
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (string.Compare(ModLoadSub.itemLineArray[i][p][0], lheadStr) > 0)
                                {
                                    break;
                                }
                            }

                            if (ModLoadSub.itemLineArray[i][p][0] == lheadStr)
                            {
                                if (tempNode == "CampaignBusinessPartners")
                                {
                                    iPos = 0;

                                    // Only business-partner rows also skip a column named Number.
                                    // Item and partner rows pass it to InvokeDIPorpertyByName.
                                    if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oCampaign.CampaignBusinessPartners.Count - 1 || string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1]))
                                    {
                                        oCampaign.CampaignBusinessPartners.Add();
                                        iPos = oCampaign.CampaignBusinessPartners.Count - 1;
                                    }
                                    else
                                    {
                                        iPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
                                    }

                                    j = 1;

                                    while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1))
                                    {
                                        fName = ModLoadSub.itemLineArray[i][0][j];
                                        fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

                                        if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber" & Strings.LCase(fName) != "number")
                                        {
                                            if ((fValue == "/"))
                                            {
                                                fValue = Strings.Space(1);
                                            }

                                            InvokeDIPorpertyByName(typeof(SAPbobsCOM.CampaignBusinessPartnerClass), oCampaign.CampaignBusinessPartners.Item(iPos), fName, fValue);
                                        }

                                        j = j + 1;
                                    }
                                }
                                else if (tempNode == "CampaignItems")
                                {
                                    iPos = 0;

                                    if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oCampaign.CampaignItems.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1]))
                                    {
                                        oCampaign.CampaignItems.Add();
                                        iPos = oCampaign.CampaignItems.Count - 1;
                                    }
                                    else
                                    {
                                        iPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
                                    }

                                    j = 1;

                                    while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1))
                                    {
                                        fName = ModLoadSub.itemLineArray[i][0][j];
                                        fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

                                        if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber")
                                        {
                                            if ((fValue == "/"))
                                            {
                                                fValue = Strings.Space(1);
                                            }

                                            InvokeDIPorpertyByName(typeof(SAPbobsCOM.CampaignItemClass), oCampaign.CampaignItems.Item(iPos), fName, fValue);
                                        }

                                        j = j + 1;
                                    }
                                }
                                else if (tempNode == "CampaignPartners")
                                {
                                    iPos = 0;

                                    if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0) > oCampaign.CampaignPartners.Count - 1 | string.IsNullOrEmpty(ModLoadSub.itemLineArray[i][p][1]))
                                    {
                                        oCampaign.CampaignPartners.Add();
                                        iPos = oCampaign.CampaignPartners.Count - 1;
                                    }
                                    else
                                    {
                                        iPos = ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][1], 0);
                                    }

                                    j = 1;

                                    while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1))
                                    {
                                        fName = ModLoadSub.itemLineArray[i][0][j];
                                        fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);

                                        if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "recordkey" & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "parentkey2" & Strings.LCase(fName) != "parentkey3" & Strings.LCase(fName) != "docentry" & Strings.LCase(fName) != "linenumber")
                                        {
                                            if ((fValue == "/"))
                                            {
                                                fValue = Strings.Space(1);
                                            }

                                            InvokeDIPorpertyByName(typeof(SAPbobsCOM.CampaignPartnerClass), oCampaign.CampaignPartners.Item(iPos), fName, fValue);
                                        }

                                        j = j + 1;
                                    }
                                }
                            }

                            Pointer[i] = Pointer[i] + 1;
                            p = Pointer[i];
                        }
                    }

                    i = i + 1;
                }

                result = 1;
            }

            function = result;
        }
        catch (Exception exc)
        {
            ClassExtension.ErrorDealing(exc);

            if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error")
            {
                result = 0;
                strSetDataErrMsg = Information.Err().Description;
                function = result;
                return function;
            }

            function = result;
        }

        return function;
    }

    /// <summary>
    /// Applies only the header of record k to a UDO GeneralData object. Code, DocEntry and DocNum
    /// are skipped. U_ columns found in the table's CUFD rows are set by UDOHeaderSetPorperty, with
    /// date conversion. Every other column falls back to SetProperty with the string value. Returns
    /// 1 on success and 0 on a described error.
    /// </summary>
    public static int SetDataUDO(ref SAPbobsCOM.GeneralData oGeneralData, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
    {
        int function = 0;
        int result = 0;
        int i = 0;
        string lheadStr = null;
        string fName = null;
        string fValue = null;
        SAPbobsCOM.Recordset oRecordset;
        try
        {
            if (ModLoadSub.itemLineArray[1][k] != null)
            {
                oRecordset = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);
                // The user-field metadata for table strArrayUDO[1][2] is queried once per record
                // and rescanned by every UDOHeaderSetPorperty call.
                prepareHeaderFieldsMDforSet(ModLoadSub.strArrayUDO[1][2], ref oRecordset);

                i = start;
                while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1))
                {
                    fName = ModLoadSub.itemLineArray[1][0][i];
                    fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

                    if (!string.IsNullOrEmpty(fValue) & fName != "Code" & fName != "DocEntry" & fName != "DocNum")
                    {
                        if ((fValue == "/"))
                        {
                            fValue = Strings.Space(1);
                        }

                        // A false result means the column is not a registered user field, so it is
                        // set as plain text under its own name.
                        if (!UDOHeaderSetPorperty(oGeneralData, oRecordset, fName, fValue))
                        {
                            oGeneralData.SetProperty(fName, fValue);
                        }
                    }

                    i = i + 1;
                }

                lheadStr = ModLoadSub.itemLineArray[1][k][0];

                result = 1;
            }
            function = result;
        }
        catch (Exception exc)
        {
            ClassExtension.ErrorDealing(exc);

            if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error")
            {
                result = 0;
                strSetDataErrMsg = Information.Err().Description;
                function = result;
                return function;
            }

            function = result;
        }

        return function;
    }
    /// <summary>
    /// Runs a CUFD query for the user fields of table "@" + table, doubling single quotes in the
    /// name. The filled recordset becomes the browse source in UDOHeaderSetPorperty.
    /// </summary>
    private static void prepareHeaderFieldsMDforSet(string table, ref SAPbobsCOM.Recordset oRecordset)
    {
        string tStr = null;
        tStr = "select \"TableID\", \"FieldID\" from CUFD where \"TableID\" = '@" + (table ?? string.Empty).Replace("'", "''") + "'";

        oRecordset.DoQuery(tStr);
    }
    /// <summary>
    /// Sets a U_ field on the GeneralData when the name without its "U_" prefix appears in the
    /// metadata recordset, converting date fields through String2Date. Returns false for names
    /// without the prefix or not found, so SetDataUDO falls back to a plain string SetProperty.
    /// </summary>
    private static bool UDOHeaderSetPorperty(SAPbobsCOM.IGeneralData oData, SAPbobsCOM.Recordset oRecordsetMD, string FieldName, string PropertyValue)
    {
        bool function = false;

        if (!FieldName.StartsWith("U_"))
        {
            return function;
        }

        // Metadata rows store names without the prefix, so "U_Color" is looked up as "Color".
        string newFieldname = FieldName.Substring(2);
        // The shared recordset is rewound because each call scans it from the start, and the
        // previous call may have left it at the end.
        oRecordsetMD.MoveFirst();
        // A new UserFieldsMD object is created on every call and browses the recordset row by row,
        // exposing each row's Name and Type.
        SAPbobsCOM.UserFieldsMD oUDFMD = (UserFieldsMD)ModMain.vCmp.GetBusinessObject(BoObjectTypes.oUserFields);
        oUDFMD.Browser.Recordset = oRecordsetMD;

        while (!oUDFMD.Browser.EoF)
        {
            if (newFieldname == oUDFMD.Name)
            {
                DateTime dt = new DateTime();
                BoFieldTypes type = oUDFMD.Type;
                if (type == BoFieldTypes.db_Date)
                {
                    dt = String2Date(PropertyValue);
                    oData.SetProperty(FieldName, dt);
                }
                else
                {
                    oData.SetProperty(FieldName, PropertyValue);
                }

                function = true;
                return function;
            }

            oUDFMD.Browser.MoveNext();
        }

        return function;
    }
    /// <summary>
    /// Parses a date string with Convert.ToDateTime under the current culture. Text without '.',
    /// '/' or '-' is read as yyyyMMdd: characters 0–3 give the year, 4–5 the month and 6–7 the day,
    /// rejoined as y-m-d with leading zeros dropped, so month 03 becomes 3. Such text shorter than
    /// 8 characters makes Substring throw.
    /// </summary>
    public static DateTime String2Date(string strDate)
    {
        char[] c = { '.', '/', '-' };
        if (strDate.IndexOfAny(c) == -1)
        {
            int y=ClassExtension.DTWStringToInt(strDate.Substring(0,4),0);
            int m=ClassExtension.DTWStringToInt(strDate.Substring(4,2),0);
            int d=ClassExtension.DTWStringToInt(strDate.Substring(6,2),0);
            strDate=y+"-"+m+"-"+d;
        }
        return Convert.ToDateTime(strDate);
    }
    /// <summary>
    /// Applies header record k to an EnhancedDiscountGroup, skipping RecordKey and AbsEntry. Rows
    /// of DiscountGroupLineCollection are matched to existing lines by ObjectType and ObjectCode,
    /// not by an index column. Errors are not shown here: the message goes to strSetDataErrMsg and
    /// the method returns 0.
    /// </summary>
    public static int SetDataDiscountGroup(ref SAPbobsCOM.EnhancedDiscountGroup oDiscountGroup, int k, int[] Pointer, string lheaderStr, string rheaderStr, int start, bool import, bool addAllItem, XmlDocument config = null)
    {
        int function = 0;
        int result = 0;
        int i = 0;
        int j = 0;
        string lheadStr = null;
        string fName = null;
        string fValue = null;
        int p = 0;
        string iStr = null;
        int iPos = 0;
        string tempNode = null;
        try
        {
            if (ModLoadSub.itemLineArray[1][k] != null)
            {
                i = start;

                while (i <= Information.UBound(ModLoadSub.itemLineArray[1][0], 1))
                {
                    fName = ModLoadSub.itemLineArray[1][0][i];
                    fValue = Strings.Trim(ModLoadSub.itemLineArray[1][k][i]);

                    if (!string.IsNullOrEmpty(fValue) & fName != "RecordKey" & fName != "AbsEntry")
                    {
                        if ((fValue == "/"))
                        {
                            fValue = Strings.Space(1);
                        }

                        InvokeDIPorpertyByName(typeof(SAPbobsCOM.EnhancedDiscountGroupClass), oDiscountGroup, fName, fValue);
                    }

                    i = i + 1;
                }

                lheadStr = ModLoadSub.itemLineArray[1][k][0];
                i = 2;

                while (i <= Information.UBound(ModLoadSub.itemLineArray, 1))
                {
                    ModLoadSub.itemsNum = 0;

                    if (!ModMain.isEmptyArray(ModLoadSub.itemLineArray[i]))
                    {
                        iStr = "<" + ModMain.cs.boTreeNodeArray()[i + 1] + ">";

                        if (config.SelectSingleNode("//FileExtractor/Files").ChildNodes[0].Name != ModMain.cs.boTreeNodeArray()[2])
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 2].Name;
                        }
                        else
                        {
                            tempNode = config.ChildNodes[0].ChildNodes[3].ChildNodes[0].ChildNodes[i - 1].Name;
                        }

                        p = Pointer[i];

                        while (p <= Information.UBound(ModLoadSub.itemLineArray[i], 1))
                        {
                            if (ModLoadSub.recordKeyisNumerical)
                            {
                                if (ClassExtension.DTWStringToInt(ModLoadSub.itemLineArray[i][p][0], 0) > ClassExtension.DTWStringToInt(lheadStr, 0))
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (string.Compare(ModLoadSub.itemLineArray[i][p][0], lheadStr) > 0)
                                {
                                    break;
                                }
                            }

                            if (ModLoadSub.itemLineArray[i][p][0] == lheadStr && tempNode == "DiscountGroupLineCollection")
                            {
                                // An existing line is reused when its ObjectType equals column 3,
                                // converted by member name, and its ObjectCode equals column 4;
                                // otherwise a line is added. The conversion runs only while there
                                // are lines to compare, so with an empty collection an unknown
                                // ObjectType name is not rejected at this step.
                                iPos = -1;

                                for (int x = 0; x < Convert.ToInt32(oDiscountGroup.DiscountGroupLineCollection.Count); x++)
                                {
                                    DiscountGroupLine tLine = oDiscountGroup.DiscountGroupLineCollection.Item(x);

                                    Object obj = String2EnumValue(typeof(DiscountGroupLineClass), "ObjectType", Strings.Trim(ModLoadSub.itemLineArray[i][p][3]));
                                    if (obj == null)
                                    {
                                        throw new DTWMsgException("Error while Convert ObjectType");
                                    }
                                    DiscountGroupBaseObjectEnum ObjectType = (DiscountGroupBaseObjectEnum)obj;
                                    if (tLine.ObjectType == ObjectType && tLine.ObjectCode == ModLoadSub.itemLineArray[i][p][4])
                                    {
                                        iPos = x;
                                        break;
                                    }
                                }
                                if (iPos < 0)
                                {
                                    oDiscountGroup.DiscountGroupLineCollection.Add();
                                    iPos = oDiscountGroup.DiscountGroupLineCollection.Count - 1;
                                }

                                j = 1;

                                while (j <= Information.UBound(ModLoadSub.itemLineArray[i][0], 1))
                                {
                                    fName = ModLoadSub.itemLineArray[i][0][j];
                                    fValue = Strings.Trim(ModLoadSub.itemLineArray[i][p][j]);
                                    // Line cells skip LineNum, ParentKey and AbsEntry, in any
                                    // case. ObjectType and ObjectCode are written too, so a reused
                                    // line keeps the values it was matched on.
                                    if (!string.IsNullOrEmpty(fValue) & Strings.LCase(fName) != "linenum" & Strings.LCase(fName) != "parentkey" & Strings.LCase(fName) != "absentry")
                                    {
                                        if ((fValue == "/"))
                                        {
                                            fValue = Strings.Space(1);
                                        }

                                        InvokeDIPorpertyByName(typeof(SAPbobsCOM.DiscountGroupLineClass), oDiscountGroup.DiscountGroupLineCollection.Item(iPos), fName, fValue);
                                    }

                                    j = j + 1;
                                }
                            }

                            Pointer[i] = Pointer[i] + 1;
                            p = Pointer[i];
                        }
                    }

                    i = i + 1;
                }

                result = 1;
            }

            function = result;
        }
        catch (Exception exc)
        {
            // A described VB error is stored as it is. Otherwise the exception's own message, such
            // as the ObjectType conversion error, is stored. Both paths return 0.
            if (!string.IsNullOrEmpty(Strings.Trim(Information.Err().Description)) & Information.Err().Description != "Resume without error")
            {
                result = 0;
                strSetDataErrMsg = Information.Err().Description;
                function = result;
                return function;
            }
            result = 0;
            strSetDataErrMsg = exc.Message;
            function = result;
        }

        return function;
    }

    /// <summary>
    /// Returns the per-sheet read cursors for one pass: 100 entries, with indexes 0 through 40 set
    /// to 2, the first data row, and the rest left at 0. A sheet index above 40 would start its
    /// walk at row 0, a column-name row.
    /// </summary>
    public static int[] CreatePointer()
    {
        int[] function = new int[100];

        for (int i = 0; i <= 40; i++)
        {
            function[i] = 2;
        }

        return function;
    }

    /// <summary>
    /// Returns the enum member of the named property's type whose name equals PropertyValue
    /// exactly. Returns null when the property is missing or read-only, is not an enum, or has no
    /// matching member. SetDataDiscountGroup uses it to compare ObjectType names with existing
    /// lines.
    /// </summary>
    public static object String2EnumValue(Type type, string PropertyName, string PropertyValue)
    {
        System.Reflection.PropertyInfo prop = type.GetProperty(PropertyName);
        if (prop == null || !prop.CanWrite)
            return null;

        if (prop.PropertyType.BaseType.Name == "Enum")
        {
            Type t = prop.PropertyType;
            var vs = t.GetEnumValues();
            for (int i = 0; i < vs.Length; i++)
            {
                string memberName = Convert.ToString(vs.GetValue(i));
                if (memberName == PropertyValue)
                {
                    return vs.GetValue(i);
                }
            }
        }
        return null;
    }
}
}

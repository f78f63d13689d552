/*
 * Shared static state and helper routines for a data-loading wizard. The state covers counters,
 * flags, mapping arrays and an XML document, and the helpers cover file checks and writes,
 * delimited import and export, run-mode decoding, wizard grid filling, array compaction and a
 * user-defined-object key lookup. Delimited text becomes jagged string arrays through
 * ImportConversionValueDelimitedFile. showLines lists those rows in lvwSourceList, and
 * PreviewStructure3 pairs destination and source field names in fgStructList. The public statics
 * are shared with other callers. ClearVariablesContent zeroes the counters and sets xmlDoc to
 * null, so a new document must be assigned before xmlDoc is used again.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DTW.Properties;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
namespace DTW {

[StandardModule]
internal sealed partial class ModLoadSub
{
	
	public const short DEFAULTMAXERROR = 20;
	
	/// <summary>
	/// Serves throughout as a plain zero: index 0 for arrays, grid, cells and columns, and the
	/// value the counters are reset to.
	/// </summary>
	private const short TITLELINE = 0;
	
	/// <summary>
	/// Index 2: the first source column PreviewStructure3 lists when there are no destination
	/// fields, and the third grid cell.
	/// </summary>
	private const short startcolumn = 2;
	
	private const short STARTROW = 1;
	
	/// <summary>
	/// Index 1: the first data column showLines lists without the template flag, the first
	/// destination index PreviewStructure3 reads, and the offset from destination index to grid
	/// row.
	/// </summary>
	private const short RECORDKEYPOS = 1;
	
	/// <summary>
	/// List item keys are this prefix plus the row number, for example "KEY3".
	/// </summary>
	private const string PREFIXKEY = "KEY";
	
	/// <summary>
	/// Twips per character of a column title; showLines sizes a column as max(title length, 8) *
	/// 120 twips, so a 10-character title gives 1200 twips before conversion to pixels.
	/// </summary>
	private const short FIELDGAP = 120;
	
	private const string ENCODE_TYPE_UNICODE = "UTF-16/UCS-2,little endian";
	
	private const string ENCODE_TYPE_ANSI = "ANSI";
	
	/// <summary>
	/// Windows code page number for ISO-8859-1.
	/// </summary>
	private const int ENCODE_ANSI_ISO8859_1 = 28591;
	
	public static int TotalRecordCount;
	
	public static int progressRecordCount;
	
	public static string errorFile;
	
	public static string errFieldMsg;
	
	/// <summary>
	/// inx, fieldErr and indr are written together by Fieldsave and read by catErrMsg, which clears
	/// indr afterwards.
	/// </summary>
	public static int inx;
	
	public static string fieldErr;
	
	public static string indr;
	
	public static string logNum;
	
	public static int errorCount;
	
	public static string errMsg;
	
	/// <summary>
	/// The four add/update counters and errorCount are reset to zero by ClearVariablesContent.
	/// </summary>
	private static int AddErrCnt;
	
	private static int UpdErrCnt;
	
	private static int AddSucCnt;
	
	private static int UpdSucCnt;
	
	public static int iCommitSucFlag;
	
	public static string iCommitErrMsg;
	
	public static int iCommitFlag;
	
	public static int itemsNum;
	
	public static short iSimulationFlag;
	
	/// <summary>
	/// Starts at MDIMain.MaxWizardStep when the type is initialised.
	/// </summary>
	public static short iWizardStep = MDIMain.MaxWizardStep;
	
	public static string strLocation;
	
	public static short iUsingMappingRule;
	
	public static string MappingRule;
	
	public static bool SourceDataLoaded;
	
	public static bool compostToXMLDone;
	
	public static bool mapped;
	
	public static string[][] desMapArray;
	
	public static string[][] srcMapArray;
	
	public static string[][] boHeaderArray;
	
	/// <summary>
	/// KeyPosition searches itemLineArray[1][0] as the list of column names.
	/// </summary>
	public static string[][][] itemLineArray;
	
	public static bool FailToInitBO;
	
	public static bool cancFlg;
	
	/// <summary>
	/// Scratch width shared by all showLines column loops; it holds only the last value computed.
	/// </summary>
	private static int fieldWidth;
	
	/// <summary>
	/// Created at type initialisation; ClearVariablesContent replaces it with null.
	/// </summary>
	public static System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
	
	public static bool recordKeyisNumerical;
	
	public static string errXmlStr;
	
	public static short iCancelProgress;
	
	public static short iAddFlag = 1;
	
	public static short iUpdateFlag = 2;
	
	public static short iAddUpdateFlag = 3;
	
	public static short iRollbackFlag;
	
	public static short iNoRollbackFlag = 1;
	
	/// <summary>
	/// When 1, showLines lists every column from index 0 and shifts each one right by one subitem;
	/// otherwise it starts at column 1.
	/// </summary>
	public static short iRecordKeyTemplateFlag;
	
	public static string MessageID;
	
	public static int iODBCFlag;
	
	/// <summary>
	/// Set true by writeTextFileContents once FileOpen returns; both of its close calls test it.
	/// </summary>
	public static bool isOpen;
	
	/// <summary>
	/// Names the set attribute flags in a fixed order, Directory, ReadOnly, Hidden, System,
	/// Archive, separated by single spaces; for example a read-only archived file gives "ReadOnly
	/// Archive".
	/// </summary>
	public static string getAttrDescr(ref string fileName)
	{
		string attrDescr = null;
		
		FileAttribute myAttr = FileSystem.GetAttr(fileName);
		
		if ((myAttr & Constants.vbDirectory) != 0)
		{
			attrDescr = attrDescr + " Directory";
		}
		
		if ((myAttr & Constants.vbReadOnly) != 0)
		{
			attrDescr = attrDescr + " ReadOnly";
		}
		
		if ((myAttr & Constants.vbHidden) != 0)
		{
			attrDescr = attrDescr + " Hidden";
		}
		
		if ((myAttr & Constants.vbSystem) != 0)
		{
			attrDescr = attrDescr + " System";
		}
		
		if ((myAttr & Constants.vbArchive) != 0)
		{
			attrDescr = attrDescr + " Archive";
		}
		
		// attrDescr starts as null and each flag adds " Name", so Substring(1) removes the leading
		// space. A file with none of the five flags leaves attrDescr null, and an empty string is
		// returned.
		return attrDescr == null ? string.Empty : attrDescr.Substring(1);
	} //End Function
	
	/// <summary>
	/// File.Exists returns false for a directory, a null or empty path, or a path the caller cannot
	/// check.
	/// </summary>
	public static bool fileExists(string fileName)
	{
		return System.IO.File.Exists(fileName);
	} //End Function
	
	public static bool DirExists(string path)
	{
		return System.IO.Directory.Exists(path);
	} //End Function
	
	/// <summary>
	/// Writes text as one PrintLine through a VB file number, appending when AppendMode is true and
	/// otherwise replacing the file. Returns true only when open, write and close all succeed. On
	/// any exception it reports through ErrorDealing, makes sure an error-files folder exists,
	/// closes the file if isOpen is set and returns false.
	/// </summary>
	public static bool writeTextFileContents(string text, string fileName, bool AppendMode)
	{
		
		// FreeFile gives a file number that is not in use, so this write does not collide with
		// other open VB file handles.
		int fileNo = FileSystem.FreeFile();
		
		bool returnValue = false;
		
		try
		{
			
			if (AppendMode)
			{
				FileSystem.FileOpen(fileNo, fileName, OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
			}
			else
			{
				FileSystem.FileOpen(fileNo, fileName, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
			}
			
			isOpen = true;
			
			// PrintLine adds a line terminator after the text.
			FileSystem.PrintLine(fileNo, text);
			
			if (isOpen)
			{
				FileSystem.FileClose(fileNo);
			}
			
			returnValue = true;
		}
		catch (Exception ex)
		{
			
			DTW.ClassExtension.ErrorDealing(ex);
			
			string errorFolder;
			// Hosted runs use the user's storage folder when one is set and otherwise local
			// application data; other runs use the folder under the executable's startup path.
			if (Sbo.Dtw.Env.IsHosting())
			{
				if (!string.IsNullOrEmpty(frmLogin.DefInstance.UserStorage))
				{
					errorFolder = frmLogin.DefInstance.UserStorage + "\\Data Transfer Workbench\\error files\\";
				}
				else
				{
					string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					errorFolder = localAppData + "\\SAP\\Data Transfer Workbench\\error files\\";
				}
			}
			else
			{
				errorFolder = System.Windows.Forms.Application.StartupPath + "\\error files\\";
			}
			// CreateDirectory does nothing when the folder already exists.
			System.IO.Directory.CreateDirectory(errorFolder);
			
			if (isOpen)
			{
				FileSystem.FileClose(fileNo);
			}
			
		}
		return returnValue;
	} //End Function
	
	/// <summary>
	/// Reads lines with readTextFileContents, drops lines that hold nothing but delimiters and
	/// whitespace, and splits the rest into fields. For example, with "," the line ", ,," becomes
	/// "" and is dropped, while "a,b" becomes ["a","b"].
	/// </summary>
	public static string[][] ImportConversionValueDelimitedFile(bool onlyfirstline, string fileName, string Delimiter)
	{
		
		string[] strarr = null;
		
		strarr = readTextFileContents(ref onlyfirstline, ref fileName);
		
		string str;
		int i;
		var loopTo = Information.UBound(strarr, 1);
		for (i = 0; i <= loopTo; i++)
		{
			
			str = strarr[i];
			// The whole delimiter string is removed only for this emptiness test; strarr[i] keeps
			// the original line.
			str = str.Replace(Delimiter, "");
			
			str = str.Trim();
			if (str.Length == 0)
			{
				
				// Marks the line with a three-NUL text so that Filter below can remove it.
				strarr[i] = "\u0000\u0000\u0000";
			}
		}
		
		// With Include false, Filter keeps only elements that do not contain the marker text.
		strarr = Strings.Filter(strarr, "\u0000\u0000\u0000", false, CompareMethod.Binary);
		string[][] returnValue = new string[strarr.Length][];
		var loopTo1 = Information.UBound(strarr, 1);
		for (i = 0; i <= loopTo1; i++)
		{
			// Split treats each character of Delimiter as a separator; adjacent delimiters give
			// empty fields, so "a,,b" yields three fields.
			returnValue[i] = strarr[i].Split(Delimiter.ToCharArray());
		}
		
		return returnValue;
		
	} //End Function
	
	/// <summary>
	/// Returns the first field of strCurrentLine once both lines have been shortened in step, and
	/// the shortened lines reach the caller through ref. For example, with "," and
	/// FieldsArray()[1][0] = "Code", original "x,Code,y" and current "5,10,7" both lose one field,
	/// giving "10".
	/// </summary>
	public static string getParentKey(ref string strOriginalLine, ref string strCurrentLine, ref object strDelimiter)
	{
		
		int positionOfDelimiter;
		
		string tempStr = string.Empty;
		
		// Trims leading fields from both lines until the original line starts with the first name
		// in FieldsArray()[1]. If that name never appears, Substring eventually throws for lack of
		// length. Each line is cut after its own first delimiter.
		while (strOriginalLine.Substring(0, ModMain.cs.FieldsArray()[1][0].ToString().Length) != ModMain.cs.FieldsArray()[1][0])
		{
			// The nested arithmetic comes down to Substring(IndexOf(delimiter) + 1), which drops
			// everything up to and including the first delimiter.
			strOriginalLine = strOriginalLine.Substring(strOriginalLine.Length - (strOriginalLine.Length - (strOriginalLine.IndexOf(Conversions.ToString(strDelimiter), 0) + 1)));
			strCurrentLine = strCurrentLine.Substring(strCurrentLine.Length - (strCurrentLine.Length - (strCurrentLine.IndexOf(Conversions.ToString(strDelimiter), 0) + 1)));
		} //End While
		
		positionOfDelimiter = strCurrentLine.IndexOf(Conversions.ToString(strDelimiter), 0) + 1;
		
		if (positionOfDelimiter > 0)
		{
			// This is Substring(0, IndexOf(delimiter)): the text before the first delimiter.
			tempStr = strCurrentLine.Substring(0, strCurrentLine.IndexOf(Conversions.ToString(strDelimiter), 0) + 1 - 1);
		}
		else
		{
			tempStr = strCurrentLine;
		} //End If
		return tempStr;
	} //End Function
	
	/// <summary>
	/// Each element of Values must be a string[] or the cast throws. Fields are joined with
	/// Delimiter, rows with CRLF, and the result overwrites fileName; the success flag from
	/// writeTextFileContents is not passed back.
	/// </summary>
	public static void ExportDelimitedFile(ref object[] Values, ref string fileName, ref string Delimiter)
	{
		
		int i;
		
		string[] arr = new string[Values.Length];
		
		var loopTo = Information.UBound(Values, 1);
		for (i = 0; i <= loopTo; i++)
		{
			arr[i] = Strings.Join((string[])Values[i], Delimiter);
		} //Next i
		writeTextFileContents(Strings.Join(arr, "\r\n"), fileName, false);
		
	} //End Sub
	
	/// <summary>
	/// Reads TestRun, Import and Update under Transfer/Run; any trimmed value other than "0" counts
	/// as on. For example TestRun 1, Import 1 and Update 0 give eImportAndSimulate. A missing node
	/// makes SelectSingleNode return null, so InnerText throws.
	/// </summary>
	public static int ModeStatus(ref System.Xml.XmlDocument config)
	{
		
		bool TestRun = true;
		
		bool Import = true;
		
		bool update = true;
		
		if (config.SelectSingleNode("Transfer/Run/TestRun").InnerText.Trim() == "0")
		{
			TestRun = false;
		}
		if (config.SelectSingleNode("Transfer/Run/Import").InnerText.Trim() == "0")
		{
			Import = false;
		}
		if (config.SelectSingleNode("Transfer/Run/Update").InnerText.Trim() == "0")
		{
			update = false;
		}
		
		// When Import is off, Update is not read and the result is one of the two update-only
		// types.
		if (Import)
		{
			
			if (update)
			{
				if (!TestRun)
				{
					return ItemTransferType.eImportAndUpdate;
				}
				return ItemTransferType.eImportAndUpdateAndSimulate;
			}
			else
			{
				if (!TestRun)
				{
					return ItemTransferType.eImport;
				}
				return ItemTransferType.eImportAndSimulate;
			} //End If
		}
		else
		{
			
			if (!TestRun)
			{
				return ItemTransferType.eUpdate;
			}
			return ItemTransferType.eUpdateAndSimulate;
		} //End If
		
	} //End Function
	
	private static object ErrorMessage(ref int pinx, ref string pErrMsg, ref int pStatus)
	{
		if (pStatus == 1 || pStatus == ItemTransferType.ePreviewSource)
		{
			// The numeric prefix and the message are tab-separated. A failed add (status 1, as
			// LogProcess is called) and source preview use one prefix, every other status the other.
			return "65171" + '\t' + pErrMsg;
		}
		return "65173" + '\t' + pErrMsg;
	} //End Function
	
	/// <summary>
	/// Linear search that returns the first index whose name, lower-cased and trimmed, equals key,
	/// or -1 when none does. key must already be lower-case and trimmed; for example names
	/// ["RecordKey","CardCode"] and key "cardcode" give 1.
	/// </summary>
	public static int KeyPosition(string key)
	{
		
		int i;
		var loopTo = Information.UBound(ModLoadSub.itemLineArray[1][0], 1);
		for (i = 0; i <= loopTo; i++)
		{
			if (key == ModLoadSub.itemLineArray[1][0][i].ToLower().Trim())
			{
				return i;
			} //End If
		} //Next i
		
		return -1;
	} //End Function
	
	/// <summary>
	/// Maps a file-format value to its delimiter text; the tab and space formats both give a tab,
	/// and any unlisted value gives an empty string.
	/// </summary>
	public static string Delimiter2(int fileFormat)
	{
		int switchOnValue = fileFormat;
		switch(switchOnValue)
		{
			case FileDelimiter.CommaDelimitedWithColumnHeaders:
			{
				return ",";
			}
			
			case FileDelimiter.SemicolonDelimitedWithColumnHeaders:
			{
				return ";";
			}
			
			case FileDelimiter.TabDelimitedWithColumnHeaders:
			{
				return "\t";
			}
			
			case FileDelimiter.SpaceDelimitedWithColumnHeaders:
			{
				return "\t";
			}
			
			default:
			{
				return string.Empty;
			}
			
		}
	}
	
	/// <summary>
	/// Stores the index, field error text and indicator for the next catErrMsg call.
	/// </summary>
	public static void Fieldsave(int pinx, string pFieldErr, string pIndicator)
	{
		inx = pinx;
		fieldErr = pFieldErr;
		indr = pIndicator;
	} //End Sub
	
	/// <summary>
	/// Appends "| = ", the stored field error, two spaces and the current VB Err description to
	/// errFieldMsg, so it must run while that error is still set; Msg is not read.
	/// </summary>
	public static void catErrMsg(ref string Msg)
	{
		if (indr == "I")
		{
			errFieldMsg = errFieldMsg + "| = " + fieldErr + Strings.Space(2) + (Information.Err().Description);
		}
		else
		{
			errFieldMsg = errFieldMsg + "| = " + fieldErr + Strings.Space(2) + (Information.Err().Description);
		}
		indr = ""; // reset
	} //End Sub
	
	/// <summary>
	/// Rebuilds lvwSourceList from rows of string[]. An empty input leaves a single header column.
	/// Otherwise the first row supplies the column titles and every later row becomes an item whose
	/// text is its index minus one; for example the element at index 2 gets key "KEY1" and text
	/// "1".
	/// </summary>
	public static void showLines(object[] tempDataLine)
	{
		
		System.Windows.Forms.ListViewItem item;
		
		int i;
		int j;
		
		string[] onecolumns;
		
		if (ModMain.isEmptyArray(tempDataLine))
		{
			
			frmWizard.DefInstance.lvwSourceList.Items.Clear();
			
			frmWizard.DefInstance.lvwSourceList.Columns.Clear();
			
			frmWizard.DefInstance.lvwSourceList.View = System.Windows.Forms.View.Details;
			
			frmWizard.DefInstance.lvwSourceList.Columns.Add("", DTW.Properties.Resources.str21421, (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(600d)));
			
			frmWizard.DefInstance.lvwSourceList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			
			frmWizard.DefInstance.lvwSourceList.Sort();
			
			return ;
		}
		
		var loopTo = Information.UBound(tempDataLine, 1);
		for (i = Information.LBound(tempDataLine, 1); i <= loopTo; i++)
		{
			onecolumns = (string[])tempDataLine[i];
			
			// The title row is the one at the array's lower bound, so arrays not starting at 0 are
			// handled too.
			if (i == Information.LBound(tempDataLine, 1))
			{
				frmWizard.DefInstance.lvwSourceList.Items.Clear();
				
				frmWizard.DefInstance.lvwSourceList.Columns.Clear();
				
				frmWizard.DefInstance.lvwSourceList.View = System.Windows.Forms.View.Details;
				
				frmWizard.DefInstance.lvwSourceList.Columns.Add("", DTW.Properties.Resources.str21421, (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(600d)));
				if (ModLoadSub.iRecordKeyTemplateFlag == 1)
				{
					var loopTo1 = Information.UBound(onecolumns, 1);
					for (j = TITLELINE; j <= loopTo1; j++)
					{
						fieldWidth = onecolumns[j].Length;
						if (fieldWidth < 8)
						{
							fieldWidth = 8;
						}
						// Column width follows the title length with an 8-character minimum, as
						// set out at FIELDGAP.
						frmWizard.DefInstance.lvwSourceList.Columns.Add("", onecolumns[j], (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX((double)(fieldWidth * FIELDGAP))));
					}
				}
				else
				{
					var loopTo2 = Information.UBound(onecolumns, 1);
					for (j = RECORDKEYPOS; j <= loopTo2; j++)
					{
						fieldWidth = onecolumns[j].Length;
						if (fieldWidth < 8)
						{
							fieldWidth = 8;
						}
						frmWizard.DefInstance.lvwSourceList.Columns.Add("", onecolumns[j], (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX((double)(fieldWidth * FIELDGAP))));
					}
				}
				
				// With Sorting set, items added later are placed in ascending order of their text,
				// which is compared as a string.
				frmWizard.DefInstance.lvwSourceList.Sorting = System.Windows.Forms.SortOrder.Ascending;
				
				frmWizard.DefInstance.lvwSourceList.Sort();
				
				// The line right after the column titles is not listed.
				i++;
			}
			else
			{
				var items = frmWizard.DefInstance.lvwSourceList.Items;
				string keyPrefix = PREFIXKEY;
				int rowNumber = i - 1;
				item = items.Add(keyPrefix + rowNumber.ToString(), rowNumber.ToString(), "");
				
				if (ModLoadSub.iRecordKeyTemplateFlag == 1)
				{
					var loopTo3 = Information.UBound(onecolumns, 1);
					for (j = TITLELINE; j <= loopTo3; j++)
					{
						// A new item holds only its own text as subitem 0, so later columns are
						// inserted; the Text branch covers subitems that already exist.
						if (item.SubItems.Count > j + 1)
						{
							item.SubItems[j + 1].Text = onecolumns[j];
						}
						else
						{
							item.SubItems.Insert(j + 1, new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem)null, onecolumns[j]));
						}
					}
				}
				else
				{
					var loopTo4 = Information.UBound(onecolumns, 1);
					for (j = RECORDKEYPOS; j <= loopTo4; j++)
					{
						// Without the template flag, column j goes to subitem j, so column 0 is
						// not shown and the row number stands in its place.
						if (item.SubItems.Count > j)
						{
							item.SubItems[j].Text = onecolumns[j];
						}
						else
						{
							item.SubItems.Insert(j, new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem)null, onecolumns[j]));
						}
					}
				}
			} //End If
		} //Next i
		
	} //End Sub
	
	/// <summary>
	/// Rebuilds fgStructList[0] with three columns: a number column and two columns for the
	/// destination and source names. Each destination index i from 1 fills row i - 1 with i, des[i]
	/// and the matching Source[i]. ParentKey, ParentKey2 and ParentKey3 instead show the first,
	/// second or third object key, with DocEntry shown as DocNum.
	/// </summary>
	public static void PreviewStructure3(string[] des, string[] Source)
	{
		int i;
		
		int colWidth;
		
		frmWizard.DefInstance.fgStructList[ModLoadSub.TITLELINE].Columns.Clear();
		frmWizard.DefInstance.fgStructList[ModLoadSub.TITLELINE].Rows.Clear();
		frmWizard.DefInstance.fgStructList[TITLELINE].Columns.Add(DTW.Properties.Resources.ResourceManager.GetString("str21421").Trim(), DTW.Properties.Resources.ResourceManager.GetString("str21421").Trim());
		
		frmWizard.DefInstance.fgStructList[TITLELINE].Columns.Add(DTW.Properties.Resources.ResourceManager.GetString("str21423"), DTW.Properties.Resources.ResourceManager.GetString("str21423"));
		
		frmWizard.DefInstance.fgStructList[TITLELINE].Columns.Add(DTW.Properties.Resources.ResourceManager.GetString("str21422"), DTW.Properties.Resources.ResourceManager.GetString("str21422"));
		
		if (des != null && Information.UBound(des, 1) > 0)
		{
			// UBound(des) rows, because destination entries 1 to UBound land on rows 0 to UBound -
			// 1.
			frmWizard.DefInstance.fgStructList[TITLELINE].Rows.Add(Information.UBound(des, 1));
		}
		
		if (Source != null)
		{
			
			if (ModMain.isEmptyArray(des))
			{
				
				var loopTo = Information.UBound(Source, 1);
				// With no destination fields, source columns from index 2 up to but not including
				// the last are listed, skipping RecordKey and ParentKey*. They are written to
				// Rows[i], so rows are added first when too few exist.
				if (frmWizard.DefInstance.fgStructList[TITLELINE].Rows.Count < loopTo)
				{
					frmWizard.DefInstance.fgStructList[TITLELINE].Rows.Add(loopTo - frmWizard.DefInstance.fgStructList[TITLELINE].Rows.Count);
				}
				for (i = ModLoadSub.startcolumn; i < loopTo; i++)
				{
					if (Source[i] != "RecordKey")
					{
						if (Source[i].Length < 9 || (Source[i].Substring(ModLoadSub.TITLELINE, 9) != "ParentKey"))
						{
							frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i].Cells[TITLELINE].Value = (i + 1).ToString();
							frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i].Cells[2].Value = Source[i];
						}
					}
				}
			}
			else
			{
				var loopTo1 = Information.UBound(des, 1);
				for (i = ModLoadSub.RECORDKEYPOS; i <= loopTo1; i++)
				{
					if (des[i] != "RecordKey")
					{
						if (des[i].Length >= 9 && des[i].Substring(ModLoadSub.TITLELINE, 9) == "ParentKey")
						{
							string[] Key;
							
							Key = new string[ModMain.cs.getKeysNum()];
							
							// The array allocated just before is replaced by the result of
							// getKeys.
							Key = ModMain.cs.getKeys(ModMain.cs.getKeysNum());
							
							if (des[i] == "ParentKey")
							{
								frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS].Cells[TITLELINE].Value = (i).ToString();
								frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS].Cells[ModLoadSub.RECORDKEYPOS].Value = des[i];
								if (Key[TITLELINE] == "DocEntry")
								{
									frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS].Cells[ModLoadSub.startcolumn].Value = "DocNum";
								}
								else
								{
									frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS].Cells[ModLoadSub.startcolumn].Value = Key[TITLELINE];
								}
							}
							else if (des[i] == "ParentKey2")
							{
								
								System.Windows.Forms.DataGridViewRow dr;
								dr = frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS];
								
								dr.Cells[TITLELINE].Value = (i).ToString();
								
								dr.Cells[ModLoadSub.RECORDKEYPOS].Value = des[i];
								
								dr.Cells[ModLoadSub.startcolumn].Value = Key[RECORDKEYPOS];
							}
							else if (des[i] == "ParentKey3")
							{
								
								System.Windows.Forms.DataGridViewRow dr;
								dr = frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS];
								
								dr.Cells[TITLELINE].Value = (i).ToString();
								
								dr.Cells[RECORDKEYPOS].Value = des[i];
								
								dr.Cells[startcolumn].Value = Key[startcolumn];
							}
						}
						else
						{
							System.Windows.Forms.DataGridViewRow dr;
							dr = frmWizard.DefInstance.fgStructList[TITLELINE].Rows[i - ModLoadSub.RECORDKEYPOS];
							dr.Cells[TITLELINE].Value = (i).ToString();
							dr.Cells[RECORDKEYPOS].Value = des[i];
							// A destination field with no source at the same index keeps its
							// source cell empty.
							if (Source.Length > i)
							{
								dr.Cells[startcolumn].Value = Source[i];
							}
						}
					}
				}
			}
		}
		
		// The number column gets a fixed 31 and the other two split the rest evenly after a 20
		// margin; a width of 400 gives (400 - 31 - 20) / 2 = 174.
		int availWidth = frmWizard.DefInstance.fgStructList[TITLELINE].Width;
		
		int columnWidth = 31;
		
		availWidth = availWidth - columnWidth - 20;
		
		colWidth = availWidth / (frmWizard.DefInstance.fgStructList[TITLELINE].Columns.Count - 1);
		
		DTW.ClassExtension.set_ColWidth(frmWizard.DefInstance.fgStructList[TITLELINE], TITLELINE, columnWidth);
		DTW.ClassExtension.set_ColWidth(frmWizard.DefInstance.fgStructList[TITLELINE], RECORDKEYPOS, colWidth);
		DTW.ClassExtension.set_ColWidth(frmWizard.DefInstance.fgStructList[TITLELINE], startcolumn, colWidth);
		
		frmWizard.DefInstance.fgStructList[TITLELINE].ColumnHeadersHeight = 22;
		DTW.ClassExtension.ChangeGridColumnDefaultStyle(frmWizard.DefInstance.fgStructList[TITLELINE], true);
	} //End Sub
	
	/// <summary>
	/// Compacts pArr by dropping null elements while keeping their order, assigns the shorter array
	/// back through ref and returns it. For example [a, null, b] becomes [a, b]; an empty array
	/// stays empty.
	/// </summary>
	public static object[] OffEmptyFromArray(ref object[] pArr)
	{
		
		int i;
		
		int dataCount = Information.UBound(pArr, 1);
		
		int j = 0;
		
		object[] tmpArr = new object[dataCount + 1];
		
		var loopTo = Information.UBound(pArr, 1);
		for (i = 0; i <= loopTo; i++)
		{
			
			if (pArr[i] != null)
			{
				tmpArr[j] = pArr[i];
				j++;
			}
		}
		pArr = new object[j];
		
		var loopTo1 = j;
		for (i = 0; i < loopTo1; i++)
		{
			pArr[i] = tmpArr[i];
		}
		
		return pArr;
	} //End Function
	
	/// <summary>
	/// Same compaction, but it walks from the last element down, so the order is reversed: [a,
	/// null, b] becomes [b, a].
	/// </summary>
	public static string[] OffEmptyFromArrayButtom(ref string[] pArr)
	{
		
		int i;
		
		int dataCount = Information.UBound(pArr, 1);
		
		int j = 0;
		
		string[] tmpArr = new string[dataCount + 1];
		
		for (i = Information.UBound(pArr, 1); i >= 0; i--)
		{
			
			if (pArr[i] != null)
			{
				tmpArr[j] = pArr[i];
				j++;
			}
		}
		pArr = new string[j];
		
		var loopTo1 = j;
		for (i = 0; i < loopTo1; i++)
		{
			pArr[i] = tmpArr[i];
		}
		
		return pArr;
	} //End Function
	
	/// <summary>
	/// Returns the shared load state to its start values: counters to zero, load flags to false,
	/// error text and the log file name to null, and xmlDoc to null.
	/// </summary>
	private static void ClearVariablesContent()
	{
		AddErrCnt = TITLELINE;
		UpdErrCnt = TITLELINE;
		AddSucCnt = TITLELINE;
		UpdSucCnt = TITLELINE;
		errorCount = TITLELINE;
		
		SourceDataLoaded = false;
		compostToXMLDone = false;
		mapped = false;
		errXmlStr = null;
		
		errorFile = null;
		progressRecordCount = TITLELINE;
		
		errFieldMsg = null;
		MDIMain.DefInstance.logFileName = null;
		
		xmlDoc = null;
	} //End Sub
	
	// Seeks UDO data by key; the filter parameter is the primary key of the table.
	public static bool SeekUDODataByKey3(ref string strCode)
	{
		
		string strSQL;
		
		int i;
		
		string tmpSql;
		
		string UDOName;
		
		SAPbobsCOM.Recordset tempResultSet;
		
		try
		{
			
			tmpSql = "";
			
			UDOName = "";
			
			// Substring(Length - (Length - 4)) equals Substring(4), so the first four characters
			// of the object name are dropped; a name shorter than four characters throws and the
			// catch returns false.
			tmpSql = ModMain.cs.m_boName.Substring(ModMain.cs.m_boName.Length - (ModMain.cs.m_boName.Length - 4));
			
			if (tmpSql != "")
			{
				
				// Single quotes are doubled so the value stays inside the SQL string literal.
				strSQL = "select \"TableName\" from OUDO where \"Code\" = \u0027" + tmpSql.Replace("'", "''") + "\u0027";
				tempResultSet = (SAPbobsCOM.Recordset) ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
				tempResultSet.DoQuery(strSQL);
				
				// Only the TableName column of the first returned row sets UDOName; with no row,
				// UDOName stays empty and the method returns false.
				if (!tempResultSet.EoF)
				{
					
					var loopTo = tempResultSet.Fields.Count - 1;
					for (i = ModLoadSub.TITLELINE; i <= loopTo; i++)
					{
						
						_ = tempResultSet.Fields.Item(i).Name;
						_ = DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value);
						
						if (tempResultSet.Fields.Item(i).Name == "TableName")
						{
							UDOName = DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value);
						}
					}
				} //End If
			} //End If
			
			tempResultSet = null;
			
			if (UDOName != "")
			{
				
				// The object type picks the table column to match: Code for data and series
				// objects, DocNum for document objects.
				int switchOnValue = ModMain.cs.m_UDOType;
				switch(switchOnValue)
				{
					case UDOObjectType.eUDO_Data:
					{
						// A null strCode is queried as an empty string, but the comparison below
						// still uses the original value.
						strSQL = "select \"Code\" from \"@" + UDOName + "\" where \"Code\" = \u0027" + (strCode ?? "").Replace("'", "''") + "\u0027";
						tempResultSet = (SAPbobsCOM.Recordset) ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
						tempResultSet.DoQuery(strSQL);
						
						if (!tempResultSet.EoF)
						{
							
							var loopTo1 = tempResultSet.Fields.Count - 1;
							for (i = TITLELINE; i <= loopTo1; i++)
							{
								
								_ = tempResultSet.Fields.Item(i).Name;
								_ = DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value);
								// Returns true only when the returned Code, converted to text,
								// equals strCode exactly.
								if (tempResultSet.Fields.Item(i).Name == "Code" && DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value) == strCode)
								{
									return true;
								} //End If
							} //Next
						}
						else
						{
							// No row in the table means the key does not exist.
							return false; // not found
						} //End If
						break;
					}
					
					case UDOObjectType.eUDO_Series:
					{
						strSQL = "select \"Code\" from \"@" + UDOName + "\" where \"Code\" = \u0027" + (strCode ?? "").Replace("'", "''") + "\u0027";
						tempResultSet = (SAPbobsCOM.Recordset) ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
						tempResultSet.DoQuery(strSQL);
						
						if (!tempResultSet.EoF)
						{
							
							var loopTo2 = tempResultSet.Fields.Count - 1;
							for (i = TITLELINE; i <= loopTo2; i++)
							{
								
								_ = tempResultSet.Fields.Item(i).Name;
								_ = DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value);
								if (tempResultSet.Fields.Item(i).Name == "Code" && DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value) == strCode)
								{
									return true;
								} //End If
							} //Next
						}
						else
						{
							return false; // not found
						} //End If
						break;
					}
					
					case UDOObjectType.eUDO_Document:
					{
						strSQL = "select \"DocNum\" from \"@" + UDOName + "\" where \"DocNum\" = \u0027" + (strCode ?? "").Replace("'", "''") + "\u0027";
						tempResultSet = (SAPbobsCOM.Recordset) ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
						tempResultSet.DoQuery(strSQL);
						if (!tempResultSet.EoF)
						{
							var loopTo3 = tempResultSet.Fields.Count - 1;
							for (i = TITLELINE; i <= loopTo3; i++)
							{
								
								_ = tempResultSet.Fields.Item(i).Name;
								_ = DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value);
								if (tempResultSet.Fields.Item(i).Name == "DocNum" && DTW.ClassExtension.DTWObjToString(tempResultSet.Fields.Item(i).Value) == strCode)
								{
									return true;
								} //End If
							} //Next
						}
						else
						{
							return false; // not found
						} //End If
						break;
					}
				}
				
				// Reached when the object type is none of the three cases, or when rows came back
				// but no field matched exactly.
				return true;
			} //End If
			
			return false;
		}
		catch (Exception ex)
		{
			// Any exception, including those from the recordset queries, is reported and treated
			// as not found.
			DTW.ClassExtension.ErrorDealing(ex);
			return false;
		}
		
	} //End Function

	
} //End Class
}

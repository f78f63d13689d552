/*
 * Builds the error files that a failed import leaves behind, and gets the business object that an
 * import writes through. InitSboBusinessObject returns either a user table matched by name or a DI
 * API business object, and it flags one specific error number in FailToInitBO. CreateErrorFiles
 * takes one header record from the extracted source data (itemLineArray) and gathers the line
 * records that share its record key into class-level buffers. It then writes the header and its
 * lines to one file per selected tree node, under an error folder for the object. The shared
 * buffers fieldRowBuffer, oneRecordBuffer and itemsRecordBuffer are filled in step 1, read in step
 * 4 and cleared at the end, so these steps must run in that order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Sbo.Dtw;
using DTW;
using Microsoft.VisualBasic;

namespace DTW
{
    partial class ModLoadSub
    {
        /// <summary>
        /// Returns the target for the current object. When ModMain.cs.m_boName is set, that is the
        /// user table whose name, prefixed with "U_", equals it; otherwise it is the business
        /// object for pObjectType from the connected company. FailToInitBO is reset on entry and
        /// set only when the caught error reports number -3000; any exception returns null.
        /// </summary>
        public static object InitSboBusinessObject(ref SAPbobsCOM.BoObjectTypes pObjectType)
        {
            FailToInitBO = false;
            try
            {
                if (!string.IsNullOrEmpty(ModMain.cs.m_boName))
                {
                    SAPbobsCOM.UserTables usrtable = ModMain.vCmp.UserTables;
                    int i = 0;
                    // Scans each table index up to and including Count and stops at the first
                    // match, leaving i on it; for example, m_boName "U_ABC" matches a table whose
                    // TableName is "ABC".
                    for (; i <= usrtable.Count; i++)
                    {
                        if (ModMain.cs.m_boName == ("U_" + usrtable.Item(i).TableName))
                        {
                            break;
                        }
                    }
                    return usrtable.Item(i);
                }
                else
                    return ModMain.vCmp.GetBusinessObject(pObjectType);
            }
            catch (Exception exc)
            {
                exc.ErrorDealing();
                // The Visual Basic error number, not the exception type, decides whether
                // FailToInitBO is set.
                int errNumber = Microsoft.VisualBasic.Information.Err().Number;
                if (errNumber == -3000)
                    FailToInitBO = true;
                return null;
            }
        }
        //*******************************************
        //  Create 4 levels of source error files
        //*******************************************
        public static void CreateErrorFiles(ref int k)
        {
            // k indexes the header record in itemLineArray[1]. Row 0 of each level holds the field
            // names, and column 0 of every record holds its record key. The buffers are 1-based,
            // and slot 0 of the itemsRecordBuffer rows is never written.
            int i;
            int itemLineNum;
            XmlNode objNode;
            string fileName;
            string objName;
            int fNum;
            bool isFileOpen;
            string errorPath = string.Empty;
            string errorCnPath = string.Empty;
            string objDir = string.Empty;
            int fileType;
            string fileExt = string.Empty;
            // Reset on each call, with room for levels 1 to 22; tmpItemsRecordBuffer is the
            // scratch copy used to grow rows while keeping their contents.
            itemsRecordBuffer = new string[23][];
            string[][] tmpItemsRecordBuffer = new string[itemsRecordBuffer.Length][];
            int itemsNumTmp = 0;
            int itemsNum;
            int j, f;
            string tmpStr = string.Empty;
            int m;
            short n;
            // One read cursor per level of itemLineArray; step 1 moves each cursor forward past
            // the lines it visits.
            int[] iPointer = modFileExtractor.CreatePointer();
            // Step 1: Create 2D Array
            itemsNum = 0;
            // initialize
            fileType = ModMain.config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText.DTWStringToInt(0);
            // The field names and the chosen header record, each joined with the delimiter for the
            // configured file type.
            fieldRowBuffer[1] = String.Join(Delimiter2(fileType), itemLineArray[1][0]);
            oneRecordBuffer[1] = String.Join(Delimiter2(fileType), itemLineArray[1][k]);
            // Remove RecordKey
            if (fieldRowBuffer[1].Length >= 9)
            {
                // An object with lines reads column 0 as RecordKey (prepareHeader), so it keeps it.
                if (fieldRowBuffer[1].Substring(0, 9) == "RecordKey" && Information.UBound(ModMain.cs.boTreeNodeArray(), 1) < 3)
                {
                    // Substring(Length - (Length - x)) equals Substring(x), where x is one past
                    // the first delimiter, so the first column is dropped:
                    // "RecordKey,CardCode,CardName" becomes "CardCode,CardName". The data row on
                    // the next line is cut the same way but not trimmed.
                    fieldRowBuffer[1] = fieldRowBuffer[1].Substring(fieldRowBuffer[1].Length - (fieldRowBuffer[1].Length - (fieldRowBuffer[1].IndexOf(Delimiter2(fileType), 0) + 1))).Trim();
                    oneRecordBuffer[1] = oneRecordBuffer[1].Substring(oneRecordBuffer[1].Length - (oneRecordBuffer[1].Length - (oneRecordBuffer[1].IndexOf(Delimiter2(fileType), 0) + 1)));
                }
            }
            // Key of the header record; line records with an equal key belong to it.
            tmpStr = itemLineArray[1][k][0];
            string str1 = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            string keyStr = string.Empty;
            // Levels 2 and up hold line records; an empty level is skipped and its buffer row
            // stays null.
            for (i = 2; i <= Information.UBound((Array)itemLineArray, 1); i++)
            {
                itemsNum = 0;
                if (!ModMain.isEmptyArray(itemLineArray[i]))
                {
                    m = iPointer[i];
                    // Walks level i from its cursor and stops at the first line whose key is
                    // greater than the header key. Line records are therefore expected in
                    // ascending key order, and lines with a smaller key are passed over and never
                    // written.
                    while (m <= Information.UBound((Array)itemLineArray[i], 1))
                    {
                        // recordKeyisNumerical chooses a numeric comparison through
                        // DTWStringToInt; otherwise the culture-sensitive string.Compare is used.
                        if (recordKeyisNumerical)
                        {
                            if (itemLineArray[i][m][0].DTWStringToInt(1) > tmpStr.DTWStringToInt(0))
                                break;
                        }
                        else
                        {
                            if (string.Compare(itemLineArray[i][m][0], tmpStr) > 0)
                                break;
                        }
                        // If Matched Then
                        if (itemLineArray[i][m][0] == tmpStr)
                        {
                            // itemsNum counts the matches at this level, and itemsNumTmp keeps the
                            // largest count seen at any level, which sizes every buffer row.
                            itemsNum++;
                            // Determine larget # of items
                            if (itemsNum > itemsNumTmp)
                                itemsNumTmp = itemsNum;
                            // Move the data to tmp box
                            for (j = 1; j <= i; j++)
                            {
                                // Grows rows 1..i in two passes: it copies each row into a scratch
                                // row of itemsNumTmp+1 slots, then reallocates the row with
                                // itemsNumTmp+10 slots and copies back, so earlier matches
                                // survive. Slots past the copied ones stay null, and the writers
                                // in step 4 stop on the first null.
                                tmpItemsRecordBuffer[j] = new string[itemsNumTmp + 1];
                                for (f = 1; f <= itemsNumTmp; f++)
                                {
                                    if (itemsRecordBuffer[j] != null)
                                        tmpItemsRecordBuffer[j][f] = itemsRecordBuffer[j][f];
                                }
                            }
                            // recover the data from the tmp box
                            for (j = 1; j <= i; j++)
                            {
                                itemsRecordBuffer[j] = new string[(itemsNumTmp + 10)];
                                for (f = 1; f <= itemsNumTmp; f++)
                                {
                                    if (tmpItemsRecordBuffer[j] != null)
                                        itemsRecordBuffer[j][f] = tmpItemsRecordBuffer[j][f];
                                }
                            }
                            // Rebuilt from the level's header on every match, so the rename below
                            // replaces the first column once instead of stacking ParentKey
                            // prefixes.
                            fieldRowBuffer[i] = String.Join(Delimiter2(fileType), itemLineArray[i][0]);
                            itemsRecordBuffer[i][itemsNum] = String.Join(Delimiter2(fileType), itemLineArray[i][m]);
                            // A key with no "*" makes Substring(0, -1) throw; the empty catch then
                            // keeps the row as joined, while fieldRowBuffer[i] has already been
                            // renamed.
                            try
                            {
                                // The first column of a line record holds the parent keys joined
                                // by "*". The header's first column is replaced by one ParentKey
                                // column per part, and the key is split to match.
                                if (ModMain.cs.getKeysNum() == 2)                         //for 2 keys
                                {
                                    fieldRowBuffer[i] = "ParentKey" + Delimiter2(fileType) + "ParentKey2" + Delimiter2(fileType) + "ParentKey3" + Delimiter2(fileType) + fieldRowBuffer[i].Substring(fieldRowBuffer[i].Length - (fieldRowBuffer[i].Length - (fieldRowBuffer[i].IndexOf(Delimiter2(fileType), 0) + 1)));
                                    keyStr = itemsRecordBuffer[i][itemsNum].Substring(0, itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1 - 1);
                                    // Example: key "A*B*C" gives K1 = 2 and K2 = 4 (the 1-based
                                    // positions of the stars), so str1 = "A", str2 = Substring(2,
                                    // 1) = "B" and str3 = Substring(4) = "C". With a comma
                                    // delimiter the row then starts "A,B,C,".
                                    int K1 = keyStr.IndexOf("*", 0) + 1;
                                    int K2 = keyStr.IndexOf("*", K1) + 1;
                                    str1 = keyStr.Substring(0, K1 - 1);
                                    str2 = keyStr.Substring(K1, Math.Max(0, K2 - K1 - 1));
                                    str3 = keyStr.Substring(keyStr.Length - (keyStr.Length - K2));
                                    itemsRecordBuffer[i][itemsNum] = str1 + Delimiter2(fileType) + str2 + Delimiter2(fileType) + str3 + Delimiter2(fileType) + itemsRecordBuffer[i][itemsNum].Substring(itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1)));
                                }
                                else if (ModMain.cs.getKeysNum() == 1)                      //for 1 key
                                {
                                    fieldRowBuffer[i] = "ParentKey" + Delimiter2(fileType) + "ParentKey2" + Delimiter2(fileType) + fieldRowBuffer[i].Substring(fieldRowBuffer[i].Length - (fieldRowBuffer[i].Length - (fieldRowBuffer[i].IndexOf(Delimiter2(fileType), 0) + 1)));
                                    keyStr = itemsRecordBuffer[i][itemsNum].Substring(0, itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1 - 1);
                                    // Key "A*B" gives K1 = 2, so str1 = "A" and str2 =
                                    // Substring(2, 1) = "B".
                                    int K1 = keyStr.IndexOf("*", 0) + 1;
                                    str1 = keyStr.Substring(0, K1 - 1);
                                    str2 = keyStr.Substring(K1, keyStr.Length - K1);
                                    itemsRecordBuffer[i][itemsNum] = str1 + Delimiter2(fileType) + str2 + Delimiter2(fileType) + itemsRecordBuffer[i][itemsNum].Substring(itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1)));
                                }
                                else
                                {
                                    // Single key: only the header column is renamed to ParentKey;
                                    // the row keeps its key and the rest of its fields.
                                    fieldRowBuffer[i] = "ParentKey" + Delimiter2(fileType) + fieldRowBuffer[i].Substring(fieldRowBuffer[i].Length - (fieldRowBuffer[i].Length - (fieldRowBuffer[i].IndexOf(Delimiter2(fileType), 0) + 1)));
                                    keyStr = itemsRecordBuffer[i][itemsNum].Substring(0, itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1 - 1);
                                    str1 = keyStr;
                                    itemsRecordBuffer[i][itemsNum] = str1 + Delimiter2(fileType) + itemsRecordBuffer[i][itemsNum].Substring(itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].Length - (itemsRecordBuffer[i][itemsNum].IndexOf(Delimiter2(fileType), 0) + 1)));
                                }
                            }
                            catch { }
                        }
                        // The cursor advances for every visited line, matched or not, and stays on
                        // the first greater key when the loop breaks.
                        iPointer[i] += 1;
                        m = iPointer[i];
                    }
                }
            }
            // Step 2: Prepare Directionary and Files
            if (Sbo.Dtw.Env.IsHosting())
            {
                // Hosted runs write under the user's storage folder when one is set, otherwise
                // under the local application data folder; the folder is created before use.
                if (!String.IsNullOrEmpty(frmLogin.DefInstance.UserStorage))
                    errorPath = frmLogin.DefInstance.UserStorage + @"\Data Transfer Workbench\error files\";
                else
                {
                    string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    errorPath = localApplicationDataPath + @"\SAP\Data Transfer Workbench\error files\";
                }

                Directory.CreateDirectory(errorPath);

            }
            else
                errorPath = Application.StartupPath + @"\error files\";

            // Prepare the directionary
            if (FileSystem.Dir(errorPath, FileAttribute.Normal) != @"\error files\")
            {
                if (!errorPath.CreateDirectory())
                    "Create Error Files Directary Failed.".ErrorDealing();
            }
            // errorFile is a class field that names a subfolder of the error root; a failed
            // directory creation here and below is reported through ErrorDealing.
            errorCnPath = errorPath + errorFile;
            if (FileSystem.Dir(errorCnPath, FileAttribute.Directory) != errorFile)
            {
                if (!errorCnPath.CreateDirectory())
                    "Create subdirectary of Error Files Directary Failed.".ErrorDealing();
            }

            // Get the object name
            if (ModMain.cs.m_boName == "")
            {
                // Standard objects: finds the bosArray row whose column 1 holds the numeric m_bo
                // and uses its column 0 as the folder name. The scan does not break, so the last
                // matching row wins, and no match leaves objDir empty.
                for (i = 1; i <= Information.UBound(ModMain.cs.bosArray(), 1); i++)
                {
                    if ((int)ModMain.cs.m_bo == ModMain.cs.bosArray()[i][1].DTWStringToInt(0))
                    {
                        objDir = errorCnPath + "\\" + ModMain.cs.bosArray()[i][0];
                    }
                }
            }
            else
                // For UDO
                objDir = errorCnPath + "\\" + ModMain.cs.m_boName;

            if (FileSystem.Dir(objDir, FileAttribute.Directory) != objDir)
            {
                if (!objDir.CreateDirectory())
                    "Create Object Directionary Failed.".ErrorDealing();
            }

            // Get the file extension
            fileType = ModMain.config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText.DTWStringToInt(0);
            // Types 0, 1 and 3 give ".csv" and type 2 gives ".txt"; any other value leaves fileExt
            // empty.
            switch (fileType)
            {
                // Excel 1997/2000/XP
                case 0:
                    fileExt = ".csv";
                    break;
                // Excel 1997/2000/XP
                case 1:
                    fileExt = ".csv";
                    break;
                // Comma Deliminated
                case 2:
                    fileExt = ".txt";
                    break;
                // Excel 4.0
                case 3:
                    fileExt = ".csv";
                    break;
            }


            // Step 4: Print the descriptors and data to the correct files
            // i) Print the first layer(BO), because there is only one object to load
            for (i = 1; i <= 1; i++)
            {
                // The header level is written to the file named by boTreeNodeArray()[2], but only
                // when the config holds a non-empty Files entry for that node.
                objNode = ModMain.config.SelectSingleNode("Transfer/FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]);
                if ((objNode != null))
                {
                    if (objNode.InnerText != "")
                    {
                        objName = ModMain.cs.boTreeNodeArray()[i + 1];
                        fileName = objDir + "\\" + objName + fileExt;
                        if (fieldRowBuffer[i] != "")
                        {
                            // FileSystem.Dir returns the bare file name when the file exists, so a
                            // mismatch means a new file. A new file gets the field names, the hint
                            // row and the record; an existing file gets only the record, so its
                            // columns must already match.
                            if (FileSystem.Dir(fileName, FileAttribute.Normal) != objName + fileExt)
                            {
                                // file hasn't exist, need to create a new one
                                fNum = FileSystem.FreeFile();
                                // Create the file with the specified name
                                FileSystem.FileOpen(fNum, fileName, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                                isFileOpen = true;
                                // print the first line(field name) to this file
                                FileSystem.PrintLine(fNum, fieldRowBuffer[i]);
                                // print the hint row to the second row in the file
                                FileSystem.PrintLine(fNum, "<-----Do not fill this row------->");
                                FileSystem.PrintLine(fNum, oneRecordBuffer[i]);
                                if (isFileOpen)
                                    FileSystem.FileClose(fNum);
                            }
                            else
                            {
                                // file has existed, you need to open and write
                                fNum = FileSystem.FreeFile();
                                // Append mode keeps the records already in the file and adds this
                                // one after them.
                                FileSystem.FileOpen(fNum, fileName, OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
                                isFileOpen = true;
                                // only print the data to this file. The field no. need to be matced.
                                FileSystem.PrintLine(fNum, oneRecordBuffer[i]);
                                if (isFileOpen)
                                    FileSystem.FileClose(fNum);
                            }
                        }
                    }
                }
            }

            // ii) print out remaining layer. n is the flag for foundamental BO
            n = 2;
            // Line levels: tree node i+1 is written when iSelectedNode[i-1] is 1 and its config
            // entry is non-empty. n starts at 2 and advances only for such nodes, so the n-th
            // buffer pairs with the n-th written node, not with i.
            for (i = 2; i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1) - 1; i++)
            {
                // outputable node
                if (iSelectedNode[i - 1] == 1)
                {
                    objNode = ModMain.config.SelectSingleNode("Transfer/FileExtractor/Files/" + ModMain.cs.boTreeNodeArray()[i + 1]);
                    if ((objNode != null))
                    {
                        if (objNode.InnerText != "")
                        {
                            objName = ModMain.cs.boTreeNodeArray()[i + 1];
                            fileName = objDir + "\\" + objName + fileExt;
                            // A node whose buffer has no first record writes nothing but still
                            // advances n.
                            if ((itemsRecordBuffer[n] != null)
                                && itemsRecordBuffer[n][1] != null)
                            {
                                if (FileSystem.Dir(fileName, FileAttribute.Normal) != objName + fileExt)
                                {
                                    // file hasn't exist, need to create a new one
                                    fNum = FileSystem.FreeFile();
                                    // Create the file with the specified name
                                    FileSystem.FileOpen(fNum, fileName, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                                    isFileOpen = true;
                                    // print the first line(field name) to this file
                                    FileSystem.PrintLine(fNum, fieldRowBuffer[n]);
                                    // print the hint row to the second row in the file
                                    FileSystem.PrintLine(fNum, "<-----Do not fill this row------->");
                                    // Writes from slot 1 up to the first null, which is the first
                                    // slot left unused by the growth step.
                                    for (j = 1; j < itemsRecordBuffer[n].Length; j++)
                                    {
                                        if (itemsRecordBuffer[n][j] == null)
                                            break;
                                        FileSystem.PrintLine(fNum, itemsRecordBuffer[n][j]);
                                    }
                                    if (isFileOpen)
                                        FileSystem.FileClose(fNum);
                                }
                                else
                                {
                                    // file has existed, you need to open and write
                                    fNum = FileSystem.FreeFile();
                                    FileSystem.FileOpen(fNum, fileName, OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
                                    isFileOpen = true;
                                    for (j = 1; j < itemsRecordBuffer[n].Length; j++)
                                    {
                                        if (itemsRecordBuffer[n][j] == null)
                                            break;
                                        // only print the data to this file. The field no. need to be matced.
                                        FileSystem.PrintLine(fNum, itemsRecordBuffer[n][j]);
                                    }
                                    if (isFileOpen)
                                        FileSystem.FileClose(fNum);
                                }
                            }
                            n++;
                        }
                    }
                }
            }
            // Erase the old data after you have finished the file.
            for (i = 1; i <= 10; i++)
            {
                // Clears slots 1 to 10 of the header buffers and, for rows 1 to 10, the first
                // itemsNumTmp entries of each line row. The inner loop stops at a null row, and
                // levels above 10 are not cleared.
                fieldRowBuffer[i] = "";
                oneRecordBuffer[i] = "";
            }
            for (i = 1; i <= 10; i++)
            {
                for (j = 1; j <= itemsNumTmp; j++)
                {
                    if (itemsRecordBuffer[i] == null)
                        break;
                    itemsRecordBuffer[i][j] = "";
                }
            }
        }
    }
}

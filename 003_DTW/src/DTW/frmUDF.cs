/*
 * Builds Excel .xlt import templates for the business object named by boStr, one workbook for each
 * qualifying table node of the metadata tree. GenerateUDFTemplate loads the object's structure
 * through ModMain.cs into APImetaTree. For each table node it reads several tab-separated columns
 * with TreeViewToString and splits them into parallel per-field arrays. It builds an output folder
 * from menuNode's ancestry, optionally adding a company folder. It then writes a header row and an
 * editable second row, with notes on the cells, before saving. ModMain.vCmp and ModMain.cs hold
 * the shared state, and setCurrBO2 and Initilize must run before the tree and field arrays are
 * read.
 */
using Microsoft.VisualBasic;
using System;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using SAPbobsCOM;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DTW;
namespace DTW
{
    public partial class frmUDF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one template for each child of the second root node that has children of its own.
        /// iDefaultFolder 1 adds a company-name folder and delays creating a leaf "U_" folder until
        /// that folder exists. strFolderPath is expected to end with a separator, because its last
        /// character is cut off when the output path is built. The method returns false.
        /// </summary>
        private bool GenerateUDFTemplate(TreeNode menuNode, string strFolderPath, string boStr, int iDefaultFolder = 0)
        {

            string menuText = null;
            menuText = menuNode.Text;
            string strTableInfo = string.Empty;
            string strLineNum = string.Empty;
            string strNodePath = string.Empty;
            TreeNode nodNewNode = null;
            int i = 0;
            int j = 0;
            int k = 0;
            int m = 0;
            int n = 0;
            string strtemps3 = string.Empty;
            string strTemp6 = string.Empty;
            string strTemp = string.Empty;
            string strtemps1 = string.Empty;
            var i3 = 1;
            string strExcelFile = string.Empty;
            string strtemps = string.Empty;
            string strEditable = string.Empty;
            string str = string.Empty;
            {
                var withBlock = new SECURITY_ATTRIBUTES();
                // Excel is started as the interop Application. The finally
                // block below quits it after every table, so a new instance is made for the next
                // table.
                Microsoft.Office.Interop.Excel.Application xlexapp = new Microsoft.Office.Interop.Excel.Application(); // the Excel coclass 00024500-0000-0000-C000-000000000046
                Workbook xlworkBook = null;
                int lp = 0;
                int lp1 = 0;
                int lp2 = 0;
                string strMandatory = string.Empty;
                string pstrPath = null;
                pstrPath = strFolderPath;
                lp2 = 0;
                // setCurrBO2 is called once under each export type, and the second call leaves
                // vCmp in export/import mode for the rest of the method.
                ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_AllNodes;
                ModMain.cs.setCurrBO2(boStr);
                ModMain.vCmp.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
                ModMain.cs.setCurrBO2(boStr);
                int i7 = 0;
                string strTemp1 = string.Empty;
                // sfolder has eight slots, one per menu level, filled right-aligned so the menu
                // node itself always sits in slot 7.
                string[] sfolder = new string[8];
                short i8 = 0;
                string strTemp5 = string.Empty;
                int i6 = 0;
                TreeNode nodRootNode = null;
                string strParentKeyMsg1 = string.Empty;
                string strParentKeyMsg2 = string.Empty;
                string strParentKeyMsg3 = string.Empty;
                string strKeyMsg1 = string.Empty;
                string strKeyMsg2 = string.Empty;
                string strKeyMsg3 = string.Empty;
                string strKeyMsg4 = string.Empty;
                string strTemps = string.Empty;
                string strTemps1 = string.Empty;
                // The company name becomes a folder level when iDefaultFolder is 1.
                string CompanyName = ClassExtension.GetCompanyName(ModMain.vCmp.CompanyName);
                // Initilize runs before boTreeNodeArray is read, and the whole body runs only when
                // that array exists and its upper bound is not zero.
                ModMain.cs.Initilize();
                if (ModMain.cs.boTreeNodeArray() != null && Information.UBound(ModMain.cs.boTreeNodeArray(), 1) != 0)
                {
                    // createTreelist fills APImetaTree from cs, and expanding the root makes its
                    // table nodes available for the root-node scan below.
                    createTreelist(ref APImetaTree, ref ModMain.cs);
                    APImetaTree.Nodes[0].Expand();


                    withBlock.lpSecurityDescriptor = 0;
                    withBlock.bInheritHandle = 0;
                    withBlock.nLength = Strings.Len(withBlock);
                    i7 = 0;
                    // Creates every missing prefix of pstrPath that ends before a backslash. For
                    // "C:\Out\UDF\" the prefixes tried are "C:", "C:\Out" and "C:\Out\UDF". A path
                    // with no backslash, or only a leading one, skips the loop because InStr then
                    // returns 0 or 1. A failed create is reported through ErrorDealing and the
                    // walk goes on.
                    i7 = Strings.InStr(i7 + 1, pstrPath, @"\", CompareMethod.Binary);
                    while (i7 > 1)
                    {
                        strTemp1 = Strings.Left(pstrPath, i7 - 1);
                        // Dir returns a non-empty name only when the directory already exists, so
                        // only missing levels are created.
                        if (!string.IsNullOrEmpty(FileSystem.Dir(strTemp1, FileAttribute.Directory)))
                        {
                            i7 = Strings.InStr(i7 + 1, pstrPath, @"\", CompareMethod.Binary);
                        }
                        else
                        {
                            if (!ClassExtension.CreateDirectory(strTemp1))
                            {
                                ClassExtension.ErrorDealing("Create Directionary Failed.");
                            }
                            i7 = Strings.InStr(i7 + 1, pstrPath, @"\", CompareMethod.Binary);
                        }
                    }

                    // Both controls hold boStr before cboMI_click is called.
                    cboMI.Text = boStr;
                    txtObjectName.Text = boStr;

                    cboMI_click();

                    var alAllFaththerNode = ClassExtension.GetAllRootNode(APImetaTree);

                    // Index 0 of the root-node list is skipped. A node is processed only when its
                    // parent's text equals the text of the entry at index 1 and it has direct
                    // children, so leaf nodes never get a template.
                    for (i = 1; i <= alAllFaththerNode.Count - 1; i++)
                    {
                        if (alAllFaththerNode[i].Parent.Text == alAllFaththerNode[1].Text && alAllFaththerNode[i].GetNodeCount(false) != 0)
                        {
                            // The node must be selected first, because TreeViewToString, the
                            // file-name lookup and GetObjectCode below all read SelectedNode.
                            APImetaTree.SelectedNode = alAllFaththerNode[i];
                            APImetaTree.Focus();

                            // Each TreeViewToString call returns one column of the selected node's
                            // rows as tab-separated text. Line breaks are removed, and the first
                            // occurrence of the text up to and including the first tab, which is
                            // the leading piece, is dropped, so "Table\tCode\tName" becomes
                            // "Code\tName". By how the results are used, column 0 gives field
                            // names, 2 the second-row values, 3 descriptions, 4 types, 5 lengths
                            // or valid values, and 7 related tables.
                            str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 0);
                            strtemps = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                            strtemps = Strings.Replace(strtemps, Strings.Left(strtemps, Strings.InStr(1, strtemps, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);

                            str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 2);
                            strEditable = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                            strEditable = Strings.Replace(strEditable, Strings.Left(strEditable, Strings.InStr(1, strEditable, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);

                            // i3 stays 1, so these four columns are read for every node.
                            if (i3 == 1)
                            {
                                str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 3);
                                strtemps1 = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                                strtemps1 = Strings.Replace(strtemps1, Strings.Left(strtemps1, Strings.InStr(1, strtemps1, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);

                                str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 4);
                                strTemp = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                                strTemp = Strings.Replace(strTemp, Strings.Left(strTemp, Strings.InStr(1, strTemp, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);

                                str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 5);
                                strTemp6 = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                                strTemp6 = Strings.Replace(strTemp6, Strings.Left(strTemp6, Strings.InStr(1, strTemp6, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);

                                str = TreeViewToString(APImetaTree, APImetaTree.SelectedNode, false, 7);
                                strtemps3 = Strings.Replace(str, "\r\n", "", 1, -1, CompareMethod.Binary);
                                strtemps3 = Strings.Replace(strtemps3, Strings.Left(strtemps3, Strings.InStr(1, strtemps3, "\t", CompareMethod.Binary)), "", 1, 1, CompareMethod.Binary);
                            }

                            // k counts the tabs in the field-name string, so each per-field array
                            // gets k + 1 slots, one per field.
                            k = 0;
                            n = 1;

                            while (Strings.InStr(n, strtemps, "\t", CompareMethod.Binary) > 0)
                            {
                                k = k + 1;
                                n = Strings.InStr(n, strtemps, "\t", CompareMethod.Binary) + 1;
                            }

                            var strField = new string[k + 1];
                            var strValue = new string[k + 1];
                            var strType = new string[k + 1];
                            var strRelatedTable = new string[k + 1];
                            var strDescription = new string[k + 1];
                            var strFieldLength = new string[k + 1];
                            n = 1;
                            j = 0;


                            // Splits on tabs into at most k leading pieces, then stores the rest
                            // after the last tab in the next slot. For "Code\tName\tU_X", k is 2:
                            // slots 0 and 1 get "Code" and "Name" and slot 2 gets "U_X". The other
                            // columns are split the same way, and if one has fewer tabs its
                            // trailing slots stay null.
                            while (Strings.InStr(n, strtemps, "\t", CompareMethod.Binary) > 0 & j < k)
                            {
                                strField[j] = Strings.Mid(strtemps, n, Strings.InStr(n, strtemps, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strtemps, "\t", CompareMethod.Binary) + 1;
                            }

                            strField[j] = Strings.Right(strtemps, Strings.Len(strtemps) - n + 1);
                            n = 1;
                            j = 0;


                            while (Strings.InStr(n, strEditable, "\t", CompareMethod.Binary) > 0 & j < k)
                            {
                                strValue[j] = Strings.Mid(strEditable, n, Strings.InStr(n, strEditable, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strEditable, "\t", CompareMethod.Binary) + 1;
                            }

                            strValue[j] = Strings.Right(strEditable, Strings.Len(strEditable) - n + 1);
                            n = 1;
                            j = 0;


                            while (Strings.InStr(n, strTemp, "\t", CompareMethod.Binary) > 0 & j <= k)
                            {
                                strType[j] = Strings.Mid(strTemp, n, Strings.InStr(n, strTemp, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strTemp, "\t", CompareMethod.Binary) + 1;
                            }

                            strType[j] = Strings.Right(strTemp, Strings.Len(strTemp) - n + 1);
                            n = 1;
                            j = 0;


                            while (Strings.InStr(n, strtemps3, "\t", CompareMethod.Binary) > 0 & j < k)
                            {
                                strRelatedTable[j] = Strings.Mid(strtemps3, n, Strings.InStr(n, strtemps3, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strtemps3, "\t", CompareMethod.Binary) + 1;
                            }

                            strRelatedTable[j] = Strings.Right(strtemps3, Strings.Len(strtemps3) - n + 1);
                            n = 1;
                            j = 0;


                            while (Strings.InStr(n, strtemps1, "\t", CompareMethod.Binary) > 0 & j < k)
                            {
                                strDescription[j] = Strings.Mid(strtemps1, n, Strings.InStr(n, strtemps1, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strtemps1, "\t", CompareMethod.Binary) + 1;
                            }

                            strDescription[j] = Strings.Right(strtemps1, Strings.Len(strtemps1) - n + 1);
                            n = 1;
                            j = 0;


                            while (Strings.InStr(n, strTemp6, "\t", CompareMethod.Binary) > 0 & j < k)
                            {
                                strFieldLength[j] = Strings.Mid(strTemp6, n, Strings.InStr(n, strTemp6, "\t", CompareMethod.Binary) - n);
                                j = j + 1;
                                n = Strings.InStr(n, strTemp6, "\t", CompareMethod.Binary) + 1;
                            }

                            strFieldLength[j] = Strings.Right(strTemp6, Strings.Len(strTemp6) - n + 1);

                            if (lp2 == 0)
                            {
                                lp2 = 1;
                            }

                            for (m = 0; m <= 7; m++)
                                sfolder[m] = "";
                            i6 = 1;

                            if (tvwObjectStructure.Nodes.Count >= 2)
                            {
                                nodRootNode = ClassExtension.root(tvwObjectStructure.Nodes[1]);
                                if (nodRootNode.Text == nodRootNode.Text)
                                {
                                    i6 = 1;
                                }
                            }

                            // Drops the last character of pstrPath, expected to be the trailing
                            // separator, so "C:\Out\" becomes "C:\Out" before folder names are
                            // appended.
                            strTemp5 = Strings.Left(pstrPath, Strings.Len(pstrPath) - 1);

                            // A menu node whose Name is shorter than seven characters gets no menu
                            // folders, and its template goes straight under strTemp5.
                            if (Strings.Len(menuNode.Name) >= 7)
                            {
                                nodNewNode = menuNode;
                                nodNewNode = menuNode;
                                strNodePath = nodNewNode.Text;
                                // Fills sfolder from right to left: menuNode's text goes to slot 7
                                // and each ancestor to the slot before it, ending with the root.
                                // For Root > Tables(UDT) > U_ABC, slots 5, 6 and 7 hold "Root",
                                // "Tables(UDT)" and "U_ABC", and the lower slots stay empty.
                                // menuNode must have a parent, because the root's text is read
                                // through Parent after the loop.
                                sfolder[7] = nodNewNode.Text;
                                i7 = 7;

                                while (nodNewNode.Parent != null && nodNewNode.Parent.Parent != null)
                                {
                                    i7 = i7 - 1;
                                    sfolder[i7] = nodNewNode.Parent.Text;
                                    nodNewNode = nodNewNode.Parent;
                                    strNodePath = nodNewNode.Text + @"\" + strNodePath;
                                }

                                i7 = i7 - 1;
                                sfolder[i7] = nodNewNode.Parent.Text;
                                strNodePath = strFolderPath + sfolder[i7] + @"\" + strNodePath;

                                // Appends each non-empty slot in order and creates each level.
                                // With iDefaultFolder 1, a slot-7 leaf starting with "U_" is not
                                // created here, because the company folder is inserted in front of
                                // it below.
                                for (i8 = 0; i8 <= 7; i8++)
                                {
                                    if (!string.IsNullOrEmpty(sfolder[i8]))
                                    {
                                        strTemp5 = strTemp5 + @"\" + sfolder[i8];
                                        if (!(iDefaultFolder == 1 & i8 == 7 & Strings.Left(sfolder[i8], 2) == "U_"))
                                        {
                                            if (!ClassExtension.CreateDirectory(strTemp5))
                                            {
                                                ClassExtension.ErrorDealing("Create Directionary Failed.");
                                            }
                                        }
                                    }
                                }
                            }

                            if (iDefaultFolder == 1)
                            {
                                // Inserts the company folder right after "Tables(UDT)\". The
                                // marker is 11 characters long, so Left up to position p + 11
                                // keeps the marker and the backslash after it, and Right keeps
                                // everything from that backslash on. For
                                // "C:\Out\Root\Tables(UDT)\U_ABC" (29 characters, p = 13) and
                                // company "Cmp", Left 24 gives "C:\Out\Root\Tables(UDT)\", Right 6
                                // gives "\U_ABC", and the result is
                                // "C:\Out\Root\Tables(UDT)\Cmp\U_ABC". A match at position 1, or
                                // no match, takes the else branch.
                                if (Strings.InStr(1, strTemp5, "Tables(UDT)", CompareMethod.Binary) > 1)
                                {
                                    strTemp5 = Strings.Left(strTemp5, Strings.InStr(1, strTemp5, "Tables(UDT)", CompareMethod.Binary) + 11) + CompanyName + Strings.Right(strTemp5, Strings.Len(strTemp5) - Strings.InStr(1, strTemp5, "Tables(UDT)", CompareMethod.Binary) - 10);
                                    // The company folder is created first, then the full path
                                    // under it.
                                    if (!ClassExtension.CreateDirectory(Strings.Left(strTemp5, Strings.InStr(1, strTemp5, "Tables(UDT)", CompareMethod.Binary) + 11) + CompanyName))
                                    {
                                        ClassExtension.ErrorDealing("Create Directionary Failed.");
                                    }
                                }
                                else
                                {
                                    // Without a "Tables(UDT)" segment the company folder simply
                                    // becomes the last level.
                                    strTemp5 = strTemp5 + @"\" + CompanyName;
                                }

                                if (!ClassExtension.CreateDirectory(strTemp5))
                                {
                                    ClassExtension.ErrorDealing("Create Directionary Failed.");
                                }
                            }

                            // Looks up the selected node's text in boTreeNodeArray from index 1
                            // and takes the name at the same index of boDBTreeNodeArray. A table X
                            // shown as "Lines" becomes "<folder>\X - Lines.xlt". If nothing
                            // matches, strExcelFile keeps the value it already held.
                            n = 1;
                            while (n <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1))
                            {
                                if (ModMain.cs.boTreeNodeArray()[n] == APImetaTree.SelectedNode.Text)
                                {
                                    strExcelFile = strTemp5 + @"\" + ModMain.cs.boDBTreeNodeArray()[n] + " - " + APImetaTree.SelectedNode.Text + ".xlt";
                                    break;
                                }

                                n = n + 1;
                            }

                            ModMain.cs.GetObjectCode("o" + APImetaTree.SelectedNode.Parent.Text);
                            strtemps = strtemps + strEditable;
                            lp = 1;
                            try
                            {
                                if (xlexapp == null)
                                {
                                    xlexapp = new Microsoft.Office.Interop.Excel.Application(); // the Excel coclass 00024500-0000-0000-C000-000000000046
                                }

                                xlworkBook = null;
                                xlworkBook = xlexapp.Workbooks.Add(Missing.Value);
                                // xlexapp.Cells addresses the active sheet, which is the first
                                // sheet of the workbook just added.
                                Worksheet xlWorkSheet = xlworkBook.Worksheets[1];
                                // Each field becomes one column: row 1 holds the field name as a
                                // bold, underlined header and row 2 holds its value from tree
                                // column 2. lp + 1 turns the zero-based array index into Excel's
                                // one-based column.
                                for (lp = 0; lp <= Information.UBound(strField, 1); lp++)
                                {
                                    xlexapp.Cells[1, lp + 1] = strField[lp];
                                    xlexapp.Cells[1, lp + 1].Font.Name = "Arial";
                                    xlexapp.Cells[1, lp + 1].Font.FontStyle = "Bold";
                                    xlexapp.Cells[1, lp + 1].Font.size = 9;
                                    xlexapp.Cells[1, lp + 1].Interior.ColorIndex = 16;
                                    xlexapp.Cells[1, lp + 1].Font.Underline = 2;
                                    xlexapp.Cells[2, lp + 1] = strValue[lp];
                                    xlexapp.Cells[2, lp + 1].Font.Name = "Arial";
                                    xlexapp.Cells[2, lp + 1].Font.FontStyle = "Regular";
                                    xlexapp.Cells[2, lp + 1].Interior.ColorIndex = 15;
                                    xlexapp.Cells[2, lp + 1].Font.size = 8;
                                    // These texts are set again for every column, because
                                    // strKeyMsg1 and strKeyMsg2 are overwritten with record-key
                                    // texts further down in the same pass. Resetting them here
                                    // puts the parent-key texts back before the ParentKey branch
                                    // reads them.
                                    strParentKeyMsg1 = "This field serves as a link to the parent template and it is mandatory. Either when adding new data or updating existing data, the value of this field should be taken from the parent template (the value of the first field in the parent template). The name of the parent key field is specified in the second row of this template.";
                                    strParentKeyMsg2 = "This field serves as a link to the parent template and it is mandatory. Either when adding new data or updating existing data, the value of this field should be taken from the parent template (the value of ‘DocEntry’ field in the parent template).";
                                    strParentKeyMsg3 = "This field serves as a link to the parent template and it is mandatory. Either when adding new data or updating existing data, the value of this field should be taken from the parent template (the value of ‘Numerator’ field in the parent template).";
                                    strKeyMsg1 = "This field serves as a link to the parent template and it is mandatory. It holds the second parent key. Either when adding new data or updating existing data, the value of this field should be taken from the parent template (the value of the second field in the parent template). The name of the second parent key field is specified in the second row of this template.";
                                    strKeyMsg2 = "This field serves as a link to the parent template and it is mandatory. It holds the third parent key. Either when adding new data or updating existing data, the value of this field should be taken from the parent template (the value of the third field in the parent template). The name of the third parent key field is specified in the second row of this template.";
                                    // ParentKey columns get a hidden note on their row-2 cell, and
                                    // their header gets colour index 4 with the underline removed.
                                    // The nine-character name "ParentKey" takes the first text,
                                    // and the ten-character names take the second- or third-key
                                    // text according to their last digit.
                                    if (strField[lp] == "ParentKey" | strField[lp] == "ParentKey2" | strField[lp] == "ParentKey3")
                                    {
                                        xlexapp.Cells[2, lp + 1].AddComment();
                                        xlexapp.Cells[2, lp + 1].comment.Visible = false;
                                        xlexapp.Cells[2, lp + 1].comment.Shape.Width = 300;
                                        xlexapp.Cells[2, lp + 1].comment.Shape.Height = 100;
                                        if (Strings.Len(strField[lp]) == 9)
                                        {
                                            if (strField[lp] == "DocNum")
                                            {
                                                strTemps = strParentKeyMsg2;
                                            }
                                            else if (strField[lp] == "Numerator")
                                            {
                                                strTemps = strParentKeyMsg3;
                                            }
                                            else
                                            {
                                                strTemps = strParentKeyMsg1;
                                            }
                                        }
                                        else if (Strings.Len(strField[lp]) == 10)
                                        {
                                            if (Strings.Left(strField[lp], 10) == "ParentKey3")
                                            {
                                                strTemps = strKeyMsg2;
                                            }
                                            else if (Strings.Left(strField[lp], 10) == "ParentKey2")
                                            {
                                                strTemps = strKeyMsg1;
                                            }
                                        }

                                        xlexapp.Cells[2, lp + 1].comment.text(strTemps);
                                        xlexapp.Cells[1, lp + 1].Interior.ColorIndex = 4;
                                        xlexapp.Cells[1, lp + 1].Font.Underline = -4142;
                                    }
                                    else if (strField[lp] == "LineNum")
                                    {
                                        xlexapp.Cells[1, lp + 1].AddComment();
                                        xlexapp.Cells[1, lp + 1].comment.Visible = false;
                                        xlexapp.Cells[1, lp + 1].comment.Shape.Width = 200;
                                        xlexapp.Cells[1, lp + 1].comment.Shape.Height = 60;
                                        xlexapp.Cells[1, lp + 1].comment.text("It should be an integer which begin with 0 ,it is just for update, keep it empty when import.");
                                        xlexapp.Cells[1, lp + 1].Interior.ColorIndex = 16;
                                        xlexapp.Cells[1, lp + 1].Font.Color = Information.RGB(255, 255, 255);
                                    }
                                    else
                                    {
                                        // Every other column gets a header note. It combines the
                                        // description, the type, a date-format line for Date
                                        // fields, the length or valid values, the related table
                                        // unless it is empty or "-", and a mandatory line for a
                                        // fixed set of key-like names.
                                        strMandatory = "";
                                        if (strType[lp] == "Date")
                                        {
                                            strLineNum = "Format: YYYYMMDD" + "\r\n";
                                        }
                                        else
                                        {
                                            strLineNum = "";
                                        }

                                        if (!string.IsNullOrEmpty(strRelatedTable[lp]) & strRelatedTable[lp] != "-")
                                        {
                                            strTableInfo = "Related Table: " + strRelatedTable[lp] + "\r\n";
                                        }
                                        else
                                        {
                                            strTableInfo = "";
                                        }

                                        if (strField[lp] == "DocNum" | strField[lp] == "Numerator" | strField[lp] == "ItemCode" | strField[lp] == "CardCode" | strField[lp] == "ParentKey" | strField[lp] == "ParentKey2" | strField[lp] == "ParentKey3")
                                        {
                                            strMandatory = "This field is mandatory";
                                        }

                                        // strFieldLength[lp] is rewritten in place with its label,
                                        // so the width below counts the label as well.
                                        if (strType[lp] == "enum")
                                        {
                                            strFieldLength[lp] = "Valid Values: " + strFieldLength[lp];
                                        }
                                        else
                                        {
                                            strFieldLength[lp] = "Field Length: " + strFieldLength[lp];
                                        }

                                        xlexapp.Cells[1, lp + 1].AddComment();
                                        // The note widens by 5 points for each character beyond
                                        // 20. "Field Length: 10" has 16 characters and stays 160
                                        // wide, while a 30-character valid-values line gives 160 +
                                        // 10 × 5 = 210.
                                        if (Strings.Len(strFieldLength[lp]) > 20)
                                        {
                                            xlexapp.Cells[1, lp + 1].comment.Shape.Width = 160 + (Strings.Len(strFieldLength[lp]) - 20) * 5;
                                        }
                                        else
                                        {
                                            xlexapp.Cells[1, lp + 1].comment.Shape.Width = 160;
                                        }

                                        xlexapp.Cells[1, lp + 1].comment.Shape.Height = 90;
                                        xlexapp.Cells[1, lp + 1].comment.text("Description: " + strDescription[lp] + "\r\nType: " + strType[lp] + "\r\n" + strLineNum + strFieldLength[lp] + "\r\n" + strTableInfo + strMandatory);
                                    }

                                    strKeyMsg1 = "This field serves as the key of the record in SAP BusinessOne system and it is mandatory. This field is used as a reference in the child template.";
                                    strKeyMsg2 = "When adding new data, the value of this field is user defined (e.g., 1,2,3, etc.). When updating existing data, the value of this field should be the real record key in SAP BusinessOne.";
                                    strKeyMsg3 = "When adding new data, in case of manual mode, the value of this field should be the real document number key in SAP BusinessOne. In case of serial mode, the value of this field should be user defined (e.g., 1,2,3, etc.). When updating existing data, the value of this field should be the real record key in SAP BusinessOne.";
                                    strKeyMsg4 = "When adding new data, the value of this field should be user defined (e.g., 1,2,3, etc.). When updating existing data, the value of this field should be the real record key in SAP BusinessOne.";
                                    // Record-key notes apply only when the list at index 1 of
                                    // FieldsArray() has an upper bound of 0, 1 or 2, that is one
                                    // to three key names. Each column whose name matches a key
                                    // gets a hidden row-2 note, and its header gets colour index
                                    // 11 with white text.
                                    if (Information.UBound(ModMain.cs.FieldsArray()[1], 1) == 0 | Information.UBound(ModMain.cs.FieldsArray()[1], 1) == 1 | Information.UBound(ModMain.cs.FieldsArray()[1], 1) == 2)
                                    {
                                        for (lp1 = 0; lp1 <= Information.UBound(ModMain.cs.FieldsArray()[1], 1); lp1++)
                                        {
                                            if (strField[lp] == ModMain.cs.FieldsArray()[1][lp1])
                                            {
                                                xlexapp.Cells[2, lp + 1].AddComment();
                                                xlexapp.Cells[2, lp + 1].comment.Visible = false;
                                                xlexapp.Cells[2, lp + 1].comment.Shape.Width = 300;
                                                xlexapp.Cells[2, lp + 1].comment.Shape.Height = 100;
                                                // DocNum and Numerator get their own second sentence
                                                // about adding versus updating, and every other key
                                                // gets the general one.
                                                if (strField[lp] == "DocNum")
                                                {
                                                    strTemps1 = strKeyMsg1 + " " + strKeyMsg3;
                                                }
                                                else if (strField[lp] == "Numerator")
                                                {
                                                    strTemps1 = strKeyMsg1 + " " + strKeyMsg4;
                                                }
                                                else
                                                {
                                                    strTemps1 = strKeyMsg1 + " " + strKeyMsg2;
                                                }

                                                xlexapp.Cells[2, lp + 1].comment.text(strTemps1);
                                                xlexapp.Cells[1, lp + 1].Interior.ColorIndex = 11;
                                                xlexapp.Cells[1, lp + 1].Font.Color = Information.RGB(255, 255, 255);
                                            }
                                        }
                                    }
                                }

                                // Any SaveAs failure becomes DTWMsgException, which the outer
                                // catch passes to ErrorDealing. The finally block runs either way.
                                try
                                {
                                    xlworkBook.SaveAs(strExcelFile, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                                }
                                catch
                                {
                                    throw new DTWMsgException();
                                }
                            }
                            catch (Exception ex2)
                            {
                                ClassExtension.ErrorDealing(ex2);
                            }
                            finally
                            {
                                // Excel is quit and its references dropped after each table,
                                // whether or not the save worked. GC.Collect forces a collection
                                // so the dropped interop references are released promptly.
                                xlworkBook = null;
                                if (xlexapp != null)
                                {
                                    xlexapp.Quit();
                                }

                                xlexapp = null;
                                GC.Collect();
                            }
                        }
                    }
                }
            }

            // The method returns false here, whether or not any template was written.
            return false;
        }

    }

}

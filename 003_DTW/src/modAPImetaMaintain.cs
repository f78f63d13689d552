/*
 * Builds a TreeView of structures and their fields from the shared ModMain.cs object, turns that
 * tree back into indented text, and keeps track of which metadata file is the default.
 * createTreelist fills the tree. TreeViewToString walks it recursively and, depending on a content
 * flag, writes for each node its field, description, type, size, table or related table as looked
 * up through ModMain.cs, with one tab per level of depth. Transformstring then flattens such
 * indented text into comma-separated rows. Several branches read the tree's selected node and the
 * "UDO_" or "U_" prefix of the maintenance form's cboMI text, so both must be set first. The
 * default-file helpers keep one path, written with FileSystem.WriteLine, in defaultinterface.data
 * in the startup folder, and fall back to apimeta.data there.
 */
using System;
using System.Linq;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility.VB6;
using SAPbobsCOM;
using System.Windows.Forms;
using DTW;
namespace DTW {
internal static class modAPImetaMaintain
{
	/// <summary>
	/// Cursor node that createTreelist reuses while adding nodes. After a build it is left on
	/// whichever node was touched last.
	/// </summary>
	public static TreeNode nodtreeview;
	public static int iTemplateCategory;
	/// <summary>
	/// Current tab depth for TreeViewToString output. Each call that descends into children raises
	/// it by one and lowers it afterwards, so it is back at 0 when the outermost call returns
	/// normally.
	/// </summary>
	private static int static_TreeViewToString_Level;
	/// <summary>
	/// Depth counter for TreeViewToStringField, kept apart from the one above; each level adds four
	/// spaces of indentation.
	/// </summary>
	private static int static_TreeViewToStringField_Level;
	/// <summary>
	/// Returns one line per node. With StartNode null, the walk starts at the first top-level node
	/// and then covers all its siblings. iContentFlag picks what each line holds: 2 field, 3
	/// description, 4 type, 5 size, 6 table, 7 related table, and anything else the node's own
	/// text.
	/// </summary>
	public static string TreeViewToString(TreeView TV, TreeNode StartNode = null, bool OnlyVisible = false, int iContentFlag = 0)
	{
		string functionReturnValue = null;
		string TopDown = String.Empty;
		TreeNode nod = null;
		TreeNode cnod = null;
		string TopDown2 = null;
		int i = 0;
		string relatedTable = String.Empty;
		string tableName = null;
		string str1 = String.Empty;
		int intExtraCharacter = 0;

		// Requires TV.SelectedNode to be set, because it is read here before the try block. A
		// selected node whose text starts with "U_" passes 1 as the extra-character argument to
		// the description, type and size lookups.
		if (Strings.Left(TV.SelectedNode.Text, 2) == "U_")
		{
			intExtraCharacter = 1;
		}
		else
		{
			intExtraCharacter = 0;
		}

		try
		{
			// The form's cboMI text decides the "UDO_" branches for types, sizes and related
			// tables below.
			str1 = frmMaintainAPImeta.DefInstance.cboMI.Text;
			if (TV.Nodes.Count == 0)
			{
				// An empty tree yields an empty string.
				return TopDown;
			}
			if (StartNode == null)
			{
				nod = ClassExtension.FirstSibling(ClassExtension.root(TV.Nodes[0]));
			}
			else
			{
				nod = StartNode;
			}

			// For the selected node itself, the table is its own text. Otherwise the table is
			// looked up from the selected node's text and this node's text.
			if (TV.SelectedNode.Text == nod.Text)
			{
				tableName = nod.Text;
			}
			else
			{
				tableName = ModMain.cs.getTableFromProperty(TV.SelectedNode.Text, nod.Text);
			}

			// In most branches a node whose text equals the selected node's text is printed as
			// that text, and only other nodes get a looked-up value. The exceptions are the UDO
			// and "Blank" branches for types and sizes.
			if (iContentFlag == 2)
			{
				//fields
				if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
				}
				else
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text) + "\r\n";
				}
			}
			else if (iContentFlag == 3)
			{
				//description
				if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
				}
				else
				{
					relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
					// The description comes first from the table lookup, then from the property
					// lookup, and last from the node text itself. "NA" and empty both count as
					// missing.
					TopDown2 = ModMain.cs.getDesc(tableName, relatedTable, intExtraCharacter);
					// The non-short-circuit | evaluates both tests, and both accept null.
					if (TopDown2 == "NA" | string.IsNullOrEmpty(TopDown2))
					{
						TopDown2 = ModMain.cs.getDescFromProperty(TV.SelectedNode.Text, nod.Text);
						if (TopDown2 == "NA" | string.IsNullOrEmpty(TopDown2))
						{
							TopDown2 = nod.Text;
						}
					}
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown2 + "\r\n";
				}
			}
			else if (iContentFlag == 4)
			{
				//types
				if (Strings.Left(str1, 4) == "UDO_")
				{
					// For UDO selections, and below for selected nodes starting with "Blank", the
					// type comes straight from getType_Renamed after the field is mapped through
					// getSpecialField. No fallback is applied.
					relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
					relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
					TopDown = ModMain.cs.getType_Renamed(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
				}
				else
				{
					if (Strings.Left(TV.SelectedNode.Text, 5) == "Blank")
					{
						relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
						relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
						TopDown = ModMain.cs.getType_Renamed(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
						TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
					}
					else
					{
						if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
						{
							TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
						}
						else
						{
							relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
							relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
							TopDown = ModMain.cs.getType_Renamed(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
							// A table type of "Date" or "enum" is kept as it is. Any other type is
							// replaced by the property type. If that is "NA" or empty, the table
							// type is asked for again, and if that is missing too the line says
							// "string". Example: the table gives "int" and the property gives
							// "NA", so the second table lookup gives "int" and the line shows
							// "int".
							if (TopDown != "Date" & TopDown != "enum")
							{
								TopDown = ModMain.cs.getTypeFromProperty(TV.SelectedNode.Text, nod.Text);
								if (TopDown == "NA" | string.IsNullOrEmpty(TopDown))
								{
									TopDown = ModMain.cs.getType_Renamed(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
									if (TopDown == "NA" | string.IsNullOrEmpty(TopDown))
									{
										TopDown = "string";
									}
								}
							}
							TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
						}
					}
				}
			}
			else if (iContentFlag == 5)
			{
				//size
				if (Strings.Left(str1, 4) == "UDO_")
				{
					// For UDO selections the extra-character argument is forced to 1, whatever the
					// selected node's prefix.
					intExtraCharacter = 1;
					relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
					relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
					TopDown = ModMain.cs.getSize(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
				}
				else
				{
					if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
					{
						TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
					}
					else if (Strings.Left(TV.SelectedNode.Text, 5) == "Blank")
					{
						relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
						relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
						TopDown = ModMain.cs.getSize(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
						TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
					}
					else
					{
						relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
						relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
						TopDown = ModMain.cs.getSize(tableName, relatedTable, intExtraCharacter, TV.SelectedNode.Text, nod.Text);
						// The table size wins here. The property size is used only when the table
						// size is "NA" or empty, and it is printed even if it is empty too.
						if (TopDown == "NA" | string.IsNullOrEmpty(TopDown))
						{
							TopDown = ModMain.cs.getSizeFromProperty(TV.SelectedNode.Text, nod.Text);
						}
						TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + TopDown + "\r\n";
					}
				}
			}
			else if (iContentFlag == 6)
			{
				//tables
				if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
				}
				else
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + ModMain.cs.getTableFromProperty(TV.SelectedNode.Text, nod.Text) + "\r\n";
				}
			}
			else if (iContentFlag == 7)
			{
				//related tables
				if (Operators.ConditionalCompareObjectEqual(TV.SelectedNode.Text, nod.Text, false))
				{
					TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
				}
				else
				{
					relatedTable = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, nod.Text);
					// For "UDO_" and "U_" selections the field name is passed unmapped with mode
					// 1. Other selections map it through getSpecialField first and use mode 0.
					if (Strings.Left(frmMaintainAPImeta.DefInstance.cboMI.Text, 4) == "UDO_")
					{
						TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + ModMain.cs.getRelatedTable(tableName, relatedTable, 1) + "\r\n";
					}
					else
					{
						if (Strings.Left(frmMaintainAPImeta.DefInstance.cboMI.Text, 2) == "U_")
						{
							TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + ModMain.cs.getRelatedTable(tableName, relatedTable, 1) + "\r\n";
						}
						else
						{
							relatedTable = ModMain.cs.getSpecialField(tableName, relatedTable);
							TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + ModMain.cs.getRelatedTable(tableName, relatedTable, 0) + "\r\n";
						}
					}
				}
			}
			else
			{
				// Flag 0 and any unknown flag print the node's own text.
				TopDown2 = Strings.StrDup(static_TreeViewToString_Level, "\t") + nod.Text + "\r\n";
			}

			// Children are visited when the node has any and it is either expanded or OnlyVisible
			// is false.
			if (nod.GetNodeCount(false) != 0 && (nod.IsExpanded || !OnlyVisible))
			{
				// The depth is raised before the children and lowered after them, so each child
				// line gets one more tab than its parent.
				static_TreeViewToString_Level++;
				cnod = nod.FirstNode;
				// Walks the children by count and NextNode, passing the flag down, with flags
				// outside 2–7 passed as 0. Each recursive call gets a non-null StartNode, so it
				// does not walk siblings itself.
				for (i = 1; i <= nod.GetNodeCount(false); i++)
				{
					if (iContentFlag == 2)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 2);
					}
					else if (iContentFlag == 3)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 3);
					}
					else if (iContentFlag == 4)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 4);
					}
					else if (iContentFlag == 5)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 5);
					}
					else if (iContentFlag == 6)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 6);
					}
					else if (iContentFlag == 7)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 7);
					}
					else
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, cnod, OnlyVisible, 0);
					}
					cnod = cnod.NextNode;
				}
				static_TreeViewToString_Level--;
			}

			//Loop Through Whole Tree
			if (StartNode == null)
			{
				// Only the outermost call, the one given no StartNode, reaches this loop. It
				// appends each later top-level sibling together with its subtree.
				nod = nod.NextNode;
				while (nod != null)
				{
					if (iContentFlag == 2)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 2);
					}
					else if (iContentFlag == 3)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 3);
					}
					else if (iContentFlag == 4)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 4);
					}
					else if (iContentFlag == 5)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 5);
					}
					else if (iContentFlag == 6)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 6);
					}
					else if (iContentFlag == 7)
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 7);
					}
					else
					{
						TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 0);
					}
					nod = nod.NextNode;
				}
			}

			functionReturnValue = TopDown2;
		}
		catch (Exception e)
		             {  
	 		                // On an error the whole result is dropped and an empty string is
	 		                // returned.
	 		                ClassExtension.ErrorDealing(e); 
			                functionReturnValue = String.Empty;
		                }
		return functionReturnValue;
	}

	/// <summary>
	/// Renders node text only, indented by four spaces per level, with the same starting point and
	/// child rules as TreeViewToString. An empty tree or an error gives null instead of an empty
	/// string.
	/// </summary>
	public static string TreeViewToStringField(TreeView TV, TreeNode StartNode = null, bool OnlyVisible = false)
	{
		string functionReturnValue = null;
		TreeNode nod = null;
		TreeNode cnod = null;
		string TopDown2 = null;
		int i = 0;
		try
		{
			if (TV.Nodes.Count == 0)
			{
				return TopDown2;
			}
			if (StartNode == null)
			{
				nod = ClassExtension.FirstSibling(ClassExtension.root(TV.Nodes[0]));
			}
			else
			{
				nod = StartNode;
			}
			// The line is built before the depth is raised, so a node sits at its parent's depth
			// plus one.
			TopDown2 = Strings.Space(4 * static_TreeViewToStringField_Level) + nod.Text + "\r\n";
			if (nod.GetNodeCount(false) != 0 && (nod.IsExpanded || !OnlyVisible))
			{
				static_TreeViewToStringField_Level++;
				cnod = nod.FirstNode;
				for (i = 1; i <= nod.GetNodeCount(false); i++)
				{
					TopDown2 = TopDown2 + TreeViewToStringField(TV, cnod, OnlyVisible);
					cnod = cnod.NextNode;
				}
				static_TreeViewToStringField_Level--;
			}

			//Loop Through Whole Tree
			if (StartNode == null)
			{
				nod = nod.NextNode;
				while (nod != null)
				{
					// Later top-level siblings are rendered through TreeViewToString with flag 0.
					// Their lines therefore use tab indentation and that method's depth counter,
					// and its selected-node checks run for them.
					TopDown2 = TopDown2 + TreeViewToString(TV, nod, OnlyVisible, 0);
					nod = nod.NextNode;
				}
			}

			functionReturnValue = TopDown2;
		}
		catch (Exception e)
		             {  
	 		                ClassExtension.ErrorDealing(e); 
			                functionReturnValue = null;
		                }
		return functionReturnValue;
	}
	/// <summary>
	/// Turns indented text, such as TreeViewToString output, into comma-separated rows. Example:
	/// "A\r\n\tB\r\n\tC\r\n" becomes "A,B,C\r\n", which splits into "A,B,C" and "". That gives one
	/// row: B and C after the replaced first value.
	/// </summary>
	public static string Transformstring(string x)
	{
		string functionReturnValue = null;
		string[] textLines = null;
		string[] valuesValue = null;
		string linestr = null;
		string firstColumn = null;
		string strAppend = null;
		BoObjectTypes nametable = default(BoObjectTypes);
		int i = 0;
		try
		{
			// The first resource string becomes "H". The next four each become a line break
			// followed by a "$#,I1" to "$#,I4" marker, so each of those starts its own row.
			x = Strings.Replace(x, DTW.Properties.Resources.str64053, "H", 1, -1, CompareMethod.Binary);
			x = Strings.Replace(x, DTW.Properties.Resources.str64054, "\r\n$#,I1", 1, -1, CompareMethod.Binary);
			x = Strings.Replace(x, DTW.Properties.Resources.str64055, "\r\n$#,I2", 1, -1, CompareMethod.Binary);
			x = Strings.Replace(x, DTW.Properties.Resources.str64056, "\r\n$#,I3", 1, -1, CompareMethod.Binary);
			x = Strings.Replace(x, DTW.Properties.Resources.str64057, "\r\n$#,I4", 1, -1, CompareMethod.Binary);
			// Only a tab right after a line break joins a line to the one above. Deeper tabs are
			// removed by the next step, so every depth ends up on the same row: "\r\n\t\tX"
			// becomes ",\tX" and then ",X".
			x = Strings.Replace(x, "\r\n\t", ",", 1, -1, CompareMethod.Binary);
			x = Strings.Replace(x, "\t", "", 1, -1, CompareMethod.Binary);
			textLines = Strings.Split(x, "\r\n", -1, CompareMethod.Binary);
			// The loop stops one short of the last piece, which is the text after the final line
			// break and usually empty. Input with no line break at all produces no rows, and null
			// is returned.
			for (i = 0; i <= Information.UBound(textLines, 1) - 1; i++)
			{
				valuesValue = Strings.Split(textLines[i], ",", -1, CompareMethod.Binary);
				if (valuesValue[Information.UBound(valuesValue, 1)] == null)
				{
					Array.Resize<string>(ref valuesValue, Information.UBound(valuesValue, 1));
				}
				firstColumn = valuesValue[0];
				// The first column is replaced by the string form of nametable. Nothing here
				// assigns it, so it is always the enum's default value. The original first value,
				// kept in firstColumn, is discarded.
				valuesValue[0] = Convert.ToString(nametable);
				linestr = Strings.Join(valuesValue, ",");
				strAppend = strAppend + linestr + "\r\n";
				linestr = null;
			}

			functionReturnValue = strAppend;
		}
		catch (Exception e)
		             {  
	 		                ClassExtension.ErrorDealing(e); 
			                functionReturnValue = null;
		                }
		return functionReturnValue;
	}
	/// <summary>
	/// Returns the metadata path stored in the default file. If the stored path is empty, it
	/// returns the apimeta.data path and writes that path into the default file so later calls find
	/// it.
	/// </summary>
	public static string getInterfaceFilename()
	{
		string functionReturnValue = null;
		string defaultInterfaceFilenumber = null;
		string defaultinterfaceFilename = null;
		int errornumber;
		try
		{
			// The file number is kept as a string and converted back for each call. The same
			// number is reused for the rewrite below once the file is closed.
			defaultInterfaceFilenumber = Convert.ToString(FileSystem.FreeFile());
			FileSystem.FileOpen(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), getdefaultfile(), OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
			// Reads the whole file: one character per byte, as WriteLine stored it.
			defaultinterfaceFilename = FileSystem.InputString(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), (int) FileSystem.LOF(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0)));
			// WriteLine stores the path in quotes with a line break. Both are stripped here so the
			// result is a bare path (the quote before the line break leaves a blank, trimmed too).
			functionReturnValue = Strings.Trim(Strings.Replace(ModMain.offQuoted(ref defaultinterfaceFilename), "\r\n", "", 1, -1, CompareMethod.Binary));
			FileSystem.FileClose(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0));

			if (string.IsNullOrEmpty(functionReturnValue))
			{
				functionReturnValue = getoriginalapimeta();
				FileSystem.FileOpen(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				FileSystem.WriteLine(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), new object[]{functionReturnValue});
				FileSystem.FileClose(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0));
			}
	         }  
	         catch (Exception e)  
	         {  
		        ClassExtension.ErrorDealing(e); 
		        
				// Error 53 is the Visual Basic file-not-found code. In that case the default file
				// is created holding the apimeta.data path. The return value stays as it was
				// assigned before the failure, which is null if the read did not finish.
				errornumber = Information.Err().Number;
				if (errornumber == 53)
				{
					FileSystem.FileOpen(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
					FileSystem.WriteLine(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), new object[]{getoriginalapimeta()});
					FileSystem.FileClose(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0));
				}
	         }  
		return functionReturnValue;
	}
	/// <summary>
	/// Overwrites the default file so that it points at apimeta.data in the startup folder.
	/// getInterfaceFilename then returns that path.
	/// </summary>
	public static void reSetInterface()
	{
		try
		{
			string defaultInterfaceFilenumber = null;
			defaultInterfaceFilenumber = Convert.ToString(FileSystem.FreeFile());
			FileSystem.FileOpen(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
			FileSystem.WriteLine(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), new object[]{getoriginalapimeta()});
			FileSystem.FileClose(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0));
	         }  
	         catch (Exception e)  
	         {  
		 ClassExtension.ErrorDealing(e); 
	         }  
	}
	/// <summary>
	/// Stores fileName as the default metadata path, as the quoted line that getInterfaceFilename
	/// strips again. functionReturnValue is never assigned, so null is always returned. A failure
	/// shows a message naming the file instead of the exception.
	/// </summary>
	public static object SetdefaultInterface(string fileName)
	{
		object functionReturnValue = null;
		string defaultInterfaceFilenumber = null;
		try
		{
			defaultInterfaceFilenumber = null;
			defaultInterfaceFilenumber = Convert.ToString(FileSystem.FreeFile());
			FileSystem.FileOpen(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
			FileSystem.WriteLine(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0), new object[]{fileName});
			FileSystem.FileClose(ClassExtension.DTWStringToInt(defaultInterfaceFilenumber, 0));
		}
		catch
		{
			ClassExtension.ErrorDealing("Error while setting " + fileName + "as a default file.", DTW.Properties.Resources.str30010, MessageBoxIcon.None);
		}
		return functionReturnValue;
	}
	public static string getdefaultfile()
	{
		//format of default file, is a file storing the path of the default file
		return Application.StartupPath + "\\defaultinterface.data";
	}

	/// <summary>
	/// Path of the metadata file used when no default path has been stored.
	/// </summary>
	public static string getoriginalapimeta()
	{
		return Application.StartupPath + "\\apimeta.data";
	}

	/// <summary>
	/// Rebuilds the tree: a root node named after boTreeNodeArray()[2], one structure node under it
	/// for each index from 2 upward, and field nodes under each structure. Keys are read from
	/// ModMain.cs and node texts from the cs argument, and the lookups below go by key.
	/// </summary>
	public static void createTreelist(ref TreeView APImetaTree, ref clsSBOStructure cs)
	{
		try
		{
			int i = 0;
			int j = 0;
			int keynumber = 0;
			int flag = 0;
			string[] fieldsarraySub = null;

			APImetaTree.Nodes.Clear();
			// The root's key is the bare name, and each structure node's key adds "0", which keeps
			// them apart when index 2 names both. Example: names "A" and "B" give the root key "A"
			// and the structure keys "A0" and "B0".
			nodtreeview = APImetaTree.Nodes.Add(ModMain.cs.boTreeNodeArray()[2], cs.boTreeNodeArray()[2], "BusObject", "BusObjectOpen");

			for (i = 2; i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); i++)
			{
				nodtreeview = APImetaTree.Nodes[ModMain.cs.boTreeNodeArray()[2]];
				nodtreeview = nodtreeview.Nodes.Add(ModMain.cs.boTreeNodeArray()[i] + "0", cs.boTreeNodeArray()[i], "structure", "structureOpen");
			}

			for (i = 2; i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1); i++)
			{
				fieldsarraySub = new string[Information.UBound(ModMain.cs.FieldsArray()[i], 1)];
				fieldsarraySub = ModMain.cs.FieldsArray()[i];

				nodtreeview = APImetaTree.Nodes[ModMain.cs.boTreeNodeArray()[2]];

				// Child structures (index above 2) get ParentKey nodes first, all under the
				// structure node. A key count of 0 adds one such node, 1 adds two and 2 adds three.
				// Any exception while adding them is ignored.
				if (i > 2)
				{
					keynumber = ModMain.cs.getKeysNum(); 
					// This branch has no local try, unlike the two below. A failure here goes to
					// the outer handler and stops the build.
					if (keynumber == 0)
					{
						nodtreeview = nodtreeview.Nodes[cs.boTreeNodeArray()[i] + "0"];
						nodtreeview = nodtreeview.Nodes.Add("aParentKey" + Convert.ToString(i) + Convert.ToString(0), "ParentKey", "simplefield", "textfield");
					}
					else
					{
						if (keynumber == 1)
						{
							try 
							{

								nodtreeview = nodtreeview.Nodes[cs.boTreeNodeArray()[i] + "0"];
								nodtreeview = nodtreeview.Nodes.Add("aParentKey" + Convert.ToString(i) + Convert.ToString(0), "ParentKey", "simplefield", "textfield");
								nodtreeview = nodtreeview.Parent;
								nodtreeview = nodtreeview.Nodes.Add("aParentKey2" + Convert.ToString(i) + Convert.ToString(1), "ParentKey2", "simplefield", "textfield");
							}
							catch
							{
							}
						}
						else if (keynumber == 2)
						{
							try
							{
								nodtreeview = nodtreeview.Nodes[cs.boTreeNodeArray()[i] + "0"];
								nodtreeview = nodtreeview.Nodes.Add("aParentKey" + Convert.ToString(i) + Convert.ToString(0), "ParentKey", "simplefield", "textfield");
								nodtreeview = nodtreeview.Parent;
								nodtreeview = nodtreeview.Nodes.Add("aParentKey2" + Convert.ToString(i) + Convert.ToString(1), "ParentKey2", "simplefield", "textfield");
								nodtreeview = nodtreeview.Parent;
								nodtreeview = nodtreeview.Nodes.Add("aParentKey3" + Convert.ToString(i) + Convert.ToString(2), "ParentKey3", "simplefield", "textfield");
							}
							catch
							{
							}
						}
					}
				}

				// With a single structure, every field from index 0 is added. With more
				// structures, or with any "UDO_" selection, field 0 is skipped.
				if (Information.UBound(ModMain.cs.boTreeNodeArray(), 1) == 2)
				{
					flag = 0;
				}
				else
				{
					flag = 1;
				}

				//In UDO, header can be removed.
				if (Strings.Left(frmMaintainAPImeta.DefInstance.cboMI.Text, 4) == "UDO_")
				{
					flag = 1;
				}


				for (j = flag; j <= Information.UBound(fieldsarraySub, 1); j++)
				{
					nodtreeview = APImetaTree.Nodes[ModMain.cs.boTreeNodeArray()[2]];
					nodtreeview = nodtreeview.Nodes[cs.boTreeNodeArray()[i] + "0"];
					// A field key is "a" plus the field name, the structure index and the field
					// index. For example, field "F" at structure 2, position 1 gets the key
					// "aF21".
					nodtreeview = nodtreeview.Nodes.Add("a" + fieldsarraySub[j] + Convert.ToString(i) + Convert.ToString(j), fieldsarraySub[j], "simplefield", "textfield");
				}
			}

        }
        catch(Exception e)  
        {  
		// Any error aborts the rest of the build and leaves the nodes added so far in the tree.
		ClassExtension.ErrorDealing(e); 
        }      
	}
	/// <summary>
	/// Passes the node name to ModMain.cs.getProperties and does not change strSelectedNode. On an
	/// error the error is reported and null is returned, because ell is assigned only when the
	/// lookup succeeds.
	/// </summary>
	public static string getProperties(ref string strSelectedNode)
	{
		string functionReturnValue = null;
		string ell = null;
		try
		{
			ell = ModMain.cs.getProperties(strSelectedNode);
			functionReturnValue = ell;
		}
	catch (Exception e)
	             {  
	 		                ClassExtension.ErrorDealing(e); 
			                functionReturnValue = ell;
		                }
		return functionReturnValue;
	}
}
}

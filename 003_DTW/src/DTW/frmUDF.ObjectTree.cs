/*
 * Builds and reads the object tree on the UDF form. Choosing an object in cboMI fills in the
 * object name, sometimes from the wizard's tree, and loads the object's structure through
 * ModMain.cs. createTreelist then fills APImetaTree with a header, structural nodes, parent-key
 * nodes and field nodes. TreeViewToString walks a tree recursively and writes one tab-indented
 * line per node; iContentFlag picks what each line holds: field name, description, type, size,
 * table or related table. Indentation depth is kept in the static level fields, which rise before
 * children are visited and fall afterwards. The other methods keep the default interface file name
 * in a text file beside the executable, map an object label and node key to a service or object
 * name, and pass check states down the tree.
 */
using DTW.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DTW
{
	public partial class frmUDF : System.Windows.Forms.Form
	{
		/// <summary>
		/// Forwards to cboMI_click so the same logic can also run without a selection event.
		/// </summary>
		public void cboMI_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			cboMI_click();
		}

		public void cboMI_click()
		{
			try
			{
				//Allow defaulting to be able to read from Tree.  This is because the tree is the primary style control
				//for 8.6 += and the legacy code is only used here.
				if (string.IsNullOrEmpty(txtObjectName.Text) & cboMI.Text == "oAccountSegmentations")
				{
					// From wizard step 3 onward the name comes from the wizard's selected tree
					// node, and the combo text is replaced by the wizard's object name. Earlier
					// steps get a fixed label instead.
					if (ModLoadSub.iWizardStep >= 3)
					{
						if (!string.IsNullOrEmpty(frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text))
						{
							//Set cboMI.Text to mapped object
							cboMI.Text = frmWizard.DefInstance.cboObjectName.Text;
							txtObjectName.Text = frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text;
						}
					}
					else
					{
						txtObjectName.Text = "Account Segmentations";
					}
				}

				//added legacy again because they switched hard to the map function
				if (string.IsNullOrEmpty(txtObjectName.Text) & cboMI.Text == "oAccountSegmentations")
				{
					if (ModLoadSub.iWizardStep >= 3)
					{
						if (!string.IsNullOrEmpty(frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text))
						{
							//Set cboMI.Text to mapped object
							cboMI.Text = frmWizard.DefInstance.cboObjectName.Text;
							txtObjectName.Text = frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text;
						}
					}
					else
					{
						txtObjectName.Text = "Account Segmentations";
					}
				}

				//Added for Branches Service, allow defaulting to be able to read from Tree.  
				//Used in version 10+
				if (string.IsNullOrEmpty(txtObjectName.Text) & cboMI.Text == "BranchesService")
				{
					// Same pattern as the account segmentation blocks above, but for
					// BranchesService, with "Branch" as the fixed label before step 3.
					if (ModLoadSub.iWizardStep >= 3)
					{
						if (!string.IsNullOrEmpty(frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text))
						{
							//Set cboMI.Text to mapped object
							cboMI.Text = frmWizard.DefInstance.cboObjectName.Text;
							txtObjectName.Text = frmWizard.DefInstance.tvwObjectStructure.SelectedNode.Text;
						}
					}
					else
					{
						txtObjectName.Text = "Branch";
					}
				}

				// setCurrBO2 is called once for each export type. vCmp is left in metadata-only
				// mode when the tree is built below.
				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
				ModMain.cs.setCurrBO2(cboMI.Text);


				ModMain.vCmp.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_MetaDataOnly;
				ModMain.cs.setCurrBO2(cboMI.Text);

				// cboMI_click passes ModMain.cs itself. createTreelist takes names from its cs
				// argument but takes bounds and fields from ModMain.cs, so the two must agree.
				createTreelist(ref APImetaTree, ref ModMain.cs);

				// Nodes[0] is the root that createTreelist has just added.
				APImetaTree.Nodes[0].Expand();
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
			}
		}

		/// <summary>
		/// Clears the tree and adds one root. Under the root it adds one structural node for each
		/// entry of boTreeNodeArray from index 2 to the upper bound; entries 0 and 1 never get a
		/// node. A second pass adds parent-key nodes to every structure after the first, then a
		/// node for each field in FieldsArray.
		/// </summary>
		public void createTreelist(ref System.Windows.Forms.TreeView APImetaTree, ref clsSBOStructure cs)
		{

			int pos = 0;
			int i = 0;
			int j = 0;
			string[] sEntryArr = null;
			TreeNode n = null;
			APImetaTree.Nodes.Clear();
			// Example: for boTreeNodeArray ["x","y","Documents","Document_Lines"], the root has
			// text "Documents" and key "Documents0". Its children are "Documents" (i=2) and
			// "Document_Lines" (i=3), so the header text appears twice.
			n = APImetaTree.Nodes.Add(cs.boTreeNodeArray()[2] + "0", cs.boTreeNodeArray()[2]);

			// Maps each array index to its structural node, so the second loop can attach children
			// to the right structure by i.
			Dictionary<int, TreeNode> nodeDictionary = new Dictionary<int, TreeNode>();

			//build structural nodes.  Include locations so most nodes can later be accessed directly.
			for (i = 2; i <= ModMain.cs.boTreeNodeArray().GetUpperBound(0); i++)
			{
				nodeDictionary.Add(i, n.Nodes.Add(cs.boTreeNodeArray()[i], cs.boTreeNodeArray()[i], "structure", "structureOpen"));
			}//for i

			//begin building nodes
			for (i = 2; i <= ModMain.cs.boTreeNodeArray().GetUpperBound(0); i++)
			{
				// The field list for structure i, which can be null.
				sEntryArr = ModMain.cs.FieldsArray()[i];

				//add parent keys
				if (i > 2)
				{
					int parentKeysCount = 0;
					// getKeysNum takes no index, so every child structure gets the same number of
					// parent-key nodes.
					parentKeysCount = ModMain.cs.getKeysNum();
					// A count of 0 adds one ParentKey node without image keys, 1 adds two nodes
					// and 2 adds three. Any other count adds none. Keys join the name, i and a
					// position, e.g. i=3 gives "aParentKey30".
					switch (parentKeysCount)
					{
						case 0:
							//build index keys - not a valid option
							n = nodeDictionary[i].Nodes.Add("aParentKey" + i + "0", "ParentKey");
							break;
						case 1:
							//single index keys, no parent keys
							n = nodeDictionary[i].Nodes.Add("aParentKey" + i + "0", "ParentKey", "simplefield", "textfield");
							n = nodeDictionary[i].Nodes.Add("aParentKey2" + i + "1", "ParentKey2", "simplefield", "textfield");
							break;
						case 2:
							//double parent key
							n = nodeDictionary[i].Nodes.Add("aParentKey" + i + "0", "ParentKey", "simplefield", "textfield");
							n = nodeDictionary[i].Nodes.Add("aParentKey2" + i + "1", "ParentKey2", "simplefield", "textfield");
							n = nodeDictionary[i].Nodes.Add("aParentKey3" + i + "2", "ParentKey3", "simplefield", "textfield");
							break;
					}
				}

				//build node listing for fields; the header keeps its field 0, RecordKey when there are lines,
				//which the import reads as the first column
				if (ModMain.cs.boTreeNodeArray().GetUpperBound(0) == 2 || i == 2)
				{
					// pos is the first field index given a node. With upper bound 3, structure 2
					// starts at field 0 and structure 3 starts at field 1, so element 0 of a child
					// structure never gets a node.
					pos = 0;
				}
				else
				{
					pos = 1;
				}

				// A null field list leaves the structure with only its parent-key nodes.
				if (sEntryArr != null)
				{
					for (j = pos; j <= sEntryArr.GetUpperBound(0); j++)
					{
						//it's fine to reuse n since the values of n won't be used past this point.  Just resigning

						n = nodeDictionary[i].Nodes.Add("a" + sEntryArr[j] + i + j, sEntryArr[j]);

					}//for j

				}//if setEntryArr

			}//for i
		}//createtreelist

		/// <summary>
		/// Renders the tree as text, starting at StartNode, or at the first top-level node and its
		/// following siblings when StartNode is null. Each visited node tn becomes one line, led by
		/// static_TreeViewToString_Level tabs. For flags 2–7 the content is looked up from
		/// TV.SelectedNode's text together with tn's text. When tn has the selected node's text,
		/// the line usually shows tn.Text itself. Any other flag outputs the plain node text.
		/// </summary>
		public string TreeViewToString(TreeView TV, System.Windows.Forms.TreeNode StartNode = null, bool OnlyVisible = false, int iContentFlag = 0)
		{
			string result = string.Empty;
			TreeNode tn = null;
			TreeNode CurNode = null;
			string headerline = null;
			int i = 0;
			string tvwScheme = string.Empty;
			string tempstring = string.Empty;
			int special = 0;

			// This read comes before the try, so a missing selection is not caught by
			// ErrorDealing. special=1 is passed on to the getDesc, getType_Renamed and getSize
			// lookups.
			if (TV.SelectedNode.Text.StartsWith("U_"))
			{
				special = 1;
			}
			try
			{
				// The combo text is what the "UDO_" checks in flags 4 and 5 test.
				tempstring = this.cboMI.Text;

				if ((TV.Nodes.Count == 0))
				{
					return result;
				}
				if (StartNode == null)
				{
					tn = ClassExtension.FirstSibling(ClassExtension.root(TV.Nodes[0]));
				}
				else
				{
					tn = StartNode;
				}

				string tableName = null;
				string fieldDesc = null;
				string fieldType = null;
				string fieldSize = null;

				// For the selected node the table is its own text. Otherwise it is looked up from
				// the selected node and the visited node.
				if (TV.SelectedNode.Text == tn.Text)
				{
					tableName = tn.Text;
				}
				else
				{
					tableName = ModMain.cs.getTableFromProperty(TV.SelectedNode.Text, tn.Text);
				}

				// Flag 2 writes the field name from getFieldsFromProperty.
				if (iContentFlag == 2)
				{
					if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text) + "\r\n";
					}
				}
				else if (iContentFlag == 3)
				{
					if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						// Descriptions fall back in order: getDesc, then getDescFromProperty, then
						// the node text. "NA" and empty both count as missing.
						fieldDesc = ModMain.cs.getDesc(tableName, tvwScheme, special);
						if (fieldDesc == "NA" | string.IsNullOrEmpty(fieldDesc))
						{
							fieldDesc = ModMain.cs.getDescFromProperty(TV.SelectedNode.Text, tn.Text);
							if (fieldDesc == "NA" | string.IsNullOrEmpty(fieldDesc))
							{
								fieldDesc = tn.Text;
							}
						}

						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldDesc + "\r\n";
					}
				}
				else if (iContentFlag == 4)
				{
					// Flag 4 checks for UDO objects before the selected-node test, so for them
					// even the selected node gets a type line. UDO and "Blank" nodes use
					// getType_Renamed as it is, even "NA".
					if (Strings.Left(tempstring, 4) == "UDO_")
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldType = ModMain.cs.getType_Renamed(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldType + "\r\n";
					}
					else if (Strings.Left(TV.SelectedNode.Text, 5) == "Blank")
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldType = ModMain.cs.getType_Renamed(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldType + "\r\n";
					}
					else if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldType = ModMain.cs.getType_Renamed(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						// "Date" and "enum" are kept from the first lookup. Any other type prefers
						// the property type, then a second getType_Renamed call, then "string".
						// Example: first "int", property "NA", second "int" gives "int".
						if ((fieldType != "Date" & fieldType != "enum"))
						{
							fieldType = ModMain.cs.getTypeFromProperty(TV.SelectedNode.Text, tn.Text);
							if ((fieldType == "NA" | string.IsNullOrEmpty(fieldType)))
							{
								fieldType = ModMain.cs.getType_Renamed(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
								if ((fieldType == "NA" | string.IsNullOrEmpty(fieldType)))
								{
									fieldType = "string";
								}
							}
						}

						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldType + "\r\n";
					}
				}
				else if (iContentFlag == 5)
				{
					// Flag 5 forces special to 1 for UDO objects. Unlike flag 4, the selected-node
					// test here runs before the "Blank" test.
					if (Strings.Left(tempstring, 4) == "UDO_")
					{
						special = 1;
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldSize = ModMain.cs.getSize(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldSize + "\r\n";
					}
					else if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else if (Strings.Left(TV.SelectedNode.Text, 5) == "Blank")
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldSize = ModMain.cs.getSize(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldSize + "\r\n";
					}
					else
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);
						tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
						fieldSize = ModMain.cs.getSize(tableName, tvwScheme, special, TV.SelectedNode.Text, tn.Text);
						// Falls back to getSizeFromProperty only, so "NA" or empty can still reach
						// the output line.
						if ((fieldSize == "NA" | string.IsNullOrEmpty(fieldSize)))
						{
							fieldSize = ModMain.cs.getSizeFromProperty(TV.SelectedNode.Text, tn.Text);
						}
						headerline = new string("\t"[0], static_TreeViewToString_Level) + fieldSize + "\r\n";
					}
				}
				else if (iContentFlag == 6)
				{
					if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else
					{
						// Flag 6 writes only the table resolved from the selected node and the
						// visited node.
						headerline = new string("\t"[0], static_TreeViewToString_Level) + ModMain.cs.getTableFromProperty(TV.SelectedNode.Text, tn.Text) + "\r\n";
					}
				}
				else if (iContentFlag == 7)
				{
					if (TV.SelectedNode.Text == tn.Text)
					{
						headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
					}
					else
					{
						tvwScheme = ModMain.cs.getFieldsFromProperty(TV.SelectedNode.Text, tn.Text);

						// Combo names starting with "UDO_" or "U_" pass 1 to getRelatedTable and
						// skip getSpecialField. All others map the field through getSpecialField
						// and pass 0.
						if (Strings.Left(cboMI.Text, 4) == "UDO_")
						{
							//special
							headerline = new string("\t"[0], static_TreeViewToString_Level) + ModMain.cs.getRelatedTable(tableName, tvwScheme, 1) + "\r\n";
						}
						else if (Strings.Left(cboMI.Text, 2) == "U_")
						{
							//special
							headerline = new string("\t"[0], static_TreeViewToString_Level) + ModMain.cs.getRelatedTable(tableName, tvwScheme, 1) + "\r\n";
						}
						else
						{
							tvwScheme = ModMain.cs.getSpecialField(tableName, tvwScheme);
							//special = 0
							headerline = new string("\t"[0], static_TreeViewToString_Level) + ModMain.cs.getRelatedTable(tableName, tvwScheme, 0) + "\r\n";
						}

					}
				}
				else
				{
					// Any flag other than 2–7 writes the plain node text.
					headerline = new string("\t"[0], static_TreeViewToString_Level) + tn.Text + "\r\n";
				}

				// Children are visited when there are any and the node is expanded or OnlyVisible
				// is false. The level rises around the loop, so each child line gets one more tab.
				if ((tn.GetNodeCount(false) != 0) & (tn.IsExpanded | !OnlyVisible))
				{
					static_TreeViewToString_Level += 1;
					CurNode = tn.FirstNode;
					// Every branch passes the same flag down. Flags outside 2–7 pass 0, which
					// takes the same plain-text path, so children render like tn.
					for (i = 1; i <= tn.GetNodeCount(false); i++)
					{
						//totally changed since I know what the contentFlag is unlike been there before ;)
						if (iContentFlag == 2)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 2);
						}
						else if (iContentFlag == 3)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 3);
						}
						else if (iContentFlag == 4)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 4);
						}
						else if (iContentFlag == 5)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 5);
						}
						else if (iContentFlag == 6)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 6);
						}
						else if (iContentFlag == 7)
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 7);
						}
						else
						{
							headerline = headerline + TreeViewToString(TV, CurNode, OnlyVisible, 0);
						}
						CurNode = CurNode.NextNode;
					}//for i
					static_TreeViewToString_Level--;
				}//if tn.getnodecount

				// Only the top call, with a null StartNode, walks the following top-level
				// siblings. Recursive calls pass a StartNode and so never repeat that walk.
				if (StartNode == null)
				{
					tn = tn.NextNode;
					while (!(tn == null))
					{
						if (iContentFlag == 2)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 2);
						}
						else if (iContentFlag == 3)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 3);
						}
						else if (iContentFlag == 4)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 4);
						}
						else if (iContentFlag == 5)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 5);
						}
						else if (iContentFlag == 6)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 6);
						}
						else if (iContentFlag == 7)
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 7);
						}
						else
						{
							headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 0);
						}
						tn = tn.NextNode;
					}
				}
				// After an exception ErrorDealing runs and result stays empty.
				result = headerline;
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
			}
			return result;

		}

		/// <summary>
		/// Writes node texts only, indented four spaces per static_TreeViewToStringField_Level.
		/// Top-level siblings after the first go through TreeViewToString with flag 0, so they use
		/// tabs, the other level counter, and TV.SelectedNode.
		/// </summary>
		public string TreeViewToStringField(TreeView TV, System.Windows.Forms.TreeNode StartNode = null, bool OnlyVisible = false)
		{
			string result = default(string);
			TreeNode tn, CurNode;
			string headerline;
			int i;
			try
			{
				tn = null;
				CurNode = null;
				headerline = null;
				i = 0;
				if ((TV.Nodes.Count == 0))
				{
					string TreeViewToStringField = result;
					//exit function
					return TreeViewToStringField;
				}
				if (StartNode == null)
				{
					tn = ClassExtension.FirstSibling(ClassExtension.root(TV.Nodes[0]));
				}
				else
				{
					tn = StartNode;
				}
				// Example: at level 2 a line starts with 8 spaces.
				headerline = new string(' ', 4 * static_TreeViewToStringField_Level) + tn.Text + "\r\n";
				if ((tn.GetNodeCount(false) != 0) & (tn.IsExpanded | !OnlyVisible))
				{
					//try to show them all
					static_TreeViewToStringField_Level += 1;
					CurNode = tn.FirstNode;
					for (i = 1; i <= tn.GetNodeCount(false); i++)
					{
						headerline = headerline + TreeViewToStringField(TV, CurNode, OnlyVisible);
						CurNode = CurNode.NextNode;
					}
					static_TreeViewToStringField_Level--;
				}
				if (StartNode == null)
				{
					tn = tn.NextNode;
					while (!(tn == null))
					{
						// This call goes through TreeViewToString, so its lines follow that
						// method's format and indentation counter rather than this method's.
						headerline = headerline + TreeViewToString(TV, tn, OnlyVisible, 0);
						tn = tn.NextNode;
					}
				}

				result = headerline;
				return result;
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
				return result;
			}
		}
		/// <summary>
		/// transform report code.
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public string Transformstring(string x)
		{
			string Transformstring = default(string);
			string[] cInDataLines;
			string[] cInColumns;
			string linestr;
			string strAppend;
			SAPbobsCOM.BoObjectTypes ObjectType;
			int i;
			try
			{
				linestr = null;
				strAppend = null;
				ObjectType = default(SAPbobsCOM.BoObjectTypes);

				x = Strings.Replace(x, Resources.str64053, "H", 1, -1, Constants.vbBinaryCompare);
				x = Strings.Replace(x, Resources.str64054, "\r\n$#,I1", 1, -1, Constants.vbBinaryCompare);
				x = Strings.Replace(x, Resources.str64055, "\r\n$#,I2", 1, -1, Constants.vbBinaryCompare);
				x = Strings.Replace(x, Resources.str64056, "\r\n$#,I3", 1, -1, Constants.vbBinaryCompare);
				x = Strings.Replace(x, Resources.str64057, "\r\n$#,I4", 1, -1, Constants.vbBinaryCompare);
				// This runs before tabs are removed, so a deeper line "\r\n\t\t" becomes ",\t" and
				// then just ",".
				x = Strings.Replace(x, "\r\n\t", ",", 1, -1, Constants.vbBinaryCompare);
				x = Strings.Replace(x, "\t", "", 1, -1, Constants.vbBinaryCompare);
				// Example: "A\r\n\tB\r\n\tC\r\n" becomes "A,B,C\r\n" and splits into ["A,B,C",""].
				// The loop stops one short of the last element, so the empty trailing piece is
				// dropped.
				cInDataLines = Strings.Split(x, "\r\n", -1, Constants.vbBinaryCompare);
				//get line data
				for (i = 0; i <= Information.UBound(cInDataLines, 1) - 1; i++)
				{
					cInColumns = Strings.Split(cInDataLines[i], ",", -1, Constants.vbBinaryCompare);
					if (cInColumns[Information.UBound(cInColumns, 1)] == null)
					{
						Array.Resize(ref cInColumns, Information.UBound(cInColumns, 1));
					}

					// ObjectType keeps its default value, so every line's first column gets the
					// string form of default(BoObjectTypes).
					cInColumns[0] = System.Convert.ToString(ObjectType);
					linestr = Strings.Join(cInColumns, ",");
					//build line
					strAppend = strAppend + linestr + "\r\n";
					linestr = null;
				}
				Transformstring = strAppend;
				return Transformstring;
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
				return Transformstring;
			}
		}

		/// <summary>
		/// Reads the whole default interface file in binary mode. Quotes are stripped with
		/// offQuoted and line breaks removed, because FileSystem.WriteLine stores strings in double
		/// quotes. The result is returned as the interface file name.
		/// </summary>
		public string getInterfaceFilename()
		{
			string result = null;
			string strFileNumber = null;
			string strBuffer = null;
			string strFileName = null;
			try
			{
				strFileNumber = System.Convert.ToString(FileSystem.FreeFile());
				FileSystem.FileOpen(ClassExtension.DTWStringToInt(strFileNumber, 0), getdefaultfile(), OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
				strBuffer = FileSystem.InputString(ClassExtension.DTWStringToInt(strFileNumber, 0), System.Convert.ToInt32(FileSystem.LOF(ClassExtension.DTWStringToInt(strFileNumber, 0))));
				strFileName = Strings.Replace(ModMain.offQuoted(ref strBuffer), "\r\n", "", 1, -1, Constants.vbBinaryCompare);
				FileSystem.FileClose(new int[] { ClassExtension.DTWStringToInt(strFileNumber, 0) });

				//ensure that something empty is not shoved into the interface
				if (string.IsNullOrEmpty(strFileName))
				{
					// An empty name is replaced by the apimeta path, which is also written back to
					// the file so later reads find it.
					strFileName = getoriginalapimeta();
					//reset the file
					FileSystem.FileOpen(ClassExtension.DTWStringToInt(strFileNumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
					FileSystem.WriteLine(ClassExtension.DTWStringToInt(strFileNumber, 0), new object[] { strFileName });

					FileSystem.FileClose(new int[] { ClassExtension.DTWStringToInt(strFileNumber, 0) });
				}
				result = strFileName;
				return result;
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
				int intErrNum = Information.Err().Number;
				// Runtime error 53 is "file not found". The file is then created holding the
				// apimeta path. The value returned is whatever was read before the failure, which
				// may be null.
				if (intErrNum == 53)
				{
					//reset the file
					FileSystem.FileOpen(ClassExtension.DTWStringToInt(strFileNumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
					FileSystem.WriteLine(ClassExtension.DTWStringToInt(strFileNumber, 0), new object[] { getoriginalapimeta() });
					FileSystem.FileClose(new int[] { ClassExtension.DTWStringToInt(strFileNumber, 0) });
				}
				return strFileName;
			}
		}

		/// <summary>
		/// Overwrites the default interface file with the apimeta path, the same reset
		/// getInterfaceFilename does.
		/// </summary>
		public void reSetInterface()
		{
			string strFileNumber = null;
			try
			{
				strFileNumber = System.Convert.ToString(FileSystem.FreeFile());
				FileSystem.FileOpen(ClassExtension.DTWStringToInt(strFileNumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				FileSystem.WriteLine(ClassExtension.DTWStringToInt(strFileNumber, 0), new object[] { getoriginalapimeta() });
				FileSystem.FileClose(new int[] { ClassExtension.DTWStringToInt(strFileNumber, 0) });
			}
			catch (Exception ex)
			{
				ClassExtension.ErrorDealing(ex);
			}

		}

		/// <summary>
		/// Stores fileName as the default interface; getInterfaceFilename reads it back. result is
		/// never assigned, so this returns null on success and on failure.
		/// </summary>
		public object SetdefaultInterface(string fileName)
		{
			object result = null;
			string strFileNumber = null;
			try
			{
				strFileNumber = System.Convert.ToString(FileSystem.FreeFile());
				FileSystem.FileOpen(ClassExtension.DTWStringToInt(strFileNumber, 0), getdefaultfile(), OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				FileSystem.WriteLine(ClassExtension.DTWStringToInt(strFileNumber, 0), new object[] { fileName });
				FileSystem.FileClose(new int[] { ClassExtension.DTWStringToInt(strFileNumber, 0) });
				return result;
			}
			catch (Exception)
			{
				ClassExtension.ErrorDealing("Error while setting " + fileName + "as a default file.", Resources.str30010, MessageBoxIcon.None);
				return result;
			}
		}

		public string getdefaultfile()
		{
			// Both data files sit in the application's startup folder.
			return Application.StartupPath + "\\defaultinterface.data";
		}

		public string getoriginalapimeta()
		{
			return Application.StartupPath + "\\apimeta.data";
		}
		private void tvwObjectStructure_BeforeLabelEdit(object eventSender, System.Windows.Forms.NodeLabelEditEventArgs eventArgs)
		{
			bool Cancel = eventArgs.CancelEdit;
		}

		private void tvwObjectStructure_AfterCheck(Object eventSender, TreeViewEventArgs eventArgs)
		{
			TreeNode node = eventArgs.Node;
			// Only mouse clicks cascade. CheckNode sets Checked on children, which raises
			// AfterCheck with an Action of Unknown, so this guard stops each child from starting
			// its own recursive pass.
			if (node != null && eventArgs.Action == TreeViewAction.ByMouse)
			{
				bool check = node.Checked;
				//recursively check all of the nodes in the tree below the clicked node
				CheckNode(node, check);
			}
		}

		/// <summary>
		/// Depth-first: the node is set before its children.
		/// </summary>
		private void CheckNode(TreeNode node, bool check)
		{
			if (node != null)
			{
				node.Checked = check;
				TreeNodeCollection nodes = node.Nodes;
				foreach (TreeNode childNode in nodes)
				{
					CheckNode(childNode, check);
				}
			}
		}
		/// <summary>
		/// Gets BO Object Nanmae.
		/// </summary>
		/// <param name="strObjectText"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public string GetBoStr(string strObjectText, string strNodeKey)
		{
			string result = null;

			if (strObjectText == "Exchange Rates and Indexes")
			{
				result = "BoBridge";
			}
			else if (Strings.Left(strObjectText, 2) == "U_") //if self-defined user table, common logic for any matenis type
			{
				result = strObjectText;
			}
			else if (Strings.Left(strObjectText, 4) == "UDO_") //if self-defined user object, common logic for any matenis type
			{
				result = strObjectText;
			}
			else if ((strObjectText == "Dunning Terms") | (strObjectText == "Profit Centers") | (strObjectText == "Predefined Text") | (strObjectText == "Cash Discount") | (strObjectText == "Distribution Rules") | (strObjectText == "MaterialRevaluationFIFO") | (strObjectText == "Service Call Status") | (strObjectText == "Service Call Problem Types") | (strObjectText == "Departments") | (strObjectText == "Branches" && strNodeKey == "SetupD6082") | (strObjectText == "Service Call Types")|
((strObjectText == "Service Call Origins") | (strObjectText == "Service Call Solution Status")) | (strObjectText == "Projects")| (strObjectText == "States") | (strObjectText == "Accrual Types") | (strObjectText == "Bank Charges Allocation Codes") | (strObjectText == "Report Types")
			| (strObjectText == "Material Groups") | (strObjectText == "Payment Blocks")| (strObjectText == "Service Groups") | (strObjectText == "Landed Costs") | (strObjectText == "Approval Stages") |(strObjectText == "Approval Templates"))
			{
				// Spaces are removed and "Service" appended, e.g. "Dunning Terms" gives
				// "DunningTermsService".
				result = (strObjectText.Replace(" ", ""))+"Service";

			}
			else if (strObjectText == "NCM Code")
			{
				result = "NCMCodesSetupService";
			}
			else if (strObjectText == "DNF Code")
			{
				result = "DNFCodeSetupService";
			}
			else if ((strObjectText == "Opportunity Interests") | (strObjectText == "Opportunity Competitors") | (strObjectText == "Opportunity Sources") | (strObjectText == "Opportunity Reasons"))
			{
				// Example: "Opportunity Sources" gives "SalesOpportunitySourcesSetupService".
				result = "Sales" + (strObjectText.Replace(" ", "")) + "SetupService";
			}
			else if (strObjectText == "Employee Roles")
			{
				result = (strObjectText.Replace(" ", "")) + "SetupService";
			}
			else if ((strObjectText == "Deposit") | (strObjectText == "Tax Code Determination") | (strObjectText == "Target Group") | (strObjectText == "Campaign"))
			{
				// These add "sService", e.g. "Tax Code Determination" gives
				// "TaxCodeDeterminationsService".
				result = (strObjectText.Replace(" ", "")) + "sService";
			}
			else if (strObjectText == "Blanket Agreement" || strObjectText == "Sales Blanket Agreement" || strObjectText == "Purchase Blanket Agreement")
			{
				result = "BlanketAgreementsService";
			}
			else if (strNodeKey == "SetupD234000019")
			{
				result = "WitholdingTaxDefinitionService";
			}
			else if ((ClassExtension.objSvrNameInfo.ContainsKey(strObjectText)))
			{
				result = ClassExtension.objSvrNameInfo[strObjectText];
			}
			else
			{
				// Drops the first six characters of the key and parses the rest with Val, e.g.
				// "SetupD17" gives 17. A non-numeric remainder parses as 0.
				result = ModMain.cs.GetObjectCodeFromNumMaintainAPImeta((int)Conversion.Val(Strings.Right(strNodeKey, Strings.Len(strNodeKey) - 6)));
			}
            
			return result;
		}
		public void SetProgressValue(int AValue, int TValue, int FValue)
		{
			{
				// Only AValue reaches the bar. ProgressBar.Value throws if AValue is outside
				// Minimum to Maximum.
				pbrGenerating.Value= AValue;
			}
		}
        
    };
}

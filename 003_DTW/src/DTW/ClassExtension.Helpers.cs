/*
 * Provides shared helpers for the DTW forms, mostly as extension methods. They read grid cells by
 * a flat index, walk and fill tree views, convert and pad strings, escape XML and load XML text,
 * and report errors in message boxes that are suppressed when ModMain.IsRunSilently is set.
 * Several helpers read process-wide objects that must already exist when they are called:
 * MDIMain.DefInstance for centering forms and finding the MDI client, and ModMain.vCmp for the
 * database type. The static fields and dictionaries are shared state for the whole process and are
 * only declared here.
 */
namespace DTW
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Reflection;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.XPath;
	using System.Xml.Xsl;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.Compatibility;
	using Microsoft.VisualBasic.Compatibility.VB6;

	using SAPbobsCOM;
	
	 static public partial class ClassExtension
	{

		/// <summary>
		/// Treats the grid as one row-major sequence of cells. For example, with 3 columns, index 7
		/// gives row 7/3 = 2 and column 7%3 = 1. The cell's Value must not be null, because
		/// ToString is called on it directly.
		/// </summary>
		public static string get_TextArray(this DataGridView view, int index)
		{
			int c = view.Columns.Count;
			int e = index % c;
			int i = index / c;
			return view.Rows[i].Cells[e].Value.ToString();
		}

		public static string apiVersion = string.Empty;

		public static Dictionary<string, NewVersionExposeObj> newObjInfomation = new Dictionary<string, NewVersionExposeObj>();
		public static Dictionary<string, string> objSvrNameInfo = new Dictionary<string, string>();
		public static Dictionary<string, string> objMenuInfo = new Dictionary<string, string>();

		public static AssemblyInfo<MDIMain> infoClass = new AssemblyInfo<MDIMain>();

		/// <summary>
		/// Search the First Sibling
		/// </summary>
		public static TreeNode FirstSibling(this TreeNode InputValue)
		{
			// A top-level node has no Parent, so the loop steps back through PrevNode until none
			// is left. A child node instead reads its parent's FirstNode directly. A node that is
			// already first is returned as it is.
			if (InputValue.Parent == null)
			{
				for (; (InputValue.PrevNode != null); InputValue = InputValue.PrevNode)
				{
				}
			}
			else
			{
				InputValue = InputValue.Parent.FirstNode;
			}
			return InputValue;
		}

		/// <summary>
		/// Mirrors FirstSibling: top-level nodes walk NextNode, and child nodes take the parent's
		/// LastNode.
		/// </summary>
		public static TreeNode LastSibling(this TreeNode InputValue)
		{
			if (InputValue.Parent == null)
			{
				for (; (InputValue.NextNode != null); InputValue = InputValue.NextNode)
				{
				}
			}
			else
			{
				InputValue = InputValue.Parent.LastNode;
			}
			return InputValue;
		}
		/// <summary>
		/// Treat object as string
		/// </summary>

		public static string DTWObjToString(this object str)
		{
			// A null value gives an empty string instead of throwing.
			if (str == null)
			{
				return string.Empty;
			}
			return str.ToString();
		}

		public static void ResetImage(this ToolStripButton button, ImageList list)
		{
			if (button != null)
			{
				int c = button.ImageIndex;

				// An ImageIndex of -1, or any index past the end of the list, leaves the button
				// unchanged.
				if (list.Images.Count > c && c >= 0)
				{
					list.Images[c] = list.Images[c];
					button.Image = list.Images[c];
				}
			}
		}

		public static void SetMDIClientBackColor(Form mdiForm)
		{
			MdiClient oMdiClient = GetDTWMDICleint();
			// Colors the MDI client area of the main form; nothing happens if that form has no
			// MdiClient.
			if (oMdiClient != null)
			{
				oMdiClient.BackColor = Color.FromArgb(156, 186, 206);
			}
		}

		public static MdiClient GetDTWMDICleint()
		{
			// Looks only at the main form's direct controls and returns the first MdiClient, or
			// null if there is none.
			foreach (Control c in MDIMain.DefInstance.Controls)
			{
				if (c is MdiClient)
				{
					return c as MdiClient;
				}
			}
			return null;
		}

		/// <summary>
		/// not used
		/// </summary>
		public static void SetDefault(Button p1, bool p2)
		{
		}

		/// <summary>
		/// Left-pads p1 with zeros to the length of p2; only p2's length matters, not its content.
		/// For example, "42".Format("00000") gives "00042". If p1 is already as long as p2 or
		/// longer, the loop does not run and p1 is returned unchanged.
		/// </summary>
		public static string Format(this string p1, string p2)
		{
			string str = string.Empty;
			int len = p2.Length;
			int len2 = len - p1.Length;
			for (long i = 0; i < len2; i = i + 1)
			{
				str += "0";
			}
			return str + p1;
		}

		/// <summary>
		/// Fixes the grid layout: users cannot add, delete, resize or reorder rows and columns, and
		/// row headers are hidden.
		/// </summary>
		public static void SetDefault(this DataGridView view)
		{
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeColumns = false;
			view.AllowUserToResizeRows = false;
			view.AllowUserToOrderColumns = false;
			view.RowHeadersVisible = false;
			view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		}

		public static bool IsHANADB()
		{
			// ModMain.vCmp must already hold a DI API company object, or the cast fails.
			return ((ICompany)ModMain.vCmp).DbServerType == BoDataServerTypes.dst_HANADB;
		}

		public static void ChangeGridColumnDefaultStyle(this DataGridView view, bool changeSeqColor = false)
		{
			foreach (DataGridViewColumn oColumn in view.Columns)
			{
				oColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				oColumn.ReadOnly = true;
			}
			// Tints the first column with the header color; when this is true, the grid needs at
			// least one column.
			if (changeSeqColor)
			{
				view.Columns[0].DefaultCellStyle.BackColor = view.ColumnHeadersDefaultCellStyle.BackColor;
			}
		}

		/// <summary>
		/// allNodes and allPropertNode are parallel arrays: each property name maps to the entry in
		/// allNodes at the same position. The result keeps the order and length of
		/// exportImportPropertNode, and names that are not found leave null slots. For example,
		/// property names {"A","B","C"}, nodes {"x","y","z"} and wanted {"C","Q"} give {"z", null}.
		/// </summary>
		public static string[] GetExportImporNodeFromDBName(string[] allNodes, string[] allPropertNode, string[] exportImportPropertNode)
		{
			// When allNodes is the shorter array, the same allNodes array is returned unfiltered.
			if (allNodes.Length < allPropertNode.Length)
			{
				return allNodes;
			}
			string[] filterNode = new string[(exportImportPropertNode.Length)];
			List<string> nodelists = new List<string>(allPropertNode);
			List<string> exportImportPropertNodeLists = new List<string>(exportImportPropertNode);
			for (int i = 0; i < exportImportPropertNodeLists.Count; i++)
			{
				string exportImporNode = exportImportPropertNodeLists[i];
				int idx = nodelists.IndexOf(exportImporNode);
				if (idx >= 0)
				{
					filterNode[i] = allNodes[idx];
				}
			}
			return filterNode;
		}

		public static void ErrorDealing(this Exception e)
		{
			ErrorDealing(e.Message);
		}

		public static void ErrorDealing(this string message)
		{
			ErrorDealing(message, "DTW", System.Windows.Forms.MessageBoxIcon.None);
		}

		public static void ErrorDealing(this string message, string caption, System.Windows.Forms.MessageBoxIcon icon = MessageBoxIcon.None)
		{
			// Null or empty messages and silent runs show nothing, so callers can report errors
			// without checking either condition.
			if (!string.IsNullOrEmpty(message) && !ModMain.IsRunSilently)
			{
				MessageBox.Show(message, caption, MessageBoxButtons.OK, icon);
			}
		}

		public static void HandleDIError()
		{
			// The string argument fills {0:G} as it is, so the message names the DI API build
			// matching the current process.
			string errorMessage = "You cannot use DTW. Install {0:G} DI API and restart DTW.";
			string suffix = "x86";
			if (Is64Version())
			{
				suffix = "x64";
			}
			errorMessage = string.Format(errorMessage, suffix);
			ErrorDealing(errorMessage);
			// Exits the process with code 0 after the message, or straight away in silent mode.
			Environment.Exit(0);
		}

		public static bool Is64Version()
		{
			// Pointers are 8 bytes only in a 64-bit process.
			return 8 == IntPtr.Size;
		}

		public static Assembly GetDIAssembly()
		{
			// Loads the COM interop assembly by display name; Assembly.Load throws if it cannot be
			// found.
			return Assembly.Load("Interop.SAPbobsCOM");
		}

		public static Type[] GetDITypes()
		{
			return GetDIAssembly().GetTypes();
		}

		public static int DTWStringToInt(this string str,int defaultV=0)
		{
			// Parsing uses the current culture. Null or non-numeric text, for example "abc",
			// returns defaultV; "12" returns 12.
			int result = 0;
			bool b = int.TryParse(str,out result);
			if (!b) result = defaultV;
			return result;
		}

		public static double DTWStringToDouble(string str)
		{
			// Uses the invariant culture so "1.5" parses the same on every locale. A null string
			// gives 0, and text that is not a number throws FormatException.
			return Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Copies the outer array and each inner row, so editing a cell through one array does not
		/// change the other.
		/// </summary>
		public static string[][] DeepCopy(string[][] source)
		{
			if (source == null)
			{
				return null;
			}
			string[][] result = new string[source.Length][];
			for (int i = 0; i < source.Length; i++)
			{
				// Each row is copied separately, and a null row stays null.
				result[i] = DeepCopy(source[i]);
			}
			return result;
		}

		public static string[] DeepCopy(string[] source)
		{
			if (source == null)
			{
				return null;
			}
			string[] result = new string[source.Length];
			// Copying the string references is enough, because strings cannot be changed in place.
			source.CopyTo(result, 0);
			return result;
		}

		public static bool convertStrToBool(this string s)
		{
			// Defaults to true, so null, empty or any unrecognized text such as "no" counts as
			// true. Only "0" or "false" in any case, ignoring surrounding spaces, gives false; for
			// example, " False " gives false.
			bool ret = true;
			if (!string.IsNullOrEmpty(s))
			{
				if (s.Trim() == "0" || s.Trim().ToUpper() == "FALSE")
				{
					ret = false;
				}
			}
			return ret;
		}

		public static List<TreeNode> GetAllRootNode(this TreeView Structure)
		{
			// Collects every node in the tree, not just the top level, with each parent placed
			// before its children (depth-first pre-order).
			List<TreeNode> treeNodes = new List<TreeNode>();
			TreeNodeCollection nodeCollection = Structure.Nodes;
			foreach (TreeNode treeNode in nodeCollection)
			{
				AddRootNode(treeNode, treeNodes);
			}
			return treeNodes;
		}

		private static void AddRootNode(TreeNode treeNode, List<TreeNode> treeNodes)
		{
			// The Contains check keeps a node from being added twice, but it scans the whole list
			// for each node.
			if (treeNode != null && !treeNodes.Contains(treeNode))
			{
				treeNodes.Add(treeNode);
			}
			TreeNodeCollection nodeCollection = treeNode.Nodes;
			foreach (TreeNode tNode in nodeCollection)
			{
				AddRootNode(tNode, treeNodes);
			}
		}

		public static bool CreateDirectory(this string path)
		{
			bool isSucceed = false;
			try
			{
				// Returns true when the directory already exists as well. Any exception, such as a
				// bad path or denied access, returns false.
				Directory.CreateDirectory(path);
				isSucceed = true;
			}
			catch (Exception)
			{
				isSucceed = false;
			}
			return isSucceed;
		}

		public static string RemoveSpecialCharacter(string str)
		{
			// Removes every character that is not allowed in a file name, one character at a time.
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				 str = str.Replace(c.ToString(), "");
			}
			return str;
		}

		public static string GetCompanyName(string name)
		{
			string str = RemoveSpecialCharacter(name);
			if (str.Length == 0)
			{
				// If nothing remains after cleaning, the name becomes "Template" followed by a
				// random 8-character name, so the result is never empty.
				str = "Template" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
			}
			return str;
		}


		/// <summary>
		/// Get Tail main index
		/// </summary>
		public static short GetTailIndex(this string str)
		{
			string index = str;
			// The number is taken from the last underscore-separated part. For example, "1_2_15"
			// gives 15. Text without an underscore is parsed whole, and a part that is not numeric
			// or is outside the short range gives 0.
			string[] indexList = index.Split('_');
			string fatherIndex = indexList[indexList.Length - 1];
			short fatherIdx = 0;
			short.TryParse(fatherIndex, out fatherIdx);
			return fatherIdx;
		}


		public static string FormatXmlSpecalStr(string value)
		{
			// The ampersand must be replaced first; otherwise the entities added below, such as
			// "&lt;", would become "&amp;lt;".
			value = Strings.Replace(value, "&", "&amp;", 1, -1, CompareMethod.Binary);
			value = Strings.Replace(value, "<", "&lt;", 1, -1, CompareMethod.Binary);
			value = Strings.Replace(value, ">", "&gt;", 1, -1, CompareMethod.Binary);
			value = Strings.Replace(value, "'", "&apos;", 1, -1, CompareMethod.Binary);
			value = Strings.Replace(value, "\"", "&quot;", 1, -1, CompareMethod.Binary);
			return value;
		}
		
		public static void SetCenter(this Form form)
		{
			// Centers the form on the main window's bounds using integer division. The offset goes
			// negative when the form is larger than the main window.
			form.Left = MDIMain.DefInstance.Left + (MDIMain.DefInstance.Width - form.Width) / 2;
			form.Top = MDIMain.DefInstance.Top + (MDIMain.DefInstance.Height - form.Height) / 2;
		}

		public static int GetBoEnumFromType(BoObjectTypes type)
		{
			// Returns the enum's underlying integer value.
			return Convert.ToInt32(type);
		}

		/// <summary>
		/// Append Menu and return populated menu
		/// </summary>
		public static TreeNode AddMenuNode(TreeNode oFatherNodex, string strKey, string strMenuName)
		{
			// On failure the error is shown and null is returned, so callers must handle a null
			// node.
			try
			{
				return oFatherNodex.Nodes.Add(strKey, strMenuName);
			}
			catch (Exception ex)
			{
				ErrorDealing(ex);
			}
			return null;
		}

		/// <summary>
		/// Append 'Manual' Leaf Node and return populated node
		/// </summary>
		public static TreeNode AddSetupDLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				// Keys are built as a prefix plus the object number, for example "SetupD5". The
				// Master and Transa helpers below follow the same pattern.
				return oFatherNodex.Nodes.Add("SetupD" + iObjectNum, strObjectName);
			}
			catch (Exception ex)
			{
				ErrorDealing(ex);
			}
			return null;
		}

		public static TreeNode AddMasterLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				return oFatherNodex.Nodes.Add("Master" + iObjectNum, strObjectName);
			}
			catch (Exception ex)
			{
				ErrorDealing(ex);
			}
			return null;
		}

		public static TreeNode AddTransaLeafNode(TreeNode oFatherNodex, int iObjectNum, string strObjectName)
		{
			try
			{
				return oFatherNodex.Nodes.Add("Transa" + iObjectNum, strObjectName);
			}
			catch (Exception ex)
			{
				ErrorDealing(ex);
			}
			return null;
		}

		public static void LoadXML(ref XmlDocument xmlDoc, string xml)
		{
			try
			{
				// Removing this default namespace declaration leaves the elements without a
				// namespace.
				string str = "xmlns=\"http://www.w3.org/2001/XMLSchema\"";
				var xml2 = xml.Replace(str, string.Empty);
				if (xmlDoc != null)
				{
					// With no resolver set, external resources referenced by the XML are not
					// fetched.
					xmlDoc.XmlResolver = null;
				}
				xmlDoc.LoadXml(xml2);
			}
			catch (XmlException ex)
			{
				ErrorDealing(ex);
			}
		}

		/// <summary>
		/// Display names keyed by three-letter codes; the methods below use them to build messages.
		/// </summary>
		public static class NewServiceStr
		{
			public static string adt = "Account Determination";
			public static string bin = "Bin Location Master Data";
			public static string bsl = "Warehouse Sublevel Codes";
			public static string bat = "Bin Location Attribute Codes";
			public static string dtp = "Depreciation Types";
			public static string dpp = "Depreciation Type Pools";
			public static string dpa = "Depreciation Areas";
			public static string acs = "Asset Classes";
			public static string ags = "Asset Groups";
			public static string adg = "Depreciation Groups";
			public static string edg = "Discount Groups";
			public static string bfc = "Bin Location Field Activation";
			public static string bcd = "Bar Codes";
			public static string uom = "Units of Measure";
			public static string ugp = "Unit of Measure Groups";
			public static string acq = "Capitalization";
			public static string acd = "Capitalization Credit Memo";
			public static string rti = "Retirement";
			public static string ftr = "Transfer";
			public static string mdp = "Manual Depreciation";
			public static string faa = "Attribute Group";
			public static string clg = "Activity";
			public static string inc = "Inventory Counting";
			public static string iqr = "Inventory Posting";
			public static string iqi = "Inventory Opening Balance";
			public static string gop = "G/L Accounts Opening Balance";
			public static string bop = "Business Partners Opening Balance";
			public static string egp = "E-Mail Group";
			public static string ccs = "Cycle Count Determination";
			public static string wtd = "Witholding Tax Definition";
			public static string rsc = "Resource Master Data";
			public static string rsb = "Resource Groups";
			public static string rsg = "Resource Properties";
			public static string ali = "Alternative Items";
			public static string gar = "Advanced GL Account Determination Rules - Inventory";
			public static string dmc = "Determination Criteria - Inventory";
			public static string dci = "Intrastat Configuration";
			public static string srn = "Serial Number Details";
			public static string btn = "Batch Details";
			public static string ncm= "NCM Code";
		}
		static private void ThrowCannotAddBinFieldActivation()
		{
			// Throws DTWMsgException with the name of the Bin Location Field Activation service,
			// which cannot be added.
			throw new DTWMsgException("You cannot add " + NewServiceStr.bfc);
		}
		static private void ThrowCannotAddResourceProperties()
		{
			// Throws DTWMsgException with the name of the Resource Properties service, which
			// cannot be added.
			throw new DTWMsgException("You cannot add " + NewServiceStr.rsg);
		}
	}

}

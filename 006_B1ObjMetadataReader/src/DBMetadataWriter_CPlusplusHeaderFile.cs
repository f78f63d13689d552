/*
 * Writes one table's metadata as a C++ header. The header has an include guard and, for each
 * column, index, length and alias macros. These are followed by a last-field macro and then a
 * number and length macro for each key. Columns named in the function-style list also get a CONST_
 * index and a preprocessor switch between that constant and a GetTableFieldIndex call. Key lengths
 * add up the sizes of each segment's m_field, so DBMetadataReader must already have linked the
 * segments to their columns.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace B1_ObjMetadataReader
{
	/// <summary>
	/// Creates a c++ header file of a database metadata table
	/// </summary>
	public class DBMetadataWriter_CPlusplusHeaderFile
	{
		public void WriteToHeaderFile(DBM_MD_Table p_table, string p_strFileName, KeyValuePair<string, string>[] p_functionStyleFields)
		{
			FileInfo fileInfo = new FileInfo(p_strFileName);
			// Creates the output folder if it is missing.
			if (!Directory.Exists(fileInfo.Directory.FullName))
				Directory.CreateDirectory(fileInfo.Directory.FullName);

			// Opening the StreamWriter on a path creates the file or overwrites an existing one.
			StreamWriter streamWriterOut = new StreamWriter(p_strFileName);

			// The upper-cased, trimmed table name prefixes every macro, for example "abc " becomes
			// "ABC".
			string strTableName = p_table.table.Trim().ToUpper();

			//Beginning of the file
			streamWriterOut.WriteLine();
			streamWriterOut.WriteLine("#ifndef " + strTableName + "_H");
			streamWriterOut.WriteLine("\t#define " + strTableName + "_H");

			streamWriterOut.WriteLine();
			streamWriterOut.WriteLine();

			//Fields definitions
			int index = 0;
			// Stays null when the table has no columns. The last-field macros then end in "ABC_"
			// with no column name.
			string strLastColumnName = null;
			foreach (DBM_MD_Column col in p_table.m_columns)
			{
				//save it to write later
				strLastColumnName = col.name.Trim();
				// The column's zero-based position in m_columns becomes its index macro value.
				WriteFieldToHeaderFile(index, strTableName, col, streamWriterOut, p_functionStyleFields);
				index++;
			}
			streamWriterOut.WriteLine("//#define " + strTableName + "_LAST_FIELD\t\t" + strTableName + "_" + strLastColumnName);
			//LasTFieldIndex will use the columns definition to say what is the latest field index (from DMS SDK)
			string strLastField = string.Format("#define {0}_LAST_FIELD\t\t\tGetTableLastFieldIndex(_T(\"{1}\"), {1}_{2})", strTableName, strTableName, strLastColumnName);
			streamWriterOut.WriteLine(strLastField);

			streamWriterOut.WriteLine();
			streamWriterOut.WriteLine();

			//Key Definitions
			streamWriterOut.WriteLine("/* The file has the following keys */");
			index = 0;
			// Keys are written in list order. WriteKeyToHeaderFile turns the zero-based position
			// into a 1-based key number.
			foreach (DBM_MD_Key key in p_table.m_keys)
			{
				WriteKeyToHeaderFile(index, strTableName, key, streamWriterOut);
				index++;
			}
			streamWriterOut.WriteLine();

			//End of the file
			streamWriterOut.WriteLine("#endif //" + strTableName + "_h");
			streamWriterOut.Close();
		}

		private void WriteFieldToHeaderFile(int p_nIndex, string p_strTableName, DBM_MD_Column p_col, StreamWriter p_writer, KeyValuePair<string, string>[] p_functionStyleFields)
		{
			string strDefineName = p_strTableName + "_" + p_col.name.Trim();
			string strResult;
			string strIndentation = " \t\t\t\t\t\t\t";

			bool bFunctionStyle = false;
			foreach (KeyValuePair<string, string> tableFunctionStyleSet in p_functionStyleFields)
			{
				// The Key must equal the upper-cased, trimmed table name, and the Value must equal
				// the column name as stored, without trimming. Both comparisons are
				// case-sensitive.
				if (tableFunctionStyleSet.Key == p_strTableName && tableFunctionStyleSet.Value == p_col.name)
				{
					bFunctionStyle = true;
					break;
				}
			}

			if (bFunctionStyle == true)
			{
				// Layout: the define is padded to 42 characters, then the index follows, then
				// everything is padded to 52 before the description comment. An index of 3
				// therefore lands at column 43.
				strResult = (("//#define " + strDefineName).PadRight(42) + p_nIndex.ToString()).PadRight(52) + "/* " + p_col.description + " */" + strIndentation;
				p_writer.WriteLine(strResult);
				strResult = (("#define CONST_" + strDefineName).PadRight(42) + p_nIndex.ToString()).PadRight(52) + "/* " + p_col.description + " */" + strIndentation;
				p_writer.WriteLine(strResult);
			}
			else
			{
				strResult = (("#define " + strDefineName).PadRight(42) + p_nIndex.ToString()).PadRight(52) + "/* " + p_col.description + " */" + strIndentation;
				p_writer.WriteLine(strResult);
			}

			// The define is padded to 40 characters and the size is right-aligned in 8, so the
			// value ends at column 48.
			strResult = ("#define " + strDefineName + "_LEN").PadRight(40) + p_col.size.ToString().PadLeft(8) + strIndentation;
			p_writer.WriteLine(strResult);
			strResult = ("#define " + strDefineName + "_ALIAS").PadRight(42) + "_T(\"" + p_col.alias.Trim() + "\")";
			p_writer.WriteLine(strResult);

			//Function style fields use the constant define or the dynamic resolution of indexes
			if (bFunctionStyle == true)
			{
				// Defining USE_CONST_COL_INDEX keeps the fixed position. Otherwise, the index is
				// resolved by GetTableFieldIndex from the table name and the alias macro, with the
				// position passed as the last argument.
				p_writer.WriteLine("#ifdef USE_CONST_COL_INDEX");
					strResult = (("#define " + strDefineName).PadRight(42) + p_nIndex.ToString()).PadRight(52) + "/* " + p_col.description + " */" + strIndentation;
					p_writer.WriteLine(strResult);
				p_writer.WriteLine("#else");
				strResult = string.Format("#define {0}\t\tGetTableFieldIndex(_T(\"{1}\"), {2}_ALIAS, {3})", strDefineName, p_strTableName, strDefineName, p_nIndex.ToString());
				p_writer.WriteLine(strResult);
				p_writer.WriteLine("#endif //USE_DYNAMIC_COL_INDEX");
			}
			
			p_writer.WriteLine();
		}

		private void WriteKeyToHeaderFile(int p_nIndex, string p_strTableName, DBM_MD_Key p_key, StreamWriter p_writer)
		{
			// Key names are upper-cased as well. A key "pk" in table ABC gives ABC_KEYNUM_PK.
			string strDefineName = p_strTableName + "_KEYNUM_" + p_key.name.ToUpper();

			string strResult = ("#define\t" + strDefineName).PadRight(42) + (p_nIndex + 1).ToString();
			p_writer.WriteLine(strResult);

			strResult = ("#define\t" + strDefineName + "_LEN").PadRight(40);
			int nKeyLen = 0;
			
			foreach (DBM_MD_KeySegment segment in p_key.m_segmentList)
			{
				// Each segment's m_field must be set, which DBMetadataReader does when it links
				// segments to columns. A key with no segments gets length 0.
				nKeyLen = nKeyLen + (int)segment.m_field.size;
			}
			
			strResult = strResult + nKeyLen.ToString().PadLeft(8);
            
			p_writer.WriteLine(strResult);

			p_writer.WriteLine();
		}
	}
}

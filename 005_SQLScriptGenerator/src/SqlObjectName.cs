/*
 * Stores a SQL Server object name as an ordered array of parts plus a bag of extension values.
 * Names are built from parts, from a String[] cast, or from text split by SplitObjectNameToArray.
 * ToString turns them back into bracket-quoted dotted text. Equality and hashing use only the
 * parts, so names can serve as dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SQLScriptGenerator
{
	/// <summary>
	/// an extendable type for SQL object name
	/// </summary>
	public class SqlObjectName : IEquatable<SqlObjectName>
	{
		/// <summary>
		/// Parts from outermost to innermost, e.g. schema then name; null only when the explicit
		/// cast gets a null array.
		/// </summary>
		private String[] m_names;

		/// <summary>
		/// Extension values go with Clone but are ignored by Equals, GetHashCode and ToString.
		/// </summary>
		internal Dictionary<enum_SqlObjectNameExtention, Object> m_extensions = new
			Dictionary<enum_SqlObjectNameExtention, Object>();


		private SqlObjectName()
		{
		}


		/// <summary>
		/// An explicit null params array gives a one-part name; ("dbo", "Flag") gives two parts.
		/// </summary>
		internal SqlObjectName(String p_firstName, params String[] p_names)
		{

			int nLen = 1;
			if (p_names != null)
			{
				nLen = nLen + p_names.Length;
			}
			m_names = new String[nLen];
			m_names[0] = p_firstName;
			if (nLen > 1)
			{
				for (int i = 0; i < nLen - 1; i++)
				{
					m_names[i + 1] = p_names[i];
				}
			}
		}

		public string LastPartName
		{
			get { return m_names[m_names.Length - 1]; }
		}

		public int SubPartCount
		{
			get
			{
				if (m_names == null)
				{
					return 0;
				}
				return m_names.Length;
			}
		}

		/// <summary>
		/// The clone gets its own parts array and its own dictionary, but the extension values are
		/// the same object references.
		/// </summary>
		public SqlObjectName Clone()
		{
			SqlObjectName x = new SqlObjectName();
			x.m_names = new string[m_names.Length];
			for (int i = 0; i < x.m_names.Length; i++)
			{
				x.m_names[i] = m_names[i];
			}

			foreach (enum_SqlObjectNameExtention v in m_extensions.Keys)
			{
				x.m_extensions.Add(v, m_extensions[v]);
			}

			return x;
		}

		public String this[int p_nPart]
		{
			get
			{
				return m_names[p_nPart];
			}
		}

		/// <summary>
		/// A null array gives a name with no parts, whose SubPartCount is 0 and whose ToString is
		/// empty.
		/// </summary>
		public static explicit operator SqlObjectName(String[] p_name)
		{
			SqlObjectName retObjName = new SqlObjectName();

			if (p_name != null)
			{
				retObjName.m_names = new String[p_name.Length];
				for (int i = 0; i < p_name.Length; i++)
				{
					retObjName.m_names[i] = p_name[i];
				}
			}
			return retObjName;
		}

		
		public override String ToString()
		{
			if (m_names == null)
			{
				return "";
			}
			else
			{
				if (m_names.Length == 1)
				{
					return ToSqlStandardName(m_names[0]);	//single part name must be quoted
				}
				else
				{
					String strOutName = ToSqlStandardName(m_names[0]);
					for (int i = 1; i < m_names.Length; i++)
					{
						strOutName = strOutName
							+ "." +
							ToSqlStandardName(m_names[i]);
					}
					return strOutName;
				}
			}
		}

		/// <summary>
		/// Doubles closing brackets inside the quotes, so a]b becomes [a]]b]; an empty part stays
		/// empty.
		/// </summary>
		public static String ToSqlStandardName(String p_name)
		{
			if (p_name == "")
			{
				return "";
			}

			return "[" + p_name.Replace("]", "]]") + "]";

		}

		/// <summary>
		/// Undoes ToSqlStandardName by dropping the outer characters and collapsing ]] to ]; [a]]b]
		/// gives a]b.
		/// </summary>
		public static String FromSqlStandardName(String p_name)
		{
			String strRet = p_name.Substring(1, p_name.Length - 2);
			strRet = strRet.Replace("]]", "]");
			return strRet;
		}


		/// <summary>
		/// A small state machine parses the text; dots inside brackets are kept. Examples:
		/// [dbo].[a]]b] gives dbo and a]b, dbo.t gives dbo and t, and empty text gives no parts.
		/// </summary>
		public static String[] SplitObjectNameToArray(String p_strObjectName)
		{
			if (p_strObjectName == null)
			{
				throw new Exception("Invalid Object Name");
			}
			
			List<String> lis = new List<String>();
			enumStatus curStatus = enumStatus.First;
			StringBuilder sb = new StringBuilder();

			Boolean bIsSquareQuote = false;
			for (int i = 0; i < p_strObjectName.Length; i++)
			{
				char c = p_strObjectName[i];
				switch (curStatus)
				{
					case enumStatus.First:
						// A leading dot records an empty part and stays in First, so ..t gives "",
						// "" and t.
						if (c == '.')
						{
							lis.Add("");  //empty name
							break;
						}
						else if (c == '[')
						{
							bIsSquareQuote = true;
						}
						else
						{
							bIsSquareQuote = false;
							sb.Append(c);
						}
						curStatus = enumStatus.Inside;
						break;
					case enumStatus.Inside:
						if (c != ']' && c != '.')
						{
							sb.Append(c);
						}
						else if (c == '.')
						{
							if (bIsSquareQuote)
							{
								sb.Append(c);
							}
							else
							{
								lis.Add(sb.ToString());
								sb = new StringBuilder();
								curStatus = enumStatus.First;
							}
						}
						else if (c == ']')
						{
							if (bIsSquareQuote)
							{
								curStatus = enumStatus.Escaping;
							}
							else
							{
								throw new Exception("Unexpected ] found at position " + i + " from '" + p_strObjectName + "'");
							}
						}
						else
						{
							throw new Exception("Unknown");
						}
						break;
					case enumStatus.Escaping:
						{
							if (c == ']')
							{
								sb.Append(c);
								curStatus = enumStatus.Inside;
								break;
							}
							else
							{
								// A character other than a second ] means the part was closed, and
								// that character is then handled by OutSide, which accepts only a
								// dot.
								lis.Add(sb.ToString());
								sb = new StringBuilder();
								curStatus = enumStatus.OutSide;
								goto case enumStatus.OutSide;
							}
						}
					case enumStatus.OutSide:
						if (c == '.')
						{
							curStatus = enumStatus.First;
						}
						else
						{
							throw new Exception("Expecting . at position " + i + " from '" + p_strObjectName + "'");
						}
						break;

					default:
						break;
				}
				
				
				
			}
			// A trailing dot leaves First and adds nothing, so dbo. gives only dbo.
			if (curStatus == enumStatus.Escaping || curStatus == enumStatus.Inside)
			{
				lis.Add(sb.ToString());
			}

			if (lis.Count > 4)
			{
				throw new Exception("Found " + lis.Count + " parts in the object name");
			}

			return lis.ToArray();
		}

		private enum enumStatus
		{
			First, Inside, Escaping, OutSide
		}

		#region IEquatable<SqlObjectName> Members

		/// <summary>
		/// Compares the parts with ordinal, case-sensitive equality; a Dictionary with the default
		/// comparer reaches this through IEquatable.
		/// </summary>
		public bool Equals(SqlObjectName p_other)
		{
			if (this.m_names.Length != p_other.m_names.Length)
			{
				return false;
			}

			for (int i = 0; i < this.m_names.Length; i++)
			{
				if (this.m_names[i] != p_other.m_names[i])
				{
					return false;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Hashing only the first part agrees with Equals, because equal names share their first
		/// part.
		/// </summary>
		public override int GetHashCode()
		{
			return m_names[0].GetHashCode();
		}
	}
}

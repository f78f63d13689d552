/*
 * Extends the field collection base with table-level parts: schema, primary key, unique keys,
 * check constraints, foreign keys, default collation and a user-defined-table-type flag. Defaults
 * and HasIdentityField are computed on each read by scanning the inherited m_fields values and
 * checking each field's DefaultInfo or IdentityInfo.
 */
using System.Collections.Generic;

namespace SQLScriptGenerator
{
	public class SqlObject_Table : SqlObject_VectorCollection, ISqlObject
	{
		//union or primary foreign key.
		//primary key should also be one of the unique key.
		private List<DB_Key_and_Index> m_uniques = new List<DB_Key_and_Index>();
		/// <summary>
		/// Held apart from m_uniques; nothing here adds it to that list or checks that it is there.
		/// </summary>
		private DB_Key_and_Index m_primaryKey;
		private List<SqlObject_Check> m_checks = new List<SqlObject_Check>();
		private SqlObject_Schema m_schema;
		private string m_strDefaultCollation;
		//description is in extended property.
		private bool m_bIsUserDefinedTableType;

		private List<SqlObject_ForeignKey> m_foreignKeys = new List<SqlObject_ForeignKey>();

		/// <summary>
		/// Internal, so instances can only be created within this assembly.
		/// </summary>
		internal SqlObject_Table()
			: base()
		{
		}
		public SqlObject_Schema Schema
		{
			get { return m_schema; }
			set { m_schema = value; }
		}
		#region unique related field
		/// <summary>
		/// the columns that are involved in the primary index.
		/// </summary>
		public DB_Key_and_Index PrimaryKey
		{
			get { return m_primaryKey; }
			set { m_primaryKey = value; }
		}
		public List<SqlObject_Default> Defaults
		{
			get
			{
				// Builds a new list on each read, in the order m_fields.Values yields fields;
				// adding to the returned list does not attach a default to any field.
				List<SqlObject_Default> listDefaults = new List<SqlObject_Default>();
				foreach(DB_Field fld in m_fields.Values)
                {
					if (fld.DefaultInfo != null)
					{
						listDefaults.Add(fld.DefaultInfo);
					}
                }
				return listDefaults;
			}
			
		}
		#endregion
		#region check constraint
		/// <summary>
		/// boolean expression that should be evaluated as true.
		/// </summary>
		public List<SqlObject_Check> Checks
		{
			get { return m_checks; }
			set { m_checks = value; }
		}
		#endregion
		public List<DB_Key_and_Index> Uniques
		{
			get { return m_uniques; }
			set { m_uniques = value; }
		}
		public List<SqlObject_ForeignKey> ForeignKeys
		{
			get
			{
				return m_foreignKeys;
			}
			set
			{
				m_foreignKeys = value;
			}
		}
		public bool HasIdentityField
		{
			get
			{
				// Stays false for a table with no fields; the loop stops at the first field whose
				// IdentityInfo is non-null.
				bool bHasIdentity = false;
				foreach (DB_Field fld in m_fields.Values)
				{
					if (fld.IdentityInfo != null)
					{
						bHasIdentity = true;
						break;
					}
				}
				return bHasIdentity;
			}
		}
		public string DefaultCollation
		{
			get { return m_strDefaultCollation; }
			set { m_strDefaultCollation = value; }
		}
		public bool IsUserDefinedTableType
		{
			get
			{
				return m_bIsUserDefinedTableType;
			}
			set
			{
				m_bIsUserDefinedTableType = value;
			}
		}
	}
}

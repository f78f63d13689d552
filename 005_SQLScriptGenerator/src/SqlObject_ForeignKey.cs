/*
 * Holds one foreign key: name, owning table, referential actions, trust, replication and disabled
 * flags, and the column mapping. Each mapping entry pairs a DB_Field of the owning table with a
 * DB_ReferencedColumn that names the target column by strings, and entry order gives the pairing
 * order. Delete and update actions are stored as ints and turned into clause text by
 * ReferenceActionDescription.
 */
using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
	public class SqlObject_ForeignKey : ISqlObject
	{
		private SqlObject_Table m_table;

		private SqlObjectName m_strName;

		/// <summary>
		/// Raw action code; ReferenceActionDescription accepts only the values 0 to 3.
		/// </summary>
		private int m_nDeleteReferentialAction;
		private int m_nUpdateReferentialAction;
		private bool m_bIsNotTrusted;
		private bool m_bIsNotForReplication;

		private bool m_bIsDisabled;

		/// <summary>
		/// there should only be 1 referenced table.
		/// </summary>
		private List<KeyValuePair<DB_Field, DB_ReferencedColumn>> m_parentCol_refCol_list
			= new List<KeyValuePair<DB_Field, DB_ReferencedColumn>>();

		private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

		private int m_nObjectID;
		private string m_strTypeID;
		public SqlObject_Table Table
		{
			get
			{
				return m_table;
			}
			set
			{
				m_table = value;
			}
		}
		public SqlObjectName Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}
		public int DeleteReferentialAction
		{
			get
			{
				return m_nDeleteReferentialAction;
			}
			set
			{
				m_nDeleteReferentialAction = value;
			}
		}
		public int UpdateReferentialAction
		{
			get
			{
				return m_nUpdateReferentialAction;
			}
			set
			{
				m_nUpdateReferentialAction = value;
			}
		}
		public bool IsNotTrusted
		{
			get
			{
				return m_bIsNotTrusted;
			}
			set
			{
				m_bIsNotTrusted = value;
			}
		}
		public bool IsNotForReplication
		{
			get { return m_bIsNotForReplication; }
			set { m_bIsNotForReplication = value; }
		}
		public bool IsDisabled
		{
			get { return m_bIsDisabled; }
			set { m_bIsDisabled = value; }
		}
		public List<KeyValuePair<DB_Field, DB_ReferencedColumn>> ParentCol_refCol_list
		{
			get { return m_parentCol_refCol_list; }
			set { m_parentCol_refCol_list = value; }
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return m_extendedProperties; }
			set { m_extendedProperties = value; }
		}
		//extended_properties class=1(table,view) & major_id=object_id.
		
		public int Object_ID
		{
			get
			{
				return m_nObjectID;
			}
			set
			{
				m_nObjectID = value;
			}
		}
		public string TypeID
		{
			get
			{
				return m_strTypeID;
			}
			set
			{
				m_strTypeID = value;
			}
		}

		/// <summary>
		/// Maps an action code to its clause text: 0 gives "NO ACTION", 1 "CASCADE", 2 "Set null"
		/// and 3 "Set default", returned with that casing as written; any other value, such as 4 or
		/// -1, throws NotImplementedException.
		/// </summary>
		public static string ReferenceActionDescription(int p_action)
		{
			if (p_action == 0) return "NO ACTION";
			if (p_action == 1) return "CASCADE";
			if (p_action == 2) return "Set null";
			if (p_action == 3) return "Set default";
			throw new NotImplementedException();
		}
	}
}

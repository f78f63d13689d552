/*
 * Holds one check constraint: its name, owning table, expression text, the disabled,
 * not-for-replication and not-trusted flags, an optional related column and extended properties.
 * All members are unchecked get/set pairs, and the definition is kept verbatim as text without
 * being parsed.
 */
namespace SQLScriptGenerator
{
	public class SqlObject_Check : ISqlObject
	{
		private SqlObjectName m_strName;
		/// <summary>
		/// Typed directly as SqlObject_Table, unlike DB_Field.Table, so no cast is needed to reach
		/// the owner.
		/// </summary>
		private SqlObject_Table m_table;

		private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

		private string m_strDefinition;

		private bool m_bIsDiabled;
		private bool m_bIsNotForReplication;
		private bool m_bIsNotTrusted;

		/// <summary>
		/// Set separately from Table and may stay null; nothing here keeps the two consistent.
		/// </summary>
		private DB_Field m_relatedColumn;
		private int m_nObjectID;

		public SqlObject_Table Table
		{
			get { return m_table; }
			set { m_table = value; }
		}
		//(CHARLENGTH([upc]=(12) OR CHARLENGTH([upc]=(13) OR CHARLENGTH([upc]=(8))
		public string Definition
		{
			get { return m_strDefinition; }
			set { m_strDefinition = value; }
		}
		public bool IsDisabled
		{
			get { return m_bIsDiabled; }
			set { m_bIsDiabled = value; }
		}
		public bool IsNotForReplication
		{
			get { return m_bIsNotForReplication; }
			set { m_bIsNotForReplication = value; }
		}
		public bool IsNotTrusted
		{
			get { return m_bIsNotTrusted; }
			set { m_bIsNotTrusted = value; }
		}
		public DB_Field RelatedColumn
		{
			get { return m_relatedColumn; }
			set { m_relatedColumn = value; }
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return m_extendedProperties; }
			set { m_extendedProperties = value; }
		}
		//extended_properties class=1(table,view) & major_id=object_id.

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
		/// <summary>
		/// Declared beside its property and kept as a string with no interpretation here.
		/// </summary>
		private string m_strTypeID;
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
	}
}

/*
 * Holds one default constraint: its name, value text, the column it belongs to and extended
 * properties. The table is not stored but derived from that column.
 */
namespace SQLScriptGenerator
{
	public class SqlObject_Default : ISqlObject
	{
		private string m_strTypeID;
		private SqlObjectName m_strName;
		private string m_strDefaultValue;
		private DB_Field m_relatedColumn;
		private int m_nObjectID;

		public SqlObjectName Name
		{
			get { return m_strName; }
			set {m_strName = value;}
		}
		public string DefaultValue
		{
			get { return m_strDefaultValue; }
			set {m_strDefaultValue = value;}
		}
		public DB_Field RelatedColumn
		{
			get { return m_relatedColumn; }
			set {m_relatedColumn = value;}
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
		public SqlObject_Table Table
		{
			get
			{
				// Derived through RelatedColumn, so it throws NullReferenceException when
				// RelatedColumn is null and InvalidCastException when the field's Table is some
				// other collection type.
				return (SqlObject_Table)m_relatedColumn.Table;
			}
		}

		private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

	}
}

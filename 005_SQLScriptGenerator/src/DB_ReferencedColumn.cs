/*
 * Names the column a foreign key points to by schema, table and field name strings, together with
 * the referencing column's name, instead of holding object references.
 */
namespace SQLScriptGenerator
{
	public class DB_ReferencedColumn
	{
		private string m_strSchemaName;
		private string m_strTableName;
		private string m_strFieldName;

		private string m_strParentFieldName;
		public string SchemaName
		{
			get { return m_strSchemaName; }
			set { m_strSchemaName = value; }
		}
		public string TableName
		{
			get { return m_strTableName; }
			set { m_strTableName = value; }
		}
		public string FieldName
		{
			get { return m_strFieldName; }
			set { m_strFieldName = value; }
		}
		public string ParentFieldName
		{
			get { return m_strParentFieldName; }
			set { m_strParentFieldName = value; }
		}
	}
}

/*
 * Lists, loads and scripts database schemas over the ODBC connection. Listing returns one-part
 * names for the schemas in sys.schemas, except those that SqlObject_Schema.IsSystemSchema flags.
 * GetObjectDefinition builds a SqlObject_Schema from the first name part and attaches its extended
 * properties. GenerateScript emits CREATE SCHEMA plus property statements, DROP SCHEMA optionally
 * guarded by IF EXISTS, or an existence query.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SQLScriptGenerator
{
    public class SqlScriptGenerator_Schema : SqlScriptGeneratorBase
    {

        public SqlScriptGenerator_Schema()
            : base(enum_SqlObjectType.Schema)
        {

        }

        public override List<SqlObjectName> ListAllObjectNames()
        {

            string sql = @"SELECT name
					                            FROM sys.schemas";

            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            command.CommandText = sql;
            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            List<SqlObjectName> names = new List<SqlObjectName>();
            while (dataReader.Read())
            {
                string schemaName = dataReader.GetString(0);
                // Schemas flagged as system are left out here, so they are not offered for
                // scripting.
                if (!SqlObject_Schema.IsSystemSchema(schemaName))
                {
                    SqlObjectName objName = new SqlObjectName(schemaName);
                    names.Add(objName);
                }
            }

            dataReader.Close();
            return names;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            // No query confirms that the schema exists; the object is built from the name's first
            // part, and only its extended properties are read.
            SqlObject_Schema sqlSchema = new SqlObject_Schema(p_name[0]);

            readExtendeProperties(p_name, sqlSchema);

            return sqlSchema;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            SqlObject_Schema sqlSchema = (SqlObject_Schema)p_sqlObject;

            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                       // Create always yields the CREATE SCHEMA entry; property statements are
                       // added as a second entry only when they are not blank.
                       SqlScriptBlock script= new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Create(sqlSchema));

                        string strCreateExtendedProperties = generateScript_Create_ExtendedProperties(sqlSchema);
                        if (strCreateExtendedProperties != null && strCreateExtendedProperties.Trim() != "")
                        {
                            script.Add(p_sqlObject, p_type, strCreateExtendedProperties);
                        }
                        return script;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock script = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Drop(sqlSchema));
                        return script;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock script = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_IsExist(sqlSchema));
                        return script;
                    }
                default:
                    break;
            }

            return null;
        }
      
        #region private functions
        private void readExtendeProperties(SqlObjectName p_name, SqlObject_Schema p_obj)
        {

            // Class 3 rows are schema-level properties; they are joined to sys.schemas by major_id
            // = schema_id and filtered to this one schema name.
            string sql = @"
                                                    select ss.name [SchemaName], sep.name [PropertyName],cast (sep.value as nvarchar(4000)) [PropertyValue] 
                                                    from sys.extended_properties sep 
	                                                    inner join sys.schemas ss on sep.major_id = ss.schema_id
                                                    where sep.class =3 
                                                            and ss.name=?
                                                    order by ss.name, sep.name
                                                    ";

            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@P1", p_name[0]);

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            while (dataReader.Read())
            {
                ExtendedProperty exp = new ExtendedProperty();
                // Every row gets the same schema level, taken from the requested name rather than
                // from the returned column.
                exp.Level = ExtendedPropertyLevel.Schema(p_name[0]);
                exp.Name = dataReader.GetString(1);
                // A null value is kept as null, because GetString would throw on it.
                if (dataReader.IsDBNull(2))
                    exp.Value = null;
                else
                    exp.Value = dataReader.GetString(2);

                p_obj.ExtendedProperties.Add(exp);
            }

            dataReader.Close();
        }

        private  string generateScript_Create_ExtendedProperties(SqlObject_Schema p_obj)
        {
            StringBuilder expScript = new StringBuilder();

            foreach (ExtendedProperty exp in p_obj.ExtendedProperties)
            {
                expScript.AppendLine(exp.GenerateCreateScript());
            }

            return expScript.ToString();

        }

        #region generateScript

        private string generateScript_Create(SqlObject_Schema p_schema)
        {
            string script = "";
            script = string.Format("CREATE SCHEMA {0};\r\n\r\n",
                p_schema.Name.ToString()
            );

            return script;
        }

        private string generateScript_IsExist(SqlObject_Schema p_schema)
        {
            string script = "";

            // The name is matched as a literal, so it passes through Helper.EscapeQuote before
            // being placed between single quotes.
            script = string.Format(
                "select name from sys.schemas where name = '{0}'",
                Helper.EscapeQuote(p_schema.Name[0])
            );

            return script;
        }

        private string generateScript_Drop(SqlObject_Schema p_schema)
        {
            string script = "";

            //type
            script = string.Format(
                        "DROP SCHEMA {0};\r\n\r\n",
                        p_schema.Name.ToString()
                );

            // With DROP_UseIFExistCheck set, the result takes the form IF EXISTS(select name from
            // sys.schemas where name = '...'), then a new line and a tab, then the DROP SCHEMA
            // statement.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                script = string.Format("IF EXISTS({0})\r\n\t{1}", generateScript_IsExist(p_schema), script);
            }

            return script;
        }
        #endregion
        #endregion

    }
}

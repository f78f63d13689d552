/*
 * Lists, loads and scripts XML schema collections over the ODBC connection. Listing returns
 * two-part schema and collection names and skips any collection named sys. GetObjectDefinition
 * fetches the collection's XML text through xml_schema_namespace along with its xml_collection_id,
 * then reads class 10 extended properties keyed by that id, so the id must be set first.
 * GenerateScript emits CREATE XML SCHEMA COLLECTION with the stored text plus property statements,
 * a DROP optionally guarded by IF EXISTS, or an existence query.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SQLScriptGenerator
{
    public class SqlScriptGenerator_Xml : SqlScriptGeneratorBase
    {

        public SqlScriptGenerator_Xml()
            : base(enum_SqlObjectType.XmlCollection)
        {

        }


      
        public override List<SqlObjectName> ListAllObjectNames()
        {

            // Any collection named sys is excluded, whatever schema it is in.
            string sql = @"SELECT S.name, C.name 
                                                FROM sys.xml_schema_collections C 
                                                inner JOIN sys.schemas S
                                                ON C.schema_id = S.schema_id
                                                WHERE C.name <> 'sys'
                                                ";

            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            command.CommandText = sql;
            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            List<SqlObjectName> names = new List<SqlObjectName>();
            while (dataReader.Read())
            {
                string schemaName = dataReader.GetString(0);
                string xmlCollectionName = dataReader.GetString(1);
                SqlObjectName objName = new SqlObjectName(schemaName, xmlCollectionName);
                names.Add(objName);
            }

            dataReader.Close();
            return names;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            SqlObject_Xml xmlSchemaCollection = new SqlObject_Xml();
            xmlSchemaCollection.Name = p_name;

            // The XML text comes from xml_schema_namespace, cast to nvarchar(max) so it can be
            // read as a string; the derived table also returns the two names, so the join yields a
            // row only when a collection with that schema and name exists.
            string sqlObject = @"
                                                select s.name, c.name, c.xml_collection_id 'Object_ID', xmlcoll.xml 
                                                from 
                                                sys.xml_schema_collections c 
                                                inner JOIN sys.schemas s   ON c.schema_id = s.schema_id
                                                inner join
                                                (
                                                select cast(xml_schema_namespace(N'{0}', N'{1}') as nvarchar(max)) [xml],
	                                                '{0}' 'SchemaName', '{1}' 'Collection'
                                                ) xmlcoll on s.name = xmlcoll.SchemaName and c.name = xmlcoll.Collection
                                                ";
            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            // Names are formatted into the text rather than bound as parameters; each passes
            // through Helper.EscapeQuote because it lands inside quoted literals, and both {0} and
            // {1} appear twice in the template.
            command.CommandText = string.Format(
                sqlObject,
                Helper.EscapeQuote(p_name[0]),
                Helper.EscapeQuote(p_name[1])
            );

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            // No row means there is no such collection, and null is returned.
            if (!dataReader.Read())
            {
                dataReader.Close();

                return null;
            }

            // Column 3 is the XML text and column 2 is the collection id, which becomes Object_ID.
            xmlSchemaCollection.Content = dataReader.GetString(3);
            xmlSchemaCollection.Object_ID = Convert.ToInt32(dataReader.GetValue(2)) ;
            dataReader.Close();

            // This call must follow the Object_ID assignment, because the property query filters
            // on that id.
            readExtendedProeperties(xmlSchemaCollection);

            return xmlSchemaCollection;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            SqlObject_Xml xmlSchema = (SqlObject_Xml)p_sqlObject;
       
            // Create yields the CREATE entry plus a non-blank property entry; Drop and IsExist
            // yield one entry each; any other script type returns null.
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock script= new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Create(xmlSchema));

                        string strCreateExtendedProperties = generateScript_Create_ExtendedProperties(xmlSchema);
                        if (strCreateExtendedProperties != null && strCreateExtendedProperties.Trim() != "")
                        {
                            script.Add(p_sqlObject, p_type, strCreateExtendedProperties);
                        }
                        return script;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock script = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Drop(xmlSchema));
                        return script;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock script = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_IsExist(xmlSchema));
                        return script;
                    }
                default:
                    break;
            }

            return null;
        }



        public string TypeID
        {
            get { return ""; }
        }

      
        
        #region private functionss

        private  void readExtendedProeperties(SqlObject_Xml p_object)
        {

            // Filters on class, major_id and minor_id, so with the bound values only properties on
            // the collection itself are read; the left joins add columns that the loop does not
            // use.
            string sql = @"
                                                select ss.name[objectschemaname]
                                                , so.name [objectname]
                                                , so.type [objecttype]
                                                , so.type_desc [objectypedesc]
                                                , sep.class
                                                , sep.class_desc
                                                , sep.major_id
                                                , sep.minor_id
                                                , sep.name [PropertyName]
                                                , cast (sep.value as nvarchar(4000)) [PropertyValue]  
                                                from sys.extended_properties sep 
	                                                left join sys.objects so on sep.major_id = so.object_id
	                                                left join sys.schemas ss on so.schema_id = ss.schema_id
                                                where  sep.class in (1, 2, 3, 6, 7, 10)
	                                                and sep.class =?
	                                                and sep.major_id=?
	                                                and sep.minor_id=?
                                                order by so.type, so.name, sep.class, sep.major_id, sep.minor_id, sep.name
                                                ";

            System.Data.Odbc.OdbcCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@P1", 10); //only for class 10 == XML SCHEMA COLLECTION
            command.Parameters.AddWithValue("@P2", p_object.Object_ID);
            // minor_id 0 selects properties on the collection as a whole.
            command.Parameters.AddWithValue("@P3", 0);

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            // Maps each result column name to its ordinal for lookup by name; the lookup is case
            // sensitive.
            Dictionary<string, int> columnIndex = new Dictionary<string, int>();
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                columnIndex.Add(dataReader.GetName(i), i);
            }

            while (dataReader.Read())
            {
                ExtendedProperty exp = new ExtendedProperty();
                // The level is built from the collection's own two-part name, not from the joined
                // columns.
                exp.Level = ExtendedPropertyLevel.XmlSchemaCollection(p_object.Name[0], p_object.Name[1]);
                exp.Name = dataReader.GetString(columnIndex["PropertyName"]);
                // A null value is kept as null, because GetString would throw on it.
                if (dataReader.IsDBNull(columnIndex["PropertyValue"]))
                    exp.Value = null;
                else
                    exp.Value = dataReader.GetString(columnIndex["PropertyValue"]);

                p_object.ExtendedProperties.Add(exp);
            }

            dataReader.Close();
        }

        #region generateScript

        private string generateScript_Create(SqlObject_Xml p_xmlSchema)
        {
            string script = "";
            // The stored XML text becomes one N'...' literal, so its quotes pass through
            // Helper.EscapeQuote first.
            script = string.Format(
                        "CREATE XML SCHEMA COLLECTION {0} AS N'{1}';\r\n\r\n",
                        p_xmlSchema.Name.ToString(),
                        Helper.EscapeQuote(p_xmlSchema.Content)
                );

            return script;
        }

        private string generateScript_IsExist(SqlObject_Xml p_xmlSchema)
        {
            string script = "";

            // Matches both the schema name and the collection name, each escaped and placed in an
            // N'...' literal.
            script = string.Format(@"SELECT * 
			FROM sys.xml_schema_collections c, sys.schemas s
			WHERE c.schema_id = s.schema_id AND s.name = N'{0}' AND c.name = N'{1}'",
                Helper.EscapeQuote(p_xmlSchema.Name[0]),
                Helper.EscapeQuote(p_xmlSchema.Name[1])
            );

            return script;
        }

        private string generateScript_Drop(SqlObject_Xml p_xmlSchema)
        {
            string script = "";

            //type
            script = string.Format(
                        "DROP XML SCHEMA COLLECTION  {0};\r\n\r\n\r\n",
                        p_xmlSchema.Name.ToString()
                );

            // With DROP_UseIFExistCheck set, the drop is wrapped in IF EXISTS around the existence
            // query, followed by a new line and a tab before the DROP statement.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                script = string.Format("IF EXISTS({0})\r\n\t{1}", generateScript_IsExist(p_xmlSchema), script);
            }

            return script;
        }

        private  string generateScript_Create_ExtendedProperties(SqlObject_Xml p_obj)
        {
            StringBuilder expScript = new StringBuilder();

            // Each property adds one line holding its create script; an empty collection returns
            // an empty string, which GenerateScript skips.
            foreach (ExtendedProperty exp in p_obj.ExtendedProperties)
            {
                expScript.AppendLine(exp.GenerateCreateScript());
            }

            return expScript.ToString();

        }
        #endregion

        #endregion

    }
}

/*
 * Turns SQL Server synonyms into T-SQL scripts. It lists the user synonyms from sys.synonyms
 * joined to sys.schemas, loads one synonym's base object name and extended properties, and emits a
 * CREATE, DROP or existence-check script for it. ListAllObjectNames stores on each name whether
 * its target is external, so IsPackagableObject can answer from that flag instead of querying
 * again. Every query runs on the shared m_conn and closes its reader before the next query starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    public class SqlScriptGenerator_Synonym : SqlScriptGeneratorBase
    {
        public SqlScriptGenerator_Synonym()
            : base(enum_SqlObjectType.Synonym)
        { }

        /// <summary>
        /// A synonym is packagable only when its target is not external; the flag cached by
        /// ListAllObjectNames saves one database round trip per name, and only names without it
        /// fall back to loading the definition.
        /// </summary>
        public override bool IsPackagableObject(SqlObjectName p_objName)
        {
            if (p_objName.m_extensions.ContainsKey(enum_SqlObjectNameExtention.Synonym_IsReferencedExternalObject)) return !(bool)p_objName.m_extensions[enum_SqlObjectNameExtention.Synonym_IsReferencedExternalObject];

            return !(GetObjectDefinition(p_objName) as SqlObject_Synonym).IsReferencedExternalObject;
        }

        public override List<SqlObjectName> ListAllObjectNames()
        {
            string sqlCommand_ListObjectNames =
                     @"
                                                   select ss.name as [SchemaName]
                                                  , ssyn.name as [SynonymName]
                                                  , ssyn.object_id as [ObjectId]
                                                  , base_object_name as [Definition]
                                            from 
                                                sys.synonyms ssyn inner join
                                                sys.schemas ss on ss.schema_id = ssyn.schema_id
                                            where ssyn.is_ms_shipped=0";
            // The query skips rows with is_ms_shipped set, so only user-created synonyms are
            // listed.
            OdbcCommand dbCmd = m_conn.CreateCommand();
            dbCmd.CommandText = sqlCommand_ListObjectNames;
            OdbcDataReader sqlDataRdr = dbCmd.ExecuteReader();
            List<SqlObjectName> retList = new List<SqlObjectName>();
            while (sqlDataRdr.Read())
            {
                string schemaName = sqlDataRdr.GetString(0);
                string synoName = sqlDataRdr.GetString(1);
                // The name carries the schema plus a one-element part array; GetObjectDefinition
                // later binds p_name[0] and p_name[1] as the schema and synonym names.
                SqlObjectName objName = new SqlObjectName(schemaName, new string[] { synoName });

                string definition = sqlDataRdr.GetString(3);

                // Column 3 is base_object_name; it is split into its parts to decide whether it
                // points outside the database, and the result is stored on the name under the
                // synonym extension key.
                bool isExtObj = SqlObject_Synonym.isReferencedExternalObject(SqlObjectName.SplitObjectNameToArray(definition));
                objName.m_extensions.Add(enum_SqlObjectNameExtention.Synonym_IsReferencedExternalObject, isExtObj);

                retList.Add(objName);
            }
            sqlDataRdr.Close();

            return retList;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            SqlObject_Synonym retObj = null;

            string sqlCommand_ListObjectNames =
                     @"
                                                   select ss.name as [SchemaName]
                                                  , ssyn.name as [SynonymName]
                                                  , ssyn.object_id as [ObjectId]
                                                  , base_object_name as [Definition]
                                                  , type as [ObjectType]
                                            from 
                                                sys.synonyms ssyn inner join
                                                sys.schemas ss on ss.schema_id = ssyn.schema_id
                                            where ssyn.is_ms_shipped=0
                                                and ss.name = ? and ssyn.name = ?
                                                ";
            OdbcCommand dbCmd = m_conn.CreateCommand();
            dbCmd.CommandText = sqlCommand_ListObjectNames;
            // ODBC binds ? markers by position, so the parameter names are not matched; the schema
            // must be added before the synonym name.
            dbCmd.Parameters.AddWithValue("@P1", p_name[0]);
            dbCmd.Parameters.AddWithValue("@P2", p_name[1]);
            OdbcDataReader sqlDataRdr = dbCmd.ExecuteReader();
            // Only the first matching row is read; if no synonym matches, retObj stays null and is
            // returned as null.
            if (sqlDataRdr.Read())
            {
                retObj = new SqlObject_Synonym();
                retObj.Name = p_name;
                retObj.Object_ID = Convert.ToInt32(sqlDataRdr.GetValue(2));
                retObj.Definition = sqlDataRdr.GetString(3);
                // The type column has a fixed width, so Trim removes any trailing padding before
                // the value is stored.
                retObj.TypeID = sqlDataRdr.GetString(4).Trim();
                // The split parts are kept so that genereateScrpt_Create can rebuild the target
                // name without parsing Definition again.
                retObj.m_subParts = SqlObjectName.SplitObjectNameToArray(retObj.Definition);
            }
            sqlDataRdr.Close();
            // Extended properties are read after the reader has filled Object_ID, because
            // their query filters on it, and after it is closed.
            if (retObj != null) readExtendeProperties(p_name, retObj);

            return retObj;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            SqlObject_Synonym obj = (SqlObject_Synonym)p_sqlObject;
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        // Add returns the block, so the CREATE statement becomes its first entry
                        // and any extended-property script follows as a second entry.
                        SqlScriptBlock scriptBlock = new SqlScriptBlock().Add(p_sqlObject, p_type, genereateScrpt_Create(obj));
                        string extPropertiesScript = generateScript_Create_ExtendedProperties(obj);

                        // With no extended properties the builder yields an empty string, and no
                        // second entry is added.
                        if (extPropertiesScript != null && extPropertiesScript.Trim() != "")
                        {
                            scriptBlock.Add(p_sqlObject, p_type, extPropertiesScript);
                        }
                        return scriptBlock;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Drop(obj));
                        return scriptBlock;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_IsExist(obj));
                        return scriptBlock;
                    }
                default:
                    // Script types other than Create, Drop and IsExist produce null, which callers
                    // must handle.
                    return null;
            }
        }

        /// <summary>
        /// Adds one ExtendedProperty to p_obj for each row whose major_id equals the synonym's
        /// object id. Every row is filed at synonym level under the caller's schema and name,
        /// whatever its class or minor_id. Column 8 holds the property name. Column 9 holds the
        /// value cast to nvarchar(4000), and a database NULL is kept as a null Value.
        /// </summary>
        private void readExtendeProperties(SqlObjectName p_name, SqlObject_Synonym p_obj)
        {
            string sqlCommand_GetExtendedProperties =
                                             @"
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
	                                                and sep.major_id=?
                                                order by so.type, so.name, sep.class, sep.major_id, sep.minor_id, sep.name
                                                ";
            OdbcCommand dbCmd = m_conn.CreateCommand();
            dbCmd.CommandText = sqlCommand_GetExtendedProperties;
            // p_obj.Object_ID must already be filled from the definition query, or no rows will
            // match.
            dbCmd.Parameters.AddWithValue("@P1", p_obj.Object_ID);
            OdbcDataReader sqlDataRdr = dbCmd.ExecuteReader();

            while (sqlDataRdr.Read())
            {
                ExtendedProperty ep = new ExtendedProperty();
                ep.Level = ExtendedPropertyLevel.Synonym(p_name[0], p_name[1]);
                ep.Name = sqlDataRdr.GetString(8);
                if (!sqlDataRdr.IsDBNull(9)) ep.Value = sqlDataRdr.GetString(9);
                else ep.Value = null;
                p_obj.ExtendedProperties.Add(ep);
            }
            sqlDataRdr.Close();
        }

        private string genereateScrpt_Create(SqlObject_Synonym p_synonym)
        {
            string synonymObjName = null;
            // For a three-part split such as {a, b, c}, the target becomes b.c with each part
            // passed through ToSqlStandardName, and the first part is dropped. If the middle part
            // is empty, the target is just c. Any other part count uses Definition exactly as
            // stored.
            if (p_synonym.m_subParts.Length == 3)
            {
                if (p_synonym.m_subParts[1] != "") synonymObjName = SqlObjectName.ToSqlStandardName(p_synonym.m_subParts[1]) + "." + SqlObjectName.ToSqlStandardName(p_synonym.m_subParts[2]);
                else synonymObjName = SqlObjectName.ToSqlStandardName(p_synonym.m_subParts[2]);
            }
            else synonymObjName = p_synonym.Definition;
            string sqlTemplate = string.Format("CREATE SYNONYM {0} FOR {1}", p_synonym.Name.ToString(), synonymObjName);

            return sqlTemplate;
        }

        private string generateScript_IsExist(SqlObject_Synonym p_synonym)
        {
            // SN is the sys.objects type code for synonyms.
            string objectType = "N'SN'";

            string sqlTemplate = "";
            // The name sits inside an N'...' literal, so its quotes are escaped first; the script
            // returns rows only when a synonym with that name exists.
            sqlTemplate = string.Format(@"SELECT * 
	FROM sys.objects
	WHERE object_id = OBJECT_ID(N'{0}') AND type in ({1})", Helper.EscapeQuote(p_synonym.Name.ToString()), objectType);
            return sqlTemplate;
        }

        private string generateScript_Create_ExtendedProperties(SqlObject_Synonym p_obj)
        {
            StringBuilder sql = new StringBuilder();
            foreach (ExtendedProperty ep in p_obj.ExtendedProperties)
            {
                sql.AppendLine(ep.GenerateCreateScript());
            }
            return sql.ToString();
        }

        private string generateScript_Drop(SqlObject_Synonym p_obj)
        {
            string scriptDrop = "DROP SYNONYM " + p_obj.Name.ToString();
            // m_scriptGenFlags is a bit mask; when DROP_UseIFExistCheck is set, the DROP is
            // wrapped as IF EXISTS(existence query) followed by the DROP on a new indented line,
            // so it runs only when the synonym exists.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                scriptDrop = string.Format(@"IF EXISTS({0})
	{1}", generateScript_IsExist(p_obj), scriptDrop);
            }
            return scriptDrop;
        }
    }
}

/*
 * Reads views from the SQL Server catalog views over ODBC and builds scripts for them.
 * ListAllObjectNames tags each name with an encryption flag and its object id, so
 * IsPackagableObject can answer without another query. GetObjectDefinition loads the module
 * definition plus columns, indexes, triggers and extended properties through the inherited
 * helpers. GenerateScript turns a SqlObject_View into create, drop, existence or select scripts
 * and hands any other object to the base class. An encrypted view has no readable definition, so
 * no CREATE VIEW text is emitted for it and it is reported as not packagable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    public class SqlScriptGenerator_View : SqlScriptGenerator_VectorCollection
    {
        public SqlScriptGenerator_View()
            : base(enum_SqlObjectType.View)
        {
        }

        /// <summary>
        /// Prefers the IsEncrypted extension set by ListAllObjectNames; a name built elsewhere
        /// falls back to loading the full definition just to read the flag. For example, a listed
        /// view whose definition is null carries true, so this method returns false.
        /// </summary>
        public override bool IsPackagableObject(SqlObjectName p_objName)
        {
            if (p_objName.m_extensions.ContainsKey(enum_SqlObjectNameExtention.IsEncrypted))
            {
                return !(bool)p_objName.m_extensions[enum_SqlObjectNameExtention.IsEncrypted];
            }
            return !(GetObjectDefinition(p_objName) as SqlObject_View).IsEncrypted;
        }
        
        /// <summary>
        /// /// list all view object
        /// </summary>
        /// <returns></returns>
        public override List<SqlObjectName> ListAllObjectNames()
        {
            // The inner join from sys.all_sql_modules keeps only views that have a module row; a
            // null definition there is reported as IsEncrypted = 1.
            string strSql = @"select  ss.name [schema_name]
	                                                , sv.name [View_Name]
													, case when sasm.definition is null then 1 else 0 end as IsEncrypted
                                                    , sv.object_id [ObjectID]
                                                from sys.all_sql_modules sasm
	                                                inner join sys.views sv on sv.object_id = sasm.object_id
	                                                inner join sys.schemas ss on ss.schema_id = sv.schema_id";
            // Runs on m_conn; the reader is read to the end and closed before the list is
            // returned.
            OdbcCommand msSqlCmd = m_conn.CreateCommand();
            msSqlCmd.CommandText = strSql;
            OdbcDataReader msSqlReader = msSqlCmd.ExecuteReader();
            List<SqlObjectName> lst = new List<SqlObjectName>();
            while (msSqlReader.Read())
            {
                string PathName = msSqlReader.GetString(0);
                string strName = msSqlReader.GetString(1);
                // Turned into a bool before it is stored, so the extension holds true only for the
                // value 1.
                int isEncrypted = Convert.ToInt32(msSqlReader.GetValue(2));
                Int32 nObjectID = Convert.ToInt32(msSqlReader.GetValue(3));
                SqlObjectName objName = new SqlObjectName(PathName, new string[] { strName });
                objName.m_extensions.Add(enum_SqlObjectNameExtention.IsEncrypted, isEncrypted == 1);
                objName.m_extensions.Add(enum_SqlObjectNameExtention.Object_ID, nObjectID);
                lst.Add(objName);
            }
            msSqlReader.Close();
            return lst;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            // Data types are loaded on every call here, unlike the table generator, which caches
            // them.
            Dictionary<SqlObjectName, SqlObject_DataType> dataTypes = Helper.Instance.LoadDataTypes(true);
            SqlObject_View retView = new SqlObject_View();
            retView.Name = p_name;


            //---------------
            // METADATA INFO
            //---------------
            string strSql = @"select sasm.definition  [view_definition]
	                                                , ss.name [schema_name]
	                                                , sv.name [View_Name]
                                                    , sv.type [TypeID]
                                                    , sv.object_id [ObjectID]
                                                from sys.all_sql_modules sasm
	                                                inner join sys.views sv on sv.object_id = sasm.object_id
	                                                inner join sys.schemas ss on ss.schema_id = sv.schema_id
                                                where ss.name = ? and sv.name =?
                                                ";
            OdbcCommand msSqlCmd = m_conn.CreateCommand();
            msSqlCmd.CommandText = strSql;
            // ODBC binds the ? markers by position, so the schema (p_name[0]) must be added first
            // and the view name (p_name[1]) second; the @P names play no part in matching.
            msSqlCmd.Parameters.AddWithValue("@P1", p_name[0]);
            msSqlCmd.Parameters.AddWithValue("@P2", p_name[1]);
            OdbcDataReader msSqlReader = msSqlCmd.ExecuteReader();
            if (msSqlReader.Read())
            {
                // A null definition means the text cannot be read: the view is marked encrypted
                // and Script stays null, which later suppresses its CREATE VIEW text.
                if (msSqlReader.IsDBNull(0))
                {
                    retView.IsEncrypted = true;
                    retView.Script = null;
                }
                else
                {
                    retView.Script = msSqlReader.GetString(0);
                }
                // The reader is closed in both branches, before the read helpers use m_conn again
                // and before the method returns.
                msSqlReader.Close();
            }
            else
            {
                msSqlReader.Close();
                // No matching view gives null rather than an empty object.
                return null;
            }

            // Views get only columns, indexes, triggers and extended properties; unlike tables,
            // there are no reads for checks, foreign keys or defaults.
            readFieldInfo(p_name, dataTypes, retView, m_conn);
            readIndexInfo(p_name, retView, m_conn);
            readTriggerInfo(p_name, retView, m_conn);
            readExtendedProperties_Table_View_Column_Index(p_name, retView, m_conn);

            // The extended properties of each trigger are read separately, passed as NotContraint.
            foreach (SqlObject_Trigger trigger in retView.Triggers)
            {
                readExtendedProperties_Constraint_Trigger(p_name,
                                                         retView,
                                                         enum_TableConstraintType.NotContraint,
                                                         trigger,
                                                         m_conn);
            }
            return retView;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject,
                                                      enum_SqlScriptType p_type)
        {
            if (p_sqlObject is SqlObject_View)
            {
                return generateScript_View((SqlObject_View)p_sqlObject, p_type);
            }
            else
            {
                return base.GenerateScript(p_sqlObject, p_type);
            }
        }

        #region Private Script Generation Function
        /// <summary>
        /// Handles Create, Drop, IsExist and Select; the Insert kinds and the _2 variants return
        /// null.
        /// </summary>
        private SqlScriptBlock generateScript_View(SqlObject_View p_sqlObject, 
                                                   enum_SqlScriptType p_type)
        {
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();

                        string strScript = generateScript_View_Create(p_sqlObject);
                        // For an encrypted view strScript is null, so the view itself, its indexes
                        // and all table, index and column extended properties are left out, yet
                        // the triggers below are still added.
                        if (strScript != null)
                        {
                            scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, strScript);

                            // add create indexes script
                            if (p_sqlObject.Indexes.Count > 0)
                            {
                                foreach (DB_Key_and_Index keyIndex in p_sqlObject.Indexes.Values)
                                {
                                    // Primary key and unique constraint entries are skipped; only
                                    // the other index entries get a separate CREATE statement
                                    // ending in a semicolon.
                                    if (keyIndex.IsPK == false && keyIndex.IsUniqueConstraint == false)
                                    {
                                        StringBuilder sbIndexCreateScript = new StringBuilder();
                                        sbIndexCreateScript.Append(GenerateScript_PK_or_Unique_or_Index_Create(keyIndex));
                                        sbIndexCreateScript.AppendLine(";");
                                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, sbIndexCreateScript.ToString());
                                    }
                                }
                            }

                            // add create extended property scripts
                            foreach (ExtendedProperty exp in p_sqlObject.ExtendedProperties)
                            {
                                scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                            }

                            // add create extended property scripts for index
                            foreach (DB_Key_and_Index keyIndex in p_sqlObject.Indexes.Values)
                            {
                                foreach (ExtendedProperty exp in keyIndex.ExtendedProperties)
                                {
                                    scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                                }
                            }

                            // add create extended property scripts for field
                            foreach (DB_Field field in p_sqlObject.Fields.Values)
                            {
                                foreach (ExtendedProperty exp in field.ExtendedProperties)
                                {
                                    scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                                }
                            }
                        }

                        // add create trigger scripts
                        foreach (SqlObject_Trigger trigger in p_sqlObject.Triggers)
                        {
                            // Reuses the table trigger builder; a null result skips that trigger
                            // and its extended properties.
                            strScript = generateScript_Table_Trigger_Create(trigger);
                            if (strScript != null)
                            {
                                scriptBlock.Add(trigger, enum_SqlScriptType.Create, strScript);

                                // add create extended property scripts for trigger
                                foreach (ExtendedProperty exp in trigger.ExtendedProperties)
                                {
                                    scriptBlock.Add(trigger, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                                }
                            }
                        }

                        return scriptBlock;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        // Triggers are dropped before the view; a trigger with a null name is
                        // skipped.
                        foreach (SqlObject_Trigger trigger in p_sqlObject.Triggers)
                        {
                            if (trigger.Name != null)
                            {
                                strScript = generateScript_Trigger_Drop(trigger);
                                scriptBlock.Add(trigger, enum_SqlScriptType.Drop, strScript);
                            }
                        }

                        strScript = generateScript_View_Drop(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Drop, strScript);
                        return scriptBlock;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        strScript = generateScript_View_IsExist(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.IsExist, strScript);

                        return scriptBlock;
                    }
                case enum_SqlScriptType.Select:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        // Uses the same select builder as the table generator.
                        strScript = generateScript_Table_Select(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Select, strScript);

                        return scriptBlock;
                    }
            }
            return null;
        }
        private string generateScript_View_Create(SqlObject_View p_vw)
        {
            string retData;
            // Returns the stored definition unchanged, so the create script is the CREATE VIEW
            // text the server kept, or null for an encrypted view.
            retData = p_vw.Script;
            return retData;
        }

        private string generateScript_View_IsExist(SqlObject_View p_vw)
        {
            string strScript = "";
            // Yields a row only when a view with that name exists; the drop builder wraps it in IF
            // EXISTS(...).
            strScript = string.Format("SELECT * FROM sys.views WHERE object_id = OBJECT_ID(N'{0}')",
                                               Helper.EscapeQuote(p_vw.Name.ToString()));
            return strScript;
        }

        private string generateScript_View_Drop(SqlObject_View p_vw)
        {
            string strScript = "";
            // Example with DROP_UseIFExistCheck set: IF EXISTS(SELECT * FROM sys.views WHERE
            // object_id = OBJECT_ID(N'name')), a line break and a tab, then DROP VIEW name;
            // followed by three line breaks. Without the flag only the DROP VIEW line and its
            // breaks remain.
            strScript = string.Format("DROP VIEW {0};\r\n\r\n\r\n", p_vw.Name.ToString());
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                strScript = string.Format("IF EXISTS({0})\r\n\t{1}", generateScript_View_IsExist(p_vw), strScript);
            }

            return strScript;
        }

        /// <summary>
        /// Joins every extended property create script of the view, its indexes, its triggers and
        /// its columns, in that order and one per line; an object with none gives an empty string.
        /// </summary>
        private string generateScript_Create_ExtendedProperties(SqlObject_View p_obj)
        {
            StringBuilder sbScriptBuilder = new StringBuilder();

            foreach (ExtendedProperty exp in p_obj.ExtendedProperties)
            {
                sbScriptBuilder.AppendLine(exp.GenerateCreateScript());
            }


            foreach (DB_Key_and_Index keyIndex in p_obj.Indexes.Values)
            {
                foreach (ExtendedProperty exp in keyIndex.ExtendedProperties)
                {
                    sbScriptBuilder.AppendLine(exp.GenerateCreateScript());
                }
            }

            foreach (SqlObject_Trigger trigger in p_obj.Triggers)
            {
                foreach (ExtendedProperty exp in trigger.ExtendedProperties)
                {
                    sbScriptBuilder.AppendLine(exp.GenerateCreateScript());
                }
            }

            foreach (DB_Field field in p_obj.Fields.Values)
            {
                foreach (ExtendedProperty exp in field.ExtendedProperties)
                {
                    sbScriptBuilder.AppendLine(exp.GenerateCreateScript());
                }
            }
            return sbScriptBuilder.ToString();
        }
        #endregion Private Script Generation Function
    }
}

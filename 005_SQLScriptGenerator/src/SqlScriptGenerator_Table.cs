/*
 * Reads user tables from the SQL Server catalog views over ODBC and builds scripts for them.
 * ListAllObjectNames yields schema-qualified names that carry the object id. GetObjectDefinition
 * assembles a SqlObject_Table from columns, indexes, checks, foreign keys, triggers and extended
 * properties, using the inherited read helpers and m_conn. GenerateScript sends tables and their
 * constraint objects to per-type builders and hands any other object to the base class. The schema
 * and data type lookups are cached in the instance after the first definition load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using System.Data.Sql;
using System.Data.SqlClient;
 
namespace SQLScriptGenerator
{

    public class SqlScriptGenerator_Table : SqlScriptGenerator_VectorCollection
    {
        #region Class Variables
        /// <summary>
        /// Filled on the first definition request and kept for the life of the generator, so
        /// schemas or types created later are not seen by this instance.
        /// </summary>
        private Dictionary<SqlObjectName, SqlObject_Schema> m_schemas;
        private Dictionary<SqlObjectName, SqlObject_DataType> m_dataTypes;
        #endregion Class Variables

        #region ISqlScriptGenerator Implementation
        public SqlScriptGenerator_Table()
            : base(enum_SqlObjectType.Table)
        {
        }

        /// <summary>
        /// /// list all table object
        /// </summary>
        /// <returns></returns>
        public override List<SqlObjectName> ListAllObjectNames()
        {
            // Only user tables (type 'U') not shipped with the server, ordered by schema and then
            // by table name.
            string strSql = @"select ss.name, st.name, st.object_id
                                            from sys.tables st
											inner join sys.schemas ss on st.schema_id = ss.schema_id
											where st.type='U' and st.is_ms_shipped=0
											order by ss.name, st.name";
            // Runs on m_conn. An empty result gives an empty list.
            OdbcCommand msSqlCmd = m_conn.CreateCommand();
            msSqlCmd.CommandText = strSql;
            // ExecuteReader needs m_conn to be open already, or it throws.
            OdbcDataReader msSqlReader = msSqlCmd.ExecuteReader();
            List<SqlObjectName> lst = new List<SqlObjectName>();
            while (msSqlReader.Read())
            {
                string PathName = msSqlReader.GetString(0);
                string strName = msSqlReader.GetString(1);
                // The object id is read through GetValue and converted, so whatever numeric type
                // the driver returns ends up as an Int32.
                Int32 nObjectID = Convert.ToInt32(msSqlReader.GetValue(2));
                // The schema is the path and the table is the only extra part, which is why the
                // definition loaders read name[0] as the schema.
                SqlObjectName objName = new SqlObjectName(PathName, new string[] { strName });
                // The id is kept with the name under Object_ID.
                objName.m_extensions.Add(enum_SqlObjectNameExtention.Object_ID, nObjectID);
                lst.Add(objName);
            }
            msSqlReader.Close();
            return lst;
        }

        /// <summary>
        /// Always builds a SqlObject_Table, whatever kind of object the name refers to.
        /// </summary>
        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            return getObjectDefinition_Tables(p_name);
        }

        /// <summary>
        /// Constraint objects arrive here separately from tables, so each concrete type is tested
        /// in turn; any other object type falls through to the base generator.
        /// </summary>
        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject,
                                              enum_SqlScriptType p_type)
        {
            if (p_sqlObject is SqlObject_Table)
            {
                return generateScript_Table((SqlObject_Table)p_sqlObject, p_type);
            }
            else if (p_sqlObject is SqlObject_Check)
            {
                return generateScript_Check((SqlObject_Check)p_sqlObject, p_type);
            }
            else if (p_sqlObject is SqlObject_Default)
            {
                return generateScript_Default((SqlObject_Default)p_sqlObject, p_type);
            }
            else if (p_sqlObject is SqlObject_ForeignKey)
            {
                return generateScript_FK((SqlObject_ForeignKey)p_sqlObject, p_type);
            }
            else
            {
                return base.GenerateScript(p_sqlObject, p_type);
            }
        }
        #endregion ISqlScriptGenerator Implementation

        #region Private Function
        /// <summary>
        /// p_name must contain schema name according to MS Sql Server naming convention.
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        private ISqlObject getObjectDefinition_Tables(SqlObjectName p_name)
        {
            // Both lookups are filled before any read step, because readFieldInfo needs the data
            // types and the schema lookup below needs the schemas.
            if (m_schemas == null)
            {
                m_schemas = Helper.Instance.LoadSchemaInfos();
            }
            
            if (m_dataTypes == null)
            {
                m_dataTypes = Helper.Instance.LoadDataTypes(true);
            }

            SqlObject_Table retTable = new SqlObject_Table();
            retTable.Name = p_name;
            // The key is built from the schema part only; for example, a table in schema dbo gives
            // a key with path dbo and no further parts. The dictionary indexer throws
            // KeyNotFoundException when that schema is not among the loaded entries.
            SqlObjectName schemaName = new SqlObjectName(p_name[0], new string[0]);
            retTable.Schema = m_schemas[schemaName];            
            // These reads fill every collection that the extended property passes below walk
            // (fields, indexes, checks, foreign keys, triggers), so they must run first.
            readFieldInfo(p_name,m_dataTypes, retTable, m_conn);
            readIndexInfo(p_name,retTable, m_conn);
            readCheckInfo(p_name,retTable);
            readFKInfo(p_name,retTable);
            readTriggerInfo(p_name,retTable, m_conn);
            // Table, column and index properties come in this one pass; each constraint and
            // trigger then needs its own call with its constraint kind.
            readExtendedProperties_Table_View_Column_Index(p_name,retTable, m_conn);

            // A table without a primary key has a null PrimaryKey and gets no call here.
            if (retTable.PrimaryKey != null)
            {
                readExtendedProperties_Constraint_Trigger(p_name, 
                                                          retTable,
                                                          enum_TableConstraintType.PrimarKey,
                                                          retTable.PrimaryKey, 
                                                          m_conn);
            }

            foreach (DB_Key_and_Index keyIndex in retTable.Uniques)
            {
                readExtendedProperties_Constraint_Trigger(p_name, 
                                                          retTable,
                                                          enum_TableConstraintType.Unique,
                                                          keyIndex, 
                                                          m_conn);
            }

            // Default constraints are reached through the columns that carry them; a column with
            // no DefaultInfo is skipped.
            foreach(DB_Field field in retTable.Fields.Values)
            {
                if (field.DefaultInfo != null)
                {
                    readExtendedProperties_Constraint_Trigger(p_name, 
                                                              retTable,
                                                              enum_TableConstraintType.Default,
                                                              field.DefaultInfo, 
                                                              m_conn);
                }
            }

            foreach (SqlObject_Check check in retTable.Checks)
            {
                readExtendedProperties_Constraint_Trigger(p_name, 
                                                          retTable,
                                                          enum_TableConstraintType.Check,
                                                          check, 
                                                          m_conn);
            }

            foreach (SqlObject_ForeignKey fk in retTable.ForeignKeys)
            {
                readExtendedProperties_Constraint_Trigger(p_name, 
                                                          retTable,
                                                          enum_TableConstraintType.ForeignKey,
                                                          fk, 
                                                          m_conn);
            }

            foreach (SqlObject_Trigger trigger in retTable.Triggers)
            {
                readExtendedProperties_Constraint_Trigger(p_name, 
                                                          retTable,
                                                         enum_TableConstraintType.NotContraint,
                                                         trigger, 
                                                         m_conn);
            }
            return retTable;
        }
        #endregion Private Function

        #region Private Script Generation Function

        /// <summary>
        /// Builds the statements for one script kind and adds each to the block, tagged with the
        /// object it belongs to; a script kind not handled here returns null.
        /// </summary>
        private SqlScriptBlock generateScript_Table(SqlObject_Table p_sqlObject,
                                                          enum_SqlScriptType p_type)
        {
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();

                        // Order within Create: the table, then standalone indexes, then the
                        // extended properties of the table, indexes and columns, then defaults,
                        // checks, triggers and finally foreign keys. Each constraint or trigger is
                        // followed by its own extended properties.
                        string strScript = generateScript_TableOnly_Create(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Create, strScript);
            
                        // add create indexes script
                        if (p_sqlObject.Indexes.Count > 0)
                        {
                            foreach (DB_Key_and_Index keyIndex in p_sqlObject.Indexes.Values)
                            {
                                // Primary key and unique constraint entries are skipped here; only
                                // the other index entries get a separate CREATE statement ending
                                // in a semicolon.
                                if (keyIndex.IsPK==false && keyIndex.IsUniqueConstraint == false)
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
                            // Index and column properties are tagged with the table object, while
                            // the constraint and trigger properties below are tagged with their
                            // own object.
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

                        // add create default scripts
                        foreach (SqlObject_Default defaultConst in p_sqlObject.Defaults)
                        {
                            strScript = generateScript_Table_Default_Create(defaultConst);
                            scriptBlock.Add(defaultConst, enum_SqlScriptType.Create, strScript);

                            // add create extended property scripts for default constraint
                            foreach (ExtendedProperty exp in defaultConst.ExtendedProperties)
                            {
                                scriptBlock.Add(defaultConst, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                            }
                        }

                        // add create check scripts
                        foreach (SqlObject_Check check in p_sqlObject.Checks)
                        {
                            strScript = GenerateScript_Table_Check_Create(check, true);
                            scriptBlock.Add(check, enum_SqlScriptType.Create, strScript);

                            // add create extended property scripts for check constraint
                            foreach (ExtendedProperty exp in check.ExtendedProperties)
                            {
                                scriptBlock.Add(check, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                            }
                        }

                        // add create trigger scripts
                        foreach (SqlObject_Trigger trigger in p_sqlObject.Triggers)
                        {
                            strScript = generateScript_Table_Trigger_Create(trigger);
                            // A null result skips the trigger together with its extended
                            // properties.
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

                        // add create Foreign key scripts
                        foreach (SqlObject_ForeignKey fk in p_sqlObject.ForeignKeys)
                        {
                            // Foreign keys are added last, after every other object of the table
                            // in this block.
                            strScript = generateScript_Table_ForeignKey_Create(fk);
                            scriptBlock.Add(fk, enum_SqlScriptType.Create, strScript);

                            // add create extended property scripts for foreign key constraint
                            foreach (ExtendedProperty exp in fk.ExtendedProperties)
                            {
                                scriptBlock.Add(fk, enum_SqlScriptType.Create, exp.GenerateCreateScript());
                            }
                        }
                        return scriptBlock;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        // Drop order: triggers, foreign keys, checks, defaults, then the table
                        // itself; any dependent object with a null name is left out.
                        foreach (SqlObject_Trigger trigger in p_sqlObject.Triggers)
                        {
                            if (trigger.Name != null)
                            {
                                strScript = generateScript_Trigger_Drop(trigger);
                                scriptBlock.Add(trigger,enum_SqlScriptType.Drop, strScript);
                            }
                        }

                        foreach (SqlObject_ForeignKey fk in p_sqlObject.ForeignKeys)
                        {
                            if (fk.Name != null)
                            {
                                strScript = generateScript_Table_ForeignKey_Drop(fk);
                                scriptBlock.Add(fk, enum_SqlScriptType.Drop, strScript);
                            }
                        }

                        foreach (SqlObject_Check check in p_sqlObject.Checks)
                        {
                            if (check.Name != null)
                            {
                                strScript = generateScript_Table_Check_Drop(check);
                                scriptBlock.Add(check, enum_SqlScriptType.Drop, strScript);
                            }
                        }

                        foreach (SqlObject_Default defaultObj in p_sqlObject.Defaults)
                        {
                            if (defaultObj.Name != null)
                            {
                                strScript = generateScript_Table_Default_Drop(defaultObj);
                                scriptBlock.Add(defaultObj, enum_SqlScriptType.Drop, strScript);
                            }
                        }

                        // The table drop is added even when every dependent object was skipped.
                        strScript = generateScript_Table_Drop(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Drop, strScript);
                        return scriptBlock;
                    }
                case enum_SqlScriptType.Insert_PreCondition:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        {
                            // The pre-insert script is always added; the varbinary(max) script
                            // follows only when its builder returns text.
                            strScript = generateScript_Table_PreInsert(p_sqlObject);
                            scriptBlock.Add(p_sqlObject,enum_SqlScriptType.Insert_PreCondition, strScript);
                        }

                        {
                            strScript = generateScript_Table_PreInsert_RenameFieldType_VarbinaryMax(p_sqlObject);
                            if (strScript != null)
                            {
                                scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Insert_PreCondition, strScript);
                            }
                        }
                        return scriptBlock;
                    }
                case enum_SqlScriptType.Insert:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;
                        strScript = generateScript_Table_Insert(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Insert, strScript);
                        return scriptBlock;
                    }
                case enum_SqlScriptType.Insert_PostCondition:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        {
                            // Runs in the reverse order of Insert_PreCondition: the varbinary(max)
                            // script comes first, when it is non-null, then the post-insert
                            // script.
                            strScript = generateScript_Table_PostInsert_RenameFieldType_VarbinaryMax(p_sqlObject);
                            if (strScript != null)
                            {
                                scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Insert_PostCondition, strScript);
                            }
                        }
                        strScript = generateScript_Table_PostInsert(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Insert_PostCondition, strScript);

                        return scriptBlock;

                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        strScript = generateScript_Table_IsExist(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.IsExist, strScript);

                        return scriptBlock;
                    }
                case enum_SqlScriptType.Select:
                    {
                        SqlScriptBlock scriptBlock = new SqlScriptBlock();
                        string strScript;

                        // The view generator uses this same select builder, passing a
                        // SqlObject_View.
                        strScript = generateScript_Table_Select(p_sqlObject);
                        scriptBlock.Add(p_sqlObject, enum_SqlScriptType.Select, strScript);

                        return scriptBlock;
                    }

            }        
            // Reached for Drop_2, Create_2 and any other kind not handled above.
            return null;
        }
        #endregion Private Script Generation Function

    }
}

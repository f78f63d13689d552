/*
 * Lists, loads and scripts SQL Server stored procedures and functions over an ODBC connection.
 * Listing puts the schema, the name, an encrypted flag and the object id into each SqlObjectName's
 * extensions, and IsPackagableObject reads that flag before falling back to a full load.
 * GetObjectDefinition reads the module text and type code, then calls readParameterAndColumns
 * before readExtendedProeperties, because the latter resolves minor ids against the name lists the
 * former fills. GenerateScript turns a loaded SqlObject_Routine into CREATE text (the stored
 * definition plus extended properties), DROP text or existence-check text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SQLScriptGenerator
{
    public class SqlScriptGenerator_Routine : SqlScriptGeneratorBase
    {

        

        /// <summary>
        /// Only the Routine, Function and StoreProcedure object types are accepted; any other type
        /// throws, after the base constructor has already run.
        /// </summary>
        public SqlScriptGenerator_Routine(enum_SqlObjectType p_type)
            : base(p_type)
        {
            if (p_type != enum_SqlObjectType.Routine && p_type != enum_SqlObjectType.Function && p_type != enum_SqlObjectType.StoreProcedure)
                throw new Exception("Not accepted object type");
        }

        /// <summary>
        /// A routine can be packaged only when it is not encrypted, because generateScript_Create
        /// yields nothing for an encrypted routine.
        /// </summary>
        public override bool IsPackagableObject(SqlObjectName p_objName)
        {

            //pre-check if the encrptd is loaded
            if (p_objName.m_extensions.ContainsKey(enum_SqlObjectNameExtention.IsEncrypted))
            {
                // The flag stored during listing avoids a second query; a name built elsewhere
                // without this extension falls through to a full definition load.
                return !(bool)p_objName.m_extensions[enum_SqlObjectNameExtention.IsEncrypted];
            }

            return !((SqlObject_Routine)(GetObjectDefinition(p_objName))).IsEncrypted;
        }

    

        public override List<SqlObjectName> ListAllObjectNames()
        {
            // Routine lists procedures and functions together; the other two types delegate to
            // listAllObjectNames with the matching ROUTINE_TYPE value.
            if (m_objectType == enum_SqlObjectType.Routine)
            {
                // Joining sys.objects to INFORMATION_SCHEMA.ROUTINES by schema and name puts the
                // object id beside the definition; a null routine_definition is reported as 1 in
                // IsEncrypted.
                string sql = @"SELECT ROUTINE_SCHEMA, ROUTINE_NAME, ROUTINE_TYPE, 
                                                    case when routine_definition is null then 1 else 0 end as IsEncrypted, 
                                                    so.object_id 'Object_ID'
                                                FROM sys.objects so
	                                                inner join sys.schemas ss on ss.schema_id = so.schema_id
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ss.name = ir.ROUTINE_SCHEMA and so.name = ir.ROUTINE_NAME
                                                 where so.type in (N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
	                                                and  (ROUTINE_TYPE='PROCEDURE' or ROUTINE_TYPE='FUNCTION')
                                                    ";

                System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
                command.CommandText = sql;
                System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
                List<SqlObjectName> names = new List<SqlObjectName>();
                while (dataReader.Read())
                {
                    string schemaName = dataReader.GetString(0);
                    string routineName = dataReader.GetString(1);
                    // Column 2 (ROUTINE_TYPE) is not read; the encrypted flag arrives as 0 or 1
                    // and becomes a bool by comparing it with 1, so 1 gives true.
                    int isEncrypted = Convert.ToInt32(dataReader.GetValue(3));
                    int objectID = Convert.ToInt32(dataReader.GetValue(4));

                    SqlObjectName objName = new SqlObjectName(schemaName, routineName);
                    // IsPackagableObject checks these extensions first; adding the same key twice
                    // to one name would throw, but each name here is newly built.
                    objName.m_extensions.Add(enum_SqlObjectNameExtention.IsEncrypted, isEncrypted == 1);
                    objName.m_extensions.Add(enum_SqlObjectNameExtention.Object_ID, objectID);
                    names.Add(objName);
                }

                dataReader.Close();
                return names;
            }
            else if (m_objectType == enum_SqlObjectType.StoreProcedure)
            {
                return listAllObjectNames(enum_RoutineType.PROCEDURE);
            }
            else if (m_objectType == enum_SqlObjectType.Function)
            {
                return listAllObjectNames(enum_RoutineType.FUNCTION);
            }
            
            throw new NotImplementedException();
        }

    

        public override ISqlObject GetObjectDefinition(SqlObjectName p_name)
        {
            SqlObject_Routine routine = new SqlObject_Routine();
            routine.Name = p_name;

            // Reads the full module text from sys.all_sql_modules together with the type code and
            // object id, limited to procedure and function type codes.
            string sqlObject = @"
                                                    select  
                                                    ir.definition as routine_definition, so.type, so.type_desc, so.object_id 'Object_ID', ss.name, so.name
                                                    from sys.objects so
                                                        inner join sys.schemas ss on ss.schema_id = so.schema_id
                                                        inner join sys.all_sql_modules ir on so.object_id=ir.object_id
                                                     where so.type in ( N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
                                                        AND ss.name=?
                                                        AND so.name=?
                                                ";

            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            command.CommandText = sqlObject;
            // ODBC binds the ? markers by position, so the names given here do not matter; part 0
            // of the name goes to the schema filter and part 1 to the routine name filter, in that
            // order.
            command.Parameters.AddWithValue("@P1", p_name[0]);
            command.Parameters.AddWithValue("@P2", p_name[1]);

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            if (dataReader.Read())
            {
                // A null definition marks the routine encrypted and leaves Script null, which
                // later makes the Create block empty.
                if (dataReader.IsDBNull(0))
                {
                    routine.Script = null;
                    routine.IsEncrypted = true;
                }
                else
                {
                    routine.Script = dataReader.GetString(0);
                }
                // sys.objects.type is a two-character code, so Trim turns 'P ' into 'P'; P and PC
                // become PROCEDURE, and every other matched code (FN, IF, TF, FS, FT) becomes
                // FUNCTION.
                string strRoutineType = dataReader.GetString(1).Trim();
                if (strRoutineType == "P" || strRoutineType == "PC")
                {
                    routine.RoutineType = enum_RoutineType.PROCEDURE;
                }
                else
                {
                    routine.RoutineType = enum_RoutineType.FUNCTION;
                }

                // The trimmed code is kept so that IsInlineFunction can test for IF.
                routine.TypeID = strRoutineType;


                routine.Object_ID = Convert.ToInt32(dataReader.GetValue(3));
                // The reader is closed before the follow-up queries run on the same connection.
                dataReader.Close();
            }
            else
            {
                dataReader.Close();
                // When no row matches, for example for a misspelled name or an object that is not
                // a routine, the method returns null rather than an empty routine.
                return null;
            }


            // Order matters: extended properties with a nonzero minor_id are resolved against the
            // parameter and column lists that readParameterAndColumns fills.
            readParameterAndColumns(routine);
            readExtendedProeperties(routine);

            return routine;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            SqlObject_Routine routine = (SqlObject_Routine)p_sqlObject;

            string strCreateExtendedProperties;
            // Create yields the stored definition followed by extended property statements as a
            // second entry; Drop and IsExist each yield one entry; any other script type returns
            // null.
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {

                        string script = generateScript_Create(routine);
                        SqlScriptBlock blockCreate = new SqlScriptBlock();
                        // An encrypted routine has no script, so the block comes back empty and
                        // its extended properties are not emitted either.
                        if (script != null)
                        {
                            blockCreate.Add(p_sqlObject, p_type, script);

                            strCreateExtendedProperties = generateScript_Create_ExtendedProperties(routine);
                            // An empty property collection produces an empty string, which is
                            // skipped so that no blank entry is added.
                            if (strCreateExtendedProperties != null && strCreateExtendedProperties.Trim() != "")
                            {
                                blockCreate.Add(p_sqlObject, p_type, strCreateExtendedProperties);
                            }
                        }

                        return blockCreate;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        SqlScriptBlock blockDrop = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Drop(routine));
                        return blockDrop;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock blockCheck = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_IsExist(routine));
                        return blockCheck;
                    }
                default:
                    break;
            }

            return null;
        }
        #region private functions
        #region listing query
        /// <summary>
        /// Runs the same query as the Routine branch of ListAllObjectNames, but restricted by a
        /// bound ROUTINE_TYPE; the enum name from ToString supplies that value, so PROCEDURE and
        /// FUNCTION must match the view's text exactly.
        /// </summary>
        private List<SqlObjectName> listAllObjectNames(enum_RoutineType p_routineType)
        {
            string sql = @"SELECT ROUTINE_SCHEMA, ROUTINE_NAME, ROUTINE_TYPE
                                                    , case when routine_definition is null then 1 else 0 end as IsEncrypted
                                                    , so.object_id 'Object_ID'
                                                FROM sys.objects so
	                                                inner join sys.schemas ss on ss.schema_id = so.schema_id
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ss.name = ir.ROUTINE_SCHEMA and so.name = ir.ROUTINE_NAME
                                                 where so.type in (N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
	                                                and  (ROUTINE_TYPE=?)";

            System.Data.Odbc.OdbcCommand command = m_conn.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@P1", p_routineType.ToString());
            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            List<SqlObjectName> names = new List<SqlObjectName>();
            while (dataReader.Read())
            {
                string schemaName = dataReader.GetString(0);
                string routineName = dataReader.GetString(1);
                int isEncrypted = Convert.ToInt32(dataReader.GetValue(3));
                int objectID = Convert.ToInt32(dataReader.GetValue(4));

                SqlObjectName objName = new SqlObjectName(schemaName, routineName);
                objName.m_extensions.Add(enum_SqlObjectNameExtention.IsEncrypted, isEncrypted==1);
                objName.m_extensions.Add(enum_SqlObjectNameExtention.Object_ID, objectID);
                names.Add(objName);
            }

            dataReader.Close();
            return names;
        }
        #endregion


        private void readParameterAndColumns(SqlObject_Routine p_object)
        {

            // Unions the parameters (tagged 'P') and the result columns (tagged 'C') of one
            // routine; rows with parameter_mode OUT are dropped, and sorting by Type and then
            // ordinal_position keeps each list in ordinal order. A UNION takes its column names
            // from the first SELECT, so column names also come back under parameter_name.
            string sql = @"
                                                select ir.routine_schema , ir.routine_name, ip.ordinal_position, ip.parameter_name, 'P' 'Type' 
                                                from INFORMATION_SCHEMA.PARAMETERS ip 
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ip.specific_schema=ir.routine_schema and ip.specific_name = ir.routine_name
                                                where parameter_mode != 'OUT' and ir.routine_schema =? and  ir.routine_name =?
                                                union
                                                select ir.routine_schema, ir.routine_name, ip.ordinal_position, ip.column_name, 'C' 'Type' 
                                                from INFORMATION_SCHEMA.ROUTINE_COLUMNS ip 
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ip.table_schema=ir.routine_schema and ip.table_name = ir.routine_name
                                                where ir.routine_schema =? and  ir.routine_name =?
                                                order by routine_schema , routine_name, [Type], ordinal_position
                                                ";
            System.Data.Odbc.OdbcCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            // Four positional markers: schema and name for the parameter half, then schema and
            // name again for the column half.
            command.Parameters.AddWithValue("@P1", p_object.Name[0]);
            command.Parameters.AddWithValue("@P2", p_object.Name[1]);
            command.Parameters.AddWithValue("@P3", p_object.Name[0]);
            command.Parameters.AddWithValue("@P4", p_object.Name[1]);

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            Dictionary<string, int> columnIndex = new Dictionary<string, int>();
            // Maps each result column name to its ordinal so that values are read by name; the
            // lookup is case sensitive, and a repeated column name would throw here.
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                columnIndex.Add(dataReader.GetName(i), i);
            }
            while (dataReader.Read())
            {
                string paraName = dataReader.GetString(columnIndex["parameter_name"]);
                string strType = dataReader.GetString(columnIndex["Type"]);
                // Example: an inline function with a parameter @id and result columns a and b ends
                // with ParamterNameList [@id] and ColumnNameList [a, b].
                if (strType == "C")
                {
                    p_object.ColumnNameList.Add(paraName);
                }
                else
                {
                    p_object.ParamterNameList.Add(paraName);
                }
            }

            dataReader.Close();
        }

        private void readExtendedProeperties(SqlObject_Routine p_object)
        {

            // Reads every extended property whose major_id is this routine's object id, for the
            // listed classes; class and minor_id then tell whether a property belongs to the
            // routine itself, a column or a parameter.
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
	                                                and sep.major_id=?
                                                order by so.type, so.name, sep.class, sep.major_id, sep.minor_id, sep.name
                                                ";

            System.Data.Odbc.OdbcCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@P1", p_object.Object_ID);

            System.Data.Odbc.OdbcDataReader dataReader = command.ExecuteReader();
            Dictionary<string, int> columnIndex = new Dictionary<string, int>();
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                columnIndex.Add(dataReader.GetName(i), i);
            }

            while (dataReader.Read())
            {
                ExtendedProperty exp = new ExtendedProperty();

                int p_class = Convert.ToInt32(dataReader.GetValue(columnIndex["class"]));
                int p_minor_id = Convert.ToInt32(dataReader.GetValue(columnIndex["minor_id"]));

                // For functions, class 1 with minor_id 0 is the function itself, class 1 with
                // minor_id n is result column n, and any other class is parameter n. Example:
                // class 2 with minor_id 2 maps to ParamterNameList[1], the second parameter kept
                // by readParameterAndColumns.
                if (p_object.RoutineType == enum_RoutineType.FUNCTION)
                {
                    if (p_class == 1)
                    {
                        if (p_minor_id == 0)
                        {
                            exp.Level = ExtendedPropertyLevel.Function(p_object.Name[0],
                                p_object.Name[1]);
                        }
                        else
                        {
                            exp.Level = ExtendedPropertyLevel.Function_Column(p_object.Name[0],
                                p_object.Name[1],
                                p_object.ColumnNameList[p_minor_id - 1]);
                        }
                    }
                    else
                    {
                        exp.Level = ExtendedPropertyLevel.Function_Para(p_object.Name[0],
                                        p_object.Name[1],
                                        p_object.ParamterNameList[p_minor_id - 1]);
                    }
                }
                else
                {
                    // For procedures, class 1 maps to the procedure level whatever minor_id is,
                    // and any other class maps to parameter minor_id - 1.
                    if (p_class == 1)
                    {
                        exp.Level = ExtendedPropertyLevel.Procedure(p_object.Name[0],
                            p_object.Name[1]);
                    }
                    else
                    {
                        exp.Level = ExtendedPropertyLevel.Procedure_Para(p_object.Name[0],
                                        p_object.Name[1],
                                        p_object.ParamterNameList[p_minor_id - 1]);
                    }
                    
                }
                exp.Name = dataReader.GetString(columnIndex["PropertyName"]);
                // A null value stays null instead of being read, since GetString throws on a
                // database null.
                if (dataReader.IsDBNull(columnIndex["PropertyValue"]))
                    exp.Value = null;
                else
                    exp.Value = dataReader.GetString(columnIndex["PropertyValue"]);

                p_object.ExtendedProperties.Add(exp);
            }

            dataReader.Close();
        }

        #region generateScript

        private string generateScript_Create(SqlObject_Routine p_rtine)
        {
            // Encrypted routines return null, which GenerateScript treats as nothing to create.
            if (p_rtine.IsEncrypted)
                return null;

            string script = "";
            // The stored module text is used as is, because sys.all_sql_modules holds the whole
            // CREATE statement.
            script = p_rtine.Script;
            return script;
        }

        private string generateScript_IsExist(SqlObject_Routine p_rtine)
        {
            string routinetype;
            // Procedures are checked against the P and PC codes and functions against the five
            // function codes, the same sets used when listing.
            if (p_rtine.RoutineType == enum_RoutineType.PROCEDURE)
            {
                routinetype = "N'P', N'PC'";
            }
            else
            {
                routinetype = "N'FN', N'IF', N'TF', N'FS', N'FT'";
            }
            string script = "";

            // OBJECT_ID resolves the routine's name text, which passes through Helper.EscapeQuote
            // because it sits inside an N'...' literal.
            script = string.Format(@"SELECT * 
	FROM sys.objects
	WHERE object_id = OBJECT_ID(N'{0}') AND type in ({1})",
                Helper.EscapeQuote(p_rtine.Name.ToString()),
                routinetype
            );

            return script;
        }

        private string generateScript_Drop(SqlObject_Routine p_rtine)
        {
            // RoutineType's enum name supplies the keyword, so PROCEDURE gives DROP PROCEDURE and
            // FUNCTION gives DROP FUNCTION.
            string script = "";
             
            //type
            script = string.Format(
                        "DROP {1}  {0};\r\n\r\n\r\n", 
                        p_rtine.Name.ToString(), 
                        p_rtine.RoutineType.ToString()
                );

            // With DROP_UseIFExistCheck set, the drop is wrapped in IF EXISTS around the existence
            // query, so it runs only when the routine is present.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                script = string.Format("IF EXISTS({0})\r\n\t{1}", generateScript_IsExist(p_rtine), script);
            }

            return script;
        }

        private string generateScript_Create_ExtendedProperties(SqlObject_Routine p_obj)
        {
            StringBuilder expScript = new StringBuilder();

            // Each property adds one line holding its create script; an empty collection returns
            // an empty string.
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

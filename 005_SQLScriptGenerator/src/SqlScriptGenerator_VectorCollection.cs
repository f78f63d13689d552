/*
 * Reads SQL Server catalog metadata over ODBC into the object model for tables and table-like
 * collections, then turns that model back into T-SQL text. The read methods fill a
 * SqlObject_VectorCollection in stages: columns first, then indexes, checks, triggers, foreign
 * keys and extended properties. Those stages depend on one another, because later stages look up
 * Fields and Indexes by id or name and reuse the Object_ID that readFieldInfo stores. The generate
 * methods build CREATE, DROP, existence-check, SELECT, INSERT and pre/post bulk-load scripts from
 * the loaded objects. The bit flags in m_scriptGenFlags switch output options on and off. The
 * m_udf dictionary keeps one generated extra GUID column name that the SELECT, INSERT and CREATE
 * TABLE builders all share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Odbc;
using System.Data;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Shared base for generators that handle a table or a view, both of which are modelled as
    /// SqlObject_VectorCollection. Wherever a method needs to tell the two apart, it treats every
    /// collection that is not a SqlObject_Table as a view.
    /// </summary>
    public abstract class SqlScriptGenerator_VectorCollection : SqlScriptGeneratorBase
    {
        /// <summary>
        /// Key in m_udf under which the chosen extra GUID column name is cached. The SELECT, INSERT
        /// and CREATE TABLE builders each check this key first. Whichever of them runs first picks
        /// the name, and the others reuse that stored value without checking the current table's
        /// fields again.
        /// </summary>
        protected const string UDF_AdditionalGuidField = "AdditionalGuidField";

        /// <summary>
        /// Passes the object type through to the base class; this level sets up no state of its
        /// own.
        /// </summary>
        protected SqlScriptGenerator_VectorCollection(enum_SqlObjectType p_type)
            : base(p_type)
        {
        }

        /// <summary>
        /// Only triggers are scripted through this entry point. Any other object throws an
        /// exception that names its runtime type. A null argument fails the type test and then
        /// throws a NullReferenceException when the message calls GetType.
        /// </summary>
        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            if (p_sqlObject is SqlObject_Trigger)
            {
                // Hands off to generateScript_Trigger, which picks the Create, Drop or IsExist
                // branch from p_type.
                return generateScript_Trigger((SqlObject_Trigger)p_sqlObject, p_type);
            }
            else
            {
                // Tables, views and constraints reach their generator methods by direct calls, not
                // through this dispatcher.
                throw new Exception("The target sql object type " + p_sqlObject.GetType().ToString() + " is not support in this generator");
            }
        }

        /// <summary>
        /// Loads extended properties for a table or view, its columns and its indexes, and files
        /// each one under its owner. It relies on p_tbl.Object_ID being set (readFieldInfo does
        /// this) and on Fields and Indexes being filled first, because rows are matched to owners
        /// by their numeric ids. p_name[0] is the schema and p_name[1] is the object name used to
        /// build each property's level.
        /// </summary>
        protected void readExtendedProperties_Table_View_Column_Index(SqlObjectName p_name, SqlObject_VectorCollection p_tbl, OdbcConnection p_conn)
        {
            #region FUNCTION_BODY
            // Selects every extended property whose major_id is this object's id. Classes 1
            // (object or column), 2 (parameter), 3 (schema), 6 (type), 7 (index) and 10 (XML
            // schema collection) are allowed through. The value is cast to nvarchar(4000) because
            // sys.extended_properties stores it as sql_variant. The sort keeps the output order
            // stable from run to run.
            string l_sqlCommand = @"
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

            // The command is created on the caller's connection, so that connection must already
            // be open.
            OdbcCommand l_command = p_conn.CreateCommand();
            l_command.CommandText = l_sqlCommand;
            // ODBC binds parameters by position to the ? markers, not by name. So the single value
            // here fills sep.major_id=?, and "@P1" is only a label.
            l_command.Parameters.AddWithValue("@P1", p_tbl.Object_ID);

            // The reader stays open until the loop ends, so nothing else may use p_conn for a
            // command in the meantime.
            OdbcDataReader l_reader = l_command.ExecuteReader();
            // Maps each result column alias to its ordinal so that rows can be read by name. Add
            // throws on a repeated key, so every alias in the SELECT must be unique.
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            while (l_reader.Read())
            {
                ExtendedProperty l_extProp = new ExtendedProperty();

                // Both values are converted with Convert.ToInt32, which accepts whichever integer
                // type the driver returns for these columns.
                int l_iExtPropClass = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["class"]));
                // For class 1 the minor_id is the column id, with 0 meaning the object itself. For
                // class 7 it is the index id.
                int l_iExtPropMinorId = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["minor_id"]));

                // Every collection that is not a SqlObject_Table gets the View level helpers
                // below.
                bool l_bInTable = p_tbl is SqlObject_Table;
                // Class 1 covers both the object and its columns; minor_id tells them apart.
                if (l_iExtPropClass == 1)// db_object
                {
                    // A minor_id of 0 attaches the property to the table or view itself, addressed
                    // by schema and name.
                    if (l_iExtPropMinorId == 0)
                    {
                        // 0, means no columns
                        if (l_bInTable)
                            l_extProp.Level = ExtendedPropertyLevel.Table(p_name[0], p_name[1]);
                        else
                            l_extProp.Level = ExtendedPropertyLevel.View(p_name[0], p_name[1]);
                        // The property is added before its Name and Value are filled in at the
                        // bottom of the loop.
                        p_tbl.ExtendedProperties.Add(l_extProp);
                    }
                    else
                    {
                        string l_strColumnName;

                       // Looks the column up through the int indexer of Fields with the column id
                       // from minor_id. readFieldInfo registers each field under its column_id, so
                       // it must have run first for the column to be found.
                       DB_Field l_col = p_tbl.Fields[l_iExtPropMinorId];
                        l_strColumnName = l_col.Name;

                        if (l_bInTable)
                        {
                            l_extProp.Level = ExtendedPropertyLevel.Table_Column(p_name[0], p_name[1], l_strColumnName);
                        }
                        else
                        {
                            l_extProp.Level = ExtendedPropertyLevel.View_Column(p_name[0], p_name[1], l_strColumnName);
                        }

                        // Column-level properties go into the column's own collection, not the
                        // table's.
                        l_col.ExtendedProperties.Add(l_extProp);
                    }
                }
                else if (l_iExtPropClass == 7)// index
                {
                    // Index-level properties use the index id from minor_id. readIndexInfo adds
                    // each index under its Index_ID, so it must have run before this method.
                    DB_Key_and_Index l_index = p_tbl.Indexes[l_iExtPropMinorId];
                    string l_strIndexName = l_index.Name;
                    if (l_bInTable)
                    {
                        l_extProp.Level = ExtendedPropertyLevel.Table_Index(p_name[0], p_name[1], l_strIndexName);
                    }
                    else
                    {
                        l_extProp.Level = ExtendedPropertyLevel.View_Index(p_name[0], p_name[1], l_strIndexName);
                    }

                    // The index's own collection receives the property, with a level built from
                    // the index name.
                    l_index.ExtendedProperties.Add(l_extProp);
                }
                else
                {
                    // Rows of class 2, 3, 6 or 10 pass the SQL filter whenever their major_id
                    // equals this object's id. This branch then throws and stops the whole load.
                    throw new NotSupportedException();
                }


                // The property name is read with GetString, so the column must not be NULL.
                l_extProp.Name = l_reader.GetString(l_dicColIdxList["PropertyName"]);

                // A NULL value is kept as null, not as an empty string. The script that is later
                // generated can then tell the two cases apart.
                if (l_reader.IsDBNull(l_dicColIdxList["PropertyValue"]))
                    l_extProp.Value = null;
                else
                {
                    l_extProp.Value = l_reader.GetString(l_dicColIdxList["PropertyValue"]);
                }
            }
            // The reader is closed explicitly rather than through a using block, so an exception
            // thrown inside the loop skips this line.
            l_reader.Close();
            #endregion
        }

        /// <summary>
        /// Loads extended properties for a single check, default, foreign key, primary key, unique
        /// constraint or trigger. p_constraint must be the type that p_constraintType names,
        /// because each case casts it directly and a mismatch throws InvalidCastException. p_tbl is
        /// only used to choose between the table-level and view-level helpers.
        /// </summary>
        protected void readExtendedProperties_Constraint_Trigger(SqlObjectName p_name, SqlObject_VectorCollection p_tbl, enum_TableConstraintType p_constraintType, object p_constraint, OdbcConnection p_conn)
        {
            #region FUNCTION_BODY

            #region SQL, SUPPORT 2008
            // The query text is the same one used for tables and columns; only the id bound to
            // major_id differs.
            string l_sqlCommand = @"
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
            #endregion


            OdbcCommand l_command = p_conn.CreateCommand();
            l_command.CommandText = l_sqlCommand;
            // Starts at -1, but every supported case in the switch overwrites it, and the default
            // case throws. So -1 is never bound as the parameter.
            int l_iConstraintId = -1;

            // These three locals capture, for the chosen constraint type, its id, the collection
            // to fill and the name to put in the level.
            ExtendedPropertyCollection l_extProperties = null;
            string l_strObjectName = null;
            SqlObjectName l_objName = null;

            #region
            enum_TableConstraintType l_constraintType = p_constraintType;
            // Each case casts p_constraint to the model type for that kind of constraint and pulls
            // out the same three pieces of data.
            switch (l_constraintType)
            {
                case enum_TableConstraintType.Check:
                    // Checks, defaults, foreign keys and triggers carry their own Object_ID, which
                    // matches major_id in sys.extended_properties.
                    l_iConstraintId = ((SqlObject_Check)p_constraint).Object_ID;
                    l_extProperties = ((SqlObject_Check)p_constraint).ExtendedProperties;
                    l_objName = ((SqlObject_Check)p_constraint).Name;
                    // A null name marks a system-named constraint, because the readers in this
                    // class store null in that case. The level is then built with a null object
                    // name.
                    if (l_objName != null)
                        l_strObjectName = l_objName.LastPartName;
                    else
                        l_strObjectName = null;
                    break;
                case enum_TableConstraintType.Default:
                    l_iConstraintId = ((SqlObject_Default)p_constraint).Object_ID;
                    l_extProperties = ((SqlObject_Default)p_constraint).ExtendedProperties;
                    l_objName = ((SqlObject_Default)p_constraint).Name;
                    if (l_objName != null)
                        l_strObjectName = l_objName.LastPartName;
                    else
                        l_strObjectName = null;
                    break;
                case enum_TableConstraintType.ForeignKey:
                    l_iConstraintId = ((SqlObject_ForeignKey)p_constraint).Object_ID;
                    l_extProperties = ((SqlObject_ForeignKey)p_constraint).ExtendedProperties;
                    l_objName = ((SqlObject_ForeignKey)p_constraint).Name;
                    if (l_objName != null)
                        l_strObjectName = l_objName.LastPartName;
                    else
                        l_strObjectName = null;
                    break;
                // NotContraint is the value used for triggers in this switch.
                case enum_TableConstraintType.NotContraint: // trigger
                    l_iConstraintId = ((SqlObject_Trigger)p_constraint).Object_ID;
                    l_extProperties = ((SqlObject_Trigger)p_constraint).ExtendedProperties;
                    l_objName = ((SqlObject_Trigger)p_constraint).Name;
                    if (l_objName != null)
                        l_strObjectName = l_objName.LastPartName;
                    else
                        l_strObjectName = null;
                    break;
                case enum_TableConstraintType.PrimarKey:
                    // Primary keys and unique constraints are index objects, so the id comes from
                    // Constraint_ID. readIndexInfo fills that from sys.objects only for PK and UQ
                    // rows. Their Name is a plain string, not a SqlObjectName.
                    l_iConstraintId = ((DB_Key_and_Index)p_constraint).Constraint_ID;
                    l_extProperties = ((DB_Key_and_Index)p_constraint).ExtendedProperties;
                    l_strObjectName = ((DB_Key_and_Index)p_constraint).Name;
                    break;
                case enum_TableConstraintType.Unique:
                    l_iConstraintId = ((DB_Key_and_Index)p_constraint).Constraint_ID;
                    l_extProperties = ((DB_Key_and_Index)p_constraint).ExtendedProperties;
                    l_strObjectName = ((DB_Key_and_Index)p_constraint).Name;
                    break;
                default:
                    throw new NotSupportedException();
            }
            #endregion

            // The positional ? in the SQL is bound to the constraint or trigger id chosen above.
            l_command.Parameters.AddWithValue("@P1", l_iConstraintId);


            OdbcDataReader l_reader = l_command.ExecuteReader();
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            while (l_reader.Read())
            {
                ExtendedProperty l_extProp = new ExtendedProperty();

                int l_iExtPropClass = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["class"]));
                int l_iExtPropMinorId = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["minor_id"]));

                bool l_bInTable = p_tbl is SqlObject_Table;

                // Triggers get a Table_Trigger or View_Trigger level, depending on the parent's
                // type.
                if (p_constraintType == enum_TableConstraintType.NotContraint)
                {
                    if (l_bInTable)
                        l_extProp.Level = ExtendedPropertyLevel.Table_Trigger(p_name[0], p_name[1], l_strObjectName);
                    else
                        l_extProp.Level = ExtendedPropertyLevel.View_Trigger(p_name[0], p_name[1], l_strObjectName);

                    // The property goes into the collection captured in the switch, which belongs
                    // to the constraint or trigger itself.
                    l_extProperties.Add(l_extProp);

                }
                else
                {
                    // For constraints the Level is assigned only when the parent is a
                    // SqlObject_Table. For any other parent the property is added without a Level
                    // being set here.
                    if (l_bInTable)
                        l_extProp.Level = ExtendedPropertyLevel.Table_Constraint(p_name[0], p_name[1], l_strObjectName);

                    l_extProperties.Add(l_extProp);
                }

                // Name and Value are read the same way as in the table and column reader, with
                // NULL values kept as null.
                l_extProp.Name = l_reader.GetString(l_dicColIdxList["PropertyName"]);

                if (l_reader.IsDBNull(l_dicColIdxList["PropertyValue"]))
                    l_extProp.Value = null;
                else
                {
                    l_extProp.Value = l_reader.GetString(l_dicColIdxList["PropertyValue"]);
                }

            }
            l_reader.Close();

            #endregion
        }

        /// <summary>
        /// Loads every CHECK constraint of the table named by p_name into p_tbl.Checks. It runs on
        /// m_conn rather than on a connection passed in by the caller. It looks columns up by name,
        /// so readFieldInfo must have filled p_tbl.Fields first.
        /// </summary>
        protected void readCheckInfo(SqlObjectName p_name, SqlObject_Table p_tbl)
        {
            #region FUNCTION_BODY

            // Returns one row per check. The left join to sys.columns on parent_column_id gives
            // the column name for a column-level check. For a table-level check that join matches
            // nothing, so the name comes back NULL.
            string l_strSQL = @"select ssche.name as 'SchemaName'
											 , st.name as 'TableName'
											 , scc.name as 'CheckName'
											 , scc.Is_system_named -- 0 or 1
											 , scc.definition as 'DefinitionOfCheck'
											 , scc.is_disabled -- means this check will not functional. use following sql to do this: ""ALTER TABLE [test1] noCHECK CONSTRAINT [CK5]""
											 , scc.is_not_for_replication -- 1 means 'CHECK NOT FOR REPLICATION', 0 means 'CHECK FOR REPLICATION'(default)
											 , scc.is_not_trusted -- 1 means CHECK constraint has not been verified by the system for all rows. To create 
											          -- this kind of check, use 'With nocheck' like following: 'ALTER TABLE [test1]  with nocheck ADD  CONSTRAINT [CK5] CHECK  (([col2]>=[col1] AND [col2]<(1000)))'
											 --, scc.parent_column_id
											 , sc.name as 'column name' -- if this is check is not for one column, this column will be NULL
                                                     , scc.object_id as [ObjectId]
                                                     , scc.type as [TypeID]
											from
											 sys.schemas ssche 
											 inner join sys.tables st on ssche.schema_id = st.schema_id
											 inner join sys.check_constraints scc on scc.parent_object_id = st.object_id
											 left join sys.columns sc  on  scc.parent_object_id  = sc.object_id and (sc.column_id = scc.parent_column_id)
											where scc.type='C'
												and ssche.name=? and st.name=?
											";

            // -------------------------------  load check list
            OdbcCommand l_command = m_conn.CreateCommand();
            // The two positional parameters bind, in order, to ssche.name=? and st.name=?.
            l_command.CommandText = l_strSQL;
            // p_name[0] is bound as the schema name, and the next line binds p_name[1] as the
            // table name.
            l_command.Parameters.AddWithValue("@P1", p_name[0]);
            l_command.Parameters.AddWithValue("@P2", p_name[1]);

            OdbcDataReader l_reader = l_command.ExecuteReader();
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            while (l_reader.Read())
            {
                string l_strCheckName = l_reader.GetString(l_dicColIdxList["CheckName"]);
                // Is_system_named decides below whether the check keeps its name or is treated as
                // unnamed.
                bool l_bIsSystemNamed = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["Is_system_named"])) == 1;

                string l_strDefinitionOfCheck = l_reader.GetString(l_dicColIdxList["DefinitionOfCheck"]);
                // A NULL column name becomes null here, which marks a table-level check.
                string l_strColumnName = (string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["column name"])));

                // The three flags below come back as 0 or 1; anything other than 1 counts as
                // false.
                bool l_bIsDisabled = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_disabled"])) == 1;
                bool l_bIsNotForReplication = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_not_for_replication"])) == 1;
                bool l_bIsNotTrusted = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_not_trusted"])) == 1;

                // create the sqlobject
                SqlObject_Check l_check = new SqlObject_Check();
                l_check.Table = p_tbl;
                l_check.RelatedColumn = null;
                if (l_strColumnName != null)
                {
                    // Finds the column by name in the already-loaded Fields. If the column were
                    // missing, the indexer would decide what happens.
                    l_check.RelatedColumn = p_tbl.Fields[l_strColumnName];
                }

                // System-named checks get a null Name. The CREATE script then leaves out the
                // CONSTRAINT clause so that the server generates a new name, and
                // generateScript_Check returns null for Drop.
                if (l_bIsSystemNamed)
                    l_check.Name = null;
                else
                    l_check.Name = new SqlObjectName(l_strCheckName);

                l_check.Definition = l_strDefinitionOfCheck;
                l_check.IsDisabled = l_bIsDisabled;
                l_check.IsNotForReplication = l_bIsNotForReplication;
                l_check.IsNotTrusted = l_bIsNotTrusted;
                // The object id is kept so that readExtendedProperties_Constraint_Trigger can
                // match the check's properties later.
                l_check.Object_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ObjectId"]));
                // sys.objects.type is char(2), so a check comes back as "C " with a trailing
                // space; Trim turns it into "C".
                l_check.TypeID = l_reader.GetString(l_dicColIdxList["TypeID"]).Trim();

                // save it
                p_tbl.Checks.Add(l_check);
            }
            l_reader.Close();

            #endregion
        }

        /// <summary>
        /// Loads every DML trigger on the table or view named by p_name into p_tbl.Triggers,
        /// together with the events that fire each trigger. The query returns one row per trigger
        /// per event, so rows are folded into trigger objects as they are read.
        /// </summary>
        protected void readTriggerInfo(SqlObjectName p_name, SqlObject_VectorCollection p_tbl, OdbcConnection p_conn)
        {
            #region FUNCTION_BODY

            // parent_class = 1 limits the result to triggers on tables or views, which the o.type
            // test narrows to 'U' or 'V'. Type 'TR' is a T-SQL trigger and 'TA' is a CLR trigger.
            // The join to sys.trigger_events multiplies each trigger by its event count. The ORDER
            // BY keeps one trigger's rows next to each other.
            string l_strSQL = @"SELECT s.name [TableSchemaName]
										, o.name [TableName]
										, s2.name [TriggerSchemaName]
										 , t.name [TriggerName]
										 , parent_class
										, t.is_disabled
										, t.is_not_for_replication
										, t.is_instead_of_trigger
										, ssc.definition [text]
										, ste.type_desc 'TriggerEventType'
										, ste.is_first
										, ste.is_last
                                                    , t.object_id [ObjectId]
                                                    , t.type [TypeID]
										FROM sys.triggers t 
										inner JOIN sys.objects o ON (t.parent_id = o.object_id )
										inner JOIN sys.schemas s ON o.schema_id = s.schema_id
										inner join sys.all_sql_modules ssc on ssc.object_id= t.object_id
										inner join sys.objects o2 on (t.object_id = o2.object_id)
										inner join sys.schemas s2 on s2.schema_id = o2.schema_id
										inner join sys.trigger_events ste on ste.object_id = t.object_id
										WHERE t.parent_class = 1 -- means table
											 and t.type in ('TR', 'TA')
                                                         --and (ssc.definition is not null)
                                                         and (o.type='U' or o.type='V')
											and s.name =? and o.name = ?
										order by [TableSchemaName], [TableName], [TriggerSchemaName], [TriggerName]
										";
            OdbcCommand l_command = p_conn.CreateCommand();
            l_command.CommandText = l_strSQL;
            // Binds the parent schema and then the parent name, in the order of the ? markers in
            // the WHERE clause.
            l_command.Parameters.AddWithValue("@P1", p_name[0]);
            l_command.Parameters.AddWithValue("@P2", p_name[1]);

            OdbcDataReader l_reader = l_command.ExecuteReader();
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            // Holds the trigger currently being built across loop iterations. A new object is
            // started only when the schema or name changes.
            SqlObject_Trigger l_tri = null;
            while (l_reader.Read())
            {
                string l_strTriggerSchema = l_reader.GetString(l_dicColIdxList["TriggerSchemaName"]);
                string l_strTriggerName = l_reader.GetString(l_dicColIdxList["TriggerName"]);
                // For example, a trigger fired by INSERT and UPDATE returns two rows. The first
                // row creates the trigger, and the second sees the same schema and name, so it
                // only adds an event.
                if (l_tri == null
                    || l_tri.Name[0] != l_strTriggerSchema
                    || l_tri.Name[1] != l_strTriggerName)
                {
                    l_tri = new SqlObject_Trigger();
                    string l_strTriggerScript = null;
                    // A NULL definition in sys.all_sql_modules is kept as a null Text.
                    if (!l_reader.IsDBNull(l_dicColIdxList["text"]))
                    {
                        l_strTriggerScript = l_reader.GetString(l_dicColIdxList["text"]);
                    }

                    bool l_bIsDisabled = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_disabled"])) == 1;
                    bool l_bIsNotForReplication = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_not_for_replication"])) == 1;
                    bool l_bIsInsteadOfTrigger = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_instead_of_trigger"])) == 1;

                    // create sqlobject
                    l_tri.Table = p_tbl;
                    // Name[0] and Name[1] on this two-part name are what the grouping test above
                    // compares against.
                    l_tri.Name = new SqlObjectName(l_strTriggerSchema, l_strTriggerName);
                    l_tri.Text = l_strTriggerScript;
                    // A trigger without readable text is flagged as encrypted, and
                    // generateScript_Table_Trigger_Create then returns null for it.
                    if (l_strTriggerScript == null)
                        l_tri.IsEncrypted = true;
                    l_tri.IsDisabled = l_bIsDisabled;
                    l_tri.IsNotForReplication = l_bIsNotForReplication;
                    l_tri.IsInsteadOfTrigger = l_bIsInsteadOfTrigger;
                    l_tri.Object_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ObjectId"]));
                    // Trims the char(2) type code, so "TR" or "TA" is stored without padding.
                    l_tri.TypeID = l_reader.GetString(l_dicColIdxList["TypeID"]).Trim();

                    // save it
                    p_tbl.Triggers.Add(l_tri);
                }

                // Every row contributes one event, including the row that created the trigger.
                DB_TriggerEvent l_event = new DB_TriggerEvent();

                string l_strTriggerEventType = l_reader.GetString(l_dicColIdxList["TriggerEventType"]);
                // is_first and is_last record whether the trigger is set to fire first or last for
                // this event type.
                bool l_bIsFirst = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_first"])) == 1;
                bool l_bIsLast = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_last"])) == 1;

                l_event.TriggerEventType = l_strTriggerEventType;
                l_event.First = l_bIsFirst;
                l_event.Last = l_bIsLast;
                l_tri.TriggerEvents.Add(l_event);
            }
            l_reader.Close();
            #endregion
        }

        /// <summary>
        /// Loads indexes, primary keys and unique constraints for the table or view named by p_name
        /// into p_tbl.Indexes. Primary keys and unique constraints are also linked to the table. A
        /// second pass then fetches the spatial settings of spatial indexes. Columns are looked up
        /// by name, so readFieldInfo must run first. The spatial pass uses p_tbl.Object_ID, which
        /// readFieldInfo also sets.
        /// </summary>
        protected void readIndexInfo(SqlObjectName p_name, SqlObject_VectorCollection p_tbl, OdbcConnection p_conn)
        {
            #region FUNCTION_BODY

            string l_strSQL;
            // ------ sql for ms 2005
            if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2005)
            {
                // SQL Server 2005 has no filtered indexes, so this variant selects an empty string
                // for filter_definition. That keeps the column set identical to the later variant,
                // so the reading code does not change.
                l_strSQL = @"select ss.name as 'SchemaName'
	                                             , st.name as 'TableName' 
	                                             , si.name as 'IndexName'
	                                             , si.Type as 'IndexType'
	                                             , si.Type_desc as 'IndexTypeDesc'
	                                             , si.Is_primary_key as 'IsPrimaryKey'
	                                             , si.is_unique_constraint as 'IsUniqueConstraint'
	                                             , si.Is_Unique as 'IsUniqueIndex'
	                                             , si.ignore_dup_key as 'IGNORE_DUP_KEY'
	                                             , si.is_padded as 'PAD_INDEX'
	                                             , si.is_disabled
	                                             , si.allow_row_locks as 'ALLOW_ROW_LOCKS'
	                                             , si.allow_page_locks as 'ALLOW_PAGE_LOCKS'
	                                             , sic.column_id
	                                             , sic.index_column_id
	                                             , sic.key_ordinal
	                                             , sc.name as 'ColumnName'
	                                             , sic.is_descending_key as 'IsDesc'
	                                             , sic.is_included_column as 'IsIncludedColumn'
                                                 , si.index_id as [IndexId]
                                                 , st2.object_id as [ConstraintId]
                                                 , isnull(sst.no_recompute, 0) [no_recompute]
                                                 , si.fill_factor
	                                             , case  when sxi.name is null then 0 else 1 end [IsXmlIndex]
	                                             , case when sxi.using_xml_index_id is null then 1 else 0 end [IsPrimaryXmlIndex]
	                                             , sxi.using_xml_index_id
	                                             , si2.name [using index name]
	                                             , sxi.secondary_type
	                                             , sxi.secondary_type_desc
                                                 , '' [filter_definition]
                                                 , skc.is_system_named
	                                            from 
	                                             sys.indexes si 
	                                             inner join sys.objects st on si.object_id  = st.object_id
	                                             INNER JOIN sys.schemas ss on ss.schema_id = st.schema_id
	                                             inner join sys.index_columns sic on sic.object_id = si.object_id and sic.index_id = si.index_id
	                                             inner join sys.columns sc on st.object_id = sc.object_id and sc.column_id = sic.column_id
                                                 left join sys.objects st2 on st2.schema_id= st.schema_id and st2.name = si.name and (st2.type = 'UQ' or st2.type='PK')
                                                 left join sys.stats sst on sst.object_id = si.object_id and sst.name = si.name
	                                             left join sys.xml_indexes sxi on sxi.object_id = si.object_id and si.index_id = sxi.index_id
	                                             left join sys.indexes si2 on si2.object_id = sxi.object_id and si2.index_id= sxi.using_xml_index_id	
                                                 left join sys.key_constraints skc on skc.parent_object_id = si.object_id and skc.name = si.name
	                                            where  si.type != 0 
		                                            and ss.name=? and st.name=?	
		                                            --	and si.type=3
                                                 order by ss.name, st.name, IsXmlIndex, sxi.using_xml_index_id asc, si.index_id, sic.key_ordinal
                                                ";
            }
            else if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2008
                || DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2012
                || DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2014
                || DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2016)
            {
                // Used for 2008 through 2016 and reads the real si.filter_definition. Heaps
                // (si.type 0) are left out in both variants. The ordering puts non-XML indexes
                // first, then primary XML indexes (whose using_xml_index_id is NULL, which sorts
                // first), then secondary ones. Within an index, rows follow key_ordinal.
                l_strSQL = @"select ss.name as 'SchemaName'
	                                             , st.name as 'TableName' 
	                                             , si.name as 'IndexName'
	                                             , si.Type as 'IndexType'
	                                             , si.Type_desc as 'IndexTypeDesc'
	                                             , si.Is_primary_key as 'IsPrimaryKey'
	                                             , si.is_unique_constraint as 'IsUniqueConstraint'
	                                             , si.Is_Unique as 'IsUniqueIndex'
	                                             , si.ignore_dup_key as 'IGNORE_DUP_KEY'
	                                             , si.is_padded as 'PAD_INDEX'
	                                             , si.is_disabled
	                                             , si.allow_row_locks as 'ALLOW_ROW_LOCKS'
	                                             , si.allow_page_locks as 'ALLOW_PAGE_LOCKS'
	                                             , sic.column_id
	                                             , sic.index_column_id
	                                             , sic.key_ordinal
	                                             , sc.name as 'ColumnName'
	                                             , sic.is_descending_key as 'IsDesc'
	                                             , sic.is_included_column as 'IsIncludedColumn'
                                                 , si.index_id as [IndexId]
                                                 , st2.object_id as [ConstraintId]
                                                 , isnull(sst.no_recompute, 0) [no_recompute]
                                                 , si.fill_factor
	                                             , case  when sxi.name is null then 0 else 1 end [IsXmlIndex]
	                                             , case when sxi.using_xml_index_id is null then 1 else 0 end [IsPrimaryXmlIndex]
	                                             , sxi.using_xml_index_id
	                                             , si2.name [using index name]
	                                             , sxi.secondary_type
	                                             , sxi.secondary_type_desc
                                                 , si.filter_definition [filter_definition]
                                                 , skc.is_system_named
	                                            from 
	                                             sys.indexes si 
	                                             inner join sys.objects st on si.object_id  = st.object_id
	                                             INNER JOIN sys.schemas ss on ss.schema_id = st.schema_id
	                                             inner join sys.index_columns sic on sic.object_id = si.object_id and sic.index_id = si.index_id
	                                             inner join sys.columns sc on st.object_id = sc.object_id and sc.column_id = sic.column_id
                                                 left join sys.objects st2 on st2.schema_id= st.schema_id and st2.name = si.name and (st2.type = 'UQ' or st2.type='PK')
                                                 left join sys.stats sst on sst.object_id = si.object_id and sst.name = si.name
	                                             left join sys.xml_indexes sxi on sxi.object_id = si.object_id and si.index_id = sxi.index_id
	                                             left join sys.indexes si2 on si2.object_id = sxi.object_id and si2.index_id= sxi.using_xml_index_id	
                                                 left join sys.key_constraints skc on skc.parent_object_id = si.object_id and skc.name = si.name
	                                            where  si.type != 0 
		                                            and ss.name=? and st.name=?	
		                                            --	and si.type=3
                                                 order by ss.name, st.name, IsXmlIndex, sxi.using_xml_index_id asc, si.index_id, sic.key_ordinal
                                                ";
            }
            else
            {
                // Any server version outside 2005 to 2016 stops the load here, before a command is
                // created.
                throw new Exception("Invalid Server Version");
            }

            // Unlike the other readers, this one disposes the command and the reader through using
            // blocks, so they are released even if a row fails.
            using (OdbcCommand l_command = p_conn.CreateCommand())
            {
                l_command.CommandText = l_strSQL;
                // Binds the schema and then the table name to ss.name=? and st.name=?.
                l_command.Parameters.AddWithValue("@P1", p_name[0]);
                l_command.Parameters.AddWithValue("@P2", p_name[1]);
                using (OdbcDataReader l_reader = l_command.ExecuteReader())
                {
                    Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
                    for (int i = 0; i < l_reader.FieldCount; i++)
                    {
                        // The name map is built once per reader from the result's aliases. The
                        // later conversions depend on the exact alias text, such as "using index
                        // name" with its spaces.
                        l_dicColIdxList.Add(l_reader.GetName(i), i);
                    }

                    // l_index and l_strIndexName carry the index being built from row to row. Each
                    // row holds one column of one index.
                    DB_Key_and_Index l_index = null;
                    string l_strIndexName = null;
                    while (l_reader.Read())
                    {
                        string l_strIndexName2 = l_reader.GetString(l_dicColIdxList["IndexName"]);
                        // A change of index name starts a new index object. Rows of one index are
                        // contiguous because the ORDER BY includes index_id.
                        if (l_strIndexName == null || l_strIndexName != l_strIndexName2)
                        {
                            l_index = new DB_Key_and_Index();
                            l_index.Table = p_tbl;
                            l_index.Name = l_strIndexName2;
                            l_strIndexName = l_strIndexName2;
                            // sys.indexes.type is 1 for clustered, 2 for nonclustered, 3 for XML
                            // and 4 for spatial. GenerateScript_PK_or_Unique_or_Index_Create
                            // branches on these values.
                            l_index.IndexStorageType = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IndexType"])); // 1 cluster, 2 nonclustered
                            l_index.IsPK = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsPrimaryKey"])) == 1;
                            l_index.IsUniqueConstraint = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsUniqueConstraint"])) == 1;
                            l_index.IsUnique = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsUniqueIndex"])) == 1;
                            l_index.IgnoreDupKeys = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IGNORE_DUP_KEY"])) == 1;
                            l_index.IsPadding = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["PAD_INDEX"])) == 1;
                            l_index.IsDisabled = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_disabled"])) == 1;
                            l_index.AllowRowLocks = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ALLOW_ROW_LOCKS"])) == 1;
                            l_index.AllowPageLocks = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ALLOW_PAGE_LOCKS"])) == 1;
                            l_index.NotReCompute = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["no_recompute"])) == 1;
                            l_index.Index_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IndexId"]));
                            l_index.FillFactor = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["fill_factor"]));

                            // ConstraintId comes from a left join that only matches PK or UQ
                            // objects. Elsewhere it is NULL, and Convert.ToInt32 would throw on
                            // DBNull, so it is read only in this case.
                            if (l_index.IsPK || l_index.IsUniqueConstraint)
                            {
                                l_index.Constraint_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ConstraintId"]));
                            }

                            // The as-cast assumes that primary-key and unique-constraint rows only
                            // arrive for a SqlObject_Table. For any other collection type it
                            // yields null.
                            if (l_index.IsPK)
                                (p_tbl as SqlObject_Table).PrimaryKey = l_index;
                            else if (l_index.IsUniqueConstraint)
                                (p_tbl as SqlObject_Table).Uniques.Add(l_index);

                            // XML indexes are recognised by a matching row in sys.xml_indexes.
                            l_index.IsXmlIndex = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsXmlIndex"])) == 1;
                            if (l_index.IsXmlIndex)
                            {
                                l_index.IsPrimaryXmlIndex = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsPrimaryXmlIndex"])) == 1;
                                // Secondary XML indexes also record the primary XML index they
                                // depend on and their purpose text (for example PATH or VALUE),
                                // which the CREATE script needs for USING XML INDEX ... FOR.
                                if (!l_index.IsPrimaryXmlIndex)
                                {
                                    l_index.UsingIndexName = l_reader.GetString(l_dicColIdxList["using index name"]);
                                    l_index.PurposeOfSecondaryXmlIndexType = l_reader.GetString(l_dicColIdxList["secondary_type_desc"]);
                                }
                            }

                            // A NULL filter becomes null. The empty string selected by the 2005
                            // query stays "", and the generator skips both.
                            l_index.IndexFilterDescription = l_reader.GetValue(l_dicColIdxList["filter_definition"]) == DBNull.Value ? null : l_reader.GetString(l_dicColIdxList["filter_definition"]);

                            // Storage type 4 marks a spatial index. Such indexes are completed in
                            // the second pass below and scripted by
                            // generateScript_SpatialIndex_Create.
                            if (l_index.IndexStorageType == 4)
                            {
                                l_index.IsSpatialIndex = true;

                            }
                            else
                            {
                                l_index.IsSpatialIndex = false;
                            }

                            // -- read unique or primary key constraint name
                            if (l_index.IsUniqueConstraint || l_index.IsPK)
                            {
                                // Only PK and UQ rows match sys.key_constraints, so
                                // is_system_named is read only for them. Converting its NULL for
                                // other indexes would throw.
                                bool l_bIsSystemNamed = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_system_named"])) == 1;
                                l_index.IsSystemNamed = l_bIsSystemNamed;
                            }

                            // Registers the index under both its id and its name. That is how
                            // readExtendedProperties_Table_View_Column_Index later finds it by
                            // index id.
                            p_tbl.Indexes.Add(l_index.Index_ID, l_index.Name, l_index);

                        }

                        // read index fields
                        string l_strColName = l_reader.GetString(l_dicColIdxList["ColumnName"]);
                        // Every row, including the one that created the index, adds one column to
                        // the current index.
                        bool l_bIsDesc = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsDesc"])) == 1;
                        bool l_bIsIncludedColumn = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsIncludedColumn"])) == 1;

                        // The column must already exist in Fields under this name.
                        DB_Field l_fld = p_tbl.Fields[l_strColName];

                        // Included columns have key_ordinal 0, so they sort ahead of the key
                        // columns in the result. They go into IncludedFields, which is rendered as
                        // the INCLUDE clause.
                        if (l_bIsIncludedColumn)
                        {
                            l_index.IncludedFields.Add(l_fld);
                        }
                        else
                        {
                            // Key columns keep their sort direction, which the CREATE INDEX script
                            // prints after each column name.
                            enum_SortDirection l_sortDirection = enum_SortDirection.ASC;
                            if (l_bIsDesc)
                            {
                                l_sortDirection = enum_SortDirection.DESC;
                            }

                            l_index.Fields.Add(new KeyValuePair<DB_Field, enum_SortDirection>(l_fld, l_sortDirection));
                        }
                    }
                    l_reader.Close();
                }
            }

            #region foreach index check if it be geometry or geography and create the index
            // Runs after the main reader is closed, because a second command on the same ODBC
            // connection could not run while that reader was still open.
            foreach (DB_Key_and_Index l_index in p_tbl.Indexes.Values)
            {
                if (l_index.IsSpatialIndex == true)
                {
                    using (OdbcCommand l_command = p_conn.CreateCommand())
                    {
                        // Joins the spatial index settings with their tessellation row. The
                        // tessellation join is a left join, so the grid and bounding-box columns
                        // may come back NULL.
                        l_command.CommandText = @"select idx.name
	                                                , idx.index_id
	                                                , spaIdx.spatial_index_type
	                                                , spaIdx.spatial_index_type_desc
	                                                , spaIdx.tessellation_scheme
	                                                , spaIdxTes.bounding_box_xmin
	                                                , spaIdxTes.bounding_box_ymin
	                                                , spaIdxTes.bounding_box_xmax
	                                                , spaIdxTes.bounding_box_ymax
	                                                , spaIdxTes.level_1_grid
	                                                , spaIdxTes.level_1_grid_desc
	                                                , spaIdxTes.level_2_grid
	                                                , spaIdxTes.level_2_grid_desc
	                                                , spaIdxTes.level_3_grid
	                                                , spaIdxTes.level_3_grid_desc
	                                                , spaIdxTes.level_4_grid
	                                                , spaIdxTes.level_4_grid_desc
	                                                , spaIdxTes.cells_per_object
	                                                from sys.indexes idx
                                                inner join sys.spatial_indexes spaIdx on idx.object_id = spaIdx.object_id and idx.index_id = spaIdx.index_id
                                                left join sys.spatial_index_tessellations spaIdxTes on idx.object_id = spaIdxTes.object_id and idx.index_id = spaIdxTes.index_id
                                                where idx.object_id = ? and idx.index_id = ?
                                                ";
                        // Binds the table's object id and the index id, in that order, to the two
                        // ? markers.
                        l_command.Parameters.AddWithValue("@P1", l_index.Table.Object_ID);
                        l_command.Parameters.AddWithValue("@P2", l_index.Index_ID);
                        using (OdbcDataReader l_reader = l_command.ExecuteReader())
                        {
                            // A spatial index with no settings row is treated as a load failure.
                            // The message names the table and the index.
                            if (!l_reader.Read())
                            {
                                throw new Exception(string.Format("Failed to load spatial index of {0}:{1}", l_index.Table.Name.ToString(), l_index.Name));
                            }

                            // The name map is built after the first Read here. The reader's column
                            // names are available either way.
                            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
                            for (int i = 0; i < l_reader.FieldCount; i++)
                            {
                                l_dicColIdxList.Add(l_reader.GetName(i), i);
                            }

                            // spatial_index_type is cast straight to enum_SpatialIndexType, and
                            // the choice below depends on that enum value.
                            l_index.Spatial_index_type = (enum_SpatialIndexType)Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["spatial_index_type"]));
                            l_index.Tessellation_scheme = l_reader.GetString(l_dicColIdxList["tessellation_scheme"]);
                            // Only geometry indexes have a bounding box; geography indexes leave
                            // the box fields unset.
                            if (l_index.Spatial_index_type == enum_SpatialIndexType.GEOMETRY)
                            {
                                l_index.Bounding_box_xmin = Convert.ToDouble(l_reader.GetValue(l_dicColIdxList["bounding_box_xmin"]));
                                l_index.Bounding_box_ymin = Convert.ToDouble(l_reader.GetValue(l_dicColIdxList["bounding_box_ymin"]));
                                l_index.Bounding_box_xmax = Convert.ToDouble(l_reader.GetValue(l_dicColIdxList["bounding_box_xmax"]));
                                l_index.Bounding_box_ymax = Convert.ToDouble(l_reader.GetValue(l_dicColIdxList["bounding_box_ymax"]));
                            }
                            // The four grid levels are cast to enum_SpatialIndexGridLevel, whose
                            // names are printed as-is in the GRIDS clause.
                            l_index.Level1 = (enum_SpatialIndexGridLevel)Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["level_1_grid"]));
                            l_index.Level2 = (enum_SpatialIndexGridLevel)Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["level_2_grid"]));
                            l_index.Level3 = (enum_SpatialIndexGridLevel)Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["level_3_grid"]));
                            l_index.Level4 = (enum_SpatialIndexGridLevel)Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["level_4_grid"]));
                            // cells_per_object becomes the CELLS_PER_OBJECT option of the CREATE
                            // SPATIAL INDEX script.
                            l_index.CellsPerObject = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["cells_per_object"]));
                        }
                    }
                }
            }
            #endregion

            #endregion

        }

        /// <summary>
        /// Loads every column of the table or view named by p_name into p_tbl.Fields, together with
        /// its data type, identity, default, computed-column and storage settings. It also stores
        /// the object's id and type code on p_tbl. It must run before the other readers, because
        /// they look columns up by id or name and reuse p_tbl.Object_ID. p_dataTypes must already
        /// hold every type that the columns use, keyed by schema and name.
        /// </summary>
        protected void readFieldInfo(
            SqlObjectName p_name,
            Dictionary<SqlObjectName, SqlObject_DataType> p_dataTypes,
            SqlObject_VectorCollection p_tbl,
            OdbcConnection p_conn)
        {
            #region FuNCTION_BODY
            // The 2005 query selects literal '0' for IsSparse, IsColumnSet and is_filestream,
            // because those catalog columns do not exist on that version. The 2008 query and the
            // 2012 to 2016 query read the real sc.is_sparse, sc.is_column_set and
            // sc.is_filestream. All variants order the rows by column_id.
            string l_strSQL;
            // ------ sql for ms 2005
            if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2005)
            {
                // the field infomation
                l_strSQL = @"SELECT	-- SECTION: Basic Info
										ss.name as 'SchemaName', -- table schema
										st.name as 'TableName', -- table name	
										sc.name as 'ColumnName', -- column name
										-- SECTION: DATA TYPE
										ss2.name as 'DataTypeSchema', -- column data type schema
										sty.name as 'DataType', -- column data type
										sc.max_length as 'MaxByteLength', -- the maximum length of column (valid only for following types: char, nchar, varchar, nvarchar, varbinary, xml, image, text, ntext )
										sc.precision as 'NumericPrec', -- precision, valid for following type: numeric, decimal, float, real, tinyint, smallint, int, bigint, smallmoney, money  
										sc.scale as 'NumericScale', -- number scale, valid for following type: numeric, decimal, tinyint, smallint, int, bigint, smallmoney, money  (compare with presicion, no real && float)
										--ic.character_set_name, --  character set name, could be 'UNICODE', 'iso_1', 'cp850', 'cp936' etc. if the column is not using unicode, the character set will be determined by the 'collation_name', that's why there's no need to specify character set during 'CREATE TABLE', valid for data type: char, nchar, text, ntext, varchar, nvarchar
										sc.collation_name as 'CollationName', -- collation name, like 'Chinese_PRC_CI_AS', 'French_CI_AS', 'Hebrew_CI_AS', 'SQL_Latin1_General_CP1_CI_AS', 'SQL_Latin1_General_CP850_BIN2', 'Thai_CI_AS', etc. , valid for data type: char, nchar, text, ntext, varchar, nvarchar
                                                sc.is_computed, -- is this column computed column?
                                                sc.is_xml_document, -- 1 means 'document', 0 means 'content'
                                                ss00.name [xml_collection_schema_name], 
                                                sxsc.name as [xml_collection_name],
										-- SECTION: Is ROWGUID column
										sc.is_rowguidcol as 'IsRowGuidCol', -- is rowguid column? value 0 means not, value 1 means yes
										-- SECTION: identity_expression
										si.name as [IdentityName], -- if this column is identity column, then this column should not be null, otherwise, this column isn't identity column
										si.seed_value as 'SeedValue', -- if not null, contains the seed value of the identity
										si.increment_value as 'IncrementValue', -- if not null, contains the increment value of the identity
                                                si.is_not_for_replication as 'IdentityIsNotForReplication', 
										-- SECTION: column_constraints, one column may have multiple constraints, each constraint could have a name or not(the null constraint's name will be ignore), the constraint type could be: null_constraint, key_constraint(PRIMARY KEY, FOREIGN KEY, UNIQUE, CHECK), single_column_reference constraint, default_constraint
										sc.is_nullable as 'IsNullable', -- is column nullable, the value could be 0 or 1
										'0' as 'IsSparse', -- is column sparse field, the value could be 0 or 1
										'0' as 'IsColumnSet', -- is column set field, the value could be 0 or 1
										sd.name as [ConstraintDefaultName],  -- the name of the constraint_default, if null, means no DEFAULT_constraint
										sd.is_system_named as 'IsTheDefaultUsingSystemName', -- whether the name of default_constraint is a system name(means user didn't give a name to this constraint), 1: means system; 0 means user-created name; NULL means non-default-constraint
										sd.definition as 'ColumnDefault' -- the default value of the column, the value could be NULL or a default value
                                                , st.object_id as [TableId]
                                                , st.type as [TypeID]
                                                , sc.column_id as [FieldId]
                                                , sd.object_id as [DefaultConstraintId]
                                                , sd.type as [DefaultConstraintTypeID]
                                                , scc.definition as [ComputedColumnDefinition]
                                                , scc.is_persisted as [IsComputedColumnPersisted]
                                                , '0' as [is_filestream]
										-- check, primary key, foreign key, unique will use 'ALTER TABLE' to add
										-- SECTION: end of Column matadata
										FROM sys.schemas ss 
											inner join sys.objects st on ss.schema_id = st.schema_id
											inner join  sys.columns sc on st.object_id = sc.object_id 
											inner join sys.types sty on sty.user_type_id= sc.user_type_id
											inner join sys.schemas ss2 on ss2.schema_id = sty.schema_id
											left join sys.identity_columns si on st.object_id = si.object_id and sc.column_id = si.column_id
											left join sys.default_constraints sd on sd.parent_column_id = sc.column_id and sd.parent_object_id = st.object_id
                                            left join sys.computed_columns scc on scc.object_id = st.object_id and scc.column_id = sc.column_id
                                            left join sys.xml_schema_collections sxsc on sc.xml_collection_id = sxsc.xml_collection_id
                                            left join sys.schemas ss00 on ss00.schema_id=sxsc.schema_id
										WHERE (ss.name=? and st.name =?)
										ORDER BY ss.name, st.name, sc.column_id
										";
            }
            // ------ sql for ms 2008
            else if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2008)
            {
                // the field infomation
                l_strSQL = @"SELECT	-- SECTION: Basic Info
										ss.name as 'SchemaName', -- table schema
										st.name as 'TableName', -- table name	
										sc.name as 'ColumnName', -- column name
										-- SECTION: DATA TYPE
										ss2.name as 'DataTypeSchema', -- column data type schema
										sty.name as 'DataType', -- column data type
										sc.max_length as 'MaxByteLength', -- the maximum length of column (valid only for following types: char, nchar, varchar, nvarchar, varbinary, xml, image, text, ntext )
										sc.precision as 'NumericPrec', -- precision, valid for following type: numeric, decimal, float, real, tinyint, smallint, int, bigint, smallmoney, money  
										sc.scale as 'NumericScale', -- number scale, valid for following type: numeric, decimal, tinyint, smallint, int, bigint, smallmoney, money  (compare with presicion, no real && float)
										--ic.character_set_name, --  character set name, could be 'UNICODE', 'iso_1', 'cp850', 'cp936' etc. if the column is not using unicode, the character set will be determined by the 'collation_name', that's why there's no need to specify character set during 'CREATE TABLE', valid for data type: char, nchar, text, ntext, varchar, nvarchar
										sc.collation_name as 'CollationName', -- collation name, like 'Chinese_PRC_CI_AS', 'French_CI_AS', 'Hebrew_CI_AS', 'SQL_Latin1_General_CP1_CI_AS', 'SQL_Latin1_General_CP850_BIN2', 'Thai_CI_AS', etc. , valid for data type: char, nchar, text, ntext, varchar, nvarchar
                                                sc.is_computed, -- is this column computed column?
                                                sc.is_xml_document, -- 1 means 'document', 0 means 'content'
                                                ss00.name [xml_collection_schema_name], 
                                                sxsc.name as [xml_collection_name],
										-- SECTION: Is ROWGUID column
										sc.is_rowguidcol as 'IsRowGuidCol', -- is rowguid column? value 0 means not, value 1 means yes
										-- SECTION: identity_expression
										si.name as [IdentityName], -- if this column is identity column, then this column should not be null, otherwise, this column isn't identity column
										si.seed_value as 'SeedValue', -- if not null, contains the seed value of the identity
										si.increment_value as 'IncrementValue', -- if not null, contains the increment value of the identity
                                                si.is_not_for_replication as 'IdentityIsNotForReplication', 
										-- SECTION: column_constraints, one column may have multiple constraints, each constraint could have a name or not(the null constraint's name will be ignore), the constraint type could be: null_constraint, key_constraint(PRIMARY KEY, FOREIGN KEY, UNIQUE, CHECK), single_column_reference constraint, default_constraint
										sc.is_nullable as 'IsNullable', -- is column nullable, the value could be 0 or 1
										sc.is_sparse as 'IsSparse', -- is column sparse field, the value could be 0 or 1
                                                sc.is_column_set 'IsColumnSet', -- is column set field, the value could be 0 or 1
										sd.name as [ConstraintDefaultName],  -- the name of the constraint_default, if null, means no DEFAULT_constraint
										sd.is_system_named as 'IsTheDefaultUsingSystemName', -- whether the name of default_constraint is a system name(means user didn't give a name to this constraint), 1: means system; 0 means user-created name; NULL means non-default-constraint
										sd.definition as 'ColumnDefault' -- the default value of the column, the value could be NULL or a default value
                                                , st.object_id as [TableId]
                                                , st.type as [TypeID]
                                                , sc.column_id as [FieldId]
                                                , sd.object_id as [DefaultConstraintId]
                                                , sd.type as [DefaultConstraintTypeID]
                                                , scc.definition as [ComputedColumnDefinition]
                                                , scc.is_persisted as [IsComputedColumnPersisted]
                                                , sc.is_filestream
										-- check, primary key, foreign key, unique will use 'ALTER TABLE' to add
										-- SECTION: end of Column matadata
										FROM sys.schemas ss 
											inner join sys.objects st on ss.schema_id = st.schema_id
											inner join  sys.columns sc on st.object_id = sc.object_id 
											inner join sys.types sty on sty.user_type_id= sc.user_type_id
											inner join sys.schemas ss2 on ss2.schema_id = sty.schema_id
											left join sys.identity_columns si on st.object_id = si.object_id and sc.column_id = si.column_id
											left join sys.default_constraints sd on sd.parent_column_id = sc.column_id and sd.parent_object_id = st.object_id
                                            left join sys.computed_columns scc on scc.object_id = st.object_id and scc.column_id = sc.column_id
                                            left join sys.xml_schema_collections sxsc on sc.xml_collection_id = sxsc.xml_collection_id
                                            left join sys.schemas ss00 on ss00.schema_id=sxsc.schema_id
										WHERE (ss.name=? and st.name =?)
										ORDER BY ss.name, st.name, sc.column_id
										";
            }
            else if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2012
                || DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2014 || DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2016)
            {
                // the field infomation
                l_strSQL = @"SELECT	-- SECTION: Basic Info
										ss.name as 'SchemaName', -- table schema
										st.name as 'TableName', -- table name	
										sc.name as 'ColumnName', -- column name
										-- SECTION: DATA TYPE
										ss2.name as 'DataTypeSchema', -- column data type schema
										sty.name as 'DataType', -- column data type
										sc.max_length as 'MaxByteLength', -- the maximum length of column (valid only for following types: char, nchar, varchar, nvarchar, varbinary, xml, image, text, ntext )
										sc.precision as 'NumericPrec', -- precision, valid for following type: numeric, decimal, float, real, tinyint, smallint, int, bigint, smallmoney, money  
										sc.scale as 'NumericScale', -- number scale, valid for following type: numeric, decimal, tinyint, smallint, int, bigint, smallmoney, money  (compare with presicion, no real && float)
										--ic.character_set_name, --  character set name, could be 'UNICODE', 'iso_1', 'cp850', 'cp936' etc. if the column is not using unicode, the character set will be determined by the 'collation_name', that's why there's no need to specify character set during 'CREATE TABLE', valid for data type: char, nchar, text, ntext, varchar, nvarchar
										sc.collation_name as 'CollationName', -- collation name, like 'Chinese_PRC_CI_AS', 'French_CI_AS', 'Hebrew_CI_AS', 'SQL_Latin1_General_CP1_CI_AS', 'SQL_Latin1_General_CP850_BIN2', 'Thai_CI_AS', etc. , valid for data type: char, nchar, text, ntext, varchar, nvarchar
                                                sc.is_computed, -- is this column computed column?
                                                sc.is_xml_document, -- 1 means 'document', 0 means 'content'
                                                ss00.name [xml_collection_schema_name], 
                                                sxsc.name as [xml_collection_name],
										-- SECTION: Is ROWGUID column
										sc.is_rowguidcol as 'IsRowGuidCol', -- is rowguid column? value 0 means not, value 1 means yes
										-- SECTION: identity_expression
										si.name as [IdentityName], -- if this column is identity column, then this column should not be null, otherwise, this column isn't identity column
										si.seed_value as 'SeedValue', -- if not null, contains the seed value of the identity
										si.increment_value as 'IncrementValue', -- if not null, contains the increment value of the identity
                                                si.is_not_for_replication as 'IdentityIsNotForReplication', 
										-- SECTION: column_constraints, one column may have multiple constraints, each constraint could have a name or not(the null constraint's name will be ignore), the constraint type could be: null_constraint, key_constraint(PRIMARY KEY, FOREIGN KEY, UNIQUE, CHECK), single_column_reference constraint, default_constraint
										sc.is_nullable as 'IsNullable', -- is column nullable, the value could be 0 or 1
										sc.is_sparse as 'IsSparse', -- is column sparse field, the value could be 0 or 1
                                                sc.is_column_set 'IsColumnSet', -- is column set field, the value could be 0 or 1
										sd.name as [ConstraintDefaultName],  -- the name of the constraint_default, if null, means no DEFAULT_constraint
										sd.is_system_named as 'IsTheDefaultUsingSystemName', -- whether the name of default_constraint is a system name(means user didn't give a name to this constraint), 1: means system; 0 means user-created name; NULL means non-default-constraint
										sd.definition as 'ColumnDefault' -- the default value of the column, the value could be NULL or a default value
                                                , st.object_id as [TableId]
                                                , st.type as [TypeID]
                                                , sc.column_id as [FieldId]
                                                , sd.object_id as [DefaultConstraintId]
                                                , sd.type as [DefaultConstraintTypeID]
                                                , scc.definition as [ComputedColumnDefinition]
                                                , scc.is_persisted as [IsComputedColumnPersisted]
                                                , sc.is_filestream
										-- check, primary key, foreign key, unique will use 'ALTER TABLE' to add
										-- SECTION: end of Column matadata
										FROM sys.schemas ss 
											inner join sys.objects st on ss.schema_id = st.schema_id
											inner join  sys.columns sc on st.object_id = sc.object_id 
											inner join sys.types sty on sty.user_type_id= sc.user_type_id
											inner join sys.schemas ss2 on ss2.schema_id = sty.schema_id
											left join sys.identity_columns si on st.object_id = si.object_id and sc.column_id = si.column_id
											left join sys.default_constraints sd on sd.parent_column_id = sc.column_id and sd.parent_object_id = st.object_id
                                            left join sys.computed_columns scc on scc.object_id = st.object_id and scc.column_id = sc.column_id
                                            left join sys.xml_schema_collections sxsc on sc.xml_collection_id = sxsc.xml_collection_id
                                            left join sys.schemas ss00 on ss00.schema_id=sxsc.schema_id
										WHERE (ss.name=? and st.name =?)
										ORDER BY ss.name, st.name, sc.column_id
										";
            }
            else
            {
                // Any version outside 2005 to 2016 stops the load here.
                throw new Exception("Invalid Server Version");
            }

            OdbcCommand l_command = p_conn.CreateCommand();
            l_command.CommandText = l_strSQL;
            // Binds the schema and then the object name, in the order of the ? markers in the
            // WHERE clause.
            l_command.Parameters.AddWithValue("@P1", p_name[0]);
            l_command.Parameters.AddWithValue("@P2", p_name[1]);

            // Each row is one column. Columns that also have an identity, a default, a computed
            // definition or an XML schema collection pick those values up through left joins.
            OdbcDataReader l_reader = l_command.ExecuteReader();
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            while (l_reader.Read())
            {
                // Object_ID and TypeID are written again on every row with the same values. If no
                // rows come back, both stay as they were before the call.
                p_tbl.Object_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["TableId"]));
                p_tbl.TypeID = l_reader.GetString(l_dicColIdxList["TypeID"]).Trim();

                DB_Field l_fld = new DB_Field();
                l_fld.Table = p_tbl;
                string l_strFieldName = l_reader.GetString(l_dicColIdxList["ColumnName"]);
                l_fld.Name = l_strFieldName;
                l_fld.Field_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["FieldId"]));
                // Stores the field under both its column_id and its name. The id lookup serves the
                // extended-property reader, and the name lookup serves the check, index and
                // foreign-key readers.
                p_tbl.Fields.Add(l_fld.Field_ID, l_fld.Name, l_fld);

                // ---- DATA TYPE
                string l_strDataTypeSchema = l_reader.GetString(l_dicColIdxList["DataTypeSchema"]);
                string l_strDataTypeName = l_reader.GetString(l_dicColIdxList["DataType"]);
                // Looks up the shared type definition by schema and name, so an unknown type
                // throws KeyNotFoundException. The per-column attributes below are then set on the
                // object returned by Clone, not on the dictionary entry itself.
                SqlObject_DataType l_dt = p_dataTypes[new SqlObjectName(l_strDataTypeSchema, l_strDataTypeName)].Clone();
                // common attribue
                l_dt.MaxLength = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["MaxByteLength"]));
                // Precision and scale are stored unsigned. They are 0 for types that do not use
                // them.
                l_dt.Precision = Convert.ToUInt32(l_reader.GetValue(l_dicColIdxList["NumericPrec"]));
                l_dt.Scale = Convert.ToUInt32(l_reader.GetValue(l_dicColIdxList["NumericScale"]));
                object l_objCollationName = l_reader.GetValue(l_dicColIdxList["CollationName"]);
                // Non-character columns return a NULL collation, which is stored as null so that
                // no COLLATE clause is generated.
                l_dt.CollationName = (string)Helper.DbNullToNull(l_objCollationName);

                // only for some special data type
                if (l_dt.Type == enum_DataType.dt_xml)
                {
                    // for xml type
                    int l_iIsXmlDocument = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_xml_document"]));
                    // is_xml_document = 1 means DOCUMENT, and every other value falls back to
                    // CONTENT. The value is written into the type clause only when a schema
                    // collection name is present.
                    if (l_iIsXmlDocument == 1)
                    {
                        l_dt.XscUsage = enum_XmlSchemaCollectionUsageType.DOCUMENT;
                    }
                    else
                    {
                        l_dt.XscUsage = enum_XmlSchemaCollectionUsageType.CONTENT;
                    }

                    string l_strXmlSchemaCollName_schema = (string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["xml_collection_schema_name"])));
                    string l_strXmlSchemaCollName = (string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["xml_collection_name"])));
                    // Only typed XML columns have a schema collection. An untyped column leaves
                    // XmlSchemaCollName untouched, and the generator checks that it is null or
                    // empty.
                    if (l_strXmlSchemaCollName_schema != null)
                    {
                        l_dt.XmlSchemaCollName = new SqlObjectName(l_strXmlSchemaCollName_schema, l_strXmlSchemaCollName);
                    }
                }

                l_fld.DataType = l_dt;


                // Computed columns get their definition and PERSISTED flag from
                // sys.computed_columns.
                bool l_bIsComputedColumn = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_computed"])) == 1;
                l_fld.IsComputedColumn = l_bIsComputedColumn;


                if (l_fld.IsComputedColumn)
                {
                    // Read only for computed columns, because the left join yields NULL otherwise
                    // and GetString would throw on it.
                    l_fld.ComputedColumnDefinition = l_reader.GetString(l_dicColIdxList["ComputedColumnDefinition"]);
                    l_fld.IsComputedColumnPersisted = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsComputedColumnPersisted"])) == 1;
                }

                // is_rowguidcol: 0 means no ROWGUIDCOL, and any other value turns it on.
                int l_iIsRowGuidCol = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsRowGuidCol"]));
                if (l_iIsRowGuidCol == 0)
                {
                    l_fld.IsRowGuidCol = false;
                }
                else
                {
                    l_fld.IsRowGuidCol = true;
                }

                // ----------------- Identity columns
                string l_strIdentityName = (string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["IdentityName"])));
                // A non-null identity name marks an identity column. Seed, increment and NOT FOR
                // REPLICATION then come from sys.identity_columns.
                if (l_strIdentityName != null)
                {
                    l_fld.IdentityInfo = new DB_Identity();
                    l_fld.IdentityInfo.Name = l_strIdentityName;
                    object l_objValue = l_reader.GetValue(l_dicColIdxList["SeedValue"]);
                    // Identity info is kept only when a seed value is present. A NULL seed drops
                    // the identity altogether, so no IDENTITY clause is generated for that column.
                    if (!(l_objValue is DBNull))
                    {
                        // The seed is widened to Int64 and the increment is converted to Int32,
                        // and GenerateScript_Field_Create prints both.
                        l_fld.IdentityInfo.Seed = Convert.ToInt64(l_objValue);
                        l_fld.IdentityInfo.Increase = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IncrementValue"]));
                        l_fld.IdentityInfo.NotForReplicate = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IdentityIsNotForReplication"])) == 1;
                    }
                    else
                    {
                        l_fld.IdentityInfo = null;
                    }
                }
                else
                {
                    l_fld.IdentityInfo = null;
                }

                // Nullability, sparse, column-set and filestream flags each come back as 0 or 1;
                // only 1 counts as true.
                int l_iIsNullable = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsNullable"]));
                l_fld.IsNullable = l_iIsNullable == 1;

                // On 2005 the query supplies the string '0', which Convert.ToInt32 parses as 0, so
                // sparse is always false there. The same holds for the column-set and filestream
                // flags below.
                int l_iIsSparse = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsSparse"]));
                l_fld.IsSparse = l_iIsSparse == 1;

                int l_iIsColumnSet = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsColumnSet"]));
                l_fld.IsColumnSet = l_iIsColumnSet == 1;

                int l_iIsFileStream = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_filestream"]));
                l_fld.IsFileStream = l_iIsFileStream == 1;

                // ----- default value
                string l_strDefaultValue = (string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["ColumnDefault"])));
                // Only a non-null default definition creates a default object. RelatedColumn
                // points back to the field so that the ADD DEFAULT ... FOR script can name the
                // column.
                if (l_strDefaultValue == null)
                {
                    l_fld.DefaultInfo = null;
                }
                else
                {
                    l_fld.DefaultInfo = new SqlObject_Default();
                    l_fld.DefaultInfo.RelatedColumn = l_fld;
                    l_fld.DefaultInfo.DefaultValue = l_strDefaultValue;

                    int l_iIsTheDefaultUsingSystemName = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["IsTheDefaultUsingSystemName"]));
                    // A user-given name (is_system_named = 0) is kept, while a system-generated
                    // one becomes null. The ADD script then leaves out the CONSTRAINT clause, and
                    // the DROP script is skipped.
                    if (l_iIsTheDefaultUsingSystemName == 0)
                    {
                        l_fld.DefaultInfo.Name = new SqlObjectName((string)(Helper.DbNullToNull(l_reader.GetValue(l_dicColIdxList["ConstraintDefaultName"]))));
                    }
                    else
                    {
                        l_fld.DefaultInfo.Name = null;
                    }
                    // The default's object id and trimmed type code are stored so that its
                    // extended properties can be matched and its existence checked later.
                    l_fld.DefaultInfo.Object_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["DefaultConstraintId"]));
                    l_fld.DefaultInfo.TypeID = l_reader.GetString(l_dicColIdxList["DefaultConstraintTypeID"]).Trim();
                }

                // Geometry and geography columns get a new Guid on every load.
                // generateScript_Table_Insert writes it as a $(guid) token in place of a ? marker.
                if (l_fld.DataType.Type == enum_DataType.dt_geometry || l_fld.DataType.Type == enum_DataType.dt_geography)
                {
                    l_fld.FldGuid = Guid.NewGuid();
                }
            }

            l_reader.Close();
            #endregion
        }

        /// <summary>
        /// Loads the foreign keys of the table named by p_name into p_tbl.ForeignKeys, with one
        /// parent/referenced column pair per key column. It runs on m_conn and looks parent columns
        /// up by name, so readFieldInfo must have filled Fields first.
        /// </summary>
        protected void readFKInfo(SqlObjectName p_name, SqlObject_Table p_tbl)
        {
            #region FUNCTION_BODY
            // Returns one row per foreign-key column. Ordering by key name and then
            // constraint_column_id keeps each key's rows together and in column order, and the
            // CREATE script relies on that order.
            string l_strSQL = @"select ss.name 'SchemaName'
											 , st.name 'TableName'
											 , sfk.name 'ForeignKeyName'
											 , sfk.delete_referential_action
											 , sfk.update_referential_action
											 , sfk.is_not_trusted
											 , sfk.is_not_for_replication
											 , sfk.is_disabled
                                                     , sfk.is_system_named
											 , sc1.name 'ParentColumnName'
											 , ss_ref.name 'ReferencedSchemaName'
											 , st_ref.name 'ReferencedTableName'
											 , sc2.name 'ReferencedColumnName'
                                                     , sfk.object_id [ObjectId]
                                                     , sfk.type [TypeID]
											from 
											 sys.foreign_keys sfk 
											 inner join sys.all_objects st on sfk.parent_object_id = st.object_id
											 inner join sys.schemas ss  on ss.schema_id = st.schema_id
											 inner join sys.foreign_key_columns sfkc on sfk.object_id = sfkc.constraint_object_id
											 inner join sys.columns sc1 on sc1.object_id = sfkc.parent_object_id and sc1.column_id = sfkc.parent_column_id
											 inner join sys.columns sc2 on sc2.object_id = sfkc.referenced_object_id and sc2.column_id = sfkc.referenced_column_id
											 inner join sys.all_objects st_ref on st_ref.object_id = sfkc.referenced_object_id
											 inner join sys.schemas ss_ref on ss_ref.schema_id = st_ref.schema_id
											where ss.name = ? and st.name = ?
											order by ss.name, st.name, sfk.name, sfkc.constraint_column_id
											";
            // The two positional parameters bind the schema and table name, in that order.
            OdbcCommand l_command = m_conn.CreateCommand();
            l_command.CommandText = l_strSQL;
            l_command.Parameters.AddWithValue("@P1", p_name[0]);
            l_command.Parameters.AddWithValue("@P2", p_name[1]);

            OdbcDataReader l_reader = l_command.ExecuteReader();
            Dictionary<string, int> l_dicColIdxList = new Dictionary<string, int>();
            for (int i = 0; i < l_reader.FieldCount; i++)
            {
                l_dicColIdxList.Add(l_reader.GetName(i), i);
            }

            // l_fk and l_strLastFKName carry the key being built across rows; a change of name
            // starts a new key.
            SqlObject_ForeignKey l_fk = null;
            string l_strLastFKName = null;
            while (l_reader.Read())
            {
                string l_strFKName = l_reader.GetString(l_dicColIdxList["ForeignKeyName"]);
                // The ORDER BY keeps each key's rows together.
                if (l_fk == null || l_strLastFKName != l_strFKName)
                {
                    // For example, a two-column key returns two rows with the same name. The first
                    // row creates the key and the second only appends its column pair.
                    l_strLastFKName = l_strFKName;
                    l_fk = new SqlObject_ForeignKey();
                    l_fk.Table = p_tbl;
                    l_fk.Name = new SqlObjectName(l_strFKName);
                    // The delete and update actions are kept as the raw catalog integers.
                    // SqlObject_ForeignKey.ReferenceActionDescription turns them into text when
                    // the script is generated.
                    l_fk.DeleteReferentialAction = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["delete_referential_action"]));
                    l_fk.IsDisabled = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_disabled"])) == 1;
                    l_fk.IsNotForReplication = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_not_for_replication"])) == 1;
                    l_fk.IsNotTrusted = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_not_trusted"])) == 1;
                    l_fk.UpdateReferentialAction = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["update_referential_action"]));
                    l_fk.Object_ID = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["ObjectId"]));
                    // The trimmed type code, together with Object_ID, is what the
                    // extended-property reader and the existence check work from.
                    l_fk.TypeID = l_reader.GetString(l_dicColIdxList["TypeID"]).Trim();

                    int l_iIsSystemNamed = Convert.ToInt32(l_reader.GetValue(l_dicColIdxList["is_system_named"]));
                    // A system-named key loses its name, so its CREATE script has no CONSTRAINT
                    // clause and generateScript_FK returns null for Drop.
                    if (l_iIsSystemNamed == 1)
                    {
                        l_fk.Name = null;
                    }

                    p_tbl.ForeignKeys.Add(l_fk);
                }

                // The referenced schema and table repeat on every row of a key. The CREATE script
                // only reads them from the first pair.
                string l_strParentColumnName = l_reader.GetString(l_dicColIdxList["ParentColumnName"]);
                string l_strReferenceSchema = l_reader.GetString(l_dicColIdxList["ReferencedSchemaName"]);
                string l_strReferenceTable = l_reader.GetString(l_dicColIdxList["ReferencedTableName"]);
                string l_strReferenceColumn = l_reader.GetString(l_dicColIdxList["ReferencedColumnName"]);

                // The parent column must exist in Fields under this name.
                DB_Field l_parentCol = p_tbl.Fields[l_strParentColumnName];
                DB_ReferencedColumn l_refCol = new DB_ReferencedColumn();
                l_refCol.SchemaName = l_strReferenceSchema;
                l_refCol.TableName = l_strReferenceTable;
                l_refCol.FieldName = l_strReferenceColumn;
                l_refCol.ParentFieldName = l_parentCol.Name;
                // Pairs are appended in constraint_column_id order. This keeps the FOREIGN
                // KEY(...) and REFERENCES (...) column lists lined up position by position.
                l_fk.ParentCol_refCol_list.Add(new KeyValuePair<DB_Field, DB_ReferencedColumn>(l_parentCol, l_refCol));
            }
            l_reader.Close();
            #endregion
        }


        /// <summary>
        /// Bit flags tested with &amp; against single enum_ScriptGenFlag values throughout the
        /// generators. Setting the property changes every script produced afterwards.
        /// </summary>
        public enum_ScriptGenFlag ScriptGenFlags
        {
            get { return m_scriptGenFlags; }
            set { m_scriptGenFlags = value; }
        }

        /// <summary>
        /// Builds the script block for a trigger: its text plus its extended properties for Create,
        /// a drop statement for Drop, or an existence query for IsExist. Every other script type
        /// returns null.
        /// </summary>
        protected SqlScriptBlock generateScript_Trigger(SqlObject_Trigger p_sqlObject, enum_SqlScriptType p_type)
        {
            #region FUNCTION_BODY
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = generateScript_Table_Trigger_Create(p_sqlObject);
                        // An encrypted trigger has no text, so no block is returned and its
                        // extended properties are not scripted either.
                        if (l_strScript == null)
                        {
                            return null;
                        }
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_strScript);

                        // Extended property scripts follow the trigger's own script in the same
                        // block, so they run after the trigger exists.
                        foreach (ExtendedProperty l_extProp in p_sqlObject.ExtendedProperties)
                        {
                            l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_extProp.GenerateCreateScript());
                        }

                        return l_block;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        // A trigger with no name cannot be targeted by DROP TRIGGER, so no block
                        // is produced.
                        if (p_sqlObject.Name == null)
                        {
                            return null; // no name trigger
                        }
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Trigger_Drop(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Drop, l_strScript);

                        return l_block;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        // The existence query comes from Helper.generate_is_exist_script, using
                        // the trigger and its parent table.
                        string l_strScript = this.generateScript_Table_Trigger_IsExist(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.IsExist, l_strScript);
                        return l_block;
                    }
                default:
                    return null;
            }

            #endregion
        }

        /// <summary>
        /// Wraps Helper.generate_is_exist_script for a trigger, passing its parent table. The drop
        /// builder embeds the result inside IF EXISTS(...).
        /// </summary>
        protected string generateScript_Table_Trigger_IsExist(SqlObject_Trigger p_sqlObject)
        {
            #region FUNCTION_BODY
            string l_strScript = Helper.generate_is_exist_script(p_sqlObject, p_sqlObject.Table);
            return l_strScript;
            #endregion
        }

        /// <summary>
        /// Same Create/Drop/IsExist dispatch as for triggers, applied to a foreign key. Create
        /// always returns a block, because an ALTER TABLE ... ADD FOREIGN KEY statement can always
        /// be built.
        /// </summary>
        protected SqlScriptBlock generateScript_FK(SqlObject_ForeignKey p_sqlObject, enum_SqlScriptType p_type)
        {
            #region FUNCTION_BODY
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = generateScript_Table_ForeignKey_Create(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_strScript);

                        foreach (ExtendedProperty l_extProp in p_sqlObject.ExtendedProperties)
                        {
                            l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_extProp.GenerateCreateScript());
                        }

                        return l_block;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        // Keys with a system-generated name are stored with a null Name, so no
                        // drop block is produced for them.
                        if (p_sqlObject.Name == null)
                        {
                            return null; // no name foreign key
                        }

                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_ForeignKey_Drop(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Drop, l_strScript);

                        return l_block;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_ForeignKey_IsExist(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.IsExist, l_strScript);
                        return l_block;
                    }
                default:
                    return null;
            }

            #endregion
        }

        /// <summary>
        /// Existence query for a foreign key, built by the shared helper from the key and its
        /// table.
        /// </summary>
        protected string generateScript_Table_ForeignKey_IsExist(SqlObject_ForeignKey p_sqlObject)
        {
            #region FUNCTION_BODY
            string l_strScript = Helper.generate_is_exist_script(p_sqlObject, p_sqlObject.Table);
            return l_strScript;

            #endregion
        }

        /// <summary>
        /// Block builder for a column default constraint, using the ALTER TABLE ... ADD ... DEFAULT
        /// ... FOR form for Create.
        /// </summary>
        protected SqlScriptBlock generateScript_Default(SqlObject_Default p_sqlObject, enum_SqlScriptType p_type)
        {
            #region FUNCTION_BODY
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = generateScript_Table_Default_Create(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_strScript);

                        foreach (ExtendedProperty l_extProp in p_sqlObject.ExtendedProperties)
                        {
                            l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_extProp.GenerateCreateScript());
                        }

                        return l_block;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        // Defaults with a system-generated name have a null Name, so no drop block
                        // is produced.
                        if (p_sqlObject.Name == null)
                        {
                            return null; // no name default
                        }

                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_Default_Drop(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Drop, l_strScript);

                        return l_block;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_Default_IsExist(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.IsExist, l_strScript);
                        return l_block;
                    }
                default:
                    return null;
            }

            #endregion
        }

        /// <summary>
        /// Existence query for a default, built from the default and its Table.
        /// </summary>
        protected string generateScript_Table_Default_IsExist(SqlObject_Default p_sqlObject)
        {
            #region FUNCTION_BODY
            string l_strScript = Helper.generate_is_exist_script(p_sqlObject, p_sqlObject.Table);
            return l_strScript;

            #endregion
        }

        /// <summary>
        /// Block builder for a CHECK constraint, with the same Create/Drop/IsExist branches as the
        /// other constraint builders.
        /// </summary>
        protected SqlScriptBlock generateScript_Check(SqlObject_Check p_sqlObject, enum_SqlScriptType p_type)
        {
            #region FUNCTION_BODY
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        // Passing true asks for the standalone ALTER TABLE ... ADD form, not the
                        // inline clause used inside CREATE TABLE.
                        string l_strScript = GenerateScript_Table_Check_Create(p_sqlObject, true);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_strScript);

                        foreach (ExtendedProperty l_extProp in p_sqlObject.ExtendedProperties)
                        {
                            l_block.Add(p_sqlObject, enum_SqlScriptType.Create, l_extProp.GenerateCreateScript());
                        }

                        return l_block;
                    }
                case enum_SqlScriptType.Drop:
                    {
                        // Checks with a system-generated name have a null Name, so no drop block
                        // is produced.
                        if (p_sqlObject.Name == null)
                        {
                            return null; // no name check
                        }

                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_Check_Drop(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.Drop, l_strScript);

                        return l_block;
                    }
                case enum_SqlScriptType.IsExist:
                    {
                        SqlScriptBlock l_block = new SqlScriptBlock();
                        string l_strScript = this.generateScript_Table_Check_IsExist(p_sqlObject);
                        l_block.Add(p_sqlObject, enum_SqlScriptType.IsExist, l_strScript);
                        return l_block;
                    }
                default:
                    return null;
            }

            #endregion
        }

        /// <summary>
        /// Existence query for a check constraint, built from the check and its Table.
        /// </summary>
        protected string generateScript_Table_Check_IsExist(SqlObject_Check p_sqlObject)
        {
            #region FUNCTION_BODY
            string l_strScript = Helper.generate_is_exist_script(p_sqlObject, p_sqlObject.Table);
            return l_strScript;
            #endregion
        }

        /// <summary>
        /// Returns DROP TABLE for the table. When DROP_UseIFExistCheck is set, the statement is
        /// guarded by generateScript_Table_IsExist.
        /// </summary>
        protected string generateScript_Table_Drop(SqlObject_Table p_sqlObject)
        {
            #region FUNCTION_BODY
            string l_strRet = "";
            l_strRet = string.Format(@"DROP TABLE {0};
                    ", p_sqlObject.Name.ToString());
            // With the flag set the result becomes "IF EXISTS(SELECT * FROM sys.objects WHERE
            // object_id = OBJECT_ID(N'<name>') AND type in ('U'))", then a newline, a tab and the
            // DROP TABLE statement.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                l_strRet = string.Format(@"IF EXISTS({0})
	{1}", this.generateScript_Table_IsExist(p_sqlObject), l_strRet);
            }
            #endregion
            return l_strRet;
        }

        /// <summary>
        /// Returns ALTER TABLE ... DROP CONSTRAINT for a named default. p_dft.Name must not be
        /// null; generateScript_Default checks this before calling.
        /// </summary>
        protected string generateScript_Table_Default_Drop(SqlObject_Default p_dft)
        {
            #region FUNCTION_BODY
            SqlObject_Table l_tbl = p_dft.Table;
            string l_strRet = string.Format(@"ALTER TABLE {0} DROP CONSTRAINT {1};", l_tbl.Name.ToString(), p_dft.Name.ToString());
            // The existence guard reuses the default's own IsExist query, so the drop runs only if
            // the constraint is present.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                l_strRet = string.Format(@"IF EXISTS({0})
	{1}", this.generateScript_Table_Default_IsExist(p_dft), l_strRet);
            }
            #endregion
            return l_strRet;
        }

        /// <summary>
        /// Drop statement for a named check constraint, guarded the same way when
        /// DROP_UseIFExistCheck is on. The name must be non-null, which generateScript_Check checks
        /// before calling.
        /// </summary>
        protected string generateScript_Table_Check_Drop(SqlObject_Check p_ck)
        {
            #region FUNCTION_BODY
            SqlObject_Table l_tbl = p_ck.Table;
            string l_strRet = string.Format(@"ALTER TABLE {0} DROP CONSTRAINT {1};", l_tbl.Name.ToString(), p_ck.Name.ToString());
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                l_strRet = string.Format(@"IF EXISTS({0})
	{1}", this.generateScript_Table_Check_IsExist(p_ck), l_strRet);
            }
            #endregion
            return l_strRet;
        }

        /// <summary>
        /// Drop statement for a named foreign key, optionally wrapped in IF EXISTS.
        /// generateScript_FK checks for a null name before calling.
        /// </summary>
        protected string generateScript_Table_ForeignKey_Drop(SqlObject_ForeignKey p_fk)
        {
            #region FUNCTION_BODY
            SqlObject_Table l_tbl = p_fk.Table;
            string l_strRet = string.Format(@"ALTER TABLE {0} DROP CONSTRAINT {1};", l_tbl.Name.ToString(), p_fk.Name.ToString());
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                l_strRet = string.Format(@"IF EXISTS({0})
	{1}", this.generateScript_Table_ForeignKey_IsExist(p_fk), l_strRet);
            }
            #endregion
            return l_strRet;
        }

        /// <summary>
        /// DROP TRIGGER uses only the trigger's own name, not the table's, because triggers are
        /// dropped by their schema-qualified name.
        /// </summary>
        protected string generateScript_Trigger_Drop(SqlObject_Trigger p_tri)
        {
            #region FUNCTION_BODY
            string l_strRet = string.Format(@"DROP TRIGGER {0};", p_tri.Name.ToString());
            if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
            {
                l_strRet = string.Format(@"IF EXISTS({0})
	{1}", this.generateScript_Table_Trigger_IsExist(p_tri), l_strRet);
            }
            #endregion
            return l_strRet;
        }

        /// <summary>
        /// Builds ALTER TABLE &lt;table&gt; ADD [CONSTRAINT &lt;name&gt;] FOREIGN KEY(&lt;cols&gt;)
        /// REFERENCES &lt;schema&gt;.&lt;table&gt;(&lt;refcols&gt;) ON DELETE &lt;action&gt; ON
        /// UPDATE &lt;action&gt;. NOT FOR REPLICATION is appended when that flag is set.
        /// </summary>
        protected string generateScript_Table_ForeignKey_Create(SqlObject_ForeignKey p_object)
        {
            #region FUNCTION_BODY

            StringBuilder l_sb = new StringBuilder();

            SqlObject_Table l_tbl = p_object.Table;

            l_sb.AppendFormat(@"ALTER TABLE {0} ADD ", l_tbl.Name.ToString());

            // The CONSTRAINT clause is written only for a key with a non-empty name. Otherwise the
            // server generates a name when the script runs.
            if (p_object.Name != null && p_object.Name.SubPartCount > 0)
            {
                l_sb.AppendFormat(@"CONSTRAINT {0} ", p_object.Name.ToString());
            }

            l_sb.Append(@"FOREIGN KEY(");
            bool l_bFirstField = true;
            // Parent columns are written in list order, with ", " before every column except the
            // first.
            foreach (KeyValuePair<DB_Field, DB_ReferencedColumn> l_para in p_object.ParentCol_refCol_list)
            {
                if (!l_bFirstField)
                    l_sb.Append(", ");
                l_bFirstField = false;
                l_sb.AppendFormat(@"{0}", SqlObjectName.ToSqlStandardName(l_para.Key.Name));
            }
            // The list must hold at least one pair. The referenced schema and table are taken from
            // the first pair, because every column of one key references the same table.
            string l_strReferenceSchema = p_object.ParentCol_refCol_list[0].Value.SchemaName;
            string l_strReferenceTable = p_object.ParentCol_refCol_list[0].Value.TableName;
            l_sb.AppendFormat(@") REFERENCES {0}.{1}(", SqlObjectName.ToSqlStandardName(l_strReferenceSchema), SqlObjectName.ToSqlStandardName(l_strReferenceTable));
            l_bFirstField = true;
            // The referenced columns are written in the same order, so the nth parent column lines
            // up with the nth referenced column.
            foreach (KeyValuePair<DB_Field, DB_ReferencedColumn> l_para in p_object.ParentCol_refCol_list)
            {
                if (!l_bFirstField)
                    l_sb.Append(", ");
                l_bFirstField = false;
                l_sb.AppendFormat(@"{0}", SqlObjectName.ToSqlStandardName(l_para.Value.FieldName));
            }

            // The catalog's integer actions are turned into their SQL wording by
            // SqlObject_ForeignKey.ReferenceActionDescription.
            l_sb.AppendFormat(@") ON DELETE {0} ON UPDATE {1}", SqlObject_ForeignKey.ReferenceActionDescription(p_object.DeleteReferentialAction),
                                    SqlObject_ForeignKey.ReferenceActionDescription(p_object.UpdateReferentialAction));

            if (p_object.IsNotForReplication)
            {
                l_sb.Append(" NOT FOR REPLICATION");
            }

            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// The CREATE script for a trigger is its stored definition text, unchanged. Encrypted
        /// triggers return null, and the block builder takes that as nothing to script.
        /// </summary>
        protected string generateScript_Table_Trigger_Create(SqlObject_Trigger p_tri)
        {
            #region FUNCTION_BODY
            if (p_tri.IsEncrypted)
                return null;
            return p_tri.Text;
            #endregion
        }

        /// <summary>
        /// Builds a CHECK constraint clause. With bUsingAlterTable it produces a full ALTER TABLE
        /// statement; without it, the clause is suitable for embedding in CREATE TABLE.
        /// </summary>
        internal string GenerateScript_Table_Check_Create(SqlObject_Check p_ck, bool bUsingAlterTable)
        {
            #region FUNCTION_BODY
            SqlObject_Table l_tbl = p_ck.Table;
            string l_strRet = "";
            if (bUsingAlterTable == true)
            {
                l_strRet += string.Format(@"ALTER TABLE {0} ADD ", l_tbl.Name.ToString());
            }

            // The CONSTRAINT clause is left out for a system-named check, whose Name is null.
            if (p_ck.Name != null)
            {
                l_strRet += string.Format(@"CONSTRAINT {0} ", p_ck.Name.ToString());
            }

            l_strRet += "CHECK ";

            // NOT FOR REPLICATION goes between CHECK and the expression, as T-SQL requires.
            if (p_ck.IsNotForReplication)
            {
                l_strRet += "NOT FOR REPLICATION ";
            }

            // The definition must be non-empty after trimming, because its first and last
            // characters are read directly.
            string l_strDefinition = p_ck.Definition.Trim();
            // Adds parentheses only when the trimmed text does not both start with "(" and end
            // with ")". For example, "[a]>0" becomes "([a]>0)", while "([a]>0)" stays as it is.
            if (l_strDefinition[0] != '(' || l_strDefinition[l_strDefinition.Length - 1] != ')')
            {
                l_strDefinition = "(" + l_strDefinition + ")";
            }
            l_strRet += l_strDefinition;
            return l_strRet;
            #endregion

        }

        /// <summary>
        /// Builds ALTER TABLE &lt;table&gt; ADD [CONSTRAINT &lt;name&gt;] DEFAULT &lt;value&gt; FOR
        /// &lt;column&gt;. The value text comes from the catalog and is inserted without changes.
        /// </summary>
        protected string generateScript_Table_Default_Create(SqlObject_Default p_sqlObject_Default)
        {
            #region FUNCTION_BODY
            SqlObject_Table l_tbl = p_sqlObject_Default.Table;

            string l_strRet = string.Format(@"ALTER TABLE {0} ADD ", l_tbl.Name.ToString());


            if (p_sqlObject_Default.Name != null)
            {
                l_strRet += string.Format(@"CONSTRAINT {0} ", p_sqlObject_Default.Name.ToString());

            }

            // RelatedColumn must be set. readFieldInfo sets it to the owning field when it creates
            // the default.
            l_strRet += string.Format(@"DEFAULT {0} FOR {1}", p_sqlObject_Default.DefaultValue, SqlObjectName.ToSqlStandardName(p_sqlObject_Default.RelatedColumn.Name));
            return l_strRet;
            #endregion
        }

        /// <summary>
        /// Builds a SELECT that lists every column of the collection not excluded by the SELECT_*
        /// flags, optionally followed by the extra GUID column. When ALL_GenerateCommentForParam is
        /// set, it is preceded by a block of parameter-description comment lines.
        /// </summary>
        protected string generateScript_Table_Select(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            StringBuilder l_sbParam = new StringBuilder();
            StringBuilder l_sbSQL = new StringBuilder();


            // Header line of the parameter block. The same header is appended again after the last
            // column, so the block is bracketed.
            l_sbParam.AppendLine(generateCommentForParam(-1, null, enum_ParameterType.IN, null));

            l_sbSQL.Append("SELECT ");

            bool l_bFirstField = true;
            int l_iParaIndex = 0;

            // Each exclusion flag is copied once into a local, so the loop below tests plain
            // booleans.
            bool l_bExcludeBinaryField = false;
            bool l_bExcludeVarBinaryField = false;
            bool l_bExcludeImageField = false;
            bool l_bExcludeComputedField = false;
            bool l_bExcludeTimestampField = false;
            bool l_bExcludeColumnSetField = false;

            // ----------options
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeBinaryField) != 0)
            {
                l_bExcludeBinaryField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeVarBinaryField) != 0)
            {
                l_bExcludeVarBinaryField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeImageField) != 0)
            {
                l_bExcludeImageField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeComputedField) != 0)
            {
                l_bExcludeComputedField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeTimestampField) != 0)
            {
                l_bExcludeTimestampField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_ExcludeColumnSetField) != 0)
            {
                l_bExcludeColumnSetField = true;
            }

            // ------options
            bool l_bAdditionalGuidField = false;
            // The extra GUID column name is chosen once per generator and cached in m_udf under
            // UDF_AdditionalGuidField.
            string l_strAdditionalGuidFldName = null;
            if ((m_scriptGenFlags & enum_ScriptGenFlag.SELECT_UseAdditionalGuidField) != 0)
            {
                l_bAdditionalGuidField = true;

                if (m_udf.ContainsKey(UDF_AdditionalGuidField))
                {
                    l_strAdditionalGuidFldName = (string)m_udf[UDF_AdditionalGuidField];
                }
                else
                {
                    // Tries AdditionalGuid_00, then _01, _02 and so on, until the name does not
                    // collide with a field of this table. For example, a table that already has
                    // AdditionalGuid_00 gets AdditionalGuid_01.
                    int i = 0;
                    l_strAdditionalGuidFldName = string.Format("AdditionalGuid_{0:D2}", i);
                    while (p_tbl.Fields.ContainsKey(l_strAdditionalGuidFldName))
                    {
                        i += 1;
                        l_strAdditionalGuidFldName = string.Format("AdditionalGuid_{0:D2}", i);
                    }

                    // Caching the name means that later SELECT, INSERT and CREATE TABLE scripts
                    // use the same column name.
                    m_udf.Add(UDF_AdditionalGuidField, l_strAdditionalGuidFldName);
                }
            }

            // ------
            foreach (string l_aKey in p_tbl.Fields.Keys)
            {
                // Fields are visited in the order the Fields collection enumerates its keys.
                DB_Field l_fld = p_tbl.Fields[l_aKey];

                // varbinary(max) is dropped when either the varbinary flag or the image flag is
                // set. Column sets, computed, timestamp, binary, varbinary and image columns are
                // each dropped only by their own flag.
                if ((l_fld.IsComputedColumn && l_bExcludeComputedField)
                    || (l_fld.IsColumnSet && l_bExcludeColumnSetField)
                    || (l_fld.DataType.Type == enum_DataType.dt_timestamp && l_bExcludeTimestampField)
                    || (l_fld.DataType.Type == enum_DataType.dt_binary && l_bExcludeBinaryField)
                    || (l_fld.DataType.Type == enum_DataType.dt_varbinary && l_bExcludeVarBinaryField)
                    || (l_fld.DataType.Type == enum_DataType.dt_varbinary_max && (l_bExcludeVarBinaryField || l_bExcludeImageField))
                    || (l_fld.DataType.Type == enum_DataType.dt_image && l_bExcludeImageField))
                {
                    continue;
                }


                // A comma goes before every listed column except the first one actually written,
                // so excluded columns never leave a stray separator.
                if (!l_bFirstField)
                    l_sbSQL.Append(", ");

                // Each listed column gets a comment line with index, name, OTHER and the bracketed
                // field name. The index counts only the columns actually written, starting at 0.
                l_sbParam.AppendLine(generateCommentForParam(l_iParaIndex, string.Format(@"", l_iParaIndex + 1), enum_ParameterType.OTHER, SqlObjectName.ToSqlStandardName(l_fld.Name)));

                l_sbSQL.Append(SqlObjectName.ToSqlStandardName(l_fld.Name));


                l_bFirstField = false;
                l_iParaIndex += 1;


            }

            // The GUID column, when requested, always comes last in the list and in the parameter
            // block.
            if (l_bAdditionalGuidField)
            {
                if (!l_bFirstField)
                    l_sbSQL.Append(", ");

                l_sbParam.AppendLine(generateCommentForParam(l_iParaIndex, string.Format(@"", l_iParaIndex + 1), enum_ParameterType.OTHER, SqlObjectName.ToSqlStandardName(l_strAdditionalGuidFldName)));

                l_sbSQL.Append(SqlObjectName.ToSqlStandardName(l_strAdditionalGuidFldName));

                l_bFirstField = false;
                l_iParaIndex += 1;
            }



            // FROM and the table name go on a new line after the column list.
            l_sbSQL.AppendFormat(@"
FROM {0};", p_tbl.Name.ToString());
            l_sbSQL.AppendLine();

            l_sbParam.AppendLine(generateCommentForParam(-1, null, enum_ParameterType.IN, null));

            // The parameter block comes before the SQL. With comments turned off, each AppendLine
            // of an empty string still adds a blank line.
            return l_sbParam.Append(l_sbSQL.ToString()).ToString();
            #endregion
        }

        /// <summary>
        /// Produces one parameter-description comment line, or an empty string when
        /// ALL_GenerateCommentForParam is off. A null name selects the header line, whose fields
        /// are separated by semicolons.
        /// </summary>
        protected string generateCommentForParam(int p_nIndex, string p_strName, enum_ParameterType p_paramType, string p_strFldName)
        {
            #region FUNCTION_BODY
            if ((m_scriptGenFlags & enum_ScriptGenFlag.ALL_GenerateCommentForParam) != 0)
            {
                if (p_strName == null)
                    return @"--@#==Index;ParameterName;ParameterType;FieldName";
                // For example, index 0, name "@P1", type IN and field "[Col]" give
                // "--@#--0;@P1;IN;[Col]", because the enum value is printed through its ToString.
                return string.Format(@"--@#--{0};{1};{2};{3}", p_nIndex, p_strName, p_paramType, p_strFldName);
            }
            return "";
            #endregion
        }


        /// <summary>
        /// Builds INSERT &lt;table&gt; (&lt;cols&gt;) VALUES (&lt;markers&gt;) for every column not
        /// excluded by the INSERT_* flags. A matching parameter-description block comes first, so
        /// the ? markers can be bound in order.
        /// </summary>
        protected string generateScript_Table_Insert(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            StringBuilder l_sbParam = new StringBuilder();
            StringBuilder l_sbSQL = new StringBuilder();


            l_sbParam.AppendLine(generateCommentForParam(-1, null, enum_ParameterType.IN, null));

            // INSERT is written without INTO, which T-SQL accepts.
            l_sbSQL.AppendFormat(@"INSERT {0} (", p_tbl.Name.ToString());

            bool l_bFirstField = true;
            int l_iParaIndex = 0;

            bool l_bAdditionalGuidField = false;
            string l_strAdditionalGuidFldName = null;
            // Uses the same cached GUID column name as the SELECT and CREATE TABLE builders, or
            // picks and caches one by the same _00, _01 search.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_UseAdditionalGuidField) != 0)
            {
                l_bAdditionalGuidField = true;
                if (m_udf.ContainsKey(UDF_AdditionalGuidField))
                {
                    l_strAdditionalGuidFldName = (string)m_udf[UDF_AdditionalGuidField];
                }
                else
                {
                    int i = 0;
                    l_strAdditionalGuidFldName = string.Format("AdditionalGuid_{0:D2}", i);
                    while (p_tbl.Fields.ContainsKey(l_strAdditionalGuidFldName))
                    {
                        i += 1;
                        l_strAdditionalGuidFldName = string.Format("AdditionalGuid_{0:D2}", i);
                    }

                    m_udf.Add(UDF_AdditionalGuidField, l_strAdditionalGuidFldName);
                }
            }

            bool l_bExcludeBinaryField = false;
            bool l_bExcludeVarBinaryField = false;
            bool l_bExcludeImageField = false;
            bool l_bExcludeComputedField = false;
            bool l_bExcludeTimestampField = false;
            bool l_bExcludeColumnSetField = false;
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeBinaryField) != 0)
            {
                l_bExcludeBinaryField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeVarBinaryField) != 0)
            {
                l_bExcludeVarBinaryField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeImageField) != 0)
            {
                l_bExcludeImageField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeComputedField) != 0)
            {
                l_bExcludeComputedField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeTimestampField) != 0)
            {
                l_bExcludeTimestampField = true;
            }
            if ((m_scriptGenFlags & enum_ScriptGenFlag.INSERT_ExcludeColumnSetField) != 0)
            {
                l_bExcludeColumnSetField = true;
            }

            // The VALUES list is built alongside the column list, so the two stay aligned position
            // by position.
            StringBuilder l_sbValues = new StringBuilder();
            foreach (string l_aKey in p_tbl.Fields.Keys)
            {
                DB_Field l_fld = p_tbl.Fields[l_aKey];

                // dt_varbinary_max columns pass every one of these tests, so they are always
                // inserted.
                if ((l_fld.IsComputedColumn && l_bExcludeComputedField)
                    || (l_fld.DataType.Type == enum_DataType.dt_timestamp && l_bExcludeTimestampField)
                    || (l_fld.DataType.Type == enum_DataType.dt_binary && l_bExcludeBinaryField)
                    || (l_fld.DataType.Type == enum_DataType.dt_varbinary && l_bExcludeVarBinaryField)
                    || (l_fld.DataType.Type == enum_DataType.dt_image && l_bExcludeImageField)
                    || (l_fld.IsColumnSet && l_bExcludeColumnSetField))
                {
                    continue;
                }


                // Separators are added to both lists together, so the nth column always lines up
                // with the nth value.
                if (!l_bFirstField)
                {
                    l_sbSQL.Append(", ");
                    l_sbValues.Append(", ");
                }


                // Parameters are numbered from @P1 in the order the columns are written. For
                // example, the third column written gets index 2 and the name @P3.
                l_sbParam.AppendLine(generateCommentForParam(l_iParaIndex, string.Format(@"@P{0}", l_iParaIndex + 1), enum_ParameterType.IN, SqlObjectName.ToSqlStandardName(l_fld.Name)));

                l_sbSQL.Append(SqlObjectName.ToSqlStandardName(l_fld.Name));

                // A field whose FldGuid was never assigned gets a ? marker. Geometry and geography
                // fields, which readFieldInfo gives a Guid, get a $(guid) token made from that
                // value.
                if (l_fld.FldGuid == Guid.Empty)
                {
                    l_sbValues.Append("?");
                }
                else
                {
                    l_sbValues.AppendFormat("$({0})", l_fld.FldGuid.ToString());
                }

                l_bFirstField = false;
                l_iParaIndex += 1;
            }
            // The GUID column is appended last, with its own ? marker and the next @P number.
            if (l_bAdditionalGuidField)
            {
                if (!l_bFirstField)
                {
                    l_sbSQL.Append(", ");
                    l_sbValues.Append(", ");
                }
                l_sbValues.Append("?");

                l_sbParam.AppendLine(generateCommentForParam(l_iParaIndex, string.Format("@P{0}", (l_iParaIndex + 1)), enum_ParameterType.IN, l_strAdditionalGuidFldName));

                l_sbSQL.Append(l_strAdditionalGuidFldName);

                l_bFirstField = false;
                l_iParaIndex += 1;
            }

            // VALUES starts on its own line, and the statement ends with ");" and a blank line.
            l_sbSQL.AppendLine(@") VALUES (");
            l_sbSQL.Append(l_sbValues.ToString());
            l_sbSQL.AppendLine(@");");
            l_sbSQL.AppendLine();

            l_sbParam.AppendLine(generateCommentForParam(-1, null, enum_ParameterType.IN, null));

            return l_sbParam.Append(l_sbSQL.ToString()).ToString();

            #endregion
        }

        /// <summary>
        /// Returns the statements to run before bulk-inserting rows. Identity insert is turned on
        /// only for tables with an identity field. Constraint checking and triggers are switched
        /// off for any collection. generateScript_Table_PostInsert reverses each step.
        /// </summary>
        protected string generateScript_Table_PreInsert(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();

            // Only a SqlObject_Table can report an identity field, so views skip the SET
            // IDENTITY_INSERT line.
            if (p_tbl is SqlObject_Table)
                if ((p_tbl as SqlObject_Table).HasIdentityField)
                {
                    l_sb.AppendFormat(@"SET IDENTITY_INSERT {0} ON;
", p_tbl.Name.ToString());
                }

            // NOCHECK CONSTRAINT ALL stops check and foreign-key constraints from rejecting rows
            // during the load.
            l_sb.AppendFormat(@"ALTER TABLE {0} NOCHECK CONSTRAINT ALL;
", p_tbl.Name.ToString());



            // DISABLE TRIGGER ALL keeps the table's triggers from firing for every inserted row.
            l_sb.AppendFormat(@"ALTER TABLE {0} DISABLE TRIGGER ALL;
", p_tbl.Name.ToString());

            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Returns ALTER COLUMN statements that retype varchar(max), nvarchar(max) and
        /// varbinary(max) columns to text, ntext and image before a load. It returns null when no
        /// column needs changing, or when the collection is not a table. The PostInsert counterpart
        /// changes them back.
        /// </summary>
        protected string generateScript_Table_PreInsert_RenameFieldType_VarbinaryMax(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            if (!(p_tbl is SqlObject_Table))
            {
                return null;
            }

            StringBuilder l_sb = new StringBuilder();

            SqlObject_Table l_tbl = p_tbl as SqlObject_Table;

            bool l_bRename = false;

            foreach (DB_Field l_fld in l_tbl.Fields.Values)
            {
                // Computed columns cannot be altered this way, so they are skipped.
                if (l_fld.IsComputedColumn)
                {
                    continue;
                }

                if (l_fld.DataType.Type == enum_DataType.dt_varbinary_max
                    || l_fld.DataType.Type == enum_DataType.dt_varchar_max
                    || l_fld.DataType.Type == enum_DataType.dt_nvarchar_max)
                {
                    string l_strNewTypeName;
                    switch (l_fld.DataType.Type)
                    {
                        case enum_DataType.dt_varchar_max:
                            l_strNewTypeName = "text";
                            l_bRename = true;
                            break;
                        case enum_DataType.dt_nvarchar_max:
                            l_strNewTypeName = "ntext";
                            l_bRename = true;
                            break;
                        case enum_DataType.dt_varbinary_max:
                            l_strNewTypeName = "image";
                            // The continue inside the switch moves on to the next field. A
                            // filestream column therefore produces no statement and does not set
                            // l_bRename.
                            if (l_fld.IsFileStream) // filestream field could not be revert into image type
                            {
                                continue;
                            }
                            l_bRename = true;
                            break;
                        default:
                            throw new NotSupportedException();
                    }


                    // Each statement has two lines: ALTER TABLE <table>, then ALTER COLUMN <col>
                    // <type> with nullability and, for nullable columns, SPARSE.
                    l_sb.Append("ALTER TABLE " + l_tbl.Name.ToString() + "\r\n");
                    l_sb.Append("ALTER COLUMN " + SqlObjectName.ToSqlStandardName(l_fld.Name) + " " + l_strNewTypeName + " ");
                    // Nullability is repeated because ALTER COLUMN would otherwise reset it.
                    // SPARSE is written only for nullable columns, since sparse columns must allow
                    // NULL.
                    if (l_fld.IsNullable)
                    {
                        if (l_fld.IsSparse)
                        {
                            l_sb.Append(" SPARSE");
                        }
                        l_sb.Append(" NULL\r\n");
                    }
                    else
                    {
                        l_sb.Append(" NOT NULL\r\n");
                    }

                }
            }

            // A non-null result means at least one column statement was written, so the caller can
            // skip the step when null comes back.
            if (l_bRename)
            {
                return l_sb.ToString();
            }
            else
            {
                return null;
            }
            #endregion

        }

        /// <summary>
        /// Undoes generateScript_Table_PreInsert after a load: identity insert is turned off for
        /// identity tables, and constraints and triggers are switched back on for every collection.
        /// </summary>
        protected string generateScript_Table_PostInsert(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();

            if (p_tbl is SqlObject_Table)
                if ((p_tbl as SqlObject_Table).HasIdentityField)
                {
                    l_sb.AppendFormat(@"SET IDENTITY_INSERT {0} OFF;
", p_tbl.Name.ToString());
                }

            // CHECK CONSTRAINT ALL re-enables the constraints without checking the rows already
            // loaded.
            l_sb.AppendFormat(@"ALTER TABLE {0} CHECK CONSTRAINT ALL;
", p_tbl.Name.ToString());

            l_sb.AppendFormat(@"ALTER TABLE {0} ENABLE  TRIGGER ALL;
", p_tbl.Name.ToString());

            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Mirror of the PreInsert rename. It changes columns whose model type is varchar(max),
        /// nvarchar(max) or varbinary(max) back to those types after the load. The skip rules for
        /// computed and filestream columns are the same, so the two scripts touch the same set of
        /// columns.
        /// </summary>
        protected string generateScript_Table_PostInsert_RenameFieldType_VarbinaryMax(SqlObject_VectorCollection p_tbl)
        {
            #region FUNCTION_BODY
            if (!(p_tbl is SqlObject_Table))
            {
                return null;
            }

            StringBuilder l_sb = new StringBuilder();

            SqlObject_Table l_tbl = p_tbl as SqlObject_Table;

            bool l_bRename = false;

            foreach (DB_Field l_fld in l_tbl.Fields.Values)
            {
                if (l_fld.IsComputedColumn)
                {
                    continue;
                }


                if (l_fld.DataType.Type == enum_DataType.dt_varbinary_max
                    || l_fld.DataType.Type == enum_DataType.dt_varchar_max
                    || l_fld.DataType.Type == enum_DataType.dt_nvarchar_max)
                {
                    string l_strNewTypeName;

                    switch (l_fld.DataType.Type)
                    {
                        case enum_DataType.dt_varchar_max:
                            l_strNewTypeName = "varchar(max)";
                            l_bRename = true;
                            break;
                        case enum_DataType.dt_nvarchar_max:
                            l_strNewTypeName = "nvarchar(max)";
                            l_bRename = true;
                            break;
                        case enum_DataType.dt_varbinary_max:
                            l_strNewTypeName = "varbinary(max)";
                            // Filestream columns were left alone by the PreInsert script, so they
                            // are skipped here too.
                            if (l_fld.IsFileStream) // filestream field could not be convert into varbinary(max) type
                            {
                                continue;
                            }
                            l_bRename = true;
                            break;
                        default:
                            throw new NotSupportedException();
                    }


                    l_sb.Append("ALTER TABLE " + l_tbl.Name.ToString() + "\r\n");
                    l_sb.Append("ALTER COLUMN " + SqlObjectName.ToSqlStandardName(l_fld.Name) + " " + l_strNewTypeName + " ");
                    if (l_fld.IsNullable)
                    {
                        if (l_fld.IsSparse)
                        {
                            l_sb.Append(" SPARSE");
                        }

                        l_sb.Append(" NULL\r\n");
                    }
                    else
                    {
                        l_sb.Append(" NOT NULL\r\n");
                    }

                }
            }

            // Returns null when nothing was written, matching the PreInsert method.
            if (l_bRename)
            {
                return l_sb.ToString();
            }
            else
            {
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Existence query for the table. The name passes through Helper.EscapeQuote before being
        /// placed in the N'...' literal given to OBJECT_ID. type 'U' restricts the match to user
        /// tables.
        /// </summary>
        protected string generateScript_Table_IsExist(SqlObject_Table p_tbl)
        {
            #region FUNCTION_BODY
            string l_strRet = "";
            l_strRet = string.Format(
                       @"SELECT * 
			FROM sys.objects
			WHERE object_id = OBJECT_ID(N'{0}') AND type in ('U')"
                       , Helper.EscapeQuote(p_tbl.Name.ToString()));
            return l_strRet;
            #endregion
        }

        /// <summary>
        /// Builds CREATE TABLE with one line per field, an optional extra GUID column, and then the
        /// primary key and unique constraints as inline clauses. Defaults are left out (false is
        /// passed to GenerateScript_Field_Create), and checks and foreign keys are not added here.
        /// </summary>
        protected string generateScript_TableOnly_Create(SqlObject_Table p_tbl)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();
            l_sb.Append("CREATE TABLE ");
            l_sb.AppendFormat("{0}", p_tbl.Name.ToString());
            l_sb.AppendLine();
            l_sb.AppendLine("(");

            bool l_bFirstField = true;

            bool l_bAddGuidField = false;
            string l_strGuidField = null;
            // CREATE_AddGuidField appends a NOT NULL uniqueidentifier column, named through the
            // same m_udf cache that the SELECT and INSERT builders use.
            if ((m_scriptGenFlags & enum_ScriptGenFlag.CREATE_AddGuidField) != 0)
            {
                l_bAddGuidField = true;
                if (m_udf.ContainsKey(UDF_AdditionalGuidField))
                {
                    l_strGuidField = (string)m_udf[UDF_AdditionalGuidField];
                }
                else
                {
                    int i = 0;
                    l_strGuidField = string.Format("AdditionalGuid_{0:D2}", i);
                    while (p_tbl.Fields.ContainsKey(l_strGuidField))
                    {
                        i += 1;
                        l_strGuidField = string.Format("AdditionalGuid_{0:D2}", i);
                    }

                    m_udf.Add(UDF_AdditionalGuidField, l_strGuidField);
                }
            }


            // Each field goes on its own tab-indented line, with a leading ", " on every line
            // after the first.
            foreach (string l_aKey in p_tbl.Fields.Keys)
            {
                DB_Field l_fld = p_tbl.Fields[l_aKey];
                l_sb.Append("\t");
                if (!l_bFirstField)
                {
                    l_sb.Append(", ");
                }
                // false leaves out default constraints, so defaults need their own ALTER TABLE
                // scripts.
                l_sb.AppendLine(GenerateScript_Field_Create(l_fld, false));
                l_bFirstField = false;
            }


            if (l_bAddGuidField)
            {
                l_sb.Append("\t");
                if (!l_bFirstField)
                {
                    l_sb.Append(", ");
                }
                // A temporary field is built only to reuse the column formatter; it is never added
                // to p_tbl.Fields.
                DB_Field l_fld = new DB_Field();
                l_fld.Name = l_strGuidField;
                l_fld.Table = p_tbl;
                l_fld.DataType = new SqlObject_DataType();
                l_fld.DataType.Type = enum_DataType.dt_uniqueidentifier;
                l_fld.DataType.IsUserDefinedType = false;
                l_fld.DataType.Name = new SqlObjectName("sys", "uniqueidentifier");
                l_fld.IsComputedColumn = false;
                l_fld.IsNullable = false;
                l_fld.IsSparse = false;
                l_fld.IsColumnSet = false;
                l_sb.AppendLine(GenerateScript_Field_Create(l_fld, false));
                l_bFirstField = false;
            }


            // Key clauses always start with ", ", so they assume that at least one column line was
            // written before them.
            if (p_tbl.PrimaryKey != null)
            {
                l_sb.Append("\t");
                l_sb.Append(", ");
                l_sb.AppendLine(GenerateScript_PK_or_Unique_or_Index_Create(p_tbl.PrimaryKey));
            }

            // Each unique constraint collected by readIndexInfo gets its own inline clause.
            foreach (DB_Key_and_Index l_uni in p_tbl.Uniques)
            {
                l_sb.Append("\t");
                l_sb.Append(", ");
                l_sb.AppendLine(GenerateScript_PK_or_Unique_or_Index_Create(l_uni));
            }


            // The closing ");" is followed by two blank lines, which separate this statement from
            // whatever script comes next.
            l_sb.AppendLine(@");");
            l_sb.AppendLine();
            l_sb.AppendLine();



            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Formats an index-like object in one of three shapes. Primary keys and unique constraints
        /// become an inline CONSTRAINT clause for CREATE TABLE. XML indexes and plain indexes
        /// become standalone CREATE statements. Spatial indexes are handed to
        /// generateScript_SpatialIndex_Create. In every non-spatial case, the column list and a
        /// WITH (...) option list follow.
        /// </summary>
        internal string GenerateScript_PK_or_Unique_or_Index_Create(DB_Key_and_Index p_object)
        {
            #region FUNCTION_BODY
            if (p_object.IsSpatialIndex)
            {
                return generateScript_SpatialIndex_Create(p_object);
            }
            StringBuilder l_sb = new StringBuilder();

            // CONSTRAINT pk_IdentityIndex PRIMARY KEY CLUSTERED 
            if (p_object.IsPK || p_object.IsUniqueConstraint)
            {
                // A constraint name is printed only when it is non-empty and was not generated by
                // the system. Otherwise the server chooses a new name.
                if (p_object.Name != null && p_object.Name.Trim() != "" && !p_object.IsSystemNamed)
                {
                    l_sb.AppendFormat(@"CONSTRAINT {0} ", SqlObjectName.ToSqlStandardName(p_object.Name));
                }

                if (p_object.IsPK)
                {
                    l_sb.Append("PRIMARY KEY");
                }
                else if (p_object.IsUniqueConstraint)
                {
                    l_sb.Append("UNIQUE");
                }

                // Storage type 1 is clustered and 2 is nonclustered. A key constraint with any
                // other storage type throws NotSupportedException.
                if (p_object.IndexStorageType == 1)
                {
                    l_sb.Append(" CLUSTERED");
                }
                else if (p_object.IndexStorageType == 2)
                {
                    l_sb.Append(" NONCLUSTERED");
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
            else if (p_object.IsXmlIndex)
            {
                // A primary XML index gives "CREATE PRIMARY XML INDEX <name> ON <table> ". A
                // secondary one leaves the slot empty, giving "CREATE  XML INDEX".
                l_sb.AppendFormat("CREATE {0} XML INDEX {1} ON {2} "
                    , p_object.IsPrimaryXmlIndex ? "PRIMARY" : ""
                    , SqlObjectName.ToSqlStandardName(p_object.Name)
                    , p_object.Table.Name.ToString()
                    );
            }
            else
            {
                // Plain indexes print UNIQUE only when IsUnique is set, and CLUSTERED only for
                // storage type 1. Every other type prints NONCLUSTERED.
                l_sb.AppendFormat(@"CREATE {0} {1} INDEX {2} ON {3} "
                    , p_object.IsUnique ? "UNIQUE" : ""
                    , p_object.IndexStorageType == 1 ? "CLUSTERED" : "NONCLUSTERED"
                    , SqlObjectName.ToSqlStandardName(p_object.Name)
                    , p_object.Table.Name.ToString()
                    );
            }

            l_sb.Append("(");

            // Key columns are separated by " ,". Each one is followed by ASC or DESC (the enum
            // name), except in XML indexes, which do not take a sort direction.
            bool l_bFirstField = true;
            // Write the KEY COLUMNS list
            foreach (KeyValuePair<DB_Field, enum_SortDirection> l_pair in p_object.Fields)
            {
                if (!l_bFirstField)
                    l_sb.Append(" ,");
                l_bFirstField = false;
                l_sb.AppendFormat(@"{0}", SqlObjectName.ToSqlStandardName(l_pair.Key.Name));
                if (!p_object.IsXmlIndex)
                {
                    l_sb.Append(" ");
                    l_sb.Append(l_pair.Value.ToString());
                }
            }
            l_sb.Append(")");

            // Deal with any included columns
            if (p_object.IncludedFields.Count > 0)
            {
                // The INCLUDE list appears only when readIndexInfo found included columns.
                l_sb.Append(" INCLUDE (");
                l_bFirstField = true;

                foreach (DB_Field l_fld in p_object.IncludedFields)
                {
                    if (!l_bFirstField)
                        l_sb.Append(" ,");
                    l_bFirstField = false;
                    l_sb.AppendFormat(@"{0}", SqlObjectName.ToSqlStandardName(l_fld.Name));
                }

                l_sb.Append(")");
            }

            // Secondary XML indexes name the primary XML index they use and their purpose,
            // appended directly after the column list.
            if (p_object.IsXmlIndex && !p_object.IsPrimaryXmlIndex)
            {
                l_sb.AppendFormat("USING XML INDEX {0} FOR {1}", SqlObjectName.ToSqlStandardName(p_object.UsingIndexName), p_object.PurposeOfSecondaryXmlIndexType);
            }

            // Both null and "" (the 2005 query's placeholder) skip the WHERE filter clause.
            if (p_object.IndexFilterDescription != null && p_object.IndexFilterDescription != "")
            {
                l_sb.AppendFormat(" WHERE {0} ", p_object.IndexFilterDescription);
            }

            // index options
            l_sb.Append(" WITH (");
            // Indexes on a user-defined table type accept fewer options, so FILLFACTOR, PAD_INDEX,
            // STATISTICS_NORECOMPUTE and the lock options are left out for them.
            bool l_bIsUDTT = false;

            if (p_object.Table is SqlObject_Table && (p_object.Table as SqlObject_Table).IsUserDefinedTableType)
            {
                l_bIsUDTT = true;
            }

            // The separator starts empty and becomes " ," after the first option is written, so
            // only options that are actually present get commas between them.
            string l_strSplited = "";
            // A fill factor of 0 means the server default, so the option is only written for
            // non-zero values.
            if (p_object.FillFactor != 0 && !l_bIsUDTT)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"FILLFACTOR={0}", p_object.FillFactor);
            }

            if (!l_bIsUDTT)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"PAD_INDEX  = {0}", p_object.IsPadding ? "ON" : "OFF");
            }

            if (!l_bIsUDTT)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"STATISTICS_NORECOMPUTE  = {0}", p_object.NotReCompute ? "ON" : "OFF");
            }

            // IGNORE_DUP_KEY is written for every non-XML index, including those on user-defined
            // table types. For such a table type the WITH list then holds only this option.
            if (!p_object.IsXmlIndex)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"IGNORE_DUP_KEY  = {0}", p_object.IgnoreDupKeys ? "ON" : "OFF");
            }

            if (!l_bIsUDTT)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"ALLOW_ROW_LOCKS = {0}", p_object.AllowRowLocks ? "ON" : "OFF");
            }


            if (!l_bIsUDTT)
            {
                l_sb.Append(l_strSplited);
                l_strSplited = " ,";
                l_sb.AppendFormat(@"ALLOW_PAGE_LOCKS = {0}", p_object.AllowPageLocks ? "ON" : "OFF");
            }
            l_sb.Append(")");

            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Builds CREATE SPATIAL INDEX on the first key column with the stored tessellation scheme.
        /// The WITH list holds the bounding box (geometry only), the four grid levels, cells per
        /// object and the storage options.
        /// </summary>
        protected string generateScript_SpatialIndex_Create(DB_Key_and_Index p_object)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();

            // Only Fields[0] is used, because a spatial index covers exactly one column. The list
            // must therefore not be empty.
            l_sb.AppendFormat(@"CREATE SPATIAL INDEX {0} ON {1}({2}) USING {3}
"
                        , SqlObjectName.ToSqlStandardName(p_object.Name)
                        , p_object.Table.Name.ToString()
                        , SqlObjectName.ToSqlStandardName(p_object.Fields[0].Key.Name)
                        , p_object.Tessellation_scheme
                        );

            l_sb.AppendLine("WITH (");

            // Geography indexes have no bounding box, matching the reader, which loads the box
            // only for geometry.
            if (p_object.Spatial_index_type == enum_SpatialIndexType.GEOMETRY)
                l_sb.AppendFormat(@"BOUNDING_BOX =({0}, {1}, {2}, {3}), 
",
                            p_object.Bounding_box_xmin
                            , p_object.Bounding_box_ymin
                            , p_object.Bounding_box_xmax
                            , p_object.Bounding_box_ymax
                            );
            // The grid levels are printed through their enum names, so the enum names must match
            // the T-SQL keywords.
            l_sb.AppendFormat(@"GRIDS =(LEVEL_1 = {0},LEVEL_2 = {1},LEVEL_3 = {2},LEVEL_4 = {3}) 
",
                        p_object.Level1
                        , p_object.Level2
                        , p_object.Level3
                        , p_object.Level4
                        );

            l_sb.AppendFormat(@", CELLS_PER_OBJECT = {0}"
                        , p_object.CellsPerObject
                        );

            l_sb.AppendFormat(@", PAD_INDEX = {0}", p_object.IsPadding ? "ON" : "OFF");
            l_sb.AppendFormat(@", ALLOW_ROW_LOCKS = {0}", p_object.AllowRowLocks ? "ON" : "OFF");
            l_sb.AppendFormat(@", ALLOW_PAGE_LOCKS = {0}", p_object.AllowPageLocks ? "ON" : "OFF");
            // FILLFACTOR is written only when it is positive, so 0 keeps the server default.
            if (p_object.FillFactor > 0)
            {
                l_sb.AppendFormat(@", FILLFACTOR = {0}", p_object.FillFactor);
            }
            l_sb.AppendFormat(@", STATISTICS_NORECOMPUTE = {0}", p_object.NotReCompute ? "ON" : "OFF");

            l_sb.Append(")");

            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Formats one column definition for CREATE TABLE. Column sets return early with only their
        /// special clause. Computed columns get AS &lt;definition&gt; without a type or
        /// nullability. Other columns get their type, nullability, an optional default, IDENTITY
        /// and ROWGUIDCOL. p_bIncludeFieldDefaults controls whether an inline DEFAULT is written.
        /// </summary>
        internal string GenerateScript_Field_Create(DB_Field p_fld, bool p_bIncludeFieldDefaults)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();

            // A column set is always declared as "<name> XML COLUMN_SET FOR ALL_SPARSE_COLUMNS",
            // so nothing else is appended to it.
            if (p_fld.IsColumnSet)
            {
                l_sb.AppendFormat("{0} XML COLUMN_SET FOR ALL_SPARSE_COLUMNS", SqlObjectName.ToSqlStandardName(p_fld.Name));
                return l_sb.ToString();
            }

            // Computed columns take the catalog's definition text unchanged, plus PERSISTED when
            // the stored value is kept.
            if (p_fld.IsComputedColumn)
            {
                l_sb.AppendFormat(@"{0} AS {1}", SqlObjectName.ToSqlStandardName(p_fld.Name), p_fld.ComputedColumnDefinition);

                if (p_fld.IsComputedColumnPersisted)
                {
                    l_sb.Append(" PERSISTED");
                }

            }
            else
            {
                l_sb.AppendFormat(@"{0}", SqlObjectName.ToSqlStandardName(p_fld.Name));

                l_sb.Append(" ");

                // The COLLATE clause is left out when the column's collation equals the table's
                // DefaultCollation, so that columns inherit it. For views, or tables without a
                // default collation, the clause is kept.
                bool l_bWithCollationName = true;
                // comparing the table collation
                if (p_fld.Table is SqlObject_Table)
                {
                    string l_strTableCollation = (p_fld.Table as SqlObject_Table).DefaultCollation;
                    if (l_strTableCollation != null && l_strTableCollation == p_fld.DataType.CollationName)
                    {
                        l_bWithCollationName = false;
                    }
                }

                l_sb.Append(this.generateScript_FieldDataType_Create(p_fld, p_fld.DataType, l_bWithCollationName));


            }


            // Nullability is written only for non-computed columns. SPARSE appears only together
            // with NULL.
            if (!p_fld.IsComputedColumn)
            {
                if (p_fld.IsNullable)
                {
                    if (p_fld.IsSparse)
                    {
                        l_sb.Append(" SPARSE");
                    }

                    l_sb.Append(" NULL");
                }
                else
                {
                    l_sb.Append(" NOT NULL");
                }
            }

            // Inline defaults appear only when the caller asks for them. CREATE TABLE in this
            // class passes false, so defaults there come from separate ALTER TABLE scripts.
            if (p_bIncludeFieldDefaults && p_fld.DefaultInfo != null)
            {
                l_sb.Append(" ");
                l_sb.Append(this.generateScript_Field_Default_Create(p_fld.DefaultInfo));
            }


            // For example, a seed of 1 and an increment of 1 give " IDENTITY(1, 1)". NOT FOR
            // REPLICATION follows when the catalog flag was set.
            if (p_fld.IdentityInfo != null)
            {
                l_sb.AppendFormat(" IDENTITY({0}, {1})", p_fld.IdentityInfo.Seed, p_fld.IdentityInfo.Increase);
                if (p_fld.IdentityInfo.NotForReplicate)
                {
                    l_sb.Append(" NOT FOR REPLICATION");
                }
            }


            if (p_fld.IsRowGuidCol)
            {
                l_sb.Append(" ROWGUIDCOL");
            }



            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Formats the inline "[CONSTRAINT &lt;name&gt; ] DEFAULT &lt;value&gt;" clause. The name
        /// is printed only when it is non-null and has at least one part.
        /// </summary>
        protected string generateScript_Field_Default_Create(SqlObject_Default p_sqlObject_Default)
        {
            #region FUNCTION_BODY
            string l_strRet = "";
            if (p_sqlObject_Default.Name != null && p_sqlObject_Default.Name.SubPartCount != 0)
            {
                l_strRet = @"CONSTRAINT " + p_sqlObject_Default.Name.ToString() + " ";
            }

            l_strRet += string.Format(@"DEFAULT {0}", p_sqlObject_Default.DefaultValue);
            return l_strRet;
            #endregion
        }

        /// <summary>
        /// Formats a column's type. It writes the type name, then a length, precision/scale or XML
        /// schema collection in parentheses, then FILESTREAM and COLLATE where they apply.
        /// User-defined types are printed by name, with no length, precision or collation.
        /// </summary>
        protected string generateScript_FieldDataType_Create(DB_Field p_fld, SqlObject_DataType p_sqlObject_DataType, bool p_bWithCollationName)
        {
            #region FUNCTION_BODY
            StringBuilder l_sb = new StringBuilder();

            // data type
            if (p_sqlObject_DataType.IsUserDefinedType)
            {
                // A user-defined type prints its own name and gets no attributes in parentheses.
                l_sb.AppendFormat("{0}", p_sqlObject_DataType.Name.ToString());
            }
            else
            {
                l_sb.Append(SqlObject_DataType.Enum2String(p_sqlObject_DataType.Type));
            }

            // max length or precision && scale
            bool l_bHasAttribute = false;
            // Length-configurable types get their length in parentheses. MaxLength -1 (a max type,
            // as read from max_length) prints "max"; any other value prints MaxLengthInCharacter.
            if (!p_sqlObject_DataType.IsUserDefinedType && SqlObject_DataType.IsMaxLengthConfigurable(p_sqlObject_DataType))
            {
                if (!l_bHasAttribute)
                {
                    l_sb.Append(" (");
                    l_bHasAttribute = true;
                }
                // For example, a varchar(max) column stored with MaxLength -1 is written as
                // "varchar (max )", because of the spacing used by the parenthesis appends.
                string l_str = p_sqlObject_DataType.MaxLength == -1 ? "max" : p_sqlObject_DataType.MaxLengthInCharacter.ToString();
                l_sb.Append(l_str);
            }
            else
            {
                // Numeric types print "precision, scale" when both apply, or just the one that
                // does. For example, decimal(18,2) is written as "decimal (18, 2 )".
                if (!p_sqlObject_DataType.IsUserDefinedType
                    && (SqlObject_DataType.IsPrecisionConfigurable(p_sqlObject_DataType) || SqlObject_DataType.IsScaleConfigurable(p_sqlObject_DataType)))
                {
                    if (!l_bHasAttribute)
                    {
                        l_sb.Append(" (");
                        l_bHasAttribute = true;
                    }

                    if (SqlObject_DataType.IsPrecisionConfigurable(p_sqlObject_DataType) && SqlObject_DataType.IsScaleConfigurable(p_sqlObject_DataType))
                    {
                        l_sb.AppendFormat("{0}, {1}", p_sqlObject_DataType.Precision, p_sqlObject_DataType.Scale);
                    }
                    else
                    {
                        if (SqlObject_DataType.IsPrecisionConfigurable(p_sqlObject_DataType))
                        {
                            l_sb.AppendFormat("{0}", p_sqlObject_DataType.Precision);
                        }
                        else
                        {
                            l_sb.AppendFormat("{0}", p_sqlObject_DataType.Scale);
                        }
                    }
                }
                else
                {
                    // Typed XML prints the usage and the collection name, for example " ( DOCUMENT
                    // <collection> )". Untyped XML gets no parentheses.
                    if (p_sqlObject_DataType.Type == enum_DataType.dt_xml)
                    {
                        if (p_sqlObject_DataType.XmlSchemaCollName != null && p_sqlObject_DataType.XmlSchemaCollName.SubPartCount > 0)
                        {
                            if (!l_bHasAttribute)
                            {
                                l_sb.Append(" (");
                                l_bHasAttribute = true;
                            }
                            l_sb.AppendFormat(" {0} {1}", p_sqlObject_DataType.XscUsage.ToString(), p_sqlObject_DataType.XmlSchemaCollName);
                        }
                    }
                }
            }

            // The closing parenthesis matches whichever branch above opened one.
            if (l_bHasAttribute)
            {
                l_sb.Append(" )");
            }

            // FILESTREAM follows the type, as in "varbinary (max ) FILESTREAM".
            if (p_fld.IsFileStream)
            {
                l_sb.Append(" FILESTREAM ");
            }

            // collate name
            if (!p_sqlObject_DataType.IsUserDefinedType && p_sqlObject_DataType.CollationName != null)
            {
                // COLLATE is added only for non-user-defined types that have a collation, and only
                // when the caller did not decide to let the table default apply.
                if (p_bWithCollationName)
                {
                    l_sb.AppendFormat(" COLLATE {0}", p_sqlObject_DataType.CollationName);
                }
            }


            return l_sb.ToString();
            #endregion
        }

        /// <summary>
        /// Parameter direction printed by name in the parameter-comment lines. INSERT uses IN and
        /// SELECT uses OTHER.
        /// </summary>
        protected enum enum_ParameterType
        {
            IN,
            OUT,
            IN_OUT,
            RETURN,
            OTHER,
        }
    }
}

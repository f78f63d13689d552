/*
 * Holds the T-SQL text that the generator runs against SQL Server catalog views to read a
 * database's schema and to emit a few DDL and backup statements. List queries enumerate objects
 * such as tables, views, routines, synonyms, sequences, file tables and XML schema collections,
 * and each detail query takes a schema and object name, or catalog ids, to fetch the metadata for
 * one object. Several detail queries come in variants suffixed by server release that return the
 * same column names, so one reader can consume whichever variant the caller picks. Two placeholder
 * styles are used: a ? is a positional parameter bound in order, while {0}, {1} are
 * composite-format slots that must be filled by string formatting before execution. The class
 * keeps no state and needs no call order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Data.SqlClient;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Container of SQL text only: every member is a const string, so nothing is instantiated and
    /// callers reach each query through the class name; most are internal, while the
    /// user-defined-type list and the two database-list queries are public.
    /// </summary>
    public class SQL_Scripts
    {
        #region "Basic Database Information Queries"

        /// <summary>
        /// Returns one row per user table as schema name, table name and object_id, sorted by
        /// schema then table, so generated output has a stable order; objects flagged is_ms_shipped
        /// are left out.
        /// </summary>
        internal const string SQL_ListTables = @"select ss.name, st.name, st.object_id
                                            from sys.tables st
				                                        inner join sys.schemas ss on st.schema_id = ss.schema_id
				                                        where st.type='U' and st.is_ms_shipped=0
				                                        order by ss.name, st.name";

        /// <summary>
        /// Takes two positional parameters, schema name then table name, and returns one row per
        /// CHECK constraint on that table. The left join to sys.columns matches on
        /// parent_column_id, so a constraint written at table level, whose parent_column_id is 0,
        /// still yields a row but with a NULL column name; an inner join there would drop those
        /// constraints. The disabled, not-trusted and not-for-replication flags are returned so the
        /// emitted script can restore each state.
        /// </summary>
        internal const string SQL_ListTableChecks_2 = @"select ssche.name as 'SchemaName'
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

        /// <summary>
        /// Takes schema name then table name and returns one row per column pair of each foreign
        /// key, so a two-column key yields two rows that share ForeignKeyName. Rows are ordered by
        /// constraint_column_id inside each key, which keeps the nth parent column aligned with the
        /// nth referenced column; a reader that groups rows by key name must keep that order to
        /// rebuild the column lists. Referenced schema and table come from sys.all_objects, so keys
        /// pointing at another schema resolve correctly.
        /// </summary>
        internal const string SQL_ListForeignKeys_2 = @"select ss.name 'SchemaName'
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


        /// <summary>
        /// Returns every foreign-key column pair in the database with the object ids of both parent
        /// and referenced tables, with no parameters, filter or ordering. All joins are left joins,
        /// so a foreign key row survives even when a joined name cannot be found, and readers must
        /// allow NULL in any column except the key's own name and id.
        /// </summary>
        internal const string SQL_ListAllForeignKeyRelationships = @"
                                                    select ss.name 'SchemaName'
	                                                     , st.name 'TableName'
                                                         , st.object_id [TableObjectId]
	                                                     , sfk.name 'ForeignKeyName'
                                                         , sfk.object_id [FKObjectId]
	                                                     , sc1.name 'ParentColumnName'
	                                                     , ss_ref.name 'ReferencedSchemaName'
	                                                     , st_ref.name 'ReferencedTableName'
	                                                     , st_ref.object_id 'ReferencedObjectId'
	                                                     , sc2.name 'ReferencedColumnName'
	                                                    from 
	                                                     sys.foreign_keys sfk 
	                                                     left join sys.all_objects st on sfk.parent_object_id = st.object_id
	                                                     left join sys.schemas ss  on ss.schema_id = st.schema_id
	                                                     left join sys.foreign_key_columns sfkc on sfk.object_id = sfkc.constraint_object_id
	                                                     left join sys.columns sc1 on sc1.object_id = sfkc.parent_object_id and sc1.column_id = sfkc.parent_column_id
	                                                     left join sys.columns sc2 on sc2.object_id = sfkc.referenced_object_id and sc2.column_id = sfkc.referenced_column_id
	                                                     left join sys.all_objects st_ref on st_ref.object_id = sfkc.referenced_object_id
	                                                     left join sys.schemas ss_ref on ss_ref.schema_id = st_ref.schema_id
	                                                    ";
        #endregion

        /// <summary>
        /// Existence probe for a schema: {0} sits inside single quotes, so it receives the bare
        /// schema name and the query returns one row when the schema exists and none when it does
        /// not.
        /// </summary>
        internal const string SQL_IfSchemaExist_1 = @"select name from sys.schemas where name = '{0}'";
        /// <summary>
        /// DDL template for a schema; {0} is placed without quotes or brackets, so the caller
        /// supplies the name in the form it should appear in the script, and the trailing blank
        /// line separates statements when several are concatenated.
        /// </summary>
        internal const string SQL_CreateSchema_1 = @"CREATE SCHEMA {0};

";
        /// <summary>
        /// Counterpart of the create template with the same {0} rule and trailing blank line; SQL
        /// Server refuses to drop a schema that still owns objects, so objects must be dropped
        /// first.
        /// </summary>
        internal const string SQL_DropSchema_1 = @"DROP SCHEMA {0};

";

        #region "Methods to retrieve UDTs"
        /// <summary>
        /// Lists every user-defined type with its base type, precision, scale, nullability, byte
        /// length and collation. The self join maps st1.system_type_id onto the system type row
        /// whose user_type_id holds the same value, which gives the built-in name the alias is
        /// based on; a type built on nvarchar reports nvarchar as BaseTypeName.
        /// </summary>
        public const string SQL_ListUserDefinedTypes = @"select ss.name [SchemaName]
										, st1.name [UserDefinedTypeName]
										, st2.name [BaseTypeName]
										, st1.precision 
										, st1.scale
										, st1.is_nullable
										, st1.max_length
										, st1.collation_name
									from sys.types st1
										left join sys.types st2 on st1.system_type_id = st2.user_type_id
										inner join sys.schemas ss on ss.schema_id = st1.schema_id
									where st1.is_user_defined=1 ";

        /// <summary>
        /// Single-type lookup taking schema name then type name, in a form that reads no table-type
        /// metadata. is_table_type is fixed to the string '0' and the two UDT_Internal columns are
        /// absent, so a shared reader has to handle a character value here and must not expect
        /// those columns from this variant.
        /// </summary>
        internal const string SQL_GetOneUserDefinedType_2_SQL2005 = @"select ss.name [SchemaName]
										, st1.name [UserDefinedTypeName]
										, st2.name [BaseTypeName]
										, st1.precision 
										, st1.scale
										, st1.is_nullable
										, st1.max_length
										, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , '0' AS is_table_type
										from sys.types st1
											left join sys.types st2 on st1.system_type_id = st2.user_type_id
											inner join sys.schemas ss on ss.schema_id = st1.schema_id
										where st1.is_user_defined=1 
											and ss.name = ? and st1.name = ?";

        /// <summary>
        /// Same lookup with table-type support: for a row with is_table_type = 1 the join through
        /// sys.table_types.type_table_object_id reaches the internal object backing the table type
        /// and returns its schema and name as UDT_InternalSchema and UDT_InternalName, which a
        /// caller can use to read that type's columns. For alias types these left joins find
        /// nothing, so both columns are NULL.
        /// </summary>
        internal const string SQL_GetOneUserDefinedType_2_SQL2008 = @"select ss.name [SchemaName]
										, st1.name [UserDefinedTypeName]
										, st2.name [BaseTypeName]
										, st1.precision 
										, st1.scale
										, st1.is_nullable
										, st1.max_length
										, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , st1.is_table_type
	                                                , ss2.name as UDT_InternalSchema
	                                                , so.name AS UDT_InternalName
										from sys.types st1
											left join sys.types st2 on st1.system_type_id = st2.user_type_id
											inner join sys.schemas ss on ss.schema_id = st1.schema_id
                                                    left join sys.table_types stt on st1.is_table_type = 1 and st1.name=stt.name and st1.user_type_id = stt.user_type_id
                                                    left join sys.objects so on so.object_id = stt.type_table_object_id
                                                    left join sys.schemas ss2 on ss2.schema_id = so.schema_id

										where st1.is_user_defined=1 
											and ss.name = ? and st1.name = ?";

        /// <summary>
        /// Identical text to the preceding variant, kept as its own constant so each server release
        /// has a matching entry and callers can pick by version without special cases.
        /// </summary>
        internal const string SQL_GetOneUserDefinedType_2_SQL2012 = @"select ss.name [SchemaName]
										, st1.name [UserDefinedTypeName]
										, st2.name [BaseTypeName]
										, st1.precision 
										, st1.scale
										, st1.is_nullable
										, st1.max_length
										, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , st1.is_table_type
	                                                , ss2.name as UDT_InternalSchema
	                                                , so.name AS UDT_InternalName
										from sys.types st1
											left join sys.types st2 on st1.system_type_id = st2.user_type_id
											inner join sys.schemas ss on ss.schema_id = st1.schema_id
                                                    left join sys.table_types stt on st1.is_table_type = 1 and st1.name=stt.name and st1.user_type_id = stt.user_type_id
                                                    left join sys.objects so on so.object_id = stt.type_table_object_id
                                                    left join sys.schemas ss2 on ss2.schema_id = so.schema_id

										where st1.is_user_defined=1 
											and ss.name = ? and st1.name = ?";
        #endregion

        #region "SQL Queries for Fields"
        /// <summary>
        /// Takes schema name then table name and returns one row per column in column_id order,
        /// which is the order columns must be written in a CREATE TABLE. MaxByteLength is in bytes
        /// and is -1 for max types, so an nvarchar(50) column reports 100 and nvarchar(max) reports
        /// -1. Identity seed and increment, the default constraint, computed definition and XML
        /// collection come from left joins and are NULL when the column has none. IsSparse,
        /// IsColumnSet and is_filestream are fixed to the string '0' here, so readers must convert
        /// rather than cast them as bit.
        /// </summary>
        internal const string SQL_ListFields_2_SQL2005 = @"SELECT	-- SECTION: Basic Info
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

        /// <summary>
        /// Same row shape and ordering as the fixed-value variant, but IsSparse, IsColumnSet and
        /// is_filestream are read from sys.columns as real bit values. The table is joined through
        /// sys.objects rather than sys.tables, so with a matching name this also returns the
        /// columns of a view or table-valued object.
        /// </summary>
        internal const string SQL_ListFields_2_SQL2008 = @"SELECT	-- SECTION: Basic Info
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

        /// <summary>
        /// Same text as the preceding variant, kept so every release has a matching field query.
        /// </summary>
        internal const string SQL_ListFields_2_SQL2012 = @"SELECT	-- SECTION: Basic Info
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
        #endregion

        #region "Query Extended Properties"

        /// <summary>
        /// Returns the name of every schema in the database, system schemas included, with no
        /// ordering.
        /// </summary>
        internal const string SQL_ListSchemas = @"SELECT name
					                            FROM sys.schemas";

        /// <summary>
        /// Takes one schema name and returns that schema's extended properties as name and value
        /// pairs sorted by property name. Class 3 marks properties attached to a schema, whose
        /// major_id holds the schema_id, which is why the join goes to sys.schemas. The value is
        /// cast to nvarchar(4000) because sys.extended_properties stores it as sql_variant.
        /// </summary>
        internal const string SQL_readSchemaExtenedProperties_1 = @"
                                                    select ss.name [SchemaName], sep.name [PropertyName],cast (sep.value as nvarchar(4000)) [PropertyValue] 
                                                    from sys.extended_properties sep 
	                                                    inner join sys.schemas ss on sep.major_id = ss.schema_id
                                                    where sep.class =3 
                                                            and ss.name=?
                                                    order by ss.name, sep.name
                                                    ";

        /// <summary>
        /// Narrowest extended-property lookup: parameters bind in the order class, major_id,
        /// minor_id. For a table column the class is 1, major_id the table's object_id and minor_id
        /// the column_id, while minor_id 0 addresses the object itself. Object name and type come
        /// from a left join on major_id, so they are NULL when no object matches that id.
        /// </summary>
        internal const string SQL_GetExtendedProperties_3 = @"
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

        /// <summary>
        /// Same output as the three-parameter form but bound by major_id then minor_id only, so
        /// properties of every class in the listed set that share those ids are returned together,
        /// ordered by object type, name, class, ids and property name.
        /// </summary>
        internal const string SQL_GetExtendedProperties_2 = @"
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
	                                                and sep.minor_id=?
                                                order by so.type, so.name, sep.class, sep.major_id, sep.minor_id, sep.name
                                                ";

        /// <summary>
        /// Widest form, bound by major_id alone: it returns properties on the object and on all its
        /// sub-items at once, for example a table's own properties with minor_id 0 followed by
        /// those on each column with its column_id.
        /// </summary>
        internal const string SQL_GetExtendedProperties_1 = @"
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

        #region "SQL Queries for gathering indexes"


        /// <summary>
        /// Takes schema name then table name and returns one row per index column for every index
        /// except heaps, which is what si.type != 0 removes. ConstraintId is filled only when an
        /// object of type PK or UQ with the index's name exists in the same schema, so a plain
        /// index has NULL there. A non-XML index gets IsXmlIndex 0 and also IsPrimaryXmlIndex 1
        /// because its using_xml_index_id is NULL, so IsXmlIndex must be tested first. Sorting on
        /// IsXmlIndex and then using_xml_index_id, where NULL sorts lowest, puts regular indexes
        /// first, then primary XML indexes, then the secondary XML indexes that are built on them.
        /// </summary>
        internal const string SQL_GetPK_Unique_Indexes_2_SQL2008 = @"select ss.name as 'SchemaName'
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

        /// <summary>
        /// Same text as the preceding variant, including filter_definition read from sys.indexes
        /// for filtered indexes, so index scripting reads one row shape across these releases.
        /// </summary>
        internal const string SQL_GetPK_Unique_Indexes_2_SQL2012 = @"select ss.name as 'SchemaName'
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

        /// <summary>
        /// Detail lookup for one spatial index, bound by table object_id then index_id, as found in
        /// the IndexId column of the index query. The inner join to sys.spatial_indexes returns no
        /// row for an ordinary index, and tessellation columns such as the bounding box and grid
        /// levels come from a left join, so they are NULL when no tessellation row exists.
        /// </summary>
        internal const string SQL_GetSpatialIndex_SQL2008 = @"select idx.name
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

        /// <summary>
        /// Index query with the same row shape as the later variants except that filter_definition
        /// is always an empty string, so a reader that emits a WHERE clause only for a non-empty
        /// filter produces none for this variant.
        /// </summary>
        internal const string SQL_GetPK_Unique_Indexes_2_SQL2005 = @"select ss.name as 'SchemaName'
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

        #endregion

        #region "SQL Queries for Trigger"
        /// <summary>
        /// Takes table schema then table name and returns DML triggers on that table or view,
        /// restricted to parent_class 1 and to trigger types TR and TA. The join to
        /// sys.trigger_events yields one row per firing event, so a trigger declared FOR INSERT,
        /// UPDATE comes back as two rows with the same definition and name; readers must merge rows
        /// sharing TriggerName to build a single event list. is_first and is_last per event carry
        /// the firing order to reproduce.
        /// </summary>
        internal const string SQL_GetTriggerInfo_2 = @"SELECT s.name [TableSchemaName]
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
        #endregion
        #region "SQL Queries for Views"
        /// <summary>
        /// Lists every view with its object id; IsEncrypted is 1 when sys.all_sql_modules holds no
        /// definition text, which lets the caller skip views whose body cannot be scripted.
        /// </summary>
        internal const string SQL_ListViews = @"select  ss.name [schema_name]
	                                                , sv.name [View_Name]
													, case when sasm.definition is null then 1 else 0 end as IsEncrypted
                                                    , sv.object_id [ObjectID]
                                                from sys.all_sql_modules sasm
	                                                inner join sys.views sv on sv.object_id = sasm.object_id
	                                                inner join sys.schemas ss on ss.schema_id = sv.schema_id";

        /// <summary>
        /// Takes schema name then view name and returns that view's full definition text with its
        /// type and object id; because the join goes through sys.all_sql_modules, a view without a
        /// module row returns nothing.
        /// </summary>
        internal const string SQL_GetViewDefinition_2 = @"select sasm.definition  [view_definition]
	                                                , ss.name [schema_name]
	                                                , sv.name [View_Name]
                                                    , sv.type [TypeID]
                                                    , sv.object_id [ObjectID]
                                                from sys.all_sql_modules sasm
	                                                inner join sys.views sv on sv.object_id = sasm.object_id
	                                                inner join sys.schemas ss on ss.schema_id = sv.schema_id
                                                where ss.name = ? and sv.name =?
                                                ";

        #endregion
        #region "SQL Queries for Procs and Functions"

        /// <summary>
        /// Lists stored procedures and functions by joining sys.objects to
        /// INFORMATION_SCHEMA.ROUTINES on schema and name, which adds ROUTINE_TYPE and the object
        /// id for each. IsEncrypted is 1 when ROUTINE_DEFINITION is NULL; the type codes cover
        /// T-SQL and CLR procedures, scalar, inline and table-valued functions.
        /// </summary>
        internal const string SQL_ListRoutines = @"SELECT ROUTINE_SCHEMA, ROUTINE_NAME, ROUTINE_TYPE, 
                                                    case when routine_definition is null then 1 else 0 end as IsEncrypted, 
                                                    so.object_id 'Object_ID'
                                                FROM sys.objects so
	                                                inner join sys.schemas ss on ss.schema_id = so.schema_id
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ss.name = ir.ROUTINE_SCHEMA and so.name = ir.ROUTINE_NAME
                                                 where so.type in (N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
	                                                and  (ROUTINE_TYPE='PROCEDURE' or ROUTINE_TYPE='FUNCTION')
                                                    ";
        /// <summary>
        /// Same listing filtered by one positional parameter matched against ROUTINE_TYPE, so the
        /// caller binds either PROCEDURE or FUNCTION to get one kind.
        /// </summary>
        internal const string SQL_ListRoutines_1 = @"SELECT ROUTINE_SCHEMA, ROUTINE_NAME, ROUTINE_TYPE
                                                    , case when routine_definition is null then 1 else 0 end as IsEncrypted
                                                    , so.object_id 'Object_ID'
                                                FROM sys.objects so
	                                                inner join sys.schemas ss on ss.schema_id = so.schema_id
	                                                inner join INFORMATION_SCHEMA.ROUTINES ir on ss.name = ir.ROUTINE_SCHEMA and so.name = ir.ROUTINE_NAME
                                                 where so.type in (N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
	                                                and  (ROUTINE_TYPE=?)";

        /// <summary>
        /// Takes schema name then routine name and returns the full routine text from
        /// sys.all_sql_modules along with the object type. CLR routines in the type list have no
        /// T-SQL module row, so the inner join returns nothing for them.
        /// </summary>
        internal const string SQL_GetRoutineDefinition_2 = @"
                                                    select  
                                                    ir.definition as routine_definition, so.type, so.type_desc, so.object_id 'Object_ID', ss.name, so.name
                                                    from sys.objects so
                                                        inner join sys.schemas ss on ss.schema_id = so.schema_id
                                                        inner join sys.all_sql_modules ir on so.object_id=ir.object_id
                                                     where so.type in ( N'P', N'PC', N'FN', N'IF', N'TF', N'FS', N'FT')
                                                        AND ss.name=?
                                                        AND so.name=?
                                                ";

        /// <summary>
        /// Binds four positional parameters, schema and routine name for the first branch and then
        /// the same pair again for the second. The first branch returns parameters tagged P,
        /// skipping any with mode OUT; the second returns result-set columns of table-valued
        /// functions tagged C. UNION also removes duplicate rows, and sorting on Type places every
        /// C row before the P rows of the same routine, each group in ordinal order.
        /// </summary>
        internal const string SQL_GetRoutineParaAndColumns_4 = @"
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

        #endregion

        #region "Query XML Collections"
        /// <summary>
        /// Lists schema name and collection name for XML schema collections, leaving out the
        /// built-in collection named sys.
        /// </summary>
        internal const string SQL_ListXMLCollections = @"SELECT S.name, C.name 
                                                FROM sys.xml_schema_collections C 
                                                inner JOIN sys.schemas S
                                                ON C.schema_id = S.schema_id
                                                WHERE C.name <> 'sys'
                                                ";

        /// <summary>
        /// Returns the schema documents of one XML schema collection as text: {0} receives the
        /// schema name and {1} the collection name, and each appears twice, once as the arguments
        /// to xml_schema_namespace and once as the join keys. The derived table yields a single
        /// row, so the inner join limits the result to the collection with those names, and the
        /// cast to nvarchar(max) turns the xml value into a string the generator can write out.
        /// </summary>
        internal const string SQL_GetXmlCollectionContent_STATIC_2 = @"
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
        #endregion

        #region "Common SQL Queries"
        /// <summary>
        /// Returns the collation of the database the connection currently uses, found in
        /// master.sys.databases by db_name().
        /// </summary>
        internal const string SQL_GetCurrentDBCollation = @"select collation_name 
                                from master.sys.databases where name = db_name()";
        /// <summary>
        /// Same collation lookup for a named database; {0} lies inside single quotes, so it
        /// receives the bare name, and the result is empty when no database has that name.
        /// </summary>
        internal const string SQL_GetDBCollation_InFormat_1 = @"select collation_name from master.sys.databases where name = '{0}'";

        /// <summary>
        /// Returns the name of every database on the server except the four system databases.
        /// </summary>
        internal const string SQL_ListAllNonSysDBs = @"select name from master.sys.databases where name not in ('master', 'model', 'msdb', 'tempdb')";

       
        /// <summary>
        /// Lists candidate databases with their state and a HasAccess flag from HAS_DBACCESS,
        /// excluding system databases, the two named ones and every name held in the dbName column
        /// of the SRGC table of the bracketed database. That subquery is collated so its names
        /// compare against sys.databases names. is_encrypted is fixed to 0 here, so this variant
        /// never reports encryption, and the query needs the referenced database and table to exist
        /// on the server.
        /// </summary>
        public const string SQL_ListAllISVDBs_SQL2005 = @"select name, state, 0 as is_encrypted , HAS_DBACCESS(name) HasAccess
                                                from master.sys.databases
                                                where name not in ('master', 'model', 'msdb', 'tempdb', 'SBO-COMMON', 'RSP')
	                                                and name not in (select cast(dbName as nvarchar(1024)) collate SQL_Latin1_General_CP850_CI_AS  from [SBO-COMMON]..SRGC)
                                                order by name";
        /// <summary>
        /// Same list and exclusions, but is_encrypted is read from master.sys.databases, so the
        /// column carries each database's actual encryption flag.
        /// </summary>
        public const string SQL_ListAllISVDBs_SQL2008 = @"select name, state, is_encrypted , HAS_DBACCESS(name) HasAccess
                                                from master.sys.databases
                                                where name not in ('master', 'model', 'msdb', 'tempdb', 'SBO-COMMON', 'RSP')
	                                                and name not in (select cast(dbName as nvarchar(1024)) collate SQL_Latin1_General_CP850_CI_AS  from [SBO-COMMON]..SRGC)
                                                order by name";
        #endregion
        #region "DB checking"
        internal const string SQL_CheckConnectionProperty = @"SELECT net_transport, client_net_address, local_net_address FROM sys.dm_exec_connections 
                    WHERE session_id = @@spid";
        #endregion

        #region "Backup related queries"
        /// <summary>
        /// Full backup template: {0} is the database name placed unquoted and {1} the file path
        /// placed inside an N'' literal. COPY_ONLY keeps the backup out of the regular backup
        /// sequence, INIT overwrites any backup sets already in the file, and STATS = 1 makes the
        /// server report progress at each percent.
        /// </summary>
        internal const string SQL_DBBackup_2 = @"BACKUP DATABASE {0}
                                                    TO  DISK = N'{1}' 
                                                    WITH  COPY_ONLY, NOFORMAT, INIT,  
                                                    SKIP, NOREWIND, NOUNLOAD,  STATS = 1
                                                    ";
        #endregion

        #region "SQL Queries for Synonyms"
        /// <summary>
        /// Lists user synonyms with schema, name, object id and the base object name they point to
        /// as Definition; objects flagged is_ms_shipped are left out.
        /// </summary>
        internal const string SQL_ListSynonyms = @"
                                                   select ss.name as [SchemaName]
                                                  , ssyn.name as [SynonymName]
                                                  , ssyn.object_id as [ObjectId]
                                                  , base_object_name as [Definition]
                                            from 
                                                sys.synonyms ssyn inner join
                                                sys.schemas ss on ss.schema_id = ssyn.schema_id
                                            where ssyn.is_ms_shipped=0";

        /// <summary>
        /// Takes schema name then synonym name and returns the same columns as the list plus the
        /// object's type code, so a single synonym can be scripted without reading the whole list.
        /// </summary>
        internal const string SQL_GetSynonymDefinition = @"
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
        #endregion


        #region "FILETABLE"
        /// <summary>
        /// Lists schema and table name of every FileTable by joining sys.filetables to
        /// sys.all_objects; on a server without sys.filetables this text fails to compile.
        /// </summary>
        internal const string SQL_ListFileTables = @"select ss.name, so.name from sys.filetables as sf inner join sys.all_objects 
                                                       as so on so.object_id = sf.object_id
	                                                    inner join sys.schemas as ss on ss.schema_id = so.schema_id";
        /// <summary>
        /// Takes schema name then table name and returns the FileTable's object id, directory name
        /// and file-name collation by id and by name, which together are the options needed to
        /// script the table.
        /// </summary>
        internal const string SQL_GenerateFileTablesDef = @"select sf.object_id, sf.directory_name,sf.filename_collation_id,sf.filename_collation_name
                                                            from sys.filetables sf inner join sys.all_objects so on sf.object_id = so.object_id 
															inner join sys.schemas ss on so.schema_id = ss.schema_id
                                                         where ss.name = ? and so.name = ?";
        /// <summary>
        /// Takes one database name and returns that database's FILESTREAM directory name from
        /// sys.database_filestream_options, joined through database_id.
        /// </summary>
        internal const string SQL_GenerateFileTablesDBDicName = @"SELECT  directory_name
    FROM sys.database_filestream_options as sdo inner join sys.databases sdb on sdo.database_id = sdb.database_id
	where sdb.name = ?";
        #endregion


        #region "Sequence"
        /// <summary>
        /// Lists sequences, but here the alias ss is sys.sequences and sc is sys.schemas, so the
        /// first column is the sequence name and the second the schema name, the reverse of the
        /// other list queries in this class.
        /// </summary>
        internal const string SQL_ListSequences = @"select ss.name, sc.name from sys.sequences ss inner join sys.schemas sc on ss.schema_id = sc.schema_id";
        /// <summary>
        /// Takes the sequence name first and the schema name second, following the same swapped
        /// aliases as the sequence list. Each row returns sequence and schema names, start,
        /// increment, minimum and maximum values, cycling and caching flags, the base type name
        /// resolved through sys.types, and cache_size, which is NULL when caching uses the server
        /// default size.
        /// </summary>
        internal const string SQL_GenerateSequenceDef = @"select ss.name, sc.name, ss.start_value, ss.increment,
                                                            ss.minimum_value,ss.maximum_value, ss.is_cycling,ss.is_cached, st.name, ss.cache_size
                                                            from sys.sequences ss inner join sys.schemas sc on ss.schema_id = sc.schema_id
                                                             inner join sys.types st on ss.system_type_id = st.user_type_id where ss.name = ?
                                                             and sc.name = ?";
        #endregion
    }
}

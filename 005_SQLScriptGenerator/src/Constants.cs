/*
 * Shared enumerations for the script generator: database file, data, index, routine and object
 * types, script kinds, constraint kinds and generation options. The generators switch on
 * enum_SqlScriptType to choose which script to build. They test enum_ScriptGenFlag bits to adjust
 * the output, and key the extensions of a SqlObjectName by enum_SqlObjectNameExtention.
 */
namespace SQLScriptGenerator
{
    public enum enum_DBFileType
    {
        ROWS,
        LOG,
        FILESTREAM,
        NOT_SUPPORTED,
        FULLTEXT,
    }

    public enum enum_DataType
    {
        dt_undefined,
        dt_image,
        dt_text,
        dt_uniqueidentifier,
        dt_tinyint,
        dt_smallint,
        dt_int,
        dt_smalldatetime,
        dt_real,
        dt_money,
        dt_datetime,
        dt_date,
        dt_time,
        dt_datetime2,
        dt_datetimeoffset,
        dt_float,
        dt_sql_variant,
        dt_ntext,
        dt_bit,
        dt_decimal,
        dt_numeric,
        dt_smallmoney,
        dt_bigint,
        dt_varbinary,
        dt_varbinary_max,
        dt_varchar,
        dt_varchar_max,
        dt_binary,
        dt_char,
        dt_timestamp,
        dt_nvarchar,
        dt_nvarchar_max,
        dt_sysname,
        dt_nchar,
        dt_xml,
        dt_hierarchyid,
        dt_geometry,
        dt_geography,
        dt_table,
    }

    public enum enum_IndexStorageType
    {
        HEAP,
        CLUSTERED,
        NONCLUSTERED,
        XML,
        SPATIAL,
    }
    public enum enum_RoutineType
    {
        FUNCTION,
        PROCEDURE,
    }

    /// <summary>
    /// Bit flags meant to be OR-combined into one value. A generator tests a single option with a
    /// bitwise AND, as the view drop script does with DROP_UseIFExistCheck.
    /// </summary>
    public enum enum_ScriptGenFlag
    {
        None = 0,
        SELECT_ExcludeBinaryField = 0x1,
        SELECT_ExcludeVarBinaryField = 0x2,
        SELECT_ExcludeImageField = 0x4,
        SELECT_ExcludeTimestampField = 0x8,
        SELECT_ExcludeComputedField = 0x10,
        CREATE_AddGuidField = 0x20,
        INSERT_ExcludeBinaryField = 0x40,
        INSERT_ExcludeVarBinaryField = 0x80,
        INSERT_ExcludeImageField = 0x100,
        INSERT_ExcludeTimestampField = 0x200,
        INSERT_ExcludeComputedField = 0x400,
        INSERT_ExcludeColumnSetField = 0x8000,
        SELECT_UseAdditionalGuidField = 0x800,
        SELECT_ExcludeColumnSetField = 0x10000,
        INSERT_UseAdditionalGuidField = 0x1000,
        DROP_UseIFExistCheck = 0x2000,
        ALL_GenerateCommentForParam = 0x4000,
        MAX = 0x10000,
        sg_ADD_GO = 0x20000,
        sg_ADD_NewLine = 0x40000,
        sg_USE_CREATE_ALTER = 0x80000,
        sg_USE_CREATE_CLAUSE = 0x100000,
    }

    /// <summary>
    /// Each value is the SQL Server major version number of that release, so versions compare
    /// numerically; for example, 2012 is 11 and sorts after 2008 at 10.
    /// </summary>
    public enum enum_ServerVersion
    {
        MS_SQL_SERVER_2005 = 9,
        MS_SQL_SERVER_2008 = 10,
        MS_SQL_SERVER_2012 = 11,
        MS_SQL_SERVER_2014 = 12,
        MS_SQL_SERVER_2016 = 13,
    }
    public enum enum_SortDirection
    {
        ASC,
        DESC,
    }
    public enum enum_SpatialIndexType
    {
        GEOMETRY = 1,
        GEOGRAPHY = 2
    }

    /// <summary>
    /// Each value is the cell count of one grid level: 4x4, 8x8 and 16x16.
    /// </summary>
    public enum enum_SpatialIndexGridLevel
    {
        Low = 16,
        MEDIUM = 64,
        HIGH = 256,
    }

    /// <summary>
    /// Keys of SqlObjectName.m_extensions. The generators store a bool under IsEncrypted and an
    /// Int32 under Object_ID. With no access modifier the enum is internal, so only this assembly
    /// can name these keys.
    /// </summary>
    enum enum_SqlObjectNameExtention
    {
        IsEncrypted,
        Synonym_IsReferencedExternalObject,
        Object_ID
    }

    public enum enum_SqlObjectType
    {
        Schema,
        DataType,
        Table,
        View,
        Routine,
        XmlCollection,
        Synonym,
		TableTrigger,
        TableContraint_Default,
        TableConstraint_Check,
        TableContraint_ForeignKey,
		StoreProcedure,
        Function,
		FileTable,
        Sequence,
    }

    /// <summary>
    /// For a table object the table generator handles every value except Drop_2 and Create_2. For a
    /// view object the view generator handles only Create, Drop, IsExist and Select. Both return
    /// null for the remaining values.
    /// </summary>
    public enum enum_SqlScriptType
    {
        IsExist,
		Drop,
		Drop_2,
		Create,
		Create_2,
		Insert,
		Insert_PreCondition,
		Insert_PostCondition,
		Select,
    }
    /// <summary>
    /// NotContraint is the kind passed when reading the extended properties of triggers, which are
    /// not constraints.
    /// </summary>
    public enum enum_TableConstraintType
    {
        PrimarKey,
        Unique,
        Default,
        Check,
        ForeignKey,
        NotContraint,
    }
    public enum enum_XmlSchemaCollectionUsageType
    {
        CONTENT,
        DOCUMENT
    }
}

/*
 * Describes one SQL data type of a column, parameter or user-defined type: its kind, length,
 * precision, scale, collation, nullability, XML schema collection usage, table-type details and
 * extended properties. Static helpers map enum_DataType to an OdbcType and to and from its SQL
 * name, and report which of length, precision and scale can be configured for a type. The Type
 * getter turns varchar, nvarchar and varbinary with a negative MaxLength into their _max kinds,
 * and every helper that takes a SqlObject_DataType switches on that value. For table types, the
 * column layout is loaded on first access through the Table script generator and cached.
 */
#region Using Directives

using System;
using System.Data.Odbc;

#endregion

namespace SQLScriptGenerator
{
    public class SqlObject_DataType : ISqlObject
    {
        /// <summary>
        /// Types start out nullable until a caller clears this flag.
        /// </summary>
        private bool m_bIsNullable = true;

        private SqlObjectName m_xmlSchemaCollName;
        private string m_strCollationName;
        private uint m_nScale;
        private uint m_nPrecision;
        private SqlObjectName m_name;
        /// <summary>
        /// Length in bytes as stored. A negative value marks a max-length type and is what the Type
        /// getter checks; MaxLengthInCharacter passes -1 through unchanged.
        /// </summary>
        private int m_nMaxLength;
        private enum_DataType m_type;
        private bool m_bIsUserDefinedType;
        private int m_nObjectID;
        private enum_XmlSchemaCollectionUsageType m_xscUsage;
        private bool m_bIsTableType;
        /// <summary>
        /// Name of the internal table behind a user-defined table type, which TableDefinition uses
        /// as its lookup key.
        /// </summary>
        private SqlObjectName m_internalUserDefinedTableName;
        /// <summary>
        /// Cache for TableDefinition; it stays null until the getter first loads it, unless Clone
        /// copied it over.
        /// </summary>
        private SqlObject_Table m_tableDefinition;
        /// <summary>
        /// Starts as an empty collection, so a type with no properties never exposes null unless a
        /// caller assigns null.
        /// </summary>
        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

        /// <summary>
        /// Several SQL types map to the same ODBC type: datetime2 and datetimeoffset map to
        /// DateTime; money and smallmoney map to Decimal; sql_variant, xml, nvarchar_max,
        /// hierarchyid, geometry and geography map to NText; varbinary_max maps to Image;
        /// varchar_max and table map to Text.
        /// </summary>
        public static OdbcType DataType2Odbc(enum_DataType p_dt)
        {
            switch (p_dt)
            {
                case enum_DataType.dt_bigint:
                    return OdbcType.BigInt;
                case enum_DataType.dt_binary:
                    return OdbcType.Binary;
                case enum_DataType.dt_char:
                    return OdbcType.Char;
                case enum_DataType.dt_datetime:
                    return OdbcType.DateTime;
                case enum_DataType.dt_datetime2:
                    return OdbcType.DateTime;
                case enum_DataType.dt_datetimeoffset:
                    return OdbcType.DateTime;
                case enum_DataType.dt_date:
                    return OdbcType.Date;
                case enum_DataType.dt_time:
                    return OdbcType.Time;
                case enum_DataType.dt_decimal:
                    return OdbcType.Decimal;
                case enum_DataType.dt_float:
                    return OdbcType.Double;
                case enum_DataType.dt_image:
                    return OdbcType.Image;
                case enum_DataType.dt_int:
                    return OdbcType.Int;
                case enum_DataType.dt_money:
                    return OdbcType.Decimal;
                case enum_DataType.dt_nchar:
                    return OdbcType.NChar;
                case enum_DataType.dt_ntext:
                    return OdbcType.NText;
                case enum_DataType.dt_numeric:
                    return OdbcType.Numeric;
                case enum_DataType.dt_nvarchar:
                    return OdbcType.NVarChar;
                case enum_DataType.dt_real:
                    return OdbcType.Real;
                case enum_DataType.dt_smalldatetime:
                    return OdbcType.SmallDateTime;
                case enum_DataType.dt_smallint:
                    return OdbcType.SmallInt;
                case enum_DataType.dt_smallmoney:
                    return OdbcType.Decimal;
                case enum_DataType.dt_sql_variant:
                    return OdbcType.NText;
                case enum_DataType.dt_sysname:
                    return OdbcType.NVarChar;
                case enum_DataType.dt_text:
                    return OdbcType.Text;
                case enum_DataType.dt_timestamp:
                    return OdbcType.Timestamp;
                case enum_DataType.dt_tinyint:
                    return OdbcType.TinyInt;
                case enum_DataType.dt_uniqueidentifier:
                    return OdbcType.UniqueIdentifier;
                case enum_DataType.dt_varbinary:
                    return OdbcType.VarBinary;
                case enum_DataType.dt_varchar:
                    return OdbcType.VarChar;
                case enum_DataType.dt_xml:
                    return OdbcType.NText;
                case enum_DataType.dt_bit:
                    return OdbcType.Bit;
                case enum_DataType.dt_nvarchar_max:
                    return OdbcType.NText;
                case enum_DataType.dt_varbinary_max:
                    return OdbcType.Image;
                case enum_DataType.dt_varchar_max:
                    return OdbcType.Text;
                case enum_DataType.dt_hierarchyid:
                    return OdbcType.NText;
                case enum_DataType.dt_geometry:
                    return OdbcType.NText;
                case enum_DataType.dt_geography:
                    return OdbcType.NText;
                case enum_DataType.dt_table:
                    return OdbcType.Text;
                // Any enum value not listed above throws a bare Exception with no message.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Prefixes dt_ and parses case-sensitively, so "int" becomes dt_int while "INT" or an
        /// unknown name makes Enum.Parse throw ArgumentException.
        /// </summary>
        internal static enum_DataType String2Enum(string p_name)
        {
            return (enum_DataType)Enum.Parse(typeof(enum_DataType), "dt_" + p_name, false);
        }

        /// <summary>
        /// Inverse of String2Enum for SQL output. For example, dt_nvarchar gives "nvarchar", while
        /// the three _max kinds get the parenthesised SQL form instead of the stripped name.
        /// </summary>
        public static string Enum2String(enum_DataType p_tp)
        {
            string strName = p_tp.ToString();
            // Every enum member name starts with the three characters "dt_", so Substring(3)
            // leaves the SQL name.
            strName = strName.Substring(3); // eliminate dt_
            // Without these cases, dt_nvarchar_max would come out as "nvarchar_max", which is not
            // a SQL type name.
            if (p_tp == enum_DataType.dt_nvarchar_max)
            {
                return "nvarchar(max)";
            }
            else if (p_tp == enum_DataType.dt_varchar_max)
            {
                return "varchar(max)";
            }
            else if (p_tp == enum_DataType.dt_varbinary_max)
            {
                return "varbinary(max)";
            }
            return strName;
        }

        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Decides from p_dt.Type, not the raw stored kind, so a varchar with MaxLength -1 is seen
        /// as dt_varchar_max and reports false. Kinds missing from both lists throw
        /// NotSupportedException, so a new enum member must be added here as well.
        /// </summary>
        public static bool IsMaxLengthConfigurable(SqlObject_DataType p_dt)
        {
            bool bRet = false;
            switch (p_dt.Type)
            {
                case enum_DataType.dt_varbinary:
                case enum_DataType.dt_varchar:
                case enum_DataType.dt_binary:
                case enum_DataType.dt_char:
                case enum_DataType.dt_nvarchar:
                case enum_DataType.dt_nchar:
                    bRet = true;
                    break;

                case enum_DataType.dt_image:
                case enum_DataType.dt_text:
                case enum_DataType.dt_uniqueidentifier:
                case enum_DataType.dt_tinyint:
                case enum_DataType.dt_smallint:
                case enum_DataType.dt_int:
                case enum_DataType.dt_smalldatetime:
                case enum_DataType.dt_real:
                case enum_DataType.dt_money:
                case enum_DataType.dt_datetime:
                case enum_DataType.dt_date:
                case enum_DataType.dt_time:
                case enum_DataType.dt_datetime2:
                case enum_DataType.dt_datetimeoffset:
                case enum_DataType.dt_float:
                case enum_DataType.dt_sql_variant:
                case enum_DataType.dt_ntext:
                case enum_DataType.dt_bit:
                case enum_DataType.dt_decimal:
                case enum_DataType.dt_numeric:
                case enum_DataType.dt_smallmoney:
                case enum_DataType.dt_bigint:
                case enum_DataType.dt_varbinary_max:
                case enum_DataType.dt_varchar_max:
                case enum_DataType.dt_timestamp:
                case enum_DataType.dt_nvarchar_max:
                case enum_DataType.dt_sysname:
                case enum_DataType.dt_xml:
                case enum_DataType.dt_hierarchyid:
                case enum_DataType.dt_geometry:
                case enum_DataType.dt_geography:
                case enum_DataType.dt_table:
                    bRet = false;
                    break;

                default:
                    throw new NotSupportedException();
            }
            return bRet;
        }

        /// <summary>
        /// Only decimal and numeric report a configurable precision. The same rule about unlisted
        /// kinds throwing NotSupportedException applies.
        /// </summary>
        public static bool IsPrecisionConfigurable(SqlObject_DataType p_dt)
        {
            bool bRet = false;
            switch (p_dt.Type)
            {
                case enum_DataType.dt_decimal:
                case enum_DataType.dt_numeric:
                    bRet = true;
                    break;

                case enum_DataType.dt_image:
                case enum_DataType.dt_text:
                case enum_DataType.dt_uniqueidentifier:
                case enum_DataType.dt_tinyint:
                case enum_DataType.dt_smallint:
                case enum_DataType.dt_int:
                case enum_DataType.dt_smalldatetime:
                case enum_DataType.dt_real:
                case enum_DataType.dt_money:
                case enum_DataType.dt_datetime:
                case enum_DataType.dt_date:
                case enum_DataType.dt_time:
                case enum_DataType.dt_datetime2:
                case enum_DataType.dt_datetimeoffset:
                case enum_DataType.dt_float:
                case enum_DataType.dt_sql_variant:
                case enum_DataType.dt_ntext:
                case enum_DataType.dt_bit:
                case enum_DataType.dt_smallmoney:
                case enum_DataType.dt_bigint:
                case enum_DataType.dt_varbinary:
                case enum_DataType.dt_varbinary_max:
                case enum_DataType.dt_varchar:
                case enum_DataType.dt_varchar_max:
                case enum_DataType.dt_binary:
                case enum_DataType.dt_char:
                case enum_DataType.dt_timestamp:
                case enum_DataType.dt_nvarchar:
                case enum_DataType.dt_nvarchar_max:
                case enum_DataType.dt_sysname:
                case enum_DataType.dt_nchar:
                case enum_DataType.dt_xml:
                case enum_DataType.dt_hierarchyid:
                case enum_DataType.dt_geometry:
                case enum_DataType.dt_geography:
                case enum_DataType.dt_table:
                    bRet = false;
                    break;

                default:
                    throw new NotSupportedException();
            }
            return bRet;
        }

        /// <summary>
        /// Scale counts as configurable for time, datetime2 and datetimeoffset, where it holds the
        /// fractional-second digits, as well as for decimal and numeric. Unlisted kinds throw
        /// NotSupportedException.
        /// </summary>
        public static bool IsScaleConfigurable(SqlObject_DataType p_dt)
        {
            bool bRet = false;
            switch (p_dt.Type)
            {
                case enum_DataType.dt_time:
                case enum_DataType.dt_datetime2:
                case enum_DataType.dt_datetimeoffset:
                case enum_DataType.dt_decimal:
                case enum_DataType.dt_numeric:
                    bRet = true;
                    break;

                case enum_DataType.dt_image:
                case enum_DataType.dt_text:
                case enum_DataType.dt_uniqueidentifier:
                case enum_DataType.dt_tinyint:
                case enum_DataType.dt_smallint:
                case enum_DataType.dt_int:
                case enum_DataType.dt_smalldatetime:
                case enum_DataType.dt_real:
                case enum_DataType.dt_money:
                case enum_DataType.dt_datetime:
                case enum_DataType.dt_date:
                case enum_DataType.dt_float:
                case enum_DataType.dt_sql_variant:
                case enum_DataType.dt_ntext:
                case enum_DataType.dt_bit:
                case enum_DataType.dt_smallmoney:
                case enum_DataType.dt_bigint:
                case enum_DataType.dt_varbinary:
                case enum_DataType.dt_varbinary_max:
                case enum_DataType.dt_varchar:
                case enum_DataType.dt_varchar_max:
                case enum_DataType.dt_binary:
                case enum_DataType.dt_char:
                case enum_DataType.dt_timestamp:
                case enum_DataType.dt_nvarchar:
                case enum_DataType.dt_nvarchar_max:
                case enum_DataType.dt_sysname:
                case enum_DataType.dt_nchar:
                case enum_DataType.dt_xml:
                case enum_DataType.dt_hierarchyid:
                case enum_DataType.dt_geometry:
                case enum_DataType.dt_geography:
                case enum_DataType.dt_table:
                    bRet = false;
                    break;

                default:
                    throw new NotSupportedException();
            }
            return bRet;
        }

        /// <summary>
        /// The getter reports the effective kind; the setter stores the base kind unchanged. For
        /// example, setting dt_varchar with MaxLength -1 reads back as dt_varchar_max, and
        /// Enum2String then gives "varchar(max)".
        /// </summary>
        public enum_DataType Type
        {
            get
            {
                // Only these three kinds have a _max form. Any other kind with a negative length
                // is returned as stored.
                if (m_nMaxLength < 0)
                {
                    if (m_type == enum_DataType.dt_varbinary)
                    {
                        return enum_DataType.dt_varbinary_max;
                    }
                    else if (m_type == enum_DataType.dt_varchar)
                    {
                        return enum_DataType.dt_varchar_max;
                    }
                    else if (m_type == enum_DataType.dt_nvarchar)
                    {
                        return enum_DataType.dt_nvarchar_max;
                    }
                }
                return m_type;
            }
            set { m_type = value; }
        }

        public bool IsUserDefinedType
        {
            get { return m_bIsUserDefinedType; }
            set { m_bIsUserDefinedType = value; }
        }

        public int MaxLength
        {
            get { return m_nMaxLength; }
            set { m_nMaxLength = value; }
        }

        /// <summary>
        /// Converts the byte length to characters for the Unicode kinds, which use two bytes per
        /// character; for example, nvarchar with MaxLength 100 gives 50. It tests m_type directly,
        /// so the raw stored kind decides whether halving happens.
        /// </summary>
        public int MaxLengthInCharacter
        {
            get
            {
                int nMaxLength = MaxLength;
                // -1 is returned before halving, so a max-length nvarchar still reports -1 rather
                // than 0.
                if (nMaxLength == -1)
                {
                    return nMaxLength;
                }

                if (m_type == enum_DataType.dt_nchar ||
                    m_type == enum_DataType.dt_ntext ||
                    m_type == enum_DataType.dt_nvarchar)
                {
                    nMaxLength = nMaxLength / 2;
                }
                return nMaxLength;
            }
        }

        public uint Precision
        {
            get { return m_nPrecision; }
            set { m_nPrecision = value; }
        }

        public uint Scale
        {
            get { return m_nScale; }
            set { m_nScale = value; }
        }

        public string CollationName
        {
            get { return m_strCollationName; }
            set { m_strCollationName = value; }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }

        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        public enum_XmlSchemaCollectionUsageType XscUsage
        {
            get { return m_xscUsage; }
            set { m_xscUsage = value; }
        }

        public SqlObjectName XmlSchemaCollName
        {
            get { return m_xmlSchemaCollName; }
            set { m_xmlSchemaCollName = value; }
        }

        public bool IsNullable
        {
            get { return m_bIsNullable; }
            set { m_bIsNullable = value; }
        }

        /// <summary>
        /// Copies every field into a new instance; reference-typed fields such as the names and
        /// TableDefinition are assigned directly.
        /// </summary>
        public SqlObject_DataType Clone()
        {
            SqlObject_DataType dtRet = new SqlObject_DataType();
            dtRet.m_bIsNullable = m_bIsNullable;
            dtRet.m_bIsUserDefinedType = m_bIsUserDefinedType;
            dtRet.m_name = m_name;
            dtRet.m_nMaxLength = m_nMaxLength;
            dtRet.m_nPrecision = m_nPrecision;
            dtRet.m_nScale = m_nScale;
            dtRet.m_strCollationName = m_strCollationName;
            dtRet.m_type = m_type;
            dtRet.Object_ID = Object_ID;

            // The clone gets its own list, so adding or removing properties does not touch the
            // original list. The ExtendedProperty objects themselves are the same instances in
            // both lists, though, so editing one affects both.
            dtRet.ExtendedProperties = new ExtendedPropertyCollection();
            foreach (ExtendedProperty ep in ExtendedProperties)
            {
                dtRet.ExtendedProperties.Add(ep);
            }

            dtRet.m_xscUsage = m_xscUsage;

            dtRet.m_xmlSchemaCollName = m_xmlSchemaCollName;

            dtRet.m_bIsTableType = m_bIsTableType;

            dtRet.m_internalUserDefinedTableName = m_internalUserDefinedTableName;

            dtRet.m_tableDefinition = m_tableDefinition;

            return dtRet;
        }

        /// <summary>
        /// Always returns an empty string for data types; SqlObject_Synonym stores a real value for
        /// the same member.
        /// </summary>
        public string TypeID
        {
            get { return ""; }
        }

        public bool IsTableType
        {
            get { return m_bIsTableType; }
            set { m_bIsTableType = value; }
        }

        public SqlObjectName UDTInternalName
        {
            get { return m_internalUserDefinedTableName; }
            set { m_internalUserDefinedTableName = value; }
        }

        /// <summary>
        /// Read-only and loaded lazily. On first access with no cached value, it asks the Table
        /// script generator registered with SqlScriptGeneratorManager for the definition named by
        /// UDTInternalName. UDTInternalName must therefore be set before the first read. Later
        /// reads return the cached object.
        /// </summary>
        public SqlObject_Table TableDefinition
        {
            get
            {
                if (m_tableDefinition == null)
                {
                    SqlScriptGenerator_Table sgt = (SqlScriptGenerator_Table)SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators[enum_SqlObjectType.Table];
                    m_tableDefinition = (SqlObject_Table)sgt.GetObjectDefinition(m_internalUserDefinedTableName);
                    // Marks the loaded table as the body of a user-defined table type, which
                    // distinguishes it from an ordinary table definition.
                    m_tableDefinition.IsUserDefinedTableType = true;
                }

                return m_tableDefinition;
            }
        }
    }
}

/*
 * Describes one database table: its schema and name, its fields and user-defined fields, filter
 * pairs, sort fields and a category. The category arrives as a string and the constructor maps it
 * to TABLETYPE. GetTypeName maps a TABLETYPE back to a TYPENAME entry. FullName joins schema and
 * table through SqlObjectName. The constructors, AddWhereData and AddOrderData fill the lists, and
 * ClearDataList empties them while the table's name and type stay set.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using SQLScriptGenerator;

using System.Windows.Forms;

namespace PackagerLogic
{
    public class DBMetaData
    {
        /// <summary>
        /// Order matters: the first four entries sit at the same indexes as TABLETYPE ADMIN through
        /// UDT, and GetTypeName relies on this in its default case.
        /// </summary>
        public static readonly string[] TYPENAME =
{
            "Admin",
            "CoA",
            "Reports",
            "UDT",
            "ISV",
            "XLR"
        };
        /// <summary>
        /// Index of a category in TYPENAME: LS and SYSTEM tables are packed under Data\LS.
        /// </summary>
        public enum TYPEID
        {
            LS = 0,
            /// <summary>
            /// Used as a TYPENAME index, so SYSTEM picks "Reports" and LS picks "Admin"; no member
            /// here maps to index 1.
            /// </summary>
            SYSTEM = 2,
            UDT = 3,
            ISV = 4,
            XLR = 5
        }
        public enum TABLETYPE
        {

            /// <summary>
            /// Values 0 to 3 double as TYPENAME indexes; the higher values do not.
            /// </summary>
            OTHERS = -1,
            ADMIN = 0,
            COA = 1,
            REPORTS = 2,
            UDT = 3,
            UDT1 = 4,
            UDT2 = 5,
            UDT3 = 6,
            UDT4 = 7,
            ISV = 8,
            XLR = 9,
            BTEMP = 10 // chart-of-accounts template: OACT keeps its level 1 accounts only
        }

        /// <summary>
        /// TYPENAME entry of a table type: the UDT subtypes share the UDT entry, and a type without
        /// an entry (OTHERS, BTEMP) gives its own name.
        /// </summary>
        public static string GetTypeName(TABLETYPE type)
        {
            switch (type)
            {
                case TABLETYPE.UDT1:
                case TABLETYPE.UDT2:
                case TABLETYPE.UDT3:
                case TABLETYPE.UDT4:
                    // Every UDT subtype resolves to index 3, "UDT".
                    return TYPENAME[(int)TYPEID.UDT];
                // ISV (8) and XLR (9) lie past the six TYPENAME entries, so they go through TYPEID
                // to reach indexes 4 and 5.
                case TABLETYPE.ISV:
                    return TYPENAME[(int)TYPEID.ISV];
                case TABLETYPE.XLR:
                    return TYPENAME[(int)TYPEID.XLR];
                case TABLETYPE.OTHERS:
                case TABLETYPE.BTEMP:
                    // Returns "OTHERS" or "BTEMP" as text instead of indexing with -1 or 10.
                    return type.ToString();
                default:
                    // Only ADMIN, COA, REPORTS and UDT reach this line, as indexes 0 to 3.
                    return TYPENAME[(int)type];
            }
        }
        public const string DEFAULT_SCHEMA = "dbo";
        readonly string m_strSchemaName = DEFAULT_SCHEMA;
        /// <summary>
        /// Schema-qualified table name
        /// </summary>
        public string FullName
        {
            get
            {
                string strFullName = "";
                // An empty schema gives the table name alone, with no leading dot.
                if (m_strSchemaName != "")
                {
                    strFullName = SqlObjectName.ToSqlStandardName(m_strSchemaName) +".";
                }
                strFullName += SqlObjectName.ToSqlStandardName(m_strTableName);

                return strFullName; // dbo.xxx_NAME
            }
        }
        /// <summary>
        /// Table Name without the schema name
        /// </summary>
        readonly public string m_strTableName;
        readonly public string m_strTableAccessPath;
        readonly public string m_strTableDescription;
        readonly public FieldList m_FieldList = new FieldList();
        readonly public FieldList m_UDFList = new FieldList();
        readonly public List<WhereData> m_WhereDataList = new List<WhereData>();
        readonly public List<string> m_OrderDataList = new List<string>();
        public bool m_bHasUDF;
        public TABLETYPE m_TableType;
        public int m_nRowCount;

        public string m_strWhereClause = string.Empty;

        // Construct using the Schema Name
        public DBMetaData(string SchemaName, string TableName, FieldList fieldList, string strTableType, string strTableAccessPath, string strTableDescription)
        {
            m_strSchemaName = SchemaName;
            m_strTableName = TableName;
            // Stores the caller's list itself, not a copy, in place of the initializer's empty
            // list, so changes through either reference, including ClearDataList, show in both.
            m_FieldList = fieldList;
            m_strTableAccessPath = strTableAccessPath;
            m_strTableDescription = strTableDescription;
            // Matching is exact and case-sensitive, so "admin" or "BTEMP" falls to OTHERS; BTEMP
            // is reached only by setting m_TableType directly.
            switch (strTableType)
            {
                case "Admin":
                    m_TableType = TABLETYPE.ADMIN;
                    break;
                case "CoA":
                    m_TableType = TABLETYPE.COA;
                    break;
                case "UDT":
                    m_TableType = TABLETYPE.UDT;
                    break;
                case "Reports":
                    m_TableType = TABLETYPE.REPORTS;
                    break;
                case "UDT1":
                    m_TableType = TABLETYPE.UDT1;
                    break;
                case "UDT2":
                    m_TableType = TABLETYPE.UDT2;
                    break;
                case "UDT3":
                    m_TableType = TABLETYPE.UDT3;
                    break;
                case "UDT4":
                    m_TableType = TABLETYPE.UDT4;
                    break;
                case "ISV":
                    m_TableType = TABLETYPE.ISV;
                    break;
                case "XLR":
                    m_TableType = TABLETYPE.XLR;
                    break;
                default:
                    m_TableType = TABLETYPE.OTHERS;
                    break;
            }
        }

        /// <summary>
        /// Construct using the Dbo Schema Name
        /// </summary>
        public DBMetaData(string TableName, FieldList fieldList, string strTableType, string strTableAccessPath, string strTableDescription)
            : this(DEFAULT_SCHEMA, TableName, fieldList, strTableType, strTableAccessPath, strTableDescription)
        {
        }

        /// <summary>
        /// Constructor for a table without a defined table type
        /// </summary>
        public DBMetaData(string TableName, FieldList fieldList)
        {
            // The access path and description stay null with this constructor.
            m_strSchemaName = DEFAULT_SCHEMA;
            m_strTableName = TableName;
            m_FieldList = fieldList;
            m_TableType = TABLETYPE.OTHERS;
        }
        public DBMetaData(string TableName, string strFieldName)
        {
            m_strSchemaName = DEFAULT_SCHEMA;
            m_strTableName = TableName;
            // Works on the list made by the field initializer; the single field is nvarchar, not a
            // key, with no default value.
            m_FieldList.Clear();
            m_FieldList.Add(strFieldName);
            m_TableType = TABLETYPE.OTHERS;
        }

        public void AddWhereData(string strFieldName, string strFieldValue)
        {
            // Pairs are kept in call order, and a repeated field name is added again, not
            // replaced.
            m_WhereDataList.Add(new WhereData(strFieldName, strFieldValue));
        }

        public void AddOrderData(string strFieldName)
        {
            // Sort fields keep call order, and duplicates are kept.
            m_OrderDataList.Add(strFieldName);
        }
        public void ClearDataList()
        {
            // Only the four lists are emptied; schema, name, type, row count, m_bHasUDF and
            // m_strWhereClause keep their values. Because m_FieldList may be the list passed to a
            // constructor, that caller's list is emptied too.
            m_UDFList.Clear();
            m_FieldList.Clear();
            m_WhereDataList.Clear();
            m_OrderDataList.Clear();
        }
    }
}

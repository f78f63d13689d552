/*
 * Holds the tag names used in B1 resource XML and the data classes describing tables, columns,
 * keys, key segments and associations. It also defines a business object record and a comparer
 * that orders such records by numeric code. The data classes carry XmlAttribute marks for
 * XmlSerializer, some under renamed attributes. Several tag constants share the value "id", whose
 * meaning depends on the element it appears in, and DBM_XML_Association.Equals links an
 * association to the column that holds its object key.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace B1_ObjMetadataReader
{
    using Fld = System.Int64;
    using DWord = System.Int32;

    /// <summary>
    /// XML文件中的TAG名称定义
    /// </summary>
    public class B1XmlResourceTAG
    {
        //Root
        public const string ROOT_TABLE = "table";
        /// <summary>
        /// Root element names for table, business object, string and form resources.
        /// </summary>
        public const string ROOT_OBJECT = "business_object";
        public const string ROOT_STRING = "text";
        public const string ROOT_FORM = "form";

        //Table
        /// <summary>
        /// 表名
        /// </summary>
        public const string TABLE_NAME = "id";
        /// <summary>
        /// 表描述
        /// </summary>
        public const string TABLE_DESC = "description";
        /// <summary>
        /// 字段列表
        /// </summary>
        public const string TABLE_COLUMN = "column";
        /// <summary>
        /// 关联对象
        /// </summary>
        public const string TABLE_ASSOCIATION = "association";
        /// <summary>
        /// 索引（KEY）列表
        /// </summary>
        public const string TABLE_KEY = "key";
        /// <summary>
        /// Domain
        /// </summary>
        public const string TABLE_DOMAIN = "domain";
        /// <summary>
        /// 是否虚拟表
        /// </summary>
        public const string TABLE_IS_VIRTUAL = "virtual";
        /// <summary>
        /// 表类型
        /// </summary>
        public const string TABLE_VIEWTYPE = "view_type";
        /// <summary>
        /// 表类别
        /// </summary>
        public const string TABLE_INFO_CATEGORY = "info_category";
        
        //Column
        /// <summary>
        /// 内部名称
        /// </summary>
        public const string COLUMN_INTERNAL_NAME = "define_name";
        /// <summary>
        /// 别名
        /// </summary>
        public const string COLUMN_ALIAS = "id";
        /// <summary>
        /// 描述
        /// </summary>
        public const string COLUMN_DESC = "description";
        /// <summary>
        /// 字段类型
        /// </summary>
        public const string COLUMN_FIELD_TYPE = "field_type";
        /// <summary>
        /// database中的类型
        /// </summary>
        public const string COLUMN_DB_TYPE = "db_type";
        /// <summary>
        /// database中的字段长度
        /// </summary>
        public const string COLUMN_DB_SIZE = "db_size";
        /// <summary>
        /// 编辑类型
        /// </summary>
        public const string COLUMN_EDIT_TYPE = "edit_type";
        /// <summary>
        /// 编辑框大小
        /// </summary>
        public const string COLUMN_EDIT_SIZE = "edit_size";

        //Key
        /// <summary>
        /// 索引的名称
        /// </summary>
        public const string KEY_NAME = "id";
        /// <summary>
        /// 是否unique的索引
        /// </summary>
        public const string KEY_UNIQUE = "unique";
        /// <summary>
        /// 索引中的一个元素
        /// </summary>
        public const string KEY_COLUMN = "column";
        /// <summary>
        /// 是否是Primary
        /// </summary>
        public const string KEY_PRIMARY = "PRIMARY";

        //Association
        public const string ASSOCIATION_NAME = "id";
        /// <summary>
        /// 关联的表的名称
        /// </summary>
        public const string ASSOCIATION_TABLE_NAME = "target_direct";
        /// <summary>
        /// Association tag for an indirect target object, alongside target_direct, which is used
        /// for a direct table.
        /// </summary>
        public const string ASSOCIATION_INDIRECT_OBJECT = "target_indirect_object";
        public const string ASSOCIATION_OBJECT_KEY_COLMUN = "object_key_column";
        public const string ASSOCIATION_ARRAY_KEY_COLMUN = "array_key_column";

        //Objects, 在Table的association元素也会用到其中的一门个元素。
        public const string OBJECT_CODE = "numeric_id";
        /// <summary>
        /// Has the same "id" value as TABLE_NAME, COLUMN_ALIAS, KEY_NAME and ASSOCIATION_NAME; the
        /// enclosing element decides which meaning applies.
        /// </summary>
        public const string OBJECT_NAME = "id";
        public const string OBJECT_DESC = "description";
        public const string OBJECT_CATEGORY = "category";
        public const string OBJECT_CLASSNAME = "class_name";
        public const string OBJECT_INTERNAL_NAME = "ifr_name";
        public const string OBJECT_NODE = "node";
        public const string OBJECT_TABLE_NAME = "table_name";
        

    }
    /// <summary>
    /// XML-side table description: the TableName attribute plus column, key and association lists
    /// that start empty.
    /// </summary>
    public class DBM_XML_Table
    {
        [XmlAttribute("TableName")]
        public String table;
        [XmlAttribute]
        public ViewTypeValue viewType;
        [XmlAttribute]
        public TargetTypeValue targetType;
        [XmlAttribute]
        public DBM_TableType type;
        [XmlAttribute]
        public InfoCategoryValue infoCategory;
        [XmlAttribute]
        public String description;

        public List<DBM_XML_Column> m_columns = new List<DBM_XML_Column>();
        public List<DBM_XML_Key> m_keys = new List<DBM_XML_Key>();
        public List<DBM_XML_Association> m_associatons = new List<DBM_XML_Association>();
    }
    /// <summary>
    /// Takes its owning table name at construction; description is left out of the XML.
    /// </summary>
    public class DBM_XML_Column
    {
        public DBM_XML_Column(String strTableName)
        {
            this.TableName = strTableName;
        }
        [XmlAttribute("Index")]
        public int m_nIndex = 0;
        [XmlAttribute]
        public String TableName;
        /// <summary>
        /// Written as the ColumnName attribute, although the field is called name.
        /// </summary>
        [XmlAttribute("ColumnName")]
        public String name;
        [XmlAttribute]
        public String alias;
        [XmlIgnore]
        public String description;
        [XmlAttribute]
        public FieldDBTypeValue dbType;
        [XmlAttribute]
        public long dbSize;
        [XmlAttribute]
        public long decimals;
        [XmlAttribute]
        public long editSize;
        [XmlAttribute]
        public long fieldTypeNum;
        [XmlAttribute]
        public long firstInTag;
        [XmlAttribute]
        public long groupNum;
        [XmlAttribute]
        public FieldEditTypeValue dbEditType;
        [XmlAttribute]
        public String relatedTable;
        [XmlAttribute]
        public String associationGrp;
        [XmlAttribute]
        public String associationTyp;

    }
    public class DBM_XML_Key
    {
        /// <summary>
        /// Starts as a non-primary, non-unique key of the given table, with no segments.
        /// </summary>
        public DBM_XML_Key(String strTableName)
        {
            this.TableName = strTableName;
            this.Primary = false;
            this.unique = false;
        }
        [XmlAttribute("Index")]
        public int m_nIndex = 0;
        [XmlAttribute]
        public String TableName;
        [XmlAttribute("KeyName")]
        public String name;
        [XmlAttribute]
        public bool Primary;
        [XmlAttribute]
        public bool unique;
        public List<DBM_XML_KeySegment> m_segmentList = new List<DBM_XML_KeySegment>();

    }
    public class DBM_XML_KeySegment
    {
        /// <summary>
        /// Names the segment's column as a string, unlike DBM_MD_KeySegment, which holds a numeric
        /// column.
        /// </summary>
        [XmlAttribute]
        public String column;
    }
    public class DBM_XML_Association
    {
        /// <summary>
        /// Starts as a direct, not indirect, association of the given table.
        /// </summary>
        public DBM_XML_Association(String strTableName)
        {
            this.TableName = strTableName;
            this.isIndirect = false;
        }
        [XmlAttribute("Index")]
        public int m_nIndex = 0;
        [XmlAttribute]
        public String TableName;

        [XmlAttribute]
        public String Name;
        [XmlAttribute]
        public String targetTable;
        [XmlAttribute]
        public String objectKeyField;
        [XmlAttribute]
        public String arrayKeyField;
        [XmlAttribute]
        public Boolean isIndirect;

        /// <summary>
        /// Static overload that pairs an association with a column. It is true when both have the
        /// same table name and the association's objectKeyField equals the column alias, using
        /// string ==, so two nulls count as equal. For example, table T1 with objectKeyField K1
        /// matches a column of T1 whose alias is K1. A null argument throws.
        /// </summary>
        static public bool Equals(DBM_XML_Association a, DBM_XML_Column b)
        {
            if ((a.TableName == b.TableName) && (a.objectKeyField == b.alias))
            {
                return true;
            }
            return false;
        }
    }
    

    //其他

    public class Xml_Object
    {
        /// <summary>
        /// Backing fields for the attribute properties below; each property only gets and sets its
        /// own field.
        /// </summary>
        private String m_strTableName;
        private String m_strDescription;
        private String m_strName;
        private int m_nCode;
        private CategoryValue m_nCategory;
        /// <summary>
        /// The int code that Xml_ObjectComparer uses for ordering.
        /// </summary>
        [XmlAttribute]
        public int objCode
        {
            get { return m_nCode; }
            set { m_nCode = value; }
        }
        [XmlAttribute]
        public String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        [XmlAttribute]
        public CategoryValue Category
        {
            get { return m_nCategory; }
            set { m_nCategory = value; }
        }
        [XmlAttribute]
        public String Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        [XmlAttribute]
        public String TableName
        {
            get { return m_strTableName; }
            set { m_strTableName = value; }
        }
    }
    class Xml_ObjectComparer : IComparer<Xml_Object>
    {
        public int Compare(Xml_Object a, Xml_Object b)
        {
            // Orders objects ascending by objCode, so codes 17, 2, 13 sort as 2, 13, 17. A null
            // object throws.
            return (a.objCode.CompareTo(b.objCode));
        }
    }
}

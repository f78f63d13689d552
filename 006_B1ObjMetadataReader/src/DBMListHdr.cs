/*
 * Data classes for database table metadata: a table owns lists of its columns, keys and key
 * segments, a key lists its segments, and a segment refers to a key and a column by number. Under
 * XmlSerializer, fields marked XmlAttribute become attributes, some under renamed names, and
 * XmlIgnore fields are left out. The unmarked public lists and the segment's m_field are written
 * as child elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace B1_ObjMetadataReader
{
    using Fld = System.Int64;
    using DWord = System.Int32;

    #region HelperClasses
    /// <summary>
    /// Segment of the key information
    /// </summary>
    public class DBM_MD_KeySegment
    {
        /// <summary>
        /// Fld is an alias for long, so key and column are 64-bit numbers.
        /// </summary>
        [XmlAttribute]
        public Fld key;
        [XmlAttribute]
        public Fld column;

        //build时记录的数据
        public DBM_MD_Column m_field;
    };
    /// <summary>
    /// One key information
    /// </summary>
    public class DBM_MD_Key
    {
        [XmlAttribute]
        public String name;
        [XmlAttribute]
        public bool unique;
        //build时记录的数据
        public List<DBM_MD_KeySegment> m_segmentList = new List<DBM_MD_KeySegment>();
    };
    /// <summary>
    /// description of field metadata, information of one field in a table
    /// </summary>
    public class DBM_MD_Column
    {
        [XmlAttribute]
        public String TableName;

        /// <summary>
        /// Written as the ColumnName attribute, although the field itself is called name.
        /// </summary>
        [XmlAttribute("ColumnName")]
        public String name;
        [XmlAttribute]
        public String alias;
        /// <summary>
        /// Kept out of the XML; CompareTwoTable still compares it when both sides have a value.
        /// </summary>
        [XmlIgnore]
        public String description;
        [XmlAttribute]
        public long viewOrder;
        [XmlAttribute]
        public long size;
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
        public DBM_ColumnType type;
        [XmlAttribute]
        public DBM_EditType editType;

        //以下为记录其他数据
        [XmlAttribute]
        public String relatedTable;
        [XmlAttribute]
        public DBM_Validation validations;
        [XmlAttribute]
        public String associationGrp;
        [XmlAttribute]
        public String associationTyp;
        
        /// <summary>
        /// Written as the Index attribute; defaults to 0.
        /// </summary>
        [XmlAttribute("Index")]
        public int m_nIndex = 0;
        
        /// <remarks>
        /// construct
        /// </remarks>
        public DBM_MD_Column() 
        {
        }

        /// <remarks>
        /// construct
        /// </remarks>
        public DBM_MD_Column(String p_strTableName)
        {
            this.TableName = p_strTableName;
        }
    }
    /// <summary>
    /// Table information
    /// </summary>
    public class DBM_MD_Table
    {
        //1 -- user table, 2 -- system table, 4 -- user defined table
        public const int dbmUserTable = 1;
        public const int dbmSystemTable = 2;
        public const int dbmUserDefinedTable = 4;

        /// <summary>
        /// Written as TableName. B1Metadata and CompareTwoTable index tables by this value, and
        /// their indexes throw on a repeated name.
        /// </summary>
        [XmlAttribute("TableName")]
        public String table;
        [XmlIgnore]
        public ulong rcdSize;
        [XmlAttribute]
        public long viewOrder;
        /// <summary>
        /// GetCategoryTables groups tables by category together with subCategory, and treats 0 in
        /// either as no grouping.
        /// </summary>
        [XmlAttribute]
        public long category;
        [XmlAttribute]
        public long subCategory;
        [XmlAttribute]
        public DBM_TableType type;

        [XmlIgnore]
        public String description;
        [XmlIgnore]
        public long columnCount;
        [XmlIgnore]
        public long keyCount;
        [XmlIgnore]
        public long segmentsCount;
        [XmlIgnore]
        public long validCount;
        [XmlIgnore]
        public ulong validBytes;
        [XmlIgnore]
        public long defaultCount;
        [XmlIgnore]
        public ulong defaultBytes;

        //以下为记录其他数据
        public List<DBM_MD_Column> m_columns = new List<DBM_MD_Column>();
        public List<DBM_MD_Key> m_keys = new List<DBM_MD_Key>();
        public List<DBM_MD_KeySegment> m_keySegments = new List<DBM_MD_KeySegment>();


    };
    #endregion

}

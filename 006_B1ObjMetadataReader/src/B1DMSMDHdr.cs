/*
 * Plain data holders for business object definitions: ObjDefHdr describes one object's main table
 * and flags, and keeps its sub-table definitions (ObjDefSon) in sonObjects. ObjectList carries the
 * header list, the son list and their counts. Fields marked XmlAttribute are written as attributes
 * by XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace B1_ObjMetadataReader
{
    using Fld = System.Int64;
    using DWord = System.Int32;

    #region ObjectMetadta
    /// <summary>
    /// 每一个Object的主表的定义
    /// </summary>
    public class ObjDefHdr
    {
        /// <summary>
        /// B1Metadata indexes headers by the decimal string of this number, so codes must differ
        /// within one loaded list.
        /// </summary>
        [XmlAttribute]
        public long objCode;

         [XmlAttribute]
        public BObjectType category;

        [XmlAttribute]
        public string tableName;
        [XmlAttribute]
        public string className;
        [XmlAttribute]
        public string canCancel;
        [XmlAttribute]
        public string canClose;
        [XmlAttribute]
        public string canCreate;
        [XmlAttribute]
        public string canDelete;
        [XmlAttribute]
        public string canUpdate;
        [XmlAttribute]
        public string canDisplay;
        [XmlAttribute]
        public string isSereis;
        /// <summary>
        /// B1Metadata treats an empty string as meaning no log table and adds any other value to
        /// its log-table set.
        /// </summary>
        [XmlAttribute]
        public string logTable;
        [XmlAttribute]
        public long abbrevIdx;
        [XmlAttribute]
        public long strlIndex;
        [XmlAttribute]
        public string canArchive;

        /// <summary>
        /// Starts as an empty list, so code that walks the sons needs no null check.
        /// </summary>
        public List<ObjDefSon>sonObjects = new List<ObjDefSon>();
    }

    /// <summary>
    /// sub-table（关联表） 的定义
    /// </summary>
    public class ObjDefSon
    {
        [XmlAttribute]
        public long objCode;
        [XmlAttribute]
        public long sonNumber;
        [XmlAttribute]
        public string tableName;
        [XmlAttribute]
        public string relObj;
        [XmlAttribute]
        public string logTable;


    }
    /// <summary>
    /// 对象定义记录的列表
    /// </summary>
    public class ObjectList
    {
        //主对象的数量
        public long numOfObjects;
        //SubObject的数量
        public long numOfSons;
        //对象的定义
        public List<ObjDefHdr> ObjDefList;
        //每一个对象的Son的定义
        public List<ObjDefSon> ObjDefSonList;

    }
    #endregion
}

/*
 * Class hierarchy for table comparison results. A base class holds a description text, one-table
 * results cover a table that matches or exists on only one side, and a two-table result covers a
 * differing pair and also gathers field and key results.
 */
using System.Collections.Generic;

namespace B1_ObjMetadataReader.Comparitors.DBMetadata
{
    /// <summary>
    /// 表对比的结果基类
    /// </summary>
    class TableCmpResult
    {
        protected string m_strDescription = "";
    }
    /// <summary>
    /// 一张表对比的结果基类
    /// </summary>
    class TableCmpResult_OneTable : TableCmpResult
    {
        protected DBM_MD_Table m_tbl;
    }

    /// <summary>
    /// 表格相同
    /// </summary>
    class TableCmpResult_Same : TableCmpResult_OneTable
    {
    }
    /// <summary>
    /// 表格不同（一方有，另一方没有）
    /// </summary>
    class TableCmpResult_Additional : TableCmpResult_OneTable
    {
    }
    class TableCmpResult_TwoTable : TableCmpResult
    {
        protected DBM_MD_Table m_tbl1;
        protected DBM_MD_Table m_tbl2;
        protected List<FieldCmpResult> m_fields = new List<FieldCmpResult>();
        protected List<KeyCmpResult> m_keys = new List<KeyCmpResult>();
    }
    /// <summary>
    /// 表格都存在但不同
    /// </summary>
    class TableCmpResult_Diff : TableCmpResult_TwoTable
    {
    }

}

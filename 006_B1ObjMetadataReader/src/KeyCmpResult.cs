namespace B1_ObjMetadataReader
{
    /// <summary>
    /// 索引对比的结果基类
    /// </summary>
    abstract class KeyCmpResult
    {
        /// <summary>
        /// The description defaults to empty so that it is never null.
        /// </summary>
        protected string m_strDescription = "";
    }
    /// <summary>
    /// 一个索引对比的结果基类
    /// </summary>
    abstract class KeyCmpResult_OneKey : KeyCmpResult
    {
        protected DBM_MD_Column m_col;
    }
    /// <summary>
    /// 两个索引对比结果的基类
    /// </summary>
    abstract class KeyCmpResult_TwoKey : KeyCmpResult
    {
        /// <summary>
        /// The two key columns being compared, one from each side.
        /// </summary>
        protected DBM_MD_Column m_col1;
        protected DBM_MD_Column m_col2;
    }

    /// <summary>
    /// 索引字段对比结果一样
    /// </summary>
    class KeyCmpResult_Same : KeyCmpResult_OneKey
    {
    }
    /// <summary>
    /// 索引字段对比结果一方比另一方多个
    /// </summary>
    class KeyCmpResult_Additional : KeyCmpResult_OneKey
    {
        /// <summary>
        /// Records which side holds the extra key. It defaults to true, meaning the left side.
        /// </summary>
        private bool m_bInLeft = true;
    }
    /// <summary>
    /// 索引对比结果不正确
    /// </summary>
    class KeyCmpResult_Diff : KeyCmpResult_TwoKey
    {
    }


}

namespace B1_ObjMetadataReader
{
    /// <summary>
    /// 字段对比的结果基类
    /// </summary>
    abstract class FieldCmpResult
    {
        /// <summary>
        /// The description defaults to empty so that it is never null.
        /// </summary>
        protected string m_strDescription = "";
    }
    /// <summary>
    /// 一个字段对比的结果基类
    /// </summary>
    abstract class FieldCmpResult_OneField : FieldCmpResult
    {
        protected DBM_MD_Column m_col;
    }
    /// <summary>
    /// 两个字段对比的结果基类
    /// </summary>
    abstract class FieldCmpResult_TwoField : FieldCmpResult
    {
        /// <summary>
        /// The two columns being compared, one from each side.
        /// </summary>
        protected DBM_MD_Column m_col1;
        protected DBM_MD_Column m_col2;
    }

    /// <summary>
    /// 字段对比结果一样
    /// </summary>
    class FieldCmpResult_Same : FieldCmpResult_OneField
    {
    }
    /// <summary>
    /// 字段对比结果一方比另一方多个
    /// </summary>
    class FieldCmpResult_Additional : FieldCmpResult_OneField
    {
        /// <summary>
        /// Records which side holds the extra field. It defaults to true, meaning the left side.
        /// </summary>
        private bool m_bInLeft = true;
    }
    /// <summary>
    /// 字段对比结果不正确
    /// </summary>
    class FieldCmpResult_Diff : FieldCmpResult_TwoField
    {
    }


}

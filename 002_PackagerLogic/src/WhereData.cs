namespace PackagerLogic
{
    public class WhereData
    {
        /// <summary>
        /// Field initializers run before this body, so these arguments replace the empty-string
        /// defaults, null included.
        /// </summary>
        public WhereData(string strFieldName, string strFieldValue)
        {
            m_strFieldName = strFieldName;
            m_strFieldValue = strFieldValue;
        }
        public string m_strFieldName = "";
        public string m_strFieldValue = "";
    }
}

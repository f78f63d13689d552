/*
 * Holds one record linking a form, item, column, query and index ID with a query name and query
 * text. Each value is a string kept in a private field behind a get/set property that does no
 * checks.
 */
namespace PackagerLogic
{
    public class FMSItem
    {
        private string m_FormID;

        public string FormID
        {
            get { return m_FormID; }
            set { m_FormID = value; }
        }

        private string m_ItemID;

        public string ItemID
        {
            get { return m_ItemID; }
            set { m_ItemID = value; }
        }
        private string m_ColID;

        public string ColID
        {
            get { return m_ColID; }
            set { m_ColID = value; }
        }
        private string m_QueryID;

        public string QueryID
        {
            get { return m_QueryID; }
            set { m_QueryID = value; }
        }
        private string m_IndexID;

        public string IndexID
        {
            get { return m_IndexID; }
            set { m_IndexID = value; }
        }
        /// <summary>
        /// QueryName and QueryString read and write m_QName and m_QString, the same field names
        /// QueryItem uses for its own name and text.
        /// </summary>
        private string m_QName;

        public string QueryName
        {
            get { return m_QName; }
            set { m_QName = value; }
        }
        private string m_QString;

        public string QueryString
        {
            get { return m_QString; }
            set { m_QString = value; }
        }
    }
}

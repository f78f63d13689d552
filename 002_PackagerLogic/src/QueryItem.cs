/*
 * Defines two plain holders: QueryItem keeps a query's category, name, text, type and internal
 * key, and QueryCatergoryItem pairs a category ID with its name. Every property is a bare get/set
 * over a private string, so nulls and empty values pass through unchanged.
 */
namespace PackagerLogic
{
    public class QueryItem
    {
        private string m_QCatergory;

        public string QCatergory
        {
            get { return m_QCatergory; }
            set { m_QCatergory = value; }
        }
        private string m_QName;

        public string QName
        {
            get { return m_QName; }
            set { m_QName = value; }
        }
        private string m_QString;

        public string QString
        {
            get { return m_QString; }
            set { m_QString = value; }
        }
        private string m_QType;

        public string QType
        {
            get { return m_QType; }
            set { m_QType = value; }
        }
        /// <summary>
        /// Internal key and category together are the pair that QueryPrimaryKey takes to identify a
        /// query.
        /// </summary>
        private string m_InternalKey;

        public string InternalKey
        {
            get { return m_InternalKey; }
            set { m_InternalKey = value; }
        }
    }

    public class QueryCatergoryItem
    {
        private string m_QCatergoryId;

        public string QCatergoryId
        {
            get { return m_QCatergoryId; }
            set { m_QCatergoryId = value; }
        }
        private string m_QCatergoryName;

        public string QCatergoryName
        {
            get { return m_QCatergoryName; }
            set { m_QCatergoryName = value; }
        }
    }
}

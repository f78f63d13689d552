/*
 * Data holder for a view: the column, index and trigger collections it inherits, plus its
 * definition script and encryption flag.
 */
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    public class SqlObject_View : SqlObject_VectorCollection, ISqlObject
    {
        #region Class Member Variable
        private bool m_bIsEncrypted;
        private string m_strScript;
        #endregion  Class Member Variable
        #region Constructor
        internal SqlObject_View()
        {
        }
        #endregion  Constructor
        #region Public Function
        /// <summary>
        /// Null for an encrypted view; the view generator then emits no CREATE VIEW text for it.
        /// </summary>
        public string Script
        {
            get { return m_strScript; }
            set { m_strScript = value; }
        }
        public bool IsEncrypted
        {
            get { return m_bIsEncrypted; }
            set { m_bIsEncrypted = value; }
        }
        #endregion Public Function
    }
}

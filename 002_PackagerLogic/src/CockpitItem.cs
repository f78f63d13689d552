/*
 * Holds one cockpit row for display and selection. The public fields are filled from outside and
 * read back through read-only properties; Selected is the only settable value. Enabled and
 * Selected match the two paths a check-box column binds, and because Enabled is always true the
 * box can always be changed.
 */
namespace PackagerLogic
{
    /// <summary>
    /// One template cockpit (OCPT) offered for packaging; unticked ones are left out by AbsEntry.
    /// </summary>
    public class CockpitItem
    {
        public int m_absEntry;
        public int m_code;
        public string m_name;
        public string m_desc;
        public string m_provider;
        public string m_publisher;
        /// <summary>
        /// Starts ticked, so each cockpit is included until it is unticked.
        /// </summary>
        private bool m_bSelected = true;

        public int AbsEntry
        {
            get { return m_absEntry; }
        }

        public int Code
        {
            get { return m_code; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Description
        {
            get { return m_desc; }
        }

        public string Provider
        {
            get { return m_provider; }
        }

        public string Publisher
        {
            get { return m_publisher; }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        public bool Enabled
        {
            get { return true; }
        }
    }
}

namespace PackagerLogic
{
    /// <summary>
    /// One report or layout (RDOC) offered for packaging; unticked ones are left out by ID.
    /// Type and BasedOn are display texts filled by the wizard.
    /// </summary>
    public class ReportLayoutItem
    {
        /// <summary>RDOC.Category of the legal list, never offered.</summary>
        public const string LegalList_ValidValue = "L";
        public const string CR_ValidValue = "C";
        public const string PLD_ValidValue = "P";
        public const string PartnerType_ValidValue = "T";
        /// <summary>DocCode prefix of reports; other codes are layouts.</summary>
        public const string REPORT_PREFIX = "RCRI";

        public string m_docCode;
        public string m_docName;
        public string m_author;
        public string m_typeCode;
        public string m_language;
        public string m_category;
        public string m_updateDate;
        public string m_localization;
        public string m_typeDetail;
        private string m_type;
        private string m_basedOn;
        private bool m_bSelected = true;

        public string ID
        {
            get { return m_docCode; }
        }

        public string Name
        {
            get { return m_docName; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string BasedOn
        {
            get { return m_basedOn; }
            set { m_basedOn = value; }
        }

        public string Category
        {
            get { return m_category; }
        }

        public string TypeDetail
        {
            get { return m_typeDetail; }
        }

        public string LastUpdated
        {
            get { return m_updateDate; }
        }

        public string Localization
        {
            get { return m_localization; }
        }

        public string Language
        {
            get { return m_language; }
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

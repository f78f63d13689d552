/*
 * Holds the details of one company database. The constructor fixes the company name, database
 * name, version, localization code, database type and support flag. Country, chart-of-accounts,
 * period and language details stay null until callers set them through their properties.
 */
using SQLScriptGenerator;

namespace PackagerLogic
{
    /// <summary>
    /// Extends DBInfo, whose DBName member stores the database name passed to the constructor.
    /// </summary>
    public class B1CompanyInDB : DBInfo
    {
        // current database type
        private DBAccessLayer.DBTYPE m_dbType;
        private string m_strCompanyName;
        private string m_strVersion;
        private string m_strLocalizationCode;
        private bool m_bSupported;
        private string m_strCountryName;
        private string m_strCOACode;
        private string m_bCOASeg;
        private string m_strSegFormat;
        private string m_strCOAName;
        private string m_strPeriodType;
        private string m_strPeriodNum;
        private string m_strDefaultIndicator;
        private string m_strBaseLanguage;

        public DBAccessLayer.DBTYPE DBType
        {
            get { return m_dbType; }
            set { m_dbType = value;}
        }

        /// <summary>
        /// The country argument is stored as the localization code, not as CountryName, so
        /// CountryName stays null until it is set.
        /// </summary>
        public B1CompanyInDB(string p_strCompanyName, string p_strDBName, string p_strVersion, string p_strCountry, DBAccessLayer.DBTYPE p_dbType, bool p_bSupported)
		{
            m_strCompanyName = p_strCompanyName;
            // DBName is inherited from DBInfo rather than backed by a field here.
            DBName = p_strDBName;
            m_strVersion = p_strVersion;
            m_strLocalizationCode = p_strCountry;
            DBType = p_dbType;
            m_bSupported = p_bSupported;

        }

        public string CompanyName
        {
            get { return m_strCompanyName; }
        }
        public string B1Version
        {
            get { return m_strVersion; }
        }
        public string LocalizationCode
        {
            get { return m_strLocalizationCode; }
        }
        public bool IsSupported
        {
            get { return m_bSupported; }
        }
        public string CountryName
        {
            get { return m_strCountryName; }
            set { m_strCountryName = value; }
        }
        public string COACode
        {
            get { return m_strCOACode; }
            set { m_strCOACode = value; }
        }
        /// <summary>
        /// This is a string despite its flag-like name, so whatever text is assigned is returned
        /// unchanged.
        /// </summary>
        public string IsSegmentCOA
        {
            get { return m_bCOASeg; }
            set { m_bCOASeg = value; }
        }
        public string SegmentFormat
        {
            get { return m_strSegFormat; }
            set { m_strSegFormat = value; }
        }
        public string COAName
        {
            get { return m_strCOAName; }
            set { m_strCOAName = value; }
        }
        public string PeriodType
        {
            get { return m_strPeriodType; }
            set { m_strPeriodType = value; }
        }
        /// <summary>
        /// This is backed by m_strPeriodNum and holds the number as text.
        /// </summary>
        public string PeriodNumer
        {
            get { return m_strPeriodNum; }
            set { m_strPeriodNum = value; }
        }
        public string DefaultIndicator
        {
            get { return m_strDefaultIndicator; }
            set { m_strDefaultIndicator = value; }
        }
        public string BaseLanguageCode
        {
            get { return m_strBaseLanguage; }
            set { m_strBaseLanguage = value; }
        }
    }
}

/*
 * Holds one server configuration option as Helper.GetDBInfo reads it from sys.configurations: the
 * configured and running values, the allowed range, a description, and the advanced and dynamic
 * flags. Every property is a plain get/set over a private field except Description, which falls
 * back to Name.
 */
namespace SQLScriptGenerator
{
    public class DBConfig
    {
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// GetDBInfo fills this from the value column and ValueInUse from value_in_use, so the two
        /// differ until the server reconfigures.
        /// </summary>
        public int ConfigValue
        {
            get { return m_nConfigValue; }
            set { m_nConfigValue = value; }
        }

        public int Min
        {
            get { return m_nMin; }
            set { m_nMin = value; }
        }

        public int Max
        {
            get { return m_nMax; }
            set { m_nMax = value; }
        }

        public int ValueInUse
        {
            get { return m_nValueInUse; }
            set { m_nValueInUse = value; }
        }

        public string Description
        {
            get
            {
                // Null means no description was set. GetDBInfo sets it only for a non-NULL column,
                // so readers then get the option's Name.
                if (m_strDescription == null)
                    return m_strName;
                else
                    return m_strDescription;
            }
            set { m_strDescription = value; }
        }

        public bool IsDynamic
        {
            get { return m_bIsDynamic; }
            set { m_bIsDynamic = value; }
        }

        public bool IsAdvanced
        {
            get { return m_bIsAdvanced; }
            set { m_bIsAdvanced = value; }
        }

        //////////////////////////////////////////////////////////////////////////
        //private properties
        private string m_strName;
        private int m_nConfigValue;
        private int m_nMin;
        private int m_nMax;
        private int m_nValueInUse;
        private string m_strDescription;
        private bool m_bIsDynamic;
        private bool m_bIsAdvanced;


    }


    
}

/*
 * Represents a schema by name, with its object ID and extended properties, and tells built-in
 * schema names apart from user ones.
 */
using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
	public class SqlObject_Schema : ISqlObject
	{
		internal SqlObject_Schema(string p_strSchemaName)
		{
			// The name is fixed here because Name has no setter, so it cannot change after
			// construction.
			m_name = new SqlObjectName(p_strSchemaName, new string[0]);
		}

		private SqlObjectName m_name;
		public SqlObjectName Name
		{
			get { return m_name; }
		}
        /// <summary>
        /// Matched by exact, case-sensitive string equality in IsSystemSchema.
        /// </summary>
        private static string[] sm_systemSchemas =
            { "sys",
              "guest",
              "INFORMATION_SCHEMA",
              "dbo",
              "db_accessadmin",
              "db_backupoperator",
              "db_datareader",
              "db_datawriter",
              "db_ddladmin",
              "db_denydatareader",
              "db_denydatawriter",
              "db_owner",
              "db_securityadmin"};

        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();
        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }
		//extended_properties class=3(schema)
		private int m_nObjectID;
		public int Object_ID
		{
			get
			{
				return m_nObjectID;
			}
			set
			{
				m_nObjectID = value;
			}
		}
		public static bool IsSystemSchema(string p_strName)
		{
			// List<string>.Contains compares case-sensitively, so "dbo" returns true but "DBO"
			// returns false, and null returns false.
			if (SystemSchemaNames.Contains(p_strName))
			{
				return true;
			}
			return false;
		}
		public static List<string> SystemSchemaNames
		{
			get
			{
				// Builds a fresh copy on every call, so a caller that edits the list leaves the
				// static array unchanged.
				return new List<string>( sm_systemSchemas);
			}
		}

		public string TypeID
		{
			// Always the empty string for schemas.
			get { return String.Empty; }
		}
	}
}

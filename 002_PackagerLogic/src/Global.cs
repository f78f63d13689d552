/*
 * Holds process-wide packager state in static fields: install-relative paths, the current company
 * with a change event, item counters, version strings, object lists and a descriptor for the ISV
 * database backup. The static constructor loads B1 table and business object metadata from
 * resources embedded in this assembly before any member is used. ISVDBInfo lazily derives a backup
 * file name and database details from its Name, and builds a RESTORE script from those details.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAPB1;

namespace PackagerLogic 
{
	public static class Global
	{
		/// <summary>
		/// The trailing backslash is trimmed so the "\\Config\\..." concatenations below give one
		/// separator, e.g. "C:\App\" becomes "C:\App", then "C:\App\Config\Country.xsl".
		/// </summary>
		public static string RunPath = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
		public static string ConfigXML = PackagerLogic.Properties.Resources.Config;
		/// <summary>
		/// Static initializers run in textual order, so these paths rely on RunPath being declared
		/// above them.
		/// </summary>
		public static string CountryXSL = Global.RunPath+"\\Config\\Country.xsl";
		public static string templateXSL= Global.RunPath+"\\Config\\template.xsl";
		public static string DBFileTableDictionaryName = "";

		#region Company info

		private static B1CompanyInDB m_CompanyInfo = null;

		public static event EventCompanyChanged CompanyChanged;
		/// <summary>
		/// Handlers get a null sender, and a null name when the company is cleared.
		/// </summary>
		private static void _OnCompanyChanged(string p_strNewName)
		{
			if(CompanyChanged != null)
				CompanyChanged(null, p_strNewName);
		}

		public static B1CompanyInDB CompanyInfo
		{
			get { return m_CompanyInfo; }
			set 
			{ 
				// Only a different object reference raises the event; assigning the same instance
				// again does nothing, even if its CompanyName has changed since.
				if(!object.ReferenceEquals(value, m_CompanyInfo))
				{
					m_CompanyInfo = value; 
					if(m_CompanyInfo != null)
						_OnCompanyChanged(m_CompanyInfo.CompanyName);
					else
						_OnCompanyChanged(null);
				}
			}
		}

		#endregion

		#region Company Data

		public static DataExtractor m_DataExtractor = null;

		#endregion

		// company detail info object
		public static GeneralInfo m_GeneralInfo = new GeneralInfo();
        public static SQLScriptGenerator.DBInstanceInfo m_DBInstanceInfo;
		public static B1_Metadata.B1Metadata m_B1Metadata;
		

		public static int m_nISVTableCount = 0;
		public static int m_nB1TableCount = 0;
        public static int m_nBlobCount = 0;
		public static int m_nAddonCount = 0;

		public static int m_nUDODLLCount = 0;
        public static int m_nUDOCount = 0;
        public static int m_nUDTCount = 0;
        public static int m_nUDFCount = 0;
        public static int m_nFMSCount = 0;
        public static int m_nQueryCount = 0;
        public static int m_nUserScriptsCount = 0;
        public static int m_nImplementationProjectCount = 0;

		public static string m_strSupportedVersion = string.Empty;
		public static string m_strMetaDataVersion = string.Empty;
		public static string m_strPackagePatchNum = string.Empty;
		public static string m_strConfigVersion = string.Empty;
		public static string m_strPackageVersion = string.Empty;
		public static string m_strISVUID = string.Empty;
		

		// flag to validate whether packager item exists 
		public static bool m_bPackageISVItems = false;

        /// <summary>
        /// This is a value type, so m_isvDBInfo is changed in place through its field; a copy keeps
        /// its own cached name and info.
        /// </summary>
        public struct ISVDBInfo
        {
            private string m_strBackupFileName;
            private SQLScriptGenerator.DBInfo m_info;
            private string m_strName;
            private bool m_bZipped;

            public string Name
            {
                get { return m_strName; }
                set 
                {
                    // Setting the same name keeps the backup file name and cached info; a new name
                    // gets a fresh GUID-based ".bak" name and clears the info so Info queries
                    // again.
                    if (m_strName == value) return;
                    m_strName = value; 
                    m_strBackupFileName = Guid.NewGuid().ToString() + ".bak"; 
                    m_info = null;
                }
            }

            public string BackupFileName
            {
                get 
                {
                    if (m_strBackupFileName == null)
                    {
                        m_strBackupFileName = Guid.NewGuid().ToString() + ".bak";
                    }
                    return m_strBackupFileName;
                }
            }

            public string ZipName
            {
                get { return BackupFileName + ".zip"; }
            }

            public bool Zipped
            {
                get { return m_bZipped; }
                set { m_bZipped = value; }
            }

            public SQLScriptGenerator.DBInfo Info
            {
                get 
                {
                    // With no name there is nothing to query; otherwise the first result from
                    // Helper is cached until Name changes.
                    if (m_strName == null)
                    {
                        return null;
                    }

                    if (m_info == null)
                    {
                        m_info = SQLScriptGenerator.Helper.Instance.GetDBInfo(m_strName);
                    }
                    return m_info;
                }
            }

            public string RestoreCommand
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    // The %...% tokens stay in the returned text in place of the new database
                    // name, backup path and target directory.
                    sb.AppendFormat("RESTORE DATABASE [{0}] \r\n", "%_newdbname_89453787676237834_%");
                    sb.AppendLine("FROM  DISK = N'%_backup_filename_399239293823_%'");
                    sb.AppendLine("WITH  FILE = 1");
                    // Name must be set before reading this, because a null Info fails at
                    // info.DBSpaces.
                    SQLScriptGenerator.DBInfo info = this.Info;

                    foreach (SQLScriptGenerator.DBDataSpace dataSpace in info.DBSpaces.Values) 
                    {
                        foreach (SQLScriptGenerator.DBDataFile dataFile in dataSpace.DataFiles)
                        {
                            System.IO.FileInfo file = new System.IO.FileInfo(dataFile.PhysicalName);
                            // Each data file is moved to a new GUID-named file that keeps the
                            // original extension, e.g. "x.mdf" becomes "<guid>.mdf", so every read
                            // of this property yields different target names.
                            sb.AppendLine(", MOVE N'" + dataFile.Name + "' TO N'%_backup_to_directory_3877859766783_%\\" + Guid.NewGuid().ToString() + file.Extension + "'");
                        }

                    }

                    foreach (SQLScriptGenerator.DBDataFile file in info.LogFiles) 
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(file.PhysicalName);
                        sb.AppendLine(", MOVE N'" + file.Name + "' TO N'%_backup_to_directory_3877859766783_%\\" + Guid.NewGuid().ToString() + fi.Extension + "'");
                    }

                    // STATS = 1 makes SQL Server report restore progress every percent.
                    sb.AppendLine(",  NOUNLOAD,  STATS = 1");
                    return sb.ToString();
                }
            }
        }

		/// <summary>
		/// Slots stay null until filled by code outside this class.
		/// </summary>
		public static ISVObjList[] m_ISVObjListArray = new ISVObjList[11];
		public static ISVObjList[] m_B1ObjListArray = new ISVObjList[10];

        public static ISVDBInfo m_isvDBInfo;

		public static string _AppName = null;
		

		//error message if package fails
		public static string CreatePackageFailedMessage = null;
		
		// store the message number
		public static MsgItem[] m_strMsgList = new MsgItem[3];	
		
		public static List<B1_ObjMetadataReader.DBM_MD_Table> m_tableInfoList = null;

		static Global() {
			m_isvDBInfo.Name = null;
			// A failure here escapes the type initializer, so every later access to Global throws
			// TypeInitializationException.
			InitB1Metadata();
		}

		static void InitB1Metadata() {

			try {
				B1_Metadata.B1Metadata md = new B1_Metadata.B1Metadata();
				System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();

				// Tables load before objects, and m_B1Metadata is assigned only after both streams
				// load.
				using (System.IO.Stream stream = thisAssembly.GetManifestResourceStream("PackagerLogic.Tables.bin")) {
					md.LoadTableMetadata(stream);
				}

				using (System.IO.Stream stream = thisAssembly.GetManifestResourceStream("PackagerLogic.BusinessObjects.bin")) {
					md.LoadObjectMetadata(stream);
				}

				m_B1Metadata = md;
			}
			catch {
				// The failure is logged and rethrown unchanged.
				SAPB1.Addon.Logger.GetLogger().Error("Load metadata failed");
				throw;
			}
		}

		public static bool IsB1ObjectListLoaded() {
			if(m_B1ObjListArray == null || m_B1ObjListArray.Length <= 0)
				return false;
			// Only slot 1 is checked as the sign that the B1 object lists are loaded.
			if(m_B1ObjListArray[1] == null || m_B1ObjListArray[1].Count <= 0)
				return false;
			return true;
		}

	}
}

/*
 * Builds an XML manifest describing a package: the source company database, the solution and ISV
 * contact details, the selected ISV objects, the add-ons, the UDO extension DLLs and an optional
 * ISV backup database. Callers set the string properties, then call CreateGeneralInfoXml, which
 * creates a fresh document in m_XmlDoc, stamps the root with version, time, country and GUID
 * attributes, and appends each section in a fixed order. Most data is read from shared static
 * state in Global, such as CompanyInfo, the DataExtractor lists, the ISV object lists and several
 * counts, so that state must be filled first. GenerateUID must run before CreateGeneralInfoXml for
 * the ISV UID to appear, and inside the build CreateISVScriptsNode sets the script count that its
 * caller then writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Data.Odbc;
using SQLScriptGenerator;
using SAPB1.Addon;

namespace PackagerLogic
{
    public class GeneralInfo
    {
        /// <summary>
        /// Replaced by a new document on every CreateGeneralInfoXml call and null before the first
        /// call.
        /// </summary>
        public XmlDocument m_XmlDoc;
        /// <summary>
        /// Root PackageStructure element; every Create*Node method appends under it, so they work
        /// only after CreateGeneralInfoXml has set it.
        /// </summary>
        XmlElement m_RootElement;

        /// <summary>
        /// Created once per instance; it is written as the root GUID attribute and is also an input
        /// to GenerateUID.
        /// </summary>
        private string m_GUID = Guid.NewGuid().ToString();

        private string m_PackageVersion;
        private string m_Microvertical;
        private string m_SolutionName;
        private string m_Industry;

        private string m_ISVCompanyName;
        private string m_ContactPerson;
        private string m_Email;
        private string m_Telephone;

        private string m_strCountryCode;
        private string m_strCountryName;

        public GeneralInfo()
        {
        }

        #region Access Property

        public String PackageVersion
        {
            get { return m_PackageVersion; }
            set { m_PackageVersion= value; }
        }

        public String Microvertical
        {
            get { return m_Microvertical; }
            set { m_Microvertical = value; }
        }

        public String SolutionName
        {
            get { return m_SolutionName; }
            set { m_SolutionName = value; }
        }

        public String Industry
        {
            get { return m_Industry; }
            set { m_Industry= value; }
        }

        public String ISVCompanyName
        {
            get { return m_ISVCompanyName; }
            set { m_ISVCompanyName = value; }
        }

        public String ContactPerson
        {
            get { return m_ContactPerson; }
            set { m_ContactPerson = value; }
        }

        public String Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public String Telephone
        {
            get { return m_Telephone; }
            set { m_Telephone = value; }
        }

        public String CountryCode
        {
            get { return m_strCountryCode; }
            set { m_strCountryCode = value; }
        }

        public String CountryName
        {
            get { return m_strCountryName; }
            set { m_strCountryName = value; }
        }
        #endregion

        /// <summary>
        /// Call before GenerateUID and CreateGeneralInfoXml so the UID and the GUID attribute are
        /// built from the same value; calling it between them leaves the UID tied to the old GUID.
        /// </summary>
        public void NewGUID()
        {
            m_GUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Returns true whenever it completes; there is no false path here, so failures reach the
        /// caller as exceptions.
        /// </summary>
        public bool CreateGeneralInfoXml()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateGeneralInfoXml", System.Diagnostics.TraceLevel.Info);
            // Passes Global.CompanyInfo both for its DBName and, cast to DBInfo, as the target
            // object; this runs ahead of every section that reads CompanyInfo.
            SQLScriptGenerator.Helper.Instance.GetDBInfo(Global.CompanyInfo.DBName, (SQLScriptGenerator.DBInfo)Global.CompanyInfo);

            m_XmlDoc = new XmlDocument();

            //Add the XML declaration, for <?xml version="1.0"?>
            XmlProcessingInstruction xmldecl;
            // The declaration is added as a processing instruction and must be the document's
            // first child.
            xmldecl = m_XmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\"");
            m_XmlDoc.AppendChild(xmldecl);

            // Add stylesheet processing instruction
            xmldecl = m_XmlDoc.CreateProcessingInstruction("xml-stylesheet", "type='text/xsl' href='template.xsl'");
            // The xml-stylesheet instruction lets a viewer that honours it render the manifest
            // with template.xsl, resolved relative to the manifest's own location.
            m_XmlDoc.AppendChild(xmldecl);

            //Add root
            m_RootElement = XmlParser.AddNode(m_XmlDoc, "PackageStructure");
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "ToolVersion", Global.m_strPackageVersion);
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "ToolPatchNum", Global.m_strPackagePatchNum);
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "B1Version", Global.CompanyInfo.B1Version);
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "MetaDataVersion", Global.m_strMetaDataVersion);
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "SupportedVersion", Global.m_strSupportedVersion);
            // Local time with no UTC offset, at millisecond precision.
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "CreateTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff"));
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "Country", CountryCode);
            // Sections below are appended in document order: Info, Tables and UDFs, ISVObjects,
            // Addons, UDOs, ISVDBs.
            XmlParser.AddAttribute(m_XmlDoc, m_RootElement, "GUID", m_GUID);

            //Add info
            CreateInfoNode();

            //Add Table
            CreateTableNode();

            //Add ISVObjects
            CreateISVObjectsNode();

            //Add Addon
            CreateAddonNode();

            //Add UDODLL
            CreateUDODLLNode();

            //Add ISVDBs
            CreateISVDBsNode();

            // Every step above either completes or throws, so reaching this line means the whole
            // document was built.
            return true;
        }

        /// <summary>
        /// Writes the ISVDBs section, holding at most one ISVDB element.
        /// </summary>
        private void CreateISVDBsNode()
        {
            SAPB1.Addon.Logger.GetLogger().Info("GeneralInfo::CreateISVDBsNode()");
            XmlElement ele_dbs = XmlParser.AddNode(m_XmlDoc, m_RootElement, "ISVDBs");

            // A null Name means no ISV database was chosen; an empty string still counts as
            // present.
            bool has_isvdb = null != Global.m_isvDBInfo.Name;
            // Count is therefore 1 or 0, matching the number of ISVDB children.
            XmlParser.AddAttribute(m_XmlDoc, ele_dbs, "Count", has_isvdb? 1 : 0);
            if (has_isvdb)
            {
                var ele_db = XmlParser.AddNode(m_XmlDoc, ele_dbs, "ISVDB");
                var info = Global.m_isvDBInfo.Info;
                // Reuses the company database writer, so the ISVDB element has the same DBName,
                // Configurations, DBSpaces and LogFiles shape as the company's DBInfo.
                CreateDBInfoNode(ele_db, info);

                XmlParser.AddAttribute(m_XmlDoc, ele_db, "BackupFile", Global.m_isvDBInfo.BackupFileName);
                XmlParser.AddAttribute(m_XmlDoc, ele_db, "Zipped", Global.m_isvDBInfo.Zipped.ToString());
                // ZipName is written only when Zipped is true, so readers must test Zipped before
                // expecting it.
                if (Global.m_isvDBInfo.Zipped)
                {
                    XmlParser.AddAttribute(m_XmlDoc, ele_db, "ZipName", Global.m_isvDBInfo.ZipName);
                }
                XmlParser.AddAttribute(m_XmlDoc, ele_db, "RestoreCommand", Global.m_isvDBInfo.RestoreCommand);
            }
        }


        /// <summary>
        /// Updates Global.m_strISVUID, not the document; it depends on the GUID, ISVCompanyName,
        /// Industry, Microvertical and CountryCode, so changing any of them requires running it
        /// again before CreateGeneralInfoXml.
        /// </summary>
        public void GenerateUID()
        {
            string strTmpMac = CryptoService.InitBaseInfo(m_GUID, ISVCompanyName, Industry, Microvertical, CountryCode);
            Global.m_strISVUID = CryptoService.GenerateUID(strTmpMac);
        }

        #region CreateInfoNode

        /// <summary>
        /// Writes into whichever document owns p_xmlDBInfo, so it serves both the company DBInfo
        /// and the ISVDB element; the Configurations, DBSpaces and LogFiles groups are written even
        /// when empty.
        /// </summary>
        private void CreateDBInfoNode(XmlElement p_xmlDBInfo, DBInfo p_info)
        {
            SAPB1.Addon.Logger.GetLogger().Info("GeneralInfo::CreateDBInfoNode()");
            // New nodes must come from the owner document of the target element, because
            // XmlDocument will not append a node created by another document.
            XmlDocument doc = p_xmlDBInfo.OwnerDocument;
            XmlParser.AddAttribute(doc, p_xmlDBInfo, "DBName", p_info.DBName);

            // < Configurations>
            XmlElement info = XmlParser.AddNode(doc, p_xmlDBInfo, "Configurations");
            DBInfo companyInfo = p_info;
            // One Config element per configuration entry.
            foreach (var config in companyInfo.Configurations.Values)
            {
                XmlElement config_ele = XmlParser.AddNode(doc, info, "Config");
                XmlParser.AddAttribute(doc, config_ele, "Name", config.Name);
                XmlParser.AddAttribute(doc, config_ele, "ConfigValue", config.ConfigValue);
                XmlParser.AddAttribute(doc, config_ele, "Description", config.Description);
                XmlParser.AddAttribute(doc, config_ele, "Min", config.Min);
                XmlParser.AddAttribute(doc, config_ele, "Max", config.Max);
                XmlParser.AddAttribute(doc, config_ele, "ValueInUse", config.ValueInUse);
                XmlParser.AddAttribute(doc, config_ele, "IsAdvanced", config.IsAdvanced);
                XmlParser.AddAttribute(doc, config_ele, "IsDynamic", config.IsDynamic);
            }

            // < DBSpaces >
            info = XmlParser.AddNode(doc, p_xmlDBInfo, "DBSpaces");
            foreach (var dbSpace in companyInfo.DBSpaces.Values)
            {
                XmlElement config_ele = XmlParser.AddNode(doc, info, "DBSpace");
                XmlParser.AddAttribute(doc, config_ele, "Id", dbSpace.Id);
                XmlParser.AddAttribute(doc, config_ele, "Name", dbSpace.Name);
                XmlParser.AddAttribute(doc, config_ele, "IsDefault", dbSpace.IsDefault);
                XmlParser.AddAttribute(doc, config_ele, "Type", dbSpace.Type);
                XmlParser.AddAttribute(doc, config_ele, "TypeDescription", dbSpace.TypeDescription);

                // config_ele now points at the DataFiles container, so each data file nests under
                // its own DBSpace.
                config_ele = XmlParser.AddNode(doc, config_ele, "DataFiles");
                foreach (var file in dbSpace.DataFiles)
                {
                    CreateDBInfoNode_DBDataFile(doc, config_ele, file);
                }
            }

            //< LogFiles >
            info = XmlParser.AddNode(doc, p_xmlDBInfo, "LogFiles");
            // Log files use the same DataFile shape but sit directly under LogFiles, with no
            // per-space grouping.
            foreach (var file in companyInfo.LogFiles)
            {
                CreateDBInfoNode_DBDataFile(doc, info, file);
            }
        }

        /// <summary>
        /// Shared by the data-file and log-file lists so that both produce identical DataFile
        /// elements.
        /// </summary>
        private void CreateDBInfoNode_DBDataFile(XmlDocument p_doc, XmlElement p_ele, DBDataFile p_file)
        {
            XmlElement ele = XmlParser.AddNode(p_doc, p_ele, "DataFile");
            XmlParser.AddAttribute(p_doc, ele, "Id", p_file.Id);
            XmlParser.AddAttribute(p_doc, ele, "Name", p_file.Name);
            XmlParser.AddAttribute(p_doc, ele, "PhysicalName", p_file.PhysicalName);
            XmlParser.AddAttribute(p_doc, ele, "Size", p_file.Size);
            XmlParser.AddAttribute(p_doc, ele, "FileGuid", p_file.FileGuid);
            XmlParser.AddAttribute(p_doc, ele, "DataSpaceId", p_file.DataSpaceId);
            XmlParser.AddAttribute(p_doc, ele, "Type", p_file.Type.ToString());
            XmlParser.AddAttribute(p_doc, ele, "TypeDescription", p_file.TypeDescription);            
        }

        /// <summary>
        /// Writes the Info section, with DBInstance, Company, DBInfo, Solution and ISV children in
        /// that order.
        /// </summary>
        private void CreateInfoNode()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateInfoNode", System.Diagnostics.TraceLevel.Info);
            XmlElement xmlInfo = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Info");

            XmlElement xmlDBInstance = XmlParser.AddNode(m_XmlDoc, xmlInfo, "DBInstance");
            // Instance details are fetched only when the global cache is empty; later packages
            // built in the same process reuse the cached values.
            if (null == Global.m_DBInstanceInfo)
            {
                Global.m_DBInstanceInfo = SQLScriptGenerator.Helper.Instance.GetDBInstanceInfo();
            }
            XmlParser.AddNode(m_XmlDoc, xmlDBInstance, "Type", Global.m_DBInstanceInfo.InstanceType);
            XmlParser.AddNode(m_XmlDoc, xmlDBInstance, "VersionNumber", Global.m_DBInstanceInfo.VersionNumber.ToString());
            XmlParser.AddNode(m_XmlDoc, xmlDBInstance, "FullVersion", Global.m_DBInstanceInfo.FullVersion);
            XmlParser.AddNode(m_XmlDoc, xmlDBInstance, "DetailInfo", Global.m_DBInstanceInfo.DetailInfo);
            XmlElement xmlServerProperties = XmlParser.AddNode(m_XmlDoc, xmlDBInstance, "ServerProperties");
            // One Property element per server property key, with its value looked up by that key.
            foreach (var property in Global.m_DBInstanceInfo.ServerProperties.Keys)
            {
                XmlElement xmlProperty = XmlParser.AddNode(m_XmlDoc, xmlServerProperties, "Property");
                XmlParser.AddAttribute(m_XmlDoc, xmlProperty, "Name", property);
                XmlParser.AddAttribute(m_XmlDoc, xmlProperty, "Value", Global.m_DBInstanceInfo.ServerProperties[property]);
            }

            //< Company >
            XmlElement xmlCompany = XmlParser.AddNode(m_XmlDoc, xmlInfo, "Company");
            XmlParser.AddNode(m_XmlDoc, xmlCompany, "CompanyName", Global.CompanyInfo.CompanyName);
            XmlParser.AddNode(m_XmlDoc, xmlCompany, "DatabaseName", Global.CompanyInfo.DBName);
            XmlParser.AddNode(m_XmlDoc, xmlCompany, "CountryName", Global.CompanyInfo.CountryName);
            XmlParser.AddNode(m_XmlDoc, xmlCompany, "BaseLanguage", Global.CompanyInfo.BaseLanguageCode);

            // < DBInfo>
            XmlElement xmlDBInfo = XmlParser.AddNode(m_XmlDoc, xmlInfo, "DBInfo");
            // Company database details come from Global.CompanyInfo, which CreateGeneralInfoXml
            // refreshed before this section.
            CreateDBInfoNode(xmlDBInfo,Global.CompanyInfo);

            //< Solution>
            XmlElement xmlSolution = XmlParser.AddNode(m_XmlDoc, xmlInfo, "Solution");
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "SolutionName", SolutionName);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "Industry", Industry);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "Microvertical", Microvertical);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "Version", PackageVersion);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "COACode", Global.CompanyInfo.COACode);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "COAName", Global.CompanyInfo.COAName);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "PeriodType", Global.CompanyInfo.PeriodType);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "PeriodNum", Global.CompanyInfo.PeriodNumer);
            XmlParser.AddNode(m_XmlDoc, xmlSolution, "DefaultIndicator", Global.CompanyInfo.DefaultIndicator);

            //< ISV>
            XmlElement xmlISV = XmlParser.AddNode(m_XmlDoc, xmlInfo, "ISV");
            XmlParser.AddNode(m_XmlDoc, xmlISV, "CompanyName", ISVCompanyName);
            XmlParser.AddNode(m_XmlDoc, xmlISV, "ContactPerson", ContactPerson);
            XmlParser.AddNode(m_XmlDoc, xmlISV, "Email", Email);
            XmlParser.AddNode(m_XmlDoc, xmlISV, "Telephone", Telephone);
            // Holds whatever GenerateUID last stored, or nothing if it has not run.
            XmlParser.AddNode(m_XmlDoc, xmlISV, "UID", Global.m_strISVUID);
        }

        #endregion

        #region ISV Objects

        /// <summary>
        /// Writes the ISVObjects section: a FileStream flag, the Tables, Scripts and FileTables
        /// children, then per-type count attributes.
        /// </summary>
        private void CreateISVObjectsNode()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateISVObjectsNode", System.Diagnostics.TraceLevel.Info);
            //< ISV Objects >
            XmlElement xmlObj = XmlParser.AddNode(m_XmlDoc, m_RootElement, "ISVObjects");

            // The scan stops at the first FileStream field; the inner break leaves the field loop
            // and the check below leaves the table loop.
            bool hasFileStream = false;
            foreach (DBMetaData oTable in Global.m_DataExtractor.ISVMetaDataList)
            {
                foreach (FieldItem oField in oTable.m_FieldList)
                {
                    if (oField.m_bIsFileStream)
                    {
                        hasFileStream = true;
                        break;
                    }
                }

                if (hasFileStream)
                {
                    break;
                }

            }

            // Written as "True" or "False" by bool.ToString.
            XmlParser.AddAttribute(m_XmlDoc, xmlObj, "HasFileStream", hasFileStream.ToString());
            XmlParser.AddAttribute(m_XmlDoc, xmlObj, "FileTableDBDicName", Global.DBFileTableDictionaryName);

            CreateISVTablesNode(xmlObj);
            // Must stay before the Script attribute below, because it sets
            // Global.m_nUserScriptsCount, which that attribute reads.
            CreateISVScriptsNode(xmlObj);
            CreateFileTableNode(xmlObj);

            // The table count comes from the global counter, not from the list scanned below.
            XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Tables", Global.m_nISVTableCount.ToString());
            {
                // Counts only tables that have rows. For example, three tables with 0, 5 and 12
                // rows give Data = "2".
                int count = 0;
                foreach (DBMetaData oTable in Global.m_DataExtractor.ISVMetaDataList)
                {
                    if (oTable.m_nRowCount > 0)
                    {
                        count++;
                    }
                }
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Data", Convert.ToString(count));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Schema", GetObjectCount(ISVItem.ITEMTYPE.SCHEMA));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Type", GetObjectCount(ISVItem.ITEMTYPE.TYPE));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Xml", GetObjectCount(ISVItem.ITEMTYPE.XML));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Proc", GetObjectCount(ISVItem.ITEMTYPE.PROC));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Func", GetObjectCount(ISVItem.ITEMTYPE.FUNC));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "View", GetObjectCount(ISVItem.ITEMTYPE.VIEW));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "FileTable", GetObjectCount(ISVItem.ITEMTYPE.FILETABLE));
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Sequence", GetObjectCount(ISVItem.ITEMTYPE.SEQUENCE));
                // The number of scripts actually written by CreateISVScriptsNode, that is, those
                // whose file exists, not the number of selected scripts.
                XmlParser.AddAttribute(m_XmlDoc, xmlObj, "Script", Convert.ToString(Global.m_nUserScriptsCount));
            }
        }

        /// <summary>
        /// Counts the selected items in the list indexed by the enum value cast to int, so
        /// Global.m_ISVObjListArray needs an entry at each type index used; the count is returned
        /// as a string for the attribute.
        /// </summary>
        private string GetObjectCount(ISVItem.ITEMTYPE type)
        {
            int count = 0;
            foreach (ISVItem oItem in Global.m_ISVObjListArray[(int)type])
            {
                if (oItem.Selected)
                {
                    count++;
                }
            }
            return Convert.ToString(count);
        }

        /// <summary>
        /// One Table element per ISV table, each carrying its full name, row count and data file
        /// name.
        /// </summary>
        private void CreateISVTablesNode(XmlElement xmlObj)
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateISVTableNode", System.Diagnostics.TraceLevel.Info);
            XmlElement xmlTable = XmlParser.AddNode(m_XmlDoc, xmlObj, "Tables");
            foreach (DBMetaData oTable in Global.m_DataExtractor.ISVMetaDataList)
            {
                XmlElement xmlObjTable = XmlParser.AddNode(m_XmlDoc, xmlTable, "Table");

                XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "Category", "ISV");
                XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "Name", oTable.FullName);
                // Zero-row tables get an empty FileName, meaning no data file; this is the same
                // row test used for the Data count.
                if (oTable.m_nRowCount == 0)
                {
                    XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "FileName", "");
                }
                else
                {
                    XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "FileName", oTable.m_strTableName);
                }

                XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "Record", oTable.m_nRowCount.ToString());
            }
        }

        /// <summary>
        /// Fills the sibling Tables and UDFs sections under the root in one pass over the B1 table
        /// list.
        /// </summary>
        private void CreateTableNode()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateTableNode", System.Diagnostics.TraceLevel.Info);
            XmlElement xmlSys = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Tables");
            XmlElement xmlUDF = XmlParser.AddNode(m_XmlDoc, m_RootElement, "UDFs");
            Int32 fieldCount = 0, nCount = 0;
            foreach (DBMetaData oTable in Global.m_DataExtractor.B1MetaDataList)
            {
                XmlElement xmlTable = XmlParser.AddNode(m_XmlDoc, xmlSys, "Table");

                XmlParser.AddAttribute(m_XmlDoc, xmlTable, "Category", DBMetaData.GetTypeName(oTable.m_TableType));
                XmlParser.AddAttribute(m_XmlDoc, xmlTable, "Name", oTable.m_strTableName);
                XmlParser.AddAttribute(m_XmlDoc, xmlTable, "Description", oTable.m_strTableDescription);
                XmlParser.AddAttribute(m_XmlDoc, xmlTable, "Record", oTable.m_nRowCount.ToString());
                XmlParser.AddAttribute(m_XmlDoc, xmlTable, "B1AccessPath", oTable.m_strTableAccessPath);
                // Counts every table, empty ones included, which is why IncludeEmptyTables is set
                // to True below.
                nCount++;
                // Only tables flagged with m_bHasUDF contribute fields, whatever their m_UDFList
                // holds.
                if (oTable.m_bHasUDF)
                {
                    foreach (FieldItem oField in oTable.m_UDFList)
                    {
                        XmlElement xmlField = XmlParser.AddNode(m_XmlDoc, xmlUDF, "Field");
                        XmlParser.AddAttribute(m_XmlDoc, xmlField, "Name", oField.m_strFieldName);
                        XmlParser.AddAttribute(m_XmlDoc, xmlField, "Description", oField.m_strFieldDesc);
                        // UDFs are flattened into one list, so TableName is the only link back to
                        // the owning table.
                        XmlParser.AddAttribute(m_XmlDoc, xmlField, "TableName", oTable.m_strTableName);
                        fieldCount++;
                    }
                }
            }
            // The totals are set after the loop because both counts are only known once every
            // table has been visited.
            XmlParser.AddAttribute(m_XmlDoc, xmlSys, "Total", nCount.ToString());
            XmlParser.AddAttribute(m_XmlDoc, xmlSys, "IncludeEmptyTables", "True");
            XmlParser.AddAttribute(m_XmlDoc, xmlUDF, "Total", fieldCount.ToString());
        }

        private void CreateAddonNode()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateAddonNode", System.Diagnostics.TraceLevel.Info);

            XmlElement xmlAddon = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Addons");
            // Total comes from Global.m_nAddonCount, not from the Addon elements written below.
            XmlParser.AddAttribute(m_XmlDoc, xmlAddon, "Total", Global.m_nAddonCount.ToString());
            foreach (AddOnItem oItem in Global.m_DataExtractor.AddonItemList)
            {
                // Skips only items named SBOScript that have no binary; an SBOScript item with a
                // binary is still written.
                if (null == oItem.AddOnBin && oItem.AddOnName == "SBOScript")
                {
                    continue;
                }
                XmlElement xmlAdd = XmlParser.AddNode(m_XmlDoc, xmlAddon, "Addon");
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Folder", oItem.AddOnFolderName);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Name", oItem.AddOnName);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Version", oItem.AddOnVersion);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Namespace", oItem.AddOnNamespace);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Size", oItem.AddOnSize);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "Group", oItem.AddOnStartup);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "ForceInstall", oItem.AddOnForceInstall);
                XmlParser.AddAttribute(m_XmlDoc, xmlAdd, "AutoAssign", oItem.AddOnAutoAssign);

                // Bin and Ard children are written only for items that carry a binary.
                if (null != oItem.AddOnBin)
                {
                    XmlElement xmlBin;
                    xmlBin = XmlParser.AddNode(m_XmlDoc, xmlAdd, "Bin");
                    XmlParser.AddAttribute(m_XmlDoc, xmlBin, "Name", oItem.AddOnBinName);

                    xmlBin = XmlParser.AddNode(m_XmlDoc, xmlAdd, "Ard");
                    XmlParser.AddAttribute(m_XmlDoc, xmlBin, "Name", oItem.AddOnArdName);
                }
            }
        }

        /// <summary>
        /// Lists UDO extension DLLs under a fixed Extension folder.
        /// </summary>
        private void CreateUDODLLNode()
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateUDODLLNode", System.Diagnostics.TraceLevel.Info);
            XmlElement xmlAddon = XmlParser.AddNode(m_XmlDoc, m_RootElement, "UDOs");
            XmlParser.AddAttribute(m_XmlDoc, xmlAddon, "Total", Global.m_nUDODLLCount.ToString());
            XmlParser.AddAttribute(m_XmlDoc, xmlAddon, "Folder", "Extension");

            foreach (KeyValuePair<string, UDOItem> kv in Global.m_DataExtractor.UDOItemMap)
            {
                UDOItem oItem = kv.Value;

                var dllFile = oItem.UDO_ExtName;
                // UDOs without an extension name are skipped; UDOs sharing a DLL name each produce
                // their own DLL element.
                if (null != dllFile && dllFile.Length > 0)
                {
                    XmlElement xmlDLL = XmlParser.AddNode(m_XmlDoc, xmlAddon, "DLL");
                    XmlParser.AddAttribute(m_XmlDoc, xmlDLL, "Name", dllFile);
                }
            }
        }
        #endregion ISV Objects

        #region ISV Script Node

        /// <summary>
        /// Lists script items whose file exists on disk at build time, whether or not they are
        /// selected, and records how many were written.
        /// </summary>
        private void CreateISVScriptsNode(XmlElement xmlObj)
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateISVScriptsNode", System.Diagnostics.TraceLevel.Info);
            XmlElement xmlTable = XmlParser.AddNode(m_XmlDoc, xmlObj, "Scripts");

            Int32 nCount = 0;
            foreach (ISVItem oItem in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.SCRIPT])
            {
                if (oItem.FileName != null && oItem.FileName != ""
                    && File.Exists(oItem.FileName))
                {
                    XmlElement xmlObjTable = XmlParser.AddNode(m_XmlDoc, xmlTable, "Script");
                    XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "Name", oItem.ISVItemName);
                    // Pos is the text form of the item's ScriptRuntime value.
                    XmlParser.AddAttribute(m_XmlDoc, xmlObjTable, "Pos", oItem.ScriptRuntime.ToString());
                    nCount++;
                }
            }
            // Publishes the written count through Global; CreateISVObjectsNode reads it for its
            // Script attribute.
            Global.m_nUserScriptsCount = nCount;
        }
        #endregion

        #region Table

        /// <summary>
        /// For each selected FileTable item, gets its definition from the registered script
        /// generator, then reads the current file names from the live table.
        /// </summary>
        private void CreateFileTableNode(XmlElement xmlObj)
        {
            SAPB1.Addon.Logger.GetLogger().Write("GeneralInfo.CreateFileTableNode", System.Diagnostics.TraceLevel.Info);

            XmlElement xmlTable = XmlParser.AddNode(m_XmlDoc, xmlObj, "FileTables");
            Int32 nFileCount = 0;
            foreach (ISVItem oItem in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.FILETABLE])
            {
                // Reset for each item so that FileNum counts only this table's rows.
                nFileCount = 0;
                if (oItem.Selected)
                {
                    var s = SqlScriptGeneratorManager.Instance;
                    // The generator is chosen by the SQL object type mapped from FILETABLE, and
                    // the definition is requested by the two-part name (schema, name).
                    var o = s.RegisteredScriptGenerators[DBAccessLayer.ItemType2SqlObjType(ISVItem.ITEMTYPE.FILETABLE)]
                        .GetObjectDefinition((SqlObjectName)new string[] { oItem.ISVItemSchema, oItem.ISVItemName });
                    SqlObject_FileTable sqlOb = o as SqlObject_FileTable;

                    //Add File Table element
                    XmlElement xmlFileTableNode = XmlParser.AddNode(m_XmlDoc, xmlTable, "FileTable");
                    XmlParser.AddAttribute(m_XmlDoc, xmlFileTableNode, "FileDicName", sqlOb.DictionaryName);
                    // The name is rebuilt as schema.name from the definition rather than from the
                    // ISV item.
                    XmlParser.AddAttribute(m_XmlDoc, xmlFileTableNode, "Name", sqlOb.Name[0] + "." + sqlOb.Name[1]);
                    // This collation is replaced with database_default so the target uses its own
                    // default; any other collation is copied unchanged, after trimming only for
                    // the comparison.
                    if (sqlOb.CollectionName.Trim() == "Chinese_PRC_CI_AS")
                    {
                        XmlParser.AddAttribute(m_XmlDoc, xmlFileTableNode, "CollectionName", "database_default");
                    }
                    else
                    {
                        XmlParser.AddAttribute(m_XmlDoc, xmlFileTableNode, "CollectionName", sqlOb.CollectionName);
                    }

                    // Uses the shared connection held by the Helper singleton, which must already
                    // be open.
                    var db = SQLScriptGenerator.Helper.Instance.DBConnection;
                    var cmd = db.CreateCommand();
                    // Both name parts are bracket-quoted, and the query returns the name column of
                    // every row in the file table.
                    cmd.CommandText = "select name from " + QuoteIdentifier(sqlOb.Name[0]) + "." + QuoteIdentifier(sqlOb.Name[1]);
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        //Add File name element
                        XmlElement xmlFileNameNode = XmlParser.AddNode(m_XmlDoc, xmlFileTableNode, "FileName");
                        XmlParser.AddAttribute(m_XmlDoc, xmlFileNameNode, "Name", name);

                        nFileCount++;
                    }
                    // Set after the read loop, so FileNum equals the number of FileName children.
                    XmlParser.AddAttribute(m_XmlDoc, xmlFileTableNode, "FileNum", nFileCount.ToString());
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket; for example, a]b becomes
        /// [a]]b], and null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        #endregion
    }    // class GeneralInfo
}    // namespace PackagerLogic

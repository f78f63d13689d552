/*
 * Reads the packager's XML configuration held in Global.ConfigXML and fills shared Global lists
 * for the rest of the program. FillB1DefaultObject builds one object list per category, such as
 * schemas, tables and procedures. It adds tables from a metadata reader, user-defined tables and
 * stored procedures found by the data extractor. LoadCountryList records the config's version
 * attributes and returns the country choices. Parse clears both metadata lists and rebuilds
 * B1MetaDataList from a country-filtered copy of the config produced by an XSL transform.
 * MergeUserDefinedMD must run after Parse: it appends user-defined tables, then adds standard and
 * user-defined fields to every entry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Xml.Xsl;
using SAPB1.Addon;
using B1_ObjMetadataReader;
using System.IO;
using System.Diagnostics;
using System.Data;
using SQLScriptGenerator;

namespace PackagerLogic
{
    public class ConfigParser
    {
        /// <summary>
        /// These name elements and attributes in the config XML; TAG_OBJNAME and TAG_PROPNAME are
        /// both "Name".
        /// </summary>
        private const string TAG_COUNTRYLIST = "CountryList";
        private const string TAG_TABLELIST = "TableList";
        private const string TAG_SCHEMALIST = "SchemaList";
        private const string TAG_SYNONYMLIST = "SynonymList";
        private const string TAG_VIEWLIST = "ViewList";
        private const string TAG_PROCLIST = "ProcedureList";
        private const string TAG_FUNCLIST = "FunctionList";
        private const string TAG_TYPELIST = "TypeList";
        private const string TAG_XMLLIST = "XMLList";
        private const string TAG_FILETABLELIST = "FileTableList";
        private const string TAG_SEQUENCELIST = "SequenceList";
        private const string TAG_OBJECT = "Object";
        private const string TAG_OBJNAME = "Name";
        private const string TAG_PROPERTY = "Property";
        private const string TAG_PROPNAME = "Name";
        private const string TAG_OBJTYPE = "Category";
        private const string TAG_COARELATED = "IsRelatedToCoA";
        private const string TAG_ISKEY = "IsPrimaryKey";
        private const string TAG_OBJACCESS = "B1AccessPath";
        private const string TAG_OBJDESC = "Description";
        private const string TAG_PROPVALUE = "DefaultValue";
       

        public ConfigParser()
        {
        }

        /// <summary>
        /// Loads the config once and rebuilds each category list in turn. It returns true even when
        /// a category fails, because FillObject's result is not checked.
        /// </summary>
        public bool FillB1DefaultObject()
        {
            Logger.GetLogger().Write("ConfigParser.FillOFillB1DefaultObject", System.Diagnostics.TraceLevel.Info);

            // Load xml from global object
            XmlDocument XmlDocConfig = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while
            // loading.
            XmlDocConfig.XmlResolver = null;
            XmlDocConfig.LoadXml(Global.ConfigXML);

            // Configuration
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.SCHEMA, TAG_SCHEMALIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.SYNONYMS, TAG_SYNONYMLIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.TABLE, TAG_TABLELIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.VIEW, TAG_VIEWLIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.PROC, TAG_PROCLIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.FUNC, TAG_FUNCLIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.TYPE, TAG_TYPELIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.XML, TAG_XMLLIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.FILETABLE, TAG_FILETABLELIST);
            this.FillObject(XmlDocConfig, ISVItem.ITEMTYPE.SEQUENCE, TAG_SEQUENCELIST);
            
            // listin m_ISVObjList should be initialized in case not initialized when first edited. 
            for (int i = 0; i<=10; i++) 
            {
                if (Global.m_ISVObjListArray[i] == null)
                    Global.m_ISVObjListArray[i] = new ISVObjList();
            }

            Global.m_nISVTableCount = 0;

            return true;
        }

        /// <summary>
        /// Replaces the m_B1ObjListArray slot for itemType with one ISVItem per child of the strTag
        /// element. Selected children get the extra true argument, and selected tables also get a
        /// file name. For tables it then adds metadata and user-defined tables; for procedures it
        /// adds those returned by the extractor. It returns false only when the outer catch is
        /// reached.
        /// </summary>
        private bool FillObject(XmlDocument XmlDocConfig, ISVItem.ITEMTYPE itemType, string strTag)
        {
            Logger.GetLogger().Write("ConfigParser.FillObject", System.Diagnostics.TraceLevel.Info);

            //need to reload every time since ISV could changed the contents.
            Global.m_B1ObjListArray[(int)itemType] = new ISVObjList();

            try
            {
                int intXLRCount = 0;

                // The XmlNodeList indexer returns null when no element has this tag, so a missing
                // section ends quietly with true.
                XmlNode attrTableList = XmlDocConfig.DocumentElement.GetElementsByTagName(strTag)[0];
                if (attrTableList == null)
                    return true;

                XmlNodeList nodeListTable = attrTableList.ChildNodes;
                if (nodeListTable == null)
                    return true;

                for (int i = 0; i < nodeListTable.Count; i++)
                {
                    ISVItem newISVItem;

                    // Each child needs Selected, Schema and Name attributes. A missing attribute,
                    // or a Selected value that Convert.ToBoolean cannot parse, throws into the
                    // outer catch and leaves the list partly filled.
                    if (System.Convert.ToBoolean(nodeListTable[i].Attributes["Selected"].Value))
                    {
                        newISVItem = new ISVItem(itemType, nodeListTable[i].Attributes["Schema"].Value, nodeListTable[i].Attributes["Name"].Value, true);
                        if (itemType == ISVItem.ITEMTYPE.TABLE)
                        {
                            // The counter advances only for selected tables. If the second and
                            // fourth children are selected, they get XLR0.xml and XLR1.xml.
                            newISVItem.FileName = "XLR" + intXLRCount.ToString() + ".xml";
                            intXLRCount++;
                        } 
                    }
                    else
                    {
                        newISVItem = new ISVItem(itemType, nodeListTable[i].Attributes["Schema"].Value, nodeListTable[i].Attributes["Name"].Value);
                    }
                    
                    // all table and sp in XML file are included in the package (B1 + ISV)
                    Global.m_B1ObjListArray[(int)itemType].Add(newISVItem);                                                
                }

                // Get the B1 system table from B1MD_Metadata
                if (itemType == ISVItem.ITEMTYPE.TABLE)
                {
                    // A failure while reading metadata tables is logged and skipped, so the
                    // user-defined tables below are still added.
                    try
                    {
                        B1TableNamesReader brinReader = new B1TableNamesReader();
                        Global.m_tableInfoList = brinReader.GetB1Tables();

                        foreach (DBM_MD_Table tableInfo in Global.m_tableInfoList)
                        {
                            string strTableName = tableInfo.table;
                            ISVItem newISVItem = new ISVItem(itemType, "dbo", strTableName);

                            // add the B1MD_Metadata to ISV entry if not already in XML.
                            if (!(Global.m_B1ObjListArray[(int)itemType].Contains(newISVItem)))
                                Global.m_B1ObjListArray[(int)itemType].Add(newISVItem);

                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GetLogger().Write("ConfigParser.FillObject:Tables - " + e.Message, System.Diagnostics.TraceLevel.Error);
                    }

                    // add backup udt backup table
                    DataSet ds = new DataSet();
                    Global.m_DataExtractor.GetUDTMetaData(ds);
                    foreach (DataRow chdRow in ds.Tables[0].Rows)
                    {
                        Global.m_B1ObjListArray[(int)itemType].Add(new ISVItem(itemType, "dbo", "@" + chdRow[0].ToString()));
                        // Only a non-null value in column 3 adds a second "@"-prefixed entry for
                        // the related sub-table.
                        if (chdRow[3].GetType() != typeof(System.DBNull))//if it is a sub level UDT
                            Global.m_B1ObjListArray[(int)itemType].Add(new ISVItem(itemType, "dbo", "@" + chdRow[3].ToString()));
                    }
                    
                }
                else if (itemType == ISVItem.ITEMTYPE.PROC)
                {
                    // A failure to list procedures is logged, and the method still returns true.
                    try
                    {
                        List<string> proclist = Global.m_DataExtractor.GetStoredProcList();

                        foreach (string str in proclist)
                        {
                            ISVItem newISVItem = new ISVItem(itemType, "dbo", str);

                            if (!(Global.m_B1ObjListArray[(int)itemType].Contains(newISVItem)))
                                Global.m_B1ObjListArray[(int)itemType].Add(newISVItem);
                        }                        
                    }
                    catch (Exception e)
                    {
                        Logger.GetLogger().Write("ConfigParser.FillObject:Procs - " + e.Message, System.Diagnostics.TraceLevel.Error);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("ConfigParser.FillObject:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns one "Key - text" string per CountryList child; a node with Key "AB" and text
        /// "Alpha" gives "AB - Alpha". As a side effect it sets three global version strings. Any
        /// exception, including a missing CountryList element, is logged and yields null.
        /// </summary>
        public string[] LoadCountryList()
        {
            Logger.GetLogger().Write("ConfigParser.Parser", System.Diagnostics.TraceLevel.Info);

            // load the country list to the combobox
            try
            {
                // Load xml from global object
                XmlDocument XmlDocConfig = new XmlDocument();
                XmlDocConfig.XmlResolver = null;
                XmlDocConfig.LoadXml(Global.ConfigXML);

                // Index 1 picks the document's second top-level node, which must be the element
                // carrying Version, MetaDataVersion and SupportedVersion. Index 0 is typically the
                // XML declaration.
                Global.m_strConfigVersion = XmlDocConfig.ChildNodes[1].Attributes["Version"].Value;
                Global.m_strMetaDataVersion = XmlDocConfig.ChildNodes[1].Attributes["MetaDataVersion"].Value;
                Global.m_strSupportedVersion = XmlDocConfig.ChildNodes[1].Attributes["SupportedVersion"].Value;

                XmlNode attrTableList = XmlDocConfig.DocumentElement.GetElementsByTagName(TAG_COUNTRYLIST)[0];
                XmlNodeList countryList = attrTableList.ChildNodes;
                string[] arry = new string[countryList.Count];
                int i=0;
                foreach (XmlNode node in countryList)
                {
                    arry[i] = node.Attributes["Key"].Value + " - " + node.InnerText;
                    i++;
                }
                return arry;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("ConfigParser.Parser:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return null;
            }
        }
        /// <summary>
        /// Both lists are cleared before loading, so a failed load leaves B1MetaDataList empty or
        /// only partly filled.
        /// </summary>
        public bool Parse(string strCountryCode)
        {
            Logger.GetLogger().Write("ConfigParser.Parser", System.Diagnostics.TraceLevel.Info);

            ClearMetaData();
                
            return LoadMetaData(strCountryCode);

        }
        /// <summary>
        /// Turns every Object element of the country-filtered config into a DBMetaData entry whose
        /// field list comes from its first child's nodes. It then records the package version. Any
        /// exception is logged and returns false, keeping the entries already added.
        /// </summary>
        private bool LoadMetaData(string strCountryCode)
        {
            Logger.GetLogger().Write("ConfigParser.LoadData", System.Diagnostics.TraceLevel.Info);
            try
            {
                XmlDocument XmlDocMain = new XmlDocument();

                // Null means the transform failed and FilterByCountry has already logged it.
                Stream resultStream = this.FilterByCountry(strCountryCode);
                if (resultStream == null)
                    return false;

                //load again from filtered xml file.
                XmlDocMain.Load(resultStream);
                resultStream.Close();

                // Load the Database structure and populate the object list
                XmlNodeList tableNodes = XmlDocMain.DocumentElement.SelectNodes("//" + TAG_OBJECT);
                System.Collections.IEnumerator ienumerator = tableNodes.GetEnumerator();

                while (ienumerator.MoveNext())
                {
                    XmlNode tableNode = (XmlNode)(ienumerator.Current);

                    // To store the table structure, which are including field names, types
                    FieldList tableFields = new FieldList();

                    // Get all (field) property nodes for current object.
                    foreach (XmlNode fieldNode in tableNode.FirstChild.ChildNodes)
                    {
                        string fieldname = fieldNode.Attributes["Name"].Value;
                        string isKey = fieldNode.Attributes[TAG_ISKEY].Value;
                        string defaultValue = fieldNode.Attributes[TAG_PROPVALUE].Value;
                        // Only the exact text "True" marks a key field; "true" or "1" does not.
                        tableFields.Add(fieldname, (isKey == "True" ? true : false), null, defaultValue);
                    }

                    // add database table metadata
                    Global.m_DataExtractor.B1MetaDataList.Add(new DBMetaData(
                        tableNode.Attributes["Name"].Value,
                        tableFields,
                        tableNode.Attributes[TAG_OBJTYPE].Value,//use to judge hardcode or none code.
                        tableNode.Attributes[TAG_OBJACCESS].Value.Trim(new char[]{'#'}).Replace("#", "<br/>"),
                        tableNode.Attributes[TAG_OBJDESC].Value));

                }

                //read package version
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location);
                Global.m_strPackageVersion = fileVersionInfo.FileVersion;
                Global.m_strPackagePatchNum = fileVersionInfo.SpecialBuild;
 
                XmlDocMain.RemoveAll();

                return true;


            }
            catch (Exception ex){
                Logger.GetLogger().Write("ConfigParser.LoadData:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// User-defined tables are added first so that AddUDFMetaData also gives them their
        /// standard and user-defined fields. The result is the total number of metadata entries
        /// after merging.
        /// </summary>
        public int MergeUserDefinedMD()
        {
            AddUDTMetaData();
            AddUDFMetaData();

            return Global.m_DataExtractor.B1MetaDataList.Count;
        }

        /// <summary>
        /// Appends one entry per user-defined table, using column 1 as the description. It returns
        /// true whether or not the extractor call succeeds; on failure nothing is added.
        /// </summary>
        private bool AddUDTMetaData()
        {
            Logger.GetLogger().Write("ConfigParser.AddUDTMetaData", System.Diagnostics.TraceLevel.Info);

            // get user-defined table from B1 database
            DataSet ds = new DataSet();
            if (Global.m_DataExtractor.GetUDTMetaData(ds))
            {
                // The main-to-sub table pairs are rebuilt from scratch on every call.
                Global.m_DataExtractor.m_udt2Log.Clear();

                //load udt list for data script
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    string strName = "@" + r[0].ToString();
                    // Column 2 is offset by 3 into TABLETYPE; for example, "1" gives the enum
                    // member valued 4. Its name, or its digits if no member has that value,
                    // becomes the category string.
                    string strType = ((DBMetaData.TABLETYPE)(3 + Convert.ToInt32(r[2].ToString()))).ToString();

                    // A pair is recorded only when column 3 is neither null nor empty.
                    if (!r.IsNull(3) && (r[3] as string) != string.Empty)
                    {
                        string strSubName = "@" + (r[3] as string);

                        // add to log dataset for insert data to udt log
                        Global.m_DataExtractor.m_udt2Log.Add(strName, strSubName);
                    }

                    Global.m_DataExtractor.B1MetaDataList.Add(new DBMetaData(strName, new FieldList(), strType, //use to judge hardcode or none code
                                    "$Tools/Customization Tools/User Defined Tables - Setup<br/>$Tools/Customization Tools/User Defined Tables - Management", r[1].ToString()));
                }
            }
            else
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Each entry's data list is cleared before the list itself is emptied, for both B1 and ISV
        /// metadata.
        /// </summary>
        public void ClearMetaData()
        {
            foreach (DBMetaData md in Global.m_DataExtractor.B1MetaDataList)
            {
                md.ClearDataList();
            }
            Global.m_DataExtractor.B1MetaDataList.Clear();

            foreach (DBMetaData md in Global.m_DataExtractor.ISVMetaDataList)
            {
                md.ClearDataList();
            }
            Global.m_DataExtractor.ISVMetaDataList.Clear();
        }

        /// <summary>
        /// For every entry whose user-defined fields can be read, "@" tables get standard columns
        /// chosen by their table type. Other tables are flagged as having user-defined fields. Each
        /// returned row then adds a "U_" field to both the UDF list and the field list. It always
        /// returns true.
        /// </summary>
        private bool AddUDFMetaData()
        {
            Logger.GetLogger().Write("Config.AddUDFMetaData", System.Diagnostics.TraceLevel.Info);

            foreach (DBMetaData md in Global.m_DataExtractor.B1MetaDataList)
            {
                // get user-defined fields from B1 database
                DataSet ds = new DataSet();

                // add user-defined fields
                if (Global.m_DataExtractor.GetUDFMetaData(ds, md.m_strTableName))
                {
                    // add standard fields for custom tables
                    if (md.m_strTableName.StartsWith("@"))
                    {
                        // hardcoded
                        switch (md.m_TableType)
                        {
                            // Only the first field added in each case is passed true, which is the
                            // argument LoadMetaData uses for IsPrimaryKey.
                            case DBMetaData.TABLETYPE.UDT:
                                md.m_FieldList.Add("Code", true, null, null);
                                md.m_FieldList.Add("Name");
                                break;

                            case DBMetaData.TABLETYPE.UDT1:
                                md.m_FieldList.Add("Code", true, null, null);
                                md.m_FieldList.Add("Name");
                                md.m_FieldList.Add("DocEntry");
                                md.m_FieldList.Add("Canceled");
                                // TAG_OBJECT's value, "Object", is used here as a column name.
                                md.m_FieldList.Add(TAG_OBJECT);
                                md.m_FieldList.Add("LogInst");
                                md.m_FieldList.Add("UserSign");
                                md.m_FieldList.Add("Transfered");
                                md.m_FieldList.Add("CreateDate");
                                md.m_FieldList.Add("CreateTime");
                                md.m_FieldList.Add("UpdateDate");
                                md.m_FieldList.Add("UpdateTime");
                                md.m_FieldList.Add("DataSource");
                                break;

                            case DBMetaData.TABLETYPE.UDT2:
                                md.m_FieldList.Add("Code", true, null, null);
                                md.m_FieldList.Add("LineId");
                                md.m_FieldList.Add(TAG_OBJECT);
                                md.m_FieldList.Add("LogInst");
                                break;

                            case DBMetaData.TABLETYPE.UDT3:
                                md.m_FieldList.Add("DocEntry", true, null, null);
                                md.m_FieldList.Add("DocNum");
                                md.m_FieldList.Add("Period");
                                md.m_FieldList.Add("Instance");
                                md.m_FieldList.Add("Series");
                                md.m_FieldList.Add("Handwrtten");
                                md.m_FieldList.Add("Canceled");
                                md.m_FieldList.Add(TAG_OBJECT);
                                md.m_FieldList.Add("LogInst");
                                md.m_FieldList.Add("UserSign");
                                md.m_FieldList.Add("Transfered");
                                md.m_FieldList.Add("Status");
                                md.m_FieldList.Add("CreateDate");
                                md.m_FieldList.Add("CreateTime");
                                md.m_FieldList.Add("UpdateDate");
                                md.m_FieldList.Add("UpdateTime");
                                md.m_FieldList.Add("DataSource");
                                break;

                            case DBMetaData.TABLETYPE.UDT4:
                                md.m_FieldList.Add("DocEntry", true, null, null);
                                md.m_FieldList.Add("LineId");
                                md.m_FieldList.Add("VisOrder");
                                md.m_FieldList.Add(TAG_OBJECT);
                                md.m_FieldList.Add("LogInst");
                                break;
                        }
                        // The standard fields were chosen by the original type; from here on the
                        // entry reports UDT, so a later pass would take the UDT branch.
                        md.m_TableType = DBMetaData.TABLETYPE.UDT;
                    }
                    else
                    {
                        md.m_bHasUDF = true;
                    }


                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        // The column 0 value "Amount" becomes "U_Amount". Column 1 fills the third
                        // argument of Add, where LoadMetaData passes null.
                        md.m_UDFList.Add("U_" + r[0].ToString(), false, r[1].ToString(), null);
                        md.m_FieldList.Add("U_" + r[0].ToString(), false, r[1].ToString(), null);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the XSL in Global.CountryXSL to the config, passing the country code as the
        /// "Country" parameter with an empty namespace. It returns the output as an in-memory
        /// stream that the caller must close, or null after logging any failure.
        /// </summary>
        private Stream FilterByCountry(string strCountryCode)
        {
            try
            {
                Logger.GetLogger().Write("ConfigParser.FilterByCountry", System.Diagnostics.TraceLevel.Info);

                XslCompiledTransform xslTransformer = new XslCompiledTransform();
                xslTransformer.Load(Global.CountryXSL);

                XsltArgumentList xslArgument = new XsltArgumentList();
                xslArgument.AddParam("Country", "", strCountryCode);

                Stream resultStream = new MemoryStream();

                XmlDocument xmlDocConfig = new XmlDocument();
                xmlDocConfig.XmlResolver = null;
                xmlDocConfig.LoadXml(Global.ConfigXML);

                xslTransformer.Transform(xmlDocConfig, xslArgument, resultStream);
                xmlDocConfig.RemoveAll();

                // The transform leaves the position at the end, so without rewinding the caller's
                // Load would find no content.
                resultStream.Seek(0, SeekOrigin.Begin);

                return resultStream;

            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("ConfigParser.FilterByCountry: " + ex.Message, System.Diagnostics.TraceLevel.Error);
                return null;
            }
        }

       
    }
}

/*
 * Builds the contents of an installation package in a temporary folder. Extracted tables are
 * streamed into Data.xml, and that file is then read back to write one tab-separated text file per
 * table. It also copies add-on binaries and UDO extension DLLs, builds an ordered script XML
 * document, copies FileTable files and writes per-table ISV data XML files. The shared m_XmlWriter
 * fixes the call order: GenerateDataXmlHeader opens Data.xml, GenerateDataXml appends tables and
 * GenerateDataXmlFooter closes it, and only then can GenerateTxtPack read it. GenerateScript
 * creates the XmlDocument and root element that the custom-script, table-script and post-script
 * helpers append to, while failures are logged and returned as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Data.Odbc;
using SAPB1.Addon;
using Ionic.Zip;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.IO;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using SQLScriptGenerator;


namespace PackagerLogic
{
    public class DataCollector
    {
        /// <summary>
        /// Stage identifiers passed to progress subscribers; in this class only TXT and ADDON are
        /// raised, by GenerateTxtPack and GenerateAddonsPack.
        /// </summary>
        public enum GENERATETYPE : int { XML, TXT, ADDON, ISV, ISVDB, ZIP, REMOVE, DONE, NOTDEFINED };
        /// <summary>
        /// nStep is a zero-based counter that restarts in each generating method, and strParam
        /// carries the table name or add-on name being processed.
        /// </summary>
        public delegate void GenerateStep(int nStep, GENERATETYPE gType, String strParam);
        /// <summary>
        /// The explicit accessors route subscriptions into the private delegate field, so the class
        /// can test it for null and invoke it directly.
        /// </summary>
        public event GenerateStep GenerateProgress
        {
            add { m_GenerateStep += value; }
            remove { m_GenerateStep -= value; }
        }
        /// <summary>
        /// Null until someone subscribes; every invocation site checks it first, so no subscriber
        /// means no progress calls.
        /// </summary>
        GenerateStep m_GenerateStep;

        /// <summary>
        /// Script document created by GenerateScript; GenerateCustomScripts and the table and post
        /// script helpers append to it, so they depend on GenerateScript having run first.
        /// </summary>
        private XmlDocument m_XmlDoc;
        /// <summary>
        /// Root Scripts element; each Script node is appended in call order, which is the order the
        /// scripts appear in ISVScript.xml.
        /// </summary>
        private XmlElement m_RootElement;

        #region Data XML Operations

        /// <summary>
        /// Shared writer that CreateTableNode and CreateFieldNode write into; GenerateDataXmlHeader
        /// and GenerateISVDataToXml each assign a new writer, so Data.xml and an ISV data file
        /// cannot be written interleaved.
        /// </summary>
        public XmlWriter m_XmlWriter;
        
        public DataCollector()
        {
            // Fixing the separators makes numeric output independent of the current culture;
            // 1234.5 formats as 1234.5 because the default general format adds no group separator.
            m_fi.NumberGroupSeparator = ",";
            m_fi.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Creates the package folder and opens Data.xml in UTF-8, leaving the DataCollection root
        /// element open for the table nodes written later and closed by GenerateDataXmlFooter.
        /// </summary>
        public bool GenerateDataXmlHeader()
        {
            PackageZipper.MakeDir();

            m_XmlWriter = new XmlTextWriter(PackageZipper.TempFolderForPackage + "/Data.xml", System.Text.Encoding.UTF8);
            m_XmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\"");

            m_XmlWriter.WriteStartElement("DataCollection");
            m_XmlWriter.WriteAttributeString("Version", Global.m_strConfigVersion);
            m_XmlWriter.WriteAttributeString("B1Version", Global.CompanyInfo.B1Version);
            // UTC time as 14 digits, year first down to seconds, with no separators.
            m_XmlWriter.WriteAttributeString("CreateTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            m_XmlWriter.WriteAttributeString("Country", Global.m_GeneralInfo.CountryCode);

            return true;
        }

        /// <summary>
        /// Closes the root element and the file; it must follow GenerateDataXmlHeader and any
        /// GenerateDataXml calls, and GenerateTxtPack can only read Data.xml after this.
        /// </summary>
        public bool GenerateDataXmlFooter()
        {
            m_XmlWriter.WriteEndElement();
            m_XmlWriter.Close();

            return true;
        }

        /// <summary>
        /// index must point at the metadata entry in B1MetaDataList that describes dt, because
        /// CreateTableNode takes field names and defaults from it by column position.
        /// </summary>
        public bool GenerateDataXml(System.Data.DataTable dt, int index)
        {
            Logger.GetLogger().Write("DataCollector.GenerateDataXml", TraceLevel.Info);
            try
            {
                if (!CreateTableNode(dt, Global.m_DataExtractor.B1MetaDataList[index]))
                {
                    return false;
                }
                else
                    return true;
            }
            catch (System.Exception ex)
            {
                Logger.GetLogger().Write("DataCollector.GenerateDataXml:" + ex.Message, TraceLevel.Error);
                return false;
            }
        }
        #endregion

        #region Txt DataPack Operations
        private string Parse(string strSrc)
        {
            // Backslashes are escaped first; otherwise the backslashes added for the control
            // characters below would be doubled again, e.g. a tab would end up as three characters
            // instead of the two-character \t.
            string strRet = strSrc.Replace("\\", "\\\\");
            strRet = strRet.Replace("\t", "\\t");
            strRet = strRet.Replace("\n", "\\n");
            strRet = strRet.Replace("\r", "\\r");
            strRet = strRet.Replace("\f", "\\f");
            strRet = strRet.Replace("\v", "\\v");
            return strRet;
        }

        /// <summary>
        /// Reads Data.xml forward only: for each Table element it raises progress and hands the
        /// reader to GenerateMetaFile, which consumes that table's Meta and Rows; the first failing
        /// table stops the loop with false.
        /// </summary>
        public bool GenerateTxtPack()
        {
            Logger.GetLogger().Write("DataCollector.GenerateTxtPack", TraceLevel.Info);
            // With DTD processing prohibited, a DOCTYPE in the file makes the reader throw, which
            // the catch below turns into false.
            XmlReader reader = new XmlTextReader(PackageZipper.TempFolderForPackage + "/Data.xml") { DtdProcessing = DtdProcessing.Prohibit };

            try
            {
                int nStep = 0;

                // The search continues from wherever GenerateMetaFile left the reader, so tables
                // are handled in document order.
                while (reader.ReadToFollowing("Table"))
                {
                    String strTableName = reader.GetAttribute("Name");
                    if (m_GenerateStep != null)
                    {
                        m_GenerateStep.Invoke(nStep++, GENERATETYPE.TXT, strTableName);
                    }
                    if (!GenerateMetaFile(strTableName, reader.GetAttribute("Category"), reader))
                        return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Logger.GetLogger().Write("DataCollector.GenerateTxtPack:" + ex.Message, TraceLevel.Error);
                return false;
            }
            finally
            {
                // Closing in finally releases Data.xml on success, early false return and
                // exception alike.
                reader.Close();
            }
            
        }

        /// <summary>
        /// Turns one Table element into text: a header line of field names, then one line per Row,
        /// with tab-separated columns, CRLF line ends and UTF-16 (Encoding.Unicode) bytes; the
        /// category picks the target folder.
        /// </summary>
        private bool GenerateMetaFile(string strTableName, string strCategory , XmlReader xmlReader)
        {
            Logger.GetLogger().Write("DataCollector.GenerateMetaFile", TraceLevel.Info);
            // The UDT data folder is created for every table, whatever its category.
            PackageZipper.MakeDir(@"Data\" + DBMetaData.TABLETYPE.UDT);
            var sbr = new System.Text.StringBuilder();

            //Output each field name into the Txt file
            String strLine = string.Empty;
            // Holds one row's columns at a time; it is reset before each Row.
            String strRow = string.Empty;

            //Find Meta Tag
            if (!xmlReader.ReadToDescendant("Meta"))
            {
                // A table without Meta fails the whole text pack, because GenerateTxtPack returns
                // false on the first failure.
                Logger.GetLogger().Write("DataCollector.GenerateMetaFile: <Meta> node not found", TraceLevel.Error);
                return false;
            }
            // Each field name gets a trailing tab, e.g. fields A and B build A\tB\t, and the last
            // tab is cut below to leave A\tB.
            xmlReader.ReadToDescendant("Field");
            do
            {
                strLine += xmlReader.GetAttribute("Name") + "\t";
            } while (xmlReader.ReadToNextSibling("Field"));

            sbr.Append(strLine.Remove(strLine.Length - 1) + "\r\n");

            // After the last Field, the reader sits at the end of Meta, so the next sibling step
            // reaches Rows.
            xmlReader.ReadToNextSibling("Rows");

            //Find the first Row Tag
            xmlReader.ReadToDescendant("Row");
            // Data.xml written by CreateTableNode has no empty tables, so at least one Row exists
            // for this loop.
            do
            {
                xmlReader.ReadToDescendant("Field");
                strRow = string.Empty;
                // ReadString returns the element text, so a field written only with
                // IsDBNull="True" yields an empty column; escaping keeps embedded tabs and
                // newlines from breaking the column and line layout.
                do
                {
                    //Output each field in the Txt file
                    strRow += Parse(xmlReader.ReadString()) + "\t";
                } while (xmlReader.ReadToNextSibling("Field"));

                sbr.Append(strRow.Remove(strRow.Length - 1) + "\r\n");

            } while (xmlReader.ReadToNextSibling("Row"));

            // Folder choice: UDT tables go to the UDT data folder, LS and SYSTEM tables go to
            // Data\LS, and every other category, including the COA code written by
            // CreateTableNode, goes to Data\LS\ followed by the company COA code.
            if (strCategory == DBMetaData.TYPENAME[(int)DBMetaData.TYPEID.UDT])
                return PackageZipper.CreateFile(@"Data\" + DBMetaData.TABLETYPE.UDT, strTableName + ".txt", Encoding.Unicode.GetBytes(sbr.ToString()), true, PackageZipper.EncryptType.UID);
            else if (strCategory == DBMetaData.TYPENAME[(int)DBMetaData.TYPEID.LS] || 
                strCategory == DBMetaData.TYPENAME[(int)DBMetaData.TYPEID.SYSTEM])
                return PackageZipper.CreateFile(@"Data\LS", strTableName + ".txt", Encoding.Unicode.GetBytes(sbr.ToString()), true, PackageZipper.EncryptType.UID);
            else
                return PackageZipper.CreateFile(@"Data\LS\" + Global.CompanyInfo.COACode, strTableName + ".txt", Encoding.Unicode.GetBytes(sbr.ToString()), true, PackageZipper.EncryptType.UID);
        }
        #endregion

        #region Addons DataPack Operations
        /// <summary>
        /// Raises progress for each add-on item, but only items carrying a binary are written:
        /// first the binary, then the Ard file into the same add-on folder; the first failed write
        /// returns false.
        /// </summary>
        public bool GenerateAddonsPack()
        {
            Logger.GetLogger().Write("DataCollector.GenerateAddonPack", TraceLevel.Info);
            PackageZipper.MakeDir("Addons");

            int nStep = 0;
            bool bSuccess = true;
            foreach (AddOnItem aoi in Global.m_DataExtractor.AddonItemList)
            {
                if (m_GenerateStep != null)
                {
                    m_GenerateStep.Invoke(nStep++, GENERATETYPE.ADDON, aoi.AddOnName);
                }
                if (aoi.AddOnBin != null)
                {
                    // The binary is written with the overload that has no boolean flag, unlike the
                    // Ard file and the text packs.
                    bSuccess = PackageZipper.CreateFile("Addons/" + aoi.AddOnFolderName, aoi.AddOnBinName, aoi.AddOnBin, PackageZipper.EncryptType.UID );
                    if (!bSuccess)
                        return false;
                    bSuccess = PackageZipper.CreateFile("Addons/" + aoi.AddOnFolderName, aoi.AddOnArdName, aoi.AddOnArd, true, PackageZipper.EncryptType.UID);
                    if (!bSuccess)
                        return false;
                }
            }
            return true;
        }

        #endregion

        #region UDO Addons DataPack Operations

        /// <summary>
        /// Copies the extension DLL of every UDO that names one into the Extension folder and
        /// counts them in m_nUDODLLCount; results IGNORE add the DLL name to a fresh warning list,
        /// and ABORT returns false.
        /// </summary>
        public bool GenerateUDOExtPack()
        {
            Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.WARN] = new MsgItem(TraceLevel.Warning);

            Logger.GetLogger().Write("DataCollector.GenerateUDOPack", TraceLevel.Info);
            PackageZipper.MakeDir("Extension");
            Global.m_nUDODLLCount = 0;

            // Trailing backslashes are trimmed so joining with one backslash gives a single
            // separator, e.g. C:\Ext\ plus x.dll becomes C:\Ext\x.dll.
            string strPath = Global.m_DataExtractor.GetExtPath().TrimEnd(new char[] { '\\' } );

            foreach (KeyValuePair<string, UDOItem> kvps in Global.m_DataExtractor.UDOItemMap)
            {
                UDOItem udoItem = kvps.Value;
                string udoExtName = udoItem.UDO_ExtName;
                if (udoExtName != null && udoExtName.Length > 0)
                {
                    // The count is raised before the copy, so DLLs reported as IGNORE are still
                    // counted.
                    Global.m_nUDODLLCount++;
                    PackageZipper.MessageResult mResult = PackageZipper.CopyFile("Extension", udoExtName, strPath + @"\" + udoExtName, PackageZipper.EncryptType.UID);
                    // Only IGNORE and ABORT are acted on; any other result moves on to the next
                    // UDO.
                    if (mResult == PackageZipper.MessageResult.IGNORE)
                        Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.WARN].Add(udoExtName);
                    else if (mResult == PackageZipper.MessageResult.ABORT)
                    {
                        Logger.GetLogger().Write("DataCollector.GenerateUDOPack: UDO Extension DLL not found", TraceLevel.Error);
                        return false;
                    }
                }

            }
            return true;
        }
        #endregion

        #region Table Node Operations
        /// <summary>
        /// Writes one Table element into the open Data.xml writer, with Meta describing each column
        /// and Rows holding the values; metadata fields are matched to dt.Columns by position, so
        /// md.m_FieldList must follow the column order.
        /// </summary>
        private bool CreateTableNode(System.Data.DataTable dt, DBMetaData md)
        {
            Logger.GetLogger().Write("DataCollector.CreatTableNode", TraceLevel.Info);
            // An empty table writes nothing and still counts as success, which is why every Table
            // in Data.xml has rows.
            if (dt.Rows.Count == 0)
            {
                Logger.GetLogger().Write("DataCollector.CreateTableNode: table '" + (dt.TableName == null ? "" : dt.TableName) + "' row count is 0", TraceLevel.Warning);
                return true;
            }
            m_XmlWriter.WriteStartElement("Table");
            m_XmlWriter.WriteAttributeString("Name", md.m_strTableName);
            // COA tables are categorised by the company COA code instead of a type name, which
            // later sends their text file to a folder of that code.
            if (md.m_TableType.ToString() == "COA")
            {
                m_XmlWriter.WriteAttributeString("Category", Global.CompanyInfo.COACode);
            }
            else
            {
                m_XmlWriter.WriteAttributeString("Category", DBMetaData.GetTypeName(md.m_TableType));
            }
            m_XmlWriter.WriteStartElement("Meta");
            m_XmlWriter.WriteAttributeString("Count", dt.Columns.Count.ToString());

            // cnt is the column position, used both as the Field Id and as the index into
            // md.m_FieldList.
            int cnt = 0;
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                m_XmlWriter.WriteStartElement("Field");
                m_XmlWriter.WriteAttributeString("Name", md.m_FieldList[cnt].m_strFieldName);
                m_XmlWriter.WriteAttributeString("DataType", dc.DataType.ToString());
                m_XmlWriter.WriteAttributeString("Id", cnt.ToString());
                m_XmlWriter.WriteEndElement();
                cnt++;
            }
            m_XmlWriter.WriteEndElement();

            m_XmlWriter.WriteStartElement("Rows");

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                m_XmlWriter.WriteStartElement("Row");

                cnt = 0;

                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    try
                    {
                        // The UDF flag only changes how CreateFieldNode formats dates.
                        bool bIsUDF = false;
                        if (md.m_UDFList.Contains(md.m_FieldList[cnt]))
                        {
                            bIsUDF = true;
                        }
                        // Keep the user signature value when it differs from the field's default value.
                        if (md.m_strTableName == "CPRF" && md.m_FieldList[cnt].m_strFieldName == "UserSign" &&
                            !string.IsNullOrEmpty(md.m_FieldList[cnt].m_strDefaultValue) && dr[dc.ColumnName].ToString() != md.m_FieldList[cnt].m_strDefaultValue)
                        {
                            // Passing the actual value in place of the default makes
                            // CreateFieldNode write it as plain text, without an IsDBNull
                            // attribute.
                            CreateFieldNode(dc, cnt, dr[dc.ColumnName].GetType(), dr[dc.ColumnName], md.m_FieldList[cnt].m_strFieldName, dr[dc.ColumnName].ToString(), bIsUDF);
                        }
                        else if ((dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal)) &&
                            dr[dc.ColumnName].GetType() == typeof(System.DBNull))
                        {
                            // 7.5.4 correct dbnull field to 0 when 'add data to existing' on 0.5
                            Logger.GetLogger().Write("DataCollector.CreateTableNode: DBNull found in float", TraceLevel.Warning);
                            // A null float, double or decimal column is written as the text
                            // 0.000000 instead of an IsDBNull marker.
                            CreateFieldNode(dc, cnt, dr[dc.ColumnName].GetType(), dr[dc.ColumnName], md.m_FieldList[cnt].m_strFieldName, "0.000000", bIsUDF);
                        }
                        else
                        {
                            // When the metadata field has a default value, that default replaces
                            // the row value in every row, e.g. a default N writes N regardless of
                            // data; only a null default lets the real value be formatted by type.
                            CreateFieldNode(dc, cnt, dr[dc.ColumnName].GetType(), dr[dc.ColumnName], md.m_FieldList[cnt].m_strFieldName, md.m_FieldList[cnt].m_strDefaultValue, bIsUDF);
                        }
                        // The index only advances after a successful field; any exception is
                        // logged and ends the table with a failure.
                        cnt++;
                    }
                    catch (IOException ex)
                    {
                        Logger.GetLogger().Write("DataCollector.CreateTableNode: " + ex.Message, TraceLevel.Error);
                        return false;
                    }
                    catch (System.Exception ex)
                    {
                        Logger.GetLogger().Write("DataCollector.CreateTableNode: " + ex.Message, TraceLevel.Error);
                        return false;
                    }
                }
                // Closes Row; the two closes below end Rows and Table, leaving the DataCollection
                // root open for further tables.
                m_XmlWriter.WriteEndElement();
            }


            m_XmlWriter.WriteEndElement();
            m_XmlWriter.WriteEndElement();
            return true;
        }

        /// <summary>
        /// The field initializer runs before the constructor body, which then sets the separators
        /// on this instance.
        /// </summary>
        private NumberFormatInfo m_fi = new NumberFormatInfo();

        /// <summary>
        /// Writes one Field element whose content is chosen in order: a non-null default as text, a
        /// byte array as Base64, DBNull as IsDBNull="True" with no text, a DateTime, a number
        /// formatted with m_fi, or any other value's ToString; it returns true, and exceptions
        /// reach the caller's catch.
        /// </summary>
        private bool CreateFieldNode(DataColumn col, int nIndex, Type colType, object obj, string colName, string strDefaultValue, bool bIsUDF)
        {
            Logger.GetLogger().Write("DataCollector.CreateFieldNode", TraceLevel.Verbose);
            m_XmlWriter.WriteStartElement("Field");
            m_XmlWriter.WriteAttributeString("Id", nIndex.ToString());
            // With a default present no IsDBNull attribute is written, so readers of Data.xml see
            // a plain text value.
            if (strDefaultValue != null)
            {
                Logger.GetLogger().Write("DataCollector.CreateFieldNode: default Value " + strDefaultValue + " on " + colName, TraceLevel.Info);
                m_XmlWriter.WriteValue(strDefaultValue);
            }
            else if (colType == typeof(System.Byte[]))
            {
                m_XmlWriter.WriteAttributeString("IsDBNull", "False");
                // Base64 keeps binary data as XML-safe text, e.g. bytes 1, 2, 3 become AQID.
                m_XmlWriter.WriteValue(Convert.ToBase64String(obj as byte[]));
            }
            else if (colType == typeof(DBNull))
            {
                m_XmlWriter.WriteAttributeString("IsDBNull", "True");
            }
            else if (colType == typeof(DateTime))
            {
                DateTime dt = (DateTime)obj;
                // The Time attribute keeps the full timestamp as the sortable pattern
                // yyyy-MM-ddTHH:mm:ss plus a dot and three millisecond digits, whatever the
                // element text holds.
                m_XmlWriter.WriteAttributeString("Time", dt.ToString("s") + "." + dt.Millisecond.ToString("D3"));
                string strDateTime = dt.ToString("yyyyMMdd");
                // Non-UDF dates keep only the eight-digit yyyyMMdd date as text, while UDF dates,
                // and all dates from GenerateISVDataToXml, keep the full timestamp.
                if (bIsUDF)
                {
                    strDateTime = dt.ToString("s") + "." + dt.Millisecond.ToString("D3");
                }
                m_XmlWriter.WriteAttributeString("IsDBNull", "False");
                m_XmlWriter.WriteValue(strDateTime);
            }
            else
            {
                m_XmlWriter.WriteAttributeString("IsDBNull", "False");
                if (colType == typeof(decimal))
                {
                    // Numbers use m_fi so the decimal point is always a dot whatever the machine
                    // culture.
                    m_XmlWriter.WriteValue(((decimal)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(Int16))
                {
                    m_XmlWriter.WriteValue(((Int16)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(Int32))
                {
                    m_XmlWriter.WriteValue(((Int32)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(Int64))
                {
                    m_XmlWriter.WriteValue(((Int64)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(UInt16))
                {
                    m_XmlWriter.WriteValue(((UInt16)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(UInt32))
                {
                    m_XmlWriter.WriteValue(((UInt32)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(UInt64))
                {
                    m_XmlWriter.WriteValue(((UInt64)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(double))
                {
                    m_XmlWriter.WriteValue(((double)obj).ToString(m_fi).Trim());
                }
                else if (colType == typeof(float))
                {
                    m_XmlWriter.WriteValue(((float)obj).ToString(m_fi).Trim());
                }
                else
                {
                    // Strings and any other types are written from ToString with leading and
                    // trailing whitespace removed.
                    m_XmlWriter.WriteValue(obj.ToString().Trim());
                }
            }

            m_XmlWriter.WriteEndElement();
            return true;
        }
        #endregion

        #region Custom Scripts DataPack Operations

        /// <summary>
        /// For each selected script item of the requested runtime whose file exists, copies the
        /// whole file as the base script and adds Script nodes to m_XmlDoc: one node for the base
        /// file if validation returns nonzero, otherwise one node per GO-separated piece; an ABORT
        /// copy result returns false.
        /// </summary>
        public bool GenerateCustomScripts(int nScriptRuntime)
        {
            Logger.GetLogger().Write("DataCollector.GenerateCustomScriptsPack", TraceLevel.Info);
            PackageZipper.MakeDir("ISV\\Scripts");

            // Numbers accepted script files within this call; it restarts at zero on each call.
            int nScriptFileCnt = 0;

            foreach (ISVItem isvItem in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.SCRIPT])
            {
                if (!isvItem.Selected || isvItem.FileName == null || isvItem.FileName == "" || isvItem.ScriptRuntime != nScriptRuntime )
                {
                    continue;
                }
                if (!File.Exists(isvItem.FileName))
                {
                    Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ISV].Add(isvItem.FileName);
                    continue;
                }
                // The item name becomes a pattern, e.g. the third accepted file gets 2_{0}.sql,
                // giving 2_base.sql for the full copy and 2_0.sql, 2_1.sql for its pieces.
                isvItem.ISVItemName = Convert.ToString(nScriptFileCnt++) + "_{0}.sql";

                // Copy the whole script file into the package.
                PackageZipper.MessageResult mResult = PackageZipper.CopyFile("ISV\\Scripts", String.Format(isvItem.ISVItemName, "base"),
                    isvItem.FileName, PackageZipper.EncryptType.UID);
                // IGNORE records the file name without its folder and skips validation and
                // splitting for this item.
                if (mResult == PackageZipper.MessageResult.IGNORE)
                {
                    Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ISV].Add(isvItem.FileName.Substring(isvItem.FileName.LastIndexOf('\\') + 1));
                    continue;
                }
                else if (mResult == PackageZipper.MessageResult.ABORT)
                {
                    Logger.GetLogger().Write("DataCollector.GenerateCustomScripts: ISV Script File not found", TraceLevel.Error);
                    return false;
                }

                // Write GO splited script into package.
                if (PackageZipper.ValidateSQLScriptFile(isvItem.FileName) != 0)
                {
                    // For a nonzero validation result the file name is reported and the unsplit
                    // base file is registered as a single script.
                    Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ISV].Add(isvItem.FileName.Substring(isvItem.FileName.LastIndexOf('\\') + 1));
                    XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script");
                    XmlParser.AddAttribute(m_XmlDoc, xe, "FileName", String.Format(isvItem.ISVItemName, "base"));
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", String.Format(isvItem.ISVItemName, "base"));
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", "CustomScript");
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", "Create_0");
                }
                else
                {
                    // Piece index used in the file name of each GO-separated piece.
                    int nScriptCnt = 0;
                    List<string> ScriptList = SplitCustomScripts(isvItem.FileName);
                    foreach (string strScript in ScriptList)
                    {
                        string s = String.Format(isvItem.ISVItemName, nScriptCnt);
                        bool bSuccess = PackageZipper.CreateFile("ISV\\Scripts", s, Encoding.Unicode.GetBytes(strScript), true, PackageZipper.EncryptType.UID);
                        if (!bSuccess)
                        {
                            Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ISV].Add(isvItem.FileName.Substring(isvItem.FileName.LastIndexOf('\\') + 1));
                            // A piece that cannot be written is reported and gets no Script node.
                            continue;
                        }

                        XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script");
                        XmlParser.AddAttribute(m_XmlDoc, xe, "FileName", s);
                        // ObjectName stays the base file name for every piece, tying the pieces to
                        // the file they came from.
                        XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", String.Format(isvItem.ISVItemName, "base"));
                        XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", "CustomScript");
                        XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", "Create_0");
                        nScriptCnt++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Splits a script file into batches at lines that read go in any case once spaces, tabs
        /// and semicolons are trimmed; e.g. SELECT 1, GO;, SELECT 2 yields SELECT 1 and SELECT 2,
        /// each ending in CRLF.
        /// </summary>
        private List<string> SplitCustomScripts(string strScriptFileName)
        {
            List<string> Scripts = new List<string>();

            // The file encoding is detected first so the reader decodes the script text correctly.
            Encoding encoding = PackageZipper.GetFileEncoding(strScriptFileName);
            using(System.IO.TextReader tr = new StreamReader(strScriptFileName, encoding))
            {
                string strScript= string.Empty;

                string line = tr.ReadLine();
                while (line != null)
                {
                    if ("go" == line.ToLower().Trim(new char[] { ' ', ';', '\t' }))
                    {
                        // The batch is added even when empty, so two consecutive GO lines produce
                        // an empty piece.
                        Scripts.Add(strScript);
                        strScript = string.Empty;
                    }
                    else
                    {
                        strScript += line + "\r\n";
                    }
                    line = tr.ReadLine();
                }

                // Text after the last GO is kept only if there is any, so a trailing GO does not
                // add an empty batch.
                if (strScript != string.Empty)
                {
                    Scripts.Add(strScript);
                }
            }

            return Scripts;
        }

        #endregion

        #region B1 Script Operations
        /// <summary>
        /// Builds ISVScript.xml in a fixed order: Before custom scripts, filter rules for ten
        /// object types, drop then create scripts, insert scripts for B1 tables then ISV tables,
        /// the post script, and After custom scripts; the Script node order in the file follows
        /// these steps.
        /// </summary>
        public bool GenerateScript()
        {
            Logger.GetLogger().Write("DataCollector.GenerateScript", TraceLevel.Info);

            m_XmlDoc = new XmlDocument();
            XmlProcessingInstruction xmlProcessingInstruction = m_XmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\"");
            m_XmlDoc.AppendChild(xmlProcessingInstruction);

            m_RootElement = XmlParser.AddNode(m_XmlDoc, "Scripts");

            // The ISV and encryption message lists are replaced here, so both custom-script passes
            // and the trigger checks report into fresh lists.
            Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ISV] = new MsgItem(TraceLevel.Warning);
            Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ENC] = new MsgItem(TraceLevel.Warning);

            //Custom scripts (Before) at first
            if (!GenerateCustomScripts((int)PackagerGlobal.ISV_SCRIPT_RUNTIME.BEFORE))
                return false;

            // Filter rules are registered before drop and create scripts are generated from the
            // same generator instance.
            SetFilterRule(ISVItem.ITEMTYPE.SCHEMA);
            SetFilterRule(ISVItem.ITEMTYPE.TABLE);
            SetFilterRule(ISVItem.ITEMTYPE.SYNONYMS);
            SetFilterRule(ISVItem.ITEMTYPE.VIEW);
            SetFilterRule(ISVItem.ITEMTYPE.FUNC);
            SetFilterRule(ISVItem.ITEMTYPE.PROC);
            SetFilterRule(ISVItem.ITEMTYPE.TYPE);
            SetFilterRule(ISVItem.ITEMTYPE.XML);
            SetFilterRule(ISVItem.ITEMTYPE.FILETABLE);
            SetFilterRule(ISVItem.ITEMTYPE.SEQUENCE);

            // For now using hard reset script regardless customer's ISV level scripting contents.
            SqlScriptBlock ssb = DB_Script_Generator.Instance.GenerateScripts(enum_SqlScriptType.Drop);
            // Drop scripts come first in the block and create scripts follow, so their nodes keep
            // that order.
            ssb.AddRange(DB_Script_Generator.Instance.GenerateScripts(enum_SqlScriptType.Create));
            foreach (SqlScript ss in ssb)
            {
                XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script", ss.Script);
                // A script object without a name is recorded as (no name).
                XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", ss.Object.Name == null ? "(no name)" : ss.Object.Name.ToString());
                XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", Helper.GetSqlObjectType(ss.Object).ToString());
                XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", ss.ScriptType.ToString());
            }

            GenerateTableScript(Global.m_B1ObjListArray[(int)ISVItem.ITEMTYPE.TABLE]);
            GenerateTableScript(Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.TABLE]);

            GeneratePostScript();

            //Custom scripts (After) at last
            if (!GenerateCustomScripts((int)PackagerGlobal.ISV_SCRIPT_RUNTIME.AFTER))
                return false;

            // The whole document is written once, after the After custom scripts have been
            // appended.
            return PackageZipper.CreateXmlFile("ISV\\Scripts", "ISVScript.xml", m_XmlDoc, true, PackageZipper.EncryptType.UID);
        }

        private bool GeneratePostScript()
        {
            // Runs after all table inserts; every XrObj row gets Creator set to System.
            string postscript = "UPDATE XrObj SET Creator='System'";

            XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script", postscript);
            XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", "[dbo].[XrObj]");
            XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", enum_SqlObjectType.Table.ToString());
            XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", enum_SqlScriptType.Insert_PostCondition.ToString());

            return true;
        }

        /// <summary>
        /// Only tables selected with their data get pre-insert, insert (naming the data file) and
        /// post-insert scripts, emitted in that order per table.
        /// </summary>
        private bool GenerateTableScript(ISVObjList ObjList)
        {
            // B1 and ISV table lists both pass through here, B1 first, as called from
            // GenerateScript.
            foreach (ISVItem iTbl in ObjList)
            {
                if (!iTbl.Selected || !iTbl.DataSelected )
                    continue;

                // Object names are given as schema and name; the same pair is used for all three
                // script kinds of the table.
                SqlScriptBlock ssb = DB_Script_Generator.Instance.GenerateTableScripts(enum_SqlScriptType.Insert_PreCondition, (SqlObjectName)new string[] { iTbl.ISVItemSchema, iTbl.ISVItemName });
                foreach (SqlScript ss in ssb)
                {
                    XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script", ss.Script);
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", ss.Object.Name.ToString());
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", Helper.GetSqlObjectType(ss.Object).ToString());
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", enum_SqlScriptType.Insert_PreCondition.ToString());
                }

                ssb = DB_Script_Generator.Instance.GenerateTableScripts(enum_SqlScriptType.Insert, (SqlObjectName)new string[] { iTbl.ISVItemSchema, iTbl.ISVItemName });
                foreach (SqlScript ss in ssb)
                {
                    XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script", ss.Script);
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", ss.Object.Name.ToString());
                    // FileName links the insert script to the table's data file.
                    XmlParser.AddAttribute(m_XmlDoc, xe, "FileName", iTbl.FileName);
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", Helper.GetSqlObjectType(ss.Object).ToString());
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", enum_SqlScriptType.Insert.ToString());
                }

                ssb = DB_Script_Generator.Instance.GenerateTableScripts(enum_SqlScriptType.Insert_PostCondition, (SqlObjectName)new string[] { iTbl.ISVItemSchema, iTbl.ISVItemName });
                foreach (SqlScript ss in ssb)
                {
                    XmlElement xe = XmlParser.AddNode(m_XmlDoc, m_RootElement, "Script", ss.Script);
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectName", ss.Object.Name.ToString());
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ObjectType", Helper.GetSqlObjectType(ss.Object).ToString());
                    XmlParser.AddAttribute(m_XmlDoc, xe, "ScriptType", enum_SqlScriptType.Insert_PostCondition.ToString());
                }
            }
            return true;
        }

        /// <summary>
        /// Registers a filter rule with empty schema and name for the object type, then one rule
        /// per selected item; it also reports selected objects having any encrypted trigger to the
        /// encryption message list, and returns true.
        /// </summary>
        private bool SetFilterRule(ISVItem.ITEMTYPE itemType)
        {
            DB_Script_Generator.Instance.SetFilterRule(DBAccessLayer.ItemType2SqlObjType(itemType), (SqlObjectName)new string[] { "", "" });

            foreach (ISVItem isItem in Global.m_ISVObjListArray[(int)itemType])
            {
                if (!isItem.Selected)
                    continue;

                if (itemType == ISVItem.ITEMTYPE.SCHEMA)
                {
                    // Schemas are filtered by schema name alone, every other type by schema and
                    // object name.
                    DB_Script_Generator.Instance.SetFilterRule(DBAccessLayer.ItemType2SqlObjType(itemType), (SqlObjectName)new string[] { isItem.ISVItemSchema });
                }
                else
                {
                    DB_Script_Generator.Instance.SetFilterRule(DBAccessLayer.ItemType2SqlObjType(itemType), (SqlObjectName)new string[] { isItem.ISVItemSchema, isItem.ISVItemName });
                }

                // The as cast yields null for definitions that are not vector collections, so only
                // those are checked for triggers.
                SqlObject_VectorCollection soc = DB_Script_Generator.Instance.GetObjectDefinition(DBAccessLayer.ItemType2SqlObjType(itemType), (SqlObjectName)new string[] { isItem.ISVItemSchema, isItem.ISVItemName }) as SqlObject_VectorCollection;
                if (soc != null)
                {
                    foreach (SqlObject_Trigger soTrg in soc.Triggers)
                    {
                        if (soTrg.IsEncrypted)
                        {
                            // The full item name is added once for each encrypted trigger, so an
                            // object with two such triggers appears twice.
                            Global.m_strMsgList[(int)PackagerGlobal.MSG_LEVEL.ENC].Add(isItem.ISVItemFullName);
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region FileTable Operations
        /// <summary>
        /// For each selected FileTable, copies every file listed in the table from the FILESTREAM
        /// share of the local server into ISV\FileTables\schema.table, overwriting existing copies;
        /// exceptions are not caught here and reach the caller.
        /// </summary>
        public bool CopyFileTableDataToPackPath()
        {
            string DBFileFullPath = null;
            string DBFileTableDir = null;
            string PackFileTablePackPath = null;

            // Create folder to pack FileTable folders.
            System.IO.Directory.CreateDirectory(PackageZipper.TempFolderForPackage + "\\ISV\\FileTables");

            // Get DB instance information.
            DBInstanceInfo dbi = Helper.Instance.GetDBInstanceInfo();

            // Copy DB FileTable instance files to pack folder.
            foreach (ISVItem isvFileTable in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.FILETABLE])
            {
                // Unselected FileTables are skipped before any definition lookup or query.
                if (!isvFileTable.Selected) continue;

                SqlScriptGeneratorManager ssgm = SqlScriptGeneratorManager.Instance;
                ISqlObject sqlObj = ssgm.RegisteredScriptGenerators[DBAccessLayer.ItemType2SqlObjType(ISVItem.ITEMTYPE.FILETABLE)].GetObjectDefinition((SqlObjectName)new string[] { isvFileTable.ISVItemSchema, isvFileTable.ISVItemName });
                SqlObject_FileTable sqlObj_ft = sqlObj as SqlObject_FileTable;
                // Each selected table overwrites this global, so after the loop it holds the value
                // of the last table processed.
                Global.DBFileTableDictionaryName = sqlObj_ft.DBDictionaryName;

                // The share name comes from the server properties and is the same for every table.
                DBFileTableDir = dbi.ServerProperties["FilestreamShareName"];

                // Copy created FileTable instance contents.
                OdbcCommand cmd = Helper.Instance.DBConnection.CreateCommand();
                // Schema and table names are bracket-quoted so a name containing ] cannot end the
                // identifier early.
                cmd.CommandText = "select name from " + QuoteName(sqlObj_ft.Name[0]) + "." + QuoteName(sqlObj_ft.Name[1]);
                OdbcDataReader sdr = cmd.ExecuteReader();
                // Files land in a folder named schema.table under the package FileTables folder.
                PackFileTablePackPath = PackageZipper.TempFolderForPackage + "\\ISV\\FileTables\\" + sqlObj_ft.Name[0] + "." + sqlObj_ft.Name[1];
                System.IO.Directory.CreateDirectory(PackFileTablePackPath);
                while (sdr.Read())
                {
                    string FTName = sdr.GetString(0);
                    // UNC path built as share, database directory, table directory and file name;
                    // e.g. share FS, directories D and T and file a.txt give
                    // \\localhost\FS\D\T\a.txt.
                    DBFileFullPath = "\\\\localhost\\" + DBFileTableDir + "\\" + sqlObj_ft.DBDictionaryName + "\\" + sqlObj_ft.DictionaryName + "\\" + FTName;
                    File.Copy(DBFileFullPath, PackFileTablePackPath + @"\" + FTName, true);
                }
                // The reader is closed after its table's files are copied, before the next table
                // is queried.
                sdr.Close();
            }
            return true;
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any ], e.g. a]b becomes [a]]b]; null is returned
        /// unchanged.
        /// </summary>
        private static string QuoteName(string strName)
        {
            if (strName == null)
                return strName;
            return "[" + strName.Replace("]", "]]") + "]";
        }

        #endregion

        #region ISV Operations

        /// <summary>
        /// Writes one table to ISV\Data under the DataTable's name with no extension, then encrypts
        /// that file in place. Unlike CreateTableNode, an empty table still produces a file with an
        /// empty Rows element, and values are never replaced by metadata defaults.
        /// </summary>
        public bool GenerateISVDataToXml(DBMetaData MD, System.Data.DataTable dt)
        {
            string tempFolderForFTdat;
            int FieldCount;
            string BlobData;

            try
            {
                // Create path and directory.
                tempFolderForFTdat = PackageZipper.MakeDir("ISV\\Data");

                // This replaces the shared writer, so it must not run while Data.xml is still
                // open.
                m_XmlWriter = new XmlTextWriter(tempFolderForFTdat + "\\" + dt.TableName, System.Text.Encoding.UTF8);
                m_XmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\"");
                m_XmlWriter.WriteStartElement("Table");
                m_XmlWriter.WriteAttributeString("Name", MD.FullName);

                // Create Metadata till Field element.
                m_XmlWriter.WriteStartElement("Meta");
                m_XmlWriter.WriteAttributeString("Count", dt.Columns.Count.ToString());

                FieldCount = 0;
                foreach (DataColumn dc in dt.Columns)
                {
                    m_XmlWriter.WriteStartElement("Field");

                    m_XmlWriter.WriteAttributeString("Name", dc.ColumnName);
                    // Field entries are matched to columns by position, as in CreateTableNode.
                    m_XmlWriter.WriteAttributeString("IsBlob", MD.m_FieldList[FieldCount].m_bIsBlob.ToString());
                    m_XmlWriter.WriteAttributeString("Id", FieldCount.ToString());
                    m_XmlWriter.WriteAttributeString("SqlType", MD.m_FieldList[FieldCount].m_dbType.ToString());
                    // The ODBC type is derived from the field's SQL type so the data can be bound
                    // when loaded.
                    m_XmlWriter.WriteAttributeString("OdbcType", SQLScriptGenerator.SqlObject_DataType.DataType2Odbc(MD.m_FieldList[FieldCount].m_dbType).ToString());
                    if (MD.m_FieldList[FieldCount].m_bIsBlob)
                    {
                        m_XmlWriter.WriteAttributeString("DataType", "Blob");
                    }
                    else
                    {
                        // Non-blob columns record the short .NET type name, e.g. Int32 rather than
                        // System.Int32.
                        m_XmlWriter.WriteAttributeString("DataType", dc.DataType.Name);
                    }
                    // Spatial (geometry, geography) columns are marked to be bound through a
                    // variable named by VarId instead of a parameter.
                    if (MD.m_FieldList[FieldCount].m_dbType == SQLScriptGenerator.enum_DataType.dt_geometry || MD.m_FieldList[FieldCount].m_dbType == SQLScriptGenerator.enum_DataType.dt_geography)
                    {
                        // VarId gives the spatial field's variable name as a string, taken from
                        // the field metadata.
                        m_XmlWriter.WriteAttributeString("UseParam", "False");
                        m_XmlWriter.WriteAttributeString("VarId", MD.m_FieldList[FieldCount].FieldGuidVarAsString);
                    }
                    else
                    {
                        m_XmlWriter.WriteAttributeString("UseParam", "True");
                    }
                    FieldCount++;

                    m_XmlWriter.WriteEndElement();
                }
                m_XmlWriter.WriteEndElement();

                // Create Row element.
                m_XmlWriter.WriteStartElement("Rows");

                // Rows are written in DataTable order, and Field Ids match the Meta Ids above.
                foreach (DataRow dr in dt.Rows)
                {
                    m_XmlWriter.WriteStartElement("Row");

                    FieldCount = 0;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        try
                        {
                            if (MD.m_FieldList[FieldCount].m_bIsBlob && dr[dc.ColumnName].GetType() != typeof(System.DBNull))
                            {
                                BlobData = dr[dc.ColumnName].ToString();
                                // Non-null blob values are passed as strings, so CreateFieldNode
                                // writes their ToString text through its general branch.
                                CreateFieldNode(dc, FieldCount, typeof(string), BlobData, dc.ColumnName, null, true);
                            }
                            else
                            {
                                // A null default and true for the UDF flag mean dates keep their
                                // full timestamp and the real value is always written.
                                CreateFieldNode(dc, FieldCount, dr[dc].GetType(), dr[dc.ColumnName], dc.ColumnName, null, true);
                            }

                            FieldCount++;
                        }
                        catch (IOException ex)
                        {
                            Logger.GetLogger().Write("DataCollector.GenerateISVDataXml: " + ex.Message, TraceLevel.Error);
                            return false;
                        }
                        catch (System.Exception ex)
                        {
                            Logger.GetLogger().Write("DataCollector.GenerateISVDataXml: " + ex.Message, TraceLevel.Error);
                            return false;
                        }
                    }
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteEndElement();

                // The file is flushed and closed first so encryption reads the complete XML on
                // disk.
                m_XmlWriter.Flush();
                m_XmlWriter.Close();

                // Source and destination are the same path, so the plain XML is replaced by its
                // encrypted form.
                if (!PackageZipper.EncryptFile(tempFolderForFTdat + "\\" + dt.TableName, tempFolderForFTdat + "\\" + dt.TableName, PackageZipper.EncryptType.UID))
                    return false;
            }
            catch (System.Exception ex)
            {
                Logger.GetLogger().Write("DataCollector.GenerateISVDataXml: " + ex.Message, TraceLevel.Error);
                return false;
            }
            finally
            {
                // The finally block closes the writer on the error paths too, releasing the data
                // file.
                m_XmlWriter.Close();
            }

            return true;
        }

        #endregion
    }

}

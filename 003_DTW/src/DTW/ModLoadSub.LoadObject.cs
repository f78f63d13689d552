using System;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic;

namespace DTW
{
    partial class ModLoadSub
    {
        /// <summary>
        /// Values of Transfer/FileExtractor/FilesTypes, in the order of the wizard's file format
        /// list (cboFileFormat.SelectedIndex).
        /// </summary>
        public static class FileDelimiter
        {
            public const int CommaDelimitedWithColumnHeaders = 0;
            public const int SemicolonDelimitedWithColumnHeaders = 1;
            public const int TabDelimitedWithColumnHeaders = 2;
            // The list's entry 3 is ODBC: its rows come from the data source, and Delimiter2
            // gives a tab for the error files it writes.
            public const int SpaceDelimitedWithColumnHeaders = 3;
        }

        /// <summary>
        /// Run modes returned by ModeStatus and stored as the log's CUMMode; add modes come
        /// first and update modes next, as modLogMgt.WIZ_OPTION reads them.
        /// </summary>
        public static class ItemTransferType
        {
            public const int eImport = 0;
            public const int eImportAndSimulate = 1;
            public const int eUpdate = 2;
            public const int eUpdateAndSimulate = 3;
            public const int eImportAndUpdate = 4;
            public const int eImportAndUpdateAndSimulate = 5;
            public const int ePreviewSource = 6;
        }

        /// <summary>
        /// Object types of a UDO's main table (OUTB ObjectType), as read into clsSBOStructure.m_UDOType.
        /// </summary>
        public static class UDOObjectType
        {
            public const int eUDO_Data = 1;
            public const int eUDO_Series = 2;
            public const int eUDO_Document = 3;
        }

        /// <summary>
        /// Runs the import described by config: loads the sources, maps and sorts them, opens a
        /// run in the log, sends each record to the handler of the chosen object (currency rates,
        /// business objects and user tables, UDOs or services), then writes the run's result.
        /// Returns false when the sources cannot be loaded or the handler stops the run.
        /// </summary>
        public static bool LoadObject3(ref XmlDocument config)
        {
            bool result = false;
            try
            {
                ClearVariablesContent();
                iCommitSucFlag = 1;
                bool import = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Import").InnerText);
                bool update = ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Update").InnerText);
                iAddFlag = (short)(import && !update ? 1 : 0);
                iUpdateFlag = (short)(update && !import ? 1 : 0);

                logSt.init();
                logNum = logSt.nextAvailableLogID();
                errorFile = logSt.nextAvailableErrorID();
                logSt.init2(logNum, DateTime.Now.ToString(), config.SelectSingleNode("Transfer/Logon/UserName").InnerText, config.SelectSingleNode("Transfer/Logon/Company").InnerText, config.SelectSingleNode("Transfer/Logon/Server").InnerText, string.Empty, ModeStatus(ref config));
                logSt.CreateLog();

                if (!modFileExtractor.LoadSourceData5(ref config) || !ModMap.MapCollection(ref config))
                {
                    LogResultForLoadObject(logNum, 0, 0, 0, 0, 0, string.Empty);
                    return result;
                }

                string objectCode = config.SelectSingleNode("Transfer/ObjectCode").InnerText;
                bool multiThread = false;
                if ((int)ModMain.cs.m_bo == 305)
                {
                    // the bridge entry of clsSBOStructure.setCurrBO2: currency rates
                    result = SetAddObject_UnNormal(ref config);
                }
                else if ((int)ModMain.cs.m_bo <= 0 && Strings.Left(objectCode, 4) == "UDO_")
                {
                    result = SetAddUDO(ref config);
                }
                else if ((int)ModMain.cs.m_bo <= 0 && Strings.Right(objectCode, 5) == "rvice")
                {
                    result = SetAddService(ref config);
                }
                else
                {
                    multiThread = config.SelectNodes("Transfer/Run/MultiThread").Count > 0
                        && ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/MultiThread").InnerText)
                        && !ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim())
                        && !ClassExtension.convertStrToBool(config.SelectSingleNode("Transfer/Run/TestRun").InnerText);
                    result = SetAddObject(ref config);
                }

                // A multi-threaded run is written up by MultiThreadHandler.OnJobFinished.
                if (!multiThread)
                {
                    LogResultForLoadObject(logNum, TotalRecordCount, AddSucCnt, AddErrCnt, UpdSucCnt, UpdErrCnt, errorFile);
                }
            }
            catch (Exception e)
            {
                e.ErrorDealing();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes the buffered record lines of the run, then its counts, into the log, and
        /// closes the log. The error-file folder is kept only when some records failed.
        /// </summary>
        public static void LogResultForLoadObject(string logNum, int total, int addOk, int addErr, int updOk, int updErr, string errorFile)
        {
            bool loaded = addErr + updErr == 0;
            logSt.CreateSublog2(ref logNum, ref loaded);
            if (loaded)
            {
                errorFile = string.Empty;
            }
            logSt.UpdateLog(ref logNum, ref total, ref addOk, ref addErr, ref updOk, ref updErr, ref errorFile);
            // the run's summary also goes to log\Run<logID>_Log.txt
            MDIMain.DefInstance.logFileName = ModMain.getPathLogFiles() + "\\" + ModMain.C_FILENAME_LOGFILE.Replace("%1", logNum);
            Directory.CreateDirectory(ModMain.getPathLogFiles());
            File.WriteAllText(MDIMain.DefInstance.logFileName, string.Join("\r\n", new[] { "Run " + logNum + " " + logSt.dateTime + " " + logSt.userName + " " + logSt.company,
                "Object " + ModMain.config.SelectSingleNode("Transfer/ObjectCode").InnerText + ", mode " + logSt.CUMMode, "Total " + total,
                "Added " + addOk + ", failed " + addErr, "Updated " + updOk + ", failed " + updErr, "Error files " + errorFile }) + "\r\n");
            logSt.CloseLogs();
            logSt.CloseConnection();
        }

        /// <summary>
        /// Returns the lines of a text file, or only its first line. A byte order mark selects
        /// the Unicode encoding; other files are read as ANSI (ISO-8859-1).
        /// </summary>
        public static string[] readTextFileContents(ref bool onlyFirstLine, ref string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding(ENCODE_ANSI_ISO8859_1), true))
            {
                if (onlyFirstLine)
                {
                    return new string[] { reader.ReadLine() ?? string.Empty };
                }
                return reader.ReadToEnd().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            }
        }

        /// <summary>
        /// Turns an eight-digit yyyyMMdd value into yyyy-MM-dd.
        /// </summary>
        public static string FormatString2Date(string value)
        {
            return modFileExtractor.String2Date(value).ToString("yyyy-MM-dd");
        }
    }
}

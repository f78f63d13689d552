/*
 * Builds an installation package inside a temporary folder for this process. Callers first create
 * subfolders and files there through MakeDir, CreateFile, CreateXmlFile and CopyFile. The ISV
 * database backup and Data.xml are zipped with DotNetZip and then encrypted in place.
 * CreateZipFromFolder then archives a whole folder. All state is static and shared: the temp path,
 * the signature stored by Initialize, the reusable crypto buffers, the step counter and path trim
 * index, and the progress delegate. Initialize must run first, because EncryptFile and DecryptFile
 * return false until the stored signature equals the expected string.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Security.Cryptography;

using System.Xml;
using System.Windows.Forms;
using Ionic.Zip;
using SAPB1;
using SAPB1.Addon;
using SQLScriptGenerator;
using System.Collections.Generic;

namespace PackagerLogic
{
    public class PackageZipper
    {
        #region Progress Event
        /// <summary>
        /// Progress callback for package generation: a step number, the kind of work and a name
        /// such as a file name.
        /// </summary>
        public delegate void GenerateStep(int nStep, DataCollector.GENERATETYPE gType, String strParam);
        /// <summary>
        /// The custom accessors forward to m_GenerateStep so the class can invoke it directly and
        /// test it for null. ShowErrorMessage uses that test to decide whether a user is present to
        /// answer dialogs.
        /// </summary>
        public static event GenerateStep GenerateProgress
        {
            add
            {
                m_GenerateStep += value;
            }
            remove
            {
                m_GenerateStep -= value;
            }
        }
        /// <summary>
        /// Backing store for GenerateProgress. It is static, so subscribers stay attached for the
        /// life of the process unless they are removed.
        /// </summary>
        private static GenerateStep m_GenerateStep;
        #endregion
        #region Static Members

        /// <summary>
        /// Computed once when the type is first used, as %temp%\&lt;new GUID&gt;\pack. Every path
        /// in this class is built under it, so all packaging in one process shares this folder.
        /// </summary>
        public static String TempFolderForPackage = Environment.GetEnvironmentVariable("temp") + @"\" + Guid.NewGuid() + @"\pack";
        
        /// <summary>
        /// Decodes the bytes as ASCII and keeps them as the signature. EncryptFile and DecryptFile
        /// compare against this value, so they fail until this has been called with the expected
        /// bytes.
        /// </summary>
        public static void Initialize(byte[] strSignature)
        {
            m_strSignature = Encoding.ASCII.GetString(strSignature);
        }

        /// <summary>
        /// Asks the user how to handle a failed file and maps Abort, Retry or Ignore to
        /// MessageResult. With no GenerateProgress subscriber, no dialog is shown and IGNORE is
        /// returned at once.
        /// </summary>
        private static MessageResult ShowErrorMessage(string strFileName)
        {
            Logger.GetLogger().Write("PackageZipper.ShowErrorMessage", System.Diagnostics.TraceLevel.Info);
            if (m_GenerateStep == null)
            {
                return MessageResult.IGNORE;
            }

         
            // The format's first argument is a line break and its second is the failing file name.
            String strMessage = string.Format(Global.CreatePackageFailedMessage, "\r\n", strFileName);

            // The process name is the friendly name with its extension removed; for example
            // "Packager.exe" becomes "Packager". The first such process's main window owns the
            // dialog.
            String appName = AppDomain.CurrentDomain.FriendlyName;
            Process[] pro = Process.GetProcessesByName(appName.Substring(0, appName.LastIndexOf('.')));


            Logger.GetLogger().Write("PackageZipper.ShowErrorMessage:"+ strMessage, System.Diagnostics.TraceLevel.Error);
            // Button3 is Ignore, so pressing Enter skips the failed file. Any answer other than
            // Retry or Ignore, including Abort, ends as ABORT.
            DialogResult dr = MessageBox.Show(new WindowWrapper(pro[0].MainWindowHandle), strMessage, Global._AppName, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop,MessageBoxDefaultButton.Button3);
            if (dr == DialogResult.Retry)
            {
                return MessageResult.RETRY;
            }
            else if (dr == DialogResult.Ignore)
            {
                return MessageResult.IGNORE;
            }

            return MessageResult.ABORT;
        }

        /// <summary>
        /// Creates the package root folder and returns its path. Errors are only logged, so the
        /// returned path may not exist.
        /// </summary>
        public static String MakeDir()
        {
            try
            {
                Directory.CreateDirectory(TempFolderForPackage);
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.MakeDir:" + ex.Message, System.Diagnostics.TraceLevel.Error);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.MakeDir:" + ex.Message, System.Diagnostics.TraceLevel.Error);
            }

            return TempFolderForPackage;
        }

        /// <summary>
        /// Creates a subfolder under the package root without the public-access option.
        /// </summary>
        public static String MakeDir(String strSubFolder)
        {
            return MakeDir(strSubFolder, false);
        }
        /// <summary>
        /// Creates TempFolderForPackage\strSubFolder and puts an empty file named Dummy in it.
        /// Folder creation goes through Helper.CreateDirectoryForEveryOne when bPublicAccess is
        /// true. Errors are logged only and the path is returned either way.
        /// </summary>
        public static String MakeDir(String strSubFolder, bool bPublicAccess)
        {
            Logger.GetLogger().Write("PackageZipper.MakeDir", System.Diagnostics.TraceLevel.Info);

            try
            {
               
                if (!bPublicAccess)
                {
                    Directory.CreateDirectory(TempFolderForPackage + @"\" + strSubFolder);
                    // The Dummy file gives even an empty subfolder one file, so
                    // Directory.EnumerateFiles in _CreateZipFromFolder finds it and the folder is
                    // recorded in the archive.
                    File.Create(TempFolderForPackage + @"\" + strSubFolder + @"\Dummy").Close();

                }
                else
                {
                    Helper.CreateDirectoryForEveryOne(TempFolderForPackage + @"\" + strSubFolder);
                    File.Create(TempFolderForPackage + @"\" + strSubFolder + @"\Dummy").Close();
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.MakeDir(ThreadAbort):"+ex.Message+", Stack="+ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.MakeDir:"+ex.Message+", Stack="+ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }

            
            return TempFolderForPackage + @"\" + strSubFolder;
        }


        /// <summary>
        /// Deletes the whole package folder and its contents if it exists. The GUID parent folder
        /// stays, and failures are logged, not thrown.
        /// </summary>
        public static void EmptyFolder()
        {
            Logger.GetLogger().Write("PackageZipper.EmptyFolder", System.Diagnostics.TraceLevel.Info);
            try
            {
                if (Directory.Exists(TempFolderForPackage))
                {
                    Helper.DirectoryDelete(TempFolderForPackage, true);
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.EmptyFolder:" + ex.Message+", type="+ex.GetType()+", Stack="+ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.EmptyFolder:" + ex.Message+", type="+ex.GetType()+", Stack="+ex.StackTrace, System.Diagnostics.TraceLevel.Error);
            }
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Number of leading characters cut from each full path to form the folder name stored in
        /// the archive. CreateZipFromFolder sets it and resets it to 0 afterwards.
        /// </summary>
        private static int m_trimIndex = 0;
        private static sbyte[] _buffer = new sbyte[2048];

        /// <summary>
        /// NONE skips encryption, STANDARD derives the key from the stored signature, and UID
        /// derives it from Global.m_strISVUID.
        /// </summary>
        public enum EncryptType
        {
            NONE,
            STANDARD,
            UID
        }

        /// <summary>
        /// Outcome of a copy or error prompt. The creation methods treat RETRY as "call again",
        /// IGNORE as success and ABORT as failure.
        /// </summary>
        public enum MessageResult
        {
            OK,
            RETRY,
            IGNORE,
            ABORT
        }

        private static String m_strSignature;
        /// <summary>
        /// Counter passed with each ZIP progress step in _CreateZipFromFolder. CreateZipFromFolder
        /// resets it to 0.
        /// </summary>
        private static int m_nStep = 0;
        #endregion
        #region Events
        #region BackING UP ISV DB
        /// <summary>
        /// Raised with the database name and backup percentage while PackageISVDB backs up the ISV
        /// database.
        /// </summary>
        public static event DelegateBackingUpISVDB BackupISVDB;
        #endregion 
        #region Encrypting File
        /// <summary>
        /// Raised with the source file name and a percentage while a file is being encrypted.
        /// </summary>
        public static event DelegateEncryptingFile EncryptingFile;
        #endregion 
        #region Zip File : Start
        /* 
         *  Occurs as soon as zipping start for a single file.
         *  This event is atomic file unit beyond Package Action(INSTALL/UNINSTALL) Start and End.
         */

        public static event DelegateZipFile_Start EventZipFile_Start;
        #endregion
        #region Zip File : Zipping
        /// <summary>
        /// Declared for per-file zipping progress. Its raiser, OnEventZipFile_Zipping, passes the
        /// bytes finished and a percentage.
        /// </summary>
        public static event DelegateZipFile_Zipping EventZipFile_Zipping;
        #endregion
        #region Zip File : Finished
        /* 
         *  Occurs if zipping completely done for a single file.
         */
        public static event DelegateZipFile_Finished EventZipFile_Finished;
        #endregion
        #region Event Raisers
        #region Event Raisers : BackING UP ISV DB
        /// <summary>
        /// Each raiser below checks for subscribers before invoking and passes null as the first
        /// argument, since the events are static.
        /// </summary>
        internal static void OnEventBackingUpISVDB(string p_strDBName, int p_nPercentage)
        {
            if (BackupISVDB != null)
            {
                BackupISVDB(null, p_strDBName, p_nPercentage);
            }
        }
        #endregion
        #region Event Raisers : Encrypting File
        internal static void OnEventEncryptingFile(string p_strSourceFileName, int p_nPercentage)
        {
            if (EncryptingFile != null)
            {
                EncryptingFile(null, p_strSourceFileName, p_nPercentage);
            }
        }
        #endregion
        #region Event Raisers : Zip File Start
        internal static void OnEventZipFile_Start(string p_strFileName, long size)
        {
            if (EventZipFile_Start != null)
            {
                EventZipFile_Start(null, p_strFileName, size);
            }
        }
        #endregion
        #region Event Raisers : Zip File Zipping
        internal static void OnEventZipFile_Zipping(string p_strFileName, long p_nlFinishedSize, int p_nPercentage)
        {
            if (EventZipFile_Zipping != null)
            {
                EventZipFile_Zipping(null, p_strFileName, p_nlFinishedSize, p_nPercentage);
            }
        }
        #endregion
        #region Event Raisers : Zip File Finished
        internal static void OnEventZipFile_Finished(string p_strFileName)
        {
            if (EventZipFile_Finished != null)
            {
                EventZipFile_Finished(null, p_strFileName);
            }
        }
        #endregion

        #endregion
        #endregion Event
        #region PackageXXX member function
        /// <summary>
        /// Backs up the ISV database into ISV\DB, zips the backup when it is larger than 1 MiB, and
        /// encrypts the result in place with the UID key. It returns true without doing anything
        /// when Global.m_isvDBInfo.Name is null. It returns false only when encryption fails.
        /// </summary>
        public static bool PackageISVDB(string packFileName)
        {
            Logger.GetLogger().Write("PackageZipper.PackageISVDB", System.Diagnostics.TraceLevel.Info);
            // Created with public access and with a Dummy file, so the folder exists before the
            // backup is written into it.
            MakeDir(@"ISV\DB", true);
            if (Global.m_isvDBInfo.Name != null)
            {
                string strIsvDBfullName = TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.BackupFileName;
                // Backup progress is forwarded through OnEventBackingUpISVDB under the database
                // name.
                Helper.Instance.BackupDatabase(Global.m_isvDBInfo.Name, strIsvDBfullName, new SQLScriptGenerator.ProgressPercentage((int p_nPercent) =>
                {
                    OnEventBackingUpISVDB(Global.m_isvDBInfo.Name, p_nPercent);
                }));

                var compress = false;
                using (FileStream fs = File.Open(strIsvDBfullName, FileMode.Open, FileAccess.Read))
                {
                    // 1024*1024 is 1,048,576 bytes. A backup of exactly that size is left
                    // uncompressed, and one byte more is compressed.
                    if(fs.Length > 1024*1024)//Compress DB only when its length is over 1MB.
		            {
			            compress = true;
		            }
	            }
                

                // Records whether the stored file is the zip or the raw backup. The finally block
                // below corrects this to false when no zip file ends up on disk.
                Global.m_isvDBInfo.Zipped = compress;

                if (compress)
                {
                    try
                    {
                        ZipOneFile(TempFolderForPackage + @"\ISV\DB", Global.m_isvDBInfo.BackupFileName,
                            Global.m_isvDBInfo.ZipName);
                        // Runs only when ZipOneFile succeeded. After a zip failure the path still
                        // points at the backup file, which is then the one encrypted.
                        strIsvDBfullName = TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.ZipName;
                    }
                    catch (Exception ex)
                    {
                        Logger.GetLogger().Write("PackageZipper.PackageISVDB:Failed to zip file:" + Global.m_isvDBInfo.BackupFileName+", error="+ex.Message, System.Diagnostics.TraceLevel.Error);
                        // Removes a partly written zip, so the finally block sees no zip and keeps
                        // the backup.
                        if (File.Exists(TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.ZipName))
                        {
                            Helper.FileDelete(TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.ZipName);
                        }
                    }
                    finally
                    {
                        // Once the zip exists, the uncompressed backup is deleted so only the zip
                        // is packaged. Without the zip, Zipped is cleared so the package describes
                        // the raw backup.
                        if (File.Exists(TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.ZipName))
                        {
                            Helper.FileDelete(TempFolderForPackage + @"\ISV\DB\" + Global.m_isvDBInfo.BackupFileName);
                        }
                        else
                        {
                            Global.m_isvDBInfo.Zipped = false;
                        }
                    }

                }
                // Encrypts in place: the source and destination are the same path, which
                // encrypt_decrpt_file supports through a temp file and replace.
                if (!EncryptFile(strIsvDBfullName, strIsvDBfullName, EncryptType.UID))
                {
                    Logger.GetLogger().Write("PackageZipper.PackageISVDB:Failed to encrypt file:" + strIsvDBfullName, System.Diagnostics.TraceLevel.Error);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Packs the data XML and the version info of the package previously processed by exporting routines.
        /// </summary>
        /// <param name="strPackFileName"></param>
        /// <returns>returns false if there is an error</returns>
        public static bool PackAllExceptISVDB(String strPackFileName)
        {
            Logger.GetLogger().Write("PackageZipper.PackAll", System.Diagnostics.TraceLevel.Info);
            // The XSL template sits at the package root, beside Data.xml.zip and Info.txt.
            Helper.FileCopy(Global.templateXSL, TempFolderForPackage + @"\template.xsl");  //Copy XSL
            // Runs before Info.txt is written. A failure here stops the method before the version
            // file or the output directory is created.
            if (!CreateZipPack("Data.xml"))
            {
                return false;
            }
            ////////////////////////////
            // Package version info
            if (!CreateInfoText("Info.txt"))
            {
                return false;
            }

            // Create directory if not exist
            FileInfo fileInfo = new FileInfo(strPackFileName);
            Directory.CreateDirectory(fileInfo.DirectoryName);

            return true;
        }

        /// <summary>
        /// Reports step 0 of type ZIP, then zips and UID-encrypts the named file from the package
        /// root into name.zip. The uncompressed original is deleted only when that succeeds, so a
        /// failure leaves it in place.
        /// </summary>
        private static bool CreateZipPack(string strFileName)
        {
            if (m_GenerateStep != null)
            {
                m_GenerateStep(0, DataCollector.GENERATETYPE.ZIP, strFileName);
            }

            // A directory of "." gives paths such as pack\.\Data.xml, which the file system
            // resolves to the package root.
            bool bResult = PackFile(".", strFileName, EncryptType.UID);
            if (bResult)
            {
                Helper.FileDelete(TempFolderForPackage + @"\" + strFileName);
            }

            return bResult;
        }

        /// <summary>
        /// Writes "Version=&lt;package version&gt;" as ASCII to the package root without
        /// encryption. Any exception is logged and returns false.
        /// </summary>
        private static bool CreateInfoText(String strFileName)
        {
            try
            {
                String strInfo = "Version=" + Global.m_strPackageVersion;
                return CreateFile(".", strFileName, Encoding.ASCII.GetBytes(strInfo), EncryptType.NONE);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateInfoText:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }




        /// <summary>
        /// Adds a FolderSize attribute to the shared general-info XML document, then writes it to
        /// the package root, indented and encrypted with the signature key. The size is measured
        /// before this file is written, so the summary itself is not counted.
        /// </summary>
        public static bool CreateSummaryXML(String strXmlFileName)
        {
            try
            {
                // This is the document held in Global.m_GeneralInfo, so the added attribute stays
                // on it after this call.
                XmlDocument xmlDoc = Global.m_GeneralInfo.m_XmlDoc;
                XmlParser.AddAttribute(xmlDoc, xmlDoc.DocumentElement, "FolderSize",
                               GetFolderSize(TempFolderForPackage) + "");
                return CreateXmlFile(".", strXmlFileName, xmlDoc, true, EncryptType.STANDARD);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.WriteFolderSizeToXml:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Sums file lengths in the folder and, recursively, in all its subfolders. An exception at
        /// any level makes that level return -1, and the log names the failure.
        /// </summary>
        private static Int64 GetFolderSize(string strFolder)
        {
            Int64 nSize = 0;
            // Always true here, so subfolders are always included.
            Boolean bCalcSubFolders = true;

            DirectoryInfo subRoot = new DirectoryInfo(strFolder);
            try
            {
                foreach (FileInfo fi in subRoot.GetFiles())
                {
                    nSize += fi.Length;
                }
                if (bCalcSubFolders)
                {
                    foreach (DirectoryInfo di in subRoot.GetDirectories())
                    {
                        nSize += GetFolderSize(di.FullName);
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.GetFolderSize:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return -1;
            }

            return nSize;
        }
        #endregion
        #region Encrypt/Decrypt
        /// <summary>
        /// Returns false without touching the file unless the stored signature equals the expected
        /// string, so Initialize must run first. For NONE it then returns true and leaves the file
        /// unchanged. Otherwise it encrypts the source into the destination; the two may be the
        /// same path.
        /// </summary>
        public static bool EncryptFile(String strSourceFileName, String strDestFileName, EncryptType enType)
        {
            // Check Signature
            if (m_strSignature != "SIGNATURE_PLACEHOLDER")
            {
                return false;
            }
            if (enType == EncryptType.NONE)
            {
                return true;
            }

            return encrypt_decrpt_file(Operation.Encrypt, strSourceFileName, strDestFileName, enType);
        }

        /// <summary>
        /// Applies the same signature check as EncryptFile, but NONE is not short-circuited. With
        /// NONE, key selection throws inside encrypt_decrpt_file, which logs the error and returns
        /// false.
        /// </summary>
        public static bool DecryptFile(String strSourceFileName, String strDestFileName, EncryptType enType)
        {
            // Check Signature
            if (m_strSignature != "SIGNATURE_PLACEHOLDER")
            {
                return false;
            }

            return encrypt_decrpt_file(Operation.Decrypt, strSourceFileName, strDestFileName, enType);
        }

        public enum Operation
        {
            Encrypt = 0,
            Decrypt = 1
        }

        /// <summary>
        /// Streams the source through an encryptor or decryptor in large chunks into a uniquely
        /// named temp file in the destination's folder. It then moves that file onto the
        /// destination, or replaces the destination with it. Writing to a temp file first is what
        /// lets source and destination be the same file. Errors are logged and reported as false,
        /// and the source file is left as it was.
        /// </summary>
        static private bool encrypt_decrpt_file(Operation op, string strSourceFileName, string strDestFileName, EncryptType enType)
        {
            try
            {
                ICryptoTransform cryptor = null;

                byte[] key;
                if (enType == EncryptType.STANDARD)
                {
                    key = CryptoService.GenerateKey(m_strSignature);
                }
                else if (enType == EncryptType.UID)
                {
                    key = CryptoService.GenerateKey(Global.m_strISVUID);
                }
                else
                {
                    key = null;
                    // NONE reaches this point only from DecryptFile. The outer catch logs it and
                    // returns false.
                    throw new Exception("Unexpected error when generating Key : Invalid encryptType " + enType);
                }

                if (op == Operation.Decrypt)
                {
                    cryptor = CryptoService.GetDecryptor(key);
                }
                else
                {
                    cryptor = CryptoService.GetEncryptor(key);
                }
                int inBlockSize = cryptor.InputBlockSize;
                // A block size of zero would make every read and transform below empty, so such a
                // transform is rejected.
                if (inBlockSize <= 0)
                {
                    return false;
                }

                int outBlockSize = cryptor.OutputBlockSize;
                if (outBlockSize <= 0)
                {
                    return false;
                }


                FileInfo sourceFileInfo = new FileInfo(strSourceFileName);
                // An empty source succeeds without writing anything. When source and destination
                // are the same path, the empty file is left as it is.
                if (sourceFileInfo.Length == 0)
                {
                    return true;
                }
                long sizeOfRead = 0;
                // Each chunk is the transform's block size times 131,072. For example, a 16-byte
                // block gives 2,097,152-byte (2 MiB) chunks, so full chunks stay whole multiples
                // of the block size.
                inBlockSize = inBlockSize * 1024 * 128;
                outBlockSize = outBlockSize * 1024 * 128;

                // The buffers are static and shared by every call. They are reallocated only when
                // too small, so later calls reuse the larger arrays.
                if (cSourceBuffer == null || cSourceBuffer.Length < inBlockSize)
                {
                    cSourceBuffer = new byte[inBlockSize];
                }
                if (cOutputBuffer == null || cOutputBuffer.Length < outBlockSize)
                {
                    cOutputBuffer = new byte[outBlockSize];
                }

                FileStream fsSource = sourceFileInfo.OpenRead();

                // The temp file lives beside the destination. The final move or replace then stays
                // within one folder.
                string strTempFile = new FileInfo(strDestFileName).Directory.FullName;
                if (strTempFile == null)
                {
                    strTempFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                if (!strTempFile.EndsWith(@"\"))
                {
                    strTempFile += @"\";
                }

                Guid guid = Guid.NewGuid();
                // A new GUID is drawn until no .tmp file of that name already exists.
                while (File.Exists(strTempFile + guid.ToString() + ".tmp"))
                {
                    guid = Guid.NewGuid();
                }

                strTempFile = strTempFile + guid.ToString() + ".tmp";
                FileStream fsTarget = new FileStream(strTempFile, FileMode.Create);

                int nSizeRead, nSizeWrite;

                try
                {
                    if (op == Operation.Encrypt)
                        OnEventEncryptingFile(strSourceFileName, 0);
                    // A 3 MiB file with 2 MiB chunks takes two passes. The first reads 2,097,152
                    // bytes and reports 66 percent. The second reads the last 1,048,576 bytes,
                    // goes through TransformFinalBlock, and reports 100 percent.
                    while (sizeOfRead < sourceFileInfo.Length)
                    {
                        nSizeRead = 0;
                        if (sizeOfRead < sourceFileInfo.Length)
                            nSizeRead = fsSource.Read(cSourceBuffer, 0, inBlockSize);
                        sizeOfRead += nSizeRead;

                        nSizeWrite = 0;
                        // Every chunk but the last uses TransformBlock. The chunk that brings the
                        // total read up to the file length goes through TransformFinalBlock, which
                        // handles padding.
                        if (sizeOfRead < sourceFileInfo.Length)
                            nSizeWrite = cryptor.TransformBlock(cSourceBuffer, 0, nSizeRead, cOutputBuffer, 0);
                        else
                        {
                            try
                            {
                                // TransformFinalBlock returns a new array. That array replaces the
                                // shared output buffer, whose size then equals the final output,
                                // so the next call may reallocate it.
                                cOutputBuffer = cryptor.TransformFinalBlock(cSourceBuffer, 0, nSizeRead);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            nSizeWrite = cOutputBuffer.Length;
                        }

                        // TransformBlock may return 0 when it holds data back for the next block;
                        // nothing is written then.
                        if (nSizeWrite > 0)
                        {
                            fsTarget.Write(cOutputBuffer, 0, nSizeWrite);
                        }

                        if (op == Operation.Encrypt)
                            OnEventEncryptingFile(strSourceFileName, (int)((100.0 * sizeOfRead) / (sourceFileInfo.Length)));
                    }
                }
                catch (Exception ex)
                {
                    // Returning here skips the move, so a failed transform leaves the destination
                    // untouched. The finally block below still closes both streams.
                    Logger.GetLogger().Write("PackagerZipper.encrypt_decrpt_file:" + ex.Message+",(Stack="+ex.StackTrace+")", System.Diagnostics.TraceLevel.Error);
                    return false;
                }
                finally
                {
                    // Both streams are closed before the move or replace below, which needs the
                    // temp file released. The transform is handed back through the matching
                    // CryptoService release method.
                    fsSource.Close();
                    fsTarget.Close();
                    if (op == Operation.Decrypt)
                    {
                        CryptoService.ReleaseDecryptor(cryptor);
                    }
                    else
                    {
                        CryptoService.ReleaseEncryptor(cryptor);
                    }
                    cryptor = null;
                }

                try
                {
                    // A new destination receives the temp file by a move; an existing one,
                    // including the source itself, is replaced by it.
                    if (File.Exists(strDestFileName) == false)
                    {
                        Helper.FileMove(strTempFile, strDestFileName);
                    }
                    else
                    {
                        Helper.FileReplace(strTempFile, strDestFileName);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to move or replace file", ex);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackagerZipper.encrypt_decrpt_file:" + ex.Message+"(Stack="+ex.StackTrace+")", System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }
        #endregion
        #region CreateSomething!
        /// <summary>
        /// Copies a source file into the given package subfolder under a new name, then encrypts it
        /// in place. Any failure, including a false result from encryption, is turned into a
        /// prompt. RETRY repeats the whole copy, and IGNORE or ABORT is returned to the caller.
        /// </summary>
        public static PackageZipper.MessageResult CopyFile(string strDir, string strName, string strSourceName, EncryptType enType)
        {
            Logger.GetLogger().Write("PackageZipper.CopyFile", System.Diagnostics.TraceLevel.Info);
            
            try
            {
                // MakeDir also drops a Dummy file into the subfolder.
                String dir = MakeDir(strDir);

                Helper.FileCopy(strSourceName, dir + @"\" + strName);
                if(EncryptFile(dir+ @"\" + strName, dir + @"\" + strName, enType))
                    return MessageResult.OK;

                throw new Exception("Failed to copy file from "+strSourceName+" to "+strName);
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.CopyFile:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                // A thread abort returns ABORT without showing a prompt.
                return MessageResult.ABORT;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.CopyFile:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                MessageResult mr = ShowErrorMessage(strSourceName);
                if (mr == MessageResult.RETRY)
                {
                    // Each retry is a recursive call, so the copy repeats as long as the user
                    // keeps choosing Retry.
                    return CopyFile(strDir, strName, strSourceName, enType);
                }
                else
                    return mr;
            }
            
        }

        /// <summary>
        /// Writes the document to the package subfolder as UTF-8, indented when asked, then
        /// encrypts it in place. An IOException or thread abort returns false at once. Other errors
        /// prompt the user: RETRY repeats the call, IGNORE returns true, and ABORT returns false.
        /// </summary>
        public static bool CreateXmlFile(string strDir, string strName, XmlDocument xmlDoc, bool bIsIndent, EncryptType enType)
        {
            Logger.GetLogger().Write("PackageZipper.CreateXmlFile", System.Diagnostics.TraceLevel.Info);
            XmlTextWriter tw = null;
            try
            {
                String dir = MakeDir(strDir);
                String fileName = dir + @"\" + strName;

                tw = new XmlTextWriter(fileName, Encoding.UTF8);
                tw.Formatting = (bIsIndent ? System.Xml.Formatting.Indented : System.Xml.Formatting.None);
                xmlDoc.WriteTo(tw);
                // The writer is closed before encryption because encrypt_decrpt_file opens the
                // same file and then replaces it.
                if (tw != null)
                    tw.Close();

                return EncryptFile(fileName, fileName, enType);
            }
            catch (IOException e)
            {
                Logger.GetLogger().Write("PackageZipper.CreateXmlFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateXmlFile:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("PackageZipper.CreateXmlFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                MessageResult mr = ShowErrorMessage(PackageZipper.TempFolderForPackage + @"\" + strDir + @"\" + strName);

                if (mr == MessageResult.RETRY)
                {
                    return CreateXmlFile(strDir, strName, xmlDoc, bIsIndent, enType);
                }
                else if (mr == MessageResult.IGNORE)
                {
                    return true;
                }
                else
                    return false;
            }
            finally
            {
                // This also closes the writer when an exception skipped the earlier Close.
                if (tw != null)
                    tw.Close();
            }
        }

        /// <summary>
        /// Writes the raw bytes to the package subfolder, optionally with a leading FF FE
        /// byte-order mark, then encrypts the file in place. Errors follow the same IOException,
        /// thread-abort and prompt rules as CreateXmlFile.
        /// </summary>
        public static bool CreateFile(string strDir, string strName, byte[] content, bool bUnicode, EncryptType enType)
        {
            Logger.GetLogger().Write("PackageZipper.CreateFile", System.Diagnostics.TraceLevel.Info);
            FileStream file = null;
            try
            {
                String dir = MakeDir(strDir);
                String fileName = dir + @"\" + strName;

                file = File.Create(fileName);
                if (bUnicode)
                {
                    // FF FE marks UTF-16 little-endian. The content is written unchanged, so
                    // callers passing bUnicode must already supply UTF-16LE bytes.
                    file.WriteByte(0xFF);
                    file.WriteByte(0xFE);
                }

                file.Write(content, 0, content.Length);

                // The stream is closed and cleared before encryption. That releases the file for
                // replacement and keeps the finally block from closing it again.
                if (file != null)
                {
                    file.Close();
                    file = null;
                }

                return EncryptFile(fileName, fileName, enType);
            }
            catch (IOException e)
            {
                Logger.GetLogger().Write("PackageZipper.CreateFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateFile:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("PackageZipper.CreateFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                MessageResult mr = ShowErrorMessage(PackageZipper.TempFolderForPackage + @"\" + strDir + @"\" + strName);

                if (mr == MessageResult.RETRY)
                {
                    return CreateFile(strDir, strName, content,bUnicode, enType);
                }
                else if (mr == MessageResult.IGNORE)
                {
                    return true;
                }
                else
                    return false;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            
        }

        /// <summary>
        /// Same as the five-argument CreateFile, without a byte-order mark.
        /// </summary>
        public static bool CreateFile(string strDir, string strName, byte[] content, EncryptType enType)
        {
            return CreateFile(strDir, strName, content, false, enType);
        }



        /// <summary>
        /// 131,072 bytes. Files whose size is a nonzero multiple of this are zipped without
        /// parallel deflate; see IsFileSizeMultipleOf128K.
        /// </summary>
        static readonly long ZipCorruptionSize = 128 * 1024;//definition: @link http://dotnetzip.codeplex.com/workitem/14087?PendingVoteId=14087
        
        #region Zipping
        #region Zip : Variables
        /// <summary>
        /// Shared chunk buffers for encrypt_decrpt_file. They keep the largest size any call has
        /// needed.
        /// </summary>
        private static byte[] cSourceBuffer = null;
        private static byte[] cOutputBuffer = null;
        #endregion


        /// <summary>
        /// Archives strFolder, including all subfolders and their files, into strZipName. Entry
        /// paths in the archive keep the folder's own name; for example, files under C:\Temp\pack
        /// are stored under "pack/...". Failures follow the IOException, thread-abort and prompt
        /// rules of the other creation methods, and m_trimIndex is reset in every case.
        /// </summary>
        public static bool CreateZipFromFolder(string strZipName, string strFolder)
        {
            Logger.GetLogger().Write("PackageZipper.CreateZipFromFolder", System.Diagnostics.TraceLevel.Info);
            try
            {
                m_nStep = 0;

                // Example: strFolder C:\Temp\pack has parent C:\Temp, which is 7 characters, and
                // that parent is not the root, so the index becomes 8 to also skip the separator.
                // For C:\pack the parent is the root C:\, 3 characters, which already ends in a
                // separator, so the index stays 3.
                String strParent = Directory.GetParent(strFolder).FullName;
                m_trimIndex = strParent.Length;
                String strRoot = Path.GetPathRoot(strFolder);
                if (strParent != strRoot) m_trimIndex++;
                // Reads m_trimIndex and m_nStep, so both must be set before this call.
                _CreateZipFromFolder(strZipName, strFolder);

                return true;

            }
            catch (IOException ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateZipFromFolder:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateZipFromFolder:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("PackageZipper.CreateZipFromFolder:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                MessageResult mr = ShowErrorMessage(strZipName);

                if (mr == MessageResult.RETRY)
                {
                    return CreateZipFromFolder(strZipName, strFolder);

                }
                else if (mr == MessageResult.IGNORE)
                {
                    return true;
                }
                else
                    return false;
            }
            finally
            {
            	m_trimIndex = 0;
            }
        }

        /// <summary>
        /// Zips TempFolderForPackage\strDir\strFileName into a sibling file with ".zip" appended,
        /// then encrypts that zip in place. The original file is not deleted here. Error handling
        /// matches CreateXmlFile, with the zip's path shown in the prompt.
        /// </summary>
        public static bool PackFile(string strDir, string strFileName, EncryptType enType)
        {
            Logger.GetLogger().Write("PackageZipper.PackFile", System.Diagnostics.TraceLevel.Info);
            string strFileFullName = TempFolderForPackage + @"\" + strDir + @"\" + strFileName;

            try
            {
                ZipOneFile(TempFolderForPackage + @"\" + strDir, strFileName, strFileName+".zip");

                return EncryptFile(strFileFullName + ".zip", strFileFullName + ".zip", enType);
            }
            catch (IOException e)
            {
                Logger.GetLogger().Write("PackageZipper.PackFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.GetLogger().Write("PackageZipper.PackFile:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
            catch (Exception e)
            {
                Logger.GetLogger().Write("PackageZipper.PackFile:" + e.Message, System.Diagnostics.TraceLevel.Error);
                MessageResult mr = ShowErrorMessage(strFileFullName + ".zip");

                if (mr == MessageResult.RETRY)
                {
                    return PackFile(strDir, strFileName, enType);
                }
                else if (mr == MessageResult.IGNORE)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Zips one file from strDir into strOutputFile in the same folder, storing it at the
        /// archive root. It raises OnEventZipFile_Start with the file size before zipping and
        /// OnEventZipFile_Finished afterwards, even when zipping throws. Exceptions are not caught
        /// here; they reach the caller.
        /// </summary>
        public static void ZipOneFile(string strDir, string strInputFileName, string strOutputFile)
        {
            Logger.GetLogger().Write("PackageZipper.ZipOneFile", System.Diagnostics.TraceLevel.Info);

            string strFileFullName = strDir + @"\" + strInputFileName;
            string strDestFiltName = strDir + @"\" + strOutputFile;

            // This is the path reported by the Finished event. It is updated once doubled
            // backslashes are collapsed, so Start and Finished report the same name.
            string _file = strFileFullName; //For showoff below with finally
            try
            {
                // Collapses doubled separators, such as those from a strDir ending in a backslash.
                // For example, C:\t\\a.xml becomes C:\t\a.xml.
                strFileFullName = strFileFullName.Replace(@"\\", @"\");
                _file = strFileFullName;
                long totalSize = new FileInfo(strFileFullName).Length;

                OnEventZipFile_Start(strFileFullName, totalSize);

                strDestFiltName = strDestFiltName.Replace(@"\\", @"\");
                strFileFullName = strFileFullName.Replace('\\', '/');
                strDestFiltName = strDestFiltName.Replace('\\', '/');
               

                using (ZipFile tZip = new ZipFile())
                {
                    // Only the input file's size is checked here: a nonzero multiple of 131,072
                    // bytes disables parallel deflate for this archive.
                    bool bNeedProhibitMTProcess = IsNeedProhibitMultiThreadZipping("", strFileFullName, true);
                    if (bNeedProhibitMTProcess) //Prevent corruption
                        tZip.ParallelDeflateThreshold = -1;

                    // An empty directory path puts the entry at the root of the archive with just
                    // its file name.
                    tZip.AddFile(strFileFullName, String.Empty);
                    tZip.Save(strDestFiltName);
                }
            }
            finally
            {
                OnEventZipFile_Finished(_file);
            }
        }
        /// <summary>
        /// Adds every file under strFolder, recursively, to one archive, keeping each file's folder
        /// relative to m_trimIndex, and saves it as zipName. A file that throws while being added
        /// is logged and skipped, and the archive is still saved. Start and Finished events are
        /// raised per file, with the short file name.
        /// </summary>
        private static void _CreateZipFromFolder(string zipName, string strFolder)
        {
            Logger.GetLogger().Write("PackageZipper._CreateZipFromFolder", System.Diagnostics.TraceLevel.Info);
            // One file anywhere in the tree whose size is a nonzero multiple of 131,072 bytes
            // disables parallel deflate for the whole archive.
            bool bNeedProhibitMTProcess = IsNeedProhibitMultiThreadZipping(strFolder,"",false);
            IEnumerable<string> files = Directory.EnumerateFiles(strFolder, "*", SearchOption.AllDirectories);

            using (ZipFile zip = new ZipFile())
            {
                if(bNeedProhibitMTProcess) //Prevent corruption
                    zip.ParallelDeflateThreshold = -1;

                foreach (string file in files)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    String internalName = "";
                    try
                    {
                        // Dummy placeholder files are zipped but produce no progress step, so
                        // m_nStep counts only real files.
                        if (m_GenerateStep != null && fileInfo.Name!="Dummy")
                        {
                            m_GenerateStep(m_nStep++, DataCollector.GENERATETYPE.ZIP, fileInfo.Name);
                        }

                        long totalSize = fileInfo.Length;
                        ////////////////////////////////////////////////////
                        //This is an atomic file zipping notification,not package-level package notification.
                        OnEventZipFile_Start(fileInfo.Name, totalSize); 
                        ////////////////////////////////////////////////////
                        internalName = fileInfo.FullName.Substring(m_trimIndex);
                        // Example with m_trimIndex 8: C:\Temp\pack\ISV\DB\x.bak becomes
                        // pack\ISV\DB\x.bak, then pack/ISV/DB/x.bak. Cutting at the last '/'
                        // leaves the folder pack/ISV/DB as the entry's directory.
                        internalName = internalName.Replace('\\', '/');
                        int pos = internalName.LastIndexOf('/');
                        if (pos >= 0)
                        {
                            internalName = internalName.Substring(0, pos); 
                        }

                        // The file keeps its own name inside the folder given as the second
                        // argument.
                        zip.AddFile(fileInfo.FullName, internalName);
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        Logger.GetLogger().Write("PackageZipper._CreateZipFromFolder:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetLogger().Write("PackageZipper._CreateZipFromFolder:" + ex.Message, System.Diagnostics.TraceLevel.Error);
                    }
                    finally
                    {
                        ////////////////////////////////////////////////////
                        //This is an atomic file zipping notification,not package-level package notification.
                        OnEventZipFile_Finished(fileInfo.Name);
                        ////////////////////////////////////////////////////
                    }
                }
                zip.Save(zipName);
            }
        }

        #endregion
        #region for using ValidateFolderChk()
        /// <summary>
        /// Replaces each of the nine characters / \ * : ? " &lt; &gt; | with an underscore and
        /// keeps at most the first 128 characters. For example, "a/b:c?" becomes "a_b_c_".
        /// </summary>
        public static string ValidatePath(String strPath)
        {
            String strNewPath = strPath.Replace('/', '_');
            strNewPath = strNewPath.Replace('\\', '_');
            strNewPath = strNewPath.Replace('*', '_');
            strNewPath = strNewPath.Replace(':', '_');
            strNewPath = strNewPath.Replace('?', '_');
            strNewPath = strNewPath.Replace('\"', '_');
            strNewPath = strNewPath.Replace('<', '_');
            strNewPath = strNewPath.Replace('>', '_');
            strNewPath = strNewPath.Replace('|', '_');

            strNewPath = strNewPath.Substring(0, ((strNewPath.Length) > 128) ? 128 : strNewPath.Length);//Tail 128 char chk 

            return strNewPath;
        }

        /// <summary>
        /// Returns 0 for an empty name or a readable file with no NUL character, 1 when the file
        /// does not exist, and 2 when a line contains '\0' or the file cannot be read.
        /// </summary>
        public static int ValidateSQLScriptFile(String strFileName)
        {
            if (strFileName == "")
            {
                return 0;
            }

            if (!File.Exists(strFileName))
            {
                return 1;
            }
            try
            {
                // The encoding decides how NUL characters show up. For example, the bytes 41 00,
                // which are "A" in UTF-16LE without a byte-order mark, read as ASCII give 'A'
                // followed by '\0' and return 2.
                Encoding enc = GetFileEncoding(strFileName);

                using (TextReader tr = new StreamReader(strFileName, enc))
                {
                    string line = tr.ReadLine();
                    while (line != null)
                    {
                        // The thrown exception is caught below and turned into result 2.
                        if (line.IndexOf('\0') >= 0)
                            throw new Exception();
                        line = tr.ReadLine();
                    }


                }
            }
            catch (Exception)
            {
                return 2;
            }

            return 0;
        }
        #region GetFileEncoding
        /// <summary>
        /// Picks an encoding from the first four bytes of the file: if they match one of the listed
        /// byte-order marks, the result is Encoding.Unicode, otherwise ASCII.
        /// </summary>
        public static Encoding GetFileEncoding(string strFileName)
        {
            //Declare Objects :)   
            FileStream aFile = File.Open(strFileName, FileMode.Open);
            //@link http://www.codeproject.com/KB/cs/encodinganddecoding.aspx

            //Default : ASCII   
            Encoding enc = Encoding.ASCII;
            // In a file shorter than four bytes, the unread positions stay 0. A two-byte file
            // containing FF FE therefore still matches the UTF-16 LE test.
            byte[] buffer = new byte[4];//BOM: 2 to 4 bytes
            aFile.Read(buffer, 0, buffer.Length);

            //Check Encoding   
            //http://en.wikipedia.org/wiki/Byte_Order_Mark
            if ((buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xBF) //Explicit BOM UTF-8
                || (buffer[0] == 0xFF && buffer[1] == 0xFE) //UTF-16- LE
                || (buffer[0] == 0xFE && buffer[1] == 0xFF) //UTF-16- BE
                || (buffer[0] == 0x00 && buffer[1] == 0x00 && buffer[2] == 0xFE && buffer[3] == 0xFF) //UTF-32- BE
                )
            {
                // Every matching mark, the UTF-8 one included, selects Encoding.Unicode here.
                enc = Encoding.Unicode;
            }
            aFile.Close(); //Close File

            //Return Encoding Method   
            return (enc);
        }
        #endregion
        #endregion

        #region CheckSizeofFileStream
        /// <summary>
        /// Decides whether DotNetZip's parallel deflate must be turned off. In single-file mode it
        /// checks that file's size and returns false when the file is missing. Otherwise it returns
        /// true as soon as any file under folderPath, searched recursively, has a qualifying size.
        /// </summary>
        private static bool IsNeedProhibitMultiThreadZipping(String folderPath, String fileFullName, bool onlyCheckOnefile)
        {
            if (onlyCheckOnefile)
            {
                if (File.Exists(fileFullName) == false)
                    return false;
                var fileInfo = new FileInfo(fileFullName);
                return IsFileSizeMultipleOf128K(fileInfo.Length);
            }
            else
            {
                IEnumerable<string> files = Directory.EnumerateFiles(folderPath, "*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    if (IsFileSizeMultipleOf128K(fileInfo.Length))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True for a nonzero size divisible by 131,072; for example, 262,144 gives true, while 0
        /// and 131,073 give false.
        /// </summary>
        private static bool IsFileSizeMultipleOf128K(long size)
        {
            if (size != 0)
            {
                if (((size) % ZipCorruptionSize) == 0)
                    return true;
            }
            return false;
        }
        #endregion

        #endregion
    }
}

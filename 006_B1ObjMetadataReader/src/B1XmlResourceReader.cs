/*
 * Base class for reading a folder of XML resource files through a fixed sequence of hooks.
 * ReadFromXmlFolder calls BeforeReadFolder, which must set m_FolderPath. It then walks the .xml
 * files, loading each into the shared Doc through InitDoc and recording its root type in
 * ResourceType, and passes each to the subclass's ReadOneFile. Last it calls AfterReadFolder.
 * Progress and errors are reported through the readStatus callback, which must be assigned before
 * reading. GetFirstLevelNodeValue and IsFirstLevelNodeExist always work on the most recently
 * loaded document.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace B1_ObjMetadataReader
{
    public abstract class B1XmlResourceReader
    {
        #region properties
        protected string m_FolderPath;
        public string FolderPath
        {
            get { return m_FolderPath; }
        }

        protected string m_filePath;
        public string FilePath
        {
            get { return m_filePath; }
        }

        protected XmlResourceType m_ResourceType;
        public XmlResourceType ResourceType
        {
            get { return m_ResourceType;}
        }
        protected XmlDocument m_doc;
        /// <summary>
        /// Created on first access and reused for every file, so each Load replaces the previous
        /// file's contents.
        /// </summary>
        public XmlDocument Doc
        {
            get
            {
                if (m_doc == null) 
                {
                    m_doc = new XmlDocument(); 
                }
                return m_doc;
            }
        }

        protected bool m_bInit = false;
        public bool IsInit
        {
            get { return m_bInit;}
        }

        /// <summary>
        /// Callback taking (current, total, message). It is invoked unconditionally, so it has to
        /// be set before ReadFromXmlFolder runs.
        /// </summary>
        protected ProceedStatus m_readStatus;
        public ProceedStatus readStatus
        {
            set { m_readStatus = value; }
        }

        protected bool m_bTableOnly;
        #endregion

        #region public member
        /// <summary>
        /// main interface to complete all the read actions
        /// </summary>
        public bool ReadFromXmlFolder(string strFolderPath)
        {
            BeforeReadFolder(strFolderPath);

            // AfterReadFolder is skipped when the folder walk fails, so a subclass's final step,
            // such as sorting, runs only on full success.
            if (!ReadFormXmlFolder(FolderPath, false))
            {
                return false;
            }

            AfterReadFolder();

            return true;
        }

        public virtual bool ReadFormXmlFolder(string FolderPath, bool bTableOnly)
        {
            try
            {
                m_bTableOnly = bTableOnly;
                // The folder that is checked and listed is m_FolderPath, as set by
                // BeforeReadFolder.
                if (!Directory.Exists(m_FolderPath))
                {
                    Trace.WriteLine("Folder Path not exist:" + m_FolderPath);
                    return false;
                }

                string[] strFiles = Directory.GetFiles(m_FolderPath);
                // max counts every file in the folder, not just .xml ones. For example, 3 xml
                // files among 5 report 1/5, 2/5 and 3/5.
                int max = strFiles.Length;
                int count = 0;
                foreach(string str in strFiles)
                {
                    // The extension comparison is case-sensitive, so a file ending in .XML is not
                    // read.
                    if (Path.GetExtension(str) == ".xml") 
                    {
                        m_readStatus(++count, max, "ReadFile - " + Path.GetFileName(str));
                        ReadOneFileProcess(str);
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing file stops the loop; it is reported through the status
                // callback and the method returns false.
                m_readStatus(0, 0, "file:" + m_filePath + " error:" + ex.Message);
                return false;
            }

            return true;
        }
        #endregion


        #region process 

        protected abstract void BeforeReadFolder(string strFolderPath);
        protected abstract void AfterReadFolder();

        protected void ReadOneFileProcess(string fileName)
        {
            BeforeReadOneFile(fileName);

            ReadOneFile(fileName);
        }

        protected virtual void BeforeReadOneFile(string fileName)
        {
            // A load failure becomes an exception here; the folder loop catches it, reports it
            // through readStatus and returns false.
            if (!InitDoc(fileName))
            {
                throw new Exception("Init Xml fail:" + fileName);
            }            
        }

        protected abstract void ReadOneFile(string fileName);

        protected bool InitDoc(string fileName)
        {
            m_bInit = false;
            m_filePath = fileName;
            if (m_filePath == null) { return false; }

            try
            {
                // With no resolver, Load does not fetch external resources such as a referenced
                // DTD.
                Doc.XmlResolver = null;
                // Any load or parse error is caught below and written to Trace, which leaves
                // m_bInit false so the method returns false.
                Doc.Load(m_filePath);

                // decide the type of resource
                switch (Doc.DocumentElement.Name)
                {
                    // The root element name picks the type, and any other name gives B1Unknown.
                    // Subclasses compare ResourceType to skip files.
                    case "table":
                        m_ResourceType = XmlResourceType.B1Table;
                        break;

                    case "business_object":
                        m_ResourceType = XmlResourceType.B1Object;
                        break;

                    default:
                        m_ResourceType = XmlResourceType.B1Unknown;
                        break;
                }

                m_bInit = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Source + e.Message);
            }

            return m_bInit;
        }

        // find the first level of node value
        protected string GetFirstLevelNodeValue(string NodeName)
        {
            // Before a successful InitDoc, this returns a fixed placeholder string instead of
            // reading the document.
            if (!m_bInit) { return "unInitiziated"; }

            // GetElementsByTagName searches all descendants, not only direct children, so the
            // first match in document order is used wherever it sits.
            XmlNodeList list = Doc.DocumentElement.GetElementsByTagName(NodeName);
            if (list.Count <= 0) 
            {
                throw new Exception("Get Node value fail:" + FilePath + " Node:" + NodeName);
            }
            // Returns the first child's Value. That is null when the child is an element or when
            // the element is empty.
            if (list[0].FirstChild != null)
            {
                return list[0].FirstChild.Value;
            }

            return null;
        }

        protected bool IsFirstLevelNodeExist(string NodeName)
        {
            // Uses the same descendant-wide search as GetFirstLevelNodeValue, but reports absence
            // as false instead of throwing.
            if (!m_bInit) { return false; }

            XmlNodeList list = Doc.DocumentElement.GetElementsByTagName(NodeName);
            if (list.Count <= 0)
            {
                return false;
            }

            return true;
        }        
        #endregion
    }
}

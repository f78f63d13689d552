/*
 * Exposes an opening-balance service object next to other versioned objects. It only supports
 * adding; update and every key lookup throw DTWMsgException. Import XML holding an opening-balance
 * block followed by a GL accounts block is cut in two, and each half becomes its own data
 * interface. The service's CreateOpenBalance then receives both. The published schema is built
 * once by splicing the GL accounts element into the opening-balance schema, then cached. The file
 * also holds a toolbar border renderer, the message exception and a list view column comparer.
 */
using System;
using System.Collections.Generic;
using System.Collections ;
using System.Drawing;
using System.Windows.Forms;

namespace DTW
{
    public class NewOpeningBalanceExopseObj : NewVersionExposeObj
    {
        string schemaElementEndTag = "</element>";
        string schemaAccountStartTag = "<element name=\"GLAccounts\">";
        string schemaOpeningBalanceEndTag = "</all>";
        /// <summary>
        /// Import tags are matched verbatim as written here, so the incoming XML must use exactly
        /// these element names.
        /// </summary>
        string importOpeningBalanceStartTag = "<OpenningBalanceAccount>";
        string importOpeningBalanceEndTag = "</OpenningBalanceAccount>";

        string importAccountsStartTag = "<GLAccounts>";
        string importAccountsEndTag = "</GLAccounts>";
        #region Constructor: Init

        public NewOpeningBalanceExopseObj (string name , string srvName  , object oSvr, object oDataInterface, object oobjParams, string rootTag)
            : base(name, srvName, rootTag)
        {
            objService = oSvr ;
            objDataInterface = oDataInterface ;
            objParams = oobjParams ;
            m_Update = new Action(() => { throw new DTWMsgException("You cannot Update in " + objName); });

            m_Add = new Action(() =>
            {
                objService.CreateOpenBalance(objDataInterface, objParams);
            });

            GetByKey = new Action<string>((strkey) => { throw new DTWMsgException("You cannot use GetByKey in " + objName); });
            GetUpdateDataKey = new Func<string>(() => { throw new DTWMsgException("You cannot use GetUpdateDataKey in " + objName); });
            // Both halves replace the current interfaces, so a later add sends the parsed accounts
            // as the params argument.
            GetObjFromXmlString = new Action<string, string>((xmlOpeningBalace , xmlGLAccounts ) =>
            {
                this.objDataInterface = this.objService.GetDataInterfaceFromXMLString(xmlOpeningBalace);
                this.objParams = this.objService.GetDataInterfaceFromXMLString(xmlGLAccounts);
            });
        }
        #endregion

        #region Override

        public override string objServiceSchema
        {
            get
            {
                string strOuput = string.Empty;
                string accoutSchema = string.Empty;
                string firstPartOfoutput = string.Empty;
                string lastPartOfoutput = string.Empty;

                try
                {
                    // The splice runs only while the cached schema is empty; later reads return
                    // the stored result.
                    if (string.IsNullOrEmpty(m_objServiceSchema))
                    {
                        m_objServiceSchema = objDataInterface.GetXMLSchema();

                        accoutSchema = objParams.GetXMLSchema();

                        // Takes the text from the first GLAccounts element through the last
                        // closing element tag, inclusive. For example, with the start at 10 and
                        // the last tag at 90, the length is 90 - 10 + 10 = 90, ending on that
                        // tag's final character.
                        accoutSchema = accoutSchema.Substring(accoutSchema.IndexOf(schemaAccountStartTag), accoutSchema.LastIndexOf(schemaElementEndTag) - accoutSchema.IndexOf(schemaAccountStartTag) + schemaElementEndTag.Length);
                        // The accounts element is inserted just before the first closing all tag,
                        // so it sits inside the opening-balance element group.
                        firstPartOfoutput = m_objServiceSchema.Substring(0, m_objServiceSchema.IndexOf(schemaOpeningBalanceEndTag));
                        lastPartOfoutput = m_objServiceSchema.Substring(m_objServiceSchema.IndexOf(schemaOpeningBalanceEndTag));

                        m_objServiceSchema = firstPartOfoutput + accoutSchema + lastPartOfoutput;
                    }

                    strOuput = m_objServiceSchema;
                }
                catch
                {
                    // Any failure while reading or splicing yields an empty schema instead of an
                    // exception.
                    strOuput = string.Empty;
                }
                return strOuput;
            }
        }

        public override void GetInterfaceFromXMLString(int status, string strXml, string code)
        {
            // Status 1 parses the import and status 2 is refused; any other status leaves the
            // interfaces unchanged.
            if (status == 1)
            {
                string xmlOpeningBalace = string.Empty;
                string xmlGlAccounts = string.Empty;

                splitXml(strXml, out xmlOpeningBalace, out xmlGlAccounts);

                GetObjFromXmlString.Invoke(xmlOpeningBalace, xmlGlAccounts);
            }
            else if (status == 2)
            {
                throw new DTWMsgException("You cannot use GetByKey in " + objName);
            }
        }
        #endregion

        #region Private Function

        /// <summary>
        /// The opening-balance part runs from its start tag up to the GL accounts start tag, so the
        /// accounts block must come after it. Because the cut stops before its own closing tag,
        /// that tag is appended. If a tag is absent, IndexOf gives -1 and Substring throws.
        /// </summary>
        private void splitXml(string xmlImport,out string outOpeningBalanceXml, out string outAccountXml)
        {
            string strOpeningBalanceXml = xmlImport.Substring(xmlImport.IndexOf(importOpeningBalanceStartTag), xmlImport.IndexOf(importAccountsStartTag) - xmlImport.IndexOf(importOpeningBalanceStartTag));
            outOpeningBalanceXml = strOpeningBalanceXml + importOpeningBalanceEndTag;
            outAccountXml = xmlImport.Substring(xmlImport.IndexOf(importAccountsStartTag), (xmlImport.IndexOf(importAccountsEndTag) + importAccountsEndTag.Length) - xmlImport.IndexOf(importAccountsStartTag));

        }
        #endregion

        #region Properties
        /// <summary>
        /// These setters change the tags used for splicing and splitting, so they must be set
        /// before the schema is first read or XML is imported.
        /// </summary>
        public string SchemaAccountStartTag
        {
            set { schemaAccountStartTag = value; }
        }       

        public string ImportAccountsStartTag
        {
            set { importAccountsStartTag = value; }
        }

        public string ImportAccountsEndTag
        {
            set { importAccountsEndTag = value; }
        }
    
        #endregion
    }


    public class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);

            // After the default border is painted, a solid dark line is drawn around the affected
            // bounds.
            ControlPaint.DrawBorder(
            e.Graphics, e.AffectedBounds,

            SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
        }
    }

    public class DTWMsgException : ApplicationException
    {
        public DTWMsgException()
            : base(string.Empty)
        {
        }
        public DTWMsgException(string msg)
            : base(msg)
        {
        }
    }

    class ListViewSort : IComparer
    {
        int col;
        private bool descK;

        /// <summary>
        /// With no arguments, items are compared on column 0 in ascending order.
        /// </summary>
        public ListViewSort()
        {
            col = 0;
        }
        public ListViewSort(int column, bool Desc)
        {
            descK = Desc;
            col = column;
        }
        /// <summary>
        /// Both arguments must be ListViewItems that have a subitem at the chosen column. Their
        /// texts are compared with culture-sensitive String.Compare, and the sign is flipped for
        /// descending order.
        /// </summary>
        public int Compare(object x, object y)
        {
            int returnVal;
            returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            if (descK)
                return -returnVal;
            else
                return returnVal;
        }
    }
}

// Stand-in for the client library's Company object: the connection to one company of the ERP
// server, here its SQLite store (see Store.cs). Login is checked against the store's OUSR users.
// LicenseServer is kept as a setting only; no licence server is consulted.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

// DTW reads the library's file version to choose the schema layout it parses (9.x: BO sections in sequence).
[assembly: System.Reflection.AssemblyFileVersion("9.0.0.0")]

namespace SAPbobsCOM
{
    /// <summary>
    /// Opens the company's store and shares that connection with each business object it creates by
    /// passing itself to them. Connect must succeed before StartTransaction, EndTransaction or
    /// GetCompanyService are called, since the Store property throws a COMException with code -1
    /// until then. Ok and Fail record the last code and message that GetLastError reads back, and
    /// m_newKey holds the key GetNewObjectCode returns. GetBusinessObject maps type codes to
    /// wrapper classes, falling back to Documents when the generic object has a document table.
    /// </summary>
    public interface ICompany
    {
        string CompanyDB { get; set; }
        BoDataServerTypes DbServerType { get; set; }
        BoXmlExportTypes XmlExportType { get; set; }
        object GetBusinessObject(BoObjectTypes objectType);
        void GetLastError(out int errCode, out string errMsg);
    }

    /// <summary>Error codes this stand-in returns (its own numbering).</summary>
    internal static class Errors
    {
        public const int NotConnected = -1;
        public const int Login = -2;
        public const int Store = -3;
        public const int NotFound = -10;
        public const int Duplicate = -11;
        public const int NoKey = -12;
        public const int BadValue = -13;
        public const int Transaction = -14;
    }

    public class Company : ICompany
    {
        internal Store m_store;
        private int m_lastErr;
        private string m_lastMsg = "";
        internal string m_newKey = "";

        public bool UseTrusted { get; set; }
        public string Server { get; set; }
        public string CompanyDB { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DbUserName { get; set; }
        public string DbPassword { get; set; }
        public string LicenseServer { get; set; }
        public BoSuppLangs language { get; set; }
        public BoDataServerTypes DbServerType { get; set; }
        public bool XMLAsString { get; set; }
        public BoXmlExportTypes XmlExportType { get; set; }
        public string CompanyName { get; private set; }

        public bool Connected
        {
            get { return m_store != null; }
        }

        public int Connect()
        {
            if (m_store != null) return 0;
            Store store = null;
            try
            {
                store = Store.Open(Server, CompanyDB);
                object pwd = store.Scalar("select \"PASSWORD\" from OUSR where \"USER_CODE\" = @p0", UserName ?? "");
                if (pwd == null || (string)pwd != (Password ?? ""))
                {
                    store.Dispose();
                    return Fail(Errors.Login, "Invalid user name or password");
                }
                CompanyName = Convert.ToString(store.Scalar("select \"CompnyName\" from OADM"));
                m_store = store;
                return Ok();
            }
            catch (Exception ex)
            {
                if (store != null) store.Dispose();
                return Fail(Errors.Store, "Cannot open company '" + CompanyDB + "' on '" + Server + "': " + ex.Message);
            }
        }

        public void Disconnect()
        {
            if (m_store != null) m_store.Dispose();
            m_store = null;
        }

        internal int Ok()
        {
            m_lastErr = 0;
            m_lastMsg = "";
            return 0;
        }

        internal int Fail(int code, string message)
        {
            m_lastErr = code;
            m_lastMsg = message;
            return code;
        }

        /// <summary>Records the error and throws it as a COM error, as the library's services do.</summary>
        internal COMException Throw(int code, string message)
        {
            Fail(code, message);
            return new COMException(message, code);
        }

        internal Store Store
        {
            get
            {
                if (m_store == null) throw Throw(Errors.NotConnected, "Not connected to a company");
                return m_store;
            }
        }

        public void GetLastError(out int errCode, out string errMsg)
        {
            errCode = m_lastErr;
            errMsg = m_lastMsg;
        }

        public string GetLastErrorDescription()
        {
            return m_lastMsg;
        }

        public void GetNewObjectCode(out string objCode)
        {
            objCode = m_newKey;
        }

        public bool InTransaction
        {
            get { return m_store != null && m_store.InTransaction; }
        }

        public void StartTransaction()
        {
            if (Store.InTransaction) throw Throw(Errors.Transaction, "A transaction is already open");
            Store.Begin();
        }

        public void EndTransaction(BoWfTransOpt endType)
        {
            if (!Store.InTransaction) throw Throw(Errors.Transaction, "No transaction is open");
            Store.End(endType == BoWfTransOpt.wf_Commit);
        }

        public object GetBusinessObject(BoObjectTypes objectType)
        {
            switch (objectType)
            {
                case BoObjectTypes.BoRecordset: return new Recordset(this);
                case BoObjectTypes.BoBridge: return new SBObob(this);
                case BoObjectTypes.oUserFields: return new UserFieldsMD(this);
                case BoObjectTypes.oItems: return new Items(this);
                case BoObjectTypes.oBusinessPartners: return new BusinessPartners(this);
                case BoObjectTypes.oJournalEntries: return new JournalEntries(this);
                default:
                    var obj = new BusinessObject(this, objectType);
                    return obj.DocTable != null ? new Documents(this, objectType) : obj;
            }
        }

        /// <summary>Reads object number index of a BOM document (a file, or the text itself when XMLAsString is set).</summary>
        public object GetBusinessObjectFromXML(string fileName, int index)
        {
            XmlElement bo = BusinessObject.ReadBom(XMLAsString ? fileName : File.ReadAllText(fileName), index);
            var type = (BoObjectTypes)Convert.ToInt32(bo.SelectSingleNode("AdmInfo/Object").InnerText);
            var obj = (BusinessObject)GetBusinessObject(type);
            obj.ReadBo(bo);
            return obj;
        }

        public string GetBusinessObjectXmlSchema(BoObjectTypes objectType)
        {
            var obj = GetBusinessObject(objectType) as BusinessObject;
            if (obj == null) throw Throw(Errors.BadValue, "Object " + objectType + " has no schema");
            return obj.BomSchema();
        }

        public CompanyService GetCompanyService()
        {
            var unused = Store;
            return new CompanyService(this);
        }

        public UserTables UserTables
        {
            get { return new UserTables(this); }
        }
    }
}

// Stand-in for the client library's business objects (GetBusinessObject): values set by name,
// user fields, Add/Update/GetByKey against the company's store, BOM XML in and out, Browser.
// Documents also get a header row in their table (OINV, ORDR, ...) so that DTW's SQL finds them.
// Business partners (contacts, addresses), documents (item lines) and items are typed; their
// schema is built from those properties in the layout DTW's clsSBOStructure reads. A value a field
// cannot hold, a missing key, an unknown partner or a user-field value of the wrong type is refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace SAPbobsCOM
{
    public class BusinessObject : DataObject
    {
        private const string XsdNs = "http://www.w3.org/2001/XMLSchema";
        internal readonly BoObjectTypes m_type;
        internal string m_header;
        internal string m_key;
        private Browser m_browser;

        // Header tables of documents, as DTW's own SQL names them.
        private static readonly Dictionary<BoObjectTypes, string> DocTables = new Dictionary<BoObjectTypes, string>
        {
            { BoObjectTypes.oDrafts, "ODRF" }, { BoObjectTypes.oInvoices, "OINV" }, { BoObjectTypes.oCreditNotes, "ORIN" },
            { BoObjectTypes.oDeliveryNotes, "ODLN" }, { BoObjectTypes.oReturns, "ORDN" }, { BoObjectTypes.oOrders, "ORDR" },
            { BoObjectTypes.oPurchaseInvoices, "OPCH" }, { BoObjectTypes.oPurchaseCreditNotes, "ORPC" },
            { BoObjectTypes.oPurchaseDeliveryNotes, "OPDN" }, { BoObjectTypes.oPurchaseReturns, "ORPD" },
            { BoObjectTypes.oPurchaseOrders, "OPOR" }, { BoObjectTypes.oQuotations, "OQUT" },
            { BoObjectTypes.oPurchaseQuotations, "OPQT" }, { BoObjectTypes.oInventoryGenEntry, "OIGN" },
            { BoObjectTypes.oInventoryGenExit, "OIGE" }, { BoObjectTypes.oPurchaseRequest, "OPRQ" },
            { BoObjectTypes.oIncomingPayments, "ORCT" }, { BoObjectTypes.oVendorPayments, "OVPM" },
            { BoObjectTypes.oCorrectionPurchaseInvoice, "OPCH" }, { BoObjectTypes.oCorrectionPurchaseInvoiceReversal, "OPCH" },
            { BoObjectTypes.oCorrectionInvoice, "OINV" }, { BoObjectTypes.oCorrectionInvoiceReversal, "OINV" },
            { BoObjectTypes.oDownPayments, "ODPI" }, { BoObjectTypes.oPurchaseDownPayments, "ODPO" },
        };

        // DocSubType codes by subtype name or number, as DTW's SQL filters them.
        private static readonly string[][] SubTypes =
        {
            new[] { "bod_InvoiceExempt", "1", "IE" }, new[] { "bod_DebitMemo", "2", "DN" }, new[] { "bod_Bill", "3", "IB" },
            new[] { "bod_ExemptBill", "4", "EB" }, new[] { "bod_PurchaseDebitMemo", "5", "DM" }, new[] { "bod_ExportInvoice", "6", "IX" },
        };

        internal BusinessObject(Company company, BoObjectTypes type)
        {
            m_company = company;
            m_type = type;
            string name = type.ToString();
            m_header = name.StartsWith("o") ? name.Substring(1) : name;
        }

        internal string DocTable
        {
            get
            {
                string t;
                return DocTables.TryGetValue(m_type, out t) ? t : null;
            }
        }

        /// <summary>The table whose user fields (CUFD) the object carries.</summary>
        internal virtual string FieldTable
        {
            get { return DocTable ?? m_header; }
        }

        internal override string XmlName
        {
            get { return m_header; }
        }

        public UserFields UserFields
        {
            get { return new UserFields(m_company, FieldTable, this); }
        }

        public Browser Browser
        {
            get { return m_browser ?? (m_browser = new Browser(this)); }
        }

        // ---- store ----

        private string ObjType
        {
            get { return ((int)m_type).ToString(); }
        }

        /// <summary>Name of the object's key: DocEntry for documents, else its first own property or first header value.</summary>
        internal string KeyName
        {
            get
            {
                if (DocTable != null) return "DocEntry";
                var own = DataTypes.Own(GetType()).FirstOrDefault(p => !typeof(LinesBase).IsAssignableFrom(p.PropertyType));
                if (own != null) return own.Name;
                return m_values.Where(kv => !(kv.Value is LinesBase) && !(kv.Value is DataObject)).Select(kv => kv.Key).FirstOrDefault();
            }
        }

        private string KeyValue
        {
            get { return KeyName == null ? "" : Text(KeyName); }
        }

        /// <summary>Checks the object before it is stored; returns an error message, or null when it may be stored.</summary>
        internal virtual string Check(Store store)
        {
            return null;
        }

        public virtual int Add()
        {
            try
            {
                var store = m_company.Store;
                string error = Check(store);
                if (error != null) return m_company.Fail(Errors.BadValue, error);
                if (DocTable != null)
                {
                    // DocEntry and DocNum come from one counter per object type, whatever Series
                    // is set. The library takes DocNum from the document's numbering series.
                    SetValue("DocEntry", store.NextNumber(ObjType, "DocEntry"));
                    if (Text("DocNum") == "") SetValue("DocNum", store.NextNumber(ObjType, "DocNum"));
                }
                string key = KeyValue;
                if (key == "") return m_company.Fail(Errors.NoKey, "The object's key " + KeyName + " is missing");
                if (store.Load(ObjType, key) != null) return m_company.Fail(Errors.Duplicate, "Object '" + key + "' already exists");
                Save(store, key);
                m_company.m_newKey = key;
                return m_company.Ok();
            }
            catch (Exception ex)
            {
                return m_company.Fail(Errors.BadValue, ex.Message);
            }
        }

        public virtual int Update()
        {
            try
            {
                var store = m_company.Store;
                string key = m_key ?? KeyValue;
                if (key == "" || store.Load(ObjType, key) == null) return m_company.Fail(Errors.NotFound, "Object '" + key + "' not found");
                string error = Check(store);
                if (error != null) return m_company.Fail(Errors.BadValue, error);
                Save(store, key);
                return m_company.Ok();
            }
            catch (Exception ex)
            {
                return m_company.Fail(Errors.BadValue, ex.Message);
            }
        }

        private void Save(Store store, string key)
        {
            store.Save(ObjType, key, GetAsXML());
            m_key = key;
            if (DocTable == null) return;
            string sub = Text("DocumentSubType");
            var code = SubTypes.FirstOrDefault(s => s[0] == sub || s[1] == sub);
            store.Upsert(DocTable, new Dictionary<string, object>
            {
                { "DocEntry", GetValue("DocEntry") }, { "DocNum", GetValue("DocNum") }, { "ObjType", ObjType },
                { "DocSubType", code == null ? "--" : code[2] }, { "Series", Text("Series") == "" ? null : GetValue("Series") },
                { "CardCode", GetValue("CardCode") }, { "DocDate", Text("DocDate") },
            });
        }

        /// <summary>Loads the object stored under the first key; further keys must match the next header values.</summary>
        public virtual bool GetByKey(params object[] keys)
        {
            string xml = m_company.Store.Load(ObjType, DataTypes.ToText(keys[0]));
            if (xml == null)
            {
                m_company.Fail(Errors.NotFound, "Object '" + DataTypes.ToText(keys[0]) + "' not found");
                return false;
            }
            m_values.Clear();
            ReadBo(ReadBom(xml, 0));
            var header = m_values.Where(kv => !(kv.Value is LinesBase)).Select(kv => DataTypes.ToText(kv.Value)).ToList();
            for (int i = 1; i < keys.Length; i++)
                if (i < header.Count && header[i] != DataTypes.ToText(keys[i])) return false;
            m_key = DataTypes.ToText(keys[0]);
            m_company.Ok();
            return true;
        }

        public bool GetByKeyDiscounts(object key1, object key2)
        {
            return GetByKey(key1, key2);
        }

        // ---- BOM XML ----

        /// <summary>The object as BOM XML, led by its XML declaration as the library writes it (DTW's scenario export counts on it).</summary>
        public string GetAsXML()
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb))
            {
                w.WriteStartElement("BOM");
                w.WriteStartElement("BO");
                w.WriteStartElement("AdmInfo");
                w.WriteElementString("Object", ObjType);
                w.WriteEndElement();
                w.WriteStartElement(m_header);
                w.WriteStartElement("row");
                foreach (var kv in m_values.Where(kv => !(kv.Value is LinesBase) && kv.Value != null))
                    w.WriteElementString(kv.Key, DataTypes.ToText(kv.Value));
                w.WriteEndElement();
                w.WriteEndElement();
                foreach (var kv in m_values.Where(kv => kv.Value is LinesBase))
                {
                    w.WriteStartElement(kv.Key);
                    foreach (var item in ((LinesBase)kv.Value).Items)
                    {
                        w.WriteStartElement("row");
                        item.WriteValues(w);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        internal static XmlElement ReadBom(string xml, int index)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var bos = doc.SelectNodes("//BO");
            if (index >= bos.Count) throw new ArgumentException("The XML holds no object " + index);
            return (XmlElement)bos[index];
        }

        /// <summary>Reads the sections of a BO element: the first after AdmInfo is the header, the others line collections.</summary>
        internal void ReadBo(XmlElement bo)
        {
            bool header = true;
            foreach (XmlElement section in bo.ChildNodes.OfType<XmlElement>())
            {
                if (section.LocalName == "AdmInfo") continue;
                var rows = section.ChildNodes.OfType<XmlElement>().ToList();
                if (header)
                {
                    m_header = section.LocalName;
                    foreach (XmlElement f in rows.Count > 0 && rows[0].LocalName == "row" ? rows[0].ChildNodes.OfType<XmlElement>() : rows)
                        SetChecked(this, f);
                    header = false;
                    continue;
                }
                var prop = DataTypes.Property(GetType(), section.LocalName);
                var lines = prop != null && typeof(LinesBase).IsAssignableFrom(prop.PropertyType)
                    ? (LinesBase)prop.GetValue(this, null) : Lines<LinesBase>(section.LocalName);
                lines.Clear();
                foreach (var row in rows)
                {
                    var line = lines.AddNew();
                    foreach (XmlElement f in row.ChildNodes.OfType<XmlElement>()) SetChecked(line, f);
                }
            }
        }

        /// <summary>Sets one value read from XML; a value its field cannot hold is refused as the library refuses it.</summary>
        private void SetChecked(DataObject target, XmlElement f)
        {
            try
            {
                target.SetValue(f.LocalName, f.InnerText);
            }
            catch (Exception ex)
            {
                if (ex is System.Reflection.TargetInvocationException) ex = ex.InnerException;
                throw m_company.Throw(Errors.BadValue, "Invalid value '" + f.InnerText + "' for field " + f.LocalName + " (" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Schema of the object's BOM XML, from its own properties and line collections: BO holds in
        /// sequence AdmInfo, QueryParams (the key), the header (one row) and one section per line collection (rows).
        /// </summary>
        internal string BomSchema()
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("schema", XsdNs);
                Open(w, "BOM", null, "all");
                Open(w, "BO", null, "sequence");
                Open(w, "AdmInfo", "1", "all");
                Leaf(w, "Object", "string");
                Close(w);
                Open(w, "QueryParams", "0", "all");
                if (KeyName != null) Leaf(w, KeyName, "string");
                Close(w);
                Open(w, m_header, "0", "sequence");
                Open(w, "row", "0", "all");
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in DataTypes.Own(GetType()).Where(p => !typeof(LinesBase).IsAssignableFrom(p.PropertyType) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))))
                    if (names.Add(p.Name)) Leaf(w, p.Name, DataTypes.XsdType(p.PropertyType));
                foreach (var kv in m_values.Where(kv => !(kv.Value is LinesBase)))
                    if (names.Add(kv.Key)) Leaf(w, kv.Key, kv.Value == null ? "string" : DataTypes.XsdType(kv.Value.GetType()));
                // the user fields defined for the object's table (CUFD) follow in the header row
                foreach (Field f in UserFields.m_list)
                    if (names.Add(f.Name)) Leaf(w, f.Name, "string");
                Close(w);
                Close(w);
                foreach (var p in DataTypes.Own(GetType()).Where(p => typeof(LinesBase).IsAssignableFrom(p.PropertyType)))
                {
                    Open(w, p.Name, "0", "sequence");
                    Open(w, "row", "0", "all");
                    var item = ((LinesBase)Activator.CreateInstance(p.PropertyType)).ItemType;
                    foreach (var q in DataTypes.Own(item).Where(q => q.PropertyType.IsValueType || q.PropertyType == typeof(string)))
                        Leaf(w, q.Name, DataTypes.XsdType(q.PropertyType));
                    Close(w);
                    Close(w);
                }
                Close(w);
                Close(w);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static void Open(XmlWriter w, string name, string minOccurs, string group)
        {
            w.WriteStartElement("element", XsdNs);
            if (minOccurs != null)
            {
                w.WriteAttributeString("minOccurs", minOccurs);
                w.WriteAttributeString("maxOccurs", "1");
            }
            w.WriteAttributeString("name", name);
            w.WriteStartElement("complexType", XsdNs);
            w.WriteStartElement(group, XsdNs);
        }

        private static void Close(XmlWriter w)
        {
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void Leaf(XmlWriter w, string name, string type)
        {
            w.WriteStartElement("element", XsdNs);
            w.WriteAttributeString("name", name);
            w.WriteAttributeString("minOccurs", "0");
            w.WriteAttributeString("type", type);
            w.WriteEndElement();
        }

        /// <summary>Moves to the object of the browser's current record (its first column is the key).</summary>
        internal virtual void LoadRow(DataRow row)
        {
            GetByKey(row[0]);
        }
    }

    /// <summary>Walks a business object through the records of a recordset, or reads BOM XML into it.</summary>
    public class Browser
    {
        private readonly BusinessObject m_owner;
        private Recordset m_recordset;

        internal Browser(BusinessObject owner)
        {
            m_owner = owner;
        }

        public Recordset Recordset
        {
            get { return m_recordset; }
            set
            {
                m_recordset = value;
                m_recordset.MoveFirst();
                Load();
            }
        }

        public bool EoF
        {
            get { return m_recordset == null || m_recordset.EoF; }
        }

        public void MoveNext()
        {
            m_recordset.MoveNext();
            Load();
        }

        private void Load()
        {
            if (!m_recordset.EoF) m_owner.LoadRow(m_recordset.Current);
        }

        /// <summary>Applies object number index of a BOM document (a file, or the text when XMLAsString is set) onto the object.</summary>
        public void ReadXml(string fileName, int index)
        {
            var company = m_owner.m_company;
            m_owner.ReadBo(BusinessObject.ReadBom(company.XMLAsString ? fileName : System.IO.File.ReadAllText(fileName), index));
        }
    }

    /// <summary>User fields of an object: those CUFD declares for its table, plus any set by name.</summary>
    public class UserFields : Fields
    {
        internal UserFields(Company company, string table, DataObject owner)
        {
            var names = new List<string>();
            if (company != null && company.Connected && table != null)
                foreach (DataRow r in company.Store.Query("select \"AliasID\", \"Descr\", \"TypeID\", \"EditSize\", \"Dflt\" from CUFD where \"TableID\" = @p0 order by \"FieldID\"", table).Rows)
                {
                    string name = "U_" + r["AliasID"];
                    names.Add(name);
                    Add(new Field(name, () => owner.GetValue(name), v => owner.SetValue(name, v))
                    {
                        Description = Convert.ToString(r["Descr"]),
                        Size = Convert.ToInt32(r["EditSize"]),
                        Type = UserFieldsMD.TypeOf(Convert.ToString(r["TypeID"])),
                        DefaultValue = r["Dflt"] is DBNull ? "" : r["Dflt"],
                    });
                }
            // Values set under a U_ name that CUFD does not declare for the table also become user
            // fields here. The library knows only the user fields defined for the table.
            foreach (var kv in owner.m_values.Where(kv => kv.Key.StartsWith("U_", StringComparison.OrdinalIgnoreCase) && !names.Contains(kv.Key)))
            {
                string name = kv.Key;
                Add(new Field(name, () => owner.GetValue(name), v => owner.SetValue(name, v)));
            }
        }

        public Fields Fields
        {
            get { return this; }
        }
    }

    /// <summary>Metadata of one user field (CUFD), moved through by its Browser.</summary>
    public class UserFieldsMD : BusinessObject
    {
        private static readonly string[] TypeIds = { "A", "M", "N", "D", "B" };

        /// <summary>
        /// Add and Update are those of BusinessObject. They keep the object in the store and write
        /// no CUFD row, so a field added this way never shows in UserFields. The library creates
        /// the field in its table.
        /// </summary>
        internal UserFieldsMD(Company company) : base(company, BoObjectTypes.oUserFields)
        {
        }

        internal static BoFieldTypes TypeOf(string typeId)
        {
            int i = Array.IndexOf(TypeIds, typeId);
            return i < 0 ? BoFieldTypes.db_Alpha : (BoFieldTypes)i;
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public BoFieldTypes Type
        {
            get { return Get<BoFieldTypes>("Type"); }
            set { Set("Type", value); }
        }

        /// <summary>Reads the CUFD row named by the record's TableID and FieldID.</summary>
        internal override void LoadRow(DataRow row)
        {
            var t = m_company.Store.Query("select \"AliasID\", \"TypeID\" from CUFD where \"TableID\" = @p0 and \"FieldID\" = @p1",
                row["TableID"], row["FieldID"]);
            if (t.Rows.Count == 0) return;
            var r = t.Rows[0];
            Name = Convert.ToString(r["AliasID"]);
            Type = TypeOf(Convert.ToString(r["TypeID"]));
        }
    }

    /// <summary>The company's user tables (OUTB).</summary>
    public class UserTables
    {
        private readonly Company m_company;
        private readonly List<string> m_names;

        internal UserTables(Company company)
        {
            m_company = company;
            m_names = company.Store.Query("select \"TableName\" from OUTB order by \"TableName\"").Rows
                .Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
        }

        public int Count
        {
            get { return m_names.Count; }
        }

        public UserTable Item(object index)
        {
            string name = index is string ? m_names.FirstOrDefault(n => string.Equals(n, (string)index, StringComparison.OrdinalIgnoreCase)) : m_names[Convert.ToInt32(index)];
            if (name == null) throw m_company.Throw(Errors.NotFound, "No user table " + index);
            return new UserTable(m_company, name);
        }
    }

    /// <summary>A user table: rows of "@TableName" by Code, with Name and its user fields.</summary>
    public class UserTable : BusinessObject
    {
        internal UserTable(Company company, string name) : base(company, BoObjectTypes.oUserTables)
        {
            TableName = name;
            m_header = name;
        }

        public string TableName { get; private set; }

        internal override string FieldTable
        {
            get { return "@" + TableName; }
        }

        public string Code
        {
            get { return Get<string>("Code"); }
            set { Set("Code", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public override int Add()
        {
            return Write(false);
        }

        public override int Update()
        {
            return Write(true);
        }

        private int Write(bool update)
        {
            try
            {
                var store = m_company.Store;
                if (string.IsNullOrEmpty(Code)) return m_company.Fail(Errors.NoKey, "The row's key Code is missing");
                foreach (Field f in UserFields.m_list)
                {
                    object v = f.Value;
                    if (v == null || (v is string && ((string)v).Trim() == "")) continue;
                    try
                    {
                        if (f.Type == BoFieldTypes.db_Date) DataTypes.Convert(v, typeof(DateTime));
                        else if (f.Type == BoFieldTypes.db_Numeric) DataTypes.Convert(v, typeof(int));
                        else if (f.Type == BoFieldTypes.db_Float) DataTypes.Convert(v, typeof(double));
                    }
                    catch (Exception)
                    {
                        return m_company.Fail(Errors.BadValue, "Invalid value '" + DataTypes.ToText(v) + "' for field " + f.Name + " (" + f.Type + ")");
                    }
                }
                string table = "\"@" + TableName.Replace("\"", "\"\"") + "\"";
                bool exists = store.Scalar("select 1 from " + table + " where \"Code\" = @p0", Code) != null;
                if (exists != update)
                    return update ? m_company.Fail(Errors.NotFound, "Row '" + Code + "' not found") : m_company.Fail(Errors.Duplicate, "Row '" + Code + "' already exists");
                store.Upsert("@" + TableName, m_values.Where(kv => !(kv.Value is LinesBase)).ToDictionary(kv => kv.Key, kv => (object)DataTypes.ToText(kv.Value)));
                m_company.m_newKey = Code;
                return m_company.Ok();
            }
            catch (Exception ex)
            {
                return m_company.Fail(Errors.BadValue, ex.Message);
            }
        }

        public override bool GetByKey(params object[] keys)
        {
            var t = m_company.Store.Query("select * from \"@" + TableName.Replace("\"", "\"\"") + "\" where \"Code\" = @p0", DataTypes.ToText(keys[0]));
            if (t.Rows.Count == 0) return false;
            m_values.Clear();
            foreach (DataColumn c in t.Columns)
                if (!(t.Rows[0][c] is DBNull)) m_values[c.ColumnName] = t.Rows[0][c];
            return true;
        }
    }

    /// <summary>Items, with the warehouse lines whose user fields DTW reads.</summary>
    public class Items : BusinessObject
    {
        internal Items(Company company) : base(company, BoObjectTypes.oItems)
        {
        }

        public string ItemCode { get { return Get<string>("ItemCode"); } set { Set("ItemCode", value); } }
        public string ItemName { get { return Get<string>("ItemName"); } set { Set("ItemName", value); } }
        public int ItemsGroupCode { get { return Get<int>("ItemsGroupCode"); } set { Set("ItemsGroupCode", value); } }
        public string InventoryUOM { get { return Get<string>("InventoryUOM"); } set { Set("InventoryUOM", value); } }

        public ItemWarehouseInfo WhsInfo
        {
            get { return Lines<ItemWarehouseInfo>("WhsInfo"); }
        }
    }

    public class ItemWarehouseInfo : Lines<ItemWarehouseInfoLine>
    {
        public UserFields UserFields
        {
            // The user fields are always those of the first warehouse line, or of an empty row
            // when there is none. In the library they belong to the line chosen as current.
            get { return new UserFields(m_company, "ItemWarehouseInfo", Count > 0 ? Items[0] : new Row()); }
        }
    }

    public class ItemWarehouseInfoLine : DataObject
    {
        public string WarehouseCode { get { return Get<string>("WarehouseCode"); } set { Set("WarehouseCode", value); } }
        public double MinimalStock { get { return Get<double>("MinimalStock"); } set { Set("MinimalStock", value); } }
    }

    /// <summary>Business partners, with their contact persons and addresses.</summary>
    public class BusinessPartners : BusinessObject
    {
        internal BusinessPartners(Company company) : base(company, BoObjectTypes.oBusinessPartners)
        {
        }

        public string CardCode { get { return Get<string>("CardCode"); } set { Set("CardCode", value); } }
        public string CardName { get { return Get<string>("CardName"); } set { Set("CardName", value); } }
        public string CardType { get { return Get<string>("CardType"); } set { Set("CardType", value); } }
        public int GroupCode { get { return Get<int>("GroupCode"); } set { Set("GroupCode", value); } }
        public string Phone1 { get { return Get<string>("Phone1"); } set { Set("Phone1", value); } }
        public string EmailAddress { get { return Get<string>("EmailAddress"); } set { Set("EmailAddress", value); } }
        public string Currency { get { return Get<string>("Currency"); } set { Set("Currency", value); } }
        public double CreditLimit { get { return Get<double>("CreditLimit"); } set { Set("CreditLimit", value); } }
        public ContactEmployees ContactEmployees { get { return Lines<ContactEmployees>("ContactEmployees"); } }
        public BPAddresses BPAddresses { get { return Lines<BPAddresses>("BPAddresses"); } }
    }

    /// <summary>Journal entries, kept as any other business object.</summary>
    public class JournalEntries : BusinessObject
    {
        /// <summary>
        /// Nothing is checked before an entry is stored: it has no typed lines and no balance test.
        /// The library refuses an entry whose debits and credits differ.
        /// </summary>
        internal JournalEntries(Company company) : base(company, BoObjectTypes.oJournalEntries)
        {
        }
    }

    public class ContactEmployees : Lines<ContactEmployee> { }

    public class ContactEmployee : DataObject
    {
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string Position { get { return Get<string>("Position"); } set { Set("Position", value); } }
        public string Phone1 { get { return Get<string>("Phone1"); } set { Set("Phone1", value); } }
        public string E_Mail { get { return Get<string>("E_Mail"); } set { Set("E_Mail", value); } }
        public DateTime DateOfBirth { get { return Get<DateTime>("DateOfBirth"); } set { Set("DateOfBirth", value); } }
    }

    public class BPAddresses : Lines<BPAddress> { }

    public class BPAddress : DataObject
    {
        public string AddressName { get { return Get<string>("AddressName"); } set { Set("AddressName", value); } }
        public string AddressType { get { return Get<string>("AddressType"); } set { Set("AddressType", value); } }
        public string Street { get { return Get<string>("Street"); } set { Set("Street", value); } }
        public string City { get { return Get<string>("City"); } set { Set("City", value); } }
        public string ZipCode { get { return Get<string>("ZipCode"); } set { Set("ZipCode", value); } }
        public string Country { get { return Get<string>("Country"); } set { Set("Country", value); } }
    }

    /// <summary>Marketing documents (orders, invoices, ...): header and item lines; the partner must exist.</summary>
    public class Documents : BusinessObject
    {
        internal Documents(Company company, BoObjectTypes type) : base(company, type)
        {
        }

        public int? DocEntry { get { return Get<int?>("DocEntry"); } set { Set("DocEntry", value); } }
        public int? DocNum { get { return Get<int?>("DocNum"); } set { Set("DocNum", value); } }
        public string DocumentSubType { get { return Get<string>("DocumentSubType"); } set { Set("DocumentSubType", value); } }
        public int? Series { get { return Get<int?>("Series"); } set { Set("Series", value); } }
        public string CardCode { get { return Get<string>("CardCode"); } set { Set("CardCode", value); } }
        public string CardName { get { return Get<string>("CardName"); } set { Set("CardName", value); } }
        public DateTime DocDate { get { return Get<DateTime>("DocDate"); } set { Set("DocDate", value); } }
        public DateTime DocDueDate { get { return Get<DateTime>("DocDueDate"); } set { Set("DocDueDate", value); } }
        public string NumAtCard { get { return Get<string>("NumAtCard"); } set { Set("NumAtCard", value); } }
        public string DocCurrency { get { return Get<string>("DocCurrency"); } set { Set("DocCurrency", value); } }
        public double DiscountPercent { get { return Get<double>("DiscountPercent"); } set { Set("DiscountPercent", value); } }
        public string Comments { get { return Get<string>("Comments"); } set { Set("Comments", value); } }
        public Document_Lines Lines { get { return base.Lines<Document_Lines>("Lines"); } }

        /// <summary>
        /// Only the partner and the presence of lines are checked. Item codes and warehouses on the
        /// lines are not checked, whereas the library refuses a line whose item does not exist.
        /// </summary>
        internal override string Check(Store store)
        {
            if (string.IsNullOrEmpty(CardCode)) return "The document's CardCode is missing";
            if (store.Load(((int)BoObjectTypes.oBusinessPartners).ToString(), CardCode) == null) return "Business partner '" + CardCode + "' does not exist";
            if (Lines.Count == 0) return "The document has no lines";
            return null;
        }
    }

    public class Document_Lines : Lines<Document_Line> { }

    public class Document_Line : DataObject
    {
        public string ItemCode { get { return Get<string>("ItemCode"); } set { Set("ItemCode", value); } }
        public string ItemDescription { get { return Get<string>("ItemDescription"); } set { Set("ItemDescription", value); } }
        public double Quantity { get { return Get<double>("Quantity"); } set { Set("Quantity", value); } }
        public double Price { get { return Get<double>("Price"); } set { Set("Price", value); } }
        public double DiscountPercent { get { return Get<double>("DiscountPercent"); } set { Set("DiscountPercent", value); } }
        public string WarehouseCode { get { return Get<string>("WarehouseCode"); } set { Set("WarehouseCode", value); } }
        public DateTime ShipDate { get { return Get<DateTime>("ShipDate"); } set { Set("ShipDate", value); } }
    }
}

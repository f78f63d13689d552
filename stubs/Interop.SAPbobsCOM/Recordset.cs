// Stand-in for the client library's Recordset, Fields, Field and bridge (SBObob) objects: queries
// run on the company's SQLite store.
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace SAPbobsCOM
{
    public interface IRecordset
    {
        void DoQuery(string queryStr);
        bool EoF { get; }
        int RecordCount { get; }
        void MoveNext();
        void MoveFirst();
        Fields Fields { get; }
    }

    public class Recordset : IRecordset
    {
        private readonly Company m_company;
        internal DataTable m_table = new DataTable();
        internal int m_pos;
        private string m_sql;

        internal Recordset(Company company)
        {
            m_company = company;
        }

        internal Recordset(Company company, DataTable table) : this(company)
        {
            m_table = table;
        }

        public void DoQuery(string queryStr)
        {
            try
            {
                m_table = m_company.Store.Query(queryStr);
                m_sql = queryStr;
                m_pos = 0;
            }
            catch (Exception ex)
            {
                throw m_company.Throw(Errors.BadValue, ex.Message);
            }
        }

        public bool EoF
        {
            get { return m_pos >= m_table.Rows.Count; }
        }

        public int RecordCount
        {
            get { return m_table.Rows.Count; }
        }

        public void MoveNext()
        {
            if (m_pos < m_table.Rows.Count) m_pos++;
        }

        public void MoveFirst()
        {
            m_pos = 0;
        }

        internal DataRow Current
        {
            get { return EoF ? null : m_table.Rows[m_pos]; }
        }

        public Fields Fields
        {
            get
            {
                var fields = new Fields();
                foreach (DataColumn c in m_table.Columns)
                {
                    var col = c;
                    fields.Add(new Field(col.ColumnName, () => Current == null || Current[col] is DBNull ? null : Current[col], null)
                        { m_describe = m_sql == null ? null : (Func<object, string>)(v => m_company.Store.ValidValue(m_sql, col.Ordinal, v)) });
                }
                return fields;
            }
        }
    }

    public interface IFields
    {
        int Count { get; }
        Field Item(object index);
    }

    public class Fields : DynamicObject, IFields
    {
        internal readonly List<Field> m_list = new List<Field>();

        internal void Add(Field f)
        {
            m_list.Add(f);
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>A field by position or by name (user fields also without their "U_" prefix).</summary>
        public Field Item(object index)
        {
            if (index is string)
            {
                string name = (string)index;
                var f = m_list.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? m_list.FirstOrDefault(x => string.Equals(x.Name, "U_" + name, StringComparison.OrdinalIgnoreCase));
                // An unknown name throws ArgumentException here, and a position outside the list
                // throws ArgumentOutOfRangeException. The real COM library reports both as
                // COMException.
                if (f == null) throw new ArgumentException("No field named " + name);
                return f;
            }
            return m_list[Convert.ToInt32(index)];
        }

        /// <summary>Late-bound callers also reach Item as an indexed property: Fields.Item[i].</summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = string.Equals(binder.Name, "Item", StringComparison.OrdinalIgnoreCase) ? new Indexer(this) : null;
            return result != null;
        }

        public sealed class Indexer
        {
            private readonly Fields m_fields;

            internal Indexer(Fields fields)
            {
                m_fields = fields;
            }

            public Field this[object index]
            {
                get { return m_fields.Item(index); }
            }
        }
    }

    public interface IField
    {
        string Name { get; }
        object Value { get; set; }
    }

    /// <summary>A value of a recordset row or a user field; late-bound callers reach its members in any case.</summary>
    public class Field : DynamicObject, IField
    {
        private readonly Func<object> m_get;
        private readonly Action<object> m_set;
        internal Func<object, string> m_describe;

        internal Field(string name, Func<object> get, Action<object> set)
        {
            Name = name;
            m_get = get;
            m_set = set;
        }

        public string Name { get; private set; }
        public string Description { get; internal set; }
        public int Size { get; internal set; }
        public BoFieldTypes Type { get; internal set; }
        public object DefaultValue { get; internal set; }

        public object Value
        {
            get { return m_get(); }
            set
            {
                if (m_set == null) throw new InvalidOperationException("Field " + Name + " is read-only");
                m_set(value);
            }
        }

        /// <summary>The description of the value among the valid values of its column, else the value.</summary>
        public string ValidValue
        {
            get { return (m_describe == null ? null : m_describe(Value)) ?? Convert.ToString(Value); }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var p = GetType().GetProperty(binder.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            result = p == null ? null : p.GetValue(this, null);
            return p != null;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (!string.Equals(binder.Name, "Value", StringComparison.OrdinalIgnoreCase)) return false;
            Value = value;
            return true;
        }
    }

    public interface ISBObob
    {
        Recordset GetTableFieldList(string tableName);
    }

    /// <summary>The bridge object: table field lists and exchange rates.</summary>
    public class SBObob : ISBObob
    {
        private readonly Company m_company;

        internal SBObob(Company company)
        {
            m_company = company;
        }

        /// <summary>
        /// One row per field of a table: name, size, type (BoFieldTypes number), default, key ("Y" for the
        /// object's key), related table and description. A store table ("@" user tables) gives its columns;
        /// an object's section (BusinessPartners, ContactEmployees, Orders, Lines, ...) gives the own
        /// properties of its typed class, as its XML schema does. User fields take size, type, default and
        /// description from CUFD. No relations are kept, so the related table is empty.
        /// </summary>
        public Recordset GetTableFieldList(string tableName)
        {
            var store = m_company.Store;
            var table = new DataTable();
            foreach (string c in new[] { "Name", "Size", "Type", "Default", "Key", "RelatedTable", "Description" })
                table.Columns.Add(c, typeof(object));
            string fieldTable = tableName;
            foreach (DataRow r in store.Query("pragma table_info(\"" + tableName.Replace("\"", "\"\"") + "\")").Rows)
            {
                string type = Convert.ToString(r["type"]).ToLowerInvariant();
                if (!Convert.ToString(r["name"]).StartsWith("U_"))
                    table.Rows.Add(r["name"], 0, (int)(type == "integer" ? BoFieldTypes.db_Numeric : type == "real" ? BoFieldTypes.db_Float : BoFieldTypes.db_Alpha),
                        "", Convert.ToInt32(r["pk"]) > 0 ? "Y" : "N", "", "");
            }
            if (table.Rows.Count == 0)
            {
                Type item = null;
                string key = null;
                BoObjectTypes objType;
                var bo = Enum.TryParse("o" + tableName, out objType) ? m_company.GetBusinessObject(objType) as BusinessObject : null;
                if (bo != null)
                {
                    item = bo.GetType();
                    key = bo.KeyName;
                    fieldTable = bo.FieldTable;
                }
                else
                {
                    var t = DataTypes.Find(tableName);
                    if (t != null && typeof(LinesBase).IsAssignableFrom(t)) item = ((LinesBase)Activator.CreateInstance(t)).ItemType;
                    else if (t != null && typeof(DataObject).IsAssignableFrom(t)) item = t;
                    else
                        item = typeof(BusinessObject).Assembly.GetTypes().Where(b => typeof(BusinessObject).IsAssignableFrom(b))
                            .Select(b => DataTypes.Property(b, tableName)).Where(p => p != null && typeof(LinesBase).IsAssignableFrom(p.PropertyType))
                            .Select(p => ((LinesBase)Activator.CreateInstance(p.PropertyType)).ItemType).FirstOrDefault();
                }
                if (item != null)
                    foreach (var p in DataTypes.Own(item).Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                        table.Rows.Add(p.Name, 0, (int)DataTypes.FieldType(p.PropertyType), "", p.Name == key ? "Y" : "N", "", "");
            }
            foreach (DataRow r in store.Query("select \"AliasID\", \"Descr\", \"TypeID\", \"EditSize\", \"Dflt\" from CUFD where \"TableID\" in (@p0, @p1) order by \"FieldID\"",
                tableName, fieldTable).Rows)
                table.Rows.Add("U_" + r["AliasID"], r["EditSize"], (int)UserFieldsMD.TypeOf(Convert.ToString(r["TypeID"])),
                    r["Dflt"] is DBNull ? "" : r["Dflt"], "N", "", r["Descr"] is DBNull ? "" : r["Descr"]);
            if (table.Rows.Count == 0) throw m_company.Throw(Errors.NotFound, "No table " + tableName);
            return new Recordset(m_company, table);
        }

        public void SetCurrencyRate(string currency, DateTime date, double rate, bool ignoreSystemCurrency)
        {
            m_company.Store.Execute("insert or replace into ORTT (\"RateDate\", \"Currency\", \"Rate\") values (@p0, @p1, @p2)",
                date.ToString("yyyy-MM-dd"), currency, rate);
        }
    }
}

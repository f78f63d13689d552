// Stand-in for the client library's company service, general (user-defined object) service and
// business services: one shared mechanism keeps each service's data in the company's store, keyed
// by the properties of the service's params type.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace SAPbobsCOM
{
    /// <summary>
    /// Unlike the real library, which writes each object into the company database's own tables,
    /// the services here keep one XML row per object in the store and number empty int keys from
    /// per-service counters that start at 1. They offer add, get and update, but none of the delete
    /// or list methods that many real services have.
    /// </summary>
    public interface ICompanyService
    {
        AdminInfo GetAdminInfo();
    }

    public class CompanyService : ICompanyService
    {
        private readonly Company m_company;

        internal CompanyService(Company company)
        {
            m_company = company;
        }

        /// <summary>The service class named like the service type; -3000 (service unavailable) where there is none.</summary>
        public object GetBusinessService(ServiceTypes serviceType)
        {
            var t = DataTypeAttribute.Of(serviceType);
            if (t == null || !typeof(ServiceBase).IsAssignableFrom(t))
                throw m_company.Throw(-3000, "Service " + serviceType + " is not available");
            var svc = (ServiceBase)Activator.CreateInstance(t);
            svc.m_company = m_company;
            return svc;
        }

        public GeneralService GetGeneralService(string udoCode)
        {
            var t = m_company.Store.Query("select \"Code\", \"Name\", \"TableName\" from OUDO where \"Code\" = @p0", udoCode);
            if (t.Rows.Count == 0) throw m_company.Throw(Errors.NotFound, "No user-defined object " + udoCode);
            return new GeneralService(m_company, Convert.ToString(t.Rows[0]["Code"]), Convert.ToString(t.Rows[0]["Name"]), Convert.ToString(t.Rows[0]["TableName"]));
        }

        public AdminInfo GetAdminInfo()
        {
            var info = new AdminInfo();
            // Only EnableBranches is filled, read from OADM; the real AdminInfo carries many more
            // company settings, and none of them are set here.
            info.EnableBranches = Convert.ToString(m_company.Store.Scalar("select \"EnableBranches\" from OADM")) == "Y" ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
            return info;
        }
    }

    /// <summary>Names the class that a ServiceTypes or data-interface enum member stands for.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DataTypeAttribute : Attribute
    {
        public DataTypeAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }

        internal static Type Of(Enum member)
        {
            var field = member.GetType().GetField(member.ToString());
            var a = field == null ? null : (DataTypeAttribute)GetCustomAttribute(field, typeof(DataTypeAttribute));
            return a == null ? null : a.Type;
        }
    }

    public interface IAdminInfo
    {
        BoYesNoEnum EnableBranches { get; set; }
    }

    public class AdminInfo : DataObject, IAdminInfo
    {
        public BoYesNoEnum EnableBranches
        {
            get { return Get<BoYesNoEnum>("EnableBranches"); }
            set { Set("EnableBranches", value); }
        }
    }

    /// <summary>Shared behaviour of every service: data interfaces by name, and Add/Update/Get through the store.</summary>
    public abstract class ServiceBase
    {
        internal Company m_company;

        internal abstract Type DataType { get; }
        internal abstract Type ParamsType { get; }

        internal virtual string StoreName
        {
            get { return GetType().Name; }
        }

        /// <summary>The data interface that the enum member names (its DataType attribute).</summary>
        public object GetDataInterface(Enum which)
        {
            var t = DataTypeAttribute.Of(which);
            if (t == null) throw m_company.Throw(Errors.BadValue, "No data interface " + which);
            // A service whose data or params derive from the named type creates its own.
            if (t != DataType && t.IsAssignableFrom(DataType)) t = DataType;
            if (t != ParamsType && t.IsAssignableFrom(ParamsType)) t = ParamsType;
            return DataTypes.Create(t, m_company);
        }

        public object GetDataInterfaceFromXMLString(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var t = DataTypes.Find(doc.DocumentElement.LocalName);
            if (t == null || !typeof(DataObject).IsAssignableFrom(DataTypes.Find(t.Name + "Class") ?? t) || t.IsAssignableFrom(DataType)) t = DataType;
            var data = DataTypes.Create(t, m_company);
            data.ReadXml(doc.DocumentElement);
            return data;
        }

        internal virtual List<string> KeyNames(DataObject source)
        {
            var keys = DataTypes.Own(ParamsType).Select(p => p.Name).ToList();
            return keys.Count > 0 ? keys : new List<string> { "Code" };
        }

        private string KeyOf(DataObject source)
        {
            var values = KeyNames(source).Select(source.Text).ToList();
            if (values.All(v => v == "")) throw m_company.Throw(Errors.NoKey, "The key of " + StoreName + " is missing");
            return string.Join("\t", values);
        }

        internal DataObject GetData(DataObject keys)
        {
            string key = KeyOf(keys);
            string xml = m_company.Store.Load(StoreName, key);
            if (xml == null) throw m_company.Throw(Errors.NotFound, StoreName + ": no entry " + key.Replace("\t", ", "));
            var data = DataTypes.Create(DataType, m_company);
            data.FromXMLString(xml);
            m_company.Ok();
            return data;
        }

        internal DataObject AddData(DataObject data)
        {
            var store = m_company.Store;
            foreach (string k in KeyNames(data))
            {
                var p = DataTypes.Property(ParamsType, k);
                if (p != null && p.PropertyType == typeof(int) && (data.Text(k) == "" || data.Text(k) == "0"))
                    data.SetValue(k, store.NextNumber(StoreName, k));
            }
            string key = KeyOf(data);
            if (store.Load(StoreName, key) != null) throw m_company.Throw(Errors.Duplicate, StoreName + ": entry " + key.Replace("\t", ", ") + " already exists");
            Save(data, key);
            var result = DataTypes.Create(ParamsType, m_company);
            foreach (string k in KeyNames(data)) result.SetValue(k, data.GetValue(k));
            m_company.m_newKey = key;
            m_company.Ok();
            return result;
        }

        internal void UpdateData(DataObject data)
        {
            string key = KeyOf(data);
            if (m_company.Store.Load(StoreName, key) == null) throw m_company.Throw(Errors.NotFound, StoreName + ": no entry " + key.Replace("\t", ", "));
            Save(data, key);
            m_company.Ok();
        }

        /// <summary>Stores the given objects together as one new numbered entry.</summary>
        internal void AddEntry(params DataObject[] parts)
        {
            int n = m_company.Store.NextNumber(StoreName, "Entry");
            m_company.Store.Save(StoreName, n.ToString(), "<Entry>" + string.Concat(parts.Select(p => p.ToXMLString())) + "</Entry>");
            m_company.m_newKey = n.ToString();
            m_company.Ok();
        }

        /// <summary>
        /// The whole object goes into one XML row; the real library writes to the object's own
        /// tables, and here only GeneralService also copies values into the "@" tables.
        /// </summary>
        internal virtual void Save(DataObject data, string key)
        {
            m_company.Store.Save(StoreName, key, data.ToXMLString());
        }
    }

    /// <summary>A business service with its main data and params types.</summary>
    public abstract class Service<TData, TParams> : ServiceBase where TData : class where TParams : class
    {
        internal override Type DataType
        {
            get { return typeof(TData); }
        }

        internal override Type ParamsType
        {
            get { return typeof(TParams); }
        }

        public TData GetByParams(TParams p)
        {
            return (TData)(object)GetData((DataObject)(object)p);
        }

        public TData Get(TParams p)
        {
            return GetByParams(p);
        }

        public TParams Add(TData data)
        {
            return (TParams)(object)AddData((DataObject)(object)data);
        }

        public void Update(TData data)
        {
            UpdateData((DataObject)(object)data);
        }
    }

    /// <summary>Service of one user-defined object (OUDO): data kept by Code or DocEntry, rows also written to its "@" tables.</summary>
    public class GeneralService : Service<GeneralData, GeneralDataParams>
    {
        private readonly string m_code, m_name, m_table;

        /// <summary>
        /// This GeneralService has no Delete, GetList, Close or Cancel, which the real one offers.
        /// </summary>
        internal GeneralService(Company company, string code, string name, string table)
        {
            m_company = company;
            m_code = code;
            m_name = string.IsNullOrEmpty(name) ? code : name;
            m_table = table;
        }

        internal override string StoreName
        {
            get { return "UDO:" + m_code; }
        }

        public new object GetDataInterface(Enum which)
        {
            var o = (DataObject)base.GetDataInterface(which);
            if (o is GeneralData) ((GeneralData)o).m_name = m_name;
            return o;
        }

        public new object GetDataInterfaceFromXMLString(string xml)
        {
            var data = new GeneralData { m_company = m_company, m_name = m_name };
            data.FromXMLString(xml);
            return data;
        }

        internal override List<string> KeyNames(DataObject source)
        {
            return new List<string> { source.Text("Code") != "" || source is GeneralDataParams && source.m_values.ContainsKey("Code") ? "Code" : "DocEntry" };
        }

        public new GeneralData GetByParams(GeneralDataParams p)
        {
            var data = (GeneralData)GetData(p);
            data.m_name = m_name;
            return data;
        }

        public new GeneralDataParams Add(GeneralData data)
        {
            if (data.Text("Code") == "" && data.Text("DocEntry") == "")
            {
                data.SetValue("DocEntry", m_company.Store.NextNumber(StoreName, "DocEntry"));
                if (data.Text("DocNum") == "") data.SetValue("DocNum", data.GetValue("DocEntry"));
            }
            return (GeneralDataParams)AddData(data);
        }

        /// <summary>Also writes the header to "@TableName" and each child collection to its UDO1 table.</summary>
        internal override void Save(DataObject data, string key)
        {
            base.Save(data, key);
            var store = m_company.Store;
            if (!string.IsNullOrEmpty(m_table))
                store.Upsert("@" + m_table, data.m_values.Where(kv => !(kv.Value is LinesBase)).ToDictionary(kv => kv.Key, kv => (object)DataTypes.ToText(kv.Value)));
            foreach (DataRow child in store.Query("select \"TableName\" from UDO1 where \"Code\" = @p0", m_code).Rows)
            {
                string table = Convert.ToString(child[0]);
                var lines = data.m_values.Where(kv => kv.Value is LinesBase && kv.Key.StartsWith(table, StringComparison.OrdinalIgnoreCase)).Select(kv => (LinesBase)kv.Value).FirstOrDefault();
                if (lines == null || store.Columns("@" + table).Count == 0) continue;
                string keyCol = data.Text("Code") != "" ? "Code" : "DocEntry";
                store.Execute("delete from \"@" + table.Replace("\"", "\"\"") + "\" where \"" + keyCol + "\" = @p0", data.Text(keyCol));
                int lineId = 0;
                foreach (var line in lines.Items)
                {
                    var values = line.m_values.Where(kv => !(kv.Value is LinesBase)).ToDictionary(kv => kv.Key, kv => (object)DataTypes.ToText(kv.Value));
                    values[keyCol] = data.Text(keyCol);
                    values["LineId"] = ++lineId;
                    store.Upsert("@" + table, values);
                }
            }
        }
    }

    public interface IGeneralData
    {
        object GetProperty(string name);
        void SetProperty(string name, object value);
    }

    /// <summary>Data of a user-defined object; its XML root is the object's name.</summary>
    public class GeneralData : DataObject, IGeneralData
    {
        /// <summary>
        /// No Child method is defined here, unlike the real GeneralData; child rows are written
        /// only from line collections already held among the values.
        /// </summary>
        internal string m_name = "GeneralData";

        internal override string XmlName
        {
            get { return m_name; }
        }

        internal override void ReadXml(XmlElement e)
        {
            m_name = e.LocalName;
            base.ReadXml(e);
        }

        public object GetProperty(string name)
        {
            return GetValue(name);
        }

        public void SetProperty(string name, object value)
        {
            SetValue(name, value);
        }
    }

    public class GeneralDataParams : DataObject
    {
        public object GetProperty(string name)
        {
            return GetValue(name);
        }

        public void SetProperty(string name, object value)
        {
            SetValue(name, value);
        }
    }
}

// Stand-in for the COM+ administration catalog (COMAdmin.COMAdminCatalog and
// COMAdminCatalogCollection): a catalog kept in memory for the life of the program. Collections
// are read with Populate; Add and Remove stay pending until SaveChanges; ImportComponent adds a
// component to a saved application. No COM+ application is really hosted or started.
// Built inside the DTW assembly: the interfaces it implements are DTW's own embedded interop
// types (003_DTW/src/COMAdmin/COMAdmin.cs), which another assembly cannot see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace COMAdmin
{
    public class COMAdminCatalog : ICOMAdminCatalog
    {
        private readonly CatalogObject m_root = new CatalogObject("Root");

        public string Server { get; private set; }

        public object Connect(string bstrCatalogServerName)
        {
            Server = bstrCatalogServerName;
            return new COMAdminCatalogCollection(m_root.Children("Root"));
        }

        public object GetCollection(string bstrCollName)
        {
            return new COMAdminCatalogCollection(m_root.Children(bstrCollName));
        }

        public void ImportComponent(string bstrApplIDOrName, string bstrCLSIDOrProgID)
        {
            CatalogObject component = new CatalogObject(bstrCLSIDOrProgID);
            component["Name"] = bstrCLSIDOrProgID;
            FindApplication(bstrApplIDOrName).Children("Components").Add(component);
        }

        public void ShutdownApplication(string bstrApplIDOrName)
        {
            FindApplication(bstrApplIDOrName);
        }

        public void StartApplication(string bstrApplIDOrName)
        {
            FindApplication(bstrApplIDOrName);
        }

        /// <summary>
        /// A saved application by its key or its name.
        /// </summary>
        private CatalogObject FindApplication(string idOrName)
        {
            CatalogObject app = m_root.Children("Applications").Find(o => string.Equals(Convert.ToString(o.Key), idOrName, StringComparison.OrdinalIgnoreCase) || string.Equals(Convert.ToString(o.Name), idOrName, StringComparison.OrdinalIgnoreCase));
            if (app == null)
            {
                throw new COMException("The application '" + idOrName + "' does not exist in the catalog.");
            }
            return app;
        }
    }

    public class COMAdminCatalogCollection : ICatalogCollection
    {
        private readonly List<CatalogObject> m_saved;
        private List<CatalogObject> m_items = new List<CatalogObject>();

        internal COMAdminCatalogCollection(List<CatalogObject> saved)
        {
            m_saved = saved;
        }

        public object this[int lIndex]
        {
            get { return m_items[lIndex]; }
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public bool AddEnabled
        {
            get { return true; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        public void Populate()
        {
            m_items = new List<CatalogObject>(m_saved);
        }

        /// <summary>
        /// A new entry with a new key; it is kept once SaveChanges runs.
        /// </summary>
        public object Add()
        {
            CatalogObject item = new CatalogObject(Guid.NewGuid().ToString("B").ToUpperInvariant());
            m_items.Add(item);
            return item;
        }

        public void Remove(int lIndex)
        {
            m_items.RemoveAt(lIndex);
        }

        /// <summary>
        /// Keeps the entries as they stand; gives the number of entries added or removed.
        /// </summary>
        public int SaveChanges()
        {
            int changed = m_items.FindAll(o => !m_saved.Contains(o)).Count + m_saved.FindAll(o => !m_items.Contains(o)).Count;
            m_saved.Clear();
            m_saved.AddRange(m_items);
            return changed;
        }

        /// <summary>
        /// The collection named bstrCollName under the entry whose key is varObjectKey.
        /// </summary>
        public object GetCollection(string bstrCollName, object varObjectKey)
        {
            CatalogObject parent = m_items.Find(o => Equals(o.Key, varObjectKey));
            if (parent == null)
            {
                throw new COMException("No entry has the key '" + varObjectKey + "'.");
            }
            return new COMAdminCatalogCollection(parent.Children(bstrCollName));
        }
    }

    /// <summary>
    /// One catalog entry: its key, its named property values and its child collections.
    /// </summary>
    internal class CatalogObject : ICatalogObject
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<CatalogObject>> m_children = new Dictionary<string, List<CatalogObject>>(StringComparer.OrdinalIgnoreCase);

        public CatalogObject(object key)
        {
            Key = key;
        }

        public object this[string bstrPropName]
        {
            get
            {
                object value;
                return m_values.TryGetValue(bstrPropName, out value) ? value : null;
            }
            set { m_values[bstrPropName] = value; }
        }

        public object Key { get; private set; }

        public object Name
        {
            get { return this["Name"]; }
        }

        public List<CatalogObject> Children(string name)
        {
            List<CatalogObject> list;
            if (!m_children.TryGetValue(name, out list))
            {
                list = new List<CatalogObject>();
                m_children.Add(name, list);
            }
            return list;
        }
    }
}

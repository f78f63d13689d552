// Stand-in for the ERP server behind the client library: each company is one SQLite file,
// <root>/<Server>/<CompanyDB>.db, made from schema.sql the first time it is opened.
// <root> is the ERP_STORE_ROOT environment variable, else the working directory.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SAPbobsCOM
{
    /// <summary>
    /// One SQLite connection, with at most one transaction open at a time, takes the place of the
    /// company database server that the real library reaches. Dispose rolls back any transaction
    /// still open before it closes the connection.
    /// </summary>
    internal sealed class Store : IDisposable
    {
        private readonly SqliteConnection m_conn;
        private SqliteTransaction m_tx;

        private Store(SqliteConnection conn)
        {
            m_conn = conn;
        }

        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("ERP_STORE_ROOT") ?? Directory.GetCurrentDirectory(); }
        }

        public static string PathOf(string server, string companyDb)
        {
            string folder = SafeName(string.IsNullOrEmpty(server) ? "local" : server);
            return Path.Combine(Path.Combine(Root, folder), SafeName(companyDb) + ".db");
        }

        private static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new[] { ':', '\\', '/' }))
                name = name.Replace(c, '_');
            return name;
        }

        public static Store Open(string server, string companyDb)
        {
            string file = PathOf(server, companyDb);
            bool isNew = !File.Exists(file);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var conn = new SqliteConnection("Data Source=" + file + ";Default Timeout=30");
            conn.Open();
            var store = new Store(conn);
            if (isNew)
            {
                using (var s = typeof(Store).Assembly.GetManifestResourceStream("SAPbobsCOM.schema.sql"))
                using (var r = new StreamReader(s))
                    store.Execute(r.ReadToEnd());
                store.Execute("insert into OADM (\"CompnyName\") values (@p0)", companyDb);
            }
            return store;
        }

        public bool InTransaction
        {
            get { return m_tx != null; }
        }

        public void Begin()
        {
            m_tx = m_conn.BeginTransaction();
        }

        public void End(bool commit)
        {
            if (m_tx == null) return;
            if (commit) m_tx.Commit(); else m_tx.Rollback();
            m_tx.Dispose();
            m_tx = null;
        }

        private SqliteCommand Command(string sql, object[] args)
        {
            var cmd = new SqliteCommand(sql, m_conn, m_tx);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        public DataTable Query(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args))
            using (var reader = cmd.ExecuteReader())
            {
                var table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table;
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args))
            {
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        public int Execute(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>The description of a value among the valid values (VLV) of the table column behind a column of sql's result; null when it has none.</summary>
        public string ValidValue(string sql, int column, object value)
        {
            DataRow source;
            using (var cmd = Command(sql, new object[0]))
            using (var reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                source = reader.GetSchemaTable().Rows[column];
            return (string)Scalar("select \"Descr\" from VLV where \"TableName\" = @p0 and \"Column\" = @p1 and \"Value\" = @p2",
                source["BaseTableName"], source["BaseColumnName"], Convert.ToString(value));
        }

        /// <summary>Column names of a table, empty when the table does not exist.</summary>
        public List<string> Columns(string table)
        {
            return Query("pragma table_info(\"" + table.Replace("\"", "\"\"") + "\")").Rows
                .Cast<DataRow>().Select(r => Convert.ToString(r["name"])).ToList();
        }

        /// <summary>Inserts or replaces one row, keeping only the values whose names are columns of the table.</summary>
        public void Upsert(string table, IDictionary<string, object> values)
        {
            var cols = Columns(table);
            var used = values.Where(kv => cols.Any(c => string.Equals(c, kv.Key, StringComparison.OrdinalIgnoreCase))).ToList();
            if (used.Count == 0) return;
            string sql = "insert or replace into \"" + table.Replace("\"", "\"\"") + "\" (" +
                string.Join(", ", used.Select(kv => "\"" + kv.Key + "\"")) + ") values (" +
                string.Join(", ", used.Select((kv, i) => "@p" + i)) + ")";
            Execute(sql, used.Select(kv => kv.Value).ToArray());
        }

        /// <summary>Business-object storage: one row per object type and key, holding the object's XML.</summary>
        public string Load(string objType, string key)
        {
            return (string)Scalar("select \"Xml\" from OBOS where \"ObjType\" = @p0 and \"ObjKey\" = @p1", objType, key);
        }

        public void Save(string objType, string key, string xml)
        {
            Execute("insert or replace into OBOS (\"ObjType\", \"ObjKey\", \"Xml\") values (@p0, @p1, @p2)", objType, key, xml);
        }

        public int NextNumber(string objType, string column)
        {
            Execute("insert or ignore into ONNM (\"ObjType\", \"Field\", \"Last\") values (@p0, @p1, 0)", objType, column);
            Execute("update ONNM set \"Last\" = \"Last\" + 1 where \"ObjType\" = @p0 and \"Field\" = @p1", objType, column);
            return Convert.ToInt32(Scalar("select \"Last\" from ONNM where \"ObjType\" = @p0 and \"Field\" = @p1", objType, column));
        }

        public void Dispose()
        {
            End(false);
            m_conn.Dispose();
        }
    }
}

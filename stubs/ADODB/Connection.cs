// Stand-in for the ADO data-access library (ADODB): a connection to the data file named by
// "Data Source" in ConnectionString, kept as an SQLite database. When the file holds no tables
// yet, the schema script of the same name with the extension ".sql" beside the program makes them.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Connection
    {
        internal SqliteConnection Db;

        public string Provider { get; set; }

        public string ConnectionString { get; set; }

        public void Open()
        {
            if (Db != null)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is open.");
            }
            string file = DataSource();
            Db = new SqliteConnection("Data Source=" + file + ";Version=3;");
            Db.Open();
            using (SqliteCommand count = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'", Db))
            {
                if (Convert.ToInt64(count.ExecuteScalar()) == 0)
                {
                    string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileNameWithoutExtension(file) + ".sql");
                    using (SqliteCommand create = new SqliteCommand(File.ReadAllText(script), Db))
                    {
                        create.ExecuteNonQuery();
                    }
                }
            }
        }

        public void Close()
        {
            if (Db == null)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
            Db.Close();
            Db = null;
        }

        internal SqliteConnection Open(string caller)
        {
            if (Db == null)
            {
                throw new InvalidOperationException(caller + ": the connection is closed.");
            }
            return Db;
        }

        private string DataSource()
        {
            foreach (string part in (ConnectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(eq + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
                }
            }
            throw new ArgumentException("The connection string names no Data Source.");
        }
    }
}

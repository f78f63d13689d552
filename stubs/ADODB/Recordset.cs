// Stand-in for the ADO data-access library (ADODB): a recordset over one table of the data file
// (or over the rows a command returned). Rows are read into memory; AddNew, a field change,
// Update and Delete write through to the file. Moving, AddNew, Filter, Find and Requery first save
// a pending change, as ADO does. Filter and Find take criteria such as "col = 3" or
// "col = 'text' and col2 = 'x'"; text compares without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Recordset
    {
        private const string NoCurrentRecord = "Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.";

        private Connection m_conn;
        private string m_table;
        private string m_sql;
        private KeyValuePair<string, object>[] m_params;
        private bool m_open;
        private string[] m_names;
        private Type[] m_types;
        private List<Row> m_rows = new List<Row>();
        private List<Row> m_view = new List<Row>();
        private int m_pos;
        private object m_filter = FilterGroupEnum.adFilterNone;
        private Row m_edit;
        private object[] m_editValues;
        private bool[] m_changed;

        private class Row
        {
            public long Id;
            public object[] Values;
            public bool Deleted;
        }

        public Recordset()
        {
            Fields = new Fields(this);
        }

        public Fields Fields { get; private set; }

        public int State
        {
            get { return m_open ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; }
        }

        public bool EOF
        {
            get { CheckOpen(); return m_pos >= m_view.Count; }
        }

        public bool BOF
        {
            get { CheckOpen(); return m_view.Count == 0 || m_pos < 0; }
        }

        /// <summary>
        /// Source is a table name when Options is adCmdTable, otherwise an SQL query.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            if (m_open)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is open.");
            }
            // CursorType and LockType are ignored here. Rows are always read once into memory, and
            // changes made by others show only after Requery. Only a table source can be updated.
            // ADO honours the cursor and lock types and can also update the rows of a query.
            m_conn = (Connection)ActiveConnection;
            if (Options == (int)CommandTypeEnum.adCmdTable)
            {
                m_table = Convert.ToString(Source);
                m_sql = "SELECT rowid, * FROM \"" + m_table.Replace("\"", "\"\"") + "\"";
            }
            else
            {
                m_sql = Convert.ToString(Source);
            }
            m_params = new KeyValuePair<string, object>[0];
            Load();
        }

        /// <summary>
        /// Runs sql with its parameters; a statement that returns no rows leaves the recordset closed.
        /// </summary>
        internal int Execute(Connection conn, string sql, KeyValuePair<string, object>[] parameters)
        {
            m_conn = conn;
            m_sql = sql;
            m_params = parameters;
            return Load();
        }

        public object Filter
        {
            get { return m_filter; }
            set
            {
                Commit();
                m_filter = value;
                ApplyFilter();
            }
        }

        public void Find(string Criteria, int SkipRecords, SearchDirectionEnum SearchDirection, object Start)
        {
            Commit();
            // Clauses joined by "and" are accepted here. ADO's Find takes a criterion on a single
            // column only and refuses a compound one.
            Criteria criteria = new Criteria(Criteria, this);
            // A start of 1 is the first record; anything else searches on from the current one.
            int i = (Convert.ToInt32(Start) == 1 ? 0 : m_pos) + SkipRecords;
            while (i < m_view.Count && (m_view[i].Deleted || !criteria.Match(m_view[i].Values)))
            {
                i++;
            }
            m_pos = i;
        }

        public void MoveFirst()
        {
            Commit();
            CheckNotEmpty();
            m_pos = NextRow(-1);
        }

        public void MoveNext()
        {
            Commit();
            if (EOF)
            {
                throw new InvalidOperationException(NoCurrentRecord);
            }
            m_pos = NextRow(m_pos);
        }

        public void MoveLast()
        {
            Commit();
            CheckNotEmpty();
            int i = m_view.Count - 1;
            while (i > 0 && m_view[i].Deleted)
            {
                i--;
            }
            m_pos = i;
        }

        public void AddNew()
        {
            Commit();
            if (m_table == null)
            {
                throw new InvalidOperationException("The recordset cannot be updated.");
            }
            Row row = new Row { Values = new object[m_names.Length] };
            for (int i = 0; i < row.Values.Length; i++)
            {
                row.Values[i] = DBNull.Value;
            }
            m_rows.Add(row);
            m_view.Add(row);
            m_pos = m_view.Count - 1;
            BeginEdit(row);
        }

        public void Update()
        {
            Commit();
        }

        public void Delete(AffectEnum AffectRecords)
        {
            Row row = Current();
            if (row.Id != 0)
            {
                SqliteCommand cmd = new SqliteCommand("DELETE FROM \"" + m_table.Replace("\"", "\"\"") + "\" WHERE rowid = @rowid", m_conn.Open("Delete"));
                cmd.Parameters.AddWithValue("@rowid", row.Id);
                using (cmd)
                {
                    cmd.ExecuteNonQuery();
                }
            }
            row.Deleted = true;
            m_edit = null;
        }

        public void Requery()
        {
            Commit();
            Load();
        }

        public void Close()
        {
            CheckOpen();
            m_open = false;
            // A pending edit is dropped without being saved. ADO refuses Close while an edit is in
            // progress until Update or CancelUpdate is called.
            m_edit = null;
            m_rows.Clear();
            m_view.Clear();
        }

        internal int ColumnIndex(string name)
        {
            CheckOpen();
            for (int i = 0; i < m_names.Length; i++)
            {
                if (string.Equals(m_names[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + name);
        }

        internal object GetValue(int column)
        {
            Row row = Current();
            return row == m_edit ? m_editValues[column] : row.Values[column];
        }

        internal void SetValue(int column, object value)
        {
            Row row = Current();
            if (m_table == null)
            {
                throw new InvalidOperationException("The recordset cannot be updated.");
            }
            if (row != m_edit)
            {
                BeginEdit(row);
            }
            m_editValues[column] = Coerce(value, m_types[column]);
            m_changed[column] = true;
        }

        internal Type ColumnType(int column)
        {
            return m_types[column];
        }

        /// <summary>
        /// Turns a stored or assigned value into the column's type: whole numbers for INTEGER,
        /// true/false for BIT, doubles for REAL, text otherwise; null stays DBNull.
        /// </summary>
        internal static object Coerce(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            string text = value as string;
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool) && text != null)
            {
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return number != 0;
                }
                return bool.Parse(text.Trim());
            }
            if (text != null)
            {
                value = text.Trim();
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static Type TypeOf(string declared)
        {
            declared = (declared ?? "").ToUpperInvariant();
            if (declared.Contains("BIT") || declared.Contains("BOOL"))
            {
                return typeof(bool);
            }
            if (declared.Contains("INT"))
            {
                return typeof(int);
            }
            if (declared.Contains("REAL") || declared.Contains("DOUB") || declared.Contains("FLOA"))
            {
                return typeof(double);
            }
            return typeof(string);
        }

        private int Load()
        {
            SqliteCommand cmd = new SqliteCommand(m_sql, m_conn.Open("Open"));
            foreach (KeyValuePair<string, object> parameter in m_params)
            {
                cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
            }
            using (cmd)
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                if (reader.FieldCount == 0)
                {
                    m_open = false;
                    return reader.RecordsAffected;
                }
                int first = m_table == null ? 0 : 1;
                m_names = new string[reader.FieldCount - first];
                m_types = new Type[m_names.Length];
                for (int i = 0; i < m_names.Length; i++)
                {
                    m_names[i] = reader.GetName(i + first);
                    // Only four types are told apart, so a column declared DATE or DATETIME is
                    // read as text. ADO gives the value of a date field as a date.
                    m_types[i] = TypeOf(reader.GetDataTypeName(i + first));
                }
                m_rows.Clear();
                while (reader.Read())
                {
                    Row row = new Row { Id = first == 1 ? reader.GetInt64(0) : -1, Values = new object[m_names.Length] };
                    for (int i = 0; i < m_names.Length; i++)
                    {
                        row.Values[i] = Coerce(reader.GetValue(i + first), m_types[i]);
                    }
                    m_rows.Add(row);
                }
            }
            m_open = true;
            m_edit = null;
            ApplyFilter();
            return -1;
        }

        private void ApplyFilter()
        {
            CheckOpen();
            m_rows.RemoveAll(r => r.Deleted);
            // Only a string of clauses joined by "and" filters the rows. Any other value, such as
            // a FilterGroupEnum constant or an array of bookmarks, shows every row. OR and LIKE
            // are not understood either, though ADO's Filter supports all of these.
            string text = m_filter as string;
            Criteria criteria = string.IsNullOrEmpty(text) ? null : new Criteria(text, this);
            m_view = m_rows.FindAll(r => criteria == null || criteria.Match(r.Values));
            m_pos = 0;
        }

        private void BeginEdit(Row row)
        {
            m_edit = row;
            m_editValues = (object[])row.Values.Clone();
            m_changed = new bool[m_names.Length];
        }

        /// <summary>
        /// Saves the pending new or changed row: INSERT or UPDATE of the changed columns, with the
        /// values as parameters. A new row is read back, so defaults of the file show.
        /// </summary>
        private void Commit()
        {
            if (m_edit == null)
            {
                return;
            }
            string table = "\"" + m_table.Replace("\"", "\"\"") + "\"";
            SqliteCommand cmd = new SqliteCommand();
            cmd.Connection = m_conn.Open("Update");
            List<string> columns = new List<string>();
            for (int i = 0; i < m_names.Length; i++)
            {
                if (m_changed[i])
                {
                    columns.Add("\"" + m_names[i].Replace("\"", "\"\"") + "\"");
                    object value = m_editValues[i];
                    cmd.Parameters.AddWithValue("@p" + i, value is bool ? ((bool)value ? 1L : 0L) : value);
                }
            }
            List<string> names = new List<string>();
            foreach (SqliteParameter parameter in cmd.Parameters)
            {
                names.Add(parameter.ParameterName);
            }
            using (cmd)
            {
                if (m_edit.Id == 0)
                {
                    cmd.CommandText = columns.Count == 0
                        ? "INSERT INTO " + table + " DEFAULT VALUES"
                        : "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", names) + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "SELECT last_insert_rowid()";
                    m_edit.Id = Convert.ToInt64(cmd.ExecuteScalar());
                    cmd.CommandText = "SELECT * FROM " + table + " WHERE rowid = @rowid";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@rowid", m_edit.Id);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        reader.Read();
                        for (int i = 0; i < m_names.Length; i++)
                        {
                            m_editValues[i] = Coerce(reader.GetValue(i), m_types[i]);
                        }
                    }
                }
                else if (columns.Count > 0)
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        columns[i] += " = " + names[i];
                    }
                    cmd.CommandText = "UPDATE " + table + " SET " + string.Join(", ", columns) + " WHERE rowid = @rowid";
                    cmd.Parameters.AddWithValue("@rowid", m_edit.Id);
                    cmd.ExecuteNonQuery();
                }
            }
            m_edit.Values = m_editValues;
            m_edit = null;
        }

        private Row Current()
        {
            CheckOpen();
            if (m_pos < 0 || m_pos >= m_view.Count || m_view[m_pos].Deleted)
            {
                throw new InvalidOperationException(NoCurrentRecord);
            }
            return m_view[m_pos];
        }

        private int NextRow(int from)
        {
            int i = from + 1;
            while (i < m_view.Count && m_view[i].Deleted)
            {
                i++;
            }
            return i;
        }

        private void CheckNotEmpty()
        {
            if (BOF && EOF)
            {
                throw new InvalidOperationException(NoCurrentRecord);
            }
        }

        private void CheckOpen()
        {
            if (!m_open)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
        }

        /// <summary>
        /// Clauses "column op value" joined by "and"; op is =, &lt;&gt;, &lt;, &gt;, &lt;= or &gt;=; the value
        /// is 'quoted text' (with '' for a quote), #date# or a bare word or number.
        /// </summary>
        private class Criteria
        {
            private static readonly Regex Clause = new Regex(@"^\s*\[?(\w+)\]?\s*(<=|>=|<>|=|<|>)\s*(.*?)\s*$", RegexOptions.Singleline);
            private readonly List<int> m_columns = new List<int>();
            private readonly List<string> m_ops = new List<string>();
            private readonly List<object> m_values = new List<object>();

            public Criteria(string text, Recordset rs)
            {
                foreach (string part in SplitAnd(text))
                {
                    Match m = Clause.Match(part);
                    if (!m.Success)
                    {
                        throw new ArgumentException("Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another: " + text);
                    }
                    int column = rs.ColumnIndex(m.Groups[1].Value);
                    string literal = m.Groups[3].Value;
                    if (literal.Length >= 2 && (literal[0] == '\'' && literal[literal.Length - 1] == '\'' || literal[0] == '#' && literal[literal.Length - 1] == '#'))
                    {
                        literal = literal.Substring(1, literal.Length - 2).Replace("''", "'");
                    }
                    m_columns.Add(column);
                    m_ops.Add(m.Groups[2].Value);
                    m_values.Add(Coerce(literal, rs.ColumnType(column)));
                }
            }

            public bool Match(object[] values)
            {
                for (int i = 0; i < m_columns.Count; i++)
                {
                    object value = values[m_columns[i]];
                    if (value is DBNull)
                    {
                        return false;
                    }
                    int c = value is string
                        ? string.Compare((string)value, (string)m_values[i], StringComparison.OrdinalIgnoreCase)
                        : Comparer.DefaultInvariant.Compare(value, m_values[i]);
                    bool ok;
                    switch (m_ops[i])
                    {
                        case "=": ok = c == 0; break;
                        case "<>": ok = c != 0; break;
                        case "<": ok = c < 0; break;
                        case ">": ok = c > 0; break;
                        case "<=": ok = c <= 0; break;
                        default: ok = c >= 0; break;
                    }
                    if (!ok)
                    {
                        return false;
                    }
                }
                return true;
            }

            private static List<string> SplitAnd(string text)
            {
                List<string> parts = new List<string>();
                bool quoted = false;
                int start = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '\'')
                    {
                        quoted = !quoted;
                    }
                    else if (!quoted && i + 5 <= text.Length && i > 0 && char.IsWhiteSpace(text[i - 1])
                        && string.Compare(text, i, "and", 0, 3, StringComparison.OrdinalIgnoreCase) == 0 && char.IsWhiteSpace(text[i + 3]))
                    {
                        parts.Add(text.Substring(start, i - start));
                        start = i + 3;
                    }
                }
                parts.Add(text.Substring(start));
                return parts;
            }
        }
    }

    public class Fields
    {
        private readonly Recordset m_rs;

        internal Fields(Recordset rs)
        {
            m_rs = rs;
        }

        /// <summary>
        /// A field by name, without regard to case.
        /// </summary>
        public Field this[string Name]
        {
            // Fields are looked up only by name here; ADO's Fields collection also takes an
            // ordinal index.
            get { return new Field(m_rs, m_rs.ColumnIndex(Name)); }
        }
    }

    public class Field
    {
        private readonly Recordset m_rs;
        private readonly int m_column;

        internal Field(Recordset rs, int column)
        {
            m_rs = rs;
            m_column = column;
        }

        public object Value
        {
            get { return m_rs.GetValue(m_column); }
            set { m_rs.SetValue(m_column, value); }
        }
    }
}

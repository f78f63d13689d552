// Stand-in for the ADO data-access library (ADODB): a command run on the data file. Its
// parameters are the @names in CommandText, in order of first use, as the provider describes them
// when the text is set; they are read by position or by name.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ADODB
{
    public class Command
    {
        private string m_text;

        public Command()
        {
            Parameters = new Parameters(null);
        }

        public Connection ActiveConnection { get; set; }

        public string CommandText
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Parameters = new Parameters(value);
            }
        }

        public Parameters Parameters { get; private set; }

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size)
        {
            return new Parameter(Name);
        }

        /// <summary>
        /// Returns the rows the command gives, or a closed recordset for a statement without rows.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, object Parameters, int Options)
        {
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
            foreach (Parameter parameter in this.Parameters.List)
            {
                values.Add(new KeyValuePair<string, object>(parameter.Name, parameter.Value ?? DBNull.Value));
            }
            Recordset rs = new Recordset();
            RecordsAffected = rs.Execute(ActiveConnection, m_text, values.ToArray());
            return rs;
        }
    }

    public class Parameters
    {
        internal readonly List<Parameter> List = new List<Parameter>();

        internal Parameters(string commandText)
        {
            // Quoted text is skipped, so an '@' inside a string literal is no parameter.
            foreach (Match m in Regex.Matches(commandText ?? "", @"'(?:[^']|'')*'|(@\w+)"))
            {
                string name = m.Groups[1].Value;
                if (name.Length > 0 && !List.Exists(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    List.Add(new Parameter(name));
                }
            }
        }

        public Parameter this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                {
                    return List[Convert.ToInt32(Index)];
                }
                Parameter found = List.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + name);
                }
                return found;
            }
        }
    }

    public class Parameter
    {
        internal Parameter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }
}

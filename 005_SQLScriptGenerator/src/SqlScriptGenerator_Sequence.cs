/*
 * Lists, reads and scripts SQL Server sequences through the inherited ODBC connection m_conn.
 * Every public method first checks that the server's major version is at least 11, and otherwise
 * returns an empty list or null. GetObjectDefinition reads one sequence into a SqlObject_Sequence,
 * picking the reader getter for the bounds from the base type name. GenerateScript builds a CREATE
 * SEQUENCE statement from that object. Drop scripts are not produced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;


namespace SQLScriptGenerator
{
    internal class SqlScriptGenerator_Sequence : SqlScriptGeneratorBase
    {


        public SqlScriptGenerator_Sequence()
            : base(enum_SqlObjectType.Sequence)
        {

        }
        /// <summary>
        /// Same check as in the FileTable generator. For example, "11.0.2100.60" yields 11 and
        /// passes, while "10.50.1600.1" yields 10 and fails. A result with no rows leaves arrValues
        /// null, and the index throws.
        /// </summary>
        private bool IsDBVersionCompatible()
        {
            string strSql = "SELECT SERVERPROPERTY('ProductVersion')";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;
            OdbcDataReader DBReader = dbCommand.ExecuteReader();
            string[] arrValues = null;
            while (DBReader.Read())
            {
                string strVAlue = DBReader.GetString(0);
                arrValues = strVAlue.Split(new Char[] { '.' });
            }
            DBReader.Close();
            int iMajorPart = Convert.ToInt32(arrValues[0]);
            if (iMajorPart >= 11)
            {
                return true;
            }
            return false;
        }

        public override List<SqlObjectName> ListAllObjectNames()
        {
            List<SqlObjectName> AllSCNames = new List<SqlObjectName>();
            if (!IsDBVersionCompatible())
            {
                return AllSCNames;
            }

            // Here ss is sys.sequences and sc is sys.schemas. Column 0 is therefore the sequence
            // name and column 1 the schema, which is the order they are read below.
            string strSql = "select ss.name, sc.name from sys.sequences ss inner join sys.schemas sc on ss.schema_id = sc.schema_id";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;

            OdbcDataReader DBReader = dbCommand.ExecuteReader();
            while (DBReader.Read())
            {
                string tableName = DBReader.GetString(0);
                string schemaName = DBReader.GetString(1);

                AllSCNames.Add(new SqlObjectName(schemaName, tableName));
            }

            DBReader.Close();

            return AllSCNames;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_strName)
        {
            if (!IsDBVersionCompatible())
            {
                return null;
            }

            SqlObject_Sequence seqObject = new SqlObject_Sequence();
            seqObject.Name = p_strName;

            // The type join yields the base type's name, such as int or decimal, in column 8. That
            // name drives how the bounds are read below.
            string strSql = @"select ss.name, sc.name, ss.start_value, ss.increment,
                                                            ss.minimum_value,ss.maximum_value, ss.is_cycling,ss.is_cached, st.name, ss.cache_size
                                                            from sys.sequences ss inner join sys.schemas sc on ss.schema_id = sc.schema_id
                                                             inner join sys.types st on ss.system_type_id = st.user_type_id where ss.name = ?
                                                             and sc.name = ?";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;

            // Parameters bind to the ? markers by position. Name part [1] goes to ss.name first,
            // and the schema part [0] goes to sc.name second.
            dbCommand.Parameters.AddWithValue("@P1", p_strName[1]);
            dbCommand.Parameters.AddWithValue("@P2", p_strName[0]);
            OdbcDataReader DBReader = dbCommand.ExecuteReader();


            if (DBReader.Read())
            {
                // Start and increment are read as Int64 for every base type.
                seqObject.StartData = DBReader.GetInt64(2);
                seqObject.IncrementData = DBReader.GetInt64(3);
                seqObject.Cached = DBReader.GetBoolean(7);
                seqObject.Cycle = DBReader.GetBoolean(6);
                seqObject.SequenceType = DBReader.GetString(8);
                // A NULL cache_size is stored as 0, so the script omits the size.
                if (!DBReader.IsDBNull(9))
                {
                    seqObject.CacheSize = DBReader.GetInt32(9);
                }
                else
                {
                    seqObject.CacheSize = 0;
                }
                // The getter has to match the bound columns' type, so it is chosen by base type
                // name. The four integer types widen into the Int64 pair, and numeric and decimal
                // go into the decimal pair.
                if (seqObject.SequenceType == "tinyint")
                {
                    seqObject.MinDataForInterger = DBReader.GetByte(4);
                    seqObject.MaxDataForInterger = DBReader.GetByte(5);
                }
                else if (seqObject.SequenceType == "smallint")
                {
                    seqObject.MinDataForInterger = DBReader.GetInt16(4);
                    seqObject.MaxDataForInterger = DBReader.GetInt16(5);
                }
                else if (seqObject.SequenceType == "int")
                {
                    seqObject.MinDataForInterger = DBReader.GetInt32(4);
                    seqObject.MaxDataForInterger = DBReader.GetInt32(5);
                }
                else if (seqObject.SequenceType == "bigint")
                {
                    seqObject.MinDataForInterger = DBReader.GetInt64(4);
                    seqObject.MaxDataForInterger = DBReader.GetInt64(5);
                }
                else if (seqObject.SequenceType == "numeric" || seqObject.SequenceType == "decimal")
                {
                    seqObject.MinDataForDec = DBReader.GetDecimal(4);
                    seqObject.MaxDataForDec = DBReader.GetDecimal(5);
                }
                else
                {
                    // Unsupported types close the reader and return null.
                    DBReader.Close();
                    return null;
                }

                DBReader.Close();

            }
            else
            {
                DBReader.Close();
                // A schema and name with no matching sequence gives null.
                return null;
            }

            return seqObject;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            if (!IsDBVersionCompatible())
            {
                return null;
            }
            // Objects of other kinds fall through to the base generator.
            if (p_sqlObject is SqlObject_Sequence)
            {

                return generateScript_Sequence((SqlObject_Sequence)p_sqlObject, p_type);
            }
            else
            {
                return base.GenerateScript(p_sqlObject, p_type);
            }
        }

        private SqlScriptBlock generateScript_Sequence(SqlObject_Sequence p_sqlObject, enum_SqlScriptType p_type)
        {
            if (!IsDBVersionCompatible())
            {
                return null;
            }
            switch (p_type)
            {
                case enum_SqlScriptType.Create:
                    {
                        SqlScriptBlock sqlBlock = new SqlScriptBlock();

                        string creScriptString = null;
                        // The bound pair printed must be the one GetObjectDefinition filled for
                        // this type name. The other pair holds 0.
                        if (p_sqlObject.SequenceType != "numeric" && p_sqlObject.SequenceType != "decimal")
                        {
                            creScriptString = "CREATE SEQUENCE " + p_sqlObject.Name[0] + "." + p_sqlObject.Name[1] + " AS "
                                + p_sqlObject.SequenceType + " Start WITH " + p_sqlObject.StartData.ToString()
                                + " Increment by " + p_sqlObject.IncrementData + " MINVALUE " + p_sqlObject.MinDataForInterger
                                + " MAXVALUE " + p_sqlObject.MaxDataForInterger;
                        }
                        else
                        {
                            creScriptString = "CREATE SEQUENCE " + p_sqlObject.Name[0] + "." + p_sqlObject.Name[1] + " AS "
                                + p_sqlObject.SequenceType + " Start WITH " + p_sqlObject.StartData.ToString()
                                + " Increment by " + p_sqlObject.IncrementData + " MINVALUE " + p_sqlObject.MinDataForDec
                                + " MAXVALUE " + p_sqlObject.MaxDataForDec;
                        }
                        // Example: dbo.S as int, starting at 1 with increment 1, bounds 1 and 100,
                        // cycling and cached with size 50, gives "CREATE SEQUENCE dbo.S AS int
                        // Start WITH 1 Increment by 1 MINVALUE 1 MAXVALUE 100 Cycle  Cache 50 ; ".
                        // A non-cycling sequence gets no cycle clause at all.
                        if (p_sqlObject.Cycle)
                        {
                            creScriptString = creScriptString + " Cycle ";
                        }
                        if (p_sqlObject.Cached)
                        {
                            creScriptString = creScriptString + " Cache ";
                        }
                        else
                        {
                            creScriptString = creScriptString + " NO CACHE ";
                        }
                        // A nonzero size is appended directly after the cache clause text.
                        if (p_sqlObject.CacheSize != 0)
                        {
                            creScriptString = creScriptString + p_sqlObject.CacheSize;
                        }
                        creScriptString = creScriptString + " ; ";

                        sqlBlock.Add(p_sqlObject, enum_SqlScriptType.Create, creScriptString);
                        return sqlBlock;
                    }

                // Drop and every other script type yield null.
                case enum_SqlScriptType.Drop:
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}

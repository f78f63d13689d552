/*
 * Lists, reads and scripts SQL Server FileTables over the ODBC connection m_conn from
 * SqlScriptGeneratorBase. Each public method first asks the server for its version and stops when
 * the major part is below 11: the list comes back empty, and definitions and scripts come back
 * null. GetObjectDefinition fills a SqlObject_FileTable from the catalog, and GenerateScript turns
 * it into a CREATE TABLE ... AS FileTable statement. Drop scripts are not produced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    internal class SqlScriptGenerator_FileTable : SqlScriptGeneratorBase
    {
        /// <summary>
        /// Compares the first dot-separated part of ProductVersion with 11. For example,
        /// "11.0.2100.60" gives 11 and passes, while "10.50.1600.1" gives 10 and fails. It queries
        /// the server on every call, so one GenerateScript call asks twice.
        /// </summary>
        private bool IsDBVersionCompatible()
        {
            string strSql = "SELECT SERVERPROPERTY('ProductVersion')";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;
            OdbcDataReader DBReader = dbCommand.ExecuteReader();
            string[] arrValues = null;
            // Keeps the parts of the last row read. With no rows, arrValues stays null and the
            // index below throws.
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
        public SqlScriptGenerator_FileTable()
            : base(enum_SqlObjectType.FileTable)
        {

        }

        public override List<SqlObjectName> ListAllObjectNames()
        {
            List<SqlObjectName> allTableNames = new List<SqlObjectName>();
            if (!IsDBVersionCompatible())
            {
                return allTableNames;
            }
            // Column 0 is the schema and column 1 the table name, matching how SqlObjectName is
            // built below.
            string strSql = @"select ss.name, so.name from sys.filetables as sf inner join sys.all_objects 
                                                       as so on so.object_id = sf.object_id
	                                                    inner join sys.schemas as ss on ss.schema_id = so.schema_id";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;

            OdbcDataReader DBReader = dbCommand.ExecuteReader();
            while (DBReader.Read())
            {
                string tableName = DBReader.GetString(1);
                string schemaName = DBReader.GetString(0);

                allTableNames.Add(new SqlObjectName(schemaName, tableName));
            }

            DBReader.Close();
            return allTableNames;
        }

        public override ISqlObject GetObjectDefinition(SqlObjectName p_strName)
        {
            if (!IsDBVersionCompatible())
            {
                return null;
            }
            SqlObject_FileTable frmTable = new SqlObject_FileTable();
            frmTable.Name = p_strName;
            // OdbcCommand binds ? markers by position in the order parameters are added. The "@P1"
            // style names are not matched.
            string strSql = @"SELECT  directory_name
    FROM sys.database_filestream_options as sdo inner join sys.databases sdb on sdo.database_id = sdb.database_id
	where sdb.name = ?";
            OdbcCommand dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;
            // Looks up the connection's current database. When that database has no filestream
            // options row, DBDictionaryName stays null.
            dbCommand.Parameters.AddWithValue("@P1", m_conn.Database);
            OdbcDataReader DBReader = dbCommand.ExecuteReader();
            if (DBReader.Read())
            {
                frmTable.DBDictionaryName = DBReader.GetString(0);
                DBReader.Close();
            }
            else
            {
                DBReader.Close();
            }

            // Only directory_name (column 1) and the collation name (column 3) are taken from this
            // row.
            strSql = @"select sf.object_id, sf.directory_name,sf.filename_collation_id,sf.filename_collation_name
                                                            from sys.filetables sf inner join sys.all_objects so on sf.object_id = so.object_id 
															inner join sys.schemas ss on so.schema_id = ss.schema_id
                                                         where ss.name = ? and so.name = ?";
            dbCommand = m_conn.CreateCommand();
            dbCommand.CommandText = strSql;
            dbCommand.Parameters.AddWithValue("@P1", p_strName[0]);
            dbCommand.Parameters.AddWithValue("@P2", p_strName[1]);
            DBReader = dbCommand.ExecuteReader();


            if (DBReader.Read())
            {

                frmTable.DictionaryName = DBReader.GetString(1);
                frmTable.CollectionName = DBReader.GetString(3);
                DBReader.Close();

            }
            else
            {
                DBReader.Close();
                // A name not found among FileTables gives null rather than a partly filled object.
                return null;
            }

            return frmTable;
        }

        public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            if (!IsDBVersionCompatible())
            {
                return null;
            }
            // Objects of other kinds fall through to the base generator.
            if (p_sqlObject is SqlObject_FileTable)
            {

                return generateScript_FileTable((SqlObject_FileTable)p_sqlObject, p_type);
            }
            else
            {
                return base.GenerateScript(p_sqlObject, p_type);
            }
        }

        private SqlScriptBlock generateScript_FileTable(SqlObject_FileTable p_sqlObject, enum_SqlScriptType p_type)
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


                        // Rewrites this collation name to database_default on the passed object
                        // itself, so the caller's SqlObject_FileTable keeps the change.
                        if (p_sqlObject.CollectionName.Trim() == "Chinese_PRC_CI_AS")
                        {
                            p_sqlObject.CollectionName = "database_default";
                        }

                        // Example: dbo.Docs with directory Docs and collation Latin1_General_CI_AS
                        // gives "CREATE TABLE dbo.Docs AS FileTable WITH", then a line break, then
                        // "(FileTable_Directory = 'Docs', FileTable_Collate_Filename =
                        // Latin1_General_CI_AS)". The collation goes in unquoted, as a bare name.
                        string creScriptString = "CREATE TABLE " + p_sqlObject.Name[0] + "." + p_sqlObject.Name[1] + @" AS FileTable WITH 
                            (FileTable_Directory = '" + p_sqlObject.DictionaryName + "', FileTable_Collate_Filename =  " + p_sqlObject.CollectionName + ")";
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

/*
 * Contract for one script generator per object kind: it lists names over an ODBC connection, loads
 * definitions, and turns a definition into scripts keyed by script kind.
 */
using System.Collections.Generic;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Callback that reports progress as a percentage.
    /// </summary>
    public delegate void ProgressPercentage(int p_nPercent);

    public interface ISqlScriptGenerator
    {
        OdbcConnection Connection { get; set; }

        /// <summary>
        /// list database objects
        /// </summary>
        /// <returns></returns>
        List<SqlObjectName> ListAllObjectNames();

        /// <summary>
        /// /// get database object definition
        /// </summary>
        /// <param name="p_strName">object name</param>
        /// <returns></returns>
        ISqlObject GetObjectDefinition(SqlObjectName p_strName);

        List<ISqlObject> GetAllObjectDefinitions(IEnumerable<SqlObjectName> p_objects);

        /// <summary>
        /// The result is keyed by script kind, with one SqlScriptBlock per kind.
        /// </summary>
        Dictionary<enum_SqlScriptType, SqlScriptBlock> GenerateScript(ISqlObject p_sqlObject);

        /// <summary>
        /// The view generator answers false for encrypted views, whose definition text cannot be
        /// read.
        /// </summary>
        bool IsPackagableObject(SqlObjectName p_objName);
    }
}

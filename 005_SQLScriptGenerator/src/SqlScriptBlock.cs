using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Script block is a group of Sql script, that can be executed at once by the sqlconnection in the server.
    /// There are script ORDER constraints. Depend on the type order, and depend on the object order
    /// </summary>
    public class SqlScriptBlock : List<SqlScript>
    {
        public SqlScriptBlock() { }

        /// <summary>
        /// Add new SqlObject and his scripts to the script block 
        /// </summary>
        /// <param name="p_obj">the object to add</param>
        /// <param name="p_strScript">script of the object</param>
        public SqlScriptBlock Add(ISqlObject p_obj, enum_SqlScriptType p_scriptType, string p_strScript)
        {
            // Each call wraps the object and text in a new SqlScript, so adding the same object
            // twice gives two entries rather than merging them.
            SqlScript scpt = new SqlScript();
            scpt.Object = p_obj;
            scpt.Script = p_strScript;
            scpt.ScriptType = p_scriptType;
            this.Add(scpt);

            // Returning the block itself lets several Add calls be chained in one expression.
            return this; // for method chaining
        }

        /// <summary>
        /// get all Sql script block of a specified ScriptType
        /// </summary>
        /// <param name="p_type"></param>
        /// <returns></returns>
        public SqlScriptBlock FillterByScriptType(enum_SqlScriptType p_type)
        {
            // The result is a new block that holds the same SqlScript instances, so the source
            // keeps its order and is left unchanged.
            SqlScriptBlock retBlk = new SqlScriptBlock();
            foreach (SqlScript scr in this)
            {
                if (scr.ScriptType == p_type)
                {
                        retBlk.Add(scr);
                }
            }
            return retBlk;
        }

        /// <summary>
        /// get al Sql script block of a specified ObjectType
        /// </summary>
        /// <param name="p_type"></param>
        /// <returns></returns>
        public SqlScriptBlock FillterByObjectType(enum_SqlObjectType p_type)
        {
            // The object type is worked out from each script's object through Helper rather than
            // read from the script, so scripts of any script type can match.
            SqlScriptBlock retBlk = new SqlScriptBlock();
            foreach (SqlScript scr in this)
            {
                if (Helper.GetSqlObjectType(scr.Object) == p_type)
                {
                    retBlk.Add(scr);
                }
            }
            return retBlk;
        }

        /// <summary>
        /// return all scripts of the script block
        /// </summary>
        public IList<string> AllScripts
        {
            get
            {
                // A fresh list is built on every read, so changes to it never reach the block.
                List<string> ret = new List<string>();
                foreach (SqlScript scpt in this)
                {
                    ret.Add(scpt.Script);
                }
                return ret;
            }
        }

    }

}

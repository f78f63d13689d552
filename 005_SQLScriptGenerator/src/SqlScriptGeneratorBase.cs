using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Base Script Generator. implements all common logic of generate a spectific object
    /// </summary>
    public abstract class SqlScriptGeneratorBase : ISqlScriptGenerator
    {
        /// <summary>
        /// the connection to work with
        /// </summary>
        protected OdbcConnection m_conn = null;
        /// <summary>
        /// the script generator works with which object type
        /// </summary>
        protected enum_SqlObjectType m_objectType;

        /// <summary>
        /// store the script generaion flags. used in the doing of generating scripts
        /// </summary>
        protected enum_ScriptGenFlag m_scriptGenFlags
                                                      = enum_ScriptGenFlag.sg_ADD_GO | enum_ScriptGenFlag.sg_ADD_NewLine | enum_ScriptGenFlag.sg_USE_CREATE_ALTER | enum_ScriptGenFlag.sg_USE_CREATE_CLAUSE;

        /// <summary>
        /// store user defined variables
        /// </summary>
        internal Dictionary<string, Object> m_udf = new Dictionary<string, object>();

        /// <summary>
        /// protected constructor, so that the clildren types must implement the constructor, and can't create SqlScriptGeneratorBase directly
        /// </summary>
        /// <param name="p_objType"></param>
        protected SqlScriptGeneratorBase(enum_SqlObjectType p_objType)
        {
            // The object type is fixed at construction and tells which kind of object this
            // generator lists and scripts.
            this.m_objectType = p_objType;
        }

        /// <summary>
        /// get/set the database connection
        /// </summary>
        public System.Data.Odbc.OdbcConnection Connection
        {
            get { return m_conn; }
            set { m_conn = value; }
        }

        /// <summary>
        /// list all the object's names
        /// </summary>
        /// <returns></returns>
        public abstract List<SqlObjectName> ListAllObjectNames();

        /// <summary>
        /// get the object's definition
        /// </summary>
        /// <param name="p_strName"></param>
        /// <returns></returns>
        public abstract ISqlObject GetObjectDefinition(SqlObjectName p_strName);

        /// <summary>
        /// get definitions for all object names passed in 
        /// </summary>
        /// <param name="p_objects"></param>
        /// <returns></returns>
        public List<ISqlObject> GetAllObjectDefinitions(IEnumerable<SqlObjectName> p_objects)
        {
            List<ISqlObject> ret = new List<ISqlObject>();

            IEnumerable<SqlObjectName> names = p_objects;
            // A null list means every object this generator can list, while an empty list gives an
            // empty result.
            if (names == null)
            {
                names = this.ListAllObjectNames();
            }
            foreach (SqlObjectName name in names)
            {
                // Definitions are loaded one at a time and in the input order; nothing here caches
                // them, so the same name passed twice is read twice.
                ret.Add(this.GetObjectDefinition(name));
            }
            return ret;
        }

        /// <summary>
        /// generate sql script of the specified object for every script type.
        /// </summary>
        /// <param name="p_sqlObject">the object to generate scripts for</param>
        /// <returns></returns>
        public virtual Dictionary<enum_SqlScriptType,SqlScriptBlock> GenerateScript(ISqlObject p_sqlObject)
        {
            Dictionary<enum_SqlScriptType,SqlScriptBlock> ret = new Dictionary<enum_SqlScriptType,SqlScriptBlock>();
            // Every value of the script type enum is tried, and types the generator returns null
            // for are left out of the dictionary, so callers must check ContainsKey before
            // indexing.
            foreach (enum_SqlScriptType type in Enum.GetValues(typeof(enum_SqlScriptType)))
            {
                SqlScriptBlock scriptBlkForType = this.GenerateScript(p_sqlObject, type);
                if (scriptBlkForType != null)
                    ret.Add(type, scriptBlkForType);
            }
            
            return ret;
        }

        /// <summary>
        /// return scripts for a specified ScriptType. 
        /// </summary>
        /// <param name="p_sqlObject"></param>
        /// <param name="p_type"></param>
        /// <returns>script string list</returns>
        public virtual SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
        {
            // The default produces no script for any type; with it the dictionary overload returns
            // an empty dictionary.
            return null;
        }

        public virtual bool IsPackagableObject(SqlObjectName p_objName)
        {
            // Every object counts as packagable unless a derived generator says otherwise.
            return true;
        }
    }
}

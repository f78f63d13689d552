using System.Collections.Generic;

using SAPB1.Addon;

namespace SQLScriptGenerator
{
#if UNUSED_COPY // an older copy of ISqlScriptGenerator (ISqlScriptGenerator.cs is the one built)
    /// <summary>
    /// generate SQL script for a SQL object, used to retrieve DDL of a database object
    /// </summary>
    public interface ISqlScriptGenerator
    {
        string generate_is_exist_script();
        List<string> generate_create_script(bool p_bChangeUserAuthentication);
        List<string> generate_drop_script();

        /// <summary>
        /// list all the objects of current type in the database, with catlog/schema qualified names.
        /// usually caller should make sure that current database is changed to the destination database
        /// </summary>
        /// <returns></returns>
        List<SqlObjectName> ListAllObjectNames();


         /// <summary>
        /// get the defintion (properties) of the object
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        ISqlObject GetObjectDefinition(SqlObjectName p_name);
    }
#endif

    /// <summary>
    /// Process-wide registry from object kind to generator, with the same unlocked lazy singleton
    /// as Helper.
    /// </summary>
    public class SqlScriptGeneratorManager
    {
        // generate the static instance
        private static SqlScriptGeneratorManager sm_instance = null;
        public static SqlScriptGeneratorManager Instance
        { 
            get 
            {
                if (sm_instance == null)
                    sm_instance = new SqlScriptGeneratorManager();
                return sm_instance;
            }
        }

        private Dictionary<enum_SqlObjectType, ISqlScriptGenerator>
            m_generators = new Dictionary<enum_SqlObjectType, ISqlScriptGenerator>();


        /// <summary>
        /// Returns false for a null generator, logged, or for a kind already registered; the first
        /// registration is kept.
        /// </summary>
        public bool Register(enum_SqlObjectType p_objectType, ISqlScriptGenerator p_generator)
        {
            if (p_generator == null)
            {
                Logger.GetLogger().Error("SQLScriptGenerator.SqlScriptGeneratorManger.Register" +
                    ": Failed to register sql script generator: the generator is null");
                return false;
            }

            if (m_generators.ContainsKey(p_objectType))
            {
                return false;
            }
            
            m_generators.Add(p_objectType, p_generator);
            return true;
        }

        public ISqlScriptGenerator GetScriptGenerator(enum_SqlObjectType p_type)
        {
            if (m_generators.ContainsKey(p_type))
                return m_generators[p_type];
            else
            {
                // Triggers and the three constraint kinds fall back to the Table generator when
                // they have none of their own; other unregistered kinds return null.
                switch (p_type)
                {
                    //三个表约束和触发器的类型进行特殊处理，和表一起对待
                    case enum_SqlObjectType.TableTrigger:
                    case enum_SqlObjectType.TableConstraint_Check:
                    case enum_SqlObjectType.TableContraint_Default:
                    case enum_SqlObjectType.TableContraint_ForeignKey:
                        return GetScriptGenerator(enum_SqlObjectType.Table);

                    default:
                        break;

                }
            }
                return null;
        }

        /// <summary>
        /// Returns the live dictionary, so callers can change registrations without going through
        /// Register.
        /// </summary>
        public Dictionary<enum_SqlObjectType, ISqlScriptGenerator> RegisteredScriptGenerators
        {
            get { return m_generators; }
        }

        /// <summary>
        /// remove all the registered script generators
        /// </summary>
        public void ClearAll()
        {
            m_generators.Clear();
        }
    }
}

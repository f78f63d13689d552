/*
 * Produces create, drop and other SQL scripts for one database through a single shared instance.
 * Init records the database name, its collation, the server version and the requested object
 * types. The first later call to a listing or generating method runs initInternal, which registers
 * one script generator per type with the shared manager, snapshots every object name per type and
 * prepares per-type definition caches. SetFilterRule narrows the names each type scripts, and
 * getSqlScripts turns cached definitions into scripts through the type's generator. Create output
 * puts schemas, data types and XML collections first, then dependency-sorts the rest by object id;
 * drop output reverses that order and appends those three types last.
 */
using System;
using System.Data.Odbc;
using System.Data;
using System.Collections.Generic;

using DBObjectDependencies;

namespace SQLScriptGenerator
{
    /// <summary>
    /// the main class of this namespace. used to generate/ drop Sql Script
    /// </summary>
    public class DB_Script_Generator : IDisposable
    {
        // definit A DB_Script_Generator as singleton
        private static DB_Script_Generator sm_inst = null;

        /// <summary>
        /// Object names per type, filled once by initInternal; its keys are the set of types this
        /// instance works with, and most public methods reject a type missing here.
        /// </summary>
        private Dictionary<enum_SqlObjectType, List<SqlObjectName>> m_all_objects;
        /// <summary>
        /// Per-type definition cache keyed by name, filled lazily by GetObjectDefinition so later
        /// requests for the same key reuse the stored definition until Dispose.
        /// </summary>
        private Dictionary<enum_SqlObjectType, Dictionary<SqlObjectName, ISqlObject>> m_caches;

        /// <summary>
        /// Explicit name lists set through SetFilterRule: a type with no entry scripts all its
        /// names from m_all_objects, a type mapped to an empty list scripts none.
        /// </summary>
        private Dictionary<enum_SqlObjectType, List<SqlObjectName>> m_filltered_objects;

        private string m_strDBName;
        /// <summary>
        /// Read by getDBCollation and stamped onto every table definition as its DefaultCollation.
        /// </summary>
        private string m_strDBCollationName;
        private enum_ServerVersion m_serverVersion;

        /// <summary>
        /// Types requested in Init; when empty, initInternal uses every enum value except Routine
        /// and the four table-related types.
        /// </summary>
        enum_SqlObjectType [] m_fillteredObjectTypes;
        // if the Init() has been called
        private bool m_bInited;
        /// <summary>
        /// Becomes true once initInternal has registered generators and listed names; Init and
        /// Dispose reset it so the setup reruns for the next database.
        /// </summary>
        private bool m_bInternalInited;


        /// <summary>
        /// singleton pattern for DB_Script_Generator Class
        /// </summary>
        public static DB_Script_Generator Instance
        {
            get
            {
                // Created on first access; every caller shares this instance and therefore its
                // caches, filters and registered generators.
                if (sm_inst == null)
                {
                    sm_inst = new DB_Script_Generator();
                }
                return sm_inst;
            }
        }

        /// <summary>
        /// flag indicate that if the Init() has already been called
        /// </summary>
        public bool Inited
        {
            get { return m_bInited; }
        }

        /// <summary>
        /// init the DB_Script_Generator.
        /// </summary>
        /// <param name="p_strDBName">dbname</param>
        /// <param name="p_fillteredObjectTypes">if no parameter is specified, then ALL known object type will be impelemted. 
        /// If specified some type, then only these types will be implemented.
        /// Other unimplemented types will generate empty scripts</param>
        public void Init(string p_strDBName, params enum_SqlObjectType [] p_fillteredObjectTypes)
        {
            // Re-initialising first drops the previous run's registrations, name lists, caches and
            // filters.
            if (m_bInited == true)
            {
                Dispose();
            }
            m_strDBName = p_strDBName;
            // A null name keeps the connection's current database and records that database's name
            // instead.
            if (p_strDBName != null)
            {
                Helper.Instance.ChangeToDB(m_strDBName);
            }
            else
            {
                m_strDBName = Helper.Instance.DBConnection.Database;
            }
            
            // Runs after m_strDBName is assigned on both branches, because getDBCollation builds
            // its query from that field.
            getDBCollation();
            m_serverVersion = Helper.Instance.GetDBInstanceVersion();

            // Copying keeps later edits to the caller's array from changing the type set; with the
            // params form and no types given, this is an empty array, which means all types.
            m_fillteredObjectTypes = (enum_SqlObjectType[])p_fillteredObjectTypes.Clone();

            // Generator registration and name listing are deferred until the first call that needs
            // them.
            m_bInternalInited = false;
            m_bInited = true;
        }

        /// <summary>
        /// clean all cache. call this method is you need release memory
        /// </summary>
        public void Dispose()
        {
            // Returns at once before Init, so a second Dispose call does nothing.
            if (m_bInited == false)
            {
                return;
            }

            // Unregisters every generator from the shared manager, not just those this instance
            // added.
            SqlScriptGeneratorManager.Instance.ClearAll();

            if (m_all_objects != null)
                m_all_objects.Clear();
            if (m_filltered_objects != null)
                m_filltered_objects.Clear();
            if (m_caches != null)
                m_caches.Clear();

            // Nulling the collections means any use before the next Init fails the m_bInited check
            // instead of reading stale data.
            m_all_objects = null;
            m_caches = null;
            m_filltered_objects = null;
            m_strDBName = null;
            m_strDBCollationName = null;
            m_bInited = false;
            m_bInternalInited = false;
            m_fillteredObjectTypes = null;
        }

        private void initInternal()
        {
            if (m_bInternalInited)
                return;

            List<enum_SqlObjectType> objTypes = null;

            // Explicitly requested types are used as given, table-related ones included.
            if (m_fillteredObjectTypes != null && m_fillteredObjectTypes.Length > 0)
            {
                objTypes = new List<enum_SqlObjectType>(m_fillteredObjectTypes);
            }
            else 
            {
                // The default set is all enum values minus Routine and the table-related kinds,
                // which the Table generator covers together with the table definition.
                objTypes = new List<enum_SqlObjectType>();
                foreach (enum_SqlObjectType type in Enum.GetValues(typeof(enum_SqlObjectType)))
                {
                    objTypes.Add(type);
                }

                // get rid of the follow objects. the table related objects will be
                //  calculated with object table definition together
                objTypes.Remove(enum_SqlObjectType.Routine);   
                objTypes.Remove(enum_SqlObjectType.TableConstraint_Check);
                objTypes.Remove(enum_SqlObjectType.TableContraint_Default);
                objTypes.Remove(enum_SqlObjectType.TableContraint_ForeignKey);
                objTypes.Remove(enum_SqlObjectType.TableTrigger);
            }

            {
                SqlScriptGeneratorManager mgr = SqlScriptGeneratorManager.Instance;
                // Clears earlier registrations so only the types of this run stay registered.
                mgr.ClearAll();
                foreach (enum_SqlObjectType objType in objTypes)
                {
                    switch (objType)
                    {
                        case enum_SqlObjectType.DataType:
                            mgr.Register(objType, new SqlScriptGenerator_DataType());
                            break;
                        case enum_SqlObjectType.Routine:
                            mgr.Register(objType, new SqlScriptGenerator_Routine(enum_SqlObjectType.Routine));
                            break;
                        case enum_SqlObjectType.Function:
                            mgr.Register(objType, new SqlScriptGenerator_Routine(enum_SqlObjectType.Function));
                            break;
                        case enum_SqlObjectType.StoreProcedure:
                            mgr.Register(objType, new SqlScriptGenerator_Routine(enum_SqlObjectType.StoreProcedure));
                            break;
                        case enum_SqlObjectType.Schema:
                            mgr.Register(objType, new SqlScriptGenerator_Schema());
                            break;
                        case enum_SqlObjectType.Synonym:
                            mgr.Register(objType, new SqlScriptGenerator_Synonym());
                            break;
                        // Each of these five types registers the Table generator under the Table
                        // key, so a request for, say, TableTrigger alone leaves no TableTrigger
                        // key and no m_all_objects entry for it.
                        case enum_SqlObjectType.Table:
                        case enum_SqlObjectType.TableTrigger:
                        case enum_SqlObjectType.TableContraint_Default:
                        case enum_SqlObjectType.TableConstraint_Check:
                        case enum_SqlObjectType.TableContraint_ForeignKey:
                            mgr.Register(enum_SqlObjectType.Table, new SqlScriptGenerator_Table());
                            break;
                        case enum_SqlObjectType.View:
                            mgr.Register(objType, new SqlScriptGenerator_View());
                            break;
                        case enum_SqlObjectType.XmlCollection:
                            mgr.Register(objType, new SqlScriptGenerator_Xml());
                            break;
                        case enum_SqlObjectType.FileTable:
                            mgr.Register(objType, new SqlScriptGenerator_FileTable());
                            break;
                        case enum_SqlObjectType.Sequence:
                            mgr.Register(objType, new SqlScriptGenerator_Sequence());
                            break;
                        // Every enum value without a case here makes initInternal throw, so a new
                        // value added to enum_SqlObjectType needs a case before the default
                        // all-types path can work.
                        default:
                            throw new Exception();
                    }
                    // The connection is attached only when a generator is registered under this
                    // loop's own type key.
                    if (mgr.RegisteredScriptGenerators.ContainsKey(objType))
                    {
                        mgr.RegisteredScriptGenerators[objType].Connection = Helper.Instance.DBConnection;
                    }
                }
                m_all_objects = new Dictionary<enum_SqlObjectType, List<SqlObjectName>>();
                m_filltered_objects = new Dictionary<enum_SqlObjectType, List<SqlObjectName>>();
                m_caches = new Dictionary<enum_SqlObjectType, Dictionary<SqlObjectName, ISqlObject>>();

                // Types with no generator under their own key are skipped, so m_all_objects holds
                // only types that can actually be listed and scripted.
                foreach(enum_SqlObjectType objType in objTypes)
                {
                    if (mgr.RegisteredScriptGenerators.ContainsKey(objType) == false)
                        continue;
                    List<SqlObjectName> names = mgr.RegisteredScriptGenerators[objType].ListAllObjectNames();
                    m_all_objects.Add(objType, names);

                    m_caches.Add(objType, new Dictionary<SqlObjectName, ISqlObject>());
                }

                // Set only after all names are listed; if a generator throws, the next call starts
                // over from ClearAll.
                m_bInternalInited = true;
            }
        }

        /// <summary>
        /// Add filter Rule for the generator. you can only add filter rule for the object 
        /// types specified by the Init() method, and only add the filter rule for all object type
        /// in the Init() method. For those object type that user didn't add fiter rule, a "SELECT ALL"
        /// rule will be added.
        /// </summary>
        /// <param name="p_type">sql object type</param>
        /// <param name="p_name">strings splitted by '.'. some examples: dbo.* , dbo.table1, dbo.func1(int,string)</param>
        public void SetFilterRule(enum_SqlObjectType p_type, SqlObjectName p_name)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            this.initInternal();
            if (m_all_objects.ContainsKey(p_type) == false)
            {
                throw new Exception("Error in SetFillterRule(), can't set fillter rule to type " + p_type.ToString()
                                + " because this object type is not included in the Init() method");
            }

            // A null name removes the filter, so every listed name of the type is scripted again.
            if (p_name == null)
            {
                // use all 
                if (m_filltered_objects.ContainsKey(p_type))
                {
                    m_filltered_objects.Remove(p_type);
                }
                return;
            }

            // A name that prints as "." installs an empty list, so getSqlScripts returns nothing
            // for that type, e.g. SetFilterRule(View, ".") drops all views from the output.
            if (p_name.ToString() == ".")
            {
                if (m_filltered_objects.ContainsKey(p_type))
                {
                    m_filltered_objects.Remove(p_type);
                }
                m_filltered_objects.Add(p_type, new List<SqlObjectName>());
                return;
            }

            // The first real name replaces the implicit all-names rule with a one-entry list;
            // names aren't checked against m_all_objects and go straight to GetObjectDefinition
            // later.
            if (!m_filltered_objects.ContainsKey(p_type))
            {
                m_filltered_objects.Add(p_type, new List<SqlObjectName>());
            }

            // Duplicates are detected with List.Contains, so they follow SqlObjectName's equality.
            if (!m_filltered_objects[p_type].Contains(p_name))
            {
                m_filltered_objects[p_type].Add(p_name);
            }
            else {
                // A duplicate is not an error: it logs two warnings and leaves the list unchanged.
                SAPB1.Addon.Logger.GetLogger().Warning(string.Format("SQLScriptGenerator.DB_Script_Generator.SetFilterRule: Object Name {0} existed in the filter full of type {1}", p_name.ToString(), p_type.ToString()));
                SAPB1.Addon.Logger.GetLogger().Warning("SQLScriptGenerator.DB_Script_Generator.SetFilterRule: filter rule ignored due to the existence");
            }
        }


        /// <summary>
        /// Generate scripts of the specified script type, ordered by object type
        /// </summary>
        /// <param name="p_type"></param>
        /// <returns></returns>
        public SqlScriptBlock GenerateScripts(enum_SqlScriptType p_type)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            // Create and drop have dedicated ordering logic; every other script type is simply
            // concatenated per type.
            if (p_type == enum_SqlScriptType.Create)
            {
                return this.generateScripts_Create();
            }
            else if (p_type == enum_SqlScriptType.Drop)
            {
                return this.generateScripts_Drop();
            }
            else
            {
                // Walks all enum values in declaration order; getSqlScripts returns an empty block
                // for types not set up, and no dependency sorting is applied.
                SqlScriptBlock retOrdered = new SqlScriptBlock();
                
                foreach (enum_SqlObjectType objType in Enum.GetValues(typeof(enum_SqlObjectType)))
                {
                    retOrdered.AddRange(this.getSqlScripts(objType, p_type));
                }
                
                return retOrdered;
            }
        }

        /// <summary>
        /// Table related script and table related object script
        /// </summary>
        /// <param name="p_SqlScriptType"></param>
        /// <param name="p_name"></param>
        /// <returns></returns>
        public SqlScriptBlock GenerateTableScripts(enum_SqlScriptType p_SqlScriptType, SqlObjectName p_name)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            // Needs the Table generator registered; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            ISqlScriptGenerator tableGen = SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators[enum_SqlObjectType.Table];
            ISqlObject table = this.GetObjectDefinition(enum_SqlObjectType.Table, p_name);
            // Generates every script type for the table, then keeps only the requested one,
            // returning an empty block if that type produced none.
            Dictionary<enum_SqlScriptType, SqlScriptBlock> tblScripts = tableGen.GenerateScript(table);
            if (tblScripts.ContainsKey(p_SqlScriptType))
            {
                return tblScripts[p_SqlScriptType];
            }
            else 
            {
                return new SqlScriptBlock();
            }
        }

        /// <summary>
        /// get the table object definition
        /// </summary>
        /// <param name="p_objType">object type</param>
        /// <param name="p_name">object name, used SqlObjectName class instance: new SqlObjectName(string,string,string,...)</param>
        /// <returns></returns>
        public ISqlObject GetObjectDefinition(enum_SqlObjectType p_objType, SqlObjectName p_name)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            if (m_all_objects.ContainsKey(p_objType) == false)
            {
                throw new Exception("Error in SetFillterRule(), can't set fillter rule to type " + p_objType.ToString()
                                + " because this object type is not included in the Init() method");
            }
            SqlScriptGeneratorManager mgr = SqlScriptGeneratorManager.Instance;
            Dictionary<SqlObjectName, ISqlObject> cache = this.m_caches[p_objType];
            ISqlObject ret = null;
            // Cache hit: the stored definition is returned without querying the generator again.
            if (cache.ContainsKey(p_name))
            {
                ret = cache[p_name];
            }
            else
            {
                ret = mgr.RegisteredScriptGenerators[p_objType].GetObjectDefinition(p_name);
                // Table definitions get the database's default collation; the cast expects the
                // Table generator to return a SqlObject_Table.
                if (p_objType == enum_SqlObjectType.Table)
                {
                    (ret as SqlObject_Table).DefaultCollation = this.m_strDBCollationName;
                }
                // Stored whatever the generator returned, so later lookups of this name skip the
                // generator.
                cache.Add(p_name, ret);
            }
            return ret;
        }

        // get all table objects and defintions defined in the database
        public List<ISqlObject> GetAllObjectDefinitions(enum_SqlObjectType p_objType)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            if (m_all_objects.ContainsKey(p_objType) == false)
            {
                throw new Exception("Error in SetFillterRule(), can't set fillter rule to type " + p_objType.ToString()
                                + " because this object type is not included in the Init() method");
            }

            SqlScriptGeneratorManager mgr = SqlScriptGeneratorManager.Instance;
            // Queries the generator afresh instead of using the m_all_objects snapshot, while each
            // definition still goes through the cache.
            List<SqlObjectName> names = mgr.RegisteredScriptGenerators[p_objType].ListAllObjectNames();
            List<ISqlObject> ret = new List<ISqlObject>();
            foreach (SqlObjectName name in names)
            {
                ret.Add(this.GetObjectDefinition(p_objType, name));
            }
            return ret;
        }

        /// <summary>
        /// list all name of tables defined in the database
        /// </summary>
        public List<SqlObjectName> ListAllObjectNames(enum_SqlObjectType p_objType)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            if (m_all_objects.ContainsKey(p_objType) == false)
            {
                throw new Exception("Error in SetFillterRule(), can't set fillter rule to type " + p_objType.ToString()
                                + " because this object type is not included in the Init() method");
            }

            // Returns the internal list itself; changing it changes which names getSqlScripts
            // scripts when no filter is set.
            return m_all_objects[p_objType];
        }

        public bool IsPackagable(enum_SqlObjectType p_objType, SqlObjectName p_name)
        {
            if (this.m_bInited == false)
            {
                throw new Exception("Must init DB_Script_Generator before using it");
            }
            initInternal();

            // The membership check runs first, so an unregistered type returns false instead of
            // hitting the indexer.
            return m_all_objects.ContainsKey(p_objType) && SqlScriptGeneratorManager.Instance.RegisteredScriptGenerators[p_objType].IsPackagableObject(p_name);
        }

        public enum_ServerVersion ServerVersion
        {
            get { return this.m_serverVersion; }
        }

        private SqlScriptBlock generateScripts_Create()
        {
            // Records the types already scripted so the loop below skips them.
            List<enum_SqlObjectType> doneSet = new List<enum_SqlObjectType>();

            // generate scripts for schema, quirky dataType and xmlCollection independedly
            SqlScriptBlock orderedScripts = new SqlScriptBlock();
            SqlScriptBlock unorderedScripts = new SqlScriptBlock();
            {
                // Schemas, data types and XML collections are emitted first, in this order,
                // outside the dependency sort.
                if (m_all_objects.ContainsKey(enum_SqlObjectType.Schema))
                {
                    orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.Schema, enum_SqlScriptType.Create));

                    doneSet.Add(enum_SqlObjectType.Schema);
                }
                if (m_all_objects.ContainsKey(enum_SqlObjectType.DataType))
                {
                    orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.DataType, enum_SqlScriptType.Create));
                    doneSet.Add(enum_SqlObjectType.DataType);
                }
                if (m_all_objects.ContainsKey(enum_SqlObjectType.XmlCollection))
                {
                    orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.XmlCollection, enum_SqlScriptType.Create));
                    doneSet.Add(enum_SqlObjectType.XmlCollection);
                }
                // All remaining types are scripted into one unordered block, in the dictionary's
                // key order.
                foreach (enum_SqlObjectType objType in m_all_objects.Keys)
                {
                    if (!doneSet.Contains(objType))
                    {
                        unorderedScripts.AddRange(this.getSqlScripts(objType, enum_SqlScriptType.Create));
                        doneSet.Add(objType);
                    }
                }
                // Groups scripts by Object_ID so each object's scripts move as one unit; two
                // scripts whose objects share Object_ID 42 end up in one block keyed 42, in their
                // original relative order.
                Dictionary<int, Object> objSet = new Dictionary<int, object>();

                foreach (SqlScript script in unorderedScripts)
                {
                    SqlScriptBlock pBlk = null;
                    if (!objSet.ContainsKey(script.Object.Object_ID))
                    {
                        pBlk = new SqlScriptBlock();
                        pBlk.Add(script);
                        objSet.Add(script.Object.Object_ID, pBlk);
                    }
                    else
                    {
                        (objSet[script.Object.Object_ID] as SqlScriptBlock).Add(script);
                    }
                }

                DBObjDependencyCalculator depCal = new DBObjDependencyCalculator();
                depCal.Init(Helper.Instance.DBConnection);
                // The calculator returns the grouped blocks rearranged by object dependencies.
                objSet = depCal.Calculate(objSet);

                // Output order is the order in which the calculator's result yields its values.
                foreach (Object item in objSet.Values)
                {
                    orderedScripts.AddRange((SqlScriptBlock)item);
                }

                depCal.Dispose();
                return orderedScripts;
            }

        }

        private SqlScriptBlock generateScripts_Drop()
        {
            SqlScriptBlock orderedScripts = new SqlScriptBlock();;

            SqlScriptBlock unorderedScripts = new SqlScriptBlock();

            List<enum_SqlObjectType> doneSet = new List<enum_SqlObjectType>();

            // generate scripts for schema, quirky dataType and xmlCollection independedly
            {
                // These three types are only marked done here, so the loop below skips them and
                // they are appended after the sorted objects.
                if (m_all_objects.ContainsKey(enum_SqlObjectType.Schema))
                {
                    doneSet.Add(enum_SqlObjectType.Schema);
                }
                if (m_all_objects.ContainsKey(enum_SqlObjectType.DataType))
                {
                    doneSet.Add(enum_SqlObjectType.DataType);
                }
                if (m_all_objects.ContainsKey(enum_SqlObjectType.XmlCollection))
                {
                    doneSet.Add(enum_SqlObjectType.XmlCollection);
                }
                // Everything else is scripted as drops and grouped by Object_ID exactly like the
                // create path.
                foreach (enum_SqlObjectType objType in m_all_objects.Keys)
                {
                    if (!doneSet.Contains(objType))
                    {
                        unorderedScripts.AddRange(this.getSqlScripts(objType, enum_SqlScriptType.Drop));
                        doneSet.Add(objType);
                    }
                }

                Dictionary<int, Object> objSet = new Dictionary<int, object>();

                foreach (SqlScript script in unorderedScripts)
                {
                    SqlScriptBlock pBlk = null;
                    if (!objSet.ContainsKey(script.Object.Object_ID))
                    {
                        pBlk = new SqlScriptBlock();
                        pBlk.Add(script);
                        objSet.Add(script.Object.Object_ID, pBlk);
                    }
                    else
                    {
                        (objSet[script.Object.Object_ID] as SqlScriptBlock).Add(script);
                    }
                }

                // The same dependency order as create is computed, then reversed below.
                DBObjDependencyCalculator depCal = new DBObjDependencyCalculator();
                depCal.Init(Helper.Instance.DBConnection);
                objSet = depCal.Calculate(objSet);

                {

                    // reverse the objSet
                    List<SqlScriptBlock> pList = new List<SqlScriptBlock>();
                    foreach (Object item in objSet.Values)
                    {
                        pList.Add((SqlScriptBlock)item);
                    }
                    // Reversing the create order drops objects before the objects they were
                    // created after.
                    pList.Reverse();

                    foreach (SqlScriptBlock blk in pList)
                    {
                        orderedScripts.AddRange(blk);
                    }

                    depCal.Dispose();

                    // append xmlCollection
                    if (m_all_objects.ContainsKey(enum_SqlObjectType.XmlCollection))
                    {
                        // XML collections, data types and schemas follow in the reverse of their
                        // create order, after all dependent objects are gone.
                        orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.XmlCollection, enum_SqlScriptType.Drop));
                    }

                    // append DataType
                    if (m_all_objects.ContainsKey(enum_SqlObjectType.DataType))
                    {
                        orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.DataType, enum_SqlScriptType.Drop));
                    }

                    // append Schema to make sure it's in the end of the script
                    if (m_all_objects.ContainsKey(enum_SqlObjectType.Schema))
                    {
                        orderedScripts.AddRange(this.getSqlScripts(enum_SqlObjectType.Schema, enum_SqlScriptType.Drop));
                    }

                    return orderedScripts;
                }
            }
        }

        /// <summary>
        /// Returns an empty block for a type not set up in initInternal.
        /// </summary>
        private SqlScriptBlock getSqlScripts(enum_SqlObjectType p_objType, enum_SqlScriptType p_scriptType)
        {
            SqlScriptGeneratorManager mgr = SqlScriptGeneratorManager.Instance;
            SqlScriptBlock pRet = new SqlScriptBlock();
            List<SqlObjectName> names = null;
            if (m_all_objects.ContainsKey(p_objType))
            {
                ISqlScriptGenerator pSG = mgr.RegisteredScriptGenerators[p_objType];
                // A filter list, even an empty one, takes precedence over the full name list.
                if (m_filltered_objects.ContainsKey(p_objType))
                {
                    names = m_filltered_objects[p_objType];
                }
                else
                {
                    names = m_all_objects[p_objType];
                }
                Dictionary<SqlObjectName, ISqlObject> cache = m_caches[p_objType];
                foreach (SqlObjectName pName in names)
                {
                    ISqlObject pObj = null;
                    {
                        // Going through GetObjectDefinition caches each definition and stamps
                        // tables with the database collation.
                        pObj = this.GetObjectDefinition(p_objType, pName);
                    }
                    // The generator builds every script type for the object; only the requested
                    // type is kept, and an object without that type adds nothing.
                    Dictionary<enum_SqlScriptType, SqlScriptBlock> scripts = pSG.GenerateScript(pObj);
                    if (scripts.ContainsKey(p_scriptType))
                    {
                        pRet.AddRange(scripts[p_scriptType]);
                    }
                }
            }
            return pRet;
        }

        private void getDBCollation()
        {
            string strSQL;
            // No name recorded: the query asks about the connection's current database.
            if (this.m_strDBName == null)
            {
                strSQL = @"select collation_name 
                                from master.sys.databases where name = db_name()";
            }
            else
            {
                // Single quotes are doubled for the SQL literal, so a name a'b is queried as
                // 'a''b'.
                strSQL = string.Format(@"select collation_name from master.sys.databases where name = '{0}'"
                                    , this.m_strDBName.Replace("'", "''"));
            }
            // The as cast yields null when the scalar isn't a string, e.g. DBNull when no
            // collation is stored.
            m_strDBCollationName = Helper.Instance.RunSqlCommand_Scalar(strSQL) as string;
            return;
        }
    }
}

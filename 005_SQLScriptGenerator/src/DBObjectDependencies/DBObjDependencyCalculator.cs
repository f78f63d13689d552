/*
 * Loads every object in the connected SQL Server database from the catalog views, links each
 * object to what it depends on, and orders them so each one comes after everything it depends on.
 * Init must run first. It reads objects, then parent links, then module references, then foreign
 * keys, all through one command, and stores the ordered result in m_sortedObjects. Calculate then
 * reorders a caller's id-keyed map by that stored order. Objects that cannot be placed in the
 * order are logged and left out of it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using SAPB1.Addon;
using System.Diagnostics;

namespace DBObjectDependencies
{
    class DBObjDependencyCalculator :IDisposable
    {
        /// <summary>
        /// Objects in dependency order, keyed by object id. Calculate uses each key's position in
        /// this map's enumeration as its rank, so the insertion order set in calculateDependencies
        /// is what counts. The map is null before Init and after Dispose.
        /// </summary>
        private Dictionary<int, SqlObject> m_sortedObjects;


        /// <summary>
        /// Builds the whole graph in sequence through one command object. Each reader is closed
        /// before the command text is replaced and run again.
        /// </summary>
        internal void Init(IDbConnection p_conn)
        {
            IDbCommand cmd = p_conn.CreateCommand();
            cmd.CommandText = @"select o.schema_id, 
                            o.object_id, 
                            ss.name, 
                            o.name, 
                            o.type, 
                            o.parent_object_id, 
                            o.is_ms_shipped 
                            from sys.all_objects o
                            left join sys.schemas ss on ss.schema_id = o.schema_id";
			// The create_date order fixes the key order of allObjects. calculateDependencies walks
			// that order on every pass, so it decides which of two independent objects is sorted
			// first.
			cmd.CommandText += @"
		order by o.create_date";

			IDataReader rd = cmd.ExecuteReader();
            Dictionary<int, SqlObject> allObjects = new Dictionary<int, SqlObject>();
            while (rd.Read())
            {
                SqlObject sqlObj = new SqlObject();
                // Id columns go through getInt so any integer column type converts to int. A NULL
                // there makes the conversion throw.
                sqlObj.Schema_id = getInt(rd, 0);
                sqlObj.Id = getInt(rd, 1);
                sqlObj.Schema_Name = rd.GetString(2);
                sqlObj.Name = rd.GetString(3);
                sqlObj.TypeId = rd.GetString(4).Trim();

                sqlObj.ParentId = getInt(rd, 5);
                // getInt converts the bit value to 1 when it is set, so only system-shipped
                // objects get true here.
                sqlObj.IsMSShipped = getInt(rd, 6) == 1;

                // Add throws on a repeated object_id, so each row must carry a distinct id.
                allObjects.Add(sqlObj.Id, sqlObj);
            }
            rd.Close();

            // Parent links are added only once every row is loaded, so the parent lookup works
            // whatever the row order. The indexer throws if a parent id was not among the rows
            // read.
            foreach (SqlObject sqlObj in allObjects.Values)
            {
                if (sqlObj.ParentId != 0)
                {
                    Dependency dependency = new Dependency();
                    dependency.Type = DependencyType.Parent;
                    dependency.DependededId = sqlObj.ParentId;
                    dependency.DependedObject = allObjects[sqlObj.ParentId];

                    sqlObj.Dependencies.Add(dependency);
                }
            }

            // Module references from sys.sql_dependencies, excluding self-references. The left
            // join leaves column 3 NULL when the referenced id is not in sys.all_objects. Such a
            // row becomes a NonSqlObject dependency, which the sort ignores.
            cmd.CommandText = @"select distinct d.class, d.object_id, d.referenced_major_id , so.object_id
                                from sys.sql_dependencies d
                                left join sys.all_objects so on d.referenced_major_id = so.object_id
                                where d.object_id != d.referenced_major_id
                                order by so.object_id
                                ";
            rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                int nParent = getInt(rd, 1);
                // A referencing id missing from the loaded objects is logged as a warning and
                // skipped rather than added.
                if (!allObjects.ContainsKey(nParent))
                {
                    Logger.GetLogger().Warning("DBObjectDependencies.DBObjDependencyCalculator.Init: Can't find the object id " + nParent + ", maybe its a database trigger, try to find it from sys.triggers, sys.sql_modules, sys.server_sql_modules");
                    continue;
                }
                SqlObject sqlObj = allObjects[nParent];
                Dependency dependency = new Dependency();
                dependency.DependededId = getInt(rd, 2);
                // A NonSqlObject dependency keeps only the raw id. DependedObject stays unset, and
                // the text output prints the number instead of a name.
                if (rd.IsDBNull(3))
                {
                    dependency.Type = DependencyType.NonSqlObject;
                }
                else
                {
                    dependency.Type = DependencyType.Reference;
                    dependency.DependedObject = allObjects[dependency.DependededId];
                }

                sqlObj.Dependencies.Add(dependency);
            }
            rd.Close();

            // The query returns one row per foreign key column pair, so a two-column key adds two
            // identical Reference entries. Column 4 is the constraint's own object id (the
            // dependent), and column 8 is the referenced table.
            cmd.CommandText = @"
                                                    select ss.name 'SchemaName'
	                                                     , st.name 'TableName'
                                                         , st.object_id [TableObjectId]
	                                                     , sfk.name 'ForeignKeyName'
                                                         , sfk.object_id [FKObjectId]
	                                                     , sc1.name 'ParentColumnName'
	                                                     , ss_ref.name 'ReferencedSchemaName'
	                                                     , st_ref.name 'ReferencedTableName'
	                                                     , st_ref.object_id 'ReferencedObjectId'
	                                                     , sc2.name 'ReferencedColumnName'
	                                                    from 
	                                                     sys.foreign_keys sfk 
	                                                     left join sys.all_objects st on sfk.parent_object_id = st.object_id
	                                                     left join sys.schemas ss  on ss.schema_id = st.schema_id
	                                                     left join sys.foreign_key_columns sfkc on sfk.object_id = sfkc.constraint_object_id
	                                                     left join sys.columns sc1 on sc1.object_id = sfkc.parent_object_id and sc1.column_id = sfkc.parent_column_id
	                                                     left join sys.columns sc2 on sc2.object_id = sfkc.referenced_object_id and sc2.column_id = sfkc.referenced_column_id
	                                                     left join sys.all_objects st_ref on st_ref.object_id = sfkc.referenced_object_id
	                                                     left join sys.schemas ss_ref on ss_ref.schema_id = st_ref.schema_id
	                                                    ";
            rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                int nParent = getInt(rd, 4);
                if (!allObjects.ContainsKey(nParent))
                {
                    Logger.GetLogger().Warning("DBObjectDependencies.DBObjDependencyCalculator.Init: DBObjectDependencies.DBObjDependencyCalculator: Can't find the object id " + nParent);
                    continue;
                }

                SqlObject sqlObj = allObjects[nParent];
                Dependency dependency = new Dependency();
                dependency.DependededId = getInt(rd, 8);
                dependency.Type = DependencyType.Reference;

                // The reference is kept only when the referenced table was loaded. Otherwise it is
                // dropped without a log entry, unlike a missing constraint.
                if (allObjects.ContainsKey(dependency.DependededId))
                {
                    dependency.DependedObject = allObjects[dependency.DependededId];
                    sqlObj.Dependencies.Add(dependency);
                }

            }
            rd.Close();

            m_sortedObjects = calculateDependencies(allObjects);
        }


        /// <summary>
        /// Returns a new map with all of p_inputs' entries. Ids unknown to the sorted set come
        /// first, in input order, followed by known ids in dependency order. Example: with sorted
        /// keys 5, 2, 8 and inputs {8:a, 7:b, 5:c}, 7 is added first, then 5 (index 0) and 8 (index
        /// 2), giving 7, 5, 8. Init must have run.
        /// </summary>
        internal Dictionary<int, object> Calculate(Dictionary<int, object> p_inputs)
        {
            Dictionary<int, object> result = new Dictionary<int, object>();
            // Maps sorted position to id. SortedDictionary enumerates by ascending position, and
            // positions cannot collide because the input keys are distinct.
            SortedDictionary<int, int> sorted = new SortedDictionary<int, int>();

            List<int> sortedIds = new List<int>(m_sortedObjects.Keys);

            foreach (int singleId in p_inputs.Keys)
            {
                if (!m_sortedObjects.ContainsKey(singleId))
                {
                    Trace.WriteLine("Failed to find object id " + singleId + " from sorted objects");
                    result.Add(singleId, p_inputs[singleId]);
                    continue;
                }

                // IndexOf scans the list linearly, so each input costs time in proportion to the
                // number of database objects.
                int nIndex = sortedIds.IndexOf(singleId);
                sorted.Add(nIndex, singleId);
            }


            foreach (int nId in sorted.Values)
            {
                result.Add(nId, p_inputs[nId]);
            }

            return result;
        }

        /// <summary>
        /// Makes repeated passes over all objects. An object joins the sorted set once none of its
        /// dependencies, apart from NonSqlObject ones and itself, is still unsorted. An object
        /// sorted earlier in the same pass already counts as sorted. Example: with keys in order
        /// view 20 (references table 10), then table 10, pass one skips 20 and sorts 10, and pass
        /// two sorts 20, giving 10, 20.
        /// </summary>
        private static Dictionary<int, SqlObject> calculateDependencies(Dictionary<int, SqlObject> p_allObjects)
        {
            Dictionary<int, bool> unsortedIds = new Dictionary<int, bool>();

            foreach (int nId in p_allObjects.Keys)
            {
                unsortedIds.Add(nId, true);
            }

            Dictionary<int, SqlObject> sorted = new Dictionary<int, SqlObject>();
            bool isNewlyAdd = true;
            // The loop ends when every object is sorted or a pass adds nothing. The second case
            // leaves the objects on a cycle, and those depending on one, unsorted.
            for (int nLoopCounter = 0; sorted.Count < p_allObjects.Count && isNewlyAdd != false; nLoopCounter++)
            {
                isNewlyAdd = false;

                foreach (int nId in p_allObjects.Keys)
                {
                    if (!unsortedIds[nId])
                    {
                        continue;
                    }

                    int nSpareUnsortedCount = 0;
                    foreach (Dependency dep in p_allObjects[nId].Dependencies)
                    {
                        // Self-references are skipped so they cannot hold the object back on their
                        // own.
                        if (dep.Type != DependencyType.NonSqlObject && object.ReferenceEquals(dep.DependedObject, p_allObjects[nId]))
                            continue;

                        // One unsorted dependency is enough to defer the object, hence the break.
                        if (dep.Type != DependencyType.NonSqlObject && unsortedIds[dep.DependededId])
                        {
                            nSpareUnsortedCount++;
                            break;
                        }
                    }
                    if (nSpareUnsortedCount == 0)
                    {
                        sorted.Add(nId, p_allObjects[nId]);
                        unsortedIds[nId] = false;
                        isNewlyAdd = true;
                    }
                }
            }

            // Objects still unsorted are only logged and are absent from the result, so Calculate
            // later treats their ids as unknown.
            if (sorted.Count < p_allObjects.Count)
            {
                foreach (int nId in p_allObjects.Keys)
                {
                    if (unsortedIds[nId])
                    {
                        SqlObject sqlObj = p_allObjects[nId];
                        string strOutput = outputInfoForSqlObj(sqlObj);
                        if (strOutput != null)
                        {
                            Logger.GetLogger().Info("DBObjectDependencies.DBObjDependencyCalculator.calculateDependencies: " + strOutput);
                        }
                    }
                }
            }

            return sorted;
        }

        /// <summary>
        /// Converts the boxed column value of any integer type to int. DBNull makes Convert throw.
        /// </summary>
        private static int getInt(IDataReader p_rd, int p_index)
        {
            return Convert.ToInt32(p_rd.GetValue(p_index));
        }

        /// <summary>
        /// Passes every filter flag as false, so this overload never returns null.
        /// </summary>
        private static string outputInfoForSqlObj(SqlObject o)
        {
            return outputInfoForSqlObj(o, false, false, false, false, false);
        }

        /// <summary>
        /// Each true flag drops one class of object by returning null: no dependencies, a single
        /// Parent dependency, only Parent dependencies, system-shipped objects, or user objects.
        /// Otherwise it builds a line such as "[s].[v](X) is depend on Parent:[s].[t](Y)", prefixed
        /// with "!" for system-shipped objects.
        /// </summary>
        private static string outputInfoForSqlObj(SqlObject o, bool p_bIgnoreNodepencyObjects, bool p_bIgnoreParentOnlyDependencies, bool p_bIgnoreRefOnlyDependencies, bool p_bIgnoreSystemObjects, bool p_bIgnoreUserObjects)
        {
            StringBuilder sb = new StringBuilder();
            if (p_bIgnoreNodepencyObjects && o.Dependencies.Count == 0)
            {
                return null;
            }
            if (p_bIgnoreParentOnlyDependencies && o.Dependencies.Count == 1 && o.Dependencies[0].Type == DependencyType.Parent)
            {
                return null;
            }
            if (p_bIgnoreRefOnlyDependencies && o.Dependencies.Count > 0)
            {
                bool bContinue = false;
                foreach (Dependency d in o.Dependencies)
                {
                    if (d.Type != DependencyType.Parent)
                    {
                        bContinue = true;
                        break;
                    }
                }
                if (!bContinue)
                {
                    return null;
                }
            }
            if (p_bIgnoreSystemObjects && o.IsMSShipped)
            {
                return null;
            }
            if (p_bIgnoreUserObjects && !o.IsMSShipped)
            {
                return null;
            }

            sb.AppendFormat("{3}[{0}].[{1}]({2}) is depend on ", o.Schema_Name, o.Name, o.TypeId, o.IsMSShipped ? "!" : "");

            if (o.Dependencies.Count == 0)
            {
                sb.Append("Nothing!");
            }
            else
            {
                bool bFirstLoop = true;
                foreach (Dependency d in o.Dependencies)
                {
                    if (!bFirstLoop)
                    {
                        sb.Append(", ");
                    }
                    bFirstLoop = false;

                    if (d.Type == DependencyType.NonSqlObject)
                    {
                        sb.Append(d.DependededId);
                    }
                    else if (d.Type == DependencyType.Parent)
                    {
                        sb.AppendFormat("Parent:[{0}].[{1}]({2})", d.DependedObject.Schema_Name, d.DependedObject.Name, d.DependedObject.TypeId);
                    }
                    else if (d.Type == DependencyType.Reference)
                    {
                        // A self-reference prints no text of its own.
                        if (!object.ReferenceEquals(d.DependedObject, o))
                        {
                            sb.AppendFormat("Ref:[{0}].[{1}]({2})", d.DependedObject.Schema_Name, d.DependedObject.Name, d.DependedObject.TypeId);
                        }
                    }
                    else
                    {
                        // Any dependency type beyond the three handled above throws.
                        throw new Exception();
                    }
                }
            }

            return sb.ToString();
        }



        #region IDisposable Members

        /// <summary>
        /// Only drops the sorted order. Calling Calculate afterwards fails on the null map.
        /// </summary>
        public void Dispose()
        {
            m_sortedObjects = null;
        }

        #endregion
    }
}

/*
 * Plain data records for database objects and their links: each SqlObject holds identity, schema,
 * parent and type fields plus a list of Dependency entries, each naming another object by id and
 * reference.
 */
using System;
using System.Collections.Generic;
using SQLScriptGenerator;

namespace DBObjectDependencies
{
    internal class Dependency
    {
        public int DependededId;
        public SqlObject DependedObject;
        public DependencyType Type;
    }

    
    internal class SqlObject
    {
        public int Id;
        public int Schema_id;
        public string Name;
        public string Schema_Name;
        public int ParentId;
        public bool IsMSShipped;
        public string TypeId;

        public List<Dependency> Dependencies = new List<Dependency>();
    }

}

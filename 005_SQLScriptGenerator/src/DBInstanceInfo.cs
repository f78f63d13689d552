/*
 * Plain field container that Helper.GetDBInstanceInfo fills with the connected server's version
 * text, version number and SERVERPROPERTY values.
 */
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    public class DBInstanceInfo
    {
        public string InstanceType;
        public int VersionNumber;
        public string FullVersion;
        public string DetailInfo;
        public Dictionary<string, string> ServerProperties;
    }
}

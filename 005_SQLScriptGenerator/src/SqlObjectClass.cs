using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    /// <summary>
    /// Holds an object that has fields, indexes, triggers and extended properties; fields and
    /// indexes keep both name and position lookup.
    /// </summary>
    public class SqlObject_VectorCollection : ISqlObject
    {
        protected  ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

        ////////////////////////////////////
        protected int m_nObjectID;

        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        ////////////////////////////////////
        protected string m_strTypeID;

        public string TypeID
        {
            get { return m_strTypeID; }
            set { m_strTypeID = value; }
        }

        ////////////////////////////////////

        protected SqlObjectName m_name;

        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        /////////////////////////////////////////

        protected NameIndexCollection<DB_Key_and_Index> m_indexes = new NameIndexCollection<DB_Key_and_Index>();

        public NameIndexCollection<DB_Key_and_Index> Indexes
        {
            get { return m_indexes; }
            set { m_indexes = value; }
        }

        /////////////////////////////////////////

        protected List<SqlObject_Trigger> m_triggers = new List<SqlObject_Trigger>();

        public List<SqlObject_Trigger> Triggers
        {
            get { return m_triggers; }
            set { m_triggers = value; }
        }

        ////////////////////////
        protected NameIndexCollection<DB_Field> m_fields = new NameIndexCollection<DB_Field>();

        public NameIndexCollection<DB_Field> Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        ////////////////////////
        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }
    }

    /// <summary>
    /// Holds one XML schema collection: its name, its object id and its XML text, which is used as
    /// the body of the CREATE script.
    /// </summary>
    public class SqlObject_Xml:ISqlObject
    {

        private string m_TypeID;

        public string TypeID
        {
            get { return m_TypeID; }
            set { m_TypeID = value; }
        }


        private int m_nObjectID;
        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        private SqlObjectName m_name;

        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /////////////////////////
        private string m_strContent;

        public string Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }
        /////////////////////////

        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }


        internal SqlObject_Xml()
        {

        }
    }

    /// <summary>
    /// Holds one stored procedure or function, with its definition text and the parameter and
    /// column names that extended properties on its minor items are resolved against.
    /// </summary>
    public class SqlObject_Routine : ISqlObject {
        private string m_RoutineTypeID;
        private bool m_bIsEncrypted;

        private int m_nObjectID;
        private SqlObjectName m_name;
        private string m_strScript;
        private enum_RoutineType m_type;
        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();


        /// <summary>
        /// Ordered by ordinal position; a property's minor_id of n maps to the entry at index n -
        /// 1.
        /// </summary>
        private List<string> m_paramterNameList = new List<string>();
        private List<string> m_columnNameList =new List<string>();

        internal SqlObject_Routine()
        {

        }

        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Script
        {
            get { return m_strScript; }
            set { m_strScript = value; }
        }

        public enum_RoutineType RoutineType
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }


        public List<string> ParamterNameList
        {
            get { return m_paramterNameList; }
            set { m_paramterNameList = value; }
        }

        public List<string> ColumnNameList
        {
            get { return m_columnNameList; }
            set { m_columnNameList = value; }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }

        public bool IsEncrypted
        {
            get { return m_bIsEncrypted; }
            set { m_bIsEncrypted = value; }
        }

        /// <summary>
        /// True only for a routine whose sys.objects type is "IF"; TypeID holds that code once the
        /// definition has been read.
        /// </summary>
        public bool IsInlineFunction
        {
            get { return m_RoutineTypeID == "IF"; }
        }

        public string TypeID
        {
            get
            {
                return m_RoutineTypeID;
            }
            set
            {
                m_RoutineTypeID = value;
            }
        }
    }

#if UNUSED_COPY // an older copy of SqlObject_Schema (SqlObject_Schema.cs is the one built)
    /// <summary>
    /// Holds one schema; it has no object id of its own, so Object_ID starts at -1, and its type id
    /// is always an empty string.
    /// </summary>
    public class SqlObject_Schema : ISqlObject
    {
        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

        internal SqlObject_Schema(string p_schemaName)
        {
            m_name = App_DBService.CreateSqlSchemaName(p_schemaName);
            m_nObjectID =-1;
        }

        private int m_nObjectID;
        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        private SqlObjectName m_name;
       
        public SqlObjectName Name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        public string TypeID
        {
            get
            {
                return "";
            }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return m_extendedProperties; }
            set { m_extendedProperties = value; }
        }

        /// <summary>
        /// Treats INFORMATION_SCHEMA, sys and every name that starts with "db_" as built in, so
        /// that they are left out of the listing. The comparison is case sensitive, so "SYS" is not
        /// matched. A null name throws.
        /// </summary>
        internal static bool IsSystemSchema(string p_schemaName)
        {
            if (p_schemaName == "INFORMATION_SCHEMA" || p_schemaName == "sys")
                return true;

            if (p_schemaName.StartsWith("db_"))
                return true;

            return false;
        }

    }
#endif
}

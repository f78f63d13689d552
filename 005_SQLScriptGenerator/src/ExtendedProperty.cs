/*
 * Describes SQL Server extended properties and turns each one into an EXEC
 * sys.sp_addextendedproperty statement. ExtendedPropertyLevel identifies the target object as up
 * to three type/name pairs, and its static factories always put SCHEMA at level 0.
 * ExtendedProperty pairs a property name and value with such a level. A caller picks the factory
 * that matches the object kind, sets Name, Value and Level, then calls GenerateCreateScript.
 * ExtendedPropertyCollection is a plain list of these properties, used by object classes such as
 * SqlObject_DataType and SqlObject_Synonym.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace SQLScriptGenerator
{
    /// <summary>
    /// create extended properties for all the level 1 and level 2 objects
    /// </summary>
    public class ExtendedPropertyLevel
    {
        /// <summary>
        /// Each level is a type keyword plus a name. Both are null when the level is unused, as the
        /// one- and two-level factories leave the higher levels.
        /// </summary>
        private string m_strLevel0Type;
        private string m_strLevel0Name;
        private string m_strLevel1Type;
        private string m_strLevel1Name;
        private string m_strLevel2Type;
        private string m_strLevel2Name;

        /// <summary>
        /// The array must hold at least six entries, in the order type0, name0, type1, name1,
        /// type2, name2; a shorter array throws IndexOutOfRangeException. Being internal, it is
        /// normally reached through the static factories below.
        /// </summary>
        internal ExtendedPropertyLevel(string[] p_type_names)
        {
            m_strLevel0Type = p_type_names[0];
            m_strLevel0Name = p_type_names[1];
            m_strLevel1Type = p_type_names[2];
            m_strLevel1Name = p_type_names[3];
            m_strLevel2Type = p_type_names[4];
            m_strLevel2Name = p_type_names[5];
        } 

        public static ExtendedPropertyLevel Schema(string p_strSchemaName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, null, null, null, null });
        }

        /// <summary>
        /// Two-level factories fill level 1 with the object kind keyword and leave level 2 null.
        /// </summary>
        public static ExtendedPropertyLevel Type(string p_strSchemaName, string p_strTypeName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TYPE", p_strTypeName, null, null });
        }

        public static ExtendedPropertyLevel XmlSchemaCollection(string p_strSchemaName, string p_strXmlName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "XML SCHEMA COLLECTION", p_strXmlName, null, null });
        }

        public static ExtendedPropertyLevel Function(string p_strSchemaName, string p_strFunctionName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "FUNCTION", p_strFunctionName, null, null });
        }

        /// <summary>
        /// Function parameters and function result columns differ only in the level 2 type keyword:
        /// PARAMETER here, COLUMN in Function_Column.
        /// </summary>
        public static ExtendedPropertyLevel Function_Para(string p_strSchemaName, string p_strFunctionName, string p_strParaName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "FUNCTION", p_strFunctionName, "PARAMETER", p_strParaName });
        }

        public static ExtendedPropertyLevel Function_Column(string p_strSchemaName, string p_strFunctionName, string p_strColumnName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "FUNCTION", p_strFunctionName, "COLUMN", p_strColumnName });
        }

        public static ExtendedPropertyLevel Procedure(string p_strSchemaName, string p_strProcedureName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "PROCEDURE", p_strProcedureName, null, null });
        }

        public static ExtendedPropertyLevel Procedure_Para(string p_strSchemaName, string p_strProcedureName, string p_strParaName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "PROCEDURE", p_strProcedureName, "PARAMETER", p_strParaName });
        }

        public static ExtendedPropertyLevel Table(string p_strSchemaName, string p_strTableName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TABLE", p_strTableName, null, null });
        }

        /// <summary>
        /// Three-level factories put the sub-object kind (COLUMN, CONSTRAINT, INDEX, TRIGGER) at
        /// level 2 under the owning table or view.
        /// </summary>
        public static ExtendedPropertyLevel Table_Column(string p_strSchemaName, string p_strTableName, string p_strColumnName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TABLE", p_strTableName, "COLUMN", p_strColumnName });
        }

        public static ExtendedPropertyLevel Table_Constraint(string p_strSchemaName, string p_strTableName, string p_strConstraintName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TABLE", p_strTableName, "CONSTRAINT", p_strConstraintName });
        }

        public static ExtendedPropertyLevel Table_Index(string p_strSchemaName, string p_strTableName, string p_strIndexName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TABLE", p_strTableName, "INDEX", p_strIndexName });
        }

        public static ExtendedPropertyLevel Table_Trigger(string p_strSchemaName, string p_strTableName, string p_strTriggerName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "TABLE", p_strTableName, "TRIGGER", p_strTriggerName });
        }

        public static ExtendedPropertyLevel View(string p_strSchemaName, string p_strViewName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "VIEW", p_strViewName, null, null });
        }

        public static ExtendedPropertyLevel View_Column(string p_strSchemaName, string p_strViewName, string p_strColumnName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "VIEW", p_strViewName, "COLUMN", p_strColumnName });
        }

        public static ExtendedPropertyLevel View_Index(string p_strSchemaName, string p_strViewName, string p_strIndexName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "VIEW", p_strViewName, "INDEX", p_strIndexName });
        }

        public static ExtendedPropertyLevel View_Trigger(string p_strSchemaName, string p_strViewName, string p_strTriggerName)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "VIEW", p_strViewName, "TRIGGER", p_strTriggerName });
        }

        /// <summary>
        /// Synonyms are a two-level target under their schema, like tables and views.
        /// </summary>
        public static ExtendedPropertyLevel Synonym(string p_strSchemaName, string p_strSynonymame)
        {
            return new ExtendedPropertyLevel(new string[] { "SCHEMA", p_strSchemaName, "SYNONYM", p_strSynonymame, null, null });
        }

        /// <summary>
        /// The setters let a level be changed after creation; GenerateCreateScript reads these
        /// properties at the moment it runs, not the values held at construction.
        /// </summary>
        public string Level0Type
        {
            set { m_strLevel0Type = value; }
            get { return m_strLevel0Type; }
        }
        public string Level0Name
        {
            set { m_strLevel0Name = value; }
            get { return m_strLevel0Name; }
        }
        public string Level1Type
        {
            set { m_strLevel1Type = value; }
            get { return m_strLevel1Type; }
        }
        public string Level1Name
        {
            set { m_strLevel1Name = value; }
            get { return m_strLevel1Name; }
        }
        public string Level2Type
        {
            set { m_strLevel2Type = value; }
            get { return m_strLevel2Type; }
        }
        public string Level2Name
        {
            set { m_strLevel2Name = value; }
            get { return m_strLevel2Name; }
        }

        /// <summary>
        /// Produces a debugging form with null spelled out. For example, Table("dbo", "Orders")
        /// gives &lt;SCHEMA,dbo&gt;,&lt;TABLE,Orders&gt;,&lt;null,null&gt;.
        /// </summary>
        public override string ToString()
        {
            string strRet = "";

            strRet += "<";
            if (m_strLevel0Type != null)
            {
                strRet += m_strLevel0Type;
            }
            else
            {
                strRet += "null";
            }
            strRet += ",";
            if (m_strLevel0Name != null)
            {
                strRet += m_strLevel0Name;
            }
            else
            {
                strRet += "null";
            }
            // Each pair after the first is preceded by a comma, and the last pair is closed with
            // ">" only, so there is no trailing comma.
            strRet += ">,";

            strRet += "<";
            if (m_strLevel1Type != null)
            {
                strRet += m_strLevel1Type;
            }
            else
            {
                strRet += "null";
            }
            strRet += ",";
            if (m_strLevel1Name != null)
            {
                strRet += m_strLevel1Name;
            }
            else
            {
                strRet += "null";
            }
            strRet += ">,";

            strRet += "<";
            if (m_strLevel2Type != null)
            {
                strRet += m_strLevel2Type;
            }
            else
            {
                strRet += "null";
            }
            strRet += ",";
            if (m_strLevel2Name != null)
            {
                strRet += m_strLevel2Name;
            }
            else
            {
                strRet += "null";
            }
            strRet += ">";

            return strRet;
        }
    }

    /// <summary>
    /// One extended property: a name and a string value attached to the object described by Level.
    /// </summary>
    public class ExtendedProperty
    {
        private string m_strName;
        private string m_value;
        private ExtendedPropertyLevel m_level;

        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        public string Value
        {
            set { m_value = value; }
            get { return m_value; }
        }

        public ExtendedPropertyLevel Level
        {
            set { m_level = value; }
            get { return m_level; }
        }

        public string GenerateCreateScript()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("EXEC sys.sp_addextendedproperty @name=N'{0}', @value=N'{1}'",
                Helper.EscapeQuote(m_strName),
                Helper.EscapeQuote(m_value));
            // A level is emitted only when its name is non-null and not blank. Its type is not
            // checked, so a set name with a null type still gets a pair.
            if (m_level.Level0Name != null && m_level.Level0Name.Trim() != "")
            {
                sb.AppendFormat(", @level0type=N'{0}',@level0name=N'{1}'",
                    Helper.EscapeQuote(m_level.Level0Type),
                    Helper.EscapeQuote(m_level.Level0Name));
                // The nesting means a level is written only if every lower level was written. A
                // blank level 1 name therefore also suppresses level 2, even if level 2 is filled
                // in.
                if (m_level.Level1Name != null && m_level.Level1Name.Trim() != "")
                {
                    sb.AppendFormat(", @level1type=N'{0}',@level1name=N'{1}'",
                        Helper.EscapeQuote(m_level.Level1Type),
                        Helper.EscapeQuote(m_level.Level1Name));
                    if (m_level.Level2Name != null && m_level.Level2Name.Trim() != "")
                    {
                        sb.AppendFormat(", @level2type=N'{0}',@level2name=N'{1}'",
                            Helper.EscapeQuote(m_level.Level2Type),
                            Helper.EscapeQuote(m_level.Level2Name));
                    }
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Adds no members; it gives the object classes a named list type for their ExtendedProperties.
    /// </summary>
    public class ExtendedPropertyCollection : List<ExtendedProperty>
    {
    }
}

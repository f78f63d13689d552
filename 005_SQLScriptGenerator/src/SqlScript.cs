/*
 * A mutable record that ties one piece of generated SQL text to its object and its script kind;
 * its setters do no checks.
 */
using System;

namespace SQLScriptGenerator
{
	/// <summary>
	/// represent a piece of script
	/// </summary>
	public class SqlScript
	{
		public SqlScript()
		{
		}

		ISqlObject m_obj = null;
		public ISqlObject Object
		{
			get { return m_obj; }
			set { m_obj = value; }
		}

		enum_SqlScriptType m_ScriptType;
		public enum_SqlScriptType ScriptType
		{
			get { return m_ScriptType; }
			set { m_ScriptType = value; }
		}

		String m_strScript;
		public String Script
		{
			get { return m_strScript; }
			set { m_strScript = value; }
		}
	}
}

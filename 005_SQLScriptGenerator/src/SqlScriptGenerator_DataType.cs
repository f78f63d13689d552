/*
 * Reads SQL Server data-type metadata over ODBC and produces CREATE, DROP and existence-check
 * scripts. System types come from enum_DataType and are built once into a static table.
 * User-defined types are queried by schema and name, using a query chosen by server version. Their
 * extended properties are added, the type is cached per instance, and callers get clones. Table
 * types borrow the table generator for their columns, keys and checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Odbc;

namespace SQLScriptGenerator
{
	/// <summary>
	/// Sql Script Generation - Data Type
	/// </summary>
	public class SqlScriptGenerator_DataType: SqlScriptGeneratorBase
	{
		public SqlScriptGenerator_DataType():base(enum_SqlObjectType.DataType)
		{
		}
		
		/// <summary>
		/// Fills the system-type table first, then returns each user-defined type as schema.name;
		/// only the first two columns are read here.
		/// </summary>
		public override List<SqlObjectName> ListAllObjectNames()
		{
			loadSystemDTs();

			String strSql = 
				@"select ss.name [SchemaName]
													, st1.name [UserDefinedTypeName]
													, st2.name [BaseTypeName]
													, st1.precision 
													, st1.scale
													, st1.is_nullable
													, st1.max_length
													, st1.collation_name
												from sys.types st1
													left join sys.types st2 on st1.system_type_id = st2.user_type_id
													inner join sys.schemas ss on ss.schema_id = st1.schema_id
												where st1.is_user_defined=1 ";
			OdbcCommand cmd = Connection.CreateCommand();
			cmd.CommandText = strSql;
			OdbcDataReader dr = cmd.ExecuteReader(); 
			List<SqlObjectName> retNames = new List <SqlObjectName> ();
			while (dr.Read())
			{
				retNames.Add
					(
						new SqlObjectName
						(
							dr.GetString(0) ,
							dr.GetString(1)
						)
					);
			}
			dr.Close();
			return retNames;
		}

		/// <summary>
		/// Per-instance cache keyed by two-part name; its lookups rely on SqlObjectName equality
		/// over the parts.
		/// </summary>
		Dictionary<SqlObjectName, SqlObject_DataType> sm_user_defined_datatypes = 
			new Dictionary<SqlObjectName, SqlObject_DataType>();

		/// <summary>
		/// Shared by all instances and keyed by the Enum2String text; it stays empty until
		/// loadSystemDTs runs.
		/// </summary>
		static Dictionary <String, SqlObject_DataType> sm_systemDTs = new Dictionary<string, SqlObject_DataType>();

		/// <summary>
		/// Looks for a bare system name, then sys.&lt;system name&gt;, then the user cache, then
		/// the database. System types come back as the shared object itself, while user types are
		/// always cloned.
		/// </summary>
		public override ISqlObject GetObjectDefinition(SqlObjectName p_Name)
		{
			if (p_Name.SubPartCount == 1 && sm_systemDTs.ContainsKey(p_Name[0]))
			{
				return sm_systemDTs[p_Name[0]];
			}

			if (p_Name.SubPartCount == 2 && p_Name[0] == "sys" && sm_systemDTs.ContainsKey(p_Name[1]))
			{
				return sm_systemDTs[p_Name[1]];
			}

			if (sm_user_defined_datatypes.ContainsKey(p_Name))
			{
				return sm_user_defined_datatypes[p_Name].Clone();
			}

			// The three queries share their first ten columns in the same order, so one reader
			// serves them all; the 2005 query returns is_table_type as the literal '0'.
			String strSql;
			if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2005)
			{
				strSql = @"select ss.name [SchemaName]
													, st1.name [UserDefinedTypeName]
													, st2.name [BaseTypeName]
													, st1.precision 
													, st1.scale
													, st1.is_nullable
													, st1.max_length
													, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , '0' AS is_table_type
												from sys.types st1
													left join sys.types st2 on st1.system_type_id = st2.user_type_id
													inner join sys.schemas ss on ss.schema_id = st1.schema_id
												where st1.is_user_defined=1 
													and ss.name = ? and st1.name = ?";
			}
			else if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2008)
			{
				strSql = @"select ss.name [SchemaName]
													, st1.name [UserDefinedTypeName]
													, st2.name [BaseTypeName]
													, st1.precision 
													, st1.scale
													, st1.is_nullable
													, st1.max_length
													, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , st1.is_table_type
	                                                , ss2.name as UDT_InternalSchema
	                                                , so.name AS UDT_InternalName
												from sys.types st1
													left join sys.types st2 on st1.system_type_id = st2.user_type_id
													inner join sys.schemas ss on ss.schema_id = st1.schema_id
                                                    left join sys.table_types stt on st1.is_table_type = 1 and st1.name=stt.name and st1.user_type_id = stt.user_type_id
                                                    left join sys.objects so on so.object_id = stt.type_table_object_id
                                                    left join sys.schemas ss2 on ss2.schema_id = so.schema_id

												where st1.is_user_defined=1 
													and ss.name = ? and st1.name = ?";
			}
			else if (DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2012
					|| DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2014
					|| DB_Script_Generator.Instance.ServerVersion == enum_ServerVersion.MS_SQL_SERVER_2016)
			{
				strSql = @"select ss.name [SchemaName]
													, st1.name [UserDefinedTypeName]
													, st2.name [BaseTypeName]
													, st1.precision 
													, st1.scale
													, st1.is_nullable
													, st1.max_length
													, st1.collation_name
                                                    , st1.user_type_id as [ObjectId]
                                                    , st1.is_table_type
	                                                , ss2.name as UDT_InternalSchema
	                                                , so.name AS UDT_InternalName
												from sys.types st1
													left join sys.types st2 on st1.system_type_id = st2.user_type_id
													inner join sys.schemas ss on ss.schema_id = st1.schema_id
                                                    left join sys.table_types stt on st1.is_table_type = 1 and st1.name=stt.name and st1.user_type_id = stt.user_type_id
                                                    left join sys.objects so on so.object_id = stt.type_table_object_id
                                                    left join sys.schemas ss2 on ss2.schema_id = so.schema_id

												where st1.is_user_defined=1 
													and ss.name = ? and st1.name = ?";
			}
			else
			{
				throw new Exception("Invalid Server Version");
			}


			// ODBC binds values in order to the ? markers whatever their names, so the schema must
			// come first and the type name second; the name needs two parts.
			OdbcCommand cmd = Connection.CreateCommand();
			cmd.CommandText = strSql;
			cmd.Parameters.AddWithValue("@P1", p_Name[0]);
			cmd.Parameters.AddWithValue("@P2", p_Name[1]);
			OdbcDataReader dr = cmd.ExecuteReader();
			dr.Read();
			
			SqlObject_DataType dt = new SqlObject_DataType();
			dt.IsUserDefinedType = true;
			dt.Name = p_Name;

			// precision and scale are tinyint and is_nullable is bit, hence the Byte and Boolean
			// casts; max_length is converted up to int.
			Object vx = dr.GetValue(3);
			dt.Precision = (Byte)vx;
			dt.Scale = (Byte)dr.GetValue(4);
			vx = dr.GetValue(5);
			dt.IsNullable = (Boolean)vx;
			dt.MaxLength = Convert.ToInt32(dr.GetValue(6));
			// When the left join finds no base type name, the code treats the type as a table
			// type.
			if (!dr.IsDBNull(2)) //it is a sys data type
			{
				dt.Type = SqlObject_DataType.String2Enum(dr.GetString(2));
			}
			else
			{ // it is Table Type
				dt.Type = enum_DataType.dt_table;
			}
			dt.CollationName = (String)Helper.DbNullToNull(dr.GetValue(7));
			dt.Object_ID = Convert.ToInt32(dr.GetValue(8));
			// For 2005, column 9 is the string '0', which converts to 0, so columns 10 and 11,
			// absent from that query, are never read.
			dt.IsTableType = Convert.ToInt32(dr.GetValue(9)) == 1;
			if (dt.IsTableType)
			{
				String strSchema = dr.GetString(10);
				String strName = dr.GetString(11);
				dt.UDTInternalName = new SqlObjectName(strSchema, strName);
			}

			dr.Close();

			// The cached instance is the one readExtendedProeperties fills next, so later cache
			// hits carry the properties; the earlier cache check keeps this Add from meeting a
			// duplicate key.
			sm_user_defined_datatypes.Add(p_Name, dt);

			this.readExtendedProeperties(dt);

			return dt.Clone();
		}

		/// <summary>
		/// Reads type-level properties: class 6 is TYPE, major_id is the user_type_id and minor_id
		/// is 0. Columns are read by alias through a name-to-ordinal map, and each level is set to
		/// the type's schema and name.
		/// </summary>
		private void readExtendedProeperties(SqlObject_DataType p_object)
		{
			String strSql = @"
                                                select ss.name[objectschemaname]
                                                , so.name [objectname]
                                                , so.type [objecttype]
                                                , so.type_desc [objectypedesc]
                                                , sep.class
                                                , sep.class_desc
                                                , sep.major_id
                                                , sep.minor_id
                                                , sep.name [PropertyName]
                                                , cast (sep.value as nvarchar(4000)) [PropertyValue]  
                                                from sys.extended_properties sep 
	                                                left join sys.objects so on sep.major_id = so.object_id
	                                                left join sys.schemas ss on so.schema_id = ss.schema_id
                                                where  sep.class in (1, 2, 3, 6, 7, 10)
	                                                and sep.class =?
	                                                and sep.major_id=?
	                                                and sep.minor_id=?
                                                order by so.type, so.name, sep.class, sep.major_id, sep.minor_id, sep.name
                                                ";


			OdbcCommand cmd = Connection.CreateCommand();
			cmd.CommandText = strSql;
			cmd.Parameters.AddWithValue("@P1", 6);
			cmd.Parameters.AddWithValue("@P2", p_object.Object_ID);
			cmd.Parameters.AddWithValue("@P3", 0);
			OdbcDataReader dr = cmd.ExecuteReader();

			Dictionary<string, int> name_position = new Dictionary<string, int>();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				name_position.Add(dr.GetName(i), i);
			}

			while (dr.Read())
			{
				ExtendedProperty exp = new ExtendedProperty();

				exp.Level = ExtendedPropertyLevel.Type(p_object.Name[0], p_object.Name[1]);

				exp.Name = dr.GetString(name_position["PropertyName"]);
				// A NULL value stays null rather than an empty string.
				if (dr.IsDBNull(name_position["PropertyValue"]))
				{
					exp.Value = null;
				}
				else
				{
					exp.Value = dr.GetString(name_position["PropertyValue"]);
				}

				p_object.ExtendedProperties.Add(exp);
			}
			dr.Close();
		}



		


		#region SqlScriptGeneration

		/// <summary>
		/// Create gives the type script, plus a second entry with the extended properties only when
		/// they are not blank. Drop and IsExist give one entry each, and other kinds return null.
		/// The cast throws for objects that are not data types.
		/// </summary>
		public override SqlScriptBlock GenerateScript(ISqlObject p_sqlObject, enum_SqlScriptType p_type)
		{
			SqlObject_DataType dt = (SqlObject_DataType)p_sqlObject;
			switch (p_type)
			{
				case enum_SqlScriptType.Create:
					{
						SqlScriptBlock ssb = new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Create(dt));
						String strExProp = generateScript_Create_ExtendedProperties(dt);
						if (strExProp != null && (strExProp.Trim() != ""))
						{
							ssb.Add(p_sqlObject, p_type, strExProp);
						}
						return ssb;
					}
				case enum_SqlScriptType.Drop:
					return new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_Drop(dt));
				case enum_SqlScriptType.IsExist:
					return new SqlScriptBlock().Add(p_sqlObject, p_type, generateScript_IsExist(dt));
			}
			return null;
		}

		/// <summary>
		/// Gives one line per property, or an empty string when there are none, which
		/// GenerateScript then skips.
		/// </summary>
		private string generateScript_Create_ExtendedProperties(SqlObject_DataType p_obj)
		{
			StringBuilder sb = new StringBuilder();

			foreach (ExtendedProperty v in p_obj.ExtendedProperties)
			{
				sb.AppendLine(v.GenerateCreateScript());
			}

			return sb.ToString();
		}


		/// <summary>
		/// generate script for drop data type
		/// </summary>
		/// <param name="p_dt"></param>
		/// <returns></returns>
		private String generateScript_Drop(SqlObject_DataType p_dt)
		{
			//drop type [MessageType]			

			String strDropScript = String.Format
				(
					"DROP TYPE {0};\r\n\r\n\r\n",
					p_dt.Name.ToString()
				);

			//-- insert if check

			if ((m_scriptGenFlags & enum_ScriptGenFlag.DROP_UseIFExistCheck) != 0)
			{
				// With DROP_UseIFExistCheck set, the result is IF EXISTS(SELECT ...), a newline
				// and tab, then DROP TYPE [schema].[name];.
				strDropScript = String.Format
				("IF EXISTS({0})\r\n\t{1}",
					generateScript_IsExist(p_dt),
					strDropScript
				);
			}

			return strDropScript;

		}

		/// <summary>
		/// Returns rows only when the schema and type name exist; both parts pass through
		/// Helper.EscapeQuote before going inside the N'...' literals.
		/// </summary>
		private String generateScript_IsExist(SqlObject_DataType p_dt)
		{
			String strOut =
				String.Format(
"SELECT * FROM sys.types st \r\n      JOIN sys.schemas ss ON st.schema_id = ss.schema_id \r\n      WHERE ss.name = N'{0}' AND st.name = N'{1}'",
			Helper.EscapeQuote(p_dt.Name[0]),
			Helper.EscapeQuote(p_dt.Name[1])
				);
			return strOut;
		}

		/// <summary>
		/// Get create code only, no options, no extended properties
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		private string generateScript_Create(SqlObject_DataType dt)
		{
			//-- TYPE
			//CREATE TYPE [dbo].[Flag] 
			//	FROM [bit] NOT NULL

			//-- or
			//CREATE TYPE [dbo].[BodyType] 
			//	FROM [varchar](50) NULL

			//-- or
			//CREATE TYPE [dbo].[DtSyntax] 
			//	FROM [datetime] NOT NULL

			String strRet = "";

			// Table types have a column list instead of a base type, so they are scripted
			// separately.
			if (dt.IsTableType)
			{
				return this.generateScript_Create_UDTT(dt);
			}

			strRet = String.Format
				(
					"CREATE TYPE {0}\r\n",
					dt.Name.ToString()
				);

			strRet += "\r\n";
			strRet += "\tFROM ";

			strRet += SqlObject_DataType.Enum2String(dt.Type);

			//---------------------------------------

			if (SqlObject_DataType.IsMaxLengthConfigurable(dt))
			{
				// A MaxLength of -1 gives (max); otherwise MaxLengthInCharacter is used, e.g.
				// (50).
				strRet = strRet
				+ "(" + (dt.MaxLength == -1 ? "max" : dt.MaxLengthInCharacter.ToString()) + ")";
			}

			strRet += "\r\n";
			// Precision and scale go on their own line: both give e.g. (18,2), and only one gives
			// that one number in parentheses.
			if ((SqlObject_DataType.IsPrecisionConfigurable(dt)) || (SqlObject_DataType.IsScaleConfigurable(dt)))
			{
				if (SqlObject_DataType.IsPrecisionConfigurable(dt) && SqlObject_DataType.IsScaleConfigurable(dt))
				{
					strRet = strRet + "\t(" + dt.Precision + ","
						+ dt.Scale + ")\r\n";
				}
				else if (SqlObject_DataType.IsPrecisionConfigurable(dt))
				{
					strRet = strRet + "\t(" + dt.Precision + ")\r\n";
				}
				else
				{
					strRet = strRet + "\t(" + dt.Scale + ")\r\n";
				}
			}

			if (dt.IsNullable)
			{
				strRet = strRet + "\tNULL\r\n";
			}
			else
			{
				strRet = strRet + "\tNOT NULL\r\n";
			}

			// For a nullable length-50 type: CREATE TYPE [dbo].[BodyType], a blank line, FROM with
			// the type text and (50), then NULL and ;.
			strRet += ";\r\n\r\n";

			return strRet;

		}

		/// <summary>
		/// Writes CREATE TYPE ... AS TABLE( followed by the fields, then each primary key or unique
		/// constraint, then each check, all from the table generator. Other indexes are not
		/// scripted.
		/// </summary>
		private string generateScript_Create_UDTT(SqlObject_DataType dt)
		{
			String strRet = "";
			/*
CREATE TYPE [dbo].[Flag]
	AS TABLE (
		[ID] [int] NOT NULL
		, [CreatedBy] [nvarchar](50) NOT NULL
		, [CreatedOnServerTime] [datetime] NOT NULL
	)
 */

			strRet = String.Format
				(
					"CREATE TYPE {0}\r\n",
					dt.Name.ToString()
				);

			strRet += "\r\n";
			strRet += "\tAS TABLE(\r\n";

			//-- Fields
			SqlScriptGenerator_Table dpsTable = (SqlScriptGenerator_Table)SqlScriptGeneratorManager.Instance.GetScriptGenerator(enum_SqlObjectType.Table);

			// Only the first field goes without the comma separator; keys and checks always add
			// one, since they follow the fields.
			bool bIsFirst = true;
			foreach (DB_Field df in dt.TableDefinition.Fields.Values)
			{
				if (!bIsFirst)
				{
					strRet = strRet + "\r\n, ";
				}
				bIsFirst = false;

				strRet += dpsTable.GenerateScript_Field_Create(df, true);
			}

			//-- PK
			foreach (DB_Key_and_Index pki in dt.TableDefinition.Indexes.Values)
			{
				if (pki.IsPK || pki.IsUniqueConstraint)
				{
					strRet += "\r\n, ";
					strRet += dpsTable.GenerateScript_PK_or_Unique_or_Index_Create(pki);
				}
			}

			//-- CHECK
			foreach (SqlObject_Check dpc in dt.TableDefinition.Checks)
			{
				strRet += "\r\n, ";
				strRet += dpsTable.GenerateScript_Table_Check_Create(dpc, false);
			}

			strRet += "\t)";

			return strRet;
		}


		#endregion

		/// <summary>
		/// Each call returns a new list, so callers can change it without touching the shared
		/// table.
		/// </summary>
		public static List<SqlObject_DataType> SystemDataTypes
		{
			get
			{
				loadSystemDTs();
				return new List<SqlObject_DataType>(sm_systemDTs.Values);
			}
		}

		/// <summary>
		/// A non-empty table means it is already loaded. Otherwise each enum_DataType value becomes
		/// a non-user-defined type named sys.&lt;text&gt;, keyed by that text.
		/// </summary>
		private static void loadSystemDTs()
		{
			if (sm_systemDTs.Count > 0) return;

			//---LOAD LOCAL TYPES
			Array storatgeTypes = Enum.GetValues(typeof(enum_DataType));

			foreach (Object v in storatgeTypes)
			{
				enum_DataType et = (enum_DataType)v;
				String strTypeName = SqlObject_DataType.Enum2String(et);
				SqlObject_DataType dt = new SqlObject_DataType();
				dt.Name = new SqlObjectName("sys", strTypeName);

				dt.IsUserDefinedType = false;
				dt.Type = et;

				sm_systemDTs.Add(strTypeName, dt);
			}

		}


	}
}

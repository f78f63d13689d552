/*
 * Holds the scripted description of one table column: its name, data type, nullability, sparse,
 * column-set and filestream flags, identity, default, computed-column settings and extended
 * properties. Every member is a plain get/set pair with no validation, so whoever fills the object
 * keeps the flags consistent with one another. SqlObject_Table reads IdentityInfo and DefaultInfo
 * from each of its fields and treats null as "none".
 */
using System;

namespace SQLScriptGenerator
{
	public class DB_Field
	{
		/// <summary>
		/// Typed as the collection base class, so SqlObject_Default.Table casts this back to
		/// SqlObject_Table to reach the owning table.
		/// </summary>
		private SqlObject_VectorCollection m_table;
		private string m_strName;
		private SqlObject_DataType m_dataType;
		private bool m_bIsRowGuidCol;
		/// <summary>
		/// Null means the column has no identity, which is the test
		/// SqlObject_Table.HasIdentityField applies.
		/// </summary>
		private DB_Identity m_identityInfo;
        private bool m_bIsFileStream;
        private bool m_bIsNullable;
        private bool m_bIsSparse;
        private bool m_bIsColumnSet;
        /// <summary>
        /// Null means the column has no default, and SqlObject_Table.Defaults skips such fields.
        /// </summary>
        private SqlObject_Default m_defaultInfo;

		private bool m_bIsComputedColumn;
		private bool m_bIsComputedColumnPersisted;
		/// <summary>
		/// Stored as given, whatever IsComputedColumn says; nothing here links the two.
		/// </summary>
		private string m_strComputedColumnDefinition;

		/// <summary>
		/// Created up front so callers can add properties without a null check, though the setter
		/// can replace it with null.
		/// </summary>
		private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();
		//extended_properties does not have computed column information.

		private int m_nFieldID;

		/// <summary>
		/// Reads Guid.Empty until a caller assigns a value.
		/// </summary>
		private Guid m_fldGuid = Guid.Empty;
		//typeid is the DataType.
		public SqlObject_VectorCollection Table
		{
			get { return m_table; }
			set { m_table = value; }
		}
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		#region data type info: length, etc
		public SqlObject_DataType DataType
		{
			get { return m_dataType; }
			set { m_dataType = value; }
		}
		#endregion

		public bool IsRowGuidCol
		{
			get { return m_bIsRowGuidCol; }
			set { m_bIsRowGuidCol = value; }
		}
		public DB_Identity IdentityInfo
		{
			get
			{
				return m_identityInfo;
			}
			set
			{
				m_identityInfo = value;
			}
		}
		public bool IsNullable
		{
			get
			{
				return m_bIsNullable;
			}
			set
			{
				m_bIsNullable = value;
			}
		}
		/// <summary>
		/// sparse columns are null.
		/// </summary>
		public bool IsSparse
		{
			get { return m_bIsSparse; }
			set { m_bIsSparse = value; }
		}
		public bool IsColumnSet
		{
			get { return m_bIsColumnSet; }
			set { m_bIsColumnSet = value; }
		}
		public bool IsFileStream
		{
			get { return m_bIsFileStream; }
			set { m_bIsFileStream = value; }
		}
		public SqlObject_Default DefaultInfo
		{
			get
			{
				return m_defaultInfo;
			}
			set
			{
				m_defaultInfo = value;
			}
		}
		public bool IsComputedColumn
		{
			get
			{
				return m_bIsComputedColumn;
			}
			set
			{
				m_bIsComputedColumn = value;
			}
		}

		public bool IsComputedColumnPersisted
		{
			get
			{
				return m_bIsComputedColumnPersisted;
			}
			set
			{
				m_bIsComputedColumnPersisted = value;
			}
		}
		public string ComputedColumnDefinition
		{
			get
			{
				return m_strComputedColumnDefinition;
			}
			set
			{
				m_strComputedColumnDefinition = value;
			}
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return m_extendedProperties; }
			set { m_extendedProperties = value; }
		}
		//extended_properties class=2(column) & major_id=object_id,
		//minor_id=column_id.
		//value = string or REAL

		public int Field_ID
		{
			get { return m_nFieldID; }
			set { m_nFieldID = value; }
		}
		public Guid FldGuid
		{
			get { return m_fldGuid; }
			set { m_fldGuid = value; }
		}
	}
}

/*
 * Describes one key or index of a table, such as a primary key, unique constraint, XML, spatial or
 * ordinary index, as a flat set of settable properties. Key columns are kept as an ordered list of
 * field and sort-direction pairs, and included columns sit in a separate list; both hold DB_Field
 * objects. Spatial settings (tessellation scheme, bounding box, four grid levels, cells per
 * object) and XML settings sit beside the general ones and carry their defaults even on indexes of
 * other kinds. No member changes any other, so the flags only agree if the caller sets them to
 * agree.
 */
using System.Collections.Generic;

namespace SQLScriptGenerator
{
	/// <summary>
	/// can be PRIMARY KEY or UNIQUE, primary xml index, (secondary xml index),
	/// spatial index, or regular table-level index
	/// </summary>
	public class DB_Key_and_Index
	{
		private SqlObject_VectorCollection m_table;
		private string m_strName;
		/// <summary>
		/// Kept as a raw int; no mapping to a name is done here.
		/// </summary>
		private int m_nIndexStorageType;
		private bool m_bIsUnique;
		private bool m_bIsPK;
		private bool m_bIsUniqueConstraint;
		private bool m_bIgnoreDupKeys;
		private bool m_bIsPadding;
		private bool m_bIsDisabled;
		private bool m_bAllowRowLocks;
		private bool m_bAllowPageLocks;
		/// <summary>
		/// Starts at 0, like every numeric field here without an initializer.
		/// </summary>
		private int m_nFillFactor;
		private bool m_bNotReCompute;
		private int m_nIndexID;
		/// <summary>
		/// Starts at -1 rather than 0, so an unassigned value reads -1.
		/// </summary>
		private int m_nConstraintID = -1;

		private bool m_bIsXmlIndex;
		private bool m_bIsPrimaryXmlIndex;

		private bool m_bIsSpatialIndex;
		/// <summary>
		/// Defaults to GEOMETRY whatever the other flags say, so this value alone does not show
		/// that the index is spatial.
		/// </summary>
		private enum_SpatialIndexType m_spatial_index_type = enum_SpatialIndexType.GEOMETRY;
		private string m_strUsingIndexName;
		private string m_strPurposeOfSecondaryXmlIndexType;
		private string m_strIndexFilterDescription;

		/// <summary>
		/// Set to false explicitly, which is also the field's default.
		/// </summary>
		private bool m_bIsSystemNamed = false;

		private string m_tessellation_scheme;
		/// <summary>
		/// Each bounding-box coordinate starts at 0.0 until set.
		/// </summary>
		private double m_bounding_box_xmin;
		private double m_bounding_box_ymin;
		private double m_bounding_box_xmax;
		private double m_bounding_box_ymax;
		/// <summary>
		/// All four grid levels start at MEDIUM and are set independently of one another.
		/// </summary>
		private enum_SpatialIndexGridLevel m_level1 = enum_SpatialIndexGridLevel.MEDIUM;
		private enum_SpatialIndexGridLevel m_level2 = enum_SpatialIndexGridLevel.MEDIUM;
		private enum_SpatialIndexGridLevel m_level3 = enum_SpatialIndexGridLevel.MEDIUM;
		private enum_SpatialIndexGridLevel m_level4 = enum_SpatialIndexGridLevel.MEDIUM;
		/// <summary>
		/// Defaults to 64 for every instance, spatial or not.
		/// </summary>
		private int m_cellsPerObject = 64;

		/// <summary>
		/// Entry order is the key column order, and each pair carries its own sort direction, so
		/// one index can mix ascending and descending columns.
		/// </summary>
		private List<KeyValuePair<DB_Field, enum_SortDirection>> m_fields
			= new List<KeyValuePair<DB_Field, enum_SortDirection>>();
		/// <summary>
		/// Kept apart from m_fields because included columns carry no sort direction.
		/// </summary>
		private List<DB_Field> m_includedFields = new List<DB_Field>();

		/// <summary>
		/// Created up front; the setter may replace it, including with null.
		/// </summary>
		private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();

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
		public int IndexStorageType
		{
			get { return m_nIndexStorageType; }
			set { m_nIndexStorageType = value; }
		}
		/// <summary>
		/// if primary key, should also be marked unique.
		/// </summary>
		public bool IsUnique
		{
			get { return m_bIsUnique; }
			set { m_bIsUnique = value; }
		}
		/// <summary>
		/// Independent of IsUnique; setting this leaves m_bIsUnique as it was.
		/// </summary>
		public bool IsPK
		{
			get { return m_bIsPK; }
			set { m_bIsPK = value; }
		}
		public bool IsUniqueConstraint
		{
			get
			{
				return m_bIsUniqueConstraint;
			}
			set
			{
				m_bIsUniqueConstraint = value;
			}
		}
		public bool IgnoreDupKeys
		{
			get
			{
				return m_bIgnoreDupKeys;
			}
			set
			{
				m_bIgnoreDupKeys = value;
			}
		}
		public bool IsPadding
		{
			get
			{
				return m_bIsPadding;
			}
			set
			{
				m_bIsPadding = value;
			}
		}
		public bool IsDisabled
		{
			get
			{
				return m_bIsDisabled;
			}
			set
			{
				m_bIsDisabled = value;
			}
		}
		public bool AllowRowLocks
		{
			get { return m_bAllowRowLocks; }
			set { m_bAllowRowLocks = value; }
		}
		public bool AllowPageLocks
		{
			get { return m_bAllowPageLocks; }
			set { m_bAllowPageLocks = value; }
		}
		public int FillFactor
		{
			get
			{
				return m_nFillFactor;
			}
			set
			{
				m_nFillFactor = value;
			}
		}
		/// <summary>
		/// recompute statistics  (another name of it is StatisticsNoRecompute)
		/// </summary>
		public bool NotReCompute
		{
			get { return m_bNotReCompute; }
			set { m_bNotReCompute = value; }
		}

		//include field, descending field...
		public List<KeyValuePair<DB_Field, enum_SortDirection>> Fields
		{
			get
			{
				// Returns the live list, so adding or removing pairs through it changes this index
				// directly.
				return m_fields;
			}
			set
			{
				m_fields = value;
			}
		}
		public List<DB_Field> IncludedFields
		{
			get
			{
				// Also the live list; changes through it alter this index.
				return m_includedFields;
			}
			set
			{
				m_includedFields = value;
			}
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return m_extendedProperties; }
			set { m_extendedProperties = value; }
		}
		//extended_properties class=7(index) & major_id=table_id, minor_id=index_id

		public int Index_ID
		{
			get { return m_nIndexID; }
			set { m_nIndexID = value; }
		}
		public int Constraint_ID
		{
			get
			{
				return m_nConstraintID;
			}
			set
			{
				m_nConstraintID = value;
			}
		}
		public bool IsXmlIndex
		{
			get
			{
				return m_bIsXmlIndex;
			}
			set
			{
				m_bIsXmlIndex = value;
			}
		}

		public bool IsPrimaryXmlIndex
		{
			get
			{
				return m_bIsPrimaryXmlIndex;
			}
			set
			{
				m_bIsPrimaryXmlIndex = value;
			}
		}

		public bool IsSpatialIndex
		{
			get
			{
				return m_bIsSpatialIndex;
			}
			set
			{
				m_bIsSpatialIndex = value;
			}
		}
		public string UsingIndexName
		{
			get { return m_strUsingIndexName; }
			set { m_strUsingIndexName = value; }
		}
		public string PurposeOfSecondaryXmlIndexType
		{
			get { return m_strPurposeOfSecondaryXmlIndexType; }
			set { m_strPurposeOfSecondaryXmlIndexType = value; }
		}
		public string IndexFilterDescription
		{
			get { return m_strIndexFilterDescription; }
			set { m_strIndexFilterDescription = value; }
		}

		public bool IsSystemNamed
		{
			get
			{
				return m_bIsSystemNamed;
			}
			set
			{
				m_bIsSystemNamed = value;
			}
		}

		public string Tessellation_scheme
		{
			get { return m_tessellation_scheme; }
			set { m_tessellation_scheme = value; }
		}
		public enum_SpatialIndexType Spatial_index_type
		{
			get
			{
				return m_spatial_index_type;
			}
			set
			{
				m_spatial_index_type = value;
			}
		}
		public double Bounding_box_xmin
		{
			get { return m_bounding_box_xmin; }
			set { m_bounding_box_xmin = value; }
		}
		public double Bounding_box_ymin
		{
			get { return m_bounding_box_ymin; }
			set { m_bounding_box_ymin = value; }
		}
		public double Bounding_box_xmax
		{
			get { return m_bounding_box_xmax; }
			set { m_bounding_box_xmax = value; }
		}
		public double Bounding_box_ymax
		{
			get { return m_bounding_box_ymax; }
			set { m_bounding_box_ymax = value; }
		}
		public enum_SpatialIndexGridLevel Level1
		{
			get { return m_level1; }
			set { m_level1 = value; }
		}
		public enum_SpatialIndexGridLevel Level2
		{
			get { return m_level2; }
			set { m_level2 = value; }
		}
		public enum_SpatialIndexGridLevel Level3
		{
			get { return m_level3; }
			set { m_level3 = value; }
		}
		public enum_SpatialIndexGridLevel Level4
		{
			get { return m_level4; }
			set { m_level4 = value; }
		}
		public int CellsPerObject
		{
			get { return m_cellsPerObject; }
			set { m_cellsPerObject = value; }
		}
	}
}

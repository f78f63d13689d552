using System;
using System.Collections.Generic;
using System.IO;

namespace B1_ObjMetadataReader
{
	/// <summary>
	/// Handles the DB Access format
	/// </summary>
    public class DBMetadataReader : B1BinaryResourceReader
    {
	    #region Const
	    /// <summary>
	    /// Field widths below are fixed byte counts in the binary layout, and each string read
	    /// consumes exactly that many bytes.
	    /// </summary>
	    private const int DBM_TABLE_ALIAS_INT_LEN	        = 6;		
	    private const int DBM_DESCRIPTION_LEN		        = 31;		
	    private const int DBM_INTERNAL_NAME			        = 21;		
	    private const int DBM_COLUMN_ALIAS_LEN	            = 11;		
        /// <summary>
        /// Record sizes in bytes; every record is re-seeked from its start plus this size, so
        /// fields not read are skipped safely.
        /// </summary>
        private const long TABLE_DEF_SIZE                   = 88;
        private const long COLUMN_DEF_SIZE                  = 132;
        private const long KEY_DEF_SIZE                     = 12;
        private const long KEYSEGMENT_DEF_SIZE              = 8;

        private const int DBM_ASSOCIATION_GRP_LEN = 17;		//+ 1  
        private const int DBM_ASSOCIATION_TYP_LEN = 3;		//+ 1 
        #endregion
        
	    /// <summary>
	    /// List of the metadata tables found in the resource
	    /// </summary>
	    public List<DBM_MD_Table> TableList
	    {
		    get { return m_result_tables; }
        }

        private List<DBM_MD_Table> m_result_tables = new List<DBM_MD_Table>();
 
        /// <summary>
        /// Reads All Tables (without fields ..) from a stream
        /// </summary>
        /// <param name="p_stream"></param>
        /// <returns></returns>
        public List<DBM_MD_Table> ReadFromStream(Stream p_stream)
        {
            return ReadFromStream(p_stream, false);
        }

        /// <summary>
        /// Implements reading the metadata resource from a stream
        /// </summary>
        /// <param name="p_stream">desired stream</param>
        /// <param name="p_bTableOnly">Only the list of tables (without detail) will be loaded</param>
        /// <returns></returns>
	    public List<DBM_MD_Table> ReadFromStream(Stream p_stream, bool p_bTableOnly)
	    {
		    // null m_result_tables
		    m_result_tables = new List<DBM_MD_Table>();

		    long streamLength = p_stream.Length; 		//unused
		    BinaryReader br = new BinaryReader(p_stream);

		    // The count is the first 4 bytes; table definitions follow it back to back, so table i
		    // starts at 4 + i * 88.
		    long nTables = br.ReadInt32();

		    //Set some data about the data structure
		    long offColumnDefs = 4 + nTables * TABLE_DEF_SIZE;

		    //First read the Tables definitions
		    for (int i = 0; i < nTables; i++)
		    {
			    // Seeking per table is needed because reading the column detail moves the stream
			    // into the column area.
			    long curPosTable = 4 + i * TABLE_DEF_SIZE;
			    p_stream.Seek(curPosTable, SeekOrigin.Begin);

			    DBM_MD_Table table = new DBM_MD_Table();
			    table.table = ReadString(br, DBM_TABLE_ALIAS_INT_LEN);
			    // The 6-byte alias leaves the stream unaligned; the next 32-bit value starts at
			    // the next 4-byte boundary from the record start.
			    alignStreamForDblWords(p_stream, curPosTable);
			    table.rcdSize = br.ReadUInt32();
			    table.viewOrder = br.ReadInt32();
			    table.category = br.ReadInt32();
			    table.subCategory = br.ReadInt32();

			    table.type = (DBM_TableType)br.ReadInt32();

			    table.description = ReadString(br, DBM_DESCRIPTION_LEN);

			    alignStreamForDblWords(p_stream, curPosTable);
			    table.columnCount = br.ReadInt32();
			    table.keyCount = br.ReadInt32();
			    table.segmentsCount = br.ReadInt32();
			    table.validCount = br.ReadInt32();
			    table.validBytes = br.ReadUInt32();
			    table.defaultCount = br.ReadInt32();
			    table.defaultBytes = br.ReadUInt32();


			    //To optimize reading the metadata, we don't need to read all the fields in the cache
			    // We can save time by skiping these values and adding it to another function
			    //index.
			    if (!p_bTableOnly)
			    {

				    // Column, key and segment definitions for all tables sit after the whole table
				    // array, in table order, so the offset only advances when details are read.
				    p_stream.Seek(offColumnDefs, SeekOrigin.Begin);
				    readDBM_ColumnDefs(br, table.m_columns, table.columnCount, table.table);
				    readDBM_KeyDefs(br, table.m_keys, table.keyCount);
				    readDBM_KeySegmentDefs(br, table.m_keySegments, table.segmentsCount);

				    //KeySegments
				    // - Add to the keys list in the built-in dll
				    // - Replace the column numbers with the real column (only record size, we don't update indexes)
				    foreach (DBM_MD_KeySegment segment in table.m_keySegments)
				    {
					    // Segment key and column numbers are 0-based indexes into this table's
					    // lists; an out-of-range value throws here.
					    table.m_keys[(int)segment.key].m_segmentList.Add(segment);
					    segment.m_field = table.m_columns[(int)segment.column];
				    }

				    // Add offSize
				    offColumnDefs += table.columnCount * COLUMN_DEF_SIZE;
				    // Add offSize
				    offColumnDefs += table.keyCount * KEY_DEF_SIZE;;
				    // Add offSize
				    offColumnDefs += table.segmentsCount * KEYSEGMENT_DEF_SIZE;;
				    // Validation and default data are not parsed, but their byte counts must be
				    // skipped to reach the next table's columns.
				    offColumnDefs += (long)table.validBytes;
				    offColumnDefs += (long)table.defaultBytes;

			    }

                m_result_tables.Add(table);
		    }

            // Separate the object tables so the list starts with the user objects
            List<DBM_MD_Table> listUserTables = new List<DBM_MD_Table>();
            // Split then re-add keeps the original relative order inside each group, so user
            // tables come first and the order is stable.
            List<DBM_MD_Table> listSysTables = new List<DBM_MD_Table>();
            foreach (DBM_MD_Table tbl in m_result_tables)
            {
                if (tbl.type == DBM_TableType.dbmTT_UserOM)
                    listUserTables.Add(tbl);
                else
                    listSysTables.Add(tbl);
            }
            m_result_tables.Clear();
            foreach (DBM_MD_Table tbl in listUserTables)
                m_result_tables.Add(tbl);
            foreach (DBM_MD_Table tbl in listSysTables)
                m_result_tables.Add(tbl);

            return m_result_tables;
        }

        private static void readDBM_KeyDefs(BinaryReader p_b_reader, List<DBM_MD_Key> p_list, long p_nCount)
        {
            for (int i = 0; i < p_nCount; i++)
            {
                // Each key record is 12 bytes: an 11-byte name, then the one-byte unique flag;
                // any nonzero value means unique.
                long iIndexRecordStart = p_b_reader.BaseStream.Position;
                DBM_MD_Key keydef = new DBM_MD_Key();
                keydef.name = B1BinaryResourceReader.ReadString(p_b_reader, DBM_COLUMN_ALIAS_LEN);

                keydef.unique = p_b_reader.ReadByte() == 0 ? false : true;

                p_list.Add(keydef);

                p_b_reader.BaseStream.Seek(iIndexRecordStart + KEY_DEF_SIZE, SeekOrigin.Begin);
            }
        }

        private static void readDBM_KeySegmentDefs(BinaryReader p_b_reader, List<DBM_MD_KeySegment> p_list, long p_nCount)
        {
            // read the Key Segments

            for (int i = 0; i < p_nCount; i++)
            {
                // Each segment record is 8 bytes: a 0-based key index followed by a 0-based column
                // index.
                long iIndexRecordStart = p_b_reader.BaseStream.Position;
                DBM_MD_KeySegment segdef = new DBM_MD_KeySegment();

                segdef.key = p_b_reader.ReadInt32();
                segdef.column = p_b_reader.ReadInt32();
                p_list.Add(segdef);
                p_b_reader.BaseStream.Seek(iIndexRecordStart + KEYSEGMENT_DEF_SIZE, SeekOrigin.Begin);
            }
        }

        #region Read Column Defs
        private static void readDBM_ColumnDefs(BinaryReader p_b_reader, List<DBM_MD_Column> p_list, long p_nCount, string p_strTableName)
	    {
		    for (int i = 0; i < p_nCount; i++)
		    {
			    long iIndexRecordStart = p_b_reader.BaseStream.Position;
			    DBM_MD_Column field = new DBM_MD_Column(p_strTableName);

			    // The index is the column's position within its table and becomes the number
			    // written to the header defines.
			    field.m_nIndex = i;

			    field.name = ReadString(p_b_reader,DBM_INTERNAL_NAME);
			    field.alias = ReadString(p_b_reader,DBM_COLUMN_ALIAS_LEN);
			    field.description = ReadString(p_b_reader,DBM_DESCRIPTION_LEN);

			    // Alignment is relative to the record start, so it works no matter where the
			    // record sits in the stream.
			    alignStreamForDblWords(p_b_reader.BaseStream, iIndexRecordStart);
			    field.type = (DBM_ColumnType)p_b_reader.ReadInt32();

			    alignStreamForDblWords(p_b_reader.BaseStream, iIndexRecordStart);
			    field.viewOrder = p_b_reader.ReadInt32();
			    field.size = p_b_reader.ReadInt32();
			    field.decimals = p_b_reader.ReadInt32();
			    field.editSize = p_b_reader.ReadInt32();
			    field.fieldTypeNum = p_b_reader.ReadInt32();
			    field.firstInTag = p_b_reader.ReadInt32();
			    field.groupNum = p_b_reader.ReadInt32();

			    alignStreamForDblWords(p_b_reader.BaseStream, iIndexRecordStart);
			    field.editType = (DBM_EditType) p_b_reader.ReadInt32();

			    //Somehow field.editType = DBM_EditType.dbmEditParent  returns from the p_b_reader.ReadInt32() with 16777236
			    //we fix it for now cause we don't have any other metadata issues
			    if (!Enum.IsDefined(typeof(DBM_EditType), field.editType))
				    field.editType = DBM_EditType.dbmEditNone;

			    field.relatedTable = ReadString(p_b_reader, DBM_TABLE_ALIAS_INT_LEN);

			    alignStreamForDblWords(p_b_reader.BaseStream, iIndexRecordStart);
			    field.validations = (DBM_Validation) p_b_reader.ReadInt32();

                field.associationGrp = ReadString(p_b_reader, DBM_ASSOCIATION_GRP_LEN);
                field.associationTyp = ReadString(p_b_reader, DBM_ASSOCIATION_TYP_LEN);

			    p_list.Add(field);

			    // Reseeking to start + 132 keeps the next record aligned even if the fields read
			    // here do not fill the record.
			    p_b_reader.BaseStream.Seek(iIndexRecordStart + COLUMN_DEF_SIZE, SeekOrigin.Begin);
		    }

	    }
        #endregion
    }
}

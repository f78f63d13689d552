/*
 * Builds binary table and object metadata in memory, byte by byte at the offsets the readers seek,
 * and checks what DBMetadataReader, ObjectMetadataReader and B1Metadata make of it. Further tests
 * give XML files in a fresh temp folder to B1XmlTableReader and B1XmlObjectReader, and one test
 * writes a C++ header from the binary OCRD table. TableStream and ObjectStream build a new
 * MemoryStream on each call, so each reader starts at position 0 of its own copy. Temp folders get
 * a GUID name and are deleted in finally blocks, even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using B1_Metadata;
using B1_ObjMetadataReader;
using Xunit;

public class MetadataTests
{
    // A fixed-size record written at byte offsets, as the readers seek them.
    class Rec
    {
        /// <summary>
        /// Zero-filled on creation, so text shorter than its slot is followed by zero bytes, and
        /// fields never set read as 0.
        /// </summary>
        public readonly byte[] B;
        public Rec(int size) { B = new byte[size]; }
        /// <summary>
        /// BitConverter writes the four bytes in the machine's own byte order.
        /// </summary>
        public Rec I(int off, int v) { BitConverter.GetBytes(v).CopyTo(B, off); return this; }
        /// <summary>
        /// One byte per char and no terminator; the zeros already in B end the text, and any char
        /// outside ASCII becomes '?'.
        /// </summary>
        public Rec S(int off, string s) { Encoding.ASCII.GetBytes(s).CopyTo(B, off); return this; }
        /// <summary>
        /// UTF-16 little-endian, two bytes per char, so W(252, "Y") fills bytes 252 and 253.
        /// </summary>
        public Rec W(int off, string s) { Encoding.Unicode.GetBytes(s).CopyTo(B, off); return this; }
        public Rec Byte(int off, byte v) { B[off] = v; return this; }
    }

    /// <summary>
    /// An 88-byte table record: name at 0, cat at 16, sub at 20, type at 24, name plus " table" at
    /// 28 (the description), the column, key and segment counts at 60, 64 and 68, and validBytes at
    /// 76. In TableStream these counts match the Column, Key and Seg records placed for each table.
    /// </summary>
    static Rec Table(string name, DBM_TableType type, int cat, int sub, int cols, int keys, int segs, int validBytes)
    {
        return new Rec(88).S(0, name).I(16, cat).I(20, sub).I(24, (int)type).S(28, name + " table")
            .I(60, cols).I(64, keys).I(68, segs).I(76, validBytes);
    }
    /// <summary>
    /// A 132-byte column record: name at 0, alias at 21 (so the name has bytes 0 to 20), alias plus
    /// " desc" at 32, type at 64, size at 72, the edit char as a four-byte int at 96, and "OCRD" at
    /// 100 for every column.
    /// </summary>
    static Rec Column(string name, string alias, DBM_ColumnType type, int size, char editType)
    {
        return new Rec(132).S(0, name).S(21, alias).S(32, alias + " desc").I(64, (int)type).I(72, size).I(96, editType).S(100, "OCRD");
    }
    /// <summary>
    /// A 12-byte key record: the name from 0 and the unique flag as one byte at 11, which leaves
    /// the name 11 bytes.
    /// </summary>
    static Rec Key(string name, bool unique) { return new Rec(12).S(0, name).Byte(11, (byte)(unique ? 1 : 0)); }
    /// <summary>
    /// Both numbers are zero-based positions in the table's own lists, so Seg(1, 0) puts the
    /// table's first column under its second key.
    /// </summary>
    static Rec Seg(int key, int col) { return new Rec(8).I(0, key).I(4, col); }

    // OCRD (system, 2 columns, keys PRIMARY unique + NAME not unique) then @MYTBL (user object, 1 column, 1 key).
    static MemoryStream TableStream()
    {
        // A four-byte table count of 2, both table records, then the columns, keys and segments of
        // each table in turn. The four-byte -1 after OCRD's segments is as long as OCRD's
        // validBytes of 4; @MYTBL passes 0 and its records end the stream. OCRD's keys come as
        // NAME then PRIMARY, and Seg(1, 0) and Seg(0, 1) put CardCode under PRIMARY and CardName
        // under NAME.
        var recs = new List<Rec> { new Rec(4).I(0, 2),
            Table("OCRD", DBM_TableType.dbmTT_System, 1, 2, 2, 2, 2, 4),
            Table("@MYTBL", DBM_TableType.dbmTT_UserOM, 1, 2, 1, 1, 1, 0),
            Column("CardCode", "CardCode", DBM_ColumnType.dbmAlphaNumeric, 15, ' '),
            Column("CardName", "CardName", DBM_ColumnType.dbmAlphaNumeric, 100, '?'),
            Key("NAME", false), Key("PRIMARY", true), Seg(1, 0), Seg(0, 1), new Rec(4).I(0, -1),
            Column("Code", "Code", DBM_ColumnType.dbmAlphaNumeric, 8, (char)0x7F),
            Key("PRIMARY", false), Seg(0, 0) };
        // The records are joined in list order into one buffer.
        return new MemoryStream(recs.SelectMany(r => r.B).ToArray());
    }

    /// <summary>
    /// A 336-byte header record: code, bot_Noun type, table name at 8 (room for 21 UTF-16 chars
    /// before 50), "C" plus the table at 50, "Y" at 252, the log table at 280, 5 at 324 and 6 at
    /// 328, and "N" at 332; the test reads 5 back as abbrevIdx and "N" as canArchive.
    /// </summary>
    static Rec ObjHeader(int code, string table, string logTable)
    {
        return new Rec(336).I(0, code).I(4, (int)BObjectType.bot_Noun).W(8, table).W(50, "C" + table).W(252, "Y")
            .W(280, logTable).I(324, 5).I(328, 6).W(332, "N");
    }
    /// <summary>
    /// A 136-byte son record: the code of the header it belongs to, its number, the table at 8,
    /// "REL" at 50 and the log table at 92.
    /// </summary>
    static Rec ObjSon(int code, int number, string table, string logTable)
    {
        return new Rec(136).I(0, code).I(4, number).W(8, table).W(50, "REL").W(92, logTable);
    }
    static MemoryStream ObjectStream()
    {
        // A two-int lead of 2 and 2, then two headers and two sons. Son 17 matches ORDR's header
        // code 17; son 99 matches no header.
        var recs = new List<Rec> { new Rec(8).I(0, 2).I(4, 2),
            ObjHeader(2, "OCRD", "ACRD"), ObjHeader(17, "ORDR", ""),
            ObjSon(17, 1, "RDR1", "ADO1"), ObjSon(99, 1, "XXX1", "") };
        return new MemoryStream(recs.SelectMany(r => r.B).ToArray());
    }

    [Fact]
    public void ReadTableMetadata_FromStream()
    {
        var tables = new DBMetadataReader().ReadFromStream(TableStream());
        Assert.Equal(new[] { "@MYTBL", "OCRD" }, tables.Select(t => t.table));   // user objects first
        var ocrd = tables[1];
        Assert.Equal(DBM_TableType.dbmTT_System, ocrd.type);
        Assert.Equal("OCRD table", ocrd.description);
        Assert.Equal(new[] { "CardCode", "CardName" }, ocrd.m_columns.Select(c => c.name));
        Assert.Equal(100, ocrd.m_columns[1].size);
        Assert.Equal(DBM_EditType.dbmEditAddress, ocrd.m_columns[1].editType);
        // Keys keep their stream order, NAME then PRIMARY, so m_keys[1] is PRIMARY.
        Assert.Equal(new[] { false, true }, ocrd.m_keys.Select(k => k.unique));
        // Assert.Same requires the segment to hold the very column object that Seg(1, 0) names,
        // the same instance as m_columns[0].
        Assert.Same(ocrd.m_columns[0], ocrd.m_keys[1].m_segmentList.Single().m_field);
        var user = tables[0];
        Assert.Equal("Code", user.m_columns.Single().alias);
        Assert.Equal(DBM_EditType.dbmEditNone, user.m_columns[0].editType);   // unlisted edit code
        Assert.False(user.m_keys.Single().unique);   // last key: nothing read beyond its record
    }

    [Fact]
    public void ReadObjectMetadata_FromStream()
    {
        var list = new ObjectMetadataReader().ReadFromStream(ObjectStream());
        Assert.Equal(2, list.numOfObjects);
        // Index 1 is ORDR, the second header in the stream.
        var ordr = list.ObjDefList[1];
        Assert.Equal("ORDR", ordr.tableName);
        Assert.Equal("CORDR", ordr.className);
        Assert.Equal(BObjectType.bot_Noun, ordr.category);
        Assert.Equal(5, ordr.abbrevIdx);
        Assert.Equal("N", ordr.canArchive);
        Assert.Equal("RDR1", ordr.sonObjects.Single().tableName);
        Assert.Equal("XXX1", list.ObjDefSonList.Single().tableName);   // son without header
        // The lead announces one header and no record follows it; Assert.Throws passes only for
        // Exception itself, not for a subclass.
        Assert.Throws<Exception>(() => new ObjectMetadataReader().ReadFromStream(new MemoryStream(new Rec(8).I(0, 1).B)));
    }

    [Fact]
    public void B1Metadata_Queries()
    {
        var md = new B1Metadata();
        // IsReady stays false until both the table and the object metadata are loaded.
        Assert.False(md.IsReady());
        md.LoadTableMetadata(TableStream());
        md.LoadObjectMetadata(ObjectStream());
        Assert.True(md.IsReady());
        Assert.Equal("OCRD", md.FindTable("OCRD").table);
        Assert.Null(md.FindTable("OXXX"));
        Assert.True(md.IsUserTable("@MYTBL"));
        Assert.False(md.IsUserTable("OCRD"));
        // TableStream gave both tables the same cat 1 and sub 2; OCRD comes first in the result.
        Assert.Equal(new[] { "OCRD", "@MYTBL" }, md.GetCategoryTables("OCRD"));
        // A name that is not in the metadata comes back alone, as a one-element list.
        Assert.Equal(new[] { "OXXX" }, md.GetCategoryTables("OXXX"));
        // Object codes are looked up as strings; "18" matches no header.
        Assert.Equal("ORDR", md.GetObject("17").tableName);
        Assert.Null(md.GetObject("18"));
        // ADO1 is a son's log table, not a header's, so son log tables count too.
        Assert.True(md.IsLogTable("ADO1"));

        // loading other object metadata forgets the earlier log tables
        md.LoadObjectMetadata(new MemoryStream(new List<Rec> { new Rec(8).I(0, 1), ObjHeader(4, "OITM", "AITM") }.SelectMany(r => r.B).ToArray()));
        Assert.True(md.IsLogTable("AITM"));
        Assert.False(md.IsLogTable("ACRD"));
    }

    [Fact]
    public void ReadXmlFolder_TablesAndObjects()
    {
        string dir = Path.Combine(Path.GetTempPath(), "b1xml_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // RDR1's node comes before ORDR's, yet the test expects ORDR as the TableName.
            File.WriteAllText(Path.Combine(dir, "a_obj.xml"),
                "<business_object><id>oMine</id><numeric_id>17</numeric_id><category>noun</category><ifr_name>Mine</ifr_name>" +
                "<node><table_name>RDR1</table_name></node><node><table_name>ORDR</table_name></node></business_object>");
            // The association's object_key_column CardCode names the second column, whose
            // relatedTable must then be OCRD.
            File.WriteAllText(Path.Combine(dir, "b_tbl.xml"),
                "<table><id>@MYTBL</id><description>Mine</description><domain>user</domain>" +
                "<column><define_name>Code</define_name><id>Code</id><db_type>Alpha</db_type><db_size>8</db_size><edit_type>Address</edit_type></column>" +
                "<column><define_name>Card</define_name><id>CardCode</id><db_type>Alpha</db_type><db_size>15</db_size></column>" +
                "<key><id>PRIMARY</id><unique/><column>Code</column></key>" +
                "<association><id>grp</id><target_direct>OCRD</target_direct><object_key_column>CardCode</object_key_column></association></table>");
            // A System-domain table, left out of TableList, since the test expects a single table.
            File.WriteAllText(Path.Combine(dir, "c_sys.xml"), "<table><id>OCRD</id><description>x</description><domain>System</domain></table>");
            File.WriteAllText(Path.Combine(dir, "d_obj.xml"), "<business_object><id>oOther</id><numeric_id>2</numeric_id><category>History</category></business_object>");

            var messages = new List<string>();
            // readStatus receives every status message; the test checks only their text for
            // "error".
            var tables = new B1XmlTableReader { readStatus = (c, m, msg) => messages.Add(msg) };
            Assert.True(tables.ReadFromXmlFolder(dir));
            var t = tables.TableList.Single();
            Assert.Equal("@MYTBL", t.table);
            Assert.Equal(DBM_TableType.dbmTT_UserOM, t.type);
            Assert.Equal(FieldEditTypeValue.Address, t.m_columns[0].dbEditType);
            Assert.Equal(15, t.m_columns[1].dbSize);
            Assert.Equal("OCRD", t.m_columns[1].relatedTable);
            // The key id PRIMARY and the empty unique element must give Primary and unique
            // together.
            Assert.True(t.m_keys.Single().Primary && t.m_keys[0].unique);
            Assert.DoesNotContain(messages, m => m.Contains("error"));

            var objects = new B1XmlObjectReader { readStatus = (c, m, msg) => messages.Add(msg) };
            Assert.True(objects.ReadFromXmlFolder(dir));
            // a_obj.xml (code 17) comes before d_obj.xml (code 2) by file name.
            Assert.Equal(new[] { 2, 17 }, objects.ObjectList.Select(o => o.objCode));   // sorted by code
            Assert.Equal("ORDR", objects.ObjectList[1].TableName);
            Assert.Equal("Mine", objects.ObjectList[1].Description);
            // The lower-case "noun" must still give CategoryValue.Noun.
            Assert.Equal(CategoryValue.Noun, objects.ObjectList[1].Category);
            Assert.DoesNotContain(messages, m => m.Contains("error"));
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void ReadXmlFolder_MalformedFile_ReportsFailure()
    {
        string dir = Path.Combine(Path.GetTempPath(), "b1xml_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // The table element is never closed, so the XML is not well-formed; the reader must
            // return false and report an error rather than throw.
            File.WriteAllText(Path.Combine(dir, "a_tbl.xml"), "<table><id>@MYTBL</id>");
            var messages = new List<string>();
            var tables = new B1XmlTableReader { readStatus = (c, m, msg) => messages.Add(msg) };
            Assert.False(tables.ReadFromXmlFolder(dir));
            Assert.Contains(messages, m => m.Contains("error"));
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void TableDescription_NonNumericIndex_IsEmpty()
    {
        // "#abc" has no number after '#', and the result is an empty string, not an exception.
        Assert.Equal("", new B1Resources().getTableDescription("#abc"));
    }

    [Fact]
    public void WriteCppHeader_ForTable()
    {
        var ocrd = new DBMetadataReader().ReadFromStream(TableStream()).Single(t => t.table == "OCRD");
        // The test creates no folder for the file, so it passes only if the writer creates the
        // folder itself.
        string file = Path.Combine(Path.GetTempPath(), "hdr_" + Guid.NewGuid().ToString("N"), "OCRD.h");
        try
        {
            new DBMetadataWriter_CPlusplusHeaderFile().WriteToHeaderFile(ocrd, file,
                new[] { new KeyValuePair<string, string>("OCRD", "CardName") });
            // Trimming and collapsing whitespace runs lets the expected lines ignore alignment
            // padding.
            string[] lines = File.ReadAllLines(file).Select(l => System.Text.RegularExpressions.Regex.Replace(l.Trim(), @"\s+", " ")).ToArray();
            Assert.Contains("#ifndef OCRD_H", lines);
            Assert.Contains("#define OCRD_CardCode 0 /* CardCode desc */", lines);
            Assert.Contains("#define OCRD_CardCode_LEN 15", lines);
            Assert.Contains("#define OCRD_CardCode_ALIAS _T(\"CardCode\")", lines);
            Assert.Contains("#define CONST_OCRD_CardName 1 /* CardName desc */", lines);
            Assert.Contains("#define OCRD_CardName GetTableFieldIndex(_T(\"OCRD\"), OCRD_CardName_ALIAS, 1)", lines);
            Assert.Contains("#define OCRD_LAST_FIELD GetTableLastFieldIndex(_T(\"OCRD\"), OCRD_CardName)", lines);
            // PRIMARY is the second key (index 1) and gets number 2. Its length, 15, is CardCode's
            // size through Seg(1, 0); NAME's 100 is CardName's.
            Assert.Contains("#define OCRD_KEYNUM_PRIMARY 2", lines);
            Assert.Contains("#define OCRD_KEYNUM_PRIMARY_LEN 15", lines);
            Assert.Contains("#define OCRD_KEYNUM_NAME_LEN 100", lines);
        }
        finally { Directory.Delete(Path.GetDirectoryName(file), true); }
    }
}

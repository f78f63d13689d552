/*
 * Tests the packager from configuration parsing to a finished package. ConfigParser fills
 * Global.m_DataExtractor with table metadata for a country. DataCollector turns DataTables into
 * Data.xml and then into one encrypted text file per table. PackageZipper encrypts, summarizes and
 * zips the package folder. Each test gets its own temporary root, whose 'pack' subfolder becomes
 * PackageZipper.TempFolderForPackage, and the constructor resets the zipper's signature, the
 * extractor and the UID so no state carries over from an earlier test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Ionic.Zip;
using Xunit;

// The packager keeps its state in static members (Global, PackageZipper), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PackagerLogic.Tests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so the constructor and Dispose wrap each test
    /// with its own folder and fresh static state.
    /// </summary>
    public class PackagerTests : IDisposable
    {
        /// <summary>
        /// Every file a test writes lives below this directory, including the pack folder and the
        /// decrypted copies, so one recursive delete removes all of it.
        /// </summary>
        private readonly string m_root;

        public PackagerTests()
        {
            // The N format gives 32 hex digits without dashes, which keeps roots from colliding
            // across runs or leftovers of aborted tests.
            m_root = Path.Combine(Path.GetTempPath(), "packager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_root);
            // Only the path is set here; tests that write into the folder themselves create it
            // first.
            PackageZipper.TempFolderForPackage = Path.Combine(m_root, "pack");
            // Encryption succeeds only with this signature, and some tests switch to other bytes
            // to force failures, so each test must start from this call.
            PackageZipper.Initialize(Encoding.ASCII.GetBytes("SIGNATURE_PLACEHOLDER"));
            // A new extractor means B1MetaDataList starts empty, whatever an earlier Parse or test
            // added.
            Global.m_DataExtractor = new DataExtractor();
            // A fixed UID in the same 32-hex-digit form that GenerateUID writes, so every test
            // sees the same value.
            Global.m_strISVUID = "5F3C1D0E9A8B7C6D5E4F30211F0E0D0C";
        }

        public void Dispose()
        {
            // Runs after every test, including failing ones, and deletes the whole root with
            // everything below it.
            Directory.Delete(m_root, true);
        }

        /// <summary>A file of the package, named as the packager names it (backslash separators).</summary>
        private static string PackPath(string strRelative)
        {
            // Path.Combine is avoided so the string matches the one the packager builds, e.g.
            // @"Data\LS\OUSR.txt" becomes the pack folder followed by \Data\LS\OUSR.txt.
            return PackageZipper.TempFolderForPackage + @"\" + strRelative;
        }

        private byte[] Decrypt(string strFile, PackageZipper.EncryptType type)
        {
            // The copy is decrypted in place, with the same path as source and target, so the
            // package file stays unchanged for later assertions.
            string copy = Path.Combine(m_root, Guid.NewGuid().ToString("N"));
            File.Copy(strFile, copy);
            // A false return fails the test here instead of letting the caller read bytes that
            // were never decrypted.
            Assert.True(PackageZipper.DecryptFile(copy, copy, type));
            return File.ReadAllBytes(copy);
        }

        private string DecryptUnicodeText(string strFile)
        {
            byte[] bytes = Decrypt(strFile, PackageZipper.EncryptType.UID);
            // Table files are UTF-16 little-endian with a byte order mark, so the first two bytes
            // must be FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2).ToArray());
            // The BOM is skipped and the rest is decoded two bytes per character, e.g. a 10-byte
            // file yields 4 characters.
            return Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2);
        }

        [Fact]
        public void LoadCountryList_ListsKeyAndNameAndReadsVersions()
        {
            // Each entry is the country key, a spaced dash and the name. Reading the list also
            // sets the config and supported versions in Global.
            string[] countries = new ConfigParser().LoadCountryList();

            Assert.Equal(new[] { "DE - Germany", "GB - United Kingdom", "US - USA" }, countries);
            Assert.Equal("1.0", Global.m_strConfigVersion);
            Assert.Equal("1.0", Global.m_strSupportedVersion);
        }

        [Fact]
        public void Parse_LoadsTheTablesOfTheCountryOnly()
        {
            ConfigParser parser = new ConfigParser();

            // Parse returns true on success and fills B1MetaDataList with only the tables of the
            // given country.
            Assert.True(parser.Parse("US"));
            List<DBMetaData> tables = Global.m_DataExtractor.B1MetaDataList;
            DBMetaData oact = tables.Single(t => t.m_strTableName == "OACT");
            Assert.Equal(DBMetaData.TABLETYPE.COA, oact.m_TableType);
            Assert.Equal("Financials<br/>Chart of Accounts", oact.m_strTableAccessPath);
            // Fields keep their configured order, and only the first OACT field is a key.
            Assert.Equal(new[] { "AcctCode", "AcctName", "Levels", "GroupMask", "GrpLine" }, oact.m_FieldList.Select(f => f.m_strFieldName));
            Assert.True(oact.m_FieldList[0].m_bIsKey);
            Assert.False(oact.m_FieldList[1].m_bIsKey);
            Assert.Equal(DBMetaData.TABLETYPE.ADMIN, tables.Single(t => t.m_strTableName == "OUSR").m_TableType);
            // OASG is configured only for DE, so a US parse must not include it.
            Assert.DoesNotContain(tables, t => t.m_strTableName == "OASG");

            // A second parse replaces the list: the other country's table comes, nothing doubles.
            Assert.True(parser.Parse("DE"));
            // tables was taken before the second parse, so finding OASG here shows that Parse
            // refills the same list object and clears it first.
            Assert.Single(tables, t => t.m_strTableName == "OASG");
            Assert.Single(tables, t => t.m_strTableName == "OACT");
        }

        [Fact]
        public void GenerateUID_IsStableForTheSameSolutionAndChangesWithIt()
        {
            GeneralInfo info = new GeneralInfo();
            info.ISVCompanyName = "Partner";
            info.Industry = "Retail";
            info.Microvertical = "Shops";
            info.CountryCode = "US";

            // GenerateUID returns nothing; its result is read from Global.m_strISVUID.
            info.GenerateUID();
            string uid = Global.m_strISVUID;
            // The UID is exactly 32 uppercase hex digits.
            Assert.Matches("^[0-9A-F]{32}$", uid);
            info.GenerateUID();
            Assert.Equal(uid, Global.m_strISVUID);

            // Changing only the company name must give a different UID.
            info.ISVCompanyName = "Other partner";
            info.GenerateUID();
            Assert.NotEqual(uid, Global.m_strISVUID);
        }

        [Theory]
        [InlineData(PackageZipper.EncryptType.UID)]
        [InlineData(PackageZipper.EncryptType.STANDARD)]
        public void EncryptFile_ThenDecryptFile_GivesTheFileBack(PackageZipper.EncryptType type)
        {
            // Larger than one read block (1 MB), so the file is transformed in several pieces.
            byte[] content = new byte[1500 * 1024 + 3];
            // The fixed seed 7 makes the content, and so any failure, reproducible. The 1,536,003
            // bytes are one full 1,048,576-byte block plus a 487,427-byte remainder.
            new Random(7).NextBytes(content);
            string file = Path.Combine(m_root, "data.bin");
            File.WriteAllBytes(file, content);

            // Source and target are the same path, so the file is encrypted in place.
            Assert.True(PackageZipper.EncryptFile(file, file, type));
            byte[] encrypted = File.ReadAllBytes(file);
            // The first 64 bytes are enough to show that the content was transformed.
            Assert.NotEqual(content.Take(64), encrypted.Take(64));

            Assert.True(PackageZipper.DecryptFile(file, file, type));
            // Every byte must come back, including the partial last block.
            Assert.Equal(content, File.ReadAllBytes(file));
        }

        [Fact]
        public void EncryptFile_WithoutTheSignature_LeavesTheFile()
        {
            string file = Path.Combine(m_root, "plain.txt");
            File.WriteAllText(file, "plain");
            // A different signature makes both calls return false, and the file must be left as it
            // was.
            PackageZipper.Initialize(Encoding.ASCII.GetBytes("another signature"));

            Assert.False(PackageZipper.EncryptFile(file, file, PackageZipper.EncryptType.UID));
            Assert.False(PackageZipper.DecryptFile(file, file, PackageZipper.EncryptType.UID));
            Assert.Equal("plain", File.ReadAllText(file));
        }

        private static DataTable Table(string strName, string[] columns, params object[][] rows)
        {
            // Every column is typed string, and each row array is matched to the columns by
            // position.
            DataTable dt = new DataTable(strName);
            foreach (string column in columns)
                dt.Columns.Add(column, typeof(string));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return dt;
        }

        private static DBMetaData Meta(string strName, string strCategory, params string[] fields)
        {
            FieldList fieldList = new FieldList();
            foreach (string field in fields)
                fieldList.Add(field);
            // Only the table name, field names and category are relevant here; the two trailing
            // arguments are empty.
            return new DBMetaData(strName, fieldList, strCategory, "", "");
        }

        [Fact]
        public void GenerateTxtPack_WritesOneEncryptedTextFilePerTableIntoItsCategoryFolder()
        {
            // COACode US1 becomes the subfolder for chart-of-accounts tables.
            B1CompanyInDB company = new B1CompanyInDB("Company", "COMPANYDB", "900000", "US", DBAccessLayer.DBTYPE.SQL2K16, true);
            company.COACode = "US1";
            Global.CompanyInfo = company;
            Global.m_GeneralInfo.CountryCode = "US";
            List<DBMetaData> metaData = Global.m_DataExtractor.B1MetaDataList;
            // The list is cleared so only the three tables below are packed, and they are added in
            // the same order as the data array, whose index goes with each table.
            metaData.Clear();
            // A user table keeps its subtype when its fields were not read: it is still a UDT.
            metaData.Add(Meta("@TOOLS", "UDT1", "Code", "Name"));
            metaData.Add(Meta("OUSR", "Admin", "USER_CODE"));
            metaData.Add(Meta("OACT", "CoA", "AcctCode"));
            DataTable[] data =
            {
                Table("@TOOLS", new[] { "Code", "Name" }, new object[] { "A1", "tab\there" }, new object[] { "A2", "back\\slash" }),
                Table("OUSR", new[] { "USER_CODE" }, new object[] { "manager" }),
                Table("OACT", new[] { "AcctCode" }, new object[] { "1000" }),
            };

            DataCollector collector = new DataCollector();
            // The calls run as header, one call per table, footer, then text pack, and every step
            // must report success.
            Assert.True(collector.GenerateDataXmlHeader());
            for (int i = 0; i < data.Length; i++)
                Assert.True(collector.GenerateDataXml(data[i], i));
            Assert.True(collector.GenerateDataXmlFooter());
            Assert.True(collector.GenerateTxtPack());

            // Rows are tab-separated and end in CRLF, with the header first. A tab inside a value
            // is written as a backslash and t, and a backslash is written twice, so values cannot
            // break the columns.
            Assert.Equal("Code\tName\r\nA1\ttab\\there\r\nA2\tback\\\\slash\r\n", DecryptUnicodeText(PackPath(@"Data\UDT\@TOOLS.txt")));
            Assert.Equal("USER_CODE\r\nmanager\r\n", DecryptUnicodeText(PackPath(@"Data\LS\OUSR.txt")));
            Assert.Equal("AcctCode\r\n1000\r\n", DecryptUnicodeText(PackPath(@"Data\LS\US1\OACT.txt")));
        }

        [Fact]
        public void GenerateTxtPack_FailsWhenATableFileCannotBeEncrypted()
        {
            Global.CompanyInfo = new B1CompanyInDB("Company", "COMPANYDB", "900000", "US", DBAccessLayer.DBTYPE.SQL2K16, true);
            Global.m_DataExtractor.B1MetaDataList.Add(Meta("OUSR", "Admin", "USER_CODE"));
            DataCollector collector = new DataCollector();
            Assert.True(collector.GenerateDataXmlHeader());
            Assert.True(collector.GenerateDataXml(Table("OUSR", new[] { "USER_CODE" }, new object[] { "manager" }), 0));
            Assert.True(collector.GenerateDataXmlFooter());
            // The signature is switched only after Data.xml is complete, so the failure comes from
            // encrypting the table file, and GenerateTxtPack must report it with false.
            PackageZipper.Initialize(Encoding.ASCII.GetBytes("another signature"));

            Assert.False(collector.GenerateTxtPack());
        }

        [Fact]
        public void CreateSummaryXML_AddsTheFolderSizeAndEncryptsWithTheStandardKey()
        {
            Directory.CreateDirectory(PackageZipper.TempFolderForPackage);
            // The only file in the pack folder is 100 bytes, so FolderSize must be 100.
            File.WriteAllBytes(Path.Combine(PackageZipper.TempFolderForPackage, "Info.txt"), new byte[100]);
            XmlDocument manifest = new XmlDocument();
            manifest.AppendChild(manifest.CreateElement("PackageStructure"));
            Global.m_GeneralInfo.m_XmlDoc = manifest;

            // The summary copies the manifest held in Global.m_GeneralInfo.m_XmlDoc, adds the
            // FolderSize attribute and encrypts the file with the STANDARD type.
            Assert.True(PackageZipper.CreateSummaryXML("Summary.xml"));

            XmlDocument summary = new XmlDocument();
            // The decrypted UTF-8 text may begin with a byte order mark, which is trimmed before
            // parsing.
            summary.LoadXml(Encoding.UTF8.GetString(Decrypt(PackPath(@".\Summary.xml"), PackageZipper.EncryptType.STANDARD)).TrimStart('\uFEFF'));
            Assert.Equal("PackageStructure", summary.DocumentElement.Name);
            Assert.Equal("100", summary.DocumentElement.GetAttribute("FolderSize"));
        }

        /// <summary>Needs MONO_IOMAP=all on Linux: the step builds its paths with backslashes.</summary>
        [Fact]
        public void PackAllExceptISVDB_ZipsDataXmlAndAddsInfoAndStylesheet()
        {
            string pack = PackageZipper.TempFolderForPackage;
            Directory.CreateDirectory(pack);
            File.WriteAllText(Path.Combine(pack, "Data.xml"), "<DataCollection />");
            Global.m_strPackageVersion = "1.2.3";
            string packFile = Path.Combine(m_root, "out", "solution.pak");

            // The output folder of the pack file does not exist yet; the step must create it.
            Assert.True(PackageZipper.PackAllExceptISVDB(packFile));

            // After zipping, Data.xml is deleted from the pack folder; only Data.xml.zip remains.
            Assert.False(File.Exists(Path.Combine(pack, "Data.xml")));
            // The zip is encrypted with the UID type, so it is decrypted into memory and read from
            // a stream.
            using (ZipFile zip = ZipFile.Read(new MemoryStream(Decrypt(Path.Combine(pack, "Data.xml.zip"), PackageZipper.EncryptType.UID))))
            using (MemoryStream ms = new MemoryStream())
            {
                zip["Data.xml"].Extract(ms);
                Assert.Equal("<DataCollection />", Encoding.UTF8.GetString(ms.ToArray()));
            }
            // Info.txt holds the package version set in Global.m_strPackageVersion.
            Assert.Equal("Version=1.2.3", File.ReadAllText(Path.Combine(pack, "Info.txt")));
            Assert.True(File.Exists(Path.Combine(pack, "template.xsl")));
            Assert.True(Directory.Exists(Path.Combine(m_root, "out")));
        }

        [Fact]
        public void CreateZipFromFolder_KeepsThePathsBelowTheFolderName()
        {
            string pack = PackageZipper.TempFolderForPackage;
            Directory.CreateDirectory(Path.Combine(pack, "Data", "UDT"));
            File.WriteAllText(Path.Combine(pack, "Data", "UDT", "T.txt"), "rows");
            File.WriteAllText(Path.Combine(pack, "Info.txt"), "Version=1");
            string zipName = Path.Combine(m_root, "solution.pak");

            // Entries are named relative to the folder's parent, so they begin with the folder's
            // own name.
            Assert.True(PackageZipper.CreateZipFromFolder(zipName, pack));

            using (ZipFile zip = ZipFile.Read(zipName))
            {
                // Directory entries are filtered out and names are sorted ordinally, so the
                // comparison does not depend on the order files were added; entry names use
                // forward slashes.
                Assert.Equal(new[] { "pack/Data/UDT/T.txt", "pack/Info.txt" },
                    zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).OrderBy(n => n, StringComparer.Ordinal));
                using (MemoryStream ms = new MemoryStream())
                {
                    zip["pack/Data/UDT/T.txt"].Extract(ms);
                    Assert.Equal("rows", Encoding.UTF8.GetString(ms.ToArray()));
                }
            }
        }
    }
}

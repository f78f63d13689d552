/*
 * Runs saved wizard configurations against a company store kept in each test's temporary folder,
 * then checks what was stored, counted, logged and filed. The class fixture copies the test folder
 * once and adds a host exe to the copy. Start launches DTW.exe or that host from the copy, with
 * ERP_STORE_ROOT pointing at dir. InProgram passes a private method's name and dir to the host;
 * Host sets dir, the store variable and ModMain.apiVer, then invokes the method, and any exception
 * text comes back on standard output. Config writes the sources and the run XML, Run resets the
 * loaded-data flag and runs them in-process, and Partner reads results back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using DTW;
using Xunit;

// Import from text files: a saved wizard configuration and its source files go through
// the program's own run (DTW.exe <run.xml>, or ModMain.RunFromConfig in a host process) into the
// company, and records the client library refuses go to the run's error files. The program keeps
// dtw.mdb, log\ and error files\ beside its exe, so the tests run it from a private copy of the
// test folder; the bodies that check the company run in a host process started there.
public class ImportTests : IDisposable, IClassFixture<ImportTests.ProgramCopy>
{
    /// <summary>
    /// xUnit builds this once for the whole class and shares it among its tests, so the program is
    /// copied once; Dispose removes the copy together with everything its runs wrote there.
    /// </summary>
    public class ProgramCopy : IDisposable
    {
        public readonly string Folder = CopyProgram();

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Stays null in an instance made by Host, whose bodies use
    /// AppDomain.CurrentDomain.BaseDirectory instead; in the host process that folder is the copy.
    /// </summary>
    readonly string Program;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a fresh folder for its sources,
    /// run files and company store, and Dispose deletes it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-import-" + Guid.NewGuid().ToString("N"));

    public ImportTests(ProgramCopy copy)
    {
        Program = copy.Folder;
    }

    /// <summary>
    /// Only Host calls this, and the fixture is not available in the host process, so Program is
    /// left unset.
    /// </summary>
    ImportTests()
    {
    }

    public void Dispose()
    {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    /// <summary>
    /// Copies only the top-level files of the test output folder, not its subfolders, so DTW.exe,
    /// dtw.mdb and the libraries sit where only this class's runs write logs and error files. It
    /// then adds the host exe whose Main calls Host.
    /// </summary>
    static string CopyProgram()
    {
        string folder = Path.Combine(Path.GetTempPath(), "dtw-import-program-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        WriteHostExe(folder, "dtw-import-host", typeof(ImportTests).GetMethod("Host"));
        return folder;
    }

    // Writes <folder>/<name>.exe, whose Main(args) calls host(args): a test body run in a process
    // started beside the program's files. LogTemplateTests uses it too.
    internal static void WriteHostExe(string folder, string hostName, MethodInfo host)
    {
        AssemblyName name = new AssemblyName(hostName);
        AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
        // The module's file name must match the file that Save writes below, name.exe.
        TypeBuilder type = assembly.DefineDynamicModule(name.Name, name.Name + ".exe").DefineType("Start", TypeAttributes.Public);
        MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
        // Host bodies open Windows Forms windows and dialogs, which need a single-threaded
        // apartment.
        main.SetCustomAttribute(new CustomAttributeBuilder(typeof(STAThreadAttribute).GetConstructor(Type.EmptyTypes), new object[0]));
        ILGenerator il = main.GetILGenerator();
        // ldarg.0 pushes args, the call leaves host's int on the stack, and ret returns it as the
        // exit code, so host must be static, take string[] and return int.
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, host);
        il.Emit(OpCodes.Ret);
        type.CreateType();
        assembly.SetEntryPoint(main, PEFileKinds.WindowApplication);
        assembly.Save(name.Name + ".exe");
    }

    // Starts exe (in the program copy) with args; the company store is under dir.
    int Start(string exe, string args, out string output)
    {
        // Every start begins with empty error files and log folders, so a test sees only the files
        // of its own run; host bodies running from the copy use the same folders.
        foreach (string sub in new[] { "error files", "log" })
        {
            if (Directory.Exists(Path.Combine(Program, sub))) Directory.Delete(Path.Combine(Program, sub), true);
            Directory.CreateDirectory(Path.Combine(Program, sub));
        }
        exe = Path.Combine(Program, exe);
        // Under Mono the mono launcher is started with the quoted exe path as its first argument;
        // on .NET the exe is started directly.
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true };
        // MONO_IOMAP=all lets Mono resolve backslash paths and file names whose case differs from
        // the disk; .NET ignores the variable.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["ERP_STORE_ROOT"] = dir;
        using (Process p = Process.Start(start))
        {
            // The output is read to the end before waiting, so a child that fills the pipe cannot
            // block. The wait then allows 180000 ms, three minutes, and fails the test past that.
            output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(180000));
            return p.ExitCode;
        }
    }

    // Runs one test body in the host process, in the program copy.
    void InProgram(string body)
    {
        Directory.CreateDirectory(dir);
        string output;
        // The host gets two arguments, the body's method name and the quoted dir. A nonzero exit
        // fails the test with the output, which carries the body's exception.
        Assert.True(Start("dtw-import-host.exe", body + " \"" + dir + "\"", out output) == 0, output);
    }

    public static int Host(string[] args)
    {
        // dir is readonly and its initializer creates a new Guid folder name, so reflection
        // overwrites it with the folder the caller passed; the body then works on the caller's
        // store.
        var test = new ImportTests();
        typeof(ImportTests).GetField("dir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(test, args[1]);
        // The variable is set in this process too, so a company connected here opens the store
        // under dir.
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", args[1]);
        ModMain.apiVer = new clsAPIVersion();
        try
        {
            // Bodies are private instance methods found by name. Invoke wraps anything they throw,
            // assertion failures included, in TargetInvocationException.
            typeof(ImportTests).GetMethod(args[0], BindingFlags.Instance | BindingFlags.NonPublic).Invoke(test, null);
            return 0;
        }
        catch (TargetInvocationException e)
        {
            // Goes to standard output, which Start reads and InProgram shows in its failure
            // message.
            Console.WriteLine(e.InnerException);
            return 1;
        }
    }

    // Writes the source files (name, delimiter-separated text with the two header rows) and a run
    // configuration as the wizard's CreatConfig5 saves it: files, one-to-one mapping and run options.
    string Config(string objectCode, int fileType, string run, params string[] files)
    {
        Directory.CreateDirectory(dir);
        // The theory below pins the delimiters: 0 is a comma, 1 a semicolon and 2 a tab.
        string delimiter = ModLoadSub.Delimiter2(fileType);
        string sources = "", map = "";
        // files comes in pairs, a source name followed by its text; for example, four strings make
        // two sources.
        for (int i = 0; i < files.Length; i += 2)
        {
            string file = Path.Combine(dir, files[i] + (fileType == 2 ? ".txt" : ".csv"));
            File.WriteAllText(file, files[i + 1]);
            // Columns come from the first header row, split at the delimiter's single character;
            // Trim drops a trailing carriage return.
            string[] columns = files[i + 1].Split('\n')[0].Trim().Split(delimiter[0]);
            sources += "<" + files[i] + ">" + file + "</" + files[i] + ">";
            // The mapping is one to one. Each column becomes an empty source field and a target
            // field of the same name; for example, CardCode gives <CardCode/> and
            // <CardCode>CardCode</CardCode>.
            map += "<" + files[i] + "><SourceFields>" + string.Concat(columns.Select(c => "<" + c + "/>")) + "</SourceFields><TargetFields>" +
                string.Concat(columns.Select(c => "<" + c + ">" + c + "</" + c + ">")) + "</TargetFields></" + files[i] + ">";
        }
        // The name is numbered by the run files already in dir, so a second Config call in one
        // test writes run1.xml next to run0.xml instead of overwriting it.
        string config = Path.Combine(dir, "run" + Directory.GetFiles(dir, "run*.xml").Length + ".xml");
        File.WriteAllText(config,
            StartTests.RunHead("manager", objectCode) +
            "<FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes>" + fileType + "</FilesTypes>" +
            "<Files>" + sources + "</Files></FileExtractor><Map><Fields>" + map + "</Fields></Map>" +
            "<Run>" + run + "<AddAllItems>False</AddAllItems><LineData>0</LineData><DataType>1</DataType><MultiThread>False</MultiThread><ThreadNum>4</ThreadNum></Run></Transfer>");
        return config;
    }

    /// <summary>
    /// Rollback is the only option here that holds False, which is why tests turn rollback on with
    /// Replace("False", "True").
    /// </summary>
    const string AddOnly = "<Import>1</Import><Update>0</Update><TestRun>0</TestRun><Rollback>False</Rollback><MaxError>10</MaxError>";

    static string Partners(string rows)
    {
        return "RecordKey,CardCode,CardName,CreditLimit\nRecordKey,CardCode,CardName,CreditLimit\n" + rows;
    }

    // Runs a configuration as the command line does, in this process.
    static void Run(string config)
    {
        // Clearing the flag makes the run read this configuration's sources instead of data kept
        // in memory from an earlier run in the same process.
        ModLoadSub.SourceDataLoaded = false;
        ModMain.RunFromConfig(config);
    }

    static SAPbobsCOM.BusinessPartners Partner(string code)
    {
        // Each call gets a new business object; the method returns null when no partner has that
        // code.
        var bp = (SAPbobsCOM.BusinessPartners)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oBusinessPartners);
        return bp.GetByKey(code) ? bp : null;
    }

    [Fact]
    public void Saved_run_imports_partners_with_lines_and_files_the_refused_record()
    {
        // Record 2 has no CardCode, so it is refused along with its contact Cid. C1 keeps two
        // contacts and C3 keeps one.
        string config = Config("oBusinessPartners", 0, AddOnly,
            "BusinessPartners", Partners("1,C1,Alpha,1500.50\n2,,No key,1\n3,C3,Gamma,0\n"),
            "ContactEmployees", "RecordKey,LineNum,Name,DateOfBirth\nRecordKey,LineNum,Name,DateOfBirth\n1,0,Ann,19800115\n1,1,Bob,\n2,0,Cid,\n3,0,Dan,\n");
        string output;

        // The program runs as its own process and exits with code 1 because a record failed.
        Assert.Equal(1, Start("DTW.exe", "\"" + config + "\"", out output));

        string[] errors = Directory.GetFiles(Path.Combine(Program, "error files"), "*.csv", SearchOption.AllDirectories);
        // Both sources of the refused record are filed, each under its own source name.
        Assert.Equal(new[] { "BusinessPartners.csv", "ContactEmployees.csv" }, errors.Select(Path.GetFileName).OrderBy(f => f));
        // Index 2 is the first line after the two header rows, holding the refused row as it was
        // read.
        Assert.Equal("2,,No key,1", File.ReadAllLines(errors.Single(f => f.EndsWith("BusinessPartners.csv")))[2]);
        Assert.Contains("Added 2, failed 1", File.ReadAllText(Directory.GetFiles(Path.Combine(Program, "log")).Single()));
        // The stored data is checked in the host, which runs from the program copy against the
        // same store under dir.
        InProgram(nameof(Partners_C1_and_C3_are_stored));
    }

    void Partners_C1_and_C3_are_stored()
    {
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        ModMain.vCmp = company;
        var c1 = Partner("C1");
        // "1500.50" is read as a number, 19800115 becomes 15 January 1980, and Bob's empty
        // DateOfBirth is accepted.
        Assert.Equal(1500.5, c1.CreditLimit);
        Assert.Equal(new[] { "Ann", "Bob" }, Enumerable.Range(0, c1.ContactEmployees.Count).Select(i => c1.ContactEmployees.Item(i).Name));
        Assert.Equal(new DateTime(1980, 1, 15), c1.ContactEmployees.Item(0).DateOfBirth);
        Assert.Equal("Dan", Partner("C3").ContactEmployees.Item(0).Name);
    }

    [Fact]
    public void Error_files_of_a_run_with_lines_are_imported_again_from_its_log_once_the_key_is_filled_in()
    {
        InProgram(nameof(ReImportBody));
    }

    void ReImportBody()
    {
        // The source is tab-delimited. The header's empty CardCode gets it refused, and both
        // contact lines are refused with it.
        Run(Config("oBusinessPartners", 2, AddOnly,
            "BusinessPartners", "RecordKey\tCardCode\tCardName\nRecordKey\tCardCode\tCardName\n1\t\tNo key\n",
            "ContactEmployees", "RecordKey\tLineNum\tName\nRecordKey\tLineNum\tName\n1\t0\tAnn\n1\t1\tBob\n"));
        // In the host the base folder is the program copy, which is where the run filed its error
        // files.
        string header = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error files"), "BusinessPartners.txt", SearchOption.AllDirectories).Single();
        // Fills in the key in the filed header so that the retry can add it.
        File.WriteAllText(header, File.ReadAllText(header).Replace("1\t\tNo key", "1\tC1\tNo key"));
        // in the main window, a single-threaded run's wizard closes once the run is over and Finish
        // shows the run's log
        LogTemplateTests.OpenLogManager().Close();
        frmWizard.DefInstance.Show();
        frmWizard.DefInstance.Close();
        dlgDetailedLog.DefInstance.currLogId = ModLoadSub.logSt.logID;
        dlgDetailedLog.DefInstance.Show();

        dlgDetailedLog.DefInstance.cmdRetry.PerformClick();

        // logSt now describes the retry run, which read one header record and added it.
        Assert.Equal(new[] { 1, 1 }, new[] { ModLoadSub.logSt.TotalRecord, ModLoadSub.logSt.AddSucCnt });
        var c1 = Partner("C1");
        // The contacts come back from their own error file together with the header.
        Assert.Equal(new[] { "Ann", "Bob" }, Enumerable.Range(0, c1.ContactEmployees.Count).Select(i => c1.ContactEmployees.Item(i).Name));
    }

    [Fact]
    public void A_field_saved_with_a_conversion_table_gets_its_values_converted()
    {
        string config = Config("oBusinessPartners", 0, AddOnly,
            "BusinessPartners", "RecordKey,CardCode,CardType\nRecordKey,CardCode,CardType\n1,C1,cCustomer\n2,C2,cLid\n");
        string table = Path.Combine(dir, "types.csv");
        File.WriteAllText(table, "Code,Member\ncCustomer,cSupplier\n");
        // Only the target field's opening tag matches "<CardType>"; the source field is written as
        // <CardType/>, so it gets no attribute.
        File.WriteAllText(config, File.ReadAllText(config).Replace("<CardType>", "<CardType ConversionValues=\"" + table + "\">"));
        string output;

        // No record fails, so the exit code is 0; cLid has no row in the table and is kept as it
        // is.
        Assert.Equal(0, Start("DTW.exe", "\"" + config + "\"", out output));

        // The values are read back in the test process, so the variable must point it at the store
        // the program wrote.
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", dir);
        ModMain.vCmp = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, ModMain.vCmp.Connect());
        Assert.Equal(new[] { "cSupplier", "cLid" }, new[] { Partner("C1").CardType, Partner("C2").CardType });
    }

    [Theory]
    [InlineData(0, ",")]
    [InlineData(1, ";")]
    [InlineData(2, "\t")]
    public void Each_file_format_splits_its_rows_by_its_delimiter_and_drops_empty_rows(int fileType, string delimiter)
    {
        Assert.Equal(delimiter, ModLoadSub.Delimiter2(fileType));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "rows.txt");
        // The file holds a header, a row containing only the delimiter, and a data row, each ended
        // by CRLF; the delimiter-only row is the one expected to be dropped.
        File.WriteAllText(file, string.Join(delimiter, "Code", "Name") + "\r\n" + delimiter + "\r\n" + string.Join(delimiter, "P1", "One") + "\r\n");

        string[][] rows = ModLoadSub.ImportConversionValueDelimitedFile(false, file, delimiter);

        Assert.Equal(new[] { new[] { "Code", "Name" }, new[] { "P1", "One" } }, rows);
    }

    [Fact]
    public void Document_dates_in_yyyyMMdd_and_decimal_numbers_are_converted_and_an_impossible_date_is_refused()
    {
        InProgram(nameof(DocumentDatesBody));
    }

    void DocumentDatesBody()
    {
        Run(Config("oBusinessPartners", 0, AddOnly, "BusinessPartners", Partners("1,C1,Alpha,0\n")));
        // Semicolon-separated. Order 2 has month 13 in its date and order 3 names an unknown
        // customer, C9, so only order 1 is added; C1 was created just before so order 1 has a
        // known customer.
        Run(Config("oOrders", 1, AddOnly,
            "Orders", "RecordKey;CardCode;DocDate\nRecordKey;CardCode;DocDate\n1;C1;20240131\n2;C1;20241345\n3;C9;20240101\n",
            "Lines", "ParentKey;LineNum;ItemCode;Quantity;Price\nParentKey;LineNum;ItemCode;Quantity;Price\n1;0;A1;2;10.25\n2;0;A1;1;1\n3;0;A1;1;1\n"));

        Assert.Equal(1, ModLoadSub.logSt.AddSucCnt);
        Assert.Equal(2, ModLoadSub.logSt.AddFaiCnt);
        var order = (SAPbobsCOM.Documents)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oOrders);
        Assert.True(order.GetByKey(1));
        Assert.Equal(new DateTime(2024, 1, 31), order.DocDate);
        Assert.Equal(10.25, order.Lines.Item(0).Price);
        // user fields of user tables take the date through the program's own conversion
        Assert.Equal("2024-01-31", ModLoadSub.FormatString2Date("20240131"));
    }

    [Fact]
    public void Add_and_update_finds_existing_objects_by_key_and_update_only_refuses_unknown_ones()
    {
        InProgram(nameof(AddUpdateBody));
    }

    void AddUpdateBody()
    {
        Run(Config("oBusinessPartners", 0, AddOnly, "BusinessPartners", Partners("1,C1,Alpha,0\n")));
        // With Update on, C1 is found by its key and updated, while C2 is unknown and is added:
        // one of each.
        Run(Config("oBusinessPartners", 0, AddOnly.Replace("<Update>0", "<Update>1"), "BusinessPartners", Partners("1,C1,Alpha renamed,0\n2,C2,Beta,0\n")));

        Assert.Equal(new[] { 1, 1 }, new[] { ModLoadSub.logSt.AddSucCnt, ModLoadSub.logSt.UpdSucCnt });
        Assert.Equal("Alpha renamed", Partner("C1").CardName);
        Assert.Equal("Beta", Partner("C2").CardName);

        // With Import off and Update on, C7 is unknown, so its row fails as an update and nothing
        // is added.
        Run(Config("oBusinessPartners", 0, AddOnly.Replace("<Import>1", "<Import>0").Replace("<Update>0", "<Update>1"), "BusinessPartners", Partners("1,C7,New,0\n")));

        Assert.Equal(1, ModLoadSub.logSt.UpdFaiCnt);
        Assert.Null(Partner("C7"));
    }

    [Fact]
    public void Test_run_and_rollback_on_error_leave_the_company_as_it_was()
    {
        InProgram(nameof(TestRunRollbackBody));
    }

    void TestRunRollbackBody()
    {
        Run(Config("oBusinessPartners", 0, AddOnly, "BusinessPartners", Partners("1,C1,Alpha,0\n")));

        // A test run counts both rows as added, yet it stores neither.
        Run(Config("oBusinessPartners", 0, AddOnly.Replace("<TestRun>0", "<TestRun>1"), "BusinessPartners", Partners("1,C2,Beta,0\n2,C3,Gamma,0\n")));
        Assert.Equal(2, ModLoadSub.logSt.AddSucCnt);
        Assert.Null(Partner("C2"));

        // With rollback on, row 2 has no key, so C4, added before it, is not kept and C5 is absent
        // as well; C1 from the first run stays.
        Run(Config("oBusinessPartners", 0, AddOnly.Replace("False", "True"), "BusinessPartners", Partners("1,C4,Delta,0\n2,,No key,0\n3,C5,Eps,0\n")));
        Assert.Null(Partner("C4"));
        Assert.Null(Partner("C5"));
        Assert.NotNull(Partner("C1"));

        // The same holds for rates: the second row has no date, and no rate row from this run
        // remains in ORTT.
        Run(Config("BoBridge", 0, AddOnly.Replace("False", "True"), "BoBridge", "Date,Currency,Value\nDate,Currency,Value\n2024-01-16,USD,1.2\nno date,EUR,1.1\n"));
        var rs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        rs.DoQuery("select \"Currency\" from ORTT");
        Assert.Equal(0, rs.RecordCount);
    }

    [Fact]
    public void A_test_run_of_a_service_leaves_the_company_as_it_was()
    {
        InProgram(nameof(ServiceTestRunBody));
    }

    void ServiceTestRunBody()
    {
        Run(Config("ReportTypesService", 0, AddOnly.Replace("<TestRun>0", "<TestRun>1"), "ReportType", "RecordKey,TypeCode\nRecordKey,TypeCode\n1,RT1\n"));

        Assert.Equal(1, ModLoadSub.logSt.AddSucCnt);
        // The test run counted the report type as added, but it cannot be found by its code.
        Assert.False(ModLoadSub.SeekServiceDataByKey3("RT1"));

        // a service that only reads (FIFO layers) files the row with that reason
        Run(Config("MaterialRevaluationFIFOService", 0, AddOnly, "MaterialRevaluationFIFO", "RecordKey,ItemCode\nRecordKey,ItemCode\n1,I1\n"));
        Assert.Equal(1, ModLoadSub.logSt.AddFaiCnt);
        // The failure reason is read from the log store by the run's id; ListDetailLog takes the
        // id by ref, and the log is closed afterwards.
        clsLog log = new clsLog();
        log.init();
        string logID = ModLoadSub.logSt.logID;
        Assert.True(log.ListDetailLog(ref logID));
        Assert.StartsWith("This object cannot be added.", log.description);
        log.CloseLogs();
        log.CloseConnection();
    }

    [Fact]
    public void A_refused_row_of_a_user_defined_object_is_filed_and_the_run_goes_on()
    {
        InProgram(nameof(UdoRefusedRowBody));
    }

    void UdoRefusedRowBody()
    {
        ModMain.vCmp = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, ModMain.vCmp.Connect());
        var rs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        // Registers the table MYU and a user-defined object on it directly in the store, and
        // creates its table @MYU with Code as the primary key.
        rs.DoQuery("insert into OUTB values ('MYU', 'Mine', 1)");
        rs.DoQuery("create table \"@MYU\" (\"Code\" text primary key, \"Name\" text)");
        rs.DoQuery("insert into OUDO (\"Code\", \"Name\", \"TableName\", \"TYPE\") values ('MYU', 'Mine', 'MYU', 1)");

        // Row 2 repeats Code A1, so the store refuses it, and row 3 is still added.
        Run(Config("UDO_MYU", 0, AddOnly, "MYU", "RecordKey,Code,Name\nRecordKey,Code,Name\n1,A1,One\n2,A1,Again\n3,A3,Three\n"));

        string errors = Assert.Single(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error files"), "*.csv", SearchOption.AllDirectories));
        // After the two header rows, the filed line holds the refused row's Code and Name.
        Assert.Equal("A1,Again", File.ReadAllLines(errors)[2]);
        rs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        rs.DoQuery("select \"Code\" from \"@MYU\" order by \"Code\"");
        // Reads each row's Code and moves the cursor after each read; RecordCount bounds the loop.
        Assert.Equal(new[] { "A1", "A3" }, Enumerable.Range(0, rs.RecordCount).Select(i => { string code = (string)rs.Fields.Item(0).Value; rs.MoveNext(); return code; }).ToArray());

        // an update of the header alone sets the stored object's fields as typed
        Run(Config("UDO_MYU", 0, AddOnly.Replace("<Update>0", "<Update>1"), "MYU", "RecordKey,Code,Name\nRecordKey,Code,Name\n1,A3,Three & <four>\n"));
        rs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        rs.DoQuery("select \"Name\" from \"@MYU\" where \"Code\" = 'A3'");
        // The ampersand and angle brackets are stored exactly as typed.
        Assert.Equal("Three & <four>", rs.Fields.Item(0).Value);
    }

    [Fact]
    public void Ignoring_up_to_a_maximum_of_errors_stops_the_run_at_that_error()
    {
        InProgram(nameof(MaximumErrorsBody));
    }

    void MaximumErrorsBody()
    {
        // the wizard's "ignore up to N errors" option
        ModLoadSub.iNoRollbackFlag = 0;
        // MaxError is 2. Row 1 fails, C2 is added, and row 3 is the second failure, which stops
        // the run, so C4 is never added.
        Run(Config("oBusinessPartners", 0, AddOnly.Replace("<MaxError>10", "<MaxError>2"), "BusinessPartners", Partners("1,,A,0\n2,C2,B,0\n3,,C,0\n4,C4,D,0\n")));

        Assert.Equal(new[] { 1, 2 }, new[] { ModLoadSub.logSt.AddSucCnt, ModLoadSub.logSt.AddFaiCnt });
        Assert.NotNull(Partner("C2"));
        Assert.Null(Partner("C4"));
    }
}

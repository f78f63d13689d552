using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DTW;
using Xunit;

// Import from an ODBC data source: a saved run with FilesTypes 3 logs on to the DSN of its
// Extorlogin and runs each level's SQL through modODBCExtractor (odbc32 = unixODBC). The DSN is
// an SQLite file of the SQLite3 driver (libsqliteodbc), named in this test's own odbc.ini.
public class OdbcTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-odbc-" + Guid.NewGuid().ToString("N"));

    public OdbcTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", dir);
        string ini = Path.Combine(dir, "odbc.ini");
        File.WriteAllText(ini, "[DTWTEST]\nDriver=SQLite3\nDatabase=" + Path.Combine(dir, "source.db") + "\n\n" +
            "[DTWMISSING]\nDriver=SQLite3\nDatabase=" + Path.Combine(dir, "none", "none.db") + "\nNoCreat=1\n\n" +
            "[DTWSTEP]\nDriver=SQLite3\nDatabase=" + Path.Combine(dir, "source.db") + "\nStepAPI=1\n");
        Environment.SetEnvironmentVariable("ODBCINI", ini);
        // filled through the driver and file, not the DSN: this process keeps an earlier odbc.ini's DSN
        using (var source = new OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(dir, "source.db")))
        {
            source.Open();
            foreach (string sql in new[] {
                "create table BP (Code text, Name text, Credit real)",
                "insert into BP values ('C1', 'Alpha', 1500.5), ('C2', 'Beta', 0)",
                "create table BPC (Code text, Line int, Name text)",
                "insert into BPC values ('C1', 0, 'Ann'), ('C1', 1, 'Bob'), ('C2', 0, 'Cid')" })
            {
                new OdbcCommand(sql, source).ExecuteNonQuery();
            }
        }
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }


    static SAPbobsCOM.BusinessPartners Partner(string code)
    {
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var bp = (SAPbobsCOM.BusinessPartners)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oBusinessPartners);
        return bp.GetByKey(code) ? bp : null;
    }

    // The run the wizard saves for an ODBC source (CreatConfig5): DSN, user and encoded password
    // in Extorlogin, one SQL statement per object level in Files (partners and their contacts).
    string SaveRun(string dsn)
    {
        string config = Path.Combine(dir, "run.xml");
        File.WriteAllText(config,
            StartTests.RunHead("manager", "oBusinessPartners") +
            "<FileExtractor><Extorlogin><ExID>dtw</ExID><ExPW>" + modXMLHelper.encode("dtw") + "</ExPW><ExDSN>" + dsn + "</ExDSN><ExDB/>" +
            "<ExbHANA>False</ExbHANA><ExbSSL>False</ExbSSL></Extorlogin><FilesTypes>3</FilesTypes><Files>" +
            "<BusinessPartners>select Code as RecordKey, Code as CardCode, Name as CardName, Credit as CreditLimit from BP</BusinessPartners>" +
            "<ContactEmployees>select Code as RecordKey, Line as LineNum, Name from BPC</ContactEmployees></Files></FileExtractor>" +
            "<Map><Fields><BusinessPartners><SourceFields><RecordKey/><CardCode/><CardName/><CreditLimit/></SourceFields><TargetFields>" +
            "<RecordKey>RecordKey</RecordKey><CardCode>CardCode</CardCode><CardName>CardName</CardName><CreditLimit>CreditLimit</CreditLimit></TargetFields></BusinessPartners>" +
            "<ContactEmployees><SourceFields><RecordKey/><LineNum/><Name/></SourceFields><TargetFields>" +
            "<RecordKey>RecordKey</RecordKey><LineNum>LineNum</LineNum><Name>Name</Name></TargetFields></ContactEmployees></Fields></Map>" +
            "<Run><Import>1</Import><Rollback>False</Rollback><MaxError>10</MaxError><Update>0</Update><TestRun>0</TestRun>" +
            "<AddAllItems>False</AddAllItems><LineData>0</LineData><DataType>1</DataType><MultiThread>False</MultiThread><ThreadNum>4</ThreadNum></Run></Transfer>");
        return config;
    }

    [Fact]
    public void Saved_ODBC_run_imports_headers_and_lines_from_the_data_source()
    {
        Assert.Equal(0, StartTests.Start(SaveRun("DTWTEST")));

        var c1 = Partner("C1");
        Assert.Equal("Alpha", c1.CardName);
        Assert.Equal(1500.5, c1.CreditLimit);
        Assert.Equal(new[] { "Ann", "Bob" }, new[] { c1.ContactEmployees.Item(0).Name, c1.ContactEmployees.Item(1).Name });
        var c2 = Partner("C2");
        Assert.Equal(1, c2.ContactEmployees.Count);
        Assert.Equal("Cid", c2.ContactEmployees.Item(0).Name);
    }

    // The wizard's ODBC source as a user picks it: each level's browse button opens the ODBC
    // dialog, Test runs the statement on the DSN and Open takes it. The wizard is usable again and
    // its next step maps the statements' columns over the connection the dialog left open. The
    // program runs in a process of its own (dtw-odbc-host.exe beside the tests, whose Main is Host),
    // as the environment handle it leaves open keeps unixODBC's DSN list of this test's odbc.ini.
    // One column has a non-ASCII alias, whose label the driver gives in more bytes than chars.
    [Fact]
    public void Statement_opened_in_the_ODBC_dialog_is_mapped_by_the_wizard()
    {
        InHost("dtw-odbc-host", typeof(OdbcTests), "");
    }

    // Runs the class's Host(args) in <name>.exe beside the tests, where the program's files
    // (dtw.mdb, ...) are, and asserts that it ends with 0 within wait ms. TemplateScenarioTests' wizard
    // run and LogTemplateTests' bodies use it too.
    internal static void InHost(string name, Type tests, string args, int wait = 120000)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        string exe = Path.Combine(folder, name + ".exe");
        if (!File.Exists(exe))
        {
            ImportTests.WriteHostExe(folder, name, tests.GetMethod("Host"));
        }
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process p = Process.Start(start))
        {
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(wait));
            Assert.True(p.ExitCode == 0, output);
        }
    }

    public static int Host(string[] args)
    {
        try
        {
            TemplateScenarioTests.InProgram(() =>
            {
                frmWizard wizard = TemplateScenarioTests.WizardAtSources("Business Partner Master Data");
                wizard.cboFileFormat.SelectedIndex = 3;
                Exception tested = null;
                foreach (var row in new[] { Tuple.Create(wizard._cmdBrowse_0, "select Code as RecordKey, Code as CardCode, Name as CardName, Credit as Größe from BP"),
                    Tuple.Create(wizard._cmdBrowse_1, "select Code as RecordKey, Line as LineNum, Name from BPC") })
                {
                    var timer = new Timer { Interval = 300 };
                    timer.Tick += (o, e) =>
                    {
                        timer.Stop();
                        frmODBC odbc = frmODBC.DefInstance;
                        odbc.txSQLstmt.Text = row.Item2;
                        odbc.cboDSN.Text = "DTWTEST";
                        odbc.txUID.Text = "dtw";
                        odbc.txPW.Text = "dtw";
                        try
                        {
                            odbc._ToolbarMapRule_Button4.PerformClick();
                        }
                        catch (Exception ex)
                        {
                            // kept for after the dialog: thrown out of its loop, it would hang the program
                            tested = ex;
                        }
                        odbc._ToolbarMapRule_Button1.PerformClick();
                    };
                    timer.Start();
                    row.Item1.PerformClick();
                    Assert.Null(tested);
                }
                try
                {
                    wizard._cmdNav_3.PerformClick();

                    Assert.True(wizard._fraStep_5.Left == 0, "the wizard did not move on to the mapping");
                    Assert.Equal(new object[] { "CardCode", "CardName", "Größe" }, wizard._fgStructList_0.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                }
                finally
                {
                    // a main window left disabled would not close, and the program would not end
                    MDIMain.DefInstance.Enabled = true;
                }
            });
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            return 1;
        }
    }

    [Fact]
    public void Saved_ODBC_run_files_a_refused_record_and_its_lines_tab_delimited()
    {
        string config = SaveRun("DTWTEST");
        File.WriteAllText(config, File.ReadAllText(config).Replace("Code as CardCode", "case when Code = 'C2' then '' else Code end as CardCode"));
        string errorFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error files");
        var before = new HashSet<string>(Directory.Exists(errorFiles) ? Directory.GetDirectories(errorFiles) : new string[0]);

        Assert.Equal(1, StartTests.Start(config));

        string run = Assert.Single(Directory.GetDirectories(errorFiles).Where(d => !before.Contains(d)));
        var files = Directory.GetFiles(run, "*", SearchOption.AllDirectories).ToDictionary(Path.GetFileNameWithoutExtension, File.ReadAllLines);
        Assert.Contains("Beta", files["BusinessPartners"][2].Split('\t'));
        Assert.Equal(new[] { "C2", "0", "Cid" }, files["ContactEmployees"][2].Split('\t'));
    }

    [Fact]
    public void Saved_ODBC_run_refused_by_the_data_source_imports_nothing()
    {
        Assert.Equal(1, StartTests.Start(SaveRun("DTWMISSING")));

        Assert.Null(Partner("C1"));

        // a source that fails on its second row (read row by row, as StepAPI makes the driver do)
        string config = SaveRun("DTWSTEP");
        File.WriteAllText(config, File.ReadAllText(config).Replace("Name as CardName", "case Code when 'C2' then json_extract(Name, '$') else Name end as CardName"));
        Assert.Equal(1, StartTests.Start(config));
        Assert.Null(Partner("C1"));
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DTW;
using Xunit;

// The command-line start: DTW.exe <saved run configuration> logs on from the configuration and
// runs the import silently (ModMain.RunFromConfig). Exchange rates go through the whole import
// driver without an object schema: source file, mapping, run log and the client library.
public class StartTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-tests-" + Guid.NewGuid().ToString("N"));

    public StartTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // Starts the program as a user does; its files (dtw.mdb, ...) are beside it in this folder.
    // The other classes that run a saved configuration start it through this too.
    internal static int Start(string config, string program = "DTW.exe")
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program);
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "\"" + config + "\"") { UseShellExecute = false };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process p = Process.Start(start))
        {
            Assert.True(p.WaitForExit(120000));
            return p.ExitCode;
        }
    }

    static SAPbobsCOM.Recordset Rates()
    {
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        rs.DoQuery("select \"Currency\" from ORTT order by \"RateDate\"");
        return rs;
    }

    // the start of a saved run: the logon as the wizard saves it, then the object code
    internal static string RunHead(string password, string objectCode)
    {
        return "<Transfer><Logon><UserName>manager</UserName><Password>" + modXMLHelper.encode(password) + "</Password><Company>Demo</Company>" +
            "<Server>local</Server><UserAuthentication>False</UserAuthentication><Language/><LicenseServer/><ChooseDB>False</ChooseDB>" +
            "<DBType>0</DBType><DBUser/><SybasePort/><DBPassword/></Logon><ObjectCode>" + objectCode + "</ObjectCode>";
    }

    string SaveRun(string password)
    {
        string rates = Path.Combine(dir, "rates.csv");
        File.WriteAllText(rates, "Date,Currency,Value\r\nDate,Currency,Value\r\n2024-01-16,USD,1.2\r\n2024-01-15,EUR,1.1\r\n");
        string config = Path.Combine(dir, "run.xml");
        File.WriteAllText(config,
            RunHead(password, "BoBridge") +
            "<FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes>0</FilesTypes>" +
            "<Files><BoBridge>" + rates + "</BoBridge></Files></FileExtractor>" +
            "<Map><Fields><BoBridge><SourceFields><Date/><Currency/><Value/></SourceFields>" +
            "<TargetFields><Date>Date</Date><Currency>Currency</Currency><Value>Value</Value></TargetFields></BoBridge></Fields></Map>" +
            "<Run><Import>1</Import><Rollback>False</Rollback><MaxError>10</MaxError><Update>0</Update><TestRun>0</TestRun>" +
            "<AddAllItems>Unchecked</AddAllItems><LineData>0</LineData><DataType>0</DataType><MultiThread>False</MultiThread><ThreadNum>4</ThreadNum></Run></Transfer>");
        return config;
    }

    [Fact]
    public void Saved_run_logs_on_and_imports_every_record()
    {
        Assert.Equal(0, Start(SaveRun("manager")));

        var rs = Rates();
        Assert.Equal(2, rs.RecordCount);
        Assert.Equal("EUR", rs.Fields.Item(0).Value);
        rs.MoveNext();
        Assert.Equal("USD", rs.Fields.Item(0).Value);
    }

    [Fact]
    public void Saved_run_with_a_wrong_password_is_refused()
    {
        Assert.Equal(1, Start(SaveRun("wrong")));

        Assert.Equal(0, Rates().RecordCount);
    }

    // File -> Exit after a logon refused once. Mono gives a message box shown without an owner the
    // dialog being shown as its owner, so the logon form owns the refusal's box. Left to its
    // finalizer at exit, the logon form laid out its text boxes after their fonts were finalized,
    // and the program ended with 255. The finalizers' order varies: the old code failed 10 runs of 12.
    [Fact]
    public void Exit_after_a_refused_logon_ends_the_program_with_0()
    {
        if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dtw-exit-host.exe")))
        {
            ImportTests.WriteHostExe(AppDomain.CurrentDomain.BaseDirectory, "dtw-exit-host", typeof(StartTests).GetMethod("ExitHost"));
        }
        for (int run = 0; run < 3; run++)
        {
            Assert.Equal(0, Start("", "dtw-exit-host.exe"));
        }
    }

    public static int ExitHost(string[] args)
    {
        ModMain.apiVer = new clsAPIVersion();
        ModMain.config = new XmlDocument();
        int step = 0;
        var timer = new Timer { Interval = 300 };
        timer.Tick += (o, e) =>
        {
            // a wrong password, whose box the next tick closes, then the right one (OK is clicked
            // after the tick, as a timer does not tick again inside its own tick); then File -> Exit
            frmLogin logon = frmLogin.DefInstance;
            switch (step++)
            {
                case 1:
                    Application.OpenForms[Application.OpenForms.Count - 1].Close();
                    break;
                case 3:
                    timer.Stop();
                    MDIMain.DefInstance.mnuExit.PerformClick();
                    break;
                default:
                    logon.txtServer.Text = "local";
                    logon.txtCompany.Text = "Demo";
                    logon.txtUserName.Text = "manager";
                    logon.txtPassword.Text = step == 1 ? "wrong" : "manager";
                    logon.BeginInvoke(new Action(() => logon.cmdOK_Click(null, EventArgs.Empty)));
                    break;
            }
        };
        timer.Start();
        Application.Run(MDIMain.DefInstance);
        return 0;
    }
}

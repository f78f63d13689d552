using System;
using System.Diagnostics;
using System.IO;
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
    internal static int Start(string config)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DTW.exe");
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
}

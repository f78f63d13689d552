/*
 * Drives DTW's multi-threaded import end to end. Two tests write a source CSV and a saved run into
 * a per-test temp store, start DTW.exe through StartTests.Start, then read the result back through
 * the client library from that same store. The third test calls
 * MultiThreadHandler.GetCurProceedIndex from four threads over a static row array. Each test sets
 * ERP_STORE_ROOT to its own folder before any process starts and removes the folder in Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DTW;
using Xunit;

// The tests of this project start DTW.exe, which keeps its run log beside it, and point the
// client library at their own store through the process's environment: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Multi-threaded import: a saved run with MultiThread set goes through MultiThreadHandler, whose
// WorkThreads each log on with their own company and take records until none are left.
public class MultiThreadTests : IDisposable
{
    /// <summary>
    /// A new GUID for each instance, and xUnit builds one instance per test, so no test sees
    /// another test's store.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-tests-" + Guid.NewGuid().ToString("N"));

    public MultiThreadTests()
    {
        Directory.CreateDirectory(dir);
        // The variable belongs to the whole process; DTW.exe, started with UseShellExecute false,
        // inherits it.
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", dir);
    }

    public void Dispose()
    {
        // The recursive delete also removes the CSV files and run.xml written into the store.
        Directory.Delete(dir, true);
    }


    [Fact]
    public void Saved_multi_threaded_run_imports_each_record_once_and_files_the_failures()
    {
        // 20 business partners; records 5 and 14 lack their key, so the client library refuses them
        var file = new StringBuilder("RecordKey,CardCode,CardName,GroupCode\r\nRecordKey,CardCode,CardName,GroupCode\r\n");
        for (int i = 1; i <= 20; i++)
        {
            // For i = 7 this gives "7,C007,Customer 7,100"; for i = 5 it gives "5,,Customer
            // 5,100".
            file.AppendFormat("{0},{1},Customer {0},100\r\n", i, i == 5 || i == 14 ? "" : "C" + i.ToString("000"));
        }
        string source = Path.Combine(dir, "partners.csv");
        File.WriteAllText(source, file.ToString());
        string config = Path.Combine(dir, "run.xml");
        File.WriteAllText(config,
            StartTests.RunHead("manager", "oBusinessPartners") +
            "<FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes>0</FilesTypes>" +
            "<Files><BusinessPartners>" + source + "</BusinessPartners></Files></FileExtractor>" +
            "<Map><Fields><BusinessPartners><SourceFields><RecordKey/><CardCode/><CardName/><GroupCode/></SourceFields>" +
            "<TargetFields><RecordKey>RecordKey</RecordKey><CardCode>CardCode</CardCode><CardName>CardName</CardName><GroupCode>GroupCode</GroupCode></TargetFields>" +
            "</BusinessPartners></Fields></Map>" +
            "<Run><Import>1</Import><Rollback>False</Rollback><MaxError>10</MaxError><Update>0</Update><TestRun>0</TestRun>" +
            "<AddAllItems>Unchecked</AddAllItems><LineData>0</LineData><DataType>1</DataType><MultiThread>True</MultiThread><ThreadNum>3</ThreadNum></Run></Transfer>");
        string errorFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error files");
        var before = new HashSet<string>(Directory.Exists(errorFiles) ? Directory.GetDirectories(errorFiles) : new string[0]);

        // The exit code is 1 here, where two records are refused, and 0 in the next test, where
        // none is.
        Assert.Equal(1, StartTests.Start(config));

        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        // The three-digit padding makes the ObjKey order numeric: C009 comes before C010.
        rs.DoQuery("select \"ObjKey\" from OBOS order by \"ObjKey\"");
        var keys = new List<string>();
        for (; !rs.EoF; rs.MoveNext())
        {
            keys.Add((string)rs.Fields.Item(0).Value);
        }
        // Eighteen keys, each accepted record once, although three threads shared the work.
        Assert.Equal(Enumerable.Range(1, 20).Where(i => i != 5 && i != 14).Select(i => "C" + i.ToString("000")), keys);

        string run = Assert.Single(Directory.GetDirectories(errorFiles).Where(d => !before.Contains(d)));
        // Exactly one CSV under the run's folder, at any depth.
        string[] failed = File.ReadAllLines(Assert.Single(Directory.GetFiles(run, "*.csv", SearchOption.AllDirectories)));
        // Skip(2) drops the two header rows. The ordinal sort is there because threads may file
        // failures in any order; "14,..." sorts before "5,..." because '1' comes before '5'.
        Assert.Equal(new[] { "14,,Customer 14,100", "5,,Customer 5,100" }, failed.Skip(2).OrderBy(l => l, StringComparer.Ordinal));
    }

    [Fact]
    public void Saved_multi_threaded_run_keeps_the_lines_of_records_after_records_without_lines()
    {
        var partners = new StringBuilder("RecordKey,CardCode,CardName\r\nRecordKey,CardCode,CardName\r\n");
        var contacts = new StringBuilder("RecordKey,LineNum,Name\r\nRecordKey,LineNum,Name\r\n");
        // The gaps mean records 3 to 6 and 8 to 14 have no lines, so each record with lines after
        // record 2 follows records without them.
        int[] withLines = { 1, 2, 7, 15, 20 };
        for (int i = 1; i <= 20; i++)
        {
            partners.AppendFormat("{0},C{0:000},Customer {0}\r\n", i);
            // Two contact lines, LineNum 0 and 1, tied to their partner by RecordKey.
            if (withLines.Contains(i)) contacts.AppendFormat("{0},0,Ann {0}\r\n{0},1,Bob {0}\r\n", i);
        }
        File.WriteAllText(Path.Combine(dir, "partners.csv"), partners.ToString());
        File.WriteAllText(Path.Combine(dir, "contacts.csv"), contacts.ToString());
        string config = Path.Combine(dir, "run.xml");
        File.WriteAllText(config,
            StartTests.RunHead("manager", "oBusinessPartners") +
            "<FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes>0</FilesTypes><Files>" +
            "<BusinessPartners>" + Path.Combine(dir, "partners.csv") + "</BusinessPartners><ContactEmployees>" + Path.Combine(dir, "contacts.csv") + "</ContactEmployees></Files></FileExtractor>" +
            "<Map><Fields><BusinessPartners><SourceFields/><TargetFields/></BusinessPartners><ContactEmployees><SourceFields/><TargetFields/></ContactEmployees></Fields></Map><Run><Import>1</Import><Rollback>False</Rollback><MaxError>10</MaxError><Update>0</Update><TestRun>0</TestRun>" +
            "<AddAllItems>False</AddAllItems><LineData>0</LineData><DataType>1</DataType><MultiThread>True</MultiThread><ThreadNum>3</ThreadNum></Run></Transfer>");

        // An exit code of 0: every record was accepted.
        Assert.Equal(0, StartTests.Start(config));

        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var bp = (SAPbobsCOM.BusinessPartners)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oBusinessPartners);
        // A partner that is not found gives -1, so a missing partner fails the same comparison as
        // a wrong line count; all five partners must have 2 contacts.
        Assert.Equal(withLines.Select(i => 2), withLines.Select(i => bp.GetByKey("C" + i.ToString("000")) ? bp.ContactEmployees.Count : -1));
    }

    [Fact]
    public void Threads_take_every_record_once()
    {
        // rows 0 and 1 are the headers, records are rows 2 to 201
        ModLoadSub.itemLineArray = new string[2][][];
        // 202 rows, of which rows 2 to 201 make 200 records; the rows stay null, as only their
        // indices are taken. The field is static and shared in this process, which the
        // assembly-level attribute keeps to one test at a time.
        ModLoadSub.itemLineArray[1] = new string[202][];
        // The four threads share this one Instance.
        MultiThreadHandler handler = MultiThreadHandler.Instance;
        // A ConcurrentBag, because the four threads add to it at the same time.
        var taken = new ConcurrentBag<int>();
        var threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
        {
            // -1 means no record is left, and it ends each thread's loop.
            for (int i = handler.GetCurProceedIndex(); i != -1; i = handler.GetCurProceedIndex())
            {
                taken.Add(i);
            }
        })).ToList();
        threads.ForEach(t => t.Start());
        // Join waits for every thread before the check.
        threads.ForEach(t => t.Join());

        // Comparing the sorted indices with 2 to 201 shows that no index was taken twice and none
        // was missed.
        Assert.Equal(Enumerable.Range(2, 200), taken.OrderBy(i => i));
    }
}

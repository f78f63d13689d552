/*
 * Runs each log, template and conversion-value check as a body inside a host process whose Main is
 * Host. Host creates a fresh store folder, points ERP_STORE_ROOT at it, sets the program's static
 * options, invokes the body by name and deletes the folder afterwards. Bodies create runs with
 * Import, which writes a rates CSV and a run configuration and then runs it, and they drive the
 * forms by clicking their buttons. OpenLogManager shows the main window first and cancels its
 * logon. WhileModal queues an action to run inside the modal dialog that the next click opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DTW;
using Xunit;

// The program's static state and its log file beside it (dtw.mdb) are shared, so these run alone.
[CollectionDefinition("LogTemplate", DisableParallelization = true)]
public class LogTemplateCollection
{
}

// Logs, mapping templates and conversion values: exchange rates are imported through the
// saved-run start (ModMain.RunFromConfig), then the log, template and conversion forms are worked
// through the handlers their buttons call. The program finds dtw.mdb beside the running exe
// (Application.StartupPath), so each test body runs in a process started from the test folder.
[Collection("LogTemplate")]
public class LogTemplateTests
{
    /// <summary>
    /// The store folder of a single body; Host creates it before the body runs and deletes it
    /// afterwards.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-logs-" + Guid.NewGuid().ToString("N"));

    // Starts <test folder>/dtw-logs-host.exe, whose Main is Host below, for one test body.
    static void InProgramFolder(string body)
    {
        // Allows each body up to 180000 ms, three minutes.
        OdbcTests.InHost("dtw-logs-host", typeof(LogTemplateTests), body, 180000);
    }

    public static int Host(string[] args)
    {
        LogTemplateTests test = new LogTemplateTests();
        Directory.CreateDirectory(test.dir);
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", test.dir);
        ModMain.apiVer = new clsAPIVersion();
        ModMain.IsRunSilently = true;
        try
        {
            // Bodies are private instance methods found by name. A failure arrives wrapped in
            // TargetInvocationException and is printed for the starting process to read.
            typeof(LogTemplateTests).GetMethod(args[0], BindingFlags.Instance | BindingFlags.NonPublic).Invoke(test, null);
            return 0;
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
            return 1;
        }
        finally
        {
            // Runs whether the body passes or fails, so no store folder is left behind.
            Directory.Delete(test.dir, true);
        }
    }

    // Imports the rates (CSV lines after the two header rows) and returns the run's log id.
    int Import(string name, string rates)
    {
        string file = Path.Combine(dir, name + ".csv");
        // Both header rows repeat the column names, and CRLF ends every line.
        File.WriteAllText(file, "Date,Currency,Value\r\nDate,Currency,Value\r\n" + rates);
        string config = Path.Combine(dir, name + ".xml");
        File.WriteAllText(config,
            StartTests.RunHead("manager", "BoBridge") +
            "<FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes>0</FilesTypes>" +
            "<Files><BoBridge>" + file + "</BoBridge></Files></FileExtractor>" +
            "<Map><Fields><BoBridge><SourceFields><Date/><Currency/><Value/></SourceFields>" +
            "<TargetFields><Date>Date</Date><Currency>Currency</Currency><Value>Value</Value></TargetFields></BoBridge></Fields></Map>" +
            "<Run><Import>1</Import><Rollback>False</Rollback><MaxError>10</MaxError><Update>0</Update><TestRun>0</TestRun>" +
            "<AddAllItems>Unchecked</AddAllItems><LineData>0</LineData><DataType>0</DataType><MultiThread>False</MultiThread><ThreadNum>4</ThreadNum></Run></Transfer>");
        // A second run in one process reads its sources again, as the wizard and retry have it.
        ModLoadSub.SourceDataLoaded = false;
        ModMain.RunFromConfig(config);
        // logNum holds the id of the run just finished; the tests find that run's row and details
        // by this id.
        return int.Parse(ModLoadSub.logNum);
    }

    // The log manager is a child of the main window, which asks for a logon when it is shown.
    // ImportTests opens the main window through it too.
    internal static frmLog OpenLogManager()
    {
        // Only the first call in a process shows the main window; later calls reuse it.
        if (!MDIMain.DefInstance.Visible)
        {
            // The logon form appears while the main window is being shown, so a 100 ms timer polls
            // for it and clicks Cancel. The loop pumps messages until that tick stops the timer.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (frmLogin.DefInstance.Visible)
                {
                    timer.Stop();
                    frmLogin.DefInstance.cmdCancel.PerformClick();
                }
            };
            timer.Start();
            MDIMain.DefInstance.Show();
            while (timer.Enabled)
            {
                Application.DoEvents();
            }
        }
        frmLog form = frmLog.DefInstance;
        form.Show();
        return form;
    }

    static ListViewItem Row(frmLog form, int logId)
    {
        // Rows are matched on their text, which is the log id, so the result is null when the run
        // is not listed.
        return form.lvwLog.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == logId.ToString());
    }

    static void Click(frmLog form, ListViewItem row, ToolStripButton button)
    {
        // The buttons act on the focused row, so it is set before the click.
        form.lvwLog.FocusedItem = row;
        button.PerformClick();
    }

    // Runs the action while the modal dialog that follows it is open.
    static void WhileModal(Action action)
    {
        // A WinForms timer ticks on the UI thread, so it fires inside the modal dialog's own
        // message loop 200 ms after the next click opens the dialog. It runs once because the tick
        // stops it first, and the action must close the dialog for that click to return.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) => { timer.Stop(); action(); };
        timer.Start();
    }

    [Fact]
    public void Log_manager_lists_each_run_with_its_outcome()
    {
        InProgramFolder(nameof(Log_manager_lists_each_run_with_its_outcomeBody));
    }

    void Log_manager_lists_each_run_with_its_outcomeBody()
    {
        // Two valid rates, then three rows of which the USD value "abc" cannot be read.
        int ok = Import("ok", "2024-01-15,EUR,1.1\r\n2024-01-16,USD,1.2\r\n");
        int failed = Import("failed", "2024-02-01,EUR,1.15\r\n2024-02-02,USD,abc\r\n2024-02-03,GBP,0.9\r\n");

        frmLog form = OpenLogManager();
        try
        {
            // Subitems 6 to 9 hold the outcome, the total, the added count and the failed count: 2
            // read and 2 added for ok, and 3 read, 2 added and 1 failed for failed.
            Assert.Equal(new[] { "Successful", "2", "2", "0" }, new[] { 6, 7, 8, 9 }.Select(c => Row(form, ok).SubItems[c].Text));
            Assert.Equal(new[] { "Failed", "3", "2", "1" }, new[] { 6, 7, 8, 9 }.Select(c => Row(form, failed).SubItems[c].Text));

            // sorted by a column header, Refresh lists them all again
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.lvwLog, new object[] { new ColumnClickEventArgs(1) });
            form.cmdRefresh.PerformClick();
            Assert.NotNull(Row(form, ok));
            Assert.NotNull(Row(form, failed));
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void Detailed_log_filters_a_runs_records()
    {
        InProgramFolder(nameof(Detailed_log_filters_a_runs_recordsBody));
    }

    void Detailed_log_filters_a_runs_recordsBody()
    {
        int failed = Import("failed", "2024-02-01,EUR,1.15\r\n2024-02-02,USD,abc\r\n2024-02-03,GBP,0.9\r\n");
        frmLog form = OpenLogManager();
        dlgDetailedLog details = dlgDetailedLog.DefInstance;
        try
        {
            details.currLogId = failed.ToString();
            details.Show();
            // The list has one line for each record of the run, whether it failed or not.
            Assert.Equal(3, details.lvwDescription.Items.Count);
            // the Loading Summary draws the run's counts: 2 created, 1 not, no updates
            Label[] counts = { details.lblCreateSuccess, details.lblCreateFail, details.lblUpdateSuccess, details.lblUpdateFail };
            // Each label ends with its count after the last space.
            Assert.Equal(new[] { "2", "1", "0", "0" }, counts.Select(l => l.Text.Split(' ').Last()));
            foreach (Label count in counts)
            {
                var drawn = new System.Drawing.Bitmap(count.Width, count.Height);
                count.DrawToBitmap(drawn, new System.Drawing.Rectangle(0, 0, count.Width, count.Height));
                // Pixel index p maps to x = p % width and y = p / width. Some pixel must differ
                // from the background colour, so the count is actually drawn and not only set.
                Assert.Contains(Enumerable.Range(0, count.Width * count.Height), p => drawn.GetPixel(p % count.Width, p / count.Width).ToArgb() != count.BackColor.ToArgb());
            }

            // Filter 2 leaves only the failed record, whose source line is subitem 2; filter 1
            // leaves the two records that were added.
            details.cboFilter.SelectedIndex = 2;
            ListViewItem only = Assert.Single(details.lvwDescription.Items.Cast<ListViewItem>());
            Assert.Equal("2024-02-02,USD,abc", only.SubItems[2].Text);

            details.cboFilter.SelectedIndex = 1;
            Assert.Equal(2, details.lvwDescription.Items.Count);
            Assert.True(details.cmdRetry.Enabled);
        }
        finally
        {
            details.Close();
            form.Close();
        }
    }

    [Fact]
    public void Deleted_runs_stay_hidden_until_undone_and_go_when_the_manager_closes()
    {
        InProgramFolder(nameof(Deleted_runs_stay_hidden_until_undone_and_go_when_the_manager_closesBody));
    }

    void Deleted_runs_stay_hidden_until_undone_and_go_when_the_manager_closesBody()
    {
        int first = Import("first", "2024-03-01,EUR,1.1\r\n");
        int second = Import("second", "2024-03-02,EUR,1.2\r\n");
        frmLog form = OpenLogManager();
        try
        {
            // Each delete acts on the row that Click focused.
            Click(form, Row(form, first), form.cmdDel);
            Click(form, Row(form, second), form.cmdDel);
            Assert.Null(Row(form, first));
            Assert.Null(Row(form, second));

            // Undo brings back the last deleted run first.
            form.cmdUndo.PerformClick();
            Assert.NotNull(Row(form, second));
            Assert.Null(Row(form, first));
        }
        finally
        {
            form.Close();
        }

        // After the manager has closed, the first run's details are gone from the log store, while
        // the restored second run's details remain.
        clsLog log = new clsLog();
        log.init();
        string firstId = first.ToString(), secondId = second.ToString();
        Assert.False(log.ListDetailLog(ref firstId));
        Assert.True(log.ListDetailLog(ref secondId));
        log.CloseLogs();
        log.CloseConnection();
    }

    [Fact]
    public void Delete_all_after_refresh_deletes_every_run()
    {
        InProgramFolder(nameof(Delete_all_after_refresh_deletes_every_runBody));
    }

    void Delete_all_after_refresh_deletes_every_runBody()
    {
        Import("first", "2024-06-01,EUR,1.1\r\n");
        Import("second", "2024-06-02,EUR,1.2\r\n");
        frmLog form = OpenLogManager();
        try
        {
            // the rebuilt list has no focused row
            form.cmdRefresh.PerformClick();
            // a Delete All that never ends fails the test instead of hanging it
            var watchdog = new System.Threading.Timer(_ => Environment.Exit(1), null, 60000, System.Threading.Timeout.Infinite);
            form.cmdDelAll.PerformClick();
            watchdog.Dispose();
            Assert.Empty(form.lvwLog.Items);
            // The form must be enabled again once every run is deleted.
            Assert.True(form.Enabled);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void Retry_imports_only_the_records_of_the_error_files()
    {
        InProgramFolder(nameof(Retry_imports_only_the_records_of_the_error_filesBody));
    }

    void Retry_imports_only_the_records_of_the_error_filesBody()
    {
        int failed = Import("failed", "2024-04-01,EUR,1.15\r\n2024-04-02,USD,abc\r\n2024-04-03,GBP,0.9\r\n");
        // The rates path writes no error files itself; this one has the failed record, corrected,
        // where the wizard's error files go: <error files>\<run>\<object>\<source>.csv.
        frmLog form = OpenLogManager();
        dlgDetailedLog details = dlgDetailedLog.DefInstance;
        details.currLogId = failed.ToString();
        details.Show();
        // errorFilePath is read after the detailed log has been shown for the failed run, and
        // names that run's folder under error files.
        string run = Path.Combine(Application.StartupPath, "error files", modLogMgt.log.errorFilePath);
        Directory.CreateDirectory(Path.Combine(run, "BoBridge"));
        // The second line is the placeholder row written in place of the second header row; the
        // corrected USD rate of 1.3 is the only record.
        File.WriteAllText(Path.Combine(run, "BoBridge", "BoBridge.csv"), "Date,Currency,Value\r\n<-----Do not fill this row------->\r\n2024-04-02,USD,1.3\r\n");

        details.cmdRetry.PerformClick();
        form.Close();

        // The retry is a new run with a higher log id that reads one record and adds it.
        Assert.True(int.Parse(ModLoadSub.logNum) > failed);
        Assert.Equal(1, ModLoadSub.logSt.TotalRecord);
        Assert.Equal(1, ModLoadSub.logSt.AddSucCnt);
        // Removes the error folder written by this body so it does not stay in the program folder.
        Directory.Delete(run, true);
    }

    [Fact]
    public void Mapping_template_is_saved_opened_deleted_and_undone()
    {
        InProgramFolder(nameof(Mapping_template_is_saved_opened_deleted_and_undoneBody));
    }

    void Mapping_template_is_saved_opened_deleted_and_undoneBody()
    {
        Import("rates", "2024-05-01,EUR,1.1\r\n");
        // A random suffix keeps the name unique among templates already stored in dtw.mdb.
        string name = "rates " + Guid.NewGuid().ToString("N").Substring(0, 8);
        // Element 1 holds the target columns; element 0 is left null.
        ModLoadSub.desMapArray = new[] { null, new[] { "Date", "Currency", "Value" } };

        frmMapTempMain manager = frmMapTempMain.DefInstance;
        manager.Show();
        int before = manager.lvwMapRule.Items.Count;
        // A template without a name is refused and the dialog stays open.
        bool openAfterEmptyName = false;
        // Queued before the save button is clicked: the blank name must leave frmSave open, and
        // the real name then saves the template and closes the dialog.
        WhileModal(() =>
        {
            frmSave.DefInstance.txtMapName.Text = " ";
            frmSave.DefInstance.cmdOK.PerformClick();
            openAfterEmptyName = frmSave.DefInstance.Visible;
            frmSave.DefInstance.txtMapName.Text = name;
            frmSave.DefInstance.cmdOK.PerformClick();
        });
        // Button2 opens the modal save dialog that the queued action fills in.
        manager._ToolbarMapRule_Button2.PerformClick();
        Assert.True(openAfterEmptyName);
        Assert.Equal(before + 1, manager.lvwMapRule.Items.Count);
        manager.Close();

        // A later run opens it.
        ModLoadSub.desMapArray = new string[2][];
        manager = frmMapTempMain.DefInstance;
        manager.Show();
        // List items are keyed by "key" followed by the template name.
        manager.lvwMapRule.FocusedItem = manager.lvwMapRule.Items["key" + name];
        manager._ToolbarMapRule_Button1.PerformClick();
        Assert.Equal(name, ModLoadSub.MappingRule);
        Assert.Equal(new[] { "Date", "Currency", "Value" }, ModLoadSub.desMapArray[1]);

        manager = frmMapTempMain.DefInstance;
        manager.Show();
        manager.lvwMapRule.FocusedItem = manager.lvwMapRule.Items["key" + name];
        // Button4 deletes the focused template and Button5 undoes the deletion; the second Button4
        // leaves it deleted.
        manager._ToolbarMapRule_Button4.PerformClick();
        Assert.False(manager.lvwMapRule.Items.ContainsKey("key" + name));
        manager._ToolbarMapRule_Button5.PerformClick();
        Assert.True(manager.lvwMapRule.Items.ContainsKey("key" + name));
        manager.lvwMapRule.FocusedItem = manager.lvwMapRule.Items["key" + name];
        manager._ToolbarMapRule_Button4.PerformClick();
        manager.Close();

        clsMapTemplates map = new clsMapTemplates();
        map.init();
        // Lists the templates filtered for the current object; compareFiles is expected to give 0
        // for the deleted name.
        map.mapRulesFiltered(ref ModMain.cs.m_bo);
        Assert.Equal(0, map.compareFiles(name));
        map.Clos();
    }

    [Fact]
    public void Template_opened_from_the_main_window_shows_the_selected_objects_columns()
    {
        InProgramFolder(nameof(Template_opened_from_the_main_window_shows_the_selected_objects_columnsBody));
    }

    // The wizard maps partners and their contacts; a template saved there is opened through the
    // main window's Mapping Templates while the partners (the first of its two structures) are selected.
    void Template_opened_from_the_main_window_shows_the_selected_objects_columnsBody()
    {
        string partners = Path.Combine(dir, "partners.csv"), contacts = Path.Combine(dir, "contacts.csv");
        File.WriteAllText(partners, "RecordKey,CardCode,CardName,CreditLimit\r\nRecordKey,CardCode,CardName,CreditLimit\r\n1,C1,Alpha,500\r\n");
        File.WriteAllText(contacts, "RecordKey,LineNum,Name\r\nRecordKey,LineNum,Name\r\n1,0,Ann\r\n");
        string name = "partners " + Guid.NewGuid().ToString("N").Substring(0, 8);
        TemplateScenarioTests.InProgram(() =>
        {
            frmWizard wizard = TemplateScenarioTests.WizardAtSources("Business Partner Master Data");
            wizard.cboFileFormat.SelectedIndex = 0;
            // The partners file goes to the first source and the contacts file to the second.
            TemplateScenarioTests.SaveAs(partners, "Open");
            wizard._cmdBrowse_0.PerformClick();
            TemplateScenarioTests.SaveAs(contacts, "Open");
            wizard._cmdBrowse_1.PerformClick();
            wizard._cmdNav_3.PerformClick();
            frmMapTempMain manager = frmMapTempMain.DefInstance;
            manager.Show();
            WhileModal(() =>
            {
                frmSave.DefInstance.txtMapName.Text = name;
                frmSave.DefInstance.cmdOK.PerformClick();
            });
            manager._ToolbarMapRule_Button2.PerformClick();
            manager.Close();

            // Queued because the main window's Mapping Templates button opens the manager modally;
            // the action opens the saved template from inside it.
            WhileModal(() =>
            {
                manager = frmMapTempMain.DefInstance;
                manager.lvwMapRule.FocusedItem = manager.lvwMapRule.Items["key" + name];
                manager._ToolbarMapRule_Button1.PerformClick();
            });
            MDIMain.DefInstance._Toolbar1_Button3.PerformClick();
            try
            {
                // Column 1 of the first structure's grid shows the partner file's columns other
                // than RecordKey.
                Assert.Equal(new object[] { "CardCode", "CardName", "CreditLimit" }, wizard._fgStructList_0.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            }
            finally
            {
                // Deletes the template even when the assertion fails, so none is left in dtw.mdb.
                manager = frmMapTempMain.DefInstance;
                manager.Show();
                manager.lvwMapRule.FocusedItem = manager.lvwMapRule.Items["key" + name];
                manager._ToolbarMapRule_Button4.PerformClick();
                manager.Close();
                // a main window left disabled would not close, and the program would not end
                MDIMain.DefInstance.Enabled = true;
            }
        });
    }

    [Fact]
    public void Conversion_values_table_is_stored_once_and_offered_for_mapping()
    {
        InProgramFolder(nameof(Conversion_values_table_is_stored_once_and_offered_for_mappingBody));
    }

    void Conversion_values_table_is_stored_once_and_offered_for_mappingBody()
    {
        string values = Path.Combine(dir, "values.csv");
        // Two code and value pairs with no header row.
        File.WriteAllText(values, "EUR,Euro\r\nUSD,Dollar\r\n");
        string name = "currencies " + Guid.NewGuid().ToString("N").Substring(0, 8);
        frmExpression.DefInstance.Show();
        frmExpression.DefInstance.cmdNewTT.PerformClick();
        frmAddTT add = frmAddTT.DefInstance;
        add.txtTTName.Text = name;
        add.txtFilePath.Text = values;
        add._ToolbarMapRule_Button1.PerformClick();
        // Adding the table selects it in the expression form and enables that form again.
        Assert.Equal(name, frmExpression.DefInstance.cboTT.Text);
        Assert.True(frmExpression.DefInstance.Enabled);

        // The same name again is refused.
        add = frmAddTT.DefInstance;
        // The same name in upper case, to check that names are compared without regard to case.
        add.txtTTName.Text = name.ToUpper();
        add.txtFilePath.Text = values;
        add._ToolbarMapRule_Button1.PerformClick();
        add.Close();
        frmExpression.DefInstance.Close();

        clsADO db = new clsADO();
        db.init();
        db.ConnectTT();
        // Exactly one table has that name in any case, so the second add stored nothing, and its
        // file is the one that was given.
        Assert.Single(db.getTTName(), n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        Assert.Equal(values, db.FindFileName(name));
        db.CloseTT();
    }
}

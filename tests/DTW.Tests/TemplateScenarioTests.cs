/*
 * Drives template generation, UDO structure display, API metadata maintenance and scenario export
 * through the program's own forms, each test first seeding a throwaway company store. The
 * constructor points ERP_STORE_ROOT at a fresh temp folder and fills it through the client
 * library, and Dispose deletes that folder. InProgram runs the message loop on the main window and
 * feeds it timer ticks: the first tick logs on, and the second runs the job and then closes the
 * window, which ends Application.Run. SaveAs and Box arm one-shot timers before the click that
 * opens a dialog or message box, so the tick fires while that window is up. Stored reads rows back
 * for the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DTW;
using OfficeOpenXml;
using Xunit;

// Field templates, UDO templates, API metadata and the scenario export, worked as a user does:
// the main window starts, the logon form logs on, and each form's buttons are pressed. File
// dialogs are answered by typing the file name and pressing Save.
public class TemplateScenarioTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so every test gets its own folder,
    /// store and template tree.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "dtw-templates-" + Guid.NewGuid().ToString("N"));

    public TemplateScenarioTests()
    {
        Directory.CreateDirectory(dir);
        // Set before the first Connect below, so that connection and the later ones made in this
        // process see the same root.
        Environment.SetEnvironmentVariable("ERP_STORE_ROOT", dir);
        // the company: three business partners, a user table and a user-defined object with user fields
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        // Connect returns 0 on success, so a non-zero code fails the constructor and the test with
        // it.
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        // The CUFD rows must match the U_ columns of the tables created here. The template tests
        // read descriptions and sizes back from these rows, for example 'Colour name' and size 20
        // for U_Color.
        foreach (string sql in new[]
        {
            "insert into OUTB values ('MYTAB', 'Colours', 0), ('MYUDOT', 'Orders of mine', 1)",
            "insert into CUFD (\"TableID\", \"FieldID\", \"AliasID\", \"Descr\", \"TypeID\", \"EditSize\") values ('@MYTAB', 0, 'Color', 'Colour name', 'A', 20), ('@MYUDOT', 0, 'Qty', 'Quantity', 'N', 11), ('BusinessPartners', 0, 'Region', 'Sales region', 'A', 30)",
            "create table \"@MYTAB\" (\"Code\" text primary key, \"Name\" text, \"U_Color\" text)",
            "create table \"@MYUDOT\" (\"Code\" text primary key, \"Name\" text, \"U_Qty\" real)",
            "insert into OUDO (\"Code\", \"Name\", \"TableName\", \"TYPE\") values ('MYUDO', 'Mine', 'MYUDOT', 1)",
        })
        {
            rs.DoQuery(sql);
        }
        // C001, C002 and V001 are added through the BusinessPartners object rather than by SQL.
        // The scenario test exports C001 and V001 by key, so C002 is the record that must be left
        // out.
        foreach (string code in new[] { "C001", "C002", "V001" })
        {
            var bp = (SAPbobsCOM.BusinessPartners)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oBusinessPartners);
            bp.CardCode = code;
            bp.CardName = "Partner " + code;
            Assert.Equal(0, bp.Add());
        }
        // Disconnected here, so the tests afterwards connect through the logon form.
        company.Disconnect();
    }

    public void Dispose()
    {
        // The recursive delete also removes the generated templates, the CSV sources and the saved
        // run.
        Directory.Delete(dir, true);
    }

    // Starts the main window, logs on through the logon form, runs the job, closes the window.
    // OdbcTests works the import wizard through it too.
    internal static void InProgram(Action job)
    {
        // ModMain's shared state is rebuilt on each run because the forms read it. IsRunSilently
        // starts as true, and Box turns it off only while its own action runs.
        ModMain.apiVer = new clsAPIVersion();
        ModMain.config = new XmlDocument();
        ModMain.IsRunSilently = true;
        Exception failure = null;
        bool loggedOn = false;
        // A WinForms timer ticks on the UI thread, so once Application.Run is pumping messages the
        // handler can work the forms directly.
        var timer = new Timer { Interval = 200 };
        timer.Tick += (o, e) =>
        {
            try
            {
                if (!loggedOn)
                {
                    // the logon form is up; the job runs on the next tick, once it has closed
                    loggedOn = true;
                    frmLogin logon = frmLogin.DefInstance;
                    logon.txtServer.Text = "local";
                    logon.txtCompany.Text = "Demo";
                    logon.txtUserName.Text = "manager";
                    logon.txtPassword.Text = "manager";
                    // Calling the click handler directly submits the logon as pressing OK would.
                    logon.cmdOK_Click(null, EventArgs.Empty);
                    return;
                }
                // The timer is stopped before the job, so modal windows the job opens cannot let
                // it tick again and run the job a second time.
                timer.Stop();
                job();
            }
            catch (Exception ex)
            {
                // The exception is kept here instead of escaping from inside the message loop, and
                // it is rethrown once Application.Run has returned.
                failure = ex;
            }
            // Reached after the job whether it passed or failed, so a failing job still ends the
            // loop. The logon tick returns before this point.
            MDIMain.DefInstance.Close();
        };
        timer.Start();
        // Blocks until the main window closes, and every step of the run happens inside this loop.
        Application.Run(MDIMain.DefInstance);
        if (failure != null)
        {
            // Wrapped so the test reports the job's own exception as the inner one.
            throw new Exception("job failed", failure);
        }
    }

    // Answers the next file dialog with the file name. LogTemplateTests' wizard run uses it too.
    internal static void SaveAs(string file, string button = "Save")
    {
        // Armed before the caller clicks the button that opens the dialog. That click blocks in
        // the dialog's modal loop, which keeps pumping messages, so this tick fires while the
        // dialog is open.
        var timer = new Timer { Interval = 500 };
        timer.Tick += (o, e) =>
        {
            timer.Stop();
            var controls = new List<Control>();
            Action<Control> walk = null;
            // walk collects every control depth first, so controls nested in panels are searched
            // as well.
            walk = c => { controls.Add(c); foreach (Control child in c.Controls) walk(child); };
            walk(Application.OpenForms.Cast<Form>().Last());
            // The exact-type check passes over ComboBox subclasses, and the DropDownList check
            // passes over lists that cannot be typed into, which leaves the editable file-name
            // box.
            controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
            // The button is matched by its exact text, so Host passes "Open" for the source files
            // and every other caller uses the default "Save".
            controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
    }

    // Shows message boxes while action runs and returns the text of the one it gave, closing it.
    static string Box(Action action)
    {
        string text = null;
        var timer = new Timer { Interval = 500 };
        timer.Tick += (o, e) =>
        {
            timer.Stop();
            Form box = Application.OpenForms.Cast<Form>().Last();
            // The text is read by reflection from a private instance field named msgbox_text. If
            // the form has no such field, GetField returns null and GetValue then throws.
            text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
            box.Close();
        };
        timer.Start();
        // Turned off only around action, so the program shows the box that the timer reads and
        // closes.
        ModMain.IsRunSilently = false;
        action();
        ModMain.IsRunSilently = true;
        // Stays null when action returns without blocking on a box, because the tick has not run
        // yet.
        return text;
    }

    static TreeNode Node(TreeView tree, string text)
    {
        // First throws when no node from GetAllRootNode has exactly this text, so the test fails
        // at the missing object.
        return tree.GetAllRootNode().First(n => n.Text == text);
    }

    // A single-threaded wizard at its source step: Master Data, Add, the object's node
    internal static frmWizard WizardAtSources(string node)
    {
        ModMain.IsMultiThread = false;
        frmWizard wizard = frmWizard.DefInstance;
        wizard.Show();
        // A wizard reused through DefInstance may already be past its first step. The extra click
        // is made only while step 0 still sits at Left 0.
        if (wizard._fraStep_0.Left == 0)
        {
            wizard._cmdNav_3.PerformClick();
        }
        // Each option is set before the click that leaves its step, so the wizard picks up Master
        // Data, then Add, then the selected object node.
        wizard.optMaster.Checked = true;
        wizard._cmdNav_3.PerformClick();
        wizard.optAdd.Checked = true;
        wizard._cmdNav_3.PerformClick();
        wizard.tvwObjectStructure.SelectedNode = Node(wizard.tvwObjectStructure, node);
        wizard._cmdNav_3.PerformClick();
        return wizard;
    }

    // Field Templates: the object's box checked, the target folder typed, Generate Templates
    void GenerateFieldTemplate(string node)
    {
        InProgram(() =>
        {
            // Set on the shared module before frmUDF is shown, so the form is built with the
            // category already in place.
            modAPImetaMaintain.iTemplateCategory = 3;
            frmUDF form = frmUDF.DefInstance;
            form.Show();
            Node(form.tvwObjectStructure, node).Checked = true;
            // The folder is typed into the label rather than picked in a dialog. Files land under
            // dir, then Demo, then the object's category and object folders, as the tests below
            // expect.
            form.lblFolderPath.Text = dir;
            form.cmdGenerateTemplate.PerformClick();
            form.Close();
        });
    }

    [Fact]
    public void Field_template_of_a_user_table_holds_its_fields_with_their_descriptions()
    {
        GenerateFieldTemplate("U_MYTAB");

        // The path runs company, category folder, object folder, and then a file named "table -
        // table.xlt".
        string file = Path.Combine(dir, "Demo", "User Defined Data", "Tables(UDT)", "U_MYTAB", "U_MYTAB - U_MYTAB.xlt");
        using (var package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            // Row 1 holds the column names, and row 2 holds the field name under each of them. For
            // the user table, both rows give U_Color in column 3.
            Assert.Equal(new object[] { "Code", "Name", "U_Color" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[1, 2].Value, sheet.Cells[1, 3].Value });
            Assert.Equal("U_Color", sheet.Cells[2, 3].Value);
            // The header comment comes from the CUFD row: Descr gives the description and EditSize
            // 20 gives the field length.
            Assert.StartsWith("Description: Colour name", sheet.Cells[1, 3].Comment.Text);
            Assert.Contains("Field Length: 20", sheet.Cells[1, 3].Comment.Text);
        }
    }

    [Fact]
    public void Field_template_of_a_business_object_holds_the_record_key_its_fields_and_user_fields()
    {
        GenerateFieldTemplate("Business Partner Master Data");

        // the header section starts with the RecordKey the import reads as its first column, then lists the
        // partner's own fields and its user field; the contacts section lists its lines
        string folder = Path.Combine(dir, "Demo", "Business Partners", "Business Partner Master Data");
        using (var package = new ExcelPackage(new FileInfo(Path.Combine(folder, "BusinessPartners - BusinessPartners.xlt"))))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            Assert.Equal(new object[] { "RecordKey", "CardCode", "CardName" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[1, 2].Value, sheet.Cells[1, 3].Value });
            // Dimension.End.Column is the last used column, so the user field is expected after
            // all of the partner's own fields.
            ExcelRange region = sheet.Cells[1, sheet.Dimension.End.Column];
            Assert.Equal("U_Region", region.Value);
            Assert.StartsWith("Description: Sales region", region.Comment.Text);
            Assert.Contains("Field Length: 30", region.Comment.Text);
        }
        using (var package = new ExcelPackage(new FileInfo(Path.Combine(folder, "ContactEmployees - ContactEmployees.xlt"))))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            // Contact rows point to their partner through ParentKey, whose row 2 entry is
            // CardCode. The last column is a date whose comment gives its format.
            Assert.Equal(new object[] { "ParentKey", "CardCode", "DateOfBirth" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[2, 1].Value, sheet.Cells[1, sheet.Dimension.End.Column].Value });
            Assert.Contains("Format: YYYYMMDD", sheet.Cells[1, sheet.Dimension.End.Column].Comment.Text);
        }
    }

    [Fact]
    public void Field_template_of_a_udo_child_table_gives_each_field_its_type_and_size()
    {
        // the user-defined object gets a child table with two user fields
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        // The UDO1 row below links MYUDOL to MYUDO as a child table, which gives the UDO's folder
        // a second template.
        rs.DoQuery("insert into OUTB values ('MYUDOL', 'Lines of mine', 2)");
        rs.DoQuery("insert into CUFD (\"TableID\", \"FieldID\", \"AliasID\", \"Descr\", \"TypeID\", \"EditSize\") values ('@MYUDOL', 0, 'Item', 'Item code', 'A', 20), ('@MYUDOL', 1, 'Amt', 'Amount', 'N', 11)");
        rs.DoQuery("create table \"@MYUDOL\" (\"Code\" text, \"LineId\" integer, \"U_Item\" text, \"U_Amt\" real)");
        rs.DoQuery("insert into UDO1 values ('MYUDO', 1, 'MYUDOL')");
        company.Disconnect();
        GenerateFieldTemplate("UDO_MYUDO");

        string file = Path.Combine(dir, "Demo", "User Defined Data", "Objects(UDO)", "UDO_MYUDO", "MYUDOL - MYUDOL.xlt");
        using (var package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            // A child template starts with ParentKey and LineNum, then the table's Code and user
            // fields. The table's LineId column is not among the first five.
            Assert.Equal(new object[] { "ParentKey", "LineNum", "Code", "U_Item", "U_Amt" }, Enumerable.Range(1, 5).Select(c => sheet.Cells[1, c].Value));
            // \r is stripped so the check holds for both CRLF and LF breaks. TypeID A shows as
            // Alphanumeric and N as Numeric.
            Assert.Contains("Type: Alphanumeric\nField Length: 20", sheet.Cells[1, 4].Comment.Text.Replace("\r", ""));
            Assert.Contains("Type: Numeric\nField Length: 11", sheet.Cells[1, 5].Comment.Text.Replace("\r", ""));
        }
    }

    // The header and first line of a generated template, then the rows
    static string Filled(string file, string rows)
    {
        using (var package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            return string.Join("\n", new[] { 1, 2 }.Select(r => string.Join(",", Enumerable.Range(1, sheet.Dimension.End.Column).Select(c => sheet.Cells[r, c].Value)))) + "\n" + rows;
        }
    }

    static string[] Stored(string sql)
    {
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        rs.DoQuery(sql);
        var rows = new List<string>();
        for (; !rs.EoF; rs.MoveNext())
            rows.Add(string.Join(" ", Enumerable.Range(0, rs.Fields.Count).Select(i => rs.Fields.Item(i).Value)));
        company.Disconnect();
        return rows.ToArray();
    }

    // A master-data UDO with service lines: its field templates, filled, go in through the wizard
    // under Master Data keyed by their Code, and the run the wizard saved converts dates as it did.
    [Fact]
    public void Udo_field_templates_filled_go_in_as_master_data_through_the_wizard_and_its_saved_run()
    {
        var company = new SAPbobsCOM.Company { Server = "local", CompanyDB = "Demo", UserName = "manager", Password = "manager" };
        Assert.Equal(0, company.Connect());
        var rs = (SAPbobsCOM.Recordset)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
        foreach (string sql in new[]
        {
            "insert into OUTB values ('VEHMD', 'Vehicles', 1), ('VEHSVC', 'Services', 2)",
            "insert into CUFD (\"TableID\", \"FieldID\", \"AliasID\", \"TypeID\", \"EditSize\") values ('@VEHMD', 0, 'Brand', 'A', 30), ('@VEHMD', 1, 'Regist', 'D', 8), ('@VEHSVC', 0, 'SvcDate', 'D', 8), ('@VEHSVC', 1, 'Garage', 'A', 40)",
            "create table \"@VEHMD\" (\"Code\" text primary key, \"Name\" text, \"U_Brand\" text, \"U_Regist\" text)",
            "create table \"@VEHSVC\" (\"Code\" text, \"LineId\" integer, \"U_SvcDate\" text, \"U_Garage\" text)",
            "insert into OUDO (\"Code\", \"Name\", \"TableName\", \"TYPE\") values ('VEH', 'Vehicles', 'VEHMD', 1)",
            "insert into UDO1 values ('VEH', 1, 'VEHSVC')",
        })
        {
            rs.DoQuery(sql);
        }
        company.Disconnect();
        GenerateFieldTemplate("UDO_VEH");
        string folder = Path.Combine(dir, "Demo", "User Defined Data", "Objects(UDO)", "UDO_VEH");
        string header = Path.Combine(dir, "vehicles.csv"), lines = Path.Combine(dir, "services.csv"), run = Path.Combine(dir, "run.xml");
        string headerTemplate = Filled(Path.Combine(folder, "VEHMD - VEHMD.xlt"), ""), linesTemplate = Filled(Path.Combine(folder, "VEHSVC - VEHSVC.xlt"), "");
        Assert.StartsWith("RecordKey,Code,Name,U_Brand,U_Regist\n", headerTemplate);
        // RecordKey 1 and 2 tie each header row to its lines through the first column of
        // services.csv. In the stored lines, LineNum 0 and 1 become LineId 1 and 2, and the empty
        // Code is filled with the parent's Code.
        File.WriteAllText(header, headerTemplate + "1,V1,Van,Ford,20240115\n2,V2,Bus,MAN,20240116\n");
        File.WriteAllText(lines, linesTemplate + "1,0,,20240301,North\n1,1,,20240302,South\n2,0,,20240303,East\n");
        // The wizard runs in a separate host process that is given both sources and the run file.
        // The quotes keep each path a single argument even if it contains spaces.
        OdbcTests.InHost("dtw-udo-host", typeof(TemplateScenarioTests), "\"" + header + "\" \"" + lines + "\" \"" + run + "\"");

        // Dates written as YYYYMMDD are stored as yyyy-mm-dd, so 20240115 becomes 2024-01-15.
        Assert.Equal(new[] { "V1 Van Ford 2024-01-15", "V2 Bus MAN 2024-01-16" }, Stored("select * from \"@VEHMD\" order by \"Code\""));
        Assert.Equal(new[] { "V1 1 2024-03-01 North", "V1 2 2024-03-02 South", "V2 1 2024-03-03 East" }, Stored("select * from \"@VEHSVC\" order by \"Code\", \"LineId\""));
        // The sources are rewritten with one new record, again keyed 1, and the saved run is then
        // replayed against these new contents.
        File.WriteAllText(header, headerTemplate + "1,V3,Car,Fiat,20240117\n");
        File.WriteAllText(lines, linesTemplate + "1,0,,20240304,West\n");
        // Replays the saved run file without the wizard, and the test expects 0 from it.
        Assert.Equal(0, StartTests.Start(run));
        // Index 2 is V3, because it sorts after V1 and V2 by Code.
        Assert.Equal("V3 Car Fiat 2024-01-17", Stored("select * from \"@VEHMD\" order by \"Code\"")[2]);
        Assert.Equal(new[] { "V3 1 2024-03-04 West" }, Stored("select * from \"@VEHSVC\" where \"Code\" = 'V3'"));
    }

    // The wizard run of the test above (args: the two source files and the run to save), in a
    // process started beside the program's files, which the import keeps beside its exe
    public static int Host(string[] args)
    {
        try
        {
            InProgram(() =>
            {
                frmWizard wizard = WizardAtSources("UDO_VEH");
                // The format is chosen before either browse click.
                wizard.cboFileFormat.SelectedIndex = 0;
                // Each SaveAs is armed before its browse click, because that click blocks in the
                // dialog until the timer answers it with "Open".
                SaveAs(args[0], "Open");
                wizard._cmdBrowse_0.PerformClick();
                SaveAs(args[1], "Open");
                wizard._cmdBrowse_1.PerformClick();
                // Three Next clicks, counted as steps 5 to 7, move through the steps that follow
                // the sources.
                for (int step = 5; step <= 7; step++)
                    wizard._cmdNav_3.PerformClick();
                // Command2 opens the dialog for the run file, which is answered with the default
                // Save. The last Next click comes after the run is saved.
                SaveAs(args[2]);
                wizard.Command2.PerformClick();
                wizard._cmdNav_3.PerformClick();
                wizard.Close();
            });
            return 0;
        }
        catch (Exception e)
        {
            // A failure reaches the caller as 1, with the exception written to the console.
            Console.WriteLine(e);
            return 1;
        }
    }

    [Fact]
    public void Udo_templates_show_the_structure_of_the_chosen_object()
    {
        InProgram(() =>
        {
            frmUDO form = frmUDO.DefInstance;
            form.Show();
            // Only UDO_MYUDO is listed, because the constructor registers just that one object.
            Assert.Equal(new object[] { "UDO_MYUDO" }, form.cboMI.Items.Cast<object>());
            form.cboMI.SelectedIndex = 0;
            // Skip(1) drops the first child node, so the remaining nodes must be the table's
            // columns in order.
            Assert.Equal(new[] { "Code", "Name", "U_Qty" }, form.APImetaTree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).Skip(1));
            form.Close();
        });
    }

    static void Choose(frmMaintainAPImeta form, string objectName)
    {
        // Change Object opens frmChangeObject, where the node is selected and OK loads that object
        // into the metadata form.
        form.cmdChangeObject.PerformClick();
        frmChangeObject choose = frmChangeObject.DefInstance;
        choose.tvwObjectStructure.SelectedNode = Node(choose.tvwObjectStructure, objectName);
        choose.cmdOK.PerformClick();
    }

    [Fact]
    public void Api_metadata_of_the_chosen_object_is_saved_as_changed_and_kept_as_the_file_in_use()
    {
        string file = Path.Combine(dir, "partners.data");
        string inUse = null;
        InProgram(() =>
        {
            frmMaintainAPImeta form = frmMaintainAPImeta.DefInstance;
            form.Show();
            Choose(form, "Business Partner Master Data");
            Assert.Equal("oBusinessPartners", form.cboMI.Text);
            // Renaming the tree node is the edit, and the saved file shows PartnerName in its
            // place.
            Node(form.APImetaTree, "CardName").Text = "PartnerName";
            SaveAs(file);
            form.cmdSave.PerformClick();
            // Read after Save but before Reset, so the assertion checks the file name that the
            // save set.
            inUse = modAPImetaMaintain.getInterfaceFilename();
            form.cmdReset.PerformClick();
            form.Close();
        });

        Assert.Equal(file, inUse);
        string[] lines = File.ReadAllLines(file);
        // The file is tab-indented by depth: the object at depth 0, its section at depth 1, and
        // that section's fields at depth 2.
        Assert.Equal(new[] { "BusinessPartners", "\tBusinessPartners", "\t\tCardCode", "\t\tPartnerName" }, lines.Take(4));
        Assert.Contains("\tContactEmployees", lines);
    }

    [Fact]
    public void Api_metadata_shows_what_it_loaded_after_reset_and_a_category_and_saves_only_a_chosen_object()
    {
        InProgram(() =>
        {
            frmMaintainAPImeta form = frmMaintainAPImeta.DefInstance;
            form.Show();
            // Saving with no object chosen shows a message box instead of a dialog, so Box catches
            // its text.
            Assert.Equal("Please select object", Box(form.cmdSave.PerformClick));
            Choose(form, "Business Partner Master Data");
            Node(form.APImetaTree, "CardName").Text = "PartnerName";
            form.cmdReset.PerformClick();
            // Reset reloads the object, which turns the renamed node back into CardName.
            Assert.Equal("CardName", Node(form.APImetaTree, "CardName").Text);
            Choose(form, "Administration");
            // Choosing a category node rather than an object leaves the tree empty.
            Assert.Equal(0, form.APImetaTree.Nodes.Count);
            form.Close();
        });
    }

    [Fact]
    public void Api_metadata_shows_the_structure_of_an_asset_document()
    {
        InProgram(() =>
        {
            frmMaintainAPImeta form = frmMaintainAPImeta.DefInstance;
            form.Show();
            Choose(form, "Capitalization");
            Assert.Contains("DocEntry", form.APImetaTree.GetAllRootNode().Select(n => n.Text));
            form.Close();
        });
    }

    [Fact]
    public void Scenario_exports_the_schema_and_the_records_of_the_keys_into_one_file()
    {
        string schema = Path.Combine(dir, "schema.xml");
        string records = Path.Combine(dir, "records.xml");
        string keys = Path.Combine(dir, "keys.txt");
        // Two of the three partners are listed, one per CRLF line, so C002 must not appear in the
        // records.
        File.WriteAllText(keys, "C001\r\nV001\r\n");
        InProgram(() =>
        {
            frmScenario form = frmScenario.DefInstance;
            form.Show();
            form.cboObjectName1.SelectedIndex = form.cboObjectName1.FindStringExact("oBusinessPartners");
            // Method 1 exports the schema with the input file hidden, and method 2 takes its keys
            // from inputFile.
            form.method = 1;
            form.inputFile.Visible = false;
            SaveAs(schema);
            form.cmdTool.PerformClick();
            form.method = 2;
            form.inputFile.Visible = true;
            form.inputFile.Text = keys;
            SaveAs(records);
            form.cmdTool.PerformClick();
            form.Close();
        });

        var doc = new XmlDocument();
        doc.Load(schema);
        // The schema holds CardName inside the BusinessPartners element, with both matched by
        // their name attribute.
        Assert.NotNull(doc.SelectSingleNode("//*[@name='BusinessPartners']//*[@name='CardName']"));
        doc.Load(records);
        // Records come out under /BOM/BO/BusinessPartners/row in the order of the key file.
        Assert.Equal(new[] { "C001", "V001" }, doc.SelectNodes("/BOM/BO/BusinessPartners/row/CardCode").Cast<XmlNode>().Select(n => n.InnerText));
    }
}

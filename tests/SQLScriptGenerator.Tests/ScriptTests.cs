/*
 * Tests SQL Server script generation from in-memory models. MakeTable builds one table with an
 * identity key, a default, a check, a foreign key and a second index, and the generators turn it
 * into Create, Drop, Insert, Select and precondition scripts. Flat collapses whitespace so
 * assertions compare statements rather than layout. ScriptGenFlags switch variants such as IF
 * EXISTS guards or an extra GUID column. The table-type test registers a generator with the shared
 * SqlScriptGeneratorManager and clears the manager in finally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SQLScriptGenerator;
using Xunit;

public class ScriptTests
{
    static DB_Field AddField(SqlObject_VectorCollection t, int id, string name, enum_DataType type, int maxLength = 0)
    {
        // Only id 1 is non-nullable, which is why ID is scripted NOT NULL and every other column
        // NULL.
        var f = new DB_Field { Table = t, Name = name, Field_ID = id, IsNullable = id != 1,
            DataType = new SqlObject_DataType { Type = type, MaxLength = maxLength } };
        // Each column is keyed by both its id and its name.
        t.Fields.Add(id, name, f);
        return f;
    }

    // dbo.Orders(ID int identity PK, Code nvarchar(20) default 'X' check, CustID int FK -> dbo.Customers(ID), index on Code)
    static SqlObject_Table MakeTable()
    {
        var t = new SqlObject_Table { Name = new SqlObjectName("dbo", "Orders"), Schema = new SqlObject_Schema("dbo"), Object_ID = 7 };
        var id = AddField(t, 1, "ID", enum_DataType.dt_int);
        id.IdentityInfo = new DB_Identity { Seed = 1, Increase = 1 };
        // MaxLength is in bytes: 40 is scripted as nvarchar(20), two bytes per character.
        var code = AddField(t, 2, "Code", enum_DataType.dt_nvarchar, 40);
        var cust = AddField(t, 3, "CustID", enum_DataType.dt_int);
        // DefaultValue keeps its outer parentheses and is scripted unchanged as DEFAULT (N'X').
        code.DefaultInfo = new SqlObject_Default { RelatedColumn = code, DefaultValue = "(N'X')", Name = new SqlObjectName("DF_Orders_Code") };

        // IndexStorageType 1 is scripted as CLUSTERED and the 2 on the index below as
        // NONCLUSTERED. The lock flags appear as ALLOW_ROW_LOCKS and ALLOW_PAGE_LOCKS ON.
        var pk = new DB_Key_and_Index { Table = t, Name = "PK_Orders", IsPK = true, IsUnique = true, IndexStorageType = 1, AllowRowLocks = true, AllowPageLocks = true };
        pk.Fields.Add(new KeyValuePair<DB_Field, enum_SortDirection>(id, enum_SortDirection.ASC));
        t.Indexes.Add(1, pk.Name, pk);
        // The key sits both in Indexes and in PrimaryKey. It is scripted inside CREATE TABLE,
        // while the other index gets its own CREATE INDEX.
        t.PrimaryKey = pk;
        var ix = new DB_Key_and_Index { Table = t, Name = "IX_Orders_Code", IndexStorageType = 2 };
        ix.Fields.Add(new KeyValuePair<DB_Field, enum_SortDirection>(code, enum_SortDirection.DESC));
        t.Indexes.Add(2, ix.Name, ix);

        t.Checks.Add(new SqlObject_Check { Table = t, Name = new SqlObjectName("CK_Orders_Code"), Definition = "([Code]<>'')" });
        // DeleteReferentialAction 1 is scripted as ON DELETE CASCADE; the update action, left
        // unset, comes out as NO ACTION.
        var fk = new SqlObject_ForeignKey { Table = t, Name = new SqlObjectName("FK_Orders_Cust"), DeleteReferentialAction = 1 };
        fk.ParentCol_refCol_list.Add(new KeyValuePair<DB_Field, DB_ReferencedColumn>(cust,
            new DB_ReferencedColumn { SchemaName = "dbo", TableName = "Customers", FieldName = "ID", ParentFieldName = "CustID" }));
        t.ForeignKeys.Add(fk);
        return t;
    }

    /// <summary>
    /// E.g. a newline, spaces and a trailing space around two words become the two words separated
    /// by a single space.
    /// </summary>
    static string Flat(string s) { return Regex.Replace(s, @"\s+", " ").Trim(); }

    [Fact]
    public void TableScripts_CreateDropInsertSelect()
    {
        var gen = new SqlScriptGenerator_Table();
        var t = MakeTable();
        // Without a script type, every type is generated and returned keyed by enum_SqlScriptType.
        var all = gen.GenerateScript(t);

        // Create gives five statements in this order: the table with its inline key, then the
        // index, default, check and foreign key.
        var create = all[enum_SqlScriptType.Create].AllScripts.Select(Flat).ToList();
        Assert.Equal("CREATE TABLE [dbo].[Orders] ( [ID] int NOT NULL IDENTITY(1, 1) , [Code] nvarchar (20 ) NULL , [CustID] int NULL , " +
            "CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED([ID] ASC) WITH (PAD_INDEX = OFF ,STATISTICS_NORECOMPUTE = OFF ,IGNORE_DUP_KEY = OFF ,ALLOW_ROW_LOCKS = ON ,ALLOW_PAGE_LOCKS = ON) );", create[0]);
        Assert.StartsWith("CREATE NONCLUSTERED INDEX [IX_Orders_Code] ON [dbo].[Orders] ([Code] DESC)", create[1]);
        Assert.Equal("ALTER TABLE [dbo].[Orders] ADD CONSTRAINT [DF_Orders_Code] DEFAULT (N'X') FOR [Code]", create[2]);
        Assert.Equal("ALTER TABLE [dbo].[Orders] ADD CONSTRAINT [CK_Orders_Code] CHECK ([Code]<>'')", create[3]);
        Assert.Equal("ALTER TABLE [dbo].[Orders] ADD CONSTRAINT [FK_Orders_Cust] FOREIGN KEY([CustID]) REFERENCES [dbo].[Customers]([ID]) ON DELETE CASCADE ON UPDATE NO ACTION", create[4]);
        Assert.Equal(5, create.Count);

        // Drop runs in reverse dependency order, ending with the table. The primary key and index
        // get no separate statement.
        Assert.Equal(new[] {
            "ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [FK_Orders_Cust];",
            "ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [CK_Orders_Code];",
            "ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [DF_Orders_Code];",
            "DROP TABLE [dbo].[Orders];" }, all[enum_SqlScriptType.Drop].AllScripts.Select(Flat));

        // One placeholder per column, in column order.
        Assert.Equal("INSERT [dbo].[Orders] ([ID], [Code], [CustID]) VALUES ( ?, ?, ?);", Flat(all[enum_SqlScriptType.Insert].AllScripts.Single()));
        Assert.Equal("SELECT [ID], [Code], [CustID] FROM [dbo].[Orders];", Flat(all[enum_SqlScriptType.Select].AllScripts.Single()));
        // Identity insert is switched on and constraints and triggers are disabled, so rows can be
        // inserted with their ID values.
        Assert.Equal("SET IDENTITY_INSERT [dbo].[Orders] ON; ALTER TABLE [dbo].[Orders] NOCHECK CONSTRAINT ALL; ALTER TABLE [dbo].[Orders] DISABLE TRIGGER ALL;",
            Flat(all[enum_SqlScriptType.Insert_PreCondition].AllScripts.Single()));
    }

    [Fact]
    public void SchemaScripts_CreateDropIsExist()
    {
        var gen = new SqlScriptGenerator_Schema();
        var s = new SqlObject_Schema("sales");
        Assert.Equal("CREATE SCHEMA [sales];", Flat(gen.GenerateScript(s, enum_SqlScriptType.Create).AllScripts.Single()));
        Assert.Equal("DROP SCHEMA [sales];", Flat(gen.GenerateScript(s, enum_SqlScriptType.Drop).AllScripts.Single()));
        Assert.Equal("select name from sys.schemas where name = 'sales'", gen.GenerateScript(s, enum_SqlScriptType.IsExist).AllScripts.Single());
        // A script type the schema generator does not handle yields null, not an empty result.
        Assert.Null(gen.GenerateScript(s, enum_SqlScriptType.Insert));
    }

    [Fact]
    public void Insert_WithAdditionalGuidField_ValuesMatchColumns()
    {
        var gen = new SqlScriptGenerator_Table { ScriptGenFlags = enum_ScriptGenFlag.INSERT_UseAdditionalGuidField };
        string sql = Flat(gen.GenerateScript(MakeTable(), enum_SqlScriptType.Insert).AllScripts.Single());
        // The extra column is added without brackets together with a fourth placeholder, so the
        // columns and values still match, four and four.
        Assert.Equal("INSERT [dbo].[Orders] ([ID], [Code], [CustID], AdditionalGuid_00) VALUES ( ?, ?, ?, ?);", sql);
    }

    [Fact]
    public void Select_Excludes_FlaggedTypes_And_Drop_SkipsUnnamedConstraints()
    {
        var t = MakeTable();
        // Under SELECT_ExcludeImageField, this varbinary column with MaxLength -1 is left out of
        // SELECT.
        AddField(t, 4, "Pic", enum_DataType.dt_varbinary, -1);
        t.Checks[0].Name = null;
        // Without names, the check and foreign key get no DROP statement, leaving only the default
        // and the table.
        t.ForeignKeys[0].Name = null;
        var gen = new SqlScriptGenerator_Table { ScriptGenFlags = enum_ScriptGenFlag.SELECT_ExcludeImageField | enum_ScriptGenFlag.DROP_UseIFExistCheck };
        Assert.Equal("SELECT [ID], [Code], [CustID] FROM [dbo].[Orders];", Flat(gen.GenerateScript(t, enum_SqlScriptType.Select).AllScripts.Single()));

        var drop = gen.GenerateScript(t, enum_SqlScriptType.Drop).AllScripts.Select(Flat).ToList();
        Assert.Equal(2, drop.Count);
        // DROP_UseIFExistCheck wraps each statement in an existence check against the system
        // catalog views.
        Assert.Equal("IF EXISTS(SELECT * from sys.all_objects where object_id = OBJECT_ID(N'[dbo].[DF_Orders_Code]') AND parent_object_id = OBJECT_ID(N'[dbo].[Orders]')) ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [DF_Orders_Code];", drop[0]);
        Assert.StartsWith("IF EXISTS(SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Orders]') AND type in ('U')) DROP TABLE", drop[1]);
        // an unnamed foreign key is still created, without a CONSTRAINT name
        Assert.Contains(gen.GenerateScript(t, enum_SqlScriptType.Create).AllScripts, s => s.StartsWith("ALTER TABLE [dbo].[Orders] ADD FOREIGN KEY([CustID])"));
    }

    // Catalog reader of the table generator replaced for the table type's definition (no server here).
    class ModelTableGenerator : SqlScriptGenerator_Table
    {
        public SqlObject_Table Table;
        /// <summary>
        /// The name argument is ignored, and the model table stands in for a catalog read.
        /// </summary>
        public override ISqlObject GetObjectDefinition(SqlObjectName p_name) { return Table; }
    }

    [Fact]
    public void TableTypeCreate_PlainIndexAddsNoSeparator()
    {
        var t = MakeTable();
        var mgr = SqlScriptGeneratorManager.Instance;
        // The manager instance is shared by every caller, so it is cleared before registering and
        // again in finally.
        mgr.ClearAll();
        mgr.Register(enum_SqlObjectType.Table, new ModelTableGenerator { Table = t });
        try
        {
            var dt = new SqlObject_DataType { Name = new SqlObjectName("dbo", "OrderList"), IsTableType = true, Type = enum_DataType.dt_table };
            string sql = Flat(new SqlScriptGenerator_DataType().GenerateScript(dt, enum_SqlScriptType.Create).AllScripts.First());
            // In CREATE TYPE, the default and the check are inline, and the key's WITH list has
            // only IGNORE_DUP_KEY. The nonclustered index and the foreign key do not appear.
            Assert.Equal("CREATE TYPE [dbo].[OrderList] AS TABLE( [ID] int NOT NULL IDENTITY(1, 1) , [Code] nvarchar (20 ) NULL CONSTRAINT [DF_Orders_Code] DEFAULT (N'X') , [CustID] int NULL , " +
                "CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED([ID] ASC) WITH (IGNORE_DUP_KEY = OFF) , CONSTRAINT [CK_Orders_Code] CHECK ([Code]<>'') )", sql);
        }
        finally { mgr.ClearAll(); }
    }
}

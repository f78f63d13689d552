using System.Reflection;
using System.Xml;
using DTW;
using Xunit;

// The run log of the import wizard: a record the client library refuses is logged with the
// prefix of its operation (LogProcess is given 1 for an add, 2 for an update), which the detailed
// log shows as "Record not added" or "Record not updated".
// LogProcess builds the wizard form and shares ModMain's state, so this runs apart from the other classes.
[CollectionDefinition("Wizard", DisableParallelization = true)]
public class WizardCollection
{
}

[Collection("Wizard")]
public class WizardTests
{
    [Theory]
    [InlineData(1, "65171\t")]
    [InlineData(2, "65173\t")]
    public void Refused_record_is_logged_with_the_prefix_of_its_operation(int status, string prefix)
    {
        ModMain.config = new XmlDocument();
        ModMain.config.LoadXml("<Transfer><Run><Rollback>False</Rollback><TestRun>0</TestRun><MaxError>10</MaxError></Run></Transfer>");
        ModLoadSub.logSt = new clsLog();
        ModLoadSub.errMsg = "refused";

        ModLoadSub.LogProcess(status);

        var sublogs = (System.Collections.IList)typeof(clsLog).GetField("sublogs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ModLoadSub.logSt);
        Assert.StartsWith(prefix + "refused", (string)sublogs[0]);
    }
}

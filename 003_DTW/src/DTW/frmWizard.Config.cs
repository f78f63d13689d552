/*
 * Builds the XML transfer configuration from the login form, the wizard's own controls, the error
 * dialog, the ODBC form and the module-level mapping arrays, and hands it back through a ref
 * parameter. CreatConfig5 loads a fixed template, then fills logon, run options, data type, file
 * list and field mappings in turn, each through an XPath lookup that expects the template's node.
 * It also sets ModMain.RunDataType as a side effect. The remaining members keep per-row controls
 * aligned with a scrolling list view, toggle options for accelerated import, and guard static
 * local initialization.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using DTW;

namespace DTW
{
    public partial class frmWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// The conversion table file chosen in frmExpression for "level/target field"; CreatConfig5
        /// saves it with that field's mapping, and ModMap.MapCollection converts its values.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> conversionFiles = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Any exception, such as a missing node or an invalid element name, is passed to
        /// ErrorDealing and the method returns normally. The caller then gets a partly filled
        /// document.
        /// </summary>
        public void CreatConfig5(ref XmlDocument config)
        {


            try
            {
                // Assigning through ref replaces the caller's document before anything is filled,
                // so a failure later never leaves the previous configuration in place.
                config = new XmlDocument();
                // Every path selected below must exist in this template. Language and SybasePort
                // are created here but are not filled in this method.
                ClassExtension.LoadXML(ref config, "<Transfer><Logon><UserName/><Password/><Company/><Server/><UserAuthentication/><Language/><LicenseServer/><ChooseDB/><DBType/><DBUser/><SybasePort/><DBPassword/></Logon><ObjectCode/><FileExtractor><Extorlogin><ExID/><ExPW/><ExDSN/><ExDB/><ExbHANA/><ExbSSL/></Extorlogin><FilesTypes/><Files/></FileExtractor><Map><Fields/></Map><Run><Import/><Rollback/><MaxError/><Update/><TestRun/><AddAllItems/><LineData/><DataType/><MultiThread/><ThreadNum/></Run></Transfer>");

                config.SelectSingleNode("Transfer/Logon/UserName").InnerText = (Convert.ToString(frmLogin.DefInstance.txtUserName.Text));
                // The password is trimmed before it goes through modXMLHelper.encode, but the user
                // name is stored untrimmed.
                config.SelectSingleNode("Transfer/Logon/Password").InnerText = modXMLHelper.encode(Strings.Trim(Convert.ToString(frmLogin.DefInstance.txtPassword.Text)));
                // The company name is read from the connected company object, not from the login
                // form.
                config.SelectSingleNode("Transfer/Logon/Company").InnerText = (Convert.ToString(((SAPbobsCOM.ICompany)ModMain.vCmp).CompanyDB));
                config.SelectSingleNode("Transfer/Logon/Server").InnerText = (Convert.ToString(frmLogin.DefInstance.txtServer.Text));
                config.SelectSingleNode("Transfer/Logon/UserAuthentication").InnerText = (Convert.ToString(frmLogin.DefInstance.bWinAuth));

                config.SelectSingleNode("Transfer/Logon/LicenseServer").InnerText = (Convert.ToString(frmLogin.DefInstance.txtLicenseServer.Text));
                config.SelectSingleNode("Transfer/Logon/DBType").InnerText = (Convert.ToString(frmLogin.DefInstance.DBType));
                config.SelectSingleNode("Transfer/Logon/DBUser").InnerText = (Convert.ToString(frmLogin.DefInstance.DBUser));
                config.SelectSingleNode("Transfer/Logon/DBPassword").InnerText = modXMLHelper.encode(Strings.Trim(Convert.ToString(frmLogin.DefInstance.DBPwd)));
                config.SelectSingleNode("Transfer/Logon/ChooseDB").InnerText = (Convert.ToString(frmLogin.DefInstance.bDBAuth));

                string UpdateValue;
                string AddValue;
                string TestRunValue;
                // The defaults are "0", so an unchecked or indeterminate checkbox writes "0". Only
                // the Checked state writes "1".
                UpdateValue = "0";
                AddValue = "0";
                TestRunValue = "0";
                // Flags are stored as "1" or "0", while AddAllItems, Rollback and MultiThread
                // below are stored as the text form of a bool; both read with convertStrToBool.
                if (ckCreate.CheckState == CheckState.Checked)
                {
                    AddValue = "1";
                }
                if (ckUpdate.CheckState == CheckState.Checked)
                {
                    UpdateValue = "1";
                }
                if (ckTestRun.CheckState == CheckState.Checked)
                {
                    TestRunValue = "1";
                }
                config.SelectSingleNode("Transfer/Run/Import").InnerText = AddValue;
                config.SelectSingleNode("Transfer/Run/Update").InnerText = UpdateValue;
                config.SelectSingleNode("Transfer/Run/TestRun").InnerText = TestRunValue;
                config.SelectSingleNode("Transfer/Run/AddAllItems").InnerText = Convert.ToString(ckAddAllItems.CheckState == CheckState.Checked);
                // SelectedIndex is -1 when nothing is selected, so that case is stored as "-1".
                config.SelectSingleNode("Transfer/Run/LineData").InnerText = Convert.ToString(_cboLineData.SelectedIndex);
                config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText = Convert.ToString(cboFileFormat.SelectedIndex);
                config.SelectSingleNode("Transfer/Run/Rollback").InnerText = Convert.ToString(DTW.dlgError.DefInstance.optRollback.Checked);
                // MaxError is copied as raw text with no numeric check.
                config.SelectSingleNode("Transfer/Run/MaxError").InnerText = Convert.ToString(txtMaximalIgnoreNumber.Text);
                config.SelectSingleNode("Transfer/Run/MultiThread").InnerText = Convert.ToString(ModMain.IsMultiThread);
                config.SelectSingleNode("Transfer/Run/ThreadNum").InnerText = Convert.ToString(ModMain.ThreadCount);

                // Setup is tested first and Master second. If neither is checked, the type falls
                // through to TransactionData.
                if (optSetup.Checked)
                {
                    ModMain.RunDataType = ModCommon.DataType.SetupData;
                }
                else if (optMaster.Checked)
                {
                    ModMain.RunDataType = ModCommon.DataType.MasterData;
                }
                else
                {
                    ModMain.RunDataType = ModCommon.DataType.TransactionData;
                }
                // The enum is stored as its integer value, not its name.
                config.SelectSingleNode("Transfer/Run/DataType").InnerText = Convert.ToString((int)ModMain.RunDataType);
                int i;

                // The count starts at 2 because selection slots are offset by two from the tree
                // node array. For example, i = 5 tests iSelectedNode[3].
                i = 2;
                while (i <= Information.UBound(ModMain.cs.boTreeNodeArray(), 1))
                {
                    if (ModLoadSub.iSelectedNode[i - 2] == 1)
                    {
                        config.SelectSingleNode("Transfer/FileExtractor/Files").AppendChild(config.CreateElement(ModMain.cs.boTreeNodeArray()[i].ToString()));
                    }
                    i++;
                }
                config.SelectSingleNode("Transfer/ObjectCode").InnerText = cboObjectName.Text;

                if (cboFileFormat.Text == "ODBC")
                {
                    config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExID").InnerText = frmODBC.DefInstance.txUID.Text;
                    config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExDSN").InnerText = frmODBC.DefInstance.cboDSN.Text;
                    config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExPW").InnerText = modXMLHelper.encode(frmODBC.DefInstance.txPW.Text.Trim());
                    if (config.SelectNodes("Transfer/FileExtractor/Extorlogin/ExbHANA").Count > 0)
                    {
                        if (frmODBC.DefInstance.chkHANA.Checked)
                        {
                            // When HANA is checked, the DSN written just above is overwritten with
                            // the HANA server text.
                            config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExDSN").InnerText = frmODBC.DefInstance.txHANAServer.Text;
                        }
                        config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExDB").InnerText = frmODBC.DefInstance.txDB.Text;
                        config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExbHANA").InnerText = Convert.ToString(frmODBC.DefInstance.chkHANA.Checked);
                        config.SelectSingleNode("Transfer/FileExtractor/Extorlogin/ExbSSL").InnerText = Convert.ToString(frmODBC.DefInstance.chkSSL.Checked);
                    }
                }

                int iFile;
                var allFiles = tvBusinessObject.GetAllRootNode();
                XmlNode nodeFiles;

                // Removing the Files element and appending an empty one clears its children. It
                // also places the element after Extorlogin and FilesTypes.
                nodeFiles = config.SelectSingleNode("Transfer/FileExtractor/Files");
                config.SelectSingleNode("Transfer/FileExtractor").RemoveChild(nodeFiles);
                config.SelectSingleNode("Transfer/FileExtractor").AppendChild(config.CreateElement("Files"));
                // A zero in selection slot 0 skips the first root node. For example, with four
                // root nodes, nodes 1 to 3 are written.
                if (ModLoadSub.iSelectedNode[0] == 0)
                {
                    iFile = 1;
                }
                else
                {
                    iFile = 0;
                }
                for (i = iFile; i <= allFiles.Count - 1; i++)
                {
                    // Each element is named after the tree node's Name and holds its Tag as text.
                    // A Tag that is not a string throws InvalidCastException, which is handled in
                    // the catch below.
                    config.SelectSingleNode("Transfer/FileExtractor/Files").AppendChild(config.CreateElement(allFiles[i].Name));
                    // The lookup returns the first element with that name, so a second root node
                    // with the same Name writes its text into the first element.
                    config.SelectSingleNode("Transfer/FileExtractor/Files/" + allFiles[i].Name).InnerText = (string)allFiles[i].Tag;
                }

                string[] strTemp = null;
                nodeFiles = config.SelectSingleNode("Transfer/Map/Fields");
                if (ModLoadSub.iSelectedNode[0] == 0)
                {
                    iFile = 1;
                }
                else
                {
                    iFile = 0;
                }
                // Tree node i reads slot i + 1 of boHeaderArray, desMapArray and srcMapArray, and
                // slot i + 2 of FieldsArray. For example, i = 1 reads boHeaderArray[2] and
                // FieldsArray()[3].
                for (i = iFile; i <= allFiles.Count - 1; i++)
                {
                    if (ModLoadSub.iSelectedNode[0] == 0)
                    {
                        // The loop stops once the header array runs out, so any extra tree nodes
                        // get no Fields entry.
                        if (i + 1 >= ModLoadSub.boHeaderArray.Length)
                        {
                            break;
                        }
                        strTemp = ModLoadSub.boHeaderArray[i + 1];
                        var strHeader = ModMain.cs.FieldsArray()[i + 2];
                        config.SelectSingleNode("Transfer/Map/Fields").AppendChild(config.CreateElement(allFiles[i].Name));
                        config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name).AppendChild(config.CreateElement("SourceFields"));
                        config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name).AppendChild(config.CreateElement("TargetFields"));
                        // A null header array adds no source fields, as in the branch below.
                        for (int j = 0; strTemp != null && j <= Information.UBound(strTemp, 1); j++)
                        {
                            config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name + "/SourceFields").AppendChild(config.CreateElement(strTemp[j]));
                        }
                        // In this branch, mappings are written only when the Tag holds non-empty
                        // text. The other branch only requires a non-null Tag.
                        if (allFiles[i].Tag != null && !string.IsNullOrEmpty(Convert.ToString(allFiles[i].Tag)))
                        {
                            var desMap = ModLoadSub.desMapArray[i + 1];
                            var srcMap = ModLoadSub.srcMapArray[i + 1];
                            // A pair is skipped if either side is empty or srcMap is shorter. For
                            // example, desMap {"A","","C"} with srcMap {"x","y"} writes <x>A</x>,
                            // skips j = 1 because the target is empty, and skips j = 2 because
                            // srcMap.Length 2 <= 2.
                            for (int j = 0; j <= Information.UBound(desMap, 1); j++)
                            {
                                if (!(string.IsNullOrEmpty(desMap[j]) || srcMap.Length <= j || string.IsNullOrEmpty(srcMap[j])))
                                {
                                    // The element is named after the source column and holds the
                                    // target field. A source name that is not a valid XML name
                                    // throws here.
                                    var nodetemp = config.CreateElement(srcMap[j]);
                                    nodetemp.InnerText = desMap[j];
                                    // The key takes the form "rootNodeName/targetField". The
                                    // attribute is added only when an entry exists and its value
                                    // is not null.
                                    if (conversionFiles.TryGetValue(allFiles[i].Name + "/" + desMap[j], out string conversionFile) && conversionFile != null)
                                        nodetemp.SetAttribute("ConversionValues", conversionFile);
                                    config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name + "/TargetFields").AppendChild(nodetemp);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (i + 1 >= ModLoadSub.boHeaderArray.Length)
                        {
                            break;
                        }
                        strTemp = ModLoadSub.boHeaderArray[i + 1];
                        var strHeader = ModMain.cs.FieldsArray()[i + 2];
                        config.SelectSingleNode("Transfer/Map/Fields").AppendChild(config.CreateElement(allFiles[i].Name));
                        config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name).AppendChild(config.CreateElement("SourceFields"));
                        config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name).AppendChild(config.CreateElement("TargetFields"));
                        if (strTemp != null)
                        {
                            // Length gives the same bound as UBound + 1 for these zero-based
                            // arrays.
                            for (int j = 0; j < strTemp.Length; j++)
                            {
                                config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name + "/SourceFields").AppendChild(config.CreateElement(strTemp[j]));
                            }
                        }
                        // An empty-string Tag still passes here, unlike the branch above.
                        if (allFiles[i].Tag != null)
                        {
                            var desMap = ModLoadSub.desMapArray[i + 1];
                            var srcMap = ModLoadSub.srcMapArray[i + 1];
                            for (int j = 0; j <= Information.UBound(desMap, 1); j++)
                            {
                                if (!(string.IsNullOrEmpty(desMap[j]) || srcMap.Length <= j || string.IsNullOrEmpty(srcMap[j])))
                                {
                                    var nodetemp = config.CreateElement(srcMap[j]);
                                    nodetemp.InnerText = desMap[j];
                                    if (conversionFiles.TryGetValue(allFiles[i].Name + "/" + desMap[j], out string conversionFile) && conversionFile != null)
                                        nodetemp.SetAttribute("ConversionValues", conversionFile);
                                    config.SelectSingleNode("Transfer/Map/Fields/" + allFiles[i].Name + "/TargetFields").AppendChild(nodetemp);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                e.ErrorDealing();
            }
        }
        /// <summary>
        /// Follows the static-local initialization protocol. A flag in state 0 is set to 2 and
        /// returns true, so the caller runs the initializer. A flag found in state 2 means re-entry
        /// during initialization and throws IncompleteInitialization. Any other state returns
        /// false, and the initializer is skipped.
        /// </summary>
        private static bool InitStaticVariableHelper(Microsoft.VisualBasic.CompilerServices.StaticLocalInitFlag flag)
        {
            if (flag.State == 0)
            {
                flag.State = 2;
                return true;
            }
            else if (flag.State == 2)
            {
                throw new Microsoft.VisualBasic.CompilerServices.IncompleteInitialization();
            }
            return false;
        }
        /// <summary>
        /// Moves each row's browse button, delete picture and text box onto subitems 1, 2 and 3 of
        /// that row. The controls stay over their cells as the list scrolls. The control arrays are
        /// indexed by the item's index cast to short.
        /// </summary>
        private void tvwSelectFiles_hScrollBarEvent(object sender)
        {

            foreach (ListViewItem item in tvwSelectFiles.Items)
            {
                (cmdBrowse[(short)item.Index]).Bounds = item.SubItems[1].Bounds;
                (picDel[(short)item.Index]).Bounds = item.SubItems[2].Bounds;
                (txtFile[(short)item.Index]).Bounds = item.SubItems[3].Bounds;
            }
        }
        private void checkBoxAccelerateImport_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Accelerated import enables the process count and disables optOperation1 and the
            // simulation run.
            if (checkBoxAccelerateImport.Checked)
            {
                labelProcessCount.Enabled = true;
                textProcessCount.Enabled = true;
                optOperation1.Enabled = false;
                // A selection on the now-disabled optOperation1 is moved to optOperation3 so that
                // no disabled option stays selected.
                if (optOperation1.Checked)
                {
                    optOperation3.Checked = true;
                }
                cmdSimulationRun.Enabled = false;
            }
            else
            {
                // Unchecking re-enables the controls but does not restore an earlier optOperation1
                // selection.
                labelProcessCount.Enabled = false;
                textProcessCount.Enabled = false;
                optOperation1.Enabled = true;
                cmdSimulationRun.Enabled = true;
            }
        }
        /// <summary>
        /// A list view that raises hScrollBarEvent for both horizontal and vertical scroll
        /// messages, then lets the default processing run.
        /// </summary>
        public class MyListView : System.Windows.Forms.ListView
        {
            public const int WM_HSCROLL = 0x114;
            public const int WM_VSCROLL = 0x115;
            public delegate void HScrollBarEvent(object sender);
            public event HScrollBarEvent hScrollBarEvent;
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // Vertical scrolls raise the same event as horizontal ones, so row controls follow
                // scrolling in both directions.
                if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL)
                {
                    hScrollBarEvent(this);
                }

                base.WndProc(ref m);
            }
        }
    }
}

/*
 * A log-detail dialog shows one import log chosen in frmLog's list or given by id: its header
 * fields, create/update counts and one row per sublog entry. modLogMgt.log is the shared state;
 * ShowDetailsLogById loads it, and ShowFilteredMsg turns its sublog entries into rows under the
 * current filter, writing that filter back to modLogMgt.Indicator. The Previous/Next buttons move
 * the focus in frmLog's list and reload through ShowDetailLog, while the filter combo rewinds the
 * sublog and refills the rows. Rows carrying a leading eight-digit help code can open message help
 * on click or a reasons dialog on double-click. A retry points the import configuration's source
 * files at the log's error files and runs the load again.
 */
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
namespace DTW {
 
public partial class dlgDetailedLog : System.Windows.Forms.Form
{
    /// <summary>
    /// Binds the ANSI entry point of ShellExecute; the window handle is passed as an int and the
    /// int result is ignored by its caller.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "ShellExecuteA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

    /// <summary>
    /// Filter indicator copied from modLogMgt.Indicator before each reload and handed to
    /// ShowFilteredMsg, so a newly shown log keeps the filter last used.
    /// </summary>
    private int signal;
    /// <summary>
    /// Running row number for the list; ShowFilteredMsg raises it per row added and sets it back to
    /// 0 after a fill, so each fill numbers rows from 1.
    /// </summary>
    private int cnter;

    /// <summary>
    /// When set before the form loads, Load shows the log with this id instead of the one focused
    /// in frmLog, then empties it so the next load uses the focus again.
    /// </summary>
    public string currLogId = string.Empty;

    /// <summary>
    /// Ties this instance to the static default instance that DefInstance returns.
    /// </summary>
    public dlgDetailedLog()
    {
        if (m_vb6FormDefInstance == null)
        {
            // The DefInstance getter raises this flag around its own constructor call, so the
            // instance it builds becomes the default.
            if (m_InitializingDefInstance)
            {
                m_vb6FormDefInstance = this;
            }
            else
            {
                // Outside DefInstance, an instance becomes the default only when this form's type
                // declares the assembly's entry point.
                try
                {
                    //For the start-up form, the first instance created is the default instance.
                    if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
                    {
                        m_vb6FormDefInstance = this;
                    }
                }
                catch(Exception excep)
                {
                	// Any failure in the reflection lookup is passed to ErrorDealing and the
                	// constructor still goes on to build the controls.
                	excep.ErrorDealing();
                }
            }
        }
        //This call is required by the Windows Form Designer.
        InitializeComponent();
    }


    /// <summary>
    /// The combo's items are added in Load as All, Successful, Failed, so indexes 0, 1 and 2 map to
    /// the ALL, SUCCESSFUL and FAILED indicators.
    /// </summary>
    private void cboFilter_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
        	int indicator = 0;
        	
            int index = cboFilter.SelectedIndex;
            switch (index)
            {
                case 0:
                    lvwDescription.Items.Clear();
                    // The sublog is rewound before each refill, because ShowFilteredMsg reads it
                    // until isEndofSublog reports the end.
                    modLogMgt.log.moveSublogToFirst();
                    indicator = (int)modLogMgt.LOADING_LOG.ALL;
                    // ShowFilteredMsg also stores the chosen indicator in modLogMgt.Indicator, so
                    // Previous/Next keep this filter.
                    ShowFilteredMsg(ref indicator);
                    break;
                case 1:
                    lvwDescription.Items.Clear();
                    modLogMgt.log.moveSublogToFirst();
                    indicator = (int)modLogMgt.LOADING_LOG.SUCCESSFUL;
                    ShowFilteredMsg(ref indicator);
                    break;
                case 2:
                    lvwDescription.Items.Clear();
                    modLogMgt.log.moveSublogToFirst();
                    indicator = (int)modLogMgt.LOADING_LOG.FAILED;
                    ShowFilteredMsg(ref indicator);
                    break;
            }
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }

    private void cmdErrorFile_Click(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
            // With a null operation ShellExecute uses the file's default verb, so the error file
            // opens in whatever program is registered for its type.
            ShellExecute(0, (string)null, Strings.Trim(txtErrorFile.Text), (string)null, (string)null, ModMain.SW_NORMAL);

        }
        catch (Exception ex)
        {
             ex.ErrorDealing();

        }
    }

    private void cmdClose_Click(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
            this.Close();
        }
        catch (Exception ex)
        {
            ex.ErrorDealing();
        }
    }

    /// <summary>
    /// Previous: the LAST direction makes ShowDetailLog step one item up in frmLog's list.
    /// </summary>
    private void cmdPrevious_Click(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
            lvwDescription.Items.Clear();
            // The current filter is picked up first, so the earlier log is listed with the same
            // filter.
            signal = modLogMgt.Indicator;
            int indicator = (int)modLogMgt.LOADING_LOG.LAST;
            ShowDetailLog(ref indicator);
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }

    /// <summary>
    /// Next: the FIRST_LOADED direction makes ShowDetailLog step one item down in frmLog's list.
    /// </summary>
    private void cmdNext_Click(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
            lvwDescription.Items.Clear();
            signal = modLogMgt.Indicator;
            int indicator = (int)modLogMgt.LOADING_LOG.FIRST_LOADED;
            ShowDetailLog(ref indicator);
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }


    private void dlgDetailedLog_Load(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
        
            // The four base columns are rebuilt on every load; ShowFilteredMsg adds the fifth
            // Description column only when exactly four exist.
            lvwDescription.Columns.Clear();
            // Widths are given in twips and turned into pixels for the current screen; at 96 DPI
            // (15 twips per pixel) 450 gives 30 px and 1800 gives 120 px.
            lvwDescription.Columns.Add("No", "No", Convert.ToInt32(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(450)));
            lvwDescription.Columns.Add("Status", "Status", Convert.ToInt32(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(1800)));
            lvwDescription.Columns.Add("Key", "Key", Convert.ToInt32(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(1200)));
            lvwDescription.Columns.Add("Help", "Help", Convert.ToInt32(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(1200)));
            signal = modLogMgt.Indicator;
            cboFilter.Items.Clear();
            cboFilter.Items.Add("All");
            cboFilter.Items.Add("Successful");
            cboFilter.Items.Add("Failed");

            // Resource strings are loaded into the form DefInstance returns.
            modWizard.LoadResStrings(DefInstance);
            ToolTip1.SetToolTip(cmdNext, DTW.Properties.Resources.ResourceManager.GetString("str30101"));
            ToolTip1.SetToolTip(cmdPrevious, DTW.Properties.Resources.ResourceManager.GetString("str30102"));

            // LAST_LOADED makes ShowDetailLog take the log id from the item focused in frmLog's
            // list.
            int indicator = (int)modLogMgt.LOADING_LOG.LAST_LOADED;

            lvwDescription.ContextMenuStrip = contextMenulvw;

            if (string.IsNullOrEmpty(currLogId))
            {
                ShowDetailLog(ref indicator);
            }
            else
            {
                // An id set by the caller wins over frmLog's focus; it is cleared right away so it
                // is used for one load only.
                ShowDetailsLogById(currLogId);
                currLogId = string.Empty;
            }

            // Changing the index from -1 to 0 fires cboFilter_SelectedIndexChanged, which clears
            // the rows and refills them with the All filter from the first sublog entry.
            cboFilter.SelectedIndex = 0;
            this.CenterToParent();

            this.CenterToParent();
            this.BringToFront();
            
            
        }
        catch(Exception excep)
        {
            // The id is cleared on failure too, so a bad id is not retried on the next load.
            currLogId = string.Empty;
        	excep.ErrorDealing();
        }

    }

    /// <summary>
    /// Loads the log with the given id into modLogMgt.log and fills the caption, counts, header
    /// boxes, error-file controls and rows from it. It has no handler of its own; when called from
    /// Load or ShowDetailLog, exceptions reach their catch blocks.
    /// </summary>
    public void ShowDetailsLogById(string id)
    {
        // LogInit runs before ListDetailLog, so the shared log object is set up before the id's
        // data is read into it.
        modLogMgt.LogInit();
        modLogMgt.log.ListDetailLog(ref id);
        this.Text = DTW.Properties.Resources.ResourceManager.GetString("str30092") + Strings.Space(1) + modLogMgt.log.logID;
        // Create counts use one resource prefix plus three spaces, and update counts another
        // prefix plus two spaces.
        lblCreateSuccess.Text = DTW.Properties.Resources.ResourceManager.GetString("str65153") + ":" + Strings.Space(3) + modLogMgt.log.AddSucCnt;
        lblCreateFail.Text = DTW.Properties.Resources.ResourceManager.GetString("str65153") + ":" + Strings.Space(3) + modLogMgt.log.AddFaiCnt;
        lblUpdateSuccess.Text = DTW.Properties.Resources.ResourceManager.GetString("str65154") + ":" + Strings.Space(2) + modLogMgt.log.UpdSucCnt;
        lblUpdateFail.Text = DTW.Properties.Resources.ResourceManager.GetString("str65154") + ":" + Strings.Space(2) + modLogMgt.log.UpdFaiCnt;
        // Sets which count labels and icons are active from the log's mode, before the header
        // boxes are filled.
        UpdateGUIControl();

        txtDateTime.Text = modLogMgt.log.dateTime;
        txtUsername.Text = modLogMgt.log.userName;
        txtCompany.Text = modLogMgt.log.company;
        txtServer.Text = modLogMgt.log.server;
        txtLog.Text = modLogMgt.log.logID;


        // The error-file controls and the retry button are enabled only when the log names an
        // error file path.
        if ((!string.IsNullOrEmpty(modLogMgt.log.errorFilePath)))
        {
            lblErrorFile.Enabled = true;
            txtErrorFile.Enabled = true;
            cmdErrorFile.Enabled = true;

            if (Sbo.Dtw.Env.IsHosting())
            {
                if (!string.IsNullOrEmpty(frmLogin.DefInstance.UserStorage))
                {
                    // When hosted, the error file is looked up under the user's storage folder, or
                    // failing that under a fixed subfolder of local application data.
                    txtErrorFile.Text = frmLogin.DefInstance.UserStorage + "\\Data Transfer Workbench\\error files\\" + modLogMgt.log.errorFilePath;
                }
                else
                {
                    string Folderpath = System.Environment.GetFolderPath((System.Environment.SpecialFolder.LocalApplicationData));
                    txtErrorFile.Text = Folderpath + "\\SAP\\Data Transfer Workbench\\error files\\" + modLogMgt.log.errorFilePath;
                }
            }
            else
            {
                // Otherwise the path is built under the program folder; with StartupPath C:\App
                // and errorFilePath X the box shows C:\App\error files\X.
                txtErrorFile.Text = System.Windows.Forms.Application.StartupPath + "\\error files\\" + modLogMgt.log.errorFilePath;
            }

            cmdRetry.Enabled = true;
        }
        else
        {
            // With no error file the box is emptied and all the error-file controls are disabled,
            // so Open and Re-Import cannot run.
            txtErrorFile.Text = (string)null;
            lblErrorFile.Enabled = false;
            txtErrorFile.Enabled = false;
            cmdErrorFile.Enabled = false;
            cmdRetry.Enabled = false;
        }
        // Rows are listed under the filter held in signal, which callers set from
        // modLogMgt.Indicator.
        ShowFilteredMsg(ref signal);
    }

    /// <summary>
    /// Picks the log id to show from frmLog's list by direction and shows it. LAST_LOADED takes the
    /// focused item, LAST moves one item up and FIRST_LOADED one item down; NEXT_LOADED leaves the
    /// id null. With no focused item in frmLog's list the access throws and goes to ErrorDealing.
    /// </summary>
    public void ShowDetailLog(ref int direction)
    {
        try
        {
            int Item = 0;
            string id = null;
            switch (direction)
            {
                case (int)modLogMgt.LOADING_LOG.LAST_LOADED:
                    id = frmLog.DefInstance.lvwLog.FocusedItem.Text;
                    break;
                case (int)modLogMgt.LOADING_LOG.NEXT_LOADED:
                    break;
                case (int)modLogMgt.LOADING_LOG.LAST:
                    Item = frmLog.DefInstance.lvwLog.FocusedItem.Index;
                    frmLog.DefInstance.lvwLog.Items[Item].Selected = false;
                    // The index is not lowered past 0: with the focus on item 3 Previous goes to
                    // 2, and on item 0 it stays at 0.
                    if ((Item != 0) && (Item > 0))
                    {
                        Item = Item - 1;
                    }
                    // After a step back a later item exists, so Next is enabled.
                    cmdNext.Enabled = true;
                    // The chosen item is selected, focused and scrolled into view in frmLog, so
                    // the log list follows the dialog.
                    frmLog.DefInstance.lvwLog.Items[Item].Selected = true;
                    frmLog.DefInstance.lvwLog.FocusedItem = frmLog.DefInstance.lvwLog.Items[Item];
                    id = frmLog.DefInstance.lvwLog.FocusedItem.Text;
                    frmLog.DefInstance.lvwLog.FocusedItem.EnsureVisible();
                    break;
                case (int)modLogMgt.LOADING_LOG.FIRST_LOADED:
                    Item = frmLog.DefInstance.lvwLog.FocusedItem.Index;
                    // The index is not raised past the last item: with 5 items and the focus on 3
                    // Next goes to 4, and on 4 it stays at 4.
                    if ((frmLog.DefInstance.lvwLog.Items.Count != Item + 1))
                    {
                        Item = Item + 1;
                    }
                    // After a step forward an earlier item exists, so Previous is enabled.
                    cmdPrevious.Enabled = true;
                    frmLog.DefInstance.lvwLog.Items[Item].Selected = true;
                    frmLog.DefInstance.lvwLog.FocusedItem = frmLog.DefInstance.lvwLog.Items[Item];
                    id = frmLog.DefInstance.lvwLog.FocusedItem.Text;
                    frmLog.DefInstance.lvwLog.FocusedItem.EnsureVisible();
                    break;
            }
            ShowDetailsLogById(id);
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }

    /// <summary>
    /// Turns the sublog entries of modLogMgt.log into list rows. FAILED adds only entries whose
    /// SFLoadFlag converts to false, SUCCESSFUL only those that convert to true, and ALL adds every
    /// entry. Each row gets No, Status, Key, Help and Description, and the indicator is then stored
    /// in modLogMgt.Indicator.
    /// </summary>
    public void ShowFilteredMsg(ref int pIndicator)
    {
        try
        {
            ListViewItem Item = null;
            string helpCode = null;
            string Message = null;
            Message = modLogMgt.log.description;

            // A help code is recognised when the first 8 characters are numeric and the 10th is a
            // dash; for "12345678 - text" the code is "12345678".
            if ((Information.IsNumeric(Strings.Left(Message, 8)) == true && (Strings.Mid(Message, 10, 1) == "-")))
            {
                helpCode = Strings.Left(Message, 8);
            }
            else
            {
                helpCode = "";
            }

            // The Description column is added only when exactly four columns exist, so repeated
            // fills never add it twice; Help is then narrowed to 500 twips, about 33 px at 96 DPI.
            if (lvwDescription.Columns.Count == 4)
            {
                lvwDescription.Columns[3].Width = (int)Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(500);
                lvwDescription.Columns.Insert(4, "Description", "Description", Convert.ToInt32(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsX(5000)));
            }

            // Rows are added while isEndofSublog() returns false, and each pass reads the current
            // sublog fields of modLogMgt.log.
            while (!(modLogMgt.log.isEndofSublog()))
            {
                switch (pIndicator)
                {
                    case (int)modLogMgt.LOADING_LOG.FAILED:
                        // Entries whose load flag converts to true are skipped here and add
                        // neither a row nor a number.
                        if (!ClassExtension.convertStrToBool(modLogMgt.log.SFLoadFlag))
                        {
                            cnter = cnter + 1;
                            // A newly added item has only its first sub-item, so the Count checks
                            // below take the Insert branches and build columns 1 to 4 in order.
                            Item = lvwDescription.Items.Add(Convert.ToString(cnter));
                            if (Item.SubItems.Count > 1)
                            {
                                Item.SubItems[1].Text = modLogMgt.log.sublogStatus;
                            }
                            else
                            {
                                Item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(null, modLogMgt.log.sublogStatus));
                            }
                            if (Item.SubItems.Count > 2)
                            {
                                Item.SubItems[2].Text = modLogMgt.log.keyField;
                            }
                            else
                            {
                                Item.SubItems.Insert(2, new ListViewItem.ListViewSubItem(null, modLogMgt.log.keyField));
                            }

                            Message = modLogMgt.log.description;
                            if ((Information.IsNumeric(Strings.Left(Message, 8)) == true && (Strings.Mid(Message, 10, 1) == "-")))
                            {
                                helpCode = Strings.Left(Message, 8);
                            }
                            else
                            {
                                helpCode = "";
                            }

                            // The Help column shows the word Help only for a detected code; this
                            // text is what the double-click handler checks before opening reasons.
                            if (string.IsNullOrEmpty(helpCode))
                            {
                                if (Item.SubItems.Count > 3)
                                {
                                    Item.SubItems[3].Text = "";
                                }
                                else
                                {
                                    Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, ""));
                                }
                            }
                            else
                            {
                                if (Item.SubItems.Count > 3)
                                {
                                    Item.SubItems[3].Text = "Help";
                                }
                                else
                                {
                                    Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, "Help"));
                                }
                            }
                            // The Help column gets the same fixed colour whether it shows Help or
                            // is empty.
                            Item.SubItems[3].ForeColor = ColorTranslator.FromOle(16711680);
                            if (Item.SubItems.Count > 4)
                            {
                                Item.SubItems[4].Text = modLogMgt.log.description;
                            }
                            else
                            {
                                Item.SubItems.Insert(4, new ListViewItem.ListViewSubItem(null, modLogMgt.log.description));
                            }
                        }
                        break;
                    case (int)modLogMgt.LOADING_LOG.SUCCESSFUL:
                        // Mirror of the FAILED branch: only entries whose load flag converts to
                        // true are listed.
                        if (ClassExtension.convertStrToBool(modLogMgt.log.SFLoadFlag))
                        {
                            cnter = cnter + 1;
                            Item = lvwDescription.Items.Add(Convert.ToString(cnter));
                            if (Item.SubItems.Count > 1)
                            {
                                Item.SubItems[1].Text = modLogMgt.log.sublogStatus;
                            }
                            else
                            {
                                Item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(null, modLogMgt.log.sublogStatus));
                            }
                            if (Item.SubItems.Count > 2)
                            {
                                Item.SubItems[2].Text = modLogMgt.log.keyField;
                            }
                            else
                            {
                                Item.SubItems.Insert(2, new ListViewItem.ListViewSubItem(null, modLogMgt.log.keyField));
                            }

                            Message = modLogMgt.log.description;
                            if ((Information.IsNumeric(Strings.Left(Message, 8)) == true && (Strings.Mid(Message, 10, 1) == "-")))
                            {
                                helpCode = Strings.Left(Message, 8);
                            }
                            else
                            {
                                helpCode = "";
                            }

                            if (string.IsNullOrEmpty(helpCode))
                            {
                                if (Item.SubItems.Count > 3)
                                {
                                    Item.SubItems[3].Text = "";
                                }
                                else
                                {
                                    Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, ""));
                                }
                            }
                            else
                            {
                                if (Item.SubItems.Count > 3)
                                {
                                    Item.SubItems[3].Text = "Help";
                                }
                                else
                                {
                                    Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, "Help"));
                                }
                            }
                            Item.SubItems[3].ForeColor = ColorTranslator.FromOle(16711680);
                            if (Item.SubItems.Count > 4)
                            {
                                Item.SubItems[4].Text = modLogMgt.log.description;
                            }
                            else
                            {
                                Item.SubItems.Insert(4, new ListViewItem.ListViewSubItem(null, modLogMgt.log.description));
                            }
                        }
                        break;
                    // Every entry is listed, with no check on the load flag.
                    case (int)modLogMgt.LOADING_LOG.ALL:
                        cnter = cnter + 1;
                        Item = lvwDescription.Items.Add(Convert.ToString(cnter));
                        if (Item.SubItems.Count > 1)
                        {
                            Item.SubItems[1].Text = modLogMgt.log.sublogStatus;
                        }
                        else
                        {
                            Item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(null, modLogMgt.log.sublogStatus));
                        }
                        if (Item.SubItems.Count > 2)
                        {
                            Item.SubItems[2].Text = modLogMgt.log.keyField;
                        }
                        else
                        {
                            Item.SubItems.Insert(2, new ListViewItem.ListViewSubItem(null, modLogMgt.log.keyField));
                        }

                        Message = modLogMgt.log.description;
                        if ((Information.IsNumeric(Strings.Left(Message, 8)) == true && (Strings.Mid(Message, 10, 1) == "-")))
                        {
                            helpCode = Strings.Left(Message, 8);
                        }
                        else
                        {
                            helpCode = "";
                        }

                        if (string.IsNullOrEmpty(helpCode))
                        {
                            if (Item.SubItems.Count > 3)
                            {
                                Item.SubItems[3].Text = "";
                            }
                            else
                            {
                                Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, ""));
                            }
                        }
                        else
                        {
                            if (Item.SubItems.Count > 3)
                            {
                                Item.SubItems[3].Text = "Help";
                            }
                            else
                            {
                                Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(null, "Help"));
                            }
                        }
                        Item.SubItems[3].ForeColor = ColorTranslator.FromOle(16711680);
                        if (Item.SubItems.Count > 4)
                        {
                            Item.SubItems[4].Text = modLogMgt.log.description;
                        }
                        else
                        {
                            // Here the description is read inside its own try, so a failing read
                            // leaves an empty Description cell and the row is still added.
                            string description = string.Empty;
                            try
                            {
                                description = modLogMgt.log.description;
                            }
                            catch
                            {
                                description = string.Empty;
                            }
                            Item.SubItems.Insert(4, new ListViewItem.ListViewSubItem(null, description));
                        }

                        break;
                }
            }
            // The filter used is stored for later reloads, and the row number is reset so the next
            // fill starts again at 1.
            modLogMgt.Indicator = pIndicator;
            this.cnter = 0;
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }

    /// <summary>
    /// On close, the shared log is refreshed if one is loaded, and both navigation buttons are made
    /// visible again on the form DefInstance returns.
    /// </summary>
    private void dlgDetailedLog_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
    {
        if (modLogMgt.log != null)
        {
            modLogMgt.log.Refresh();
        }
        DefInstance.cmdNext.Visible = true;
        DefInstance.cmdPrevious.Visible = true;
    }


    /// <summary>
    /// Each header click flips the order; the first click finds Sorting at None and so sorts
    /// ascending.
    /// </summary>
    private void lvwDescription_ColumnClick(System.Object eventSender, System.Windows.Forms.ColumnClickEventArgs eventArgs)
    {
        ColumnHeader columnh = lvwDescription.Columns[eventArgs.Column];

        try
        {
        	
            if (lvwDescription.Sorting == SortOrder.Ascending)
            {
                lvwDescription.Sorting = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                lvwDescription.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            // ListViewSort is given the clicked column and whether the order is ascending.
            lvwDescription.ListViewItemSorter = new ListViewSort(eventArgs.Column, lvwDescription.Sorting == SortOrder.Ascending);
            lvwDescription.Sort();
        }
        catch (Exception ex)
        {
             ex.ErrorDealing();
        }
    }

    /// <summary>
    /// Opens the reasons dialog only for rows whose Help column is not empty, passing the first 8
    /// characters of the description as the id. The dialog is shown modeless and owned by this
    /// form; with no focused row the access throws and goes to ErrorDealing.
    /// </summary>
    private void lvwDescription_DoubleClick(System.Object eventSender, System.EventArgs eventArgs)
    {
        try
        {
            string id = null;
            if ((lvwDescription.FocusedItem.SubItems[3].Text != ""))
            {
                id = Strings.Left(lvwDescription.FocusedItem.SubItems[4].Text, 8);
                dlgReason.DefInstance.ShowReasons(ref id);
                Microsoft.VisualBasic.Compatibility.VB6.Support.ShowForm(dlgReason.DefInstance, Microsoft.VisualBasic.Compatibility.VB6.FormShowConstants.Modeless, this);

            }
        }
        catch(Exception excep)
        {
        	excep.ErrorDealing();
        }
    }

    private void lvwDescription_KeyUp(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
    {
        try
        {
            // Enter and F2 run the same path as a double-click; Escape closes the dialog.
            switch (eventArgs.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                    lvwDescription_DoubleClick(lvwDescription, new System.EventArgs());
                    break;
                case System.Windows.Forms.Keys.Escape:
                    this.Close();
                    break;
                case System.Windows.Forms.Keys.F2:
                    lvwDescription_DoubleClick(lvwDescription, new System.EventArgs());
                    break;
            }
        }
        catch (Exception ex)
        {
             ex.ErrorDealing();
        }
    }

    /// <summary>
    /// Sets which count labels and icons are active from the log's mode. Add modes enable the
    /// create pair with images 1 and 2 and give the update icons image 0; update modes do the
    /// reverse. Any other mode enables both pairs.
    /// </summary>
    private void UpdateGUIControl()
    {
        if ((modLogMgt.log.CUMMode == (int)modLogMgt.WIZ_OPTION.WIZ_ADD_MASTER_DATA) | (modLogMgt.log.CUMMode == (int)modLogMgt.WIZ_OPTION.WIZ_ADD_TRANSACTION))
        {
            this.lblCreateSuccess.Enabled = true;
            this.lblCreateFail.Enabled = true;
            this._picSummary_0.Image = this.imgList.Images[1];
            this._picSummary_1.Image = this.imgList.Images[2];
            this.lblUpdateSuccess.Enabled = false;
            this.lblUpdateFail.Enabled = false;
            this._picSummary_2.Image = this.imgList.Images[0];
            this._picSummary_3.Image = this.imgList.Images[0];
        }
        else if ((modLogMgt.log.CUMMode == (int)modLogMgt.WIZ_OPTION.WIZ_UPDATE_MASTER_DATA) | (modLogMgt.log.CUMMode == (int)modLogMgt.WIZ_OPTION.WIZ_UPDATE_TRANSACTION))
        {
            this.lblUpdateSuccess.Enabled = true;
            this.lblUpdateFail.Enabled = true;
            this._picSummary_2.Image = this.imgList.Images[1];
            this._picSummary_3.Image = this.imgList.Images[2];
            this.lblCreateSuccess.Enabled = false;
            this.lblCreateFail.Enabled = false;
            this._picSummary_0.Image = this.imgList.Images[0];
            this._picSummary_1.Image = this.imgList.Images[0];
        }
        else
        {
            this.lblCreateSuccess.Enabled = true;
            this.lblCreateFail.Enabled = true;
            this._picSummary_0.Image = this.imgList.Images[1];
            this._picSummary_1.Image = this.imgList.Images[2];
            this.lblUpdateSuccess.Enabled = true;
            this.lblUpdateFail.Enabled = true;
            this._picSummary_2.Image = this.imgList.Images[1];
            this._picSummary_3.Image = this.imgList.Images[2];
        }
    }

    /// <summary>
    /// Shows a hand cursor while the pointer is over the Help column of the listed rows, measured
    /// from the first item's X position.
    /// </summary>
    private void lvwDescription_MouseMove(System.Object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
    {
        float x = eventArgs.X;
        float y = eventArgs.Y;


        try
        {

            if (lvwDescription.Items.Count > 0)
            {
                // Column keys are matched without regard to case, so "NO" and "key" find the No
                // and Key columns. With widths 30, 120, 80 and 33 px the hand shows between 230
                // and 263 px, above the bottom of the last row.
                if (x - lvwDescription.Items[0].Position.X > (lvwDescription.Columns["NO"].Width + lvwDescription.Columns["Status"].Width +
                    lvwDescription.Columns["key"].Width) & x - lvwDescription.Items[0].Position.X < (lvwDescription.Columns["NO"].Width +
                    lvwDescription.Columns["Status"].Width + lvwDescription.Columns["key"].Width + lvwDescription.Columns["Help"].Width) &
                    y < (lvwDescription.Items[lvwDescription.Items.Count - 1].Bounds.Height) + lvwDescription.Items[lvwDescription.Items.Count - 1].Position.Y)
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }

            System.Drawing.Point tempPoint = lvwDescription.Items[1].Position;
            tempPoint.X = 0; 
            tempPoint = lvwDescription.Items[0].Position;
        }
        catch
        {
        }
    }

    /// <summary>
    /// A click on a row whose description is longer than 12 characters, has " - " at positions 9 to
    /// 11 and starts with a numeric 8-character code passes that code to ModMain.ReadMsgInfo.
    /// </summary>
    private void lvwDescription_MouseClick(object sender, MouseEventArgs e)
    {
        try
        {
            string Message = lvwDescription.FocusedItem.SubItems[4].Text;
            string helpcode;
            if ((Strings.Len(Message) > 12 && Strings.Mid(Message, 9, 3) == " - "))
            {
                helpcode = Strings.Left(Message, 8);
                if ((Information.IsNumeric(helpcode)))
                    ModMain.ReadMsgInfo(ref helpcode);
            }
        }
        catch (Exception ex)
        { 
            ex.ErrorDealing(); 
        }
    }

    /// <summary>
    /// Re-imports the failed records by pointing each source file in the import configuration at
    /// its error file, then runs the load and closes this dialog and the wizard. The configuration
    /// comes from MultiThreadHandler when multithreading is on, else from ModMain.
    /// </summary>
    private void cmdRetry_Click(object sender, EventArgs e)
    {
        try
        {
            XmlDocument config = ModMain.config;
            int i = 0;
            string id = null;
            string ext = null;
            if (ModMain.IsMultiThread)
            {
                config = MultiThreadHandler.Instance.Config;
            }
            else
            {
                config = ModMain.config;
            }
            Cursor = Cursors.WaitCursor;


            if (!string.IsNullOrEmpty(modLogMgt.log.errorFilePath))
            {
                // The file-type node picks the extension: "0" and "1" give .csv and "2" gives
                // .txt; any other value leaves it null.
                switch (config.ChildNodes[0].ChildNodes[2].ChildNodes[1].InnerText)
                {
                    case "0":
                        ext = ".csv";
                        break;
                    case "2":
                        ext = ".txt";
                        break;
                    case "1":
                        ext = ".csv";
                        break;
                }

                // Each child of the source-file node is visited, and children with empty text are
                // left as they are.
                for (i = 0; i <= config.ChildNodes[0].ChildNodes[2].ChildNodes[2].ChildNodes.Count - 1; i++)
                {
                    if (!string.IsNullOrEmpty(config.ChildNodes[0].ChildNodes[2].ChildNodes[2].ChildNodes[i].InnerText))
                    {
                        config.ChildNodes[0].ChildNodes[2].ChildNodes[2].ChildNodes[i].InnerText.Trim();
                        string errorfilepath = "";

                        if (Sbo.Dtw.Env.IsHosting())
                        {
                            if (!string.IsNullOrEmpty(frmLogin.DefInstance.UserStorage))
                            {
                                errorfilepath = frmLogin.DefInstance.UserStorage + "\\Data Transfer Workbench\\error files\\";
                            }
                            else
                            {
                                string Folderpath = System.Environment.GetFolderPath((System.Environment.SpecialFolder.LocalApplicationData));
                                errorfilepath = Folderpath + "\\SAP\\Data Transfer Workbench\\error files\\";
                            }
                        
                            // When hosted the error-file folder is created first, since it may not
                            // yet exist in user storage.
                            System.IO.Directory.CreateDirectory(errorfilepath);
                        }
                        else
                        {
                            errorfilepath = System.Windows.Forms.Application.StartupPath + "\\error files\\";
                        }
                    
                        // The id is rebuilt only when Dir's result differs from the literal
                        // "\error files\"; otherwise the value from the previous child is written
                        // back.
                        if (Microsoft.VisualBasic.FileSystem.Dir(errorfilepath, Microsoft.VisualBasic.FileAttribute.Normal) != "\\error files\\")
                        {
                            // For a child named Items and a .csv type, the path is the error-file
                            // folder, then the log's errorFilePath, then the text of the second
                            // config node, then Items.csv.
                            id = errorfilepath + modLogMgt.log.errorFilePath + "\\" + config.ChildNodes[0].ChildNodes[1].InnerText + "\\" + config.ChildNodes[0].ChildNodes[2].ChildNodes[2].ChildNodes[i].Name + ext;
                        }
                        config.ChildNodes[0].ChildNodes[2].ChildNodes[2].ChildNodes[i].InnerText = id;
                    }
                }
            }
            // The edited configuration is stored in the wizard and in ModMain, and
            // SourceDataLoaded is cleared so the load reads the error files as fresh source data.
            frmWizard.DefInstance.globalconfig = config;
            ModMain.config = config;
            ModLoadSub.SourceDataLoaded = false;

            // LoadObject3 runs the import with the rewritten configuration before this dialog and
            // the wizard are closed.
            ModLoadSub.LoadObject3(ref config);
            Cursor = Cursors.Default;
            this.Close();

            frmWizard.DefInstance.globalconfig = config;

            frmWizard.DefInstance.Close();
            ModMain.vBP = null;
        }
        catch (Exception ex)
        {
            // The wait cursor set before the work is reset on failure too.
            Cursor = Cursors.Default;
            ex.ErrorDealing();
        }
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Five columns of the focused row are copied, separated by tabs with a trailing tab; with
        // no focused row nothing is copied.
        if (lvwDescription.FocusedItem == null)
        {
            return;
        }
        // Rows built by ShowFilteredMsg always have five sub-items, No plus four, so indexes 0 to
        // 4 exist.
        string textToCopy = lvwDescription.FocusedItem.SubItems[0].Text + "\t"
                                 + lvwDescription.FocusedItem.SubItems[1].Text + "\t"
                                 + lvwDescription.FocusedItem.SubItems[2].Text + "\t"
                                 + lvwDescription.FocusedItem.SubItems[3].Text + "\t"
                                 + lvwDescription.FocusedItem.SubItems[4].Text + "\t";

        Clipboard.SetText(textToCopy);
    }

    /// <summary>
    /// On a right press the Copy menu is shown, using the event's X and Y as they are.
    /// </summary>
    private void lvwDescription_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            contextMenulvw.Show(e.X, e.Y);
        }
    }
}
}

/*
 * Shared helpers for a wizard add-in. They read localized strings from the project's resource
 * manager under keys built as "str" plus a number, and apply them to a form's caption and to
 * controls whose tag or text holds that number. They also fill topic tokens in help text, split
 * delimited buffers, and decode raw resource data as text. The last helper adds a menu entry to an
 * Add-Ins command bar through late binding. GetResString and GetField change their ref arguments,
 * so repeated calls walk forward through resource numbers or through a buffer.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DTW.Properties;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Compatibility.VB6;
namespace DTW {

internal static class modWizard
{
    public const string WIZARD_NAME = "WizardTemplate";
    public const int HH_DISPLAY_TOPIC = 0x0;
    public const int HH_HELP_CONTEXT = 0xf;
    public const short HELP_QUIT = 2;
    public const int HELP_CONTENTS = 3;
    public const short HELP_INDEX = 3;
    public const string APP_CATEGORY = "Wizards";
    public const string CONFIRM_KEY = "ConfirmScreen";
    public const string DONTSHOW_CONFIRM = "DontShow";
    /// <summary>
    /// Uses the ANSI entry point, so every string argument is marshalled as ANSI text.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern int WritePrivateProfileString(string AppName, string KeyName, string keydefault, string fileName);
    [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern int HTMLHelp(int hWndCaller, string pszFile, int uCommand, ref string dwData);
    public static void AddToINI()
    {
    }
    /// <summary>
    /// Joins consecutive resource strings while each piece ends in "_". For example, if str100 is
    /// "Hello _" and str101 is "world", the result is "Hello world" and nRes ends at 102.
    /// </summary>
    public static string GetResString(ref short nRes)
    {
        string GetResStringRet = default;
        string sTemp = null;
        string sReturn = null;
        do
        {
            sTemp = DTW.Properties.Resources.ResourceManager.GetString("str" + Convert.ToString(nRes));
            // A trailing underscore marks a continued string; it is dropped before the piece is
            // appended.
            if (Strings.Right(sTemp, 1) == "_")
            {
                sReturn = sReturn + Strings.Left(sTemp, Strings.Len(sTemp) - 1);
            }
            else
            {
                sReturn = sReturn + sTemp;
            }
            // Because nRes is passed by reference, the caller sees the number just after the last
            // piece read.
            nRes = (short)(nRes + 1);
        }
        while (Strings.Right(sTemp, 1) == "_");

        GetResStringRet = sReturn;
        return GetResStringRet;
    }
    /// <summary>
    /// Returns the text before the first sSep and removes that text and the separator from sBuffer.
    /// </summary>
    public static string GetField(ref string sBuffer, ref string sSep)
    {
        string GetFieldRet = default;
        string sTemp = null;
        int nPos = 0;
        // Appending sSep guarantees a match, so a buffer without the separator is returned whole.
        // For example, "a,b" with "," returns "a" and leaves "b"; the next call returns "b" and
        // leaves "".
        nPos = Strings.InStr(sBuffer + sSep, sSep);
        sTemp = Strings.Left(sBuffer, nPos - 1);
        sBuffer = Strings.Mid(sBuffer, nPos + Strings.Len(sSep));
        GetFieldRet = sTemp;
        return GetFieldRet;
    }
    /// <summary>
    /// Localizes a form. A numeric form Tag sets the caption, then each top-level control is
    /// handled by its type name. Menus read the number from Text, tab pages, toolbar buttons and
    /// column headers from their tag, and any other control from Tag.
    /// </summary>
    public static void LoadResStrings(Form frm)
    {
        Control ctl = default;
        object oItem = null;
        if (Information.IsNumeric(frm.Tag))
        {
            frm.Text = DTW.Properties.Resources.ResourceManager.GetString("str" + Convert.ToString(Convert.ToInt16(frm.Tag)));
        }
        // Clears the VB error object so that the later Err().Number checks start from zero.
        Information.Err().Clear();
        foreach (Control ctl_loopVariable in frm.Controls)
        {
            ctl = ctl_loopVariable;
            if (Information.TypeName(ctl) == "Menu")
            {
                if (Information.IsNumeric(ctl.Text))
                {
                    if (Information.Err().Number == 0)
                    {
                        ctl.Text = DTW.Properties.Resources.ResourceManager.GetString("str" + ctl.Text);
                    }
                    else
                    {
                        Information.Err().Clear();
                    }
                }
            }
            // Check for tab pages
            else if (Information.TypeName(ctl) == "TabControl")
            {
                // The tooltip step below sits outside the TabPage test, so it runs for every child
                // of the tab control and reads its ToolTipText by name at run time.
                foreach (var oItem_loopVariable in ctl.Controls)
                {
                    oItem = oItem_loopVariable;
                    if (Information.TypeName(oItem) == "TabPage")
                    {
                        if (Information.IsNumeric(Interaction.CallByName(oItem, "Tag", CallType.Get)))
                        {
                            // The tab page's Tag number selects the key; for example, Tag 5 gives
                            // the text of "str5".
                            Interaction.CallByName(oItem, "Text", CallType.Set, DTW.Properties.Resources.ResourceManager.GetString("str" + Interaction.CallByName(oItem, "Tag", CallType.Get)));
                        }
                    }
                    if (Information.IsNumeric(Interaction.CallByName(oItem, "ToolTipText", CallType.Get)))
                    {
                        if (Information.Err().Number == 0)
                        {
                            Interaction.CallByName(oItem, "ToolTipText", CallType.Set, DTW.Properties.Resources.ResourceManager.GetString("str" + Interaction.CallByName(oItem, "ToolTipText", CallType.Get)));
                        }
                        else
                        {
                            Information.Err().Clear();
                        }
                    }
                }
            }
            // check for the toolbar control
            else if (Information.TypeName(ctl) == "Toolbar")
            {
                // Toolbar buttons get a localized tooltip, not a caption, keyed by their tag.
                foreach (var oItem_loopVariable in ctl.Controls)
                {
                    oItem = oItem_loopVariable;
                    if (Information.TypeName(oItem) == "Button")
                    {
                        if (Information.IsNumeric(Interaction.CallByName(oItem, "tag", CallType.Get)))
                        {
                            Interaction.CallByName(oItem, "ToolTipText", CallType.Set, DTW.Properties.Resources.ResourceManager.GetString("str" + Interaction.CallByName(oItem, "tag", CallType.Get)));
                        }
                    }
                }
            }
            // check for the list view control
            else if (Information.TypeName(ctl) == "ListView")
            {
                // Column headers are reached through the ListView's Columns collection, not its
                // child controls.
                foreach (var oItem_loopVariable in ((ListView)ctl).Columns)
                {
                    oItem = oItem_loopVariable;
                    if (Information.TypeName(oItem) == "ColumnHeader")
                    {
                        if (Information.IsNumeric(Interaction.CallByName(oItem, "tag", CallType.Get)))
                        {
                            Interaction.CallByName(oItem, "text", CallType.Set, DTW.Properties.Resources.ResourceManager.GetString("str" + Interaction.CallByName(oItem, "tag", CallType.Get)));
                        }
                    }
                }
            }
            else
            {
                // One of the standard VB Controls: just set the caption
                if (Information.IsNumeric(ctl.Tag))
                {
                    // For example, Tag "12" looks up "str12" and replaces the control's Text with
                    // it.
                    ctl.Text = DTW.Properties.Resources.ResourceManager.GetString("str" + ctl.Tag);
                    if (Information.Err().Number != 0)
                    {
                        Information.Err().Clear();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replaces every &lt;TOPIC_TEXT&gt; with sReplacement. It replaces &lt;TOPIC_TEXT2&gt; only
    /// when sReplacement2 is non-empty; otherwise that token is left in the text. For example, "See
    /// &lt;TOPIC_TEXT&gt;" with "Setup" gives "See Setup".
    /// </summary>
    public static string ReplaceTopicTokens(ref string sString, ref string sReplacement, ref string sReplacement2)
    {
        string ReplaceTopicTokensRet = default;
        int i = 0;
        string sReturn = null;
        sReturn = sString;
        do
        {
            // Each pass searches from the start of the updated string until no token remains.
            i = Strings.InStr(sReturn, "<TOPIC_TEXT>");
            if (i != 0)
            {
                sReturn = Strings.Left(sReturn, i - 1) + sReplacement + Strings.Mid(sReturn, i + Strings.Len("<TOPIC_TEXT>"));
            }
        }
        while (i != 0);
        if (Strings.Len(sReplacement2) > 0)
        {
            do
            {
                i = Strings.InStr(sReturn, "<TOPIC_TEXT2>");
                if (i != 0)
                {
                    sReturn = Strings.Left(sReturn, i - 1) + sReplacement2 + Strings.Mid(sReturn, i + Strings.Len("<TOPIC_TEXT2>"));
                }
            }
            while (i != 0);
        }

        ReplaceTopicTokensRet = sReturn;
        return ReplaceTopicTokensRet;
    }

    /// <summary>
    /// Loads a named resource as bytes, decodes it with the system default code page, and cuts the
    /// text at the first NUL character.
    /// </summary>
    public static string GetResData(ref string sResName, ref string sResType)
    {
        string GetResDataRet = default;
        string sReturn = null;
        int nPos = 0;
        sReturn = System.Text.Encoding.Default.GetString((byte[])Support.LoadResData(sResName, sResType));
        // Anything after an embedded NUL terminator is discarded.
        nPos = Strings.InStr(sReturn, "\0");
        if (nPos != 0)
        {
            sReturn = Strings.Left(sReturn, nPos - 1);
        }

        GetResDataRet = sReturn;
        return GetResDataRet;
    }

    /// <summary>
    /// Adds a button to the host's "Add-Ins" command bar through late-bound calls on VBInst. It
    /// returns the new control, or null if the bar is missing or any step throws.
    /// </summary>
    public static object AddToAddInCommandBar(ref object VBInst, ref string sCaption, ref object oBitmap)
    {
        object AddToAddInCommandBarRet = default;
        // Example of how to add a menu item to the
        // VB6 Add-Ins menu if it is available
        try
        {
            int iCount = 0;
            dynamic oNewMenu = null;
            dynamic oAddInsMenu = null;
            oAddInsMenu = ((dynamic)VBInst).CommandBars("Add-Ins");
            if (oAddInsMenu == null)
            {
                return AddToAddInCommandBarRet;
            }

            oNewMenu = oAddInsMenu.Controls.Add(1);
            iCount = (int)(oAddInsMenu.Controls.count - 1);
            // Looks at the entries at positions count-1 and count-2. If the first begins a group
            // and the second does not, the new entry also begins a group.
            if (oAddInsMenu.Controls(iCount).BeginGroup & !oAddInsMenu.Controls(iCount - 1).BeginGroup)
            {
                oNewMenu.BeginGroup = true;
            }
            oNewMenu.Caption = sCaption;
            oNewMenu.OnAction = "hello";
            // The icon goes through the clipboard for PasteFace, which replaces whatever the
            // clipboard held before.
            Clipboard.SetImage((Image)oBitmap);
            oNewMenu.PasteFace();
            AddToAddInCommandBarRet = oNewMenu;
        }
        // Error Handling
        catch (Exception AddToAddInCommandBarErr)
        {
            // Exceptions go to ErrorDealing, and the method then returns its default null.
            DTW.ClassExtension.ErrorDealing(AddToAddInCommandBarErr);
        }

        return AddToAddInCommandBarRet;
    }
}
}

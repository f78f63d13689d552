/*
 * Holds shared loader state and looks up a UDO name by code in strArrayUDO, whose rows keep the
 * code at index 0 and the name at index 1.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace DTW {

internal partial class ModLoadSub
{
    public static clsLog logSt = new clsLog();

    public static string[][] strArrayUDO = null;
    public static string[] fieldRowBuffer = new string[11];
    public static string[] oneRecordBuffer = new string[11];
    public static string[][] itemsRecordBuffer = null;
    public static short[] iSelectedNode = new short[23];

    public static short iCondtionalNoRollback = 0;
    public static string strConversionField = null;

    public static string GetUDONameFromCode(string udoCode)
    {
        string udoName = string.Empty;
        if (strArrayUDO != null)
        {
            // Row 0 is skipped; UBound gives the last index, so the loop includes it.
            for (int i = 1; i <= Information.UBound((Array) strArrayUDO, 1); i++)
            {
                if (strArrayUDO[i][0] == udoCode)
                {
                    udoName = strArrayUDO[i][1];
                    break;
                }
            }
        }
        // Empty when the array is null or no row matches; the first match wins.
        return udoName;
    }
}
}

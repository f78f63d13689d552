/*
 * Fills a newly initialised business object's header from one imported row. Row 0 of
 * itemLineArray[1] gives the field names and row k gives the values. Names starting with "U_" go
 * through UserFieldValueAssign2, and other names are set as properties by late-bound name. The
 * object stays in ModMain.vBP, and the method returns 1, or -1 on any failed user field or
 * exception.
 */
using System;
using System.Windows.Forms;
using SAPbobsCOM;

using Microsoft.VisualBasic;
using System.Resources;

using R = System.Resources.ResourceManager;
namespace DTW {

partial class ModLoadSub
{
    // Set BO fields
    public static int SetBOHeaderData3(ref int k, int runMode)
    {
        int functionReturnValue = 0;
        
        try {
            string[] itemFieldArray;
            
            int i;
            int l;
            short doRetValue;
            dynamic objFldValue;
            string[] strFldId;
            
            string udfSubFld;
            
            // get userbo

            doRetValue = 1;
            
            itemFieldArray = itemLineArray[1][k];
            
            strFldId = itemLineArray[1][0];

            
            ModMain.vBP = InitSboBusinessObject(ref ModMain.cs.m_bo);
            
            // In run mode 1, each user field is first given its DefaultValue, and the results of
            // these assignments are ignored.
            if (ModMain.vBP.UserFields.Fields.Count > 0 && runMode == 1) {
                for (i = 1; i <= ModMain.vBP.UserFields.Fields.Count; i++) {
                    udfSubFld = ModMain.vBP.UserFields.Fields.Item[i - 1].Name;
                    objFldValue = ModMain.vBP.UserFields.Fields.Item[i - 1].DefaultValue;
                    UserFieldValueAssign2(ref ModMain.vBP, udfSubFld, objFldValue, runMode);
                }
            }
            
            
            // The name row is read at each index of the value row. A column with an empty value or
            // a blank name is skipped.
            for (l = 0; l <= Information.UBound(itemFieldArray, 1); l++) {
                if (!string.IsNullOrEmpty(itemFieldArray[l]) && !string.IsNullOrEmpty(strFldId[l].Trim())) {
                    if (!(strFldId[l].Trim().Length >= 2 && strFldId[l].Trim().Substring(0, 2) == "U_")) {
                        Interaction.CallByName(ModMain.vBP, strFldId[l].Trim(), CallType.Let, itemFieldArray[l]);
                    }
                    else if (!UserFieldValueAssign2(ref ModMain.vBP, strFldId[l].Trim(), itemFieldArray[l], runMode)) {
                        // A failed user field does not stop the loop, so the remaining columns are
                        // still set.
                        doRetValue = -1;
                    }
                }
            }
            
            functionReturnValue = doRetValue;
            return functionReturnValue;
        }
        catch (Exception e) {
            DTW.ClassExtension.ErrorDealing(e);
            functionReturnValue = -1;
            return functionReturnValue;
        }
    }
}
}

/*
 * Extension methods that load records through wrapper objects holding a service, a parameter
 * object and the last fetched data interface, and read fields from that interface. Getters set a
 * key on objParams and store the service's Get result in objDataInterface; readers only return a
 * field from whatever was stored last.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

using SAPbobsCOM;

namespace DTW
{
    public static partial class ClassExtension
    {
        public static void getBPwithGroup(this /*SAPbobsCOM.*/BusinessPartners BP, NewVersionExposeObj iqiObj,string strKey)
    {
	    // The string key is converted with a fallback argument of 0 before being set as
	    // DocumentEntry.
	    iqiObj.objParams.DocumentEntry = DTWStringToInt(strKey, 0); iqiObj.objDataInterface = iqiObj.objService.Get(iqiObj.objParams);

		}
        



    public static void updateByKey(this /*SAPbobsCOM.*/BusinessPartners BP,string xmlSchema, NewVersionExposeObj iqiObj, string strKey)
    {
	    iqiObj.GetByKey(strKey);

	    // The XML is applied only when the fetched record's DocumentEntry, as text, equals the
	    // requested key.
	    if( DTWObjToString(iqiObj.objDataInterface.DocumentEntry)  == strKey){
		    iqiObj.objDataInterface.FromXMLString(xmlSchema);
	    } //End If
        }

    /// <summary>
    /// This method and getemail return the same DocumentEntry value, so a record must be fetched
    /// first.
    /// </summary>
    public static string getias(this BusinessPartners ias, NewVersionExposeObj iqiObj)
    {
        return iqiObj.objDataInterface.DocumentEntry.ToString();
    }

    public static string getemail(this BusinessPartners ias, NewVersionExposeObj iqiObj)
    {
        return iqiObj.objDataInterface.DocumentEntry.ToString();
    }
        public static void getEmailGroup(this /*SAPbobsCOM.*/EmailGroup EGP, NewVersionExposeObj egpObj, string strKey)
        {
            egpObj.objParams.EmailGroupCode = strKey;
            egpObj.objDataInterface = egpObj.objService.Get(egpObj.objParams);
         }
    
        /// <summary>
        /// This method and the next one return the same OpenBalanceAccount value.
        /// </summary>
        public static string getOpeningBalance(this /*SAPbobsCOM.*/JournalEntries GOP, NewOpeningBalanceExopseObj gopObj)
        {
            return gopObj.objDataInterface.OpenBalanceAccount.ToString();

        }
        public static string getOpeningBalanceInStr(this SAPbobsCOM.JournalEntries GOP, NewOpeningBalanceExopseObj gopObj)
        {
            return gopObj.objDataInterface.OpenBalanceAccount.ToString();

        }
   }
}

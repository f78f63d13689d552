using SAPbobsCOM;
using System.Windows.Forms;


namespace DTW
{
    /// <summary>
    /// Class Extension
    /// </summary>
    public static partial class ClassExtension
    {
        

        private static void LoadXmlByCode(NewVersionExposeObj adgObj, string xmlSchema, string strKey)
        {
            adgObj.GetByKey(strKey);
            // Fill from XML only when the loaded key, as text, equals strKey exactly; otherwise
            // the record is left as loaded and the XML is ignored.
            if (DTWObjToString(adgObj.objDataInterface.Code) == strKey)
            {               
                adgObj.objDataInterface.FromXMLString(xmlSchema);              
            }
        }

#if UNUSED_COPY // GetCode is declared in ClassExtension.BarCodes.cs, which is built
        private static string GetCode(NewVersionExposeObj adgObj)
        {
            return adgObj.objDataInterface.Code;
        }
#endif

        private static string GetCodeText(NewVersionExposeObj adgObj)
        {
            return adgObj.objDataInterface.Code;
        }

        private static void LoadServiceObject(NewVersionExposeObj blaObj, string strKey)
        {
            // A key that DTWStringToInt cannot read falls back to 0, and the service is asked for
            // entry 0.
            blaObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            // Replaces objDataInterface with the record the service returns for these params.
            blaObj.objDataInterface = blaObj.objService.Get(blaObj.objParams);
        }

        private static void LoadXmlByAbsEntry(NewVersionExposeObj dcgObj, string xmlSchema, string strKey)
        {
            dcgObj.GetByKey(strKey);
            // AbsEntry is compared as text, so a key like "007" never matches the loaded 7 and the
            // XML is skipped.
            if (DTWObjToString(dcgObj.objDataInterface.AbsEntry) == strKey)
            {
                dcgObj.objDataInterface.FromXMLString(xmlSchema);               
            }
        }

#if UNUSED_COPY // declared in ClassExtension.BinLocations.cs, which is built
        private static string GetAbsEntry(NewVersionExposeObj dcgObj)
        {
            return dcgObj.objDataInterface.AbsEntry.ToString();
        }
#endif

        private static string GetAbsEntryText(NewVersionExposeObj dcgObj)
        {
            return dcgObj.objDataInterface.AbsEntry.ToString();
        }

#if UNUSED_COPY // declared in ClassExtension.BinLocations.cs, which is built
        private static void LoadByAbsEntry(NewVersionExposeObj dcgObj, string strKey)
        {
            dcgObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            dcgObj.objDataInterface = dcgObj.objService.Get(dcgObj.objParams);
        }
#endif
    }

   
}

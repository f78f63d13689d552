using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows.Forms;

namespace DTW
{
    public static partial class ClassExtension
    {
#if UNUSED_COPY // declared in ClassExtension.ResourcesAndAlternativeItems.cs, which is built
        /// <summary>
        /// Reads the key from DmcId on the fetched record, so a record must already be loaded into
        /// objDataInterface before calling this.
        /// </summary>
        public static string AliGetKey(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.DmcId.ToString();
        }
#endif

        public static void DciGetByKey(this NewVersionExposeObj dciObj, string strKey)
        {
            dciObj.objParams.AbsEntry = strKey;
            dciObj.objDataInterface = dciObj.objService.Get(dciObj.objParams);
        }

        /// <summary>
        /// Loads the XML only when the fetched record's AbsEntry, as text, equals strKey; on a
        /// mismatch the record is left as the service returned it.
        /// </summary>
        public static void DciLoadXml(this NewVersionExposeObj dciObj, string xmlSchema, string strKey)
        {
            // Calls GetByKey, not DciGetByKey, so which field the key is written to depends on
            // that method.
            dciObj.GetByKey(strKey);
            if (DTWObjToString(dciObj.objDataInterface.AbsEntry) == strKey)
                dciObj.objDataInterface.FromXMLString(xmlSchema);
        }

        public static string DciGetCode(this NewVersionExposeObj dciObj)
        {
            return dciObj.objDataInterface.Code.ToString();
        }

        public static string DciGetKey(this NewVersionExposeObj dciObj)
        {
            return dciObj.objDataInterface.AbsEntry.ToString();
        }

        /// <summary>
        /// Same pattern as DciGetByKey, but the key goes into DocEntry instead of AbsEntry.
        /// </summary>
        public static void SrnGetByKey(this NewVersionExposeObj srnObj, string strKey)
        {
            srnObj.objParams.DocEntry = strKey;
            srnObj.objDataInterface = srnObj.objService.Get(srnObj.objParams);
        }

        public static void SrnLoadXml(this NewVersionExposeObj srnObj, string xmlSchema, string strKey)
        {
            srnObj.GetByKey(strKey);
            if (DTWObjToString(srnObj.objDataInterface.DocEntry) == strKey)
                srnObj.objDataInterface.FromXMLString(xmlSchema);
        }
    }
}

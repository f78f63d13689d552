/*
 * Extension methods on NewVersionExposeObj that load an entity by writing a key (AbsoluteEntry or
 * DmcId) into the shared objParams, calling objService.Get and keeping the result in
 * objDataInterface. The XML variants call GetByKey, then apply the XML only when the loaded
 * entity's key matches. The getters read whatever objDataInterface was last loaded.
 */
using System.Windows.Forms;

namespace DTW
{
    public static partial class ClassExtension
    {
        /// <summary>
        /// Any other fields already set on objParams are also sent to Get.
        /// </summary>
        public static void AliaEntitySetKeyValue(this NewVersionExposeObj aliObj, string strKey)
        {
            aliObj.objParams.AbsoluteEntry = strKey;
            aliObj.objDataInterface = aliObj.objService.Get(aliObj.objParams);
        }

        public static void FromXMLStringAliaSpecific(this NewVersionExposeObj aliObj, string xmlSchema, string strKey)
        {
            aliObj.GetByKey(strKey);
            // The XML is applied only when the key, as a string, equals strKey exactly; otherwise
            // nothing changes.
            if (DTWObjToString(aliObj.objDataInterface.AbsoluteEntry) == strKey)
            {
                aliObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        /// <summary>
        /// Returns Code, not the key.
        /// </summary>
        public static string AliaEntityToString(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.Code.ToString();
        }

        public static string AliaEntityGetKey(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.AbsoluteEntry.ToString();
        }

        /// <summary>
        /// Same steps as AliaEntitySetKeyValue, keyed by DmcId.
        /// </summary>
        public static void AliaEntitySetKeyValueDocNumber(this NewVersionExposeObj aliObj, string strKey)
        {
            aliObj.objParams.DmcId = strKey;
            aliObj.objDataInterface = aliObj.objService.Get(aliObj.objParams);
        }

        public static void FromXMLStringAliaSpecificDocNumber(this NewVersionExposeObj aliObj, string xmlSchema, string strKey)
        {
            aliObj.GetByKey(strKey);
            if (DTWObjToString(aliObj.objDataInterface.DmcId) == strKey)
            {
                aliObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static string AliaEntityToStringDocNumber(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.DmcId.ToString();
        }

        public static string AliaEntityGetKeyDocNumber(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.AbsoluteEntry.ToString();
        }

    }
}

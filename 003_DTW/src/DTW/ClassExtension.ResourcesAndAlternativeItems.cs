/*
 * Extension methods that load, key and fill from XML two kinds of data objects held in a
 * NewVersionExposeObj: resources keyed by Code and alternative items keyed by ItemCode.
 */
namespace DTW
{
    public static partial class ClassExtension
    {
        #region rscEntity

        /// <summary>
        /// Fetches via GetByKey, then applies the XML only if the fetched Code, turned to a string
        /// by DTWObjToString, equals strKey; otherwise the object is left as fetched.
        /// </summary>
        private static void RscSetByXml(this NewVersionExposeObj rscObj, string xmlSchema, string strKey)
        {
            rscObj.GetByKey(strKey);
            if (DTWObjToString(rscObj.objDataInterface.Code) == strKey)
            {
                rscObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }
        private static string RscGetKey(this NewVersionExposeObj rscObj)
        {
            return rscObj.objDataInterface.Code.ToString();
        }
        /// <summary>
        /// Returns the same Code string as RscGetKey.
        /// </summary>
        private static string RscGetCode(this NewVersionExposeObj rscObj)
        {
            return rscObj.objDataInterface.Code.ToString();
        }
        #endregion

        #region aliEntity

        /// <summary>
        /// Replaces objDataInterface with the service result, so changes made to the previous data
        /// object are not carried over.
        /// </summary>
        private static void AliGetByKey(this NewVersionExposeObj aliObj, string strKey)
        {
            aliObj.objParams.ItemCode = strKey;
            aliObj.objDataInterface = aliObj.objService.Get(aliObj.objParams);
        }
        /// <summary>
        /// Same key check as RscSetByXml, but against ItemCode.
        /// </summary>
        private static void AliSetByXml(this NewVersionExposeObj aliObj, string xmlSchema, string strKey)
        {
            aliObj.GetByKey(strKey);
            if (DTWObjToString(aliObj.objDataInterface.ItemCode) == strKey)
            {
                aliObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }
        private static string AliGetKey(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.ItemCode.ToString();
        }
        /// <summary>
        /// Returns the same ItemCode string as AliGetKey.
        /// </summary>
        private static string AliGetItemCode(this NewVersionExposeObj aliObj)
        {
            return aliObj.objDataInterface.ItemCode.ToString();
        }
        #endregion
    }
}

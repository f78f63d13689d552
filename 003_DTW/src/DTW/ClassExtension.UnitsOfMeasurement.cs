/*
 * Extension methods over NewVersionExposeObj load unit-of-measure and unit-group entries by
 * numeric key, optionally overwrite an entry's data from an XML string, and read its code or key.
 * The load methods put the fetched entry in objDataInterface. The set methods and property readers
 * then work on that field, so a load must run before them.
 */
namespace DTW
{
		public static partial class ClassExtension
        {
		public static void ClassUoMSetProperty(this NewVersionExposeObj uomObj, string strKey)
        {
            // The text key becomes the integer AbsEntry of the shared parameter object before the
            // service fetch, whose result replaces objDataInterface.
            uomObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            uomObj.objDataInterface = uomObj.objService.Get(uomObj.objParams);
        }

        public static void ClassUOMSet(this NewVersionExposeObj uomObj, string xmlSchema, string strKey)
        {
            uomObj.GetByKey(strKey);
            // The XML is applied only when the loaded entry's AbsEntry, as text, equals the
            // requested key; otherwise nothing is changed.
            if (DTWObjToString(uomObj.objDataInterface.AbsEntry) == strKey)
            {
                uomObj.objDataInterface.FromXMLString(xmlSchema);
            }

        }

		public static string ClassUoMPropertyCode(this NewVersionExposeObj uomObj)
        {
            // This reads whatever entry the last load left in objDataInterface.
            return uomObj.objDataInterface.Code.ToString();
        }

        public static string ClassUoMPropertyKey(this NewVersionExposeObj uomObj)
        {
            return uomObj.objDataInterface.AbsEntry.ToString();
        }


        public static void ClassUGroupSetProperty(this NewVersionExposeObj ugpObj, string strKey)
        {
            ugpObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);
            ugpObj.objDataInterface = ugpObj.objService.Get(ugpObj.objParams);
        }

        public static void ClassUGroupSet(this NewVersionExposeObj ugpObj, string xmlSchema, string strKey)
        {
            ugpObj.GetByKey(strKey);
            if (DTWObjToString(ugpObj.objDataInterface.AbsEntry) == strKey)
            {
                ugpObj.objDataInterface.FromXMLString(xmlSchema);
            }

        }

		public static string ClassUgpPropertyCode(this NewVersionExposeObj ugpObj)
        {
            return ugpObj.objDataInterface.Code.ToString();
        }
	}
}

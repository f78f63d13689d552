/*
 * Both context classes wrap a NewVersionExposeObj so that a record can be loaded by key and then
 * overwritten from an XML string. ApplyXml applies the XML only when the loaded record's AbsEntry,
 * as a string, equals the requested key. If the lookup returns another entry, the data is left
 * unchanged.
 */
namespace DTW {
	public static partial class ClassExtension {

		sealed partial class SublevelCodeContext { public NewVersionExposeObj bslObj; public void ApplyXml(string xmlSchema, string strKey) {
			
			bslObj.GetByKey(strKey);

			if (DTWObjToString(bslObj.objDataInterface.AbsEntry) == strKey) {

				bslObj.objDataInterface.FromXMLString(xmlSchema);
			}
		} public string GetCodeKey() {
			
			// The key joins Code and WarehouseSublevel with a comma, for example "A1,3".
			return bslObj.objDataInterface.Code + "," + bslObj.objDataInterface.WarehouseSublevel;
		} public string GetAbsEntryKey() {return DTWObjToString(bslObj.objDataInterface.AbsEntry); } }

		sealed partial class BatchDetailsContext { public NewVersionExposeObj batObj; public BatchDetailsContext() {}
			
			public void LoadByKey(string strKey) {
				
				batObj.objParams.AbsEntry = DTWStringToInt(strKey, 0);

				// The service result replaces objDataInterface, so whatever it held before is
				// discarded.
				batObj.objDataInterface = batObj.objService.Get(batObj.objParams);
			}
			
			public void ApplyXml(string xmlSchema, string strKey) {

				batObj.GetByKey(strKey);

				if (DTWObjToString(batObj.objDataInterface.AbsEntry) == strKey) {

					batObj.objDataInterface.FromXMLString(xmlSchema);
				}
			}
		}
	}
}

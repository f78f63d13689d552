using System;
using DTWClasses;
using System.Windows.Forms;

namespace DTW
{
    public static partial class ClassExtension
    {
        /// <summary>
        /// the function to build the reader that returns the AbsEntry of the loaded object as text
        /// </summary>
        /// <param name="ugpObj"></param>
        /// <returns></returns>
        internal static Func<string> CreateAbsEntryReader(NewVersionExposeObj ugpObj)
        {
            // The reader captures the object, not its current data, so it reports the AbsEntry of
            // whatever record was loaded most recently when it is called.
            Func<string> funcComInt = () =>
            {
                 return ugpObj.objDataInterface.AbsEntry.ToString();
            };

            return funcComInt;
        }

        /// <summary>
        /// the function to bind a document object that is looked up by its numeric key and checked by DocNum
        /// </summary>
        /// <param name="faDocumentObj"></param>
        /// <param name="getDocNum"></param>
        /// <param name="getDocKey"></param>
        /// <returns>the action that loads the document by key and applies the xml to it</returns>
        internal static Action<string, string> BindDocumentByNumber(NewVersionExposeObj faDocumentObj, out Func<string> getDocNum, out Func<string> getDocKey)
        {
            faDocumentObj.GetByKey = (strKey) =>
                {
                    // The key text is converted to a number for this lookup, but the check below
                    // compares it as text, so a key such as "007" loads a record yet never matches
                    // its DocNum "7".
                    faDocumentObj.objParams.Code = ClassExtension.DTWStringToInt(strKey, 0);
                    faDocumentObj.objDataInterface = faDocumentObj.objService.Get(faDocumentObj.objParams);
                };

            Action<string, string> setXmlByKey = (xmlSchema, strKey) =>
                {
                    // This replaces objDataInterface even when the check fails, so afterwards the
                    // readers see the newly loaded record.
                    faDocumentObj.GetByKey(strKey);
                    //only when the loaded document carries the requested key
                    if (ClassExtension.DTWObjToString(faDocumentObj.objDataInterface.DocNum) == strKey)
                    {
                        faDocumentObj.objDataInterface.FromXMLString(xmlSchema);
                    }
                };

            // Both readers are evaluated on each call, so they follow the record loaded by the
            // latest GetByKey.
            getDocNum = () => faDocumentObj.objDataInterface.DocNum.ToString();
            getDocKey = () => faDocumentObj.objDataInterface.DocNum.ToString();

            return setXmlByKey;
        }

        /// <summary>
        /// the function to bind an object that is looked up and checked by its Code
        /// </summary>
        /// <param name="faaObj"></param>
        /// <returns>the action that loads the object by code and applies the xml to it</returns>
        internal static Action<string, string> BindEntryByCode(NewVersionExposeObj faaObj)
        {
            faaObj.GetByKey = (strKey) =>
                {
                    // The code is passed through unchanged, and the check below is an exact,
                    // case-sensitive string comparison.
                    faaObj.objParams.Code = strKey;
                    faaObj.objDataInterface = faaObj.objService.Get(faaObj.objParams);
                };

            Action<string, string> setXmlByKey = (xmlSchema, strKey) =>
                {
                    faaObj.GetByKey(strKey);
                    //only when the loaded object carries the requested code
                    if (ClassExtension.DTWObjToString(faaObj.objDataInterface.Code) == strKey)
                    {
                        faaObj.objDataInterface.FromXMLString(xmlSchema);
                    }
                };

            return setXmlByKey;
        }
    }
}
namespace DTWClasses { } // named only by the using above

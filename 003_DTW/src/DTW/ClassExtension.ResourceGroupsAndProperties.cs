/*
 * Static helpers that look up a record by key through an object's service and read its code back.
 * The Get helpers store the key in objParams, call the service, and replace objDataInterface with
 * the result. The ToString and Action helpers only read that object's code, so a lookup must run
 * first.
 */
namespace DTW
{
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;

    public static partial class ClassExtension
    {
        #region CROSSCHECKS

        public static string ToString_CrossCheck(NewVersionExposeObj rsbObj)
        {
            return rsbObj.objDataInterface.Code.ToString();
        }

        public static string Action_CrossCheck(NewVersionExposeObj rsbObj)
        {
            return rsbObj.objDataInterface.Code.ToString();
        }

        public static void Get_CrossCheck(NewVersionExposeObj rscObj, string strKey)
        {
            // The key goes into objParams before the call because Get receives that parameter
            // object; any previous code in it is overwritten.
            rscObj.objParams.Code = strKey;
            rscObj.objDataInterface = rscObj.objService.Get(rscObj.objParams);
        }

        #endregion

        #region ITEMCODECHECKS

        public static void GetByKey_ItemCodeCheck(string strKey, NewVersionExposeObj rsgObj)
        {
            rsgObj.objParams.Code = strKey;
            rsgObj.objDataInterface = rsgObj.objService.Get(rsgObj.objParams);
        }

        public static void DoQueryByKey_ItemCodeCheck(string strKey, NewVersionExposeObj rsgObj, string xmlSchema)
        {

            rsgObj.GetByKey(strKey);

            // The schema is applied only when the loaded code, as a string, equals the requested
            // key; otherwise the data interface is left as GetByKey returned it.
            if (DTWObjToString(rsgObj.objDataInterface.Code) == strKey)
            {
                rsgObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }
        public static string ToString_ItemCodeCheck(NewVersionExposeObj rsgObj)
        {
            return rsgObj.objDataInterface.Code.ToString();
        }

        public static string Action_ItemCodeCheck(NewVersionExposeObj rsgObj)
        {
            return rsgObj.objDataInterface.Code.ToString();
        }

        #endregion
    }
}

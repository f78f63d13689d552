/*
 * Extension methods on NewVersionExposeObj that load a record through its service and read key
 * values back. Loaders write a number parsed from strKey into objParams, then replace
 * objDataInterface with what objService.Get returns, so the Code or ActivityCode readers report
 * whatever the last load produced. ClgSetByKey applies XML only to a record whose activity code
 * matches the key.
 */
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;


namespace DTW
{
    public static partial class ClassExtension
    {
        public static string AddNewVersion(this NewVersionExposeObj faaObj)
        {
            return faaObj.objDataInterface.Code.ToString();
        }

        public static string UpdateVersion(this NewVersionExposeObj faaObj)
        {
            return faaObj.objDataInterface.Code.ToString();
        }

        public static void NewVersionExposeDTO(this NewVersionExposeObj clgObj, string strKey)
        {
            clgObj.objParams.Code = ClassExtension.DTWStringToInt( strKey, 0 );
            // Get receives objParams, so the Code set just above must come first.
            clgObj.objDataInterface = clgObj.objService.Get( clgObj.objParams ); //Activiteit bringen;
        }

        public static void ClgSetByKey(this NewVersionExposeObj clgObj, string xmlSchema, string strKey)
        {
            clgObj.GetByKey(strKey);
            // Compared as strings, so a record with another activity code keeps its current data.
            if (ClassExtension.DTWObjToString(clgObj.objDataInterface.ActivityCode) == strKey)
            {
                clgObj.objDataInterface.FromXMLString(xmlSchema);
            }
        }

        public static string AddNew(this NewVersionExposeObj clgObj)
        {
            return clgObj.objDataInterface.ActivityCode.ToString();
        }

        public static string Update(this NewVersionExposeObj clgObj)
        {
            return clgObj.objDataInterface.ActivityCode.ToString();
        }

        public static void IncidenceExposeMyObj(this NewVersionExposeObj incObj, string strKey)
        {
            // Same load pattern, keyed by DocumentEntry instead of Code.
            incObj.objParams.DocumentEntry = ClassExtension.DTWStringToInt( strKey, 0 ); ;
            incObj.objDataInterface = incObj.objService.Get( incObj.objParams );
        }
    }
}

/*
 * Looks up a per-field "size" string and a related-table value for the import templates, caching
 * both in dictionaries shared across this partial class. getSize builds a key from its arguments
 * plus the object type chosen on the active form, and calls getSizeCahce only on a miss.
 * getSizeCahce tries several sources in order: the XML schema of a matching DI API service, a
 * schema stored in newObjInfomation, enum properties found by reflection on the DI assembly, and
 * finally the table's field list from the database. It returns "NA" when none of them matches.
 * getRelatedTable reads RelateTableDic and, on a miss, has getRelatedTableCache load every field
 * of the table at once before looking again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using SAPbobsCOM;
using DTW;

using System.Xml.Xsl;
using System.Xml.XPath;
using Microsoft.VisualBasic.Compatibility.VB6;
using Microsoft.VisualBasic;
namespace DTW {

public partial class clsSBOStructure
{
    /// <summary>
    /// Returns the comma-joined enumeration values of strField from a service schema, the enum
    /// names of a property found by reflection, or the second column of the table's field list. If
    /// none of these matches, it returns "NA". It reads the active form's object type itself, so
    /// its result depends on UI state as well as on its arguments.
    /// </summary>
    public string getSizeCahce(string strTable, string strField, int iUDTFlag = 0, string strObjectName ="", string strPropertyName="")
    {
        // Keeps the caller's object name before it may be replaced by the form's object type
        // below; only the objMenuInfo lookup reads this untouched value.
        string strObjName = strObjectName;//假定这是API ENUM属性的调用

        //1 reflection 
        System.Type[] typeList = ClassExtension.GetDIAssembly().GetTypes();

        string size = string.Empty;

        string v = string.Empty;

        string rowid = string.Empty;

        XmlNodeList matchNodes;

        string strService = string.Empty;
        int j = 0;

        SAPbobsCOM.SBObob oBOOb = null;
        Recordset oRecOb = null;
        XmlDocument oDoc = null;
        string strServiceType = string.Empty;
        string strObjType = string.Empty;
        // The template category decides which form's combo box supplies the object type; any
        // category other than 1 to 4 leaves strObjType empty, so none of the prefix-based service
        // branches can match.
        if (modAPImetaMaintain.iTemplateCategory == 1)
        {
            strObjType = frmMaintainAPImeta.DefInstance.cboMI.Text;
        }
        else
            if (modAPImetaMaintain.iTemplateCategory == 2)
            {
                strObjType = frmUDO.DefInstance.cboMI.Text;
            }
            else
                if (modAPImetaMaintain.iTemplateCategory == 3)
                {
                    strObjType = frmUDF.DefInstance.cboMI.Text;
                }
                else
                    if (modAPImetaMaintain.iTemplateCategory == 4)
                    {
                        strObjType = ModMain.cs.m_boName;
                    }

        // An empty object name falls back to the form's object type, which feeds both the
        // reflection branch and its KeysSize entry.
        if (string.IsNullOrEmpty(strObjectName)) strObjectName = strObjType;

        size = "";

        // v is the field name used both in the XPath lookups and in the case-insensitive
        // field-list comparisons.
        v = strField;

        /*
         * 2013 for API-metastructure extend
         * We need get the KeyLength for APi
         */

        /*----------2012 Blanket Agreement-------------*/
        SAPbobsCOM.BlanketAgreementsService oBlanketBiz = null;
        SAPbobsCOM.BlanketAgreement oBlanket;
        /*----------2012 Campaign---------------------*/
        SAPbobsCOM.TargetGroupsService oTGBiz = null;
        SAPbobsCOM.TargetGroup oTG = null;
        SAPbobsCOM.CampaignsService oCBiz = null;
        SAPbobsCOM.Campaign oCampgain = null;
        /*---------2012 Landed Cost-------------------*/
        SAPbobsCOM.LandedCostsService oLCBiz = null;
        SAPbobsCOM.LandedCost oLandedCost = null;
        /* --------2012 Approval Stage---------------*/
        SAPbobsCOM.ApprovalStagesService oApprSBiz = null;
        SAPbobsCOM.ApprovalStage oApprS;
        /* --------2012 Approval Stage---------------*/
        SAPbobsCOM.ApprovalTemplatesService oApprTBiz = null;
        SAPbobsCOM.ApprovalTemplate oApprT;

        /*在2012版本后多了BlanketAgreement的读取信息*/
        if (ClassExtension.versionHighEightOne() && Strings.Left(strObjType, 5) == "Blank")
        {
            /*获得所有的服务*/
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
            // Service-based branches fetch the company service again, open the business service
            // chosen by the object type's five-letter prefix, and take the XSD of its main data
            // interface.
            oBlanketBiz = (SAPbobsCOM.BlanketAgreementsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.BlanketAgreementsService);
            oBlanket = (SAPbobsCOM.BlanketAgreement)oBlanketBiz.GetDataInterface(BlanketAgreementsServiceDataInterfaces.bsBlanketAgreement);

            strService = oBlanket.GetXMLSchema();

            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            // Only the first element whose name equals the field is used when the schema holds
            // several; the match is case-sensitive, unlike the database fallback.
            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        // The value attribute of each child of the simpleType's first child is
                        // read; children with values "A", "B" and "C" give size "A,B,C".
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    // An element without children is not expanded here; size stays empty, so the
                    // database field list at the end of the method decides the result.
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if(ClassExtension.versionHighEightOne() && Strings.Left(strObjType,5)=="Targe")
        {
            /*获得所有的服务*/
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
            // Same schema walk as the branch above, for object types starting with "Targe".
            oTGBiz = (SAPbobsCOM.TargetGroupsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.TargetGroupsService);
            oTG = (SAPbobsCOM.TargetGroup)oTGBiz.GetDataInterface(TargetGroupsServiceDataInterfaces.tgsTargetGroup);
            
            strService = oTG.GetXMLSchema();
            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if(ClassExtension.versionHighEightOne() && Strings.Left(strObjType,5)=="Campa")
        {
            /*获得所有的服务*/
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
            // Same schema walk, for object types starting with "Campa".
            oCBiz = (SAPbobsCOM.CampaignsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.CampaignsService);
            oCampgain = (SAPbobsCOM.Campaign)oCBiz.GetDataInterface(SAPbobsCOM.CampaignsServiceDataInterfaces.csCampaign);

            strService = oCampgain.GetXMLSchema();
            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if (ClassExtension.versionHighEightOne() && Strings.Left(strObjType, 5) == "Lande")
        {
            /*获得所有的服务*/
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
            // Same schema walk, for object types starting with "Lande".
            oLCBiz = (SAPbobsCOM.LandedCostsService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.LandedCostsService);
            oLandedCost = (SAPbobsCOM.LandedCost)oLCBiz.GetDataInterface(SAPbobsCOM.LandedCostsServiceDataInterfaces.lcsLandedCost);

            strService = oLandedCost.GetXMLSchema();
            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if ((Strings.Left(strObjectName, 5) == "Appro" || Strings.Left(strTable, 5) == "Appro") && ClassExtension.versionHighEightOne()
            && strObjectName != "ApprovalTemplate" && strTable != "ApprovalTemplate")
        {
            // Within the "Appro" branch only ApprovalStage is read; any other name with that
            // prefix leaves size empty and reaches the database fallback.
            if ((strObjectName == "ApprovalStage" || strTable == "ApprovalStage")&& ClassExtension.versionHighEightOne())
            {
                /*获得所有的服务*/
                ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                oApprSBiz = (SAPbobsCOM.ApprovalStagesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalStagesService);
                oApprS = (SAPbobsCOM.ApprovalStage)oApprSBiz.GetDataInterface(SAPbobsCOM.ApprovalStagesServiceDataInterfaces.assApprovalStage);

                strService = oApprS.GetXMLSchema();
                oDoc = new XmlDocument();
                ClassExtension.LoadXML(ref oDoc, strService);

                if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
                {
                    matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                    if (matchNodes[0].ChildNodes.Count > 0)
                    {
                        if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                        {
                            size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                            for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                            {
                                size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                            }
                        }
                    }
                    else
                    {
                        rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                        size = "";
                    }
                }
            }
        }
        else if (strObjectName == "ApprovalTemplate" || strTable == "ApprovalTemplate")
        {
            /*获得所有的服务*/
            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
            // Unlike the branches above, this one has no version check and is chosen by the object
            // name or table name alone.
            oApprTBiz = (SAPbobsCOM.ApprovalTemplatesService)ModMain.oCmpSrv.GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalTemplatesService);
            oApprT = (SAPbobsCOM.ApprovalTemplate)oApprTBiz.GetDataInterface(SAPbobsCOM.ApprovalTemplatesServiceDataInterfaces.atsApprovalTemplate);

            strService = oApprT.GetXMLSchema();
            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if (ClassExtension.objMenuInfo.ContainsKey(strObjName) || ClassExtension.newObjInfomation.ContainsKey(strObjType))
        {
            NewVersionExposeObj tmpObj;

            // The form's object type takes precedence over the caller's object name when both are
            // known.
            if (ClassExtension.newObjInfomation.ContainsKey(strObjType))
            {
                tmpObj = ClassExtension.newObjInfomation[strObjType];
            }
            else
            {
                // objMenuInfo maps the caller's object name to the key under which
                // newObjInfomation holds the object.
                tmpObj = ClassExtension.newObjInfomation[ClassExtension.objMenuInfo[strObjName]];
            }
 
            // The schema comes from a string stored on the object, not from a live service call.
            strService = tmpObj.objServiceSchema;

            oDoc = new XmlDocument();
            ClassExtension.LoadXML(ref oDoc, strService);

            if (oDoc.SelectNodes("//element[@name='" + v + "']").Count > 0)
            {
                matchNodes = oDoc.SelectNodes("//element[@name='" + v + "']");

                if (matchNodes[0].ChildNodes.Count > 0)
                {
                    if (matchNodes[0].ChildNodes[0].Name == "simpleType")
                    {
                        size = matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;

                        for (j = 1; j <= matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; j++)
                        {
                            size = size + "," + matchNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[j].Attributes.GetNamedItem("value").InnerText;
                        }
                    }
                }
                else
                {
                    rowid = matchNodes[0].Attributes.GetNamedItem("type").InnerText;
                    size = "";
                }
            }
        }
        else if (Strings.Left(strObjType,4)=="UDO_" && !string.IsNullOrEmpty(strTable))
        {
            // User-defined objects read their table's field list directly, with the "@" prefix
            // that user tables carry.
            oBOOb = (SAPbobsCOM.SBObob)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoBridge);
            oRecOb = (Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);

            oRecOb = oBOOb.GetTableFieldList("@" + strTable);
 
            while (!oRecOb.EoF)
            {
                // Column 0 holds the field name and is compared case-insensitively; on a match,
                // column 1 is returned.
                if (Strings.LCase(ClassExtension.DTWObjToString(oRecOb.Fields.Item(0).Value)) == Strings.LCase(v))
                {
                    size = ClassExtension.DTWObjToString(oRecOb.Fields.Item(1).Value);
                    // Returns at once on a match; if no row matches, size stays empty and the
                    // fallback below queries the field list a second time.
                    return size;
                }
                oRecOb.MoveNext();
            }
        }
        else if (strTable != "BO" && !string.IsNullOrEmpty(strTable) 
            && strTable != " " && !string.IsNullOrEmpty(strObjectName))
        {
            Dictionary<string, string> tmpKeys;
            // Each object name is filled only once; properties that are absent when it is first
            // built never get added later.
            if (!KeysSize.ContainsKey(strObjectName))
            { 
                // 目前的情况是，如果之前没添加则完全添加，不会补充添加
                tmpKeys = new Dictionary<string, string>();
                KeysSize.Add(strObjectName, tmpKeys);

                foreach (System.Type t0 in typeList)
                {
                    string obj0 = ((t0.Name) ?? "");

                    // A type matches on three forms of its name. For "IDocuments", that is
                    // "Documents" with the first character dropped, "IDocuments" itself, and
                    // "IIDocuments".
                    if ((obj0 == (Strings.Right(strObjectName, Strings.Len(strObjectName) - 1))) || obj0 == strObjectName || obj0 == ("I" + strObjectName))
                    {
                        PropertyInfo[] list = t0.GetProperties();

                        foreach (PropertyInfo propInfo in list)
                        {
                            // System.String： Value
                            // System.Nullable`1[SAPbobsCOM.BoRptContentTypeEnum]：RptTypeParams
                            // SAPbobsCOM.ReportLayoutsParams： RplTypeParams
                            string proName = ((propInfo.Name) ?? "");
                            // Every enum property of each matching type is recorded. Its value is
                            // the comma-joined list of enum names.
                            if (propInfo.PropertyType.IsEnum)
                            {
                                // System.String[]：SevKeys，例：[SAPbobsCOM.ServiceKeys, SAPbobsCOM, Version=14.28.0.0, Culture=neutral, PublicKeyToken=null]
                                string[] listEnum = propInfo.PropertyType.GetEnumNames();
                                size = string.Empty;

                                int subLst = 0;
                                // Builds "Name1,Name2,…" with a trailing comma that is trimmed
                                // below; an enum with no names leaves size empty.
                                for (subLst = 0; subLst < listEnum.Length; subLst++)
                                {
                                    size = size + listEnum[subLst] + ",";
                                }
                                if (!string.IsNullOrEmpty(size))
                                {
                                    size = size.TrimEnd(',');
                                }
                                // When several matching types expose the same property name, the
                                // first one found keeps its list.
                                if (tmpKeys.ContainsKey(proName))
                                {
                                    continue;
                                }
                                tmpKeys.Add(proName, size);
                            }
                        }
                    }
                }
            }

            // Scans the cached keys for the requested property and stops at the first match.
            foreach (string tmpKey in KeysSize[strObjectName].Keys)
            {
                // Any property name that starts with "Properties", such as "Properties1", matches
                // a cached key named exactly "Properties".
                if (tmpKey == strPropertyName || (tmpKey == "Properties" && strPropertyName.StartsWith("Properties")))
                {
                    //Found it
                    size = KeysSize[strObjectName][tmpKey];
                    break;
                }
                else
                {
                    // Clearing on each miss stops a list left over from the reflection loop from
                    // being returned for a property that was not found.
                    size = string.Empty;
                }
            }

            // An empty result does not return here and falls through to the database lookup below.
            if (!string.IsNullOrEmpty(size))
            {
                return size;
            }
        }

        // Last source: the table's field list from the database, used for every object type whose
        // earlier branch gave no size.
        if (string.IsNullOrEmpty(size))
        {
            //在2012版本以前直接获得数据库信息
            oBOOb = (SAPbobsCOM.SBObob)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoBridge);
            oRecOb = (Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);

            // iUDTFlag 1 adds the "@" prefix for user tables; any other value passes the table
            // name unchanged.
            if (iUDTFlag == 1 && !string.IsNullOrEmpty(strTable))
            {
                oRecOb = oBOOb.GetTableFieldList("@" + strTable);
            }
            else if (!string.IsNullOrEmpty(strTable))
            {
                oRecOb = oBOOb.GetTableFieldList(strTable);
            }

            // Same case-insensitive scan as the user-object branch, returning column 1 of the
            // first row whose name matches.
            while (!oRecOb.EoF)
            {
                if (Strings.LCase(ClassExtension.DTWObjToString(oRecOb.Fields.Item(0).Value)) == Strings.LCase(v))
                {
                    size = ClassExtension.DTWObjToString(oRecOb.Fields.Item(1).Value);

                    return size;
                }
                oRecOb.MoveNext();
            }
        }

        // "NA" marks a field for which no source gave a value.
        if (string.IsNullOrEmpty(size))
        {
            size = "NA";
        }

        return size;
    }

    /// <summary>
    /// Cached front end to getSizeCahce; each distinct combination of arguments and form object
    /// type is computed once.
    /// </summary>
    public string getSize(string strTable, string strField, int iUDTFlag = 0, string strObjectName = "", string strPropertyName = "")
    {
        // The key joins all five arguments and the form's object type with commas, e.g. table
        // "OCRD", field "CardCode", flag 0 and no object, property or object type gives
        // "OCRD,CardCode,0,,,". Any change to the arguments that
        // getSizeCahce reads must also change this key.
        string strCacheKey = strTable + "," + strField + "," + iUDTFlag + "," + strObjectName + "," + strPropertyName + "," + getCurrentObjType();

        // "NA" results are stored too, so a miss is not recomputed while the entry remains.
        if (SizeDic.ContainsKey(strCacheKey))
        {
            return SizeDic[strCacheKey];
        }

        string strResult = getSizeCahce(strTable, strField, iUDTFlag, strObjectName, strPropertyName);

        // Indexer assignment adds the entry, or overwrites it if it already exists.
        SizeDic[strCacheKey] = strResult;

        return strResult;
    }

    /// <summary>
    /// Must choose the object type exactly as the top of getSizeCahce does, because getSize keys
    /// its cache on this value.
    /// </summary>
    private string getCurrentObjType()
    {
        if (modAPImetaMaintain.iTemplateCategory == 1) return frmMaintainAPImeta.DefInstance.cboMI.Text;
        if (modAPImetaMaintain.iTemplateCategory == 2) return frmUDO.DefInstance.cboMI.Text;
        if (modAPImetaMaintain.iTemplateCategory == 3) return frmUDF.DefInstance.cboMI.Text;
        if (modAPImetaMaintain.iTemplateCategory == 4) return ModMain.cs.m_boName;
        return string.Empty;
    }

    #region Updated 20170330
    // 20170330 UPDATED: Fixed the chaotic situation where columns from TableA and TableB are being added to TableA because they're relevent.
    public void getRelatedTableCache(string strTable, string strField, int iUDTFlag = 0)
    {
        // Loads every field of the table into RelateTableDic in one pass; the value stored for
        // each field comes from the sixth column of the field list, and no result is returned to
        // the caller.
        string retrunValue = string.Empty;

        SAPbobsCOM.SBObob oBOOb = null;
        Recordset oRecOb = null;

        retrunValue = "";

        try
        {
            // The table name "BO", an empty name or a single space loads nothing, so
            // getRelatedTable then returns "NA".
            if (strTable != "BO" && !String.IsNullOrEmpty(strTable) && !(strTable == " "))
            {
                oBOOb = (SAPbobsCOM.SBObob)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoBridge);
                oRecOb = (Recordset)ModMain.vCmp.GetBusinessObject(BoObjectTypes.BoRecordset);

                if (iUDTFlag == 1)
                {
                    // iUDTFlag 1 queries the user table with its "@" prefix; the same flag is part
                    // of the key, so keys for the two forms stay apart.
                    oRecOb = oBOOb.GetTableFieldList("@" + strTable);
                }
                else
                {
                    oRecOb = oBOOb.GetTableFieldList(strTable);
                }

                while (!oRecOb.EoF)
                {
                    // Field names are upper-cased so they match the key getRelatedTable builds
                    // from its upper-cased field argument.
                    string fieldName = ClassExtension.DTWObjToString(oRecOb.Fields.Item(0).Value).ToUpper();
                    retrunValue = ClassExtension.DTWObjToString(oRecOb.Fields.Item(5).Value);

                    string dicKey = strTable + "," + fieldName + "," + iUDTFlag;

                    // "-" marks a field that exists but has no related table, which keeps it
                    // distinct from "NA" for a field not found at all.
                    if (string.IsNullOrEmpty(retrunValue)) retrunValue = "-";

                    // An existing key is kept, so reloading the same table never overwrites an
                    // earlier value.
                    if (!RelateTableDic.ContainsKey(dicKey))
                    {
                        RelateTableDic.Add(dicKey, retrunValue);
                    }

                    oRecOb.MoveNext();
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are passed to ErrorDealing and not rethrown; the caller then sees whatever
            // was cached before the failure.
            ClassExtension.ErrorDealing(ex);
        }
    }

    /// <summary>
    /// Returns the cached related-table value for a field, loading the whole table on the first
    /// miss.
    /// </summary>
    public string getRelatedTable(string strTable, string strField, int iUDTFlag = 0)
    {
        // Upper-casing makes the lookup case-insensitive against the keys stored by
        // getRelatedTableCache.
        strField = strField.ToUpper();

        string strCacheKey = strTable + "," + strField + "," + iUDTFlag;

        if (RelateTableDic.ContainsKey(strCacheKey))
        {
            return RelateTableDic[strCacheKey];
        }

        // On a miss, all fields of the table are loaded into the cache, not just this one.
        getRelatedTableCache(strTable, strField, iUDTFlag);

        if (RelateTableDic.ContainsKey(strCacheKey))
        {
            return RelateTableDic[strCacheKey];
        }

        // "NA" is not stored, so a field missing from the table queries the database again on each
        // call.
        return "NA";
    }
    #endregion
}
}

/*
 * Works out a type label for one field of a business object or table and caches the answer per
 * request. getTypeCache tries sources in a fixed order and stops at the first that claims the
 * object: the XML schemas of several company-service data interfaces, then schemas held in
 * ClassExtension.newObjInfomation, then the field list of a user table for "UDO_" objects, then
 * enum-typed properties found by reflection, and last the table's field list. The result is
 * "enum", a schema type attribute, one of five field-type labels, a raw type code or "NA".
 * getType_Renamed puts a TypeDic lookup in front of it. Along the way it reads form state,
 * overwrites ModMain.oCmpSrv and fills the IsEnumType cache.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualBasic;
using SAPbobsCOM;

namespace DTW
{
    public partial class clsSBOStructure
    {
        /// <summary>
        /// Returns the type label for strField, or "NA" when nothing matches on normal completion.
        /// strTable and strObjectName choose which source is searched. iUDTFlag only matters in the
        /// last branch, and strPropertyName only matters in the enum lookup.
        /// </summary>
        public string getTypeCache(string strTable, string strField, int iUDTFlag = 0, string strObjectName = "", string strPropertyName = "")
        {
            string objName = strObjectName;

            string strTypeOfStandardFiled;
            strTypeOfStandardFiled = string.Empty;
            string strValue;
            strValue = string.Empty;
            string strReferType;
            strReferType = string.Empty;
            string strTypeOfStand;
            strTypeOfStand = string.Empty;

            System.Xml.XmlNodeList xmlNode;
            string strSchema;
            strSchema = string.Empty;
            int i;
            i = 0;

            // Fetched before the try block even though only the reflection branch near the end
            // uses it.
            Type[] types = ClassExtension.GetDITypes();

            try
            {
                // Only the two field-list branches use the bridge and recordset.
                SAPbobsCOM.SBObob oBob;
                oBob = null;
                SAPbobsCOM.Recordset oRs;
                oRs = null;
                System.Xml.XmlDocument xmldoc;
                xmldoc = null;


                string strFldTmp;
                strFldTmp = string.Empty;
                // The requested field name is used as given in both the XPath queries and the
                // case-insensitive field-list comparisons.
                strFldTmp = strField;

                string boName;
                boName = string.Empty;
                // Which form's combo box supplies the business object name depends on the template
                // category. Categories 1 to 3 read three different forms, 4 reads
                // ModMain.cs.m_boName, and any other value leaves boName empty.
                if (modAPImetaMaintain.iTemplateCategory == 1)
                    boName = frmMaintainAPImeta.DefInstance.cboMI.Text;
                else if (modAPImetaMaintain.iTemplateCategory == 2)
                    boName = frmUDO.DefInstance.cboMI.Text;
                else if (modAPImetaMaintain.iTemplateCategory == 3)
                    boName = frmUDF.DefInstance.cboMI.Text;
                else if (modAPImetaMaintain.iTemplateCategory == 4)
                    boName = ModMain.cs.m_boName;
                // An empty object name falls back to the form's object, so the prefix and
                // exact-name tests below also match on the selected business object.
                if (String.IsNullOrEmpty(strObjectName))
                    strObjectName = boName;


                // Service and data-interface pairs for the schema branches. Each branch fills only
                // its own pair, and at most one of these branches runs per call.
                SAPbobsCOM.BlanketAgreementsService blaS;
                SAPbobsCOM.BlanketAgreement bla;

                SAPbobsCOM.TargetGroupsService targetGrpSrv;
                SAPbobsCOM.TargetGroup targetGrp;

                SAPbobsCOM.CampaignsService campaignSvr;
                SAPbobsCOM.Campaign campaignObj;

                SAPbobsCOM.LandedCostsService landedSrv;
                SAPbobsCOM.LandedCost LandedCost;

                SAPbobsCOM.ApprovalStagesService stageSrv;
                SAPbobsCOM.ApprovalStage Stage;

                SAPbobsCOM.ApprovalTemplatesService templSrv;
                SAPbobsCOM.ApprovalTemplate Real_Template;

                SAPbobsCOM.ProfitCentersService centerSrv;
                SAPbobsCOM.ProfitCenter Center;

                SAPbobsCOM.ProjectsService projSrv;
                SAPbobsCOM.Project Project;

                SAPbobsCOM.DepositsService depSrv;
                SAPbobsCOM.Deposit depositObj;

                blaS = null;
                bla = null;
                targetGrpSrv = null;
                targetGrp = null;
                campaignSvr = null;
                campaignObj = null;
                landedSrv = null;
                LandedCost = null;
                stageSrv = null;
                Stage = null;
                templSrv = null;
                Real_Template = null;
                centerSrv = null;
                Center = null;
                projSrv = null;
                Project = null;
                depSrv = null;
                depositObj = null;

                // Once a schema branch sets this, every later branch is skipped, even if that
                // branch found nothing for the field.
                bool bResolved = false;

                // The first five schema sources are only tried when versionHighEightOne reports
                // true. The profit center, project and deposit checks further down have no such
                // gate.
                if (ClassExtension.versionHighEightOne() == true)
                {
                    // Strings.Left takes the first five characters, and the comparison is
                    // case-sensitive. A match on either the object name or the table name is
                    // enough.
                    if (Strings.Left(strObjectName, 5) == "Blank" || Strings.Left(strTable, 5) == "Blank")
                    {
                        // The shared ModMain.oCmpSrv is reassigned with a fresh company service in
                        // every schema branch that runs.
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        blaS = (SAPbobsCOM.BlanketAgreementsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.BlanketAgreementsService);
                        bla = (BlanketAgreement)blaS.GetDataInterface(BlanketAgreementsServiceDataInterfaces.bsdiBlanketAgreement);
                        // The data interface's XML schema is the only source for this branch;
                        // nothing is read from company data.
                        strSchema = bla.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        // The query matches an element with this name attribute at any depth. When
                        // several match, only the first is inspected.
                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            // An element with child nodes is only read when its first child is a
                            // simpleType. In every other child-node case strTypeOfStand stays
                            // empty, so the call ends as "NA".
                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    // Goes to the first child of the simpleType, then collects the
                                    // value attribute of each of that node's children in order.
                                    // For values a, b and c this builds "a,b,c". The result label
                                    // itself is just "enum".
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                // A childless element's type attribute text is returned exactly as
                                // the schema spells it.
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                        // Set whenever the prefix matched, whether or not the field was found, so
                        // no other source is consulted for this object.
                        bResolved = true;
                    }
                }

                if (!bResolved && ClassExtension.versionHighEightOne() == true)
                {
                    // Same pattern as the previous branch, applied to the target-group data
                    // interface.
                    if (Strings.Left(strObjectName, 5) == "Targe" || Strings.Left(strTable, 5) == "Targe")
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        targetGrpSrv = (SAPbobsCOM.TargetGroupsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.TargetGroupsService);
                        targetGrp = (SAPbobsCOM.TargetGroup)targetGrpSrv.GetDataInterface(TargetGroupsServiceDataInterfaces.tgsdiTargetGroup);
                        strSchema = targetGrp.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        // As before, the branch counts as resolved even when the field is missing
                        // from the schema.
                        strTypeOfStandardFiled = strTypeOfStand;
                        bResolved = true;

                    }
                }

                if (!bResolved && ClassExtension.versionHighEightOne() == true)
                {
                    // Same pattern, applied to the campaign data interface.
                    if (Strings.Left(strObjectName, 5) == "Campa" || Strings.Left(strTable, 5) == "Campa")
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        campaignSvr = (SAPbobsCOM.CampaignsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.CampaignsService);
                        campaignObj = (SAPbobsCOM.Campaign)campaignSvr.GetDataInterface(CampaignsServiceDataInterfaces.csdiCampaign);
                        strSchema = campaignObj.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                        bResolved = true;

                    }
                }
                if (!bResolved && ClassExtension.versionHighEightOne() == true)
                {
                    // Same pattern, applied to the landed-cost data interface.
                    if (Strings.Left(strObjectName, 5) == "Lande" || Strings.Left(strTable, 5) == "Lande")
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        landedSrv = (SAPbobsCOM.LandedCostsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.LandedCostsService);
                        LandedCost = (SAPbobsCOM.LandedCost)landedSrv.GetDataInterface(LandedCostsServiceDataInterfaces.lsdiLandedCost);
                        strSchema = LandedCost.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                        bResolved = true;

                    }
                }

                // Both approval objects share the five-character prefix, so exact names pick the
                // service inside this block.
                if (!bResolved && ClassExtension.versionHighEightOne() == true)
                {
                    if (Strings.Left(strObjectName, 5) == "Appro" || Strings.Left(strTable, 5) == "Appro")
                    {
                        // Requires the exact name "ApprovalStage" on either argument. A longer
                        // name with the same prefix falls through to the template test below.
                        if ((strObjectName == "ApprovalStage" || strTable == "ApprovalStage"))
                        {
                            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                            stageSrv = (SAPbobsCOM.ApprovalStagesService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.ApprovalStagesService);
                            Stage = (SAPbobsCOM.ApprovalStage)stageSrv.GetDataInterface(ApprovalStagesServiceDataInterfaces.assdiApprovalStage);
                            strSchema = Stage.GetXMLSchema();
                            xmldoc = new System.Xml.XmlDocument();
                            ClassExtension.LoadXML(ref xmldoc, strSchema);

                            if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                            {
                                xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                                if (xmlNode[0].ChildNodes.Count > 0)
                                {
                                    if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                    {
                                        strTypeOfStand = "enum";
                                        strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                        for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                        {
                                            strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                        }
                                    }
                                }
                                else
                                {
                                    strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                    strReferType = "";
                                }
                            }
                            // Copied only in this sub-branch. An approval name that is neither
                            // stage nor template leaves the result empty.
                            strTypeOfStandardFiled = strTypeOfStand;

                        }
                        else if (strObjectName == "ApprovalTemplate" || strTable == "ApprovalTemplate")
                        {
                            ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                            templSrv = (SAPbobsCOM.ApprovalTemplatesService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.ApprovalTemplatesService);
                            Real_Template = (SAPbobsCOM.ApprovalTemplate)templSrv.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsdiApprovalTemplate);
                            strSchema = Real_Template.GetXMLSchema();
                            xmldoc = new System.Xml.XmlDocument();
                            ClassExtension.LoadXML(ref xmldoc, strSchema);

                            if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                            {
                                xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                                if (xmlNode[0].ChildNodes.Count > 0)
                                {
                                    if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                    {
                                        strTypeOfStand = "enum";
                                        strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                        for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                        {
                                            strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                        }
                                    }
                                }
                                else
                                {
                                    strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                    strReferType = "";
                                }
                            }
                            strTypeOfStandardFiled = strTypeOfStand;
                        }
                        // Marks the call resolved for any "Appro" prefix, including names matching
                        // neither sub-branch. Those calls end with "NA" without trying the later
                        // sources.
                        bResolved = true;

                    }
                }

                // The remaining sources are chained with else-if, so only the first that matches
                // runs. The three service checks that follow use exact names and do not depend on
                // the version test.
                if (!bResolved)
                {
                    // Only an exact "ProfitCenter" on either argument selects this schema.
                    if ((strObjectName == "ProfitCenter" || strTable == "ProfitCenter"))
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        centerSrv = (SAPbobsCOM.ProfitCentersService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.ProfitCentersService);
                        Center = (SAPbobsCOM.ProfitCenter)centerSrv.GetDataInterface(ProfitCentersServiceDataInterfaces.pcsdiProfitCenter);
                        strSchema = Center.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                    }
                    else if ((strObjectName == "Project" || strTable == "Project"))
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        projSrv = (SAPbobsCOM.ProjectsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.ProjectsService);
                        Project = (SAPbobsCOM.Project)projSrv.GetDataInterface(ProjectsServiceDataInterfaces.psdiProject);
                        strSchema = Project.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                    }
                    else if ((strObjectName == "Deposit" || strTable == "Deposit"))
                    {
                        ModMain.oCmpSrv = ModMain.vCmp.GetCompanyService();
                        depSrv = (SAPbobsCOM.DepositsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.DepositsService);
                        depositObj = (SAPbobsCOM.Deposit)depSrv.GetDataInterface(DepositsServiceDataInterfaces.sddiDeposit);
                        strSchema = depositObj.GetXMLSchema();
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                    }



                    else if (ClassExtension.objMenuInfo.ContainsKey(objName) || ClassExtension.newObjInfomation.ContainsKey(boName))
                    {
                        NewVersionExposeObj obj;
                        // The direct boName entry wins. Otherwise objMenuInfo maps the object name
                        // to a key of newObjInfomation.
                        if (ClassExtension.newObjInfomation.ContainsKey(boName))
                            obj = ClassExtension.newObjInfomation[boName];
                        else
                            obj = ClassExtension.newObjInfomation[ClassExtension.objMenuInfo[objName]];
                        // The schema text comes from the stored entry instead of a service call.
                        // It is then parsed and searched the same way as the service schemas.
                        strSchema = obj.objServiceSchema;
                        xmldoc = new System.Xml.XmlDocument();
                        ClassExtension.LoadXML(ref xmldoc, strSchema);

                        if (xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']").Count > 0)
                        {
                            xmlNode = xmldoc.SelectNodes("//element[@name='" + strFldTmp + "']");

                            if (xmlNode[0].ChildNodes.Count > 0)
                            {
                                if (xmlNode[0].ChildNodes[0].Name == "simpleType")
                                {
                                    strTypeOfStand = "enum";
                                    strReferType = xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes.GetNamedItem("value").InnerText;
                                    for (i = 1; i <= xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes.Count - 1; i++)
                                    {
                                        strReferType = strReferType + "," + xmlNode[0].ChildNodes[0].ChildNodes[0].ChildNodes[i].Attributes.GetNamedItem("value").InnerText;
                                    }
                                }
                            }
                            else
                            {
                                strTypeOfStand = xmlNode[0].Attributes.GetNamedItem("type").InnerText;
                                strReferType = "";
                            }
                        }
                        strTypeOfStandardFiled = strTypeOfStand;
                    }
                    else if (Strings.Left(boName, 4) == "UDO_")
                    {
                        oBob = (SAPbobsCOM.SBObob)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoBridge);
                        oRs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                        // Without a table name, the object name serves as the user-table name.
                        if (string.IsNullOrEmpty(strTable))
                        {
                            strTable = strObjectName;
                        }
                        // The recordset created on the line above is replaced by the list for the
                        // "@"-prefixed table. Column 0 holds the field name and column 2 its type
                        // code.
                        oRs = oBob.GetTableFieldList("@" + strTable);
                        while (!oRs.EoF)
                        {
                            // Field names are compared after Strings.LCase on both sides, so case
                            // differences still match.
                            if (Strings.LCase(ClassExtension.DTWObjToString(((IFields)oRs.Fields).Item(0).Value)) == Strings.LCase(strFldTmp))
                            {
                                strTypeOfStandardFiled = ClassExtension.DTWObjToString(((IFields)oRs.Fields).Item(2).Value);

                                // Codes 0 to 4 become labels; for example "3" becomes "Date". Any
                                // other code is returned unchanged as its text.
                                switch (strTypeOfStandardFiled)
                                {
                                    case "0":
                                        strTypeOfStandardFiled = "Alphanumeric";
                                        break;
                                    case "1":
                                        strTypeOfStandardFiled = "General";
                                        break;
                                    case "2":
                                        strTypeOfStandardFiled = "Numeric";
                                        break;
                                    case "3":
                                        strTypeOfStandardFiled = "Date";
                                        break;
                                    case "4":
                                        strTypeOfStandardFiled = "Units and Totals";
                                        break;
                                }
                                // Returns at the first matching row. If no row matches, the loop
                                // ends and the empty result becomes "NA".
                                return strTypeOfStandardFiled;
                            }
                            // Without this call EoF never changes and the loop would not end.
                            oRs.MoveNext();
                        }

                    }
                    else if (strTable != "BO" && !string.IsNullOrEmpty(strTable) && strTable != " ")
                    {
                        if (!string.IsNullOrEmpty(strObjectName))
                        {
                            // IsEnumType caches, per object name, the set of enum-typed property
                            // names. The empty set is stored before the scan fills it, so an
                            // object with no enum properties keeps an empty set and is never
                            // scanned again.
                            if (!IsEnumType.ContainsKey(strObjectName))
                            {
                                HashSet<string> props = new HashSet<string>();
                                IsEnumType.Add(strObjectName, props);
                                foreach (var it in types)
                                {

                                    // Three type names count as a match. For the object name
                                    // "Orders" they are "rders" (first character dropped),
                                    // "Orders" and "IOrders". Properties of every matching type go
                                    // into the same set.
                                    if (it.Name == Strings.Right(strObjectName, Strings.Len(strObjectName) - 1) || it.Name == strObjectName
                                        || it.Name == "I" + strObjectName)
                                    {
                                        var props1 = it.GetProperties();
                                        foreach (var it2 in props1)
                                        {
                                            // Every enum-typed property of each matching type is
                                            // recorded.
                                            if (it2.PropertyType.IsEnum)
                                            {
                                                props.Add(it2.Name);
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            // Always true at this point, since the block above adds the key when
                            // it is missing.
                            if (IsEnumType.ContainsKey(strObjectName))
                            {
                                foreach (var it in IsEnumType[strObjectName])
                                {
                                    // Matches the exact property name. A set entry "Properties"
                                    // also matches any requested name that starts with
                                    // "Properties", such as "Properties5".
                                    if (it == strPropertyName || (
                                        it == "Properties" && strPropertyName.StartsWith("Properties")
                                        ))
                                    {
                                        strTypeOfStandardFiled = "enum";
                                        // The enum answer returns at once, so the field list is
                                        // never consulted for that property.
                                        return strTypeOfStandardFiled;
                                    }
                                }

                            }
                        }

                        if (strTypeOfStandardFiled != "enum")
                        {
                            oBob = (SAPbobsCOM.SBObob)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoBridge);
                            oRs = (SAPbobsCOM.Recordset)ModMain.vCmp.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                            // A flag of 1 treats the table as a user table with the "@" prefix.
                            // Any other value passes the name through unchanged.
                            if (iUDTFlag == 1)
                            {
                                oRs = oBob.GetTableFieldList("@" + strTable);
                            }
                            else
                            {
                                oRs = oBob.GetTableFieldList(strTable);
                            }
                            while (!oRs.EoF)
                            {
                                // The same case-insensitive name test and code-to-label mapping as
                                // the "UDO_" branch, applied to this table's field list.
                                if (Strings.LCase(ClassExtension.DTWObjToString(((IFields)oRs.Fields).Item(0).Value)) == Strings.LCase(strFldTmp))
                                {
                                    strTypeOfStandardFiled = ClassExtension.DTWObjToString(((IFields)oRs.Fields).Item(2).Value);

                                    switch (strTypeOfStandardFiled)
                                    {
                                        case "0":
                                            strTypeOfStandardFiled = "Alphanumeric";
                                            break;
                                        case "1":
                                            strTypeOfStandardFiled = "General";
                                            break;
                                        case "2":
                                            strTypeOfStandardFiled = "Numeric";
                                            break;
                                        case "3":
                                            strTypeOfStandardFiled = "Date";
                                            break;
                                        case "4":
                                            strTypeOfStandardFiled = "Units and Totals";
                                            break;
                                    }
                                    // The first matching row decides the result. Unmatched fields
                                    // fall out of the loop and become "NA".
                                    return strTypeOfStandardFiled;
                                }
                                oRs.MoveNext();
                            }
                        }
                    }
                }

                // Turns every unresolved path that reaches this point into "NA", including schema
                // branches that did not find the field.
                if (string.IsNullOrEmpty(strTypeOfStandardFiled))
                    strTypeOfStandardFiled = "NA";



            }

            catch (Exception exc)
            {
                // Any exception is passed to ErrorDealing and the value built so far is returned.
                // That value is often empty, because the "NA" step is skipped on this path.
                ClassExtension.ErrorDealing(exc);
                return strTypeOfStandardFiled;
            }
            return strTypeOfStandardFiled;
        }
        /// <summary>
        /// Caching wrapper around getTypeCache. Every argument and the form's object type go into
        /// the key, so the same field asked for with a different flag, object, property or object
        /// type is resolved separately.
        /// </summary>
        public string getType_Renamed(string strTable, string strField, int iUDTFlag = 0, string strObjectName = "", string strPropertyName = "")
        {
            // The parts are joined with commas and nothing is escaped. Table "A", field "B", flag
            // 0 and empty names and object type give "A,B,0,,,". A comma inside any part could
            // make two different requests share one key.
            var key = strTable + "," + strField + "," + iUDTFlag + "," + strObjectName + "," + strPropertyName + "," + getCurrentObjType();
            // A repeated request returns the stored answer without reaching company services or
            // reflection again.
            if (TypeDic.ContainsKey(key))
            {
                return TypeDic[key];
            }
            // getTypeCache handles its own exceptions, so a call that failed still returns a
            // string, possibly empty, and that string is cached like any other.
            var t = getTypeCache(strTable, strField, iUDTFlag, strObjectName, strPropertyName);
            // Assigning through the indexer adds the key or overwrites an existing one, so a
            // repeated key cannot throw here.
            TypeDic[key] = t;
            return t;
        }
    }
}

/*
 * Everything here runs as one long row loop framed by a setup switch before it and a transaction
 * close after it. The setup switch turns the service name into an XML root tag and three
 * key-column names. For each row, the loop extracts the key values, decides on the action, and
 * runs three switches in turn. One builds the DI data object from XML made by modFileExtractor,
 * one calls Add or Update, and one formats the success log line. Counters, errMsg, errKey,
 * errXmlStr, iCommitFlag and the progress dialog are class-level state shared with LogProcess,
 * CreateErrorFiles and the final summary. In rollback or test mode all rows share one company
 * transaction, which is committed or rolled back after the loop.
 */
using System;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SAPbobsCOM;
using System.Diagnostics;
using System.Windows.Forms;
using DTW;
using System.Runtime.InteropServices;

namespace DTW
{
    internal partial class ModLoadSub
    {
        /// <summary>
        /// Imports every data row of itemLineArray[1] through the DI API company service named by
        /// ModMain.cs.m_boName. Rows are added, updated, or added when the update lookup finds
        /// nothing, depending on the Import and Update flags. Each result is logged, and the method
        /// returns false once logging fails or a closing commit or rollback throws.
        /// </summary>
        private static bool SetAddService(ref XmlDocument config)
        {
            // Set the file for transfer based on the configuration file
            int functionReturnValue = 0;

            string LocalObject = null;
            string errStr = null;
            string errKey = null;
            // iMode is declared outside the loop because the commit check after the loop reads
            // whatever value the last processed row left in it.
            int iMode = 0;
            int j = 0;
            // bReturnB starts true, and once it turns false the loop stops after the current row
            // and the method returns false.
            bool bReturnB = true;
            // bRollback controls two things: whether the loop stops at the first failed row, and
            // whether the shared transaction may be committed after the loop.
            bool bRollback = false;
            // A test run opens the shared transaction like a rollback run does, but the commit
            // after the loop requires bTestRunFlag to be false, so in this method a test run's
            // changes are only ever rolled back.
            bool bTestRunFlag = false;
            bool isFilesTypesXML = false;
            // _with1 is a second reference to the same XmlDocument as config, so reading a node
            // through either name gives the same result.
            var _with1 = config;
            // Only the Rollback value is trimmed before conversion; the other run flags go to
            // convertStrToBool as read.
            bRollback = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Rollback").InnerText.Trim());
            // The TestRun text is passed to convertStrToBool without trimming, unlike Rollback
            // above.
            bTestRunFlag = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/TestRun").InnerText);
            // FilesTypes is read as a number through DTWStringToInt and compared with the XML
            // member of DataSourceFormatEnum.
            isFilesTypesXML = (config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText.DTWStringToInt() == (int)modFileExtractor.DataSourceFormatEnum.XML);
            // Import and Update together give the update-or-add behaviour chosen in the loop.
            // Either one alone gives pure adds or pure updates. With neither set, iMode is not set
            // to 1 or 2 for a row.
            bool bImportFlag = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Import").InnerText);
            // This Update flag comes from the configuration and is separate from the class field
            // iUpdateFlag that the setup switch below reads.
            bool bUpdateFlag = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/Update").InnerText);
            // The AddAllItems value is passed unchanged as iAddallItems to every
            // SetServiceProperty5 call and to each SetData helper in the loop.
            bool iAddallItems = ClassExtension.convertStrToBool(_with1.SelectSingleNode("Transfer/Run/AddAllItems").InnerText);

            //Display a process dlgProgress
            TotalRecordCount = itemLineArray[1].GetUpperBound(0) - 1;
            // progressMin and TotalRecordCount are locals and fields passed by ref, because
            // SetProgressBoundaries takes its bounds as ref parameters.
            int progressMin = 0;
            // TotalRecordCount counts the data rows, which run from index 2 to the upper bound. An
            // upper bound of 11 gives rows 2..11, so the value is 10.
            dlgProgress.DefInstance.SetProgressBoundaries(ref progressMin, ref TotalRecordCount);
            // Form.Show does not wait for the dialog to close, so the import continues while the
            // progress dialog is displayed.
            dlgProgress.DefInstance.Show();
            // Have to force this because the show does not wait for the form to complete its painting.
            dlgProgress.DefInstance.Refresh();
            string Str1, Str2;
            // iKeyColumns stays 0 for any service whose setup case does not set it. It is
            // forwarded unchanged to SetServiceProperty5 and to the SetData helpers.
            int iKeyColumns = 0;
            // v_keys[0] holds the name of the column whose cell value is passed to
            // SeekServiceDataByKey3 when the loop decides between add and update.
            string[] v_keys = new string[2];
            string BOPropertyStr;
            string BOFilterStr;
            string BOAddFilterStr;
            string BOUpdateFilterStr;
            string sKey;
            // For each row, sKeyvalue, sKeyvalue1 and sKeyID1 collect the cells of the columns
            // named by v_keys[0], BOFilterStr and BOAddFilterStr respectively.
            string sKeyvalue;
            string sKeyvalue1;
            string sKeyID1;
            // Starting from empty strings means an unknown service name produces empty keys rather
            // than null ones. In that case Str1 becomes "<>" and Str2 "</>".
            BOPropertyStr = "";
            BOFilterStr = "";
            BOAddFilterStr = "";
            BOUpdateFilterStr = "";
            sKeyvalue = "";
            sKeyvalue1 = "";
            sKeyID1 = "";
            // Only the setup switch reads LocalObject; the build, save and log switches in the
            // loop read ModMain.cs.m_boName again directly.
            LocalObject = ModMain.cs.m_boName;

            // This switch sets three keys for each service. BOFilterStr names the column compared
            // after an add, and BOAddFilterStr names the column used to fetch a record for update.
            // v_keys[0] names the column passed to SeekServiceDataByKey3, and it follows the
            // global add or update flag.
            switch (LocalObject)
            {
                // iAddFlag and iUpdateFlag, tested in many cases below, are class fields that this
                // method reads but never sets. Dunning terms use Code for the add key, the update
                // key and the existence check alike.
                case "DunningTermsService":
                    {
                        BOPropertyStr = "DunningTerm";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        v_keys[0] = "Code";
                        iKeyColumns = 1;
                        break;
                    }

                // Profit centers use CenterCode for every key, so the same cell identifies the
                // record whether it is added or updated.
                case "ProfitCentersService":
                    {
                        BOPropertyStr = "ProfitCenter";
                        BOFilterStr = "CenterCode";
                        BOAddFilterStr = "CenterCode";
                        v_keys[0] = "CenterCode";
                        // ProfitCenters is the only fixed case here that passes 0 as iKeyColumns;
                        // the value is forwarded unchanged to SetServiceProperty5.
                        iKeyColumns = 0;
                        break;
                    }

                // Predefined texts are added under TextCode but fetched for update by the numeric
                // Numerator. An add result is therefore checked against the TextCode cell, while
                // an update reads the Numerator cell.
                case "PredefinedTextService":
                    {
                        BOPropertyStr = "PredefinedText";
                        BOFilterStr = "TextCode";
                        BOAddFilterStr = "Numerator";
                        // With neither iAddFlag nor iUpdateFlag equal to 1, the existence check
                        // uses the same column as an update.
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "TextCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Numerator";
                        }
                        else
                        {
                            v_keys[0] = "Numerator";
                        }

                        break;
                    }

                // Cash discounts use Code for every key and set iKeyColumns to 1 for
                // SetServiceProperty5.
                case "CashDiscountService":
                    {
                        BOPropertyStr = "CashDiscount";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        v_keys[0] = "Code";
                        iKeyColumns = 1;
                        break;
                    }

                // Distribution rules use FactorCode for every key, so a row's FactorCode cell
                // drives both the existence check and the add comparison.
                case "DistributionRulesService":
                    {
                        BOPropertyStr = "DistributionRule";
                        BOFilterStr = "FactorCode";
                        BOAddFilterStr = "FactorCode";
                        v_keys[0] = "FactorCode";
                        iKeyColumns = 1;
                        break;
                    }


                // The keys are filled in for FIFO revaluation even though the add path for this
                // service throws and the update path only reports an error.
                case "MaterialRevaluationFIFOService":
                    {
                        BOPropertyStr = "MaterialRevaluationFIFO";
                        BOFilterStr = "ItemCode";
                        BOAddFilterStr = "ItemCode";
                        v_keys[0] = "ItemCode";
                        iKeyColumns = 1;
                        break;
                    }

                // DNF code setups are added under DNFCode and fetched for update by the numeric
                // AbsEntry. The existence check uses DNFCode only when iAddFlag is 1.
                case "DNFCodeSetupService":
                    {
                        BOPropertyStr = "DNFCodeSetup";
                        BOFilterStr = "DNFCode";
                        BOAddFilterStr = "AbsEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "DNFCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AbsEntry";
                        }
                        else
                        {
                            v_keys[0] = "AbsEntry";
                        }

                        break;
                    }
                // Interest setups are added under Description and fetched for update by the
                // numeric SequenceNo, so an update row needs a SequenceNo column.
                case "SalesOpportunityInterestsSetupService":
                    {
                        BOPropertyStr = "SalesOpportunityInterestSetup";
                        BOFilterStr = "Description";
                        BOAddFilterStr = "SequenceNo";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Description";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "SequenceNo";
                        }
                        else
                        {
                            v_keys[0] = "SequenceNo";
                        }

                        break;
                    }
                // Source setups follow the same Description and SequenceNo split as interest
                // setups.
                case "SalesOpportunitySourcesSetupService":
                    {
                        BOPropertyStr = "SalesOpportunitySourceSetup";
                        BOFilterStr = "Description";
                        BOAddFilterStr = "SequenceNo";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Description";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "SequenceNo";
                        }
                        else
                        {
                            v_keys[0] = "SequenceNo";
                        }

                        break;
                    }
                // Competitor setups compare their add result by Name and fetch updates by
                // SequenceNo.
                case "SalesOpportunityCompetitorsSetupService":
                    {
                        BOPropertyStr = "SalesOpportunityCompetitorSetup";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "SequenceNo";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "SequenceNo";
                        }
                        else
                        {
                            v_keys[0] = "SequenceNo";
                        }

                        break;
                    }
                // Reason setups compare their add result by Description and fetch updates by
                // SequenceNo.
                case "SalesOpportunityReasonsSetupService":
                    {
                        BOPropertyStr = "SalesOpportunityReasonSetup";
                        BOFilterStr = "Description";
                        BOAddFilterStr = "SequenceNo";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Description";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "SequenceNo";
                        }
                        else
                        {
                            v_keys[0] = "SequenceNo";
                        }

                        break;
                    }
                // Service call statuses compare their add result by Name and fetch updates by the
                // numeric StatusId.
                case "ServiceCallStatusService":
                    {
                        BOPropertyStr = "ServiceCallStatus";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "StatusId";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "StatusId";
                        }
                        else
                        {
                            v_keys[0] = "StatusId";
                        }

                        break;
                    }
                // Problem types compare their add result by Name and fetch updates by the numeric
                // ProblemTypeID.
                case "ServiceCallProblemTypesService":
                    {
                        BOPropertyStr = "ServiceCallProblemType";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "ProblemTypeID";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "ProblemTypeID";
                        }
                        else
                        {
                            v_keys[0] = "ProblemTypeID";
                        }

                        break;
                    }
                // Departments compare their add result by Name and fetch updates by Code, which
                // the update path converts to a number.
                case "DepartmentsService":
                    {
                        BOPropertyStr = "Department";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }
                // Employee role setups compare their add result by Name and fetch updates by the
                // numeric TypeID.
                case "EmployeeRolesSetupService":
                    {
                        BOPropertyStr = "EmployeeRoleSetup";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "TypeID";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "TypeID";
                        }
                        else
                        {
                            v_keys[0] = "TypeID";
                        }

                        break;
                    }
                // Branches compare their add result by Name and fetch updates by Code, which the
                // update path converts to a number.
                case "BranchesService":
                    {
                        BOPropertyStr = "Branch";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }
                // Service call types compare their add result by Name and fetch updates by the
                // numeric CallTypeID.
                case "ServiceCallTypesService":
                    {
                        BOPropertyStr = "ServiceCallType";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "CallTypeID";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "CallTypeID";
                        }
                        else
                        {
                            v_keys[0] = "CallTypeID";
                        }

                        break;
                    }
                // Service call origins compare their add result by Name and fetch updates by the
                // numeric OriginID.
                case "ServiceCallOriginsService":
                    {
                        BOPropertyStr = "ServiceCallOrigin";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "OriginID";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "OriginID";
                        }
                        else
                        {
                            v_keys[0] = "OriginID";
                        }

                        break;
                    }
                // Solution statuses compare their add result by Name and fetch updates by the
                // numeric StatusId.
                case "ServiceCallSolutionStatusService":
                    {
                        BOPropertyStr = "ServiceCallSolutionStatus";
                        BOFilterStr = "Name";
                        BOAddFilterStr = "StatusId";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Name";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "StatusId";
                        }
                        else
                        {
                            v_keys[0] = "StatusId";
                        }

                        break;
                    }

                // All three branches choose Code, so for projects the add and update flags make no
                // difference to the existence-check column.
                case "ProjectsService":
                    {
                        BOPropertyStr = "Project";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }
                case "StatesService":
                    {
                        BOPropertyStr = "State";
                        BOFilterStr = "Code";
                        // "Code Country" is a two-column key. When no single header matches it, it
                        // is rebuilt further down from the first two cells of the row.
                        BOAddFilterStr = "Code Country";
                        // With neither flag equal to 1, the existence check for states uses the
                        // single Code column, not the two-column key that the update branch uses.
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code Country";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }

                // Accrual types use the text Code for every key, so no number conversion happens
                // on their key cells.
                case "AccrualTypesService":
                    {
                        BOPropertyStr = "AccrualType";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }

                // Bank charges allocation codes use the text Code for every key.
                case "BankChargesAllocationCodesService":
                    {
                        BOPropertyStr = "BankChargesAllocationCode";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }

                // Deposits are compared after an add by DepositNumber and fetched for update by
                // AbsEntry. Unlike most cases, the fallback branch uses the add column
                // DepositNumber.
                case "DepositsService":
                    {
                        BOPropertyStr = "Deposit";
                        BOFilterStr = "DepositNumber";
                        BOAddFilterStr = "AbsEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "DepositNumber";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AbsEntry";
                        }
                        else
                        {
                            // This fallback picks DepositNumber when neither iAddFlag nor
                            // iUpdateFlag is 1.
                            v_keys[0] = "DepositNumber";
                        }

                        break;
                    }

                // Report types use TypeCode for every key.
                case "ReportTypesService":
                    {
                        BOPropertyStr = "ReportType";
                        BOFilterStr = "TypeCode";
                        BOAddFilterStr = "TypeCode";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "TypeCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "TypeCode";
                        }
                        else
                        {
                            v_keys[0] = "TypeCode";
                        }

                        break;
                    }

                // Material groups are compared after an add by MaterialGroupCode and fetched for
                // update by AbsEntry, and the fallback branch uses the add column.
                case "MaterialGroupsService":
                    {
                        BOPropertyStr = "MaterialGroup";
                        BOFilterStr = "MaterialGroupCode";
                        BOAddFilterStr = "AbsEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "MaterialGroupCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AbsEntry";
                        }
                        else
                        {
                            v_keys[0] = "MaterialGroupCode";
                        }

                        break;
                    }

                // Payment blocks are compared after an add by PaymentBlockCode and fetched for
                // update by AbsEntry, with the add column as the fallback.
                case "PaymentBlocksService":
                    {
                        BOPropertyStr = "PaymentBlock";
                        BOFilterStr = "PaymentBlockCode";
                        BOAddFilterStr = "AbsEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "PaymentBlockCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AbsEntry";
                        }
                        else
                        {
                            v_keys[0] = "PaymentBlockCode";
                        }

                        break;
                    }

                // Service groups are compared after an add by ServiceGroupCode and fetched for
                // update by AbsEntry, with the add column as the fallback.
                case "ServiceGroupsService":
                    {
                        BOPropertyStr = "ServiceGroup";
                        BOFilterStr = "ServiceGroupCode";
                        BOAddFilterStr = "AbsEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "ServiceGroupCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AbsEntry";
                        }
                        else
                        {
                            v_keys[0] = "ServiceGroupCode";
                        }

                        break;
                    }

                // Tax code determinations use DocEntry for every key. Their add result is checked
                // only for a non-negative DocEntry, not against the cell.
                case "TaxCodeDeterminationsService":
                    {
                        BOPropertyStr = "TaxCodeDetermination";
                        BOFilterStr = "DocEntry";
                        BOAddFilterStr = "DocEntry";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "DocEntry";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "DocEntry";
                        }
                        else
                        {
                            v_keys[0] = "DocEntry";
                        }

                        break;
                    }

                // Blanket agreements use AgreementNo for every key. The add result is checked only
                // for a non-negative number.
                case "BlanketAgreementsService":
                    {
                        BOPropertyStr = "BlanketAgreement";
                        BOFilterStr = "AgreementNo";
                        BOAddFilterStr = "AgreementNo";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "AgreementNo";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "AgreementNo";
                        }
                        else
                        {
                            v_keys[0] = "AgreementNo";
                        }

                        break;
                    }

                // Target groups use the text TargetGroupCode for every key, and the add result is
                // compared with that cell as text.
                case "TargetGroupsService":
                    {
                        BOPropertyStr = "TargetGroup";
                        BOFilterStr = "TargetGroupCode";
                        BOAddFilterStr = "TargetGroupCode";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "TargetGroupCode";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "TargetGroupCode";
                        }
                        else
                        {
                            v_keys[0] = "TargetGroupCode";
                        }

                        break;
                    }

                // Campaigns use CampaignNumber for every key. The add result is checked only for a
                // non-negative number.
                case "CampaignsService":
                    {
                        BOPropertyStr = "Campaign";
                        BOFilterStr = "CampaignNumber";
                        BOAddFilterStr = "CampaignNumber";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "CampaignNumber";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "CampaignNumber";
                        }
                        else
                        {
                            v_keys[0] = "CampaignNumber";
                        }

                        break;
                    }

                // Landed costs use LandedCostNumber for every key. The add result is checked only
                // for a non-negative number.
                case "LandedCostsService":
                    {
                        BOPropertyStr = "LandedCost";
                        BOFilterStr = "LandedCostNumber";
                        BOAddFilterStr = "LandedCostNumber";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "LandedCostNumber";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "LandedCostNumber";
                        }
                        else
                        {
                            v_keys[0] = "LandedCostNumber";
                        }

                        break;
                    }

                // Approval stages use Code for every key. Their update path converts the cell to
                // an integer.
                case "ApprovalStagesService":
                    {
                        BOPropertyStr = "ApprovalStage";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }

                // Approval templates use Code for every key. Their update path converts the cell
                // to an integer.
                case "ApprovalTemplatesService":
                    {
                        BOPropertyStr = "ApprovalTemplate";
                        BOFilterStr = "Code";
                        BOAddFilterStr = "Code";
                        if (iAddFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else if (iUpdateFlag == 1)
                        {
                            v_keys[0] = "Code";
                        }
                        else
                        {
                            v_keys[0] = "Code";
                        }

                        break;
                    }

                // Services not listed above take their root tag and key names from
                // newObjInfomation. An unknown name leaves all of them empty, so no header matches
                // and every key string stays empty.
                default:
                    {

                        // Some services are handled by the later switches but have no case here,
                        // for example NCMCodesSetupService, CountriesService, SeriesService and
                        // GLAccountAdvancedRulesService. They reach this default, and they get
                        // root tags and key names only if newObjInfomation has an entry for them.
                        string BONewName = ModMain.cs.m_boName;

                        if (ClassExtension.newObjInfomation.ContainsKey(BONewName))
                        {
                            // newObjInfomation maps a service name to an entry whose
                            // rootTagInDIXMLSCHEMA is the XML root, whose serviceAddCode is the
                            // add-key column and whose serviceUpdateCode is the update-key column.
                            var newInfo = ClassExtension.newObjInfomation[BONewName];
                            BOPropertyStr = newInfo.rootTagInDIXMLSCHEMA;
                            BOFilterStr = newInfo.serviceAddCode;
                            BOAddFilterStr = newInfo.serviceUpdateCode;
                            if (iAddFlag == 1)
                            {
                                v_keys[0] = BOFilterStr;
                            }
                            else if (iUpdateFlag == 1)
                            {
                                v_keys[0] = BOAddFilterStr;
                            }
                            else
                            {
                                v_keys[0] = BOAddFilterStr;
                            }

                            // Services driven by newObjInfomation always pass iKeyColumns 0 to
                            // SetServiceProperty5.
                            iKeyColumns = 0;
                        }


                        break;
                    }
            }

            // Str1 and Str2 are the opening and closing root tags that SetServiceProperty5 uses to
            // frame the XML it builds for this object.
            Str1 = "<" + BOPropertyStr + ">";
            // For DunningTermsService, Str1 is "<DunningTerm>" and Str2 is "</DunningTerm>". These
            // are fixed here and are not changed by the later BOPropertyStr assignments in the
            // loop.
            Str2 = "</" + BOPropertyStr + ">";

            // One pointer structure from CreatePointer is reused by every SetServiceProperty5 and
            // SetData call in the loop. Only the enhanced discount group path creates its own.
            var pointerArray = modFileExtractor.CreatePointer();
            // These counters and flags are shared with the catch blocks and the final summary, so
            // they are reset once before the first row.
            iCommitFlag = 0;
            // iCommitSucFlag starts at 1 and is set to 0 in this method only when counted
            // successes are moved to the error counts.
            iCommitSucFlag = 1;
            // progressRecordCount counts the rows processed so far, whether they succeeded or
            // failed, and drives the progress bar.
            progressRecordCount = 0;
            AddSucCnt = 0;
            UpdSucCnt = 0;

            // The service, data and params variables are declared once outside the loop. The build
            // switch can then fill them, and the save and log switches later in the same row can
            // read them.
            SAPbobsCOM.DunningTermsService oDunningTermsService = null;
            SAPbobsCOM.DunningTerm oDunningTerm = null;
            SAPbobsCOM.DunningTermParams oDunningTermParams = null;
            SAPbobsCOM.ProfitCentersService oProfitCentersService = null;
            SAPbobsCOM.ProfitCenter oProfitCenter = null;
            SAPbobsCOM.ProfitCenterParams oProfitCenterParams = null;
            SAPbobsCOM.PredefinedTextsService oPredefinedTextsService = null;
            SAPbobsCOM.PredefinedText oPredefinedText = null;
            SAPbobsCOM.PredefinedTextParams oPredefinedTextParams = null;
            SAPbobsCOM.CashDiscountsService oCashDiscountsService = null;
            SAPbobsCOM.CashDiscount oCashDiscount = null;
            SAPbobsCOM.CashDiscountParams oCashDiscountParams = null;
            SAPbobsCOM.NCMCodesSetupService oNCMCodesSetupService = null;
            SAPbobsCOM.NCMCodeSetup oNCMCodeSetup = null;
            SAPbobsCOM.NCMCodeSetupParams oNCMCodeSetupParams = null;
            SAPbobsCOM.DNFCodeSetupService oDNFCodeSetupService = null;
            SAPbobsCOM.DNFCodeSetup oDNFCodeSetup = null;
            SAPbobsCOM.DNFCodeSetupParams oDNFCodeSetupParams = null;
            SAPbobsCOM.DistributionRulesService oDistributionRulesService = null;
            SAPbobsCOM.DistributionRule oDistributionRule = null;
            SAPbobsCOM.DistributionRuleParams oDistributionRuleParams = null;
            SAPbobsCOM.MaterialRevaluationFIFOService oMaterialRevaluationFIFOService = null;
            SAPbobsCOM.MaterialRevaluationFIFOParams oMaterialRevaluationFIFOParams = null;
            SAPbobsCOM.ExternalCallsService oExternalCallsService = null;
            SAPbobsCOM.ProjectsService oProjectsService = null;
            SAPbobsCOM.Project oProject = null;
            SAPbobsCOM.ProjectParams oProjectParams = null;
            SAPbobsCOM.BankStatementsService oBankStatementsService = null;
            SAPbobsCOM.BankStatement oBankStatement = null;
            SAPbobsCOM.BankStatementParams oBankStatementParams = null;
            SAPbobsCOM.CustomsDeclarationService oCustomsDeclarationService = null;
            SAPbobsCOM.CustomsDeclaration oCustomsDeclaration = null;
            SAPbobsCOM.CustomsDeclarationParams oCustomsDeclarationParams = null;
            SAPbobsCOM.AlternativeItemsService oAlternativeItemsService = null;
            SAPbobsCOM.OriginalItem oOriginalItem = null;
            SAPbobsCOM.OriginalItemParams oOriginalItemParams = null;
            SAPbobsCOM.AccountCategoryService oAccountCategoryService = null;
            SAPbobsCOM.AccountCategory oAccountCategory = null;
            SAPbobsCOM.AccountCategoryParams oAccountCategoryParams = null;
            SAPbobsCOM.BOEDocumentTypesService oBOEDocumentTypesService = null;
            SAPbobsCOM.BOEDocumentType oBOEDocumentType = null;
            SAPbobsCOM.BOEDocumentTypeParams oBOEDocumentTypeParams = null;
            SAPbobsCOM.BOEPortfoliosService oBOEPortfoliosService = null;
            SAPbobsCOM.BOEPortfolio oBOEPortfolio = null;
            SAPbobsCOM.BOEPortfolioParams oBOEPortfolioParams = null;
            // This variable is typed as BOEDocumentTypesService although the case that fills it
            // asks for the BOEInstructions service.
            SAPbobsCOM.BOEDocumentTypesService oBOEInstructionService = null;
            SAPbobsCOM.BOEInstruction oBOEInstruction = null;
            SAPbobsCOM.BOEInstructionParams oBOEInstructionParams = null;
            SAPbobsCOM.CountriesService oCountriesService = null;
            SAPbobsCOM.Country oCountry = null;
            SAPbobsCOM.CountryParams oCountryParams = null;
            SAPbobsCOM.SalesOpportunityInterestsSetupService oSalesOpportunityInterestsSetupService = null;
            SAPbobsCOM.SalesOpportunityInterestSetup oSalesOpportunityInterestSetup = null;
            SAPbobsCOM.SalesOpportunityInterestSetupParams oSalesOpportunityInterestSetupParams = null;
            SAPbobsCOM.SalesOpportunitySourcesSetupService oSalesOpportunitySourcesSetupService = null;
            SAPbobsCOM.SalesOpportunitySourceSetup oSalesOpportunitySourceSetup = null;
            SAPbobsCOM.SalesOpportunitySourceSetupParams oSalesOpportunitySourceSetupParams = null;
            SAPbobsCOM.SalesOpportunityCompetitorsSetupService oSalesOpportunityCompetitorsSetupService = null;
            SAPbobsCOM.SalesOpportunityCompetitorSetup oSalesOpportunityCompetitorSetup = null;
            SAPbobsCOM.SalesOpportunityCompetitorSetupParams oSalesOpportunityCompetitorSetupParams = null;
            SAPbobsCOM.SalesOpportunityReasonsSetupService oSalesOpportunityReasonsSetupService = null;
            SAPbobsCOM.SalesOpportunityReasonSetup oSalesOpportunityReasonSetup = null;
            SAPbobsCOM.SalesOpportunityReasonSetupParams oSalesOpportunityReasonSetupParams = null;
            SAPbobsCOM.ServiceCallStatusService oServiceCallStatusService = null;
            SAPbobsCOM.ServiceCallStatus oServiceCallStatus = null;
            SAPbobsCOM.ServiceCallStatusParams oServiceCallStatusParams = null;
            SAPbobsCOM.ServiceCallProblemTypesService oServiceCallProblemTypesService = null;
            SAPbobsCOM.ServiceCallProblemType oServiceCallProblemType = null;
            SAPbobsCOM.ServiceCallProblemTypeParams oServiceCallProblemTypeParams = null;
            SAPbobsCOM.DepartmentsService oDepartmentsService = null;
            SAPbobsCOM.Department oDepartment = null;
            SAPbobsCOM.DepartmentParams oDepartmentParams = null;
            SAPbobsCOM.EmployeeRolesSetupService oEmployeeRolesSetupService = null;
            SAPbobsCOM.EmployeeRoleSetup oEmployeeRoleSetup = null;
            SAPbobsCOM.EmployeeRoleSetupParams oEmployeeRoleSetupParams = null;
            SAPbobsCOM.BranchesService oBranchesService = null;
            SAPbobsCOM.Branch oBranch = null;
            SAPbobsCOM.BranchParams oBranchParams = null;
            SAPbobsCOM.ServiceCallTypesService oServiceCallTypesService = null;
            SAPbobsCOM.ServiceCallType oServiceCallType = null;
            SAPbobsCOM.ServiceCallTypeParams oServiceCallTypeParams = null;
            SAPbobsCOM.ServiceCallOriginsService oServiceCallOriginsService = null;
            SAPbobsCOM.ServiceCallOrigin oServiceCallOrigin = null;
            SAPbobsCOM.ServiceCallOriginParams oServiceCallOriginParams = null;
            SAPbobsCOM.ServiceCallSolutionStatusService oServiceCallSolutionStatusService = null;
            SAPbobsCOM.ServiceCallSolutionStatus oServiceCallSolutionStatus = null;
            SAPbobsCOM.ServiceCallSolutionStatusParams oServiceCallSolutionStatusParams = null;
            SAPbobsCOM.DimensionsService oDimensionsService = null;
            SAPbobsCOM.Dimension oDimension = null;
            SAPbobsCOM.FinancialYearsService oFinancialYearsService = null;
            SAPbobsCOM.FinancialYear oFinancialYear = null;
            SAPbobsCOM.FinancialYearParams oFinancialYearParams = null;
            SAPbobsCOM.SectionsService oSectionsService = null;
            SAPbobsCOM.Section oSection = null;
            SAPbobsCOM.SectionParams oSectionParams = null;
            SAPbobsCOM.StatesService oStatesService = null;
            SAPbobsCOM.State oState = null;
            SAPbobsCOM.StateParams oStateParams = null;
            SAPbobsCOM.SeriesService oSeriesService = null;
            SAPbobsCOM.Series oSeries = null;
            SAPbobsCOM.SeriesParams oSeriesParams = null;
            SAPbobsCOM.ReportLayoutsService oReportLayoutsService = null;
            SAPbobsCOM.ReportLayout oReportLayout = null;
            SAPbobsCOM.ReportLayoutParams oReportLayoutParams = null;
            SAPbobsCOM.AccrualTypesService oAccrualTypesService = null;
            SAPbobsCOM.AccrualType oAccrualType = null;
            SAPbobsCOM.AccrualTypeParams oAccrualTypeParams = null;
            SAPbobsCOM.ActivitiesService oActivitiesService = null;
            SAPbobsCOM.Activity oActivity = null;
            SAPbobsCOM.ActivityParams oActivityParams = null;
            SAPbobsCOM.BankChargesAllocationCodesService oBankChargesAllocationCodesService = null;
            SAPbobsCOM.BankChargesAllocationCode oBankChargesAllocationCode = null;
            SAPbobsCOM.BankChargesAllocationCodeParams oBankChargesAllocationCodeParams = null;
            SAPbobsCOM.DepositsService oDepositsService = null;
            SAPbobsCOM.Deposit oDeposit = null;
            SAPbobsCOM.DepositParams oDepositParams = null;
            SAPbobsCOM.ReportTypesService oReportTypesService = null;
            SAPbobsCOM.ReportType oReportType = null;
            SAPbobsCOM.ReportTypeParams oReportTypeParams = null;
            SAPbobsCOM.MaterialGroupsService oMaterialGroupsService = null;
            SAPbobsCOM.MaterialGroup oMaterialGroup = null;
            SAPbobsCOM.MaterialGroupParams oMaterialGroupParams = null;
            SAPbobsCOM.PaymentBlocksService oPaymentBlocksService = null;
            SAPbobsCOM.PaymentBlock oPaymentBlock = null;
            SAPbobsCOM.PaymentBlockParams oPaymentBlockParams = null;
            SAPbobsCOM.ServiceGroupsService oServiceGroupsService = null;
            SAPbobsCOM.ServiceGroup oServiceGroup = null;
            SAPbobsCOM.ServiceGroupParams oServiceGroupParams = null;
            SAPbobsCOM.TaxCodeDeterminationsService oTaxCodeDeterminationsService = null;
            SAPbobsCOM.TaxCodeDetermination oTaxCodeDetermination = null;
            SAPbobsCOM.TaxCodeDeterminationParams oTaxCodeDeterminationParams = null;
            SAPbobsCOM.BlanketAgreementsService oBlanketAgreementsService = null;
            SAPbobsCOM.BlanketAgreement oBlanketAgreement = null;
            SAPbobsCOM.BlanketAgreementParams oBlanketAgreementParams = null;
            SAPbobsCOM.TargetGroupsService oTargetGroupsService = null;
            SAPbobsCOM.TargetGroup oTargetGroup = null;
            SAPbobsCOM.TargetGroupParams oTargetGroupParams = null;
            SAPbobsCOM.CampaignsService oCampaignsService = null;
            SAPbobsCOM.Campaign oCampaign = null;
            SAPbobsCOM.CampaignParams oCampaignParams = null;
            SAPbobsCOM.LandedCostsService oLandedCostsService = null;
            SAPbobsCOM.LandedCost oLandedCost = null;
            SAPbobsCOM.LandedCostParams oLandedCostParams = null;
            SAPbobsCOM.ApprovalStagesService oApprovalStagesService = null;
            SAPbobsCOM.ApprovalStage oApprovalStage = null;
            SAPbobsCOM.ApprovalStageParams oApprovalStageParams = null;
            SAPbobsCOM.ApprovalTemplatesService oApprovalTemplatesService = null;
            SAPbobsCOM.ApprovalTemplate oApprovalTemplate = null;
            SAPbobsCOM.ApprovalTemplateParams oApprovalTemplateParams = null;
            SAPbobsCOM.GLAccountAdvancedRulesService oGLAccountAdvancedRulesService = null;
            SAPbobsCOM.GLAccountAdvancedRule oGLAccountAdvancedRule = null;
            SAPbobsCOM.GLAccountAdvancedRuleParams oGLAccountAdvancedRuleParams = null;
            SAPbobsCOM.DeterminationCriteriasService oDeterminationCriteriasService = null;
            SAPbobsCOM.DeterminationCriteria oDeterminationCriteria = null;
            SAPbobsCOM.DeterminationCriteriaParams oDeterminationCriteriaParams = null;

            // Row 0 holds the column headers and data starts at index 2, so row 1 is never
            // imported.
            for (j = 2; j <= itemLineArray[1].GetUpperBound(0); j++)
            {
                // Each row runs inside this try. Any exception, whether from Err().Raise, from the
                // DI API or from a .NET parse, is logged for this row, and the loop then continues
                // unless rollback or a logging failure stops it.
                try
                {
                    // Read a line


                    // Get the value of the key fields
                    if (itemLineArray[1][j] != null)
                    {
                        // The key strings are cleared per row; otherwise a null row would reuse
                        // the previous row's keys.
                        sKeyvalue = string.Empty;
                        // Matching headers are found by testing every cell of row 0 with
                        // stringIsinArray against each key name, so a key column may sit anywhere
                        // in the row.
                        sKeyvalue1 = string.Empty;
                        sKeyID1 = string.Empty;
                        //Extract the Columns where the Key Columns is 
                        for (int i = 0; i <= itemLineArray[1][0].GetUpperBound(0); i++)
                        {

                            // Every header that matches contributes its cell followed by a comma,
                            // so a key spread over several columns becomes "A,B".
                            if (itemLineArray[1][0][i].stringIsinArray(v_keys[0]))
                            {
                                // For a row whose single matching cell holds "D01", sKeyvalue
                                // becomes "D01," and the TrimEnd below reduces it to "D01".
                                sKeyvalue += itemLineArray[1][j][i] + ",";
                            }

                            // BOFilterStr, the add-key column, feeds sKeyvalue1. The add switch
                            // later compares this value with the key that the service returns.
                            if (itemLineArray[1][0][i].stringIsinArray(BOFilterStr))
                            {
                                sKeyvalue1 += itemLineArray[1][j][i] + ",";
                            }

                            // BOAddFilterStr, the update-key column, feeds sKeyID1. This value
                            // becomes sKeyvalue before the build switch fetches a record for
                            // update.
                            if (itemLineArray[1][0][i].stringIsinArray(BOAddFilterStr))
                            {
                                sKeyID1 += itemLineArray[1][j][i] + ",";
                            }

                        }

                        // This drops the trailing comma left by the concatenation above; a row
                        // with no matching column yields an empty string.
                        sKeyvalue = sKeyvalue.TrimEnd(new char[] { ',' });
                        // TrimEnd removes only commas. Spaces around a cell value stay in the key,
                        // which is why several lookups below call Trim before converting.
                        sKeyvalue1 = sKeyvalue1.TrimEnd(new char[] { ',' });
                        sKeyID1 = sKeyID1.TrimEnd(new char[] { ',' });

                        // When no header is literally named "Code Country", the key is taken from
                        // columns 0 and 1 joined by a space, for example "NY US".
                        if (string.IsNullOrEmpty(sKeyvalue) && v_keys[0] == "Code Country")
                        {
                            sKeyvalue = itemLineArray[1][j][0] + " " + itemLineArray[1][j][1];
                        }

                        // Among the fixed setup cases, only StatesService sets BOAddFilterStr to
                        // "Code Country", so this fallback builds the state update key from the
                        // first two cells.
                        if (string.IsNullOrEmpty(sKeyID1) && BOAddFilterStr == "Code Country")
                        {
                            sKeyID1 = itemLineArray[1][j][0] + " " + itemLineArray[1][j][1];
                        }

                    }

                    // functionReturnValue is cleared for each row, so a -1 from the previous row
                    // does not mark this one as failed.
                    functionReturnValue = 0;
                    // One transaction covers the whole run in rollback or test mode. It is opened
                    // before the first row and left open, so every later row joins it.
                    if ((bRollback || bTestRunFlag))
                    {
                        // In a run without Rollback or TestRun no transaction is opened here, so
                        // each add or update takes effect on its own.
                        if (!ModMain.vCmp.InTransaction)
                        {
                            ModMain.vCmp.StartTransaction();
                        }
                    }
                    // errKey is emptied so that the logging code for this row appends only this
                    // row's key to it.
                    errKey = "";
                    // iMode 1 means add and 2 means update. Any branch that logs the row itself
                    // sets iMode to 25, which makes the code below skip the service call and the
                    // success log.
                    if (bUpdateFlag && bImportFlag)
                    {
                        // Header, Row and update flag are set, do updates and if there is a missing record then add it
                        iMode = 2;
                        // When both flags are set, a key not found through SeekServiceDataByKey3
                        // turns the update into an add.
                        if ((!SeekServiceDataByKey3(sKeyvalue)))
                        {
                            // With Import and Update both set, a key that SeekServiceDataByKey3
                            // finds keeps iMode at 2, and a key it does not find switches the row
                            // to an add.
                            iMode = 1;
                        }
                    }
                    else if (bImportFlag)
                    {
                        // add flag is set so it's an add
                        iMode = 1;
                    }
                    else if (bUpdateFlag)
                    {
                        // update flag is set so it's an update
                        iMode = 2;
                        // In update-only mode a key that is not found is an error for the row and
                        // never becomes an add.
                        if ((!SeekServiceDataByKey3(sKeyvalue)))
                        {
                            // UDF Master Data not found in database
                            errMsg = "Can not find this object in B1";
                            // Err().Raise throws at once, so control passes to the catch block
                            // with errMsg already set; the next assignment does not run.
                            Information.Err().Raise(1000, null, null);
                            functionReturnValue = -1;
                        }
                    }
                    if (iMode != 25)
                    {

                        // From here on, sKeyvalue holds the update-key value used to fetch
                        // existing records. Line 2826 replaces it with the add key before the add
                        // results are compared.
                        sKeyvalue = sKeyID1;

                        // Update cases that fetch a stored record end early when the fetched key
                        // differs from the row key, leaving the fetched object without the row's
                        // values.
                        switch (ModMain.cs.m_boName)
                        {
                            case "DunningTermsService":
                                {
                                    // The business service and an empty data interface are fetched
                                    // again for every row.
                                    oDunningTermsService = (SAPbobsCOM.DunningTermsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DunningTermsService);
                                    oDunningTerm = (SAPbobsCOM.DunningTerm)oDunningTermsService.GetDataInterface(DunningTermsServiceDataInterfaces.dtsDunningTerm);
                                    // The only difference between the add and update calls below
                                    // is the boolean passed to SetServiceProperty5: true for an
                                    // add, false for an update.
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Add and update both rebuild the object from the XML produced
                                    // for this row, so no existing record is read first in this
                                    // case.
                                    oDunningTerm = (SAPbobsCOM.DunningTerm)oDunningTermsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "ProfitCentersService":
                                {
                                    oProfitCentersService = (SAPbobsCOM.ProfitCentersService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ProfitCentersService);
                                    oProfitCenter = (SAPbobsCOM.ProfitCenter)oProfitCentersService.GetDataInterface(ProfitCentersServiceDataInterfaces.pcsProfitCenter);
                                    if (iMode == 1)
                                    {
                                        // Profit center adds parse a new object from the row XML,
                                        // replacing the empty data interface fetched just above.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oProfitCenter = (SAPbobsCOM.ProfitCenter)oProfitCentersService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // An update fetches the stored record first and then
                                        // overlays the row's XML with FromXMLString, so fields
                                        // missing from the XML keep their stored values.
                                        oProfitCenterParams = (SAPbobsCOM.ProfitCenterParams)oProfitCentersService.GetDataInterface(ProfitCentersServiceDataInterfaces.pcsProfitCenterParams);
                                        // CenterCode is text, so the trimmed key is passed without
                                        // conversion. The row's XML is then overlaid directly on
                                        // the object GetProfitCenter returns.
                                        oProfitCenterParams.CenterCode = sKeyvalue.Trim();
                                        oProfitCenter = oProfitCentersService.GetProfitCenter(oProfitCenterParams);

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oProfitCenter.FromXMLString(errStr);

                                    }

                                    break;
                                }

                            case "PredefinedTextService":
                                {
                                    oPredefinedTextsService = (SAPbobsCOM.PredefinedTextsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.PredefinedTextsService);
                                    oPredefinedText = (SAPbobsCOM.PredefinedText)oPredefinedTextsService.GetDataInterface(PredefinedTextsServiceDataInterfaces.deskstDTOPredfinedText);
                                    if (iMode == 1)
                                    {
                                        // Predefined text adds build the whole object from the row
                                        // XML, with true passed as the add flag.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oPredefinedText = (SAPbobsCOM.PredefinedText)oPredefinedTextsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oPredefinedTextParams = (SAPbobsCOM.PredefinedTextParams)oPredefinedTextsService.GetDataInterface(PredefinedTextsServiceDataInterfaces.deskstPredefinedTextParams);
                                        // The Numerator lookup converts the trimmed key text
                                        // through DTWStringToInt, while the comparison below
                                        // parses the untrimmed key with double.Parse.
                                        oPredefinedTextParams.Numerator = sKeyvalue.Trim().DTWStringToInt();
                                        // For key "12" the lookup asks for Numerator 12, and
                                        // double.Parse gives 12.0, so a fetched text with
                                        // Numerator 12 passes the check and receives the row XML.
                                        oPredefinedText = oPredefinedTextsService.GetPredefinedText(oPredefinedTextParams);

                                        // double.Parse throws FormatException for an empty or
                                        // non-numeric key, and the catch block logs that as a row
                                        // error. If the fetched record's number differs from the
                                        // requested key, the case ends here without applying the
                                        // row's values.
                                        if (oPredefinedText.Numerator != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oPredefinedText.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "CashDiscountService":
                                {
                                    oCashDiscountsService = (SAPbobsCOM.CashDiscountsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.CashDiscountsService);
                                    oCashDiscount = (SAPbobsCOM.CashDiscount)oCashDiscountsService.GetDataInterface(CashDiscountsServiceDataInterfaces.cdsCashDiscount);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Cash discounts are rebuilt entirely from the row XML in both
                                    // modes, so no stored record is read first.
                                    oCashDiscount = (SAPbobsCOM.CashDiscount)oCashDiscountsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "NCMCodesSetupService":
                                {
                                    oNCMCodesSetupService = (SAPbobsCOM.NCMCodesSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.NCMCodesSetupService);
                                    oNCMCodeSetup = (SAPbobsCOM.NCMCodeSetup)oNCMCodesSetupService.GetDataInterface(NCMCodesSetupServiceDataInterfaces.ncmcssNCMCodeSetup);
                                    if (iMode == 1)
                                    {
                                        // NCM code adds build the whole object from the row XML.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oNCMCodeSetup = (SAPbobsCOM.NCMCodeSetup)oNCMCodesSetupService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oNCMCodeSetupParams = (SAPbobsCOM.NCMCodeSetupParams)oNCMCodesSetupService.GetDataInterface(NCMCodesSetupServiceDataInterfaces.ncmcssNCMCodeSetupParams);
                                        // NCM code updates fetch by AbsEntry. The setup switch has
                                        // no NCM case, so this key comes from the newObjInfomation
                                        // entry. Without one, sKeyvalue is empty and double.Parse
                                        // below throws, which logs the row as an error.
                                        oNCMCodeSetupParams.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oNCMCodeSetup = oNCMCodesSetupService.GetNCMCodeSetup(oNCMCodeSetupParams);

                                        // The fetched AbsEntry and the parsed key are compared as
                                        // numbers, so "7" and "7.0" both match entry 7.
                                        if (oNCMCodeSetup.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oNCMCodeSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "DNFCodeSetupService":
                                {
                                    oDNFCodeSetupService = (SAPbobsCOM.DNFCodeSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DNFCodesSetupService);
                                    oDNFCodeSetup = (SAPbobsCOM.DNFCodeSetup)oDNFCodeSetupService.GetDataInterface(DNFCodeSetupServiceDataInterfaces.dncssDNFCodeSetup);

                                    if (iMode == 1)
                                    {
                                        // DNF code adds build the object from the row XML. After
                                        // the add, the DNFCode returned by the service is compared
                                        // with the DNFCode cell.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oDNFCodeSetup = (SAPbobsCOM.DNFCodeSetup)oDNFCodeSetupService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oDNFCodeSetupParams = (SAPbobsCOM.DNFCodeSetupParams)oDNFCodeSetupService.GetDataInterface(DNFCodeSetupServiceDataInterfaces.dncssDNFCodeSetupParams);
                                        // Unlike the other numeric keys, the DNF AbsEntry is
                                        // converted without Trim before DTWStringToInt.
                                        oDNFCodeSetupParams.AbsEntry = sKeyvalue.DTWStringToInt();
                                        oDNFCodeSetup = oDNFCodeSetupService.GetDNFCodeSetup(oDNFCodeSetupParams);

                                        // A fetched AbsEntry that differs from the parsed key ends
                                        // the case before the row XML is applied.
                                        if (oDNFCodeSetup.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oDNFCodeSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "DistributionRulesService":
                                {
                                    oDistributionRulesService = (SAPbobsCOM.DistributionRulesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DistributionRulesService);
                                    oDistributionRule = (SAPbobsCOM.DistributionRule)oDistributionRulesService.GetDataInterface(DistributionRulesServiceDataInterfaces.drsDistributionRule);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Distribution rules are rebuilt from the row XML in both
                                    // modes.
                                    oDistributionRule = (SAPbobsCOM.DistributionRule)oDistributionRulesService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }


                            case "MaterialRevaluationFIFOService":
                                {
                                    oMaterialRevaluationFIFOService = (SAPbobsCOM.MaterialRevaluationFIFOService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.MaterialRevalutionFIFOService);
                                    var oMaterialRevaluationFIFO = (SAPbobsCOM.MaterialRevaluationFIFO)oMaterialRevaluationFIFOService.GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces.mrfsMaterialRevaluationFIFO);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // The object built here for FIFO revaluation is not saved: the
                                    // add switch throws and the update switch passes a message to
                                    // ErrorDealing.
                                    oMaterialRevaluationFIFO = (SAPbobsCOM.MaterialRevaluationFIFO)oMaterialRevaluationFIFOService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "ExternalCallsService":
                                {
                                    oExternalCallsService = (SAPbobsCOM.ExternalCallsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ExternalCallsService);
                                    var oExternalCall = (SAPbobsCOM.ExternalCall)oExternalCallsService.GetDataInterface(ExternalCallsServiceDataInterfaces.ecsExternalCall);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    oExternalCall = (SAPbobsCOM.ExternalCall)oExternalCallsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "ProjectsService":
                                {
                                    oProjectsService = (SAPbobsCOM.ProjectsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ProjectsService);
                                    oProject = (SAPbobsCOM.Project)oProjectsService.GetDataInterface(ProjectsServiceDataInterfaces.psProject);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Project adds build the object from the row XML, and the
                                        // add switch then compares the returned Code with the Code
                                        // cell.
                                        oProject = (SAPbobsCOM.Project)oProjectsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oProjectParams = (SAPbobsCOM.ProjectParams)oProjectsService.GetDataInterface(ProjectsServiceDataInterfaces.psProjectParams);
                                        // Project codes are text, so the trimmed key is passed
                                        // without number conversion.
                                        oProjectParams.Code = sKeyvalue.Trim();
                                        oProject = oProjectsService.GetProject(oProjectParams);

                                        // This comparison is case- and whitespace-sensitive
                                        // against the untrimmed key, while the lookup above used
                                        // the trimmed key.
                                        if (oProject.Code != sKeyvalue)
                                        {
                                            break;
                                        }
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oProject.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "BankStatementsService":
                                {
                                    oBankStatementsService = (SAPbobsCOM.BankStatementsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BankStatementsService);
                                    oBankStatement = (SAPbobsCOM.BankStatement)oBankStatementsService.GetDataInterface(BankStatementsServiceDataInterfaces.bssBankStatement);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Bank statements have no setup case, so their key column
                                    // names come from newObjInfomation or stay empty. Both modes
                                    // rebuild the statement from XML.
                                    oBankStatement = (SAPbobsCOM.BankStatement)oBankStatementsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "CustomsDeclarationService":
                                {
                                    oCustomsDeclarationService = (SAPbobsCOM.CustomsDeclarationService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.CustomsDeclarationService);
                                    oCustomsDeclaration = (SAPbobsCOM.CustomsDeclaration)oCustomsDeclarationService.GetDataInterface(CustomsDeclarationServiceDataInterfaces.cdsCustomsDeclaration);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Customs declarations are rebuilt from the row XML in both
                                    // modes, and the add result is compared by CCDNum.
                                    oCustomsDeclaration = (SAPbobsCOM.CustomsDeclaration)oCustomsDeclarationService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "AlternativeItemsService":
                                {
                                    oAlternativeItemsService = (SAPbobsCOM.AlternativeItemsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.AlternativeItemsService);
                                    oOriginalItem = (SAPbobsCOM.OriginalItem)oAlternativeItemsService.GetDataInterface(AlternativeItemsServiceDataInterfaces.aisOriginalItem);
                                    // The params object fetched here is replaced by the result of
                                    // AddItem in the add switch.
                                    oOriginalItemParams = (SAPbobsCOM.OriginalItemParams)oAlternativeItemsService.GetDataInterface(AlternativeItemsServiceDataInterfaces.aisOriginalItemParams);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }

                                    // Alternative items are rebuilt from XML in both modes. The
                                    // add switch then compares the returned ItemCode with the
                                    // add-key cell.
                                    oOriginalItem = (SAPbobsCOM.OriginalItem)oAlternativeItemsService.GetDataInterfaceFromXMLString(errStr);

                                    break;
                                }

                            case "AccountCategoryService":
                                {
                                    oAccountCategoryService = (SAPbobsCOM.AccountCategoryService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.AccountCategoryService);
                                    oAccountCategory = (SAPbobsCOM.AccountCategory)oAccountCategoryService.GetDataInterface(AccountCategoryServiceDataInterfaces.acsAccountCategory);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Account categories are rebuilt from XML in both modes, and
                                    // the add result is compared numerically by CategoryCode.
                                    oAccountCategory = (SAPbobsCOM.AccountCategory)oAccountCategoryService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "BOEDocumentTypesService":
                                {
                                    oBOEDocumentTypesService = (SAPbobsCOM.BOEDocumentTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BOEDocumentTypesService);
                                    oBOEDocumentType = (SAPbobsCOM.BOEDocumentType)oBOEDocumentTypesService.GetDataInterface(BOEDocumentTypesServiceDataInterfaces.bodtsBOEDocumentType);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // BOE document types are rebuilt from XML in both modes, and
                                    // the add result is compared numerically by DocEntry.
                                    oBOEDocumentType = (SAPbobsCOM.BOEDocumentType)oBOEDocumentTypesService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "BOEPortfoliosService":
                                {
                                    oBOEPortfoliosService = (SAPbobsCOM.BOEPortfoliosService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BOEPortfoliosService);
                                    oBOEPortfolio = (SAPbobsCOM.BOEPortfolio)oBOEPortfoliosService.GetDataInterface(BOEPortfoliosServiceDataInterfaces.bopsBOEPortfolio);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // BOE portfolios are rebuilt from XML in both modes, and the
                                    // add result is compared by PortfolioCode.
                                    oBOEPortfolio = (SAPbobsCOM.BOEPortfolio)oBOEPortfoliosService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "BOEInstructionsService":
                                {
                                    // The BOEInstructions case reaches its service through the
                                    // BOEDocumentTypesService type and data-interface constant.
                                    // Its add and update calls further down use the same type.
                                    oBOEInstructionService = (SAPbobsCOM.BOEDocumentTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BOEInstructionsService);
                                    oBOEInstruction = (SAPbobsCOM.BOEInstruction)oBOEInstructionService.GetDataInterface(BOEDocumentTypesServiceDataInterfaces.bodtsBOEDocumentType);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // The object parsed here is cast to BOEInstruction, and the
                                    // save switches later cast it back to BOEDocumentType for the
                                    // service calls.
                                    oBOEInstruction = (SAPbobsCOM.BOEInstruction)oBOEInstructionService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "CountriesService":
                                {
                                    oCountriesService = (SAPbobsCOM.CountriesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.CountriesService);
                                    oCountry = (SAPbobsCOM.Country)oCountriesService.GetDataInterface(CountriesServiceDataInterfaces.csCountry);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Countries are rebuilt from XML in both modes, and the add
                                    // result is compared by Code.
                                    oCountry = (SAPbobsCOM.Country)oCountriesService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "SalesOpportunityInterestsSetupService":
                                {
                                    oSalesOpportunityInterestsSetupService = (SAPbobsCOM.SalesOpportunityInterestsSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SalesOpportunityInterestsSetupService);
                                    oSalesOpportunityInterestSetup = (SAPbobsCOM.SalesOpportunityInterestSetup)oSalesOpportunityInterestsSetupService.GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces.soisDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Interest setup adds build the object from XML, and the
                                        // add switch then compares the returned Description with
                                        // the Description cell.
                                        oSalesOpportunityInterestSetup = (SAPbobsCOM.SalesOpportunityInterestSetup)oSalesOpportunityInterestsSetupService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oSalesOpportunityInterestSetupParams = (SAPbobsCOM.SalesOpportunityInterestSetupParams)oSalesOpportunityInterestsSetupService.GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces.soisParams);
                                        // SequenceNo is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oSalesOpportunityInterestSetupParams.SequenceNo = sKeyvalue.Trim().DTWStringToInt();
                                        oSalesOpportunityInterestSetup = oSalesOpportunityInterestsSetupService.GetSalesOpportunityInterestSetup(oSalesOpportunityInterestSetupParams);

                                        // A key such as "3" parses to 3.0. A fetched SequenceNo of
                                        // 3 passes, and any other value ends the case.
                                        if (oSalesOpportunityInterestSetup.SequenceNo != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oSalesOpportunityInterestSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "SalesOpportunitySourcesSetupService":
                                {
                                    oSalesOpportunitySourcesSetupService = (SAPbobsCOM.SalesOpportunitySourcesSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SalesOpportunitySourcesSetupService);
                                    oSalesOpportunitySourceSetup = (SAPbobsCOM.SalesOpportunitySourceSetup)oSalesOpportunitySourcesSetupService.GetDataInterface
                                        (SalesOpportunitySourcesSetupServiceDataInterfaces.dataInterface);
                                    if (iMode == 1)
                                    {
                                        // Source setup adds build the object from XML, and the add
                                        // result is compared by Description.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oSalesOpportunitySourceSetup = (SAPbobsCOM.SalesOpportunitySourceSetup)oSalesOpportunitySourcesSetupService.
                                            GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oSalesOpportunitySourceSetupParams = (SAPbobsCOM.SalesOpportunitySourceSetupParams)oSalesOpportunitySourcesSetupService.GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces.
                                            salesOpportunitySourcesSetupParams);
                                        // SequenceNo is numeric, so the trimmed key goes through
                                        // DTWStringToInt.
                                        oSalesOpportunitySourceSetupParams.SequenceNo = sKeyvalue.Trim().DTWStringToInt();
                                        oSalesOpportunitySourceSetup = oSalesOpportunitySourcesSetupService.GetSalesOpportunitySourceSetup(oSalesOpportunitySourceSetupParams);

                                        // The untrimmed key is parsed with double.Parse for this
                                        // comparison, which fails with FormatException on an empty
                                        // key.
                                        if (oSalesOpportunitySourceSetup.SequenceNo != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oSalesOpportunitySourceSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "SalesOpportunityCompetitorsSetupService":
                                {
                                    oSalesOpportunityCompetitorsSetupService = (SAPbobsCOM.SalesOpportunityCompetitorsSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SalesOpportunityCompetitorsSetupService);
                                    oSalesOpportunityCompetitorSetup = (SAPbobsCOM.SalesOpportunityCompetitorSetup)oSalesOpportunityCompetitorsSetupService.GetDataInterface
                                        (SalesOpportunityCompetitorsSetupServiceDataInterfaces.dataInterface);
                                    if (iMode == 1)
                                    {
                                        // Competitor setup adds build the object from XML, and the
                                        // add result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oSalesOpportunityCompetitorSetup = (SAPbobsCOM.SalesOpportunityCompetitorSetup)oSalesOpportunityCompetitorsSetupService.
                                            GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oSalesOpportunityCompetitorSetupParams = (SAPbobsCOM.SalesOpportunityCompetitorSetupParams)oSalesOpportunityCompetitorsSetupService.
                                            GetDataInterface(SalesOpportunityCompetitorsSetupServiceDataInterfaces.salesOpportunitySourcesSetupParams);
                                        // The competitor lookup converts the trimmed SequenceNo
                                        // key the same way as the other sales opportunity setups.
                                        oSalesOpportunityCompetitorSetupParams.SequenceNo = sKeyvalue.Trim().DTWStringToInt();
                                        oSalesOpportunityCompetitorSetup = oSalesOpportunityCompetitorsSetupService.GetSalesOpportunityCompetitorSetup(oSalesOpportunityCompetitorSetupParams);

                                        if (oSalesOpportunityCompetitorSetup.SequenceNo != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oSalesOpportunityCompetitorSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "SalesOpportunityReasonsSetupService":
                                {
                                    oSalesOpportunityReasonsSetupService = (SAPbobsCOM.SalesOpportunityReasonsSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SalesOpportunityReasonsSetupService);
                                    oSalesOpportunityReasonSetup = (SAPbobsCOM.SalesOpportunityReasonSetup)oSalesOpportunityReasonsSetupService.GetDataInterface
                                        (SalesOpportunityReasonsSetupServiceDataInterfaces.dsSalesOpportunityReasonSetup);
                                    if (iMode == 1)
                                    {
                                        // Reason setup adds build the object from XML, and the add
                                        // result is compared by Description.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oSalesOpportunityReasonSetup = (SAPbobsCOM.SalesOpportunityReasonSetup)oSalesOpportunityReasonsSetupService.
                                            GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oSalesOpportunityReasonSetupParams = (SAPbobsCOM.SalesOpportunityReasonSetupParams)oSalesOpportunityReasonsSetupService.GetDataInterface(
                                            SalesOpportunityReasonsSetupServiceDataInterfaces.dsSalesOpportunityReasonSetupParams);
                                        // The same DTWStringToInt result is used for the lookup
                                        // and for the comparison below, so trailing spaces in the
                                        // key do not cause a mismatch.
                                        oSalesOpportunityReasonSetupParams.SequenceNo = sKeyvalue.Trim().DTWStringToInt();
                                        oSalesOpportunityReasonSetup = oSalesOpportunityReasonsSetupService.GetSalesOpportunityReasonSetup(oSalesOpportunityReasonSetupParams);

                                        // This case compares integers on both sides, so no
                                        // double.Parse exception can occur here.
                                        if (oSalesOpportunityReasonSetup.SequenceNo != sKeyvalue.Trim().DTWStringToInt())
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oSalesOpportunityReasonSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ServiceCallStatusService":
                                {
                                    oServiceCallStatusService = (SAPbobsCOM.ServiceCallStatusService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceCallStatusService);
                                    oServiceCallStatus = (SAPbobsCOM.ServiceCallStatus)oServiceCallStatusService.GetDataInterface(ServiceCallStatusServiceDataInterfaces.cssvdsServiceCallStatus);
                                    if (iMode == 1)
                                    {
                                        // Service call status adds build the object from XML, and
                                        // the add result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceCallStatus = (SAPbobsCOM.ServiceCallStatus)oServiceCallStatusService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceCallStatusParams = (SAPbobsCOM.ServiceCallStatusParams)oServiceCallStatusService.GetDataInterface(ServiceCallStatusServiceDataInterfaces.cssvdsServiceCallStatusParams);
                                        // StatusId is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oServiceCallStatusParams.StatusId = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceCallStatus = oServiceCallStatusService.GetServiceCallStatus(oServiceCallStatusParams);

                                        // For key "5", double.Parse gives 5.0. A fetched StatusId
                                        // of 5 passes, and the row XML is then overlaid on the
                                        // fetched status.
                                        if (oServiceCallStatus.StatusId != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceCallStatus.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ServiceCallProblemTypesService":
                                {
                                    oServiceCallProblemTypesService = (SAPbobsCOM.ServiceCallProblemTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceCallProblemTypesService);
                                    oServiceCallProblemType = (SAPbobsCOM.ServiceCallProblemType)oServiceCallProblemTypesService.GetDataInterface(ServiceCallProblemTypesServiceDataInterfaces.cptsvdsServiceCallProblemTypes);
                                    if (iMode == 1)
                                    {
                                        // Problem type adds build the object from XML, and the add
                                        // result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceCallProblemType = (SAPbobsCOM.ServiceCallProblemType)oServiceCallProblemTypesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceCallProblemTypeParams = (SAPbobsCOM.ServiceCallProblemTypeParams)oServiceCallProblemTypesService.GetDataInterface(
                                            ServiceCallProblemTypesServiceDataInterfaces.cptsvdsServiceCallProblemTypesParams);
                                        // ProblemTypeID is numeric, so the trimmed key is
                                        // converted before the lookup.
                                        oServiceCallProblemTypeParams.ProblemTypeID = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceCallProblemType = oServiceCallProblemTypesService.GetServiceCallProblemType(oServiceCallProblemTypeParams);

                                        if (oServiceCallProblemType.ProblemTypeID != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceCallProblemType.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "DepartmentsService":
                                {
                                    oDepartmentsService = (SAPbobsCOM.DepartmentsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DepartmentsService);
                                    oDepartment = (SAPbobsCOM.Department)oDepartmentsService.GetDataInterface(DepartmentsServiceDataInterfaces.dsDepartment);
                                    if (iMode == 1)
                                    {
                                        // Department adds build the object from XML, and the add
                                        // result is compared by Name rather than Code.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oDepartment = (SAPbobsCOM.Department)oDepartmentsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oDepartmentParams = (SAPbobsCOM.DepartmentParams)oDepartmentsService.GetDataInterface(DepartmentsServiceDataInterfaces.dsDepartmentParams);
                                        // Department Code is numeric in the params, so the trimmed
                                        // key is converted with DTWStringToInt.
                                        oDepartmentParams.Code = sKeyvalue.Trim().DTWStringToInt();
                                        oDepartment = oDepartmentsService.GetDepartment(oDepartmentParams);

                                        // The fetched numeric Code is compared with the parsed
                                        // key, so a text code in the cell makes double.Parse throw
                                        // and the row is logged as an error.
                                        if (oDepartment.Code != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oDepartment.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "EmployeeRolesSetupService":
                                {
                                    oEmployeeRolesSetupService = (SAPbobsCOM.EmployeeRolesSetupService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.EmployeeRolesSetupService);
                                    oEmployeeRoleSetup = (SAPbobsCOM.EmployeeRoleSetup)oEmployeeRolesSetupService.GetDataInterface(EmployeeRolesSetupServiceDataInterfaces.ersDataInterface);
                                    if (iMode == 1)
                                    {
                                        // Employee role adds build the object from XML, and the
                                        // add result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oEmployeeRoleSetup = (SAPbobsCOM.EmployeeRoleSetup)oEmployeeRolesSetupService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oEmployeeRoleSetupParams = (SAPbobsCOM.EmployeeRoleSetupParams)oEmployeeRolesSetupService.GetDataInterface(EmployeeRolesSetupServiceDataInterfaces.ersParams);
                                        // TypeID is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oEmployeeRoleSetupParams.TypeID = sKeyvalue.Trim().DTWStringToInt();
                                        oEmployeeRoleSetup = oEmployeeRolesSetupService.GetEmployeeRoleSetup(oEmployeeRoleSetupParams);

                                        if (oEmployeeRoleSetup.TypeID != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oEmployeeRoleSetup.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "BranchesService":
                                {
                                    oBranchesService = (SAPbobsCOM.BranchesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BranchesService);
                                    oBranch = (SAPbobsCOM.Branch)oBranchesService.GetDataInterface(BranchesServiceDataInterfaces.dsBranch);
                                    if (iMode == 1)
                                    {
                                        // Branch adds build the object from XML, and the add
                                        // result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oBranch = (SAPbobsCOM.Branch)oBranchesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oBranchParams = (SAPbobsCOM.BranchParams)oBranchesService.GetDataInterface(BranchesServiceDataInterfaces.dsBranchParams);
                                        // Branch Code is numeric in the params, so the trimmed key
                                        // is converted with DTWStringToInt.
                                        oBranchParams.Code = sKeyvalue.Trim().DTWStringToInt();
                                        oBranch = oBranchesService.GetBranch(oBranchParams);

                                        if (oBranch.Code != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oBranch.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ServiceCallTypesService":
                                {
                                    oServiceCallTypesService = (SAPbobsCOM.ServiceCallTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceCallTypesService);
                                    oServiceCallType = (SAPbobsCOM.ServiceCallType)oServiceCallTypesService.GetDataInterface(ServiceCallTypesServiceDataInterfaces.ctsvdsServiceCallTypes);
                                    if (iMode == 1)
                                    {
                                        // Service call type adds build the object from XML, and
                                        // the add result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceCallType = (SAPbobsCOM.ServiceCallType)oServiceCallTypesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceCallTypeParams = (SAPbobsCOM.ServiceCallTypeParams)oServiceCallTypesService.
                                            GetDataInterface(ServiceCallTypesServiceDataInterfaces.ctsvdsServiceCallTypesParams);
                                        // CallTypeID is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oServiceCallTypeParams.CallTypeID = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceCallType = oServiceCallTypesService.GetServiceCallType(oServiceCallTypeParams);

                                        if (oServiceCallType.CallTypeID != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceCallType.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ServiceCallOriginsService":
                                {
                                    oServiceCallOriginsService = (SAPbobsCOM.ServiceCallOriginsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceCallOriginsService);
                                    oServiceCallOrigin = (SAPbobsCOM.ServiceCallOrigin)oServiceCallOriginsService.GetDataInterface(ServiceCallOriginsServiceDataInterfaces.cosvdsServiceCallOrigin);
                                    if (iMode == 1)
                                    {
                                        // Origin adds build the object from XML, and the add
                                        // result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceCallOrigin = (SAPbobsCOM.ServiceCallOrigin)oServiceCallOriginsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceCallOriginParams = (SAPbobsCOM.ServiceCallOriginParams)oServiceCallOriginsService.GetDataInterface(
                                            ServiceCallOriginsServiceDataInterfaces.cosvdsServiceCallOriginParams);
                                        // OriginID is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oServiceCallOriginParams.OriginID = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceCallOrigin = oServiceCallOriginsService.GetServiceCallOrigin(oServiceCallOriginParams);

                                        if (oServiceCallOrigin.OriginID != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceCallOrigin.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ServiceCallSolutionStatusService":
                                {
                                    oServiceCallSolutionStatusService = (SAPbobsCOM.ServiceCallSolutionStatusService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceCallSolutionStatusService);
                                    oServiceCallSolutionStatus = (SAPbobsCOM.ServiceCallSolutionStatus)oServiceCallSolutionStatusService.GetDataInterface(
                                        ServiceCallSolutionStatusServiceDataInterfaces.cssolvdsServiceCallSolutionStatus);
                                    if (iMode == 1)
                                    {
                                        // Solution status adds build the object from XML, and the
                                        // add result is compared by Name.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceCallSolutionStatus = (SAPbobsCOM.ServiceCallSolutionStatus)oServiceCallSolutionStatusService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceCallSolutionStatusParams = (SAPbobsCOM.ServiceCallSolutionStatusParams)oServiceCallSolutionStatusService.GetDataInterface(
                                            ServiceCallSolutionStatusServiceDataInterfaces.cssolvdsServiceCallSolutionStatusParams);
                                        // StatusId is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oServiceCallSolutionStatusParams.StatusId = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceCallSolutionStatus = oServiceCallSolutionStatusService.GetServiceCallSolutionStatus(oServiceCallSolutionStatusParams);

                                        if (oServiceCallSolutionStatus.StatusId != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceCallSolutionStatus.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "DimensionsService":
                                {
                                    oDimensionsService = (SAPbobsCOM.DimensionsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DimensionsService);
                                    oDimension = (SAPbobsCOM.Dimension)oDimensionsService.GetDataInterface(DimensionsServiceDataInterfaces.dsDimension);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Dimensions are rebuilt from XML in both modes. An add then
                                    // goes to ErrorDealing instead of a service call.
                                    oDimension = (SAPbobsCOM.Dimension)oDimensionsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "FinancialYearsService":
                                {
                                    oFinancialYearsService = (SAPbobsCOM.FinancialYearsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.FinancialYearsService);
                                    oFinancialYear = (SAPbobsCOM.FinancialYear)oFinancialYearsService.GetDataInterface(FinancialYearsServiceDataInterfaces.fydsvFinancialYear);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }

                                    // Financial years are rebuilt from XML in both modes, and the
                                    // add result is compared by Code.
                                    oFinancialYear = (SAPbobsCOM.FinancialYear)oFinancialYearsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "SectionsService":
                                {
                                    oSectionsService = (SAPbobsCOM.SectionsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SectionsService);
                                    oSection = (SAPbobsCOM.Section)oSectionsService.GetDataInterface(SectionsServiceDataInterfaces.sdsSection);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }

                                    // Sections are rebuilt from XML in both modes, and the add
                                    // result is compared by Code.
                                    oSection = (SAPbobsCOM.Section)oSectionsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "StatesService":
                                {
                                    oStatesService = (SAPbobsCOM.StatesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.StatesService);
                                    oState = (SAPbobsCOM.State)oStatesService.GetDataInterface(StatesServiceDataInterfaces.ssState);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // The States case does not read sKeyvalue, because both modes
                                    // rebuild the state from XML. The two-column key matters here
                                    // only for the existence check and the log.
                                    oState = (SAPbobsCOM.State)oStatesService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "SeriesService":
                                {
                                    oSeriesService = (SAPbobsCOM.SeriesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.SeriesService);
                                    oSeries = (SAPbobsCOM.Series)oSeriesService.GetDataInterface(SeriesServiceDataInterfaces.ssSeries);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }
                                    // Series are rebuilt from XML in both modes, and the add
                                    // result is compared numerically with the add-key cell.
                                    oSeries = (SAPbobsCOM.Series)oSeriesService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "ReportLayoutsService":
                                {
                                    oReportLayoutsService = (SAPbobsCOM.ReportLayoutsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ReportLayoutsService);
                                    oReportLayout = (SAPbobsCOM.ReportLayout)oReportLayoutsService.GetDataInterface(ReportLayoutsServiceDataInterfaces.rlsRegularReportLayout);
                                    if (iMode == 1)
                                    {
                                        // For Add Service, set these values at Add
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                    }
                                    else if (iMode == 2)
                                    {
                                        // For update Service, set these values at Update
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                    }

                                    // Report layouts are rebuilt from XML in both modes, and the
                                    // add result is compared by LayoutCode.
                                    oReportLayout = (SAPbobsCOM.ReportLayout)oReportLayoutsService.GetDataInterfaceFromXMLString(errStr);
                                    break;
                                }

                            case "UserMenusService":
                                {

                                    // Not Supported by DI API
                                    break;
                                }


                            case "AlertManagementService":
                                {

                                    // For this service no object is built, and neither later
                                    // switch calls a service method for it.
                                    break;
                                }

                            case "ReportFilterService":
                                {

                                    // For this service no object is built, and neither later
                                    // switch calls a service method for it.
                                    break;
                                }

                            case "CompanyService":
                                {

                                    // CompanyService builds nothing here, and the add switch has
                                    // an empty case for it too.
                                    break;
                                }

                            case "AccrualTypesService":
                                {
                                    oAccrualTypesService = (SAPbobsCOM.AccrualTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.AccrualTypesService);
                                    oAccrualType = (SAPbobsCOM.AccrualType)oAccrualTypesService.GetDataInterface(AccrualTypesServiceDataInterfaces.atsAccrualType);

                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Accrual type adds build the object from XML, and the add
                                        // result is compared by Code.
                                        oAccrualType = (SAPbobsCOM.AccrualType)oAccrualTypesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oAccrualTypeParams = (SAPbobsCOM.AccrualTypeParams)oAccrualTypesService.GetDataInterface(AccrualTypesServiceDataInterfaces.atsAccrualTypeParams);
                                        // Accrual type codes are text, so the trimmed key is
                                        // passed unchanged.
                                        oAccrualTypeParams.Code = sKeyvalue.Trim();
                                        oAccrualType = oAccrualTypesService.GetAccrualType(oAccrualTypeParams);

                                        // The fetched Code must equal the untrimmed key exactly,
                                        // so a cell "AT1 " fetches AT1 but fails this comparison.
                                        if (oAccrualType.Code != sKeyvalue)
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oAccrualType.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "ActivitiesService":
                                {
                                    oActivitiesService = (SAPbobsCOM.ActivitiesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ActivitiesService);
                                    oActivity = (SAPbobsCOM.Activity)oActivitiesService.GetDataInterface(ActivitiesServiceDataInterfaces.atsvdActivity);
                                    if (iMode == 1)
                                    {
                                        // Activity adds build the object from XML. The add switch
                                        // accepts any positive ActivityCode the service returns.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oActivity = (SAPbobsCOM.Activity)oActivitiesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oActivityParams = (SAPbobsCOM.ActivityParams)oActivitiesService.GetDataInterface(ActivitiesServiceDataInterfaces.atsvdActivityParams);
                                        // int.Parse throws on an empty or non-numeric key, which
                                        // sends the row to the catch block.
                                        oActivityParams.ActivityCode = int.Parse(sKeyvalue);
                                        oActivity = oActivitiesService.GetActivity(oActivityParams);

                                        // ToString gives the number without padding. A key "0042"
                                        // that int.Parse turns into 42 therefore fails this
                                        // comparison even when activity 42 is found.
                                        if (oActivity.ActivityCode.ToString() != sKeyvalue)
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oActivity.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "BankChargesAllocationCodesService":
                                {
                                    oBankChargesAllocationCodesService = (SAPbobsCOM.BankChargesAllocationCodesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BankChargesAllocationCodesService);
                                    oBankChargesAllocationCode = (SAPbobsCOM.BankChargesAllocationCode)oBankChargesAllocationCodesService.GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces.bcacsBankChargesAllocationCode);
                                    if (iMode == 1)
                                    {
                                        // Bank charges allocation code adds build the object from
                                        // XML, and the add result is compared by Code.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oBankChargesAllocationCode = (SAPbobsCOM.BankChargesAllocationCode)oBankChargesAllocationCodesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oBankChargesAllocationCodeParams = (SAPbobsCOM.BankChargesAllocationCodeParams)oBankChargesAllocationCodesService.
                                            GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces.bcacsBankChargesAllocationCodeParams);
                                        // The code is text, so the trimmed key is passed without
                                        // conversion.
                                        oBankChargesAllocationCodeParams.Code = sKeyvalue.Trim();
                                        oBankChargesAllocationCode = oBankChargesAllocationCodesService.GetBankChargesAllocationCode(oBankChargesAllocationCodeParams);

                                        if (oBankChargesAllocationCode.Code != sKeyvalue)
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oBankChargesAllocationCode.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "DepositsService":
                                {
                                    oDepositsService = (SAPbobsCOM.DepositsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DepositsService);
                                    oDeposit = (SAPbobsCOM.Deposit)oDepositsService.GetDataInterface(DepositsServiceDataInterfaces.dsDeposit);
                                    if (iMode == 1)
                                    {
                                        // Deposit adds build the object from XML. The add switch
                                        // accepts any positive DepositNumber.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oDeposit = (SAPbobsCOM.Deposit)oDepositsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oDepositParams = (SAPbobsCOM.DepositParams)oDepositsService.GetDataInterface(DepositsServiceDataInterfaces.dsDepositParams);
                                        // Deposits are fetched for update by the numeric AbsEntry
                                        // taken from the update-key column.
                                        oDepositParams.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oDeposit = oDepositsService.GetDeposit(oDepositParams);

                                        if (oDeposit.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oDeposit.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ReportTypesService":
                                {
                                    oReportTypesService = (SAPbobsCOM.ReportTypesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ReportTypesService);
                                    oReportType = (SAPbobsCOM.ReportType)oReportTypesService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportType);
                                    if (iMode == 1)
                                    {
                                        // Report type adds build the object from XML, and the add
                                        // result is compared by TypeCode.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oReportType = (SAPbobsCOM.ReportType)oReportTypesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oReportTypeParams = (SAPbobsCOM.ReportTypeParams)oReportTypesService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsRTParams);
                                        // TypeCode is text, so the trimmed key is passed without
                                        // conversion.
                                        oReportTypeParams.TypeCode = sKeyvalue.Trim();
                                        oReportType = oReportTypesService.GetReportType(oReportTypeParams);

                                        if (oReportType.TypeCode != sKeyvalue)
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oReportType.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "MaterialGroupsService":
                                {
                                    oMaterialGroupsService = (SAPbobsCOM.MaterialGroupsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.MaterialGroupsService);
                                    oMaterialGroup = (SAPbobsCOM.MaterialGroup)oMaterialGroupsService.GetDataInterface(MaterialGroupsServiceDataInterfaces.mgsMaterialGroup);
                                    if (iMode == 1)
                                    {
                                        // Material group adds build the object from XML, and the
                                        // add result is compared by MaterialGroupCode.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oMaterialGroup = (SAPbobsCOM.MaterialGroup)oMaterialGroupsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oMaterialGroupParams = (SAPbobsCOM.MaterialGroupParams)oMaterialGroupsService.GetDataInterface(MaterialGroupsServiceDataInterfaces.mgsMaterialGroupParams);
                                        // Material groups are fetched for update by the numeric
                                        // AbsEntry.
                                        oMaterialGroupParams.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oMaterialGroup = oMaterialGroupsService.GetMaterialGroup(oMaterialGroupParams);

                                        if (oMaterialGroup.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oMaterialGroup.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "PaymentBlocksService":
                                {
                                    oPaymentBlocksService = (SAPbobsCOM.PaymentBlocksService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.PaymentBlocksService);
                                    oPaymentBlock = (SAPbobsCOM.PaymentBlock)oPaymentBlocksService.GetDataInterface(PaymentBlocksServiceDataInterfaces.pbsPaymentBlock);
                                    if (iMode == 1)
                                    {
                                        // Payment block adds build the object from XML, and the
                                        // add result is compared by PaymentBlockCode.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oPaymentBlock = (SAPbobsCOM.PaymentBlock)oPaymentBlocksService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oPaymentBlockParams = (SAPbobsCOM.PaymentBlockParams)oPaymentBlocksService.GetDataInterface(PaymentBlocksServiceDataInterfaces.pbsPaymentBlockParams);
                                        // Payment blocks are fetched for update by the numeric
                                        // AbsEntry.
                                        oPaymentBlockParams.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oPaymentBlock = oPaymentBlocksService.GetPaymentBlock(oPaymentBlockParams);

                                        if (oPaymentBlock.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oPaymentBlock.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "ServiceGroupsService":
                                {
                                    oServiceGroupsService = (SAPbobsCOM.ServiceGroupsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ServiceGroupsService);
                                    oServiceGroup = (SAPbobsCOM.ServiceGroup)oServiceGroupsService.GetDataInterface(ServiceGroupsServiceDataInterfaces.sgsServiceGroup);
                                    if (iMode == 1)
                                    {
                                        // Service group adds build the object from XML, and the
                                        // add result is compared by ServiceGroupCode.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oServiceGroup = (SAPbobsCOM.ServiceGroup)oServiceGroupsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oServiceGroupParams = (SAPbobsCOM.ServiceGroupParams)oServiceGroupsService.GetDataInterface(ServiceGroupsServiceDataInterfaces.sgsServiceGroupParams);
                                        // Service groups are fetched for update by the numeric
                                        // AbsEntry.
                                        oServiceGroupParams.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oServiceGroup = oServiceGroupsService.GetServiceGroup(oServiceGroupParams);

                                        if (oServiceGroup.AbsEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oServiceGroup.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "TaxCodeDeterminationsService":
                                {
                                    oTaxCodeDeterminationsService = (SAPbobsCOM.TaxCodeDeterminationsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.TaxCodeDeterminationsService);
                                    oTaxCodeDetermination = (SAPbobsCOM.TaxCodeDetermination)oTaxCodeDeterminationsService.GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces.tcdsDataInterface);
                                    if (iMode == 1)
                                    {
                                        // Tax code determination adds build the object from XML.
                                        // The add switch accepts any DocEntry of zero or more.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        oTaxCodeDetermination = (SAPbobsCOM.TaxCodeDetermination)oTaxCodeDeterminationsService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oTaxCodeDeterminationParams = (SAPbobsCOM.TaxCodeDeterminationParams)oTaxCodeDeterminationsService.GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces.tcdsParams);
                                        // Tax code determinations are fetched for update by the
                                        // numeric DocEntry.
                                        oTaxCodeDeterminationParams.DocEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oTaxCodeDetermination = oTaxCodeDeterminationsService.GetTaxCodeDetermination(oTaxCodeDeterminationParams);

                                        if (oTaxCodeDetermination.DocEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oTaxCodeDetermination.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "BlanketAgreementsService":
                                {
                                    oBlanketAgreementsService = (SAPbobsCOM.BlanketAgreementsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.BlanketAgreementsService);
                                    oBlanketAgreement = (SAPbobsCOM.BlanketAgreement)oBlanketAgreementsService.GetDataInterface(BlanketAgreementsServiceDataInterfaces.basBlanketAgreement);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Blanket agreement adds build the object from XML and
                                        // then go to AddBlanketAgreement in the add switch.
                                        oBlanketAgreement = (SAPbobsCOM.BlanketAgreement)oBlanketAgreementsService.GetDataInterfaceFromXMLString(errStr);
                                        // For this service the add branch ends here. The
                                        // commit-counter and logging steps that follow belong only
                                        // to the update branch.
                                        break;
                                    }
                                    else if (iMode == 2)
                                    {
                                        oBlanketAgreementParams = (SAPbobsCOM.BlanketAgreementParams)oBlanketAgreementsService.GetDataInterface(BlanketAgreementsServiceDataInterfaces.basBlanketAgreementParams);
                                        // AgreementNo is numeric, so the trimmed key is converted
                                        // before the lookup.
                                        oBlanketAgreementParams.AgreementNo = sKeyvalue.Trim().DTWStringToInt();
                                        oBlanketAgreement = oBlanketAgreementsService.GetBlanketAgreement(oBlanketAgreementParams);

                                        if (oBlanketAgreement.AgreementNo != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        // SetDataBlanketAgreement writes the row directly into the
                                        // fetched object; any non-zero return ends the case.
                                        functionReturnValue = modFileExtractor.SetDataBlanketAgreement(ref oBlanketAgreement, j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        if (functionReturnValue != 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    // Reached only when the update branch ran and
                                    // SetDataBlanketAgreement returned 0.
                                    if ((bRollback || bTestRunFlag))
                                    {
                                        // Under rollback or test mode with iCommitFlag set, every
                                        // success counted so far is moved to the error counts,
                                        // because the shared transaction will not keep them.
                                        if (iCommitFlag == 1)
                                        {
                                            AddErrCnt = AddSucCnt;
                                            UpdErrCnt = UpdSucCnt;
                                            AddSucCnt = 0;
                                            UpdSucCnt = 0;
                                            iCommitSucFlag = 0;
                                            iCommitFlag = 0;
                                        }
                                    }
                                    // In this path the row is logged through LogProcess with
                                    // strSetDataErrMsg as its message, and it is then marked 25 so
                                    // it is not updated or logged again.
                                    if ((iMode == 1 || iMode == 2))
                                    {
                                        errMsg = modFileExtractor.strSetDataErrMsg;
                                        // getOBjectKey2(j) supplies the key text for row j that is
                                        // placed before the tab in the logged message.
                                        errKey = errKey + getOBjectKey2(j);
                                        errMsg = errKey + '\t' + errMsg;
                                        // errStr here is the XML left by the last
                                        // SetServiceProperty5 call, since this update path does
                                        // not build new XML.
                                        errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                                        // A failed LogProcess makes the method stop after this row
                                        // and return false.
                                        if (LogProcess(iMode) == false)
                                        {
                                            bReturnB = false;
                                        }
                                        // iMode 25 makes the code below skip the update call and
                                        // the success log for this row.
                                        iMode = 25;
                                    }

                                    break;
                                }

                            case "TargetGroupsService":
                                {
                                    oTargetGroupsService = (SAPbobsCOM.TargetGroupsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.TargetGroupsService);
                                    oTargetGroup = (SAPbobsCOM.TargetGroup)oTargetGroupsService.GetDataInterface(TargetGroupsServiceDataInterfaces.tgdsDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Target group adds build the object from XML and then go
                                        // to Add in the add switch.
                                        oTargetGroup = (SAPbobsCOM.TargetGroup)oTargetGroupsService.GetDataInterfaceFromXMLString(errStr);
                                        break;
                                    }
                                    else if (iMode == 2)
                                    {
                                        oTargetGroupParams = (SAPbobsCOM.TargetGroupParams)oTargetGroupsService.GetDataInterface(TargetGroupsServiceDataInterfaces.tgdsParams);
                                        // TargetGroupCode is text, so the trimmed key is passed
                                        // without conversion.
                                        oTargetGroupParams.TargetGroupCode = sKeyvalue.Trim();
                                        // The target groups service names its methods Get, Add and
                                        // Update without the object name.
                                        oTargetGroup = oTargetGroupsService.Get(oTargetGroupParams);

                                        if (oTargetGroup.TargetGroupCode != sKeyvalue)
                                        {
                                            break;
                                        }

                                        // Reached only with iMode 2; a non-zero return from
                                        // SetDataTargetGroup ends the case.
                                        functionReturnValue = modFileExtractor.SetDataTargetGroup(ref oTargetGroup, j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        if (functionReturnValue != 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    if ((bRollback || bTestRunFlag))
                                    {
                                        if (iCommitFlag == 1)
                                        {
                                            AddErrCnt = AddSucCnt;
                                            UpdErrCnt = UpdSucCnt;
                                            AddSucCnt = 0;
                                            UpdSucCnt = 0;
                                            iCommitSucFlag = 0;
                                            iCommitFlag = 0;
                                        }
                                    }
                                    if ((iMode == 1 || iMode == 2))
                                    {
                                        // As in the blanket agreement case, a zero return logs
                                        // strSetDataErrMsg for this row and marks it 25.
                                        errMsg = modFileExtractor.strSetDataErrMsg;
                                        errKey = errKey + getOBjectKey2(j);
                                        errMsg = errKey + '\t' + errMsg;
                                        errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                                        if (LogProcess(iMode) == false)
                                        {
                                            bReturnB = false;
                                        }
                                        iMode = 25;
                                    }

                                    break;
                                }

                            case "CampaignsService":
                                {
                                    oCampaignsService = (SAPbobsCOM.CampaignsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.CampaignsService);
                                    oCampaign = (SAPbobsCOM.Campaign)oCampaignsService.GetDataInterface(CampaignsServiceDataInterfaces.csDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Campaign adds build the object from XML. The add switch
                                        // accepts any CampaignNumber of zero or more.
                                        oCampaign = (SAPbobsCOM.Campaign)oCampaignsService.GetDataInterfaceFromXMLString(errStr);
                                        break;
                                    }
                                    else if (iMode == 2)
                                    {
                                        oCampaignParams = (SAPbobsCOM.CampaignParams)oCampaignsService.GetDataInterface(CampaignsServiceDataInterfaces.csParams);
                                        // CampaignNumber is numeric, so the trimmed key is
                                        // converted before the lookup.
                                        oCampaignParams.CampaignNumber = sKeyvalue.Trim().DTWStringToInt();
                                        oCampaign = oCampaignsService.Get(oCampaignParams);

                                        if (oCampaign.CampaignNumber != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        // Reached only with iMode 2; a non-zero return from
                                        // SetDataCampaign ends the case.
                                        functionReturnValue = modFileExtractor.SetDataCampaign(ref oCampaign, j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        if (functionReturnValue != 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    if ((bRollback || bTestRunFlag))
                                    {
                                        if (iCommitFlag == 1)
                                        {
                                            AddErrCnt = AddSucCnt;
                                            UpdErrCnt = UpdSucCnt;
                                            AddSucCnt = 0;
                                            UpdSucCnt = 0;
                                            iCommitSucFlag = 0;
                                            iCommitFlag = 0;
                                        }
                                    }
                                    if ((iMode == 1 || iMode == 2))
                                    {
                                        // A zero return from SetDataCampaign logs strSetDataErrMsg
                                        // for this row and marks it 25.
                                        errMsg = modFileExtractor.strSetDataErrMsg;
                                        errKey = errKey + getOBjectKey2(j);
                                        errMsg = errKey + '\t' + errMsg;
                                        errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                                        if (LogProcess(iMode) == false)
                                        {
                                            bReturnB = false;
                                        }
                                        iMode = 25;
                                    }

                                    break;
                                }

                            case "LandedCostsService":
                                {
                                    oLandedCostsService = (SAPbobsCOM.LandedCostsService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.LandedCostsService);
                                    oLandedCost = (SAPbobsCOM.LandedCost)oLandedCostsService.GetDataInterface(LandedCostsServiceDataInterfaces.lcsDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Landed cost adds build the object from XML. The add
                                        // switch accepts any LandedCostNumber of zero or more.
                                        oLandedCost = (SAPbobsCOM.LandedCost)oLandedCostsService.GetDataInterfaceFromXMLString(errStr);
                                        break;
                                    }
                                    else if (iMode == 2)
                                    {
                                        oLandedCostParams = (SAPbobsCOM.LandedCostParams)oLandedCostsService.GetDataInterface(LandedCostsServiceDataInterfaces.lcsParams);
                                        // LandedCostNumber is numeric, so the trimmed key is
                                        // converted before the lookup.
                                        oLandedCostParams.LandedCostNumber = sKeyvalue.Trim().DTWStringToInt();
                                        oLandedCost = oLandedCostsService.GetLandedCost(oLandedCostParams);

                                        if (oLandedCost.LandedCostNumber != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        // Reached only with iMode 2; a non-zero return from
                                        // SetDataLandedCost ends the case.
                                        functionReturnValue = modFileExtractor.SetDataLandedCost(oLandedCost, j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        if (functionReturnValue != 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    if ((bRollback || bTestRunFlag))
                                    {
                                        if (iCommitFlag == 1)
                                        {
                                            AddErrCnt = AddSucCnt;
                                            UpdErrCnt = UpdSucCnt;
                                            AddSucCnt = 0;
                                            UpdSucCnt = 0;
                                            iCommitSucFlag = 0;
                                            iCommitFlag = 0;
                                        }
                                    }
                                    if ((iMode == 1 || iMode == 2))
                                    {
                                        // A zero return from SetDataLandedCost logs
                                        // strSetDataErrMsg for this row and marks it 25.
                                        errMsg = modFileExtractor.strSetDataErrMsg;
                                        errKey = errKey + getOBjectKey2(j);
                                        errMsg = errKey + '\t' + errMsg;
                                        errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                                        if (LogProcess(iMode) == false)
                                        {
                                            bReturnB = false;
                                        }
                                        iMode = 25;
                                    }

                                    break;
                                }
                            case "ApprovalStagesService":
                                {
                                    oApprovalStagesService = (SAPbobsCOM.ApprovalStagesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ApprovalStagesService);
                                    oApprovalStage = (SAPbobsCOM.ApprovalStage)oApprovalStagesService.GetDataInterface(ApprovalStagesServiceDataInterfaces.asdsDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Approval stage adds build the object from XML. The add
                                        // switch accepts any Code of zero or more.
                                        oApprovalStage = (SAPbobsCOM.ApprovalStage)oApprovalStagesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oApprovalStageParams = (SAPbobsCOM.ApprovalStageParams)oApprovalStagesService.GetDataInterface(ApprovalStagesServiceDataInterfaces.asdsParams);
                                        // The stage Code is numeric in the params, so the trimmed
                                        // key is converted with DTWStringToInt.
                                        oApprovalStageParams.Code = sKeyvalue.Trim().DTWStringToInt();
                                        oApprovalStage = oApprovalStagesService.GetApprovalStage(oApprovalStageParams);

                                        if (oApprovalStage.Code != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oApprovalStage.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            case "ApprovalTemplatesService":
                                {
                                    oApprovalTemplatesService = (SAPbobsCOM.ApprovalTemplatesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.ApprovalTemplatesService);
                                    oApprovalTemplate = (SAPbobsCOM.ApprovalTemplate)oApprovalTemplatesService.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsdsDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Approval template adds build the object from XML. The
                                        // add switch accepts any Code of zero or more.
                                        oApprovalTemplate = (SAPbobsCOM.ApprovalTemplate)oApprovalTemplatesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oApprovalTemplateParams = (SAPbobsCOM.ApprovalTemplateParams)oApprovalTemplatesService.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsdsParams);
                                        // The template Code is numeric in the params, so the
                                        // trimmed key is converted with DTWStringToInt.
                                        oApprovalTemplateParams.Code = sKeyvalue.Trim().DTWStringToInt();
                                        oApprovalTemplate = oApprovalTemplatesService.GetApprovalTemplate(oApprovalTemplateParams);

                                        if (oApprovalTemplate.Code != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oApprovalTemplate.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "GLAccountAdvancedRulesService":
                                {
                                    oGLAccountAdvancedRulesService = (SAPbobsCOM.GLAccountAdvancedRulesService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.GLAccountAdvancedRulesService);
                                    oGLAccountAdvancedRule = (SAPbobsCOM.GLAccountAdvancedRule)oGLAccountAdvancedRulesService.GetDataInterface(GLAccountAdvancedRulesServiceDataInterfaces.ds_gldGLAccountAdvancedRule);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // GL account advanced rule adds build the object from XML.
                                        // The add switch accepts any AbsoluteEntry of zero or
                                        // more.
                                        oGLAccountAdvancedRule = (SAPbobsCOM.GLAccountAdvancedRule)oGLAccountAdvancedRulesService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oGLAccountAdvancedRuleParams = (SAPbobsCOM.GLAccountAdvancedRuleParams)oGLAccountAdvancedRulesService.GetDataInterface(GLAccountAdvancedRulesServiceDataInterfaces.ds_gldGLAccountAdvancedRuleParams);
                                        // Rules are fetched for update by the numeric
                                        // AbsoluteEntry. With no setup case, this key column comes
                                        // from newObjInfomation.
                                        oGLAccountAdvancedRuleParams.AbsoluteEntry = sKeyvalue.Trim().DTWStringToInt();
                                        oGLAccountAdvancedRule = oGLAccountAdvancedRulesService.Get(oGLAccountAdvancedRuleParams);

                                        if (oGLAccountAdvancedRule.AbsoluteEntry != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oGLAccountAdvancedRule.FromXMLString(errStr);
                                    }

                                    break;
                                }

                            case "DeterminationCriteriasService":
                                {
                                    oDeterminationCriteriasService = (SAPbobsCOM.DeterminationCriteriasService)ModMain.vCmp.GetCompanyService().GetBusinessService(ServiceTypes.DeterminationCriteriasService);
                                    oDeterminationCriteria = (SAPbobsCOM.DeterminationCriteria)oDeterminationCriteriasService.GetDataInterface(DeterminationCriteriasServiceDataInterfaces.dmcsDataInterface);
                                    if (iMode == 1)
                                    {
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, true, iAddallItems, config);
                                        // Determination criteria adds build the object from XML in
                                        // this switch.
                                        oDeterminationCriteria = (SAPbobsCOM.DeterminationCriteria)oDeterminationCriteriasService.GetDataInterfaceFromXMLString(errStr);
                                    }
                                    else if (iMode == 2)
                                    {
                                        oDeterminationCriteriaParams = (SAPbobsCOM.DeterminationCriteriaParams)oDeterminationCriteriasService.GetDataInterface(DeterminationCriteriasServiceDataInterfaces.samsDeterminationCriteriaParams);
                                        // Criteria are fetched for update by the numeric DmcId.
                                        oDeterminationCriteriaParams.DmcId = sKeyvalue.Trim().DTWStringToInt();
                                        oDeterminationCriteria = oDeterminationCriteriasService.Get(oDeterminationCriteriaParams);

                                        if (oDeterminationCriteria.DmcId != double.Parse(sKeyvalue))
                                        {
                                            break;
                                        }

                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, false, iAddallItems, config);
                                        oDeterminationCriteria.FromXMLString(errStr);
                                    }

                                    break;
                                }
                            default:
                                {
                                    string BONewName = ModMain.cs.m_boName;

                                    // A service name not in newObjInfomation builds nothing here,
                                    // and errStr keeps its previous value.
                                    if (ClassExtension.newObjInfomation.ContainsKey(BONewName))
                                    {
                                        bool isAdd = true;

                                        var newInfo = ClassExtension.newObjInfomation[BONewName];

                                        // isAdd stays true for any iMode other than 2.
                                        if (iMode == 1)
                                        {
                                            isAdd = true;
                                        }
                                        else if (iMode == 2)
                                        {
                                            isAdd = false;
                                        }
                                        // The XML is built before the discount group branch below,
                                        // so errStr is available for logging whichever path the
                                        // row takes.
                                        errStr = modFileExtractor.SetServiceProperty5(j, pointerArray, Str1, Str2, iKeyColumns, isAdd, iAddallItems, config);

                                        // Enhanced discount groups are updated through
                                        // SetDataDiscountGroup on the fetched object rather than
                                        // through XML.
                                        if (BONewName == "EnhancedDiscountGroupsService" && iMode == 2)
                                        {
                                            var dgServeice = (EnhancedDiscountGroupsService)ModMain.oCmpSrv.GetBusinessService(ServiceTypes.EnhancedDiscountGroupsService);
                                            var dg = (EnhancedDiscountGroup)dgServeice.GetDataInterface(EnhancedDiscountGroupsServiceDataInterfaces.edgsEnhancedDiscountGroup);
                                            var dgParam = (EnhancedDiscountGroupParams)dgServeice.GetDataInterface(EnhancedDiscountGroupsServiceDataInterfaces.edgsEnhancedDiscountGroupParams);
                                            // Discount groups are fetched by the numeric AbsEntry
                                            // taken from the update-key column.
                                            dgParam.AbsEntry = sKeyvalue.Trim().DTWStringToInt();
                                            dg = dgServeice.Get(dgParam);

                                            // The fetched group is stored on the shared newInfo
                                            // entry, so it outlives this row.
                                            newInfo.objDataInterface = dg;

                                            // This comparison is done in integers on both sides,
                                            // so trailing spaces in the key do not cause a
                                            // mismatch.
                                            if (sKeyvalue.Trim().DTWStringToInt() != dg.AbsEntry)
                                            {
                                                break;
                                            }

                                            // A fresh pointer is created for this call instead of
                                            // reusing pointerArray.
                                            var mPointer = modFileExtractor.CreatePointer();
                                            // dg is passed by ref, so SetDataDiscountGroup may
                                            // replace the group object that the update step uses.
                                            functionReturnValue = modFileExtractor.SetDataDiscountGroup(ref dg, j, mPointer, Str1, Str2, iKeyColumns, isAdd, iAddallItems, config);

                                            if (functionReturnValue != 0)
                                            {
                                                break;
                                            }

                                            // Reached only when SetDataDiscountGroup returned 0.
                                            // The throw passes strSetDataErrMsg to the catch
                                            // block, which logs it for this row.
                                            throw new DTWMsgException(modFileExtractor.strSetDataErrMsg);
                                        }


                                        // GetInterfaceFromXMLString receives the mode, the row XML
                                        // and the update key, and prepares newInfo for the Add or
                                        // Update call below.
                                        newInfo.GetInterfaceFromXMLString(iMode, errStr, sKeyvalue);

                                    }

                                    break;
                                }
                        }


                        // The save step is split from the build step above. Each object built
                        // there is committed here by calling the matching service.
                        if (iMode == 2)
                        {

                            switch (ModMain.cs.m_boName)
                            {
                                case "DunningTermsService":
                                    {
                                        // UpdateDunningTerm receives the object parsed from this
                                        // row's XML; no stored record was read for it.
                                        oDunningTermsService.UpdateDunningTerm(oDunningTerm);
                                        break;
                                    }

                                case "ProfitCentersService":
                                    {
                                        // For an update, oProfitCenter is the stored center with
                                        // the row XML overlaid.
                                        oProfitCentersService.UpdateProfitCenter(oProfitCenter);
                                        break;
                                    }

                                case "PredefinedTextService":
                                    {
                                        // If the Numerator check in the build step ended the case
                                        // early, this call receives the fetched text without the
                                        // row XML applied.
                                        oPredefinedTextsService.UpdatePredefinedText(oPredefinedText);
                                        break;
                                    }

                                case "CashDiscountService":
                                    {
                                        // UpdateCashDiscount receives the object parsed entirely
                                        // from the row XML.
                                        oCashDiscountsService.UpdateCashDiscount(oCashDiscount);
                                        break;
                                    }

                                case "NCMCodesSetupService":
                                    {
                                        // UpdateNCMCodeSetup receives the fetched setup, with the
                                        // row XML applied when the AbsEntry check passed.
                                        oNCMCodesSetupService.UpdateNCMCodeSetup(oNCMCodeSetup);
                                        break;
                                    }

                                case "DNFCodeSetupService":
                                    {
                                        // UpdateDNFCodeSetup receives the fetched setup, with the
                                        // row XML applied when the AbsEntry check passed.
                                        oDNFCodeSetupService.UpdateDNFCodeSetup(oDNFCodeSetup);
                                        break;
                                    }

                                case "DistributionRulesService":
                                    {
                                        // UpdateDistributionRule receives the object parsed from
                                        // the row XML.
                                        oDistributionRulesService.UpdateDistributionRule(oDistributionRule);
                                        break;
                                    }

                                // Not Supported by DI API
                                case "MaterialRevaluationFIFOService":
                                    {
                                        // ErrorDealing receives the message instead of a service
                                        // call being made; what it does with it is decided there.
                                        ClassExtension.ErrorDealing("This object cannot be updated.");
                                        break;
                                    }

                                case "ExternalCallsService":
                                    {
                                        break;
                                    }

                                case "ProjectsService":
                                    {
                                        // UpdateProject receives the fetched project, with the row
                                        // XML applied when the Code check passed.
                                        oProjectsService.UpdateProject(oProject);
                                        break;
                                    }

                                case "BankStatementsService":
                                    {
                                        // UpdateBankStatement receives the object parsed from the
                                        // row XML.
                                        oBankStatementsService.UpdateBankStatement(oBankStatement);
                                        break;
                                    }

                                case "CustomsDeclarationService":
                                    {
                                        // UpdateCustomsDeclaration receives the object parsed from
                                        // the row XML.
                                        oCustomsDeclarationService.UpdateCustomsDeclaration(oCustomsDeclaration);
                                        break;
                                    }

                                case "AlternativeItemsService":
                                    {
                                        // UpdateItem receives the original item parsed from the
                                        // row XML.
                                        oAlternativeItemsService.UpdateItem(oOriginalItem);
                                        break;
                                    }

                                case "AccountCategoryService":
                                    {
                                        // UpdateCategory receives the category parsed from the row
                                        // XML.
                                        oAccountCategoryService.UpdateCategory(oAccountCategory);
                                        break;
                                    }

                                case "BOEDocumentTypesService":
                                    {
                                        // UpdateBOEDocumentType receives the object parsed from
                                        // the row XML.
                                        oBOEDocumentTypesService.UpdateBOEDocumentType(oBOEDocumentType);
                                        break;
                                    }

                                case "BOEPortfoliosService":
                                    {
                                        // UpdateBOEPortfolio receives the object parsed from the
                                        // row XML.
                                        oBOEPortfoliosService.UpdateBOEPortfolio(oBOEPortfolio);
                                        break;
                                    }

                                case "BOEInstructionsService":
                                    {
                                        // The instruction object is cast to BOEDocumentType to
                                        // match the method of the service type used for this case.
                                        oBOEInstructionService.UpdateBOEDocumentType((SAPbobsCOM.BOEDocumentType)oBOEInstruction);
                                        break;
                                    }

                                case "CountriesService":
                                    {
                                        // UpdateCountry receives the object parsed from the row
                                        // XML.
                                        oCountriesService.UpdateCountry(oCountry);
                                        break;
                                    }

                                case "SalesOpportunityInterestsSetupService":
                                    {
                                        // The interest setup passed here is the fetched record,
                                        // with the row XML applied when the SequenceNo check
                                        // passed.
                                        oSalesOpportunityInterestsSetupService.UpdateSalesOpportunityInterestSetup(oSalesOpportunityInterestSetup);
                                        break;
                                    }
                                case "SalesOpportunitySourcesSetupService":
                                    {
                                        oSalesOpportunitySourcesSetupService.UpdateSalesOpportunitySourceSetup(oSalesOpportunitySourceSetup);
                                        break;
                                    }
                                case "SalesOpportunityCompetitorsSetupService":
                                    {
                                        oSalesOpportunityCompetitorsSetupService.UpdateSalesOpportunityCompetitorSetup(oSalesOpportunityCompetitorSetup);
                                        break;
                                    }
                                case "SalesOpportunityReasonsSetupService":
                                    {
                                        oSalesOpportunityReasonsSetupService.UpdateSalesOpportunityReasonSetup(oSalesOpportunityReasonSetup);
                                        break;
                                    }
                                case "ServiceCallStatusService":
                                    {
                                        // The status passed here is the fetched record, with the
                                        // row XML applied when the StatusId check passed.
                                        oServiceCallStatusService.UpdateServiceCallStatus(oServiceCallStatus);
                                        break;
                                    }
                                case "ServiceCallProblemTypesService":
                                    {
                                        oServiceCallProblemTypesService.UpdateServiceCallProblemType(oServiceCallProblemType);
                                        break;
                                    }
                                case "DepartmentsService":
                                    {
                                        // The department passed here is the fetched record, with
                                        // the row XML applied when the Code check passed.
                                        oDepartmentsService.UpdateDepartment(oDepartment);
                                        break;
                                    }
                                case "EmployeeRolesSetupService":
                                    {
                                        oEmployeeRolesSetupService.UpdateEmployeeRoleSetup(oEmployeeRoleSetup);
                                        break;
                                    }
                                case "BranchesService":
                                    {
                                        // The branch passed here is the fetched record, with the
                                        // row XML applied when the Code check passed.
                                        oBranchesService.UpdateBranch(oBranch);
                                        break;
                                    }
                                case "ServiceCallTypesService":
                                    {
                                        oServiceCallTypesService.UpdateServiceCallType(oServiceCallType);
                                        break;
                                    }
                                case "ServiceCallOriginsService":
                                    {
                                        oServiceCallOriginsService.UpdateServiceCallOrigin(oServiceCallOrigin);
                                        break;
                                    }
                                case "ServiceCallSolutionStatusService":
                                    {
                                        oServiceCallSolutionStatusService.UpdateServiceCallSolutionStatus(oServiceCallSolutionStatus);
                                        break;
                                    }

                                case "DimensionsService":
                                    {
                                        // UpdateDimension receives the dimension parsed from the
                                        // row XML.
                                        oDimensionsService.UpdateDimension(oDimension);
                                        break;
                                    }

                                case "FinancialYearsService":
                                    {
                                        oFinancialYearsService.UpdateFinancialYear(oFinancialYear);
                                        break;
                                    }

                                case "SectionsService":
                                    {
                                        oSectionsService.UpdateSection(oSection);
                                        break;
                                    }

                                case "StatesService":
                                    {
                                        // UpdateState receives the state parsed from the row XML.
                                        // The two-column key is not part of this call.
                                        oStatesService.UpdateState(oState);
                                        break;
                                    }

                                case "SeriesService":
                                    {
                                        // UpdateSeries receives the series parsed from the row
                                        // XML.
                                        oSeriesService.UpdateSeries(oSeries);
                                        break;
                                    }

                                case "ReportLayoutsService":
                                    {
                                        // UpdateReportLayout receives the layout parsed from the
                                        // row XML.
                                        oReportLayoutsService.UpdateReportLayout(oReportLayout);
                                        break;
                                    }

                                case "UserMenusService":
                                    {
                                        break;
                                    }


                                case "AlertManagementService":
                                    {
                                        break;
                                    }

                                case "ReportFilterService":
                                    {
                                        break;
                                    }

                                case "AccrualTypesService":
                                    {
                                        // UpdateAccrualType receives the fetched type, with the
                                        // row XML applied when the Code check passed.
                                        oAccrualTypesService.UpdateAccrualType(oAccrualType);

                                        break;
                                    }

                                case "ActivitiesService":
                                    {
                                        // UpdateActivity receives the fetched activity, with the
                                        // row XML applied when the ActivityCode check passed.
                                        oActivitiesService.UpdateActivity(oActivity);
                                        break;
                                    }
                                case "BankChargesAllocationCodesService":
                                    {
                                        oBankChargesAllocationCodesService.UpdateBankChargesAllocationCode(oBankChargesAllocationCode);
                                        break;
                                    }
                                case "DepositsService":
                                    {
                                        // UpdateDeposit receives the fetched deposit, with the row
                                        // XML applied when the AbsEntry check passed.
                                        oDepositsService.UpdateDeposit(oDeposit);
                                        break;
                                    }
                                case "ReportTypesService":
                                    {
                                        oReportTypesService.UpdateReportType(oReportType);
                                        break;
                                    }
                                case "MaterialGroupsService":
                                    {
                                        oMaterialGroupsService.UpdateMaterialGroup(oMaterialGroup);
                                        break;
                                    }
                                case "PaymentBlocksService":
                                    {
                                        oPaymentBlocksService.UpdatePaymentBlock(oPaymentBlock);
                                        break;
                                    }
                                case "ServiceGroupsService":
                                    {
                                        oServiceGroupsService.UpdateServiceGroup(oServiceGroup);
                                        break;
                                    }
                                case "TaxCodeDeterminationsService":
                                    {
                                        oTaxCodeDeterminationsService.UpdateTaxCodeDetermination(oTaxCodeDetermination);
                                        break;
                                    }
                                case "BlanketAgreementsService":
                                    {
                                        // Rows reaching this call are those where
                                        // SetDataBlanketAgreement returned non-zero or the
                                        // AgreementNo check ended the case early.
                                        oBlanketAgreementsService.UpdateBlanketAgreement(oBlanketAgreement);
                                        break;
                                    }
                                case "TargetGroupsService":
                                    {
                                        // Rows reaching this call are those where
                                        // SetDataTargetGroup returned non-zero or the code check
                                        // ended the case early.
                                        oTargetGroupsService.Update(oTargetGroup);
                                        break;
                                    }
                                case "CampaignsService":
                                    {
                                        // Rows reaching this call are those where SetDataCampaign
                                        // returned non-zero or the number check ended the case
                                        // early.
                                        oCampaignsService.Update(oCampaign);
                                        break;
                                    }
                                case "LandedCostsService":
                                    {
                                        // Rows reaching this call are those where
                                        // SetDataLandedCost returned non-zero or the number check
                                        // ended the case early.
                                        oLandedCostsService.UpdateLandedCost(oLandedCost);
                                        break;
                                    }
                                case "ApprovalStagesService":
                                    {
                                        oApprovalStagesService.UpdateApprovalStage(oApprovalStage);
                                        break;
                                    }
                                case "ApprovalTemplatesService":
                                    {
                                        oApprovalTemplatesService.UpdateApprovalTemplate(oApprovalTemplate);
                                        break;
                                    }
                                case "GLAccountAdvancedRulesService":
                                    {
                                        // The rules service names its update method Update without
                                        // the object name.
                                        oGLAccountAdvancedRulesService.Update(oGLAccountAdvancedRule);
                                        break;
                                    }
                                case "DeterminationCriteriasService":
                                    {
                                        oDeterminationCriteriasService.Update(oDeterminationCriteria);
                                        break;
                                    }

                                default:
                                    {
                                        string BONewName = ModMain.cs.m_boName;

                                        if (ClassExtension.newObjInfomation.ContainsKey(BONewName))
                                        {
                                            var newInfo = ClassExtension.newObjInfomation[BONewName];
                                            // Update acts on whatever GetInterfaceFromXMLString or
                                            // the discount group branch left on the shared newInfo
                                            // entry for this row.
                                            newInfo.Update();
                                        }
                                        break;
                                    }
                            }

                            // Updates return nothing to check, so success is assumed unless the
                            // row was already marked 25.
                            if (iMode != 25)
                            {
                                // Any exception from the update call above skips this line and
                                // goes to the catch, so reaching it counts the update as
                                // successful.
                                functionReturnValue = 0;
                            }
                            else
                            {
                                functionReturnValue = -1;
                            }
                        }
                        else if ((iMode == 1))
                        {

                            // Adds are verified against the add-key column: the key returned by
                            // the service must equal the value read from the row.
                            sKeyvalue = sKeyvalue1;

                            switch (ModMain.cs.m_boName)
                            {
                                case "DunningTermsService":
                                    {
                                        // AddDunningTerm returns a params object holding the Code
                                        // the service stored, which is checked against the add-key
                                        // cell.
                                        oDunningTermParams = oDunningTermsService.AddDunningTerm(oDunningTerm);
                                        if (iMode != 25)
                                        {
                                            // A mismatch gives -1, and the check below then reads
                                            // the DI API's last error and raises it.
                                            if (oDunningTermParams.Code == sKeyvalue)
                                            {
                                                // For a Code cell "NET30", a returned Code "NET30"
                                                // sets 0, and the row is logged as an add.
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "ProfitCentersService":
                                    {
                                        // AddProfitCenter returns the stored CenterCode, which
                                        // must equal the CenterCode cell as text.
                                        oProfitCenterParams = oProfitCentersService.AddProfitCenter(oProfitCenter);
                                        if (iMode != 25)
                                        {
                                            if (oProfitCenterParams.CenterCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "PredefinedTextService":
                                    {
                                        // AddPredefinedText returns params whose TextCode is
                                        // compared with the TextCode cell.
                                        oPredefinedTextParams = oPredefinedTextsService.AddPredefinedText(oPredefinedText);
                                        if (iMode != 25)
                                        {
                                            if (oPredefinedTextParams.TextCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "CashDiscountService":
                                    {
                                        // AddCashDiscount returns the stored Code, which must
                                        // equal the Code cell.
                                        oCashDiscountParams = oCashDiscountsService.AddCashDiscount(oCashDiscount);
                                        if (iMode != 25)
                                        {
                                            if (oCashDiscountParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "NCMCodesSetupService":
                                    {
                                        // AddNCMCodeSetup returns params whose NCMCode is compared
                                        // with the add-key cell from the newObjInfomation entry.
                                        oNCMCodeSetupParams = oNCMCodesSetupService.AddNCMCodeSetup(oNCMCodeSetup);
                                        if (iMode != 25)
                                        {
                                            if (oNCMCodeSetupParams.NCMCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "DNFCodeSetupService":
                                    {
                                        // AddDNFCodeSetup returns params whose DNFCode is compared
                                        // with the DNFCode cell.
                                        oDNFCodeSetupParams = oDNFCodeSetupService.AddDNFCodeSetup(oDNFCodeSetup);
                                        if (iMode != 25)
                                        {
                                            if (oDNFCodeSetupParams.DNFCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }

                                        break;
                                    }

                                case "DistributionRulesService":
                                    {
                                        // AddDistributionRule returns params whose FactorCode is
                                        // compared with the FactorCode cell.
                                        oDistributionRuleParams = oDistributionRulesService.AddDistributionRule(oDistributionRule);
                                        if (iMode != 25)
                                        {
                                            if (oDistributionRuleParams.FactorCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                // The service only reads FIFO layers; it has no add.
                                case "MaterialRevaluationFIFOService":
                                    {
                                        throw new DTWMsgException("This object cannot be added.");
                                    }

                                case "ExternalCallsService":
                                    {
                                        break;
                                    }

                                case "ProjectsService":
                                    {
                                        // AddProject returns the stored Code, which must equal the
                                        // Code cell exactly, including case.
                                        oProjectParams = oProjectsService.AddProject(oProject);
                                        if (iMode != 25)
                                        {
                                            if (oProjectParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "BankStatementsService":
                                    {
                                        // AddBankStatement returns params whose InternalNumber is
                                        // compared numerically with the add-key cell.
                                        oBankStatementParams = oBankStatementsService.AddBankStatement(oBankStatement);
                                        if (iMode != 25)
                                        {
                                            // double.Parse throws if the add-key column was empty,
                                            // and the row then goes to the catch block.
                                            if (oBankStatementParams.InternalNumber == double.Parse(sKeyvalue))
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "CustomsDeclarationService":
                                    {
                                        // AddCustomsDeclaration returns params whose CCDNum is
                                        // compared with the add-key cell as text.
                                        oCustomsDeclarationParams = oCustomsDeclarationService.AddCustomsDeclaration(oCustomsDeclaration);
                                        if (iMode != 25)
                                        {
                                            if (oCustomsDeclarationParams.CCDNum == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "AlternativeItemsService":
                                    {
                                        // AddItem returns params whose ItemCode is compared with
                                        // the add-key cell as text.
                                        oOriginalItemParams = oAlternativeItemsService.AddItem(oOriginalItem);
                                        if (iMode != 25)
                                        {
                                            if (oOriginalItemParams.ItemCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "AccountCategoryService":
                                    {
                                        // AddCategory returns a numeric CategoryCode, so the
                                        // add-key cell is parsed with double.Parse and throws if
                                        // empty.
                                        oAccountCategoryParams = oAccountCategoryService.AddCategory(oAccountCategory);
                                        if (iMode != 25)
                                        {
                                            if (oAccountCategoryParams.CategoryCode == double.Parse(sKeyvalue))
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "BOEDocumentTypesService":
                                    {
                                        // AddBOEDocumentType returns a numeric DocEntry, which is
                                        // compared with the parsed add-key cell.
                                        oBOEDocumentTypeParams = oBOEDocumentTypesService.AddBOEDocumentType(oBOEDocumentType);
                                        if (iMode != 25)
                                        {
                                            if (oBOEDocumentTypeParams.DocEntry == double.Parse(sKeyvalue))
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "BOEPortfoliosService":
                                    {
                                        // AddBOEPortfolio returns params whose PortfolioCode is
                                        // compared with the add-key cell as text.
                                        oBOEPortfolioParams = oBOEPortfoliosService.AddBOEPortfolio(oBOEPortfolio);
                                        if (iMode != 25)
                                        {
                                            if (oBOEPortfolioParams.PortfolioCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "BOEInstructionsService":
                                    {
                                        // The add result is cast from the type returned by
                                        // AddBOEDocumentType to BOEInstructionParams.
                                        oBOEInstructionParams = (SAPbobsCOM.BOEInstructionParams)oBOEInstructionService.AddBOEDocumentType((SAPbobsCOM.BOEDocumentType)oBOEInstruction);
                                        if (iMode != 25)
                                        {
                                            if (oBOEInstructionParams.InstructionCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "CountriesService":
                                    {
                                        // AddCountry returns params whose Code is compared with
                                        // the add-key cell as text.
                                        oCountryParams = oCountriesService.AddCountry(oCountry);
                                        if (iMode != 25)
                                        {
                                            if (oCountryParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "SalesOpportunityInterestsSetupService":
                                    {
                                        // AddSalesOpportunityInterestSetup returns params whose
                                        // Description is compared with the Description cell.
                                        oSalesOpportunityInterestSetupParams = oSalesOpportunityInterestsSetupService.AddSalesOpportunityInterestSetup(oSalesOpportunityInterestSetup);
                                        if (iMode != 25)
                                        {
                                            if (oSalesOpportunityInterestSetupParams.Description == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "SalesOpportunitySourcesSetupService":
                                    {
                                        // The source setup add is checked against the Description
                                        // cell, not against the SequenceNo the service assigns.
                                        oSalesOpportunitySourceSetupParams = oSalesOpportunitySourcesSetupService.AddSalesOpportunitySourceSetup(oSalesOpportunitySourceSetup);
                                        if (iMode != 25)
                                        {
                                            if (oSalesOpportunitySourceSetupParams.Description == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "SalesOpportunityCompetitorsSetupService":
                                    {
                                        // The competitor setup add is checked against the Name
                                        // cell.
                                        oSalesOpportunityCompetitorSetupParams = oSalesOpportunityCompetitorsSetupService.AddSalesOpportunityCompetitorSetup(oSalesOpportunityCompetitorSetup);
                                        if (iMode != 25)
                                        {
                                            if (oSalesOpportunityCompetitorSetupParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "SalesOpportunityReasonsSetupService":
                                    {
                                        // The reason setup add is checked against the Description
                                        // cell.
                                        oSalesOpportunityReasonSetupParams = oSalesOpportunityReasonsSetupService.AddSalesOpportunityReasonSetup(oSalesOpportunityReasonSetup);
                                        if (iMode != 25)
                                        {
                                            if (oSalesOpportunityReasonSetupParams.Description == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ServiceCallStatusService":
                                    {
                                        // The service call status add is checked against the Name
                                        // cell.
                                        oServiceCallStatusParams = oServiceCallStatusService.AddServiceCallStatus(oServiceCallStatus);
                                        if (iMode != 25)
                                        {
                                            if (oServiceCallStatusParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ServiceCallProblemTypesService":
                                    {
                                        // The problem type add is checked against the Name cell.
                                        oServiceCallProblemTypeParams = oServiceCallProblemTypesService.AddServiceCallProblemType(oServiceCallProblemType);
                                        if (iMode != 25)
                                        {
                                            if (oServiceCallProblemTypeParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "DepartmentsService":
                                    {
                                        // The department add is checked against the Name cell,
                                        // even though updates fetch by the numeric Code.
                                        oDepartmentParams = oDepartmentsService.AddDepartment(oDepartment);
                                        if (iMode != 25)
                                        {
                                            if (oDepartmentParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "EmployeeRolesSetupService":
                                    {
                                        // The employee role add is checked against the Name cell.
                                        oEmployeeRoleSetupParams = oEmployeeRolesSetupService.AddEmployeeRoleSetup(oEmployeeRoleSetup);
                                        if (iMode != 25)
                                        {
                                            if (oEmployeeRoleSetupParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "BranchesService":
                                    {
                                        // The branch add is checked against the Name cell, even
                                        // though updates fetch by the numeric Code.
                                        oBranchParams = oBranchesService.AddBranch(oBranch);
                                        if (iMode != 25)
                                        {
                                            if (oBranchParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ServiceCallTypesService":
                                    {
                                        // The service call type add is checked against the Name
                                        // cell.
                                        oServiceCallTypeParams = oServiceCallTypesService.AddServiceCallType(oServiceCallType);
                                        if (iMode != 25)
                                        {
                                            if (oServiceCallTypeParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ServiceCallOriginsService":
                                    {
                                        // The origin add is checked against the Name cell.
                                        oServiceCallOriginParams = oServiceCallOriginsService.AddServiceCallOrigin(oServiceCallOrigin);
                                        if (iMode != 25)
                                        {
                                            if (oServiceCallOriginParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ServiceCallSolutionStatusService":
                                    {
                                        // The solution status add is checked against the Name
                                        // cell.
                                        oServiceCallSolutionStatusParams = oServiceCallSolutionStatusService.AddServiceCallSolutionStatus(oServiceCallSolutionStatus);
                                        if (iMode != 25)
                                        {
                                            if (oServiceCallSolutionStatusParams.Name == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "DimensionsService":
                                    {
                                        // No dimension is added. functionReturnValue stays at the
                                        // 0 set for the row unless ErrorDealing throws.
                                        ClassExtension.ErrorDealing("You cannot add dimensions.");
                                        break;
                                    }

                                case "FinancialYearsService":
                                    {
                                        // AddFinancialYear returns params whose Code is compared
                                        // with the add-key cell.
                                        oFinancialYearParams = oFinancialYearsService.AddFinancialYear(oFinancialYear);
                                        if (iMode != 25)
                                        {
                                            if (oFinancialYearParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "SectionsService":
                                    {
                                        // AddSection returns params whose Code is compared with
                                        // the add-key cell.
                                        oSectionParams = oSectionsService.AddSection(oSection);
                                        if (iMode != 25)
                                        {
                                            if (oSectionParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "StatesService":
                                    {
                                        // AddState returns the stored Code, which is compared with
                                        // the single Code cell; the country is not part of this
                                        // check.
                                        oStateParams = oStatesService.AddState(oState);
                                        if (iMode != 25)
                                        {
                                            if (oStateParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "SeriesService":
                                    {
                                        // AddSeries returns a numeric Series, so the add-key cell
                                        // is parsed with double.Parse.
                                        oSeriesParams = oSeriesService.AddSeries(oSeries);
                                        if (iMode != 25)
                                        {
                                            if (oSeriesParams.Series == double.Parse(sKeyvalue))
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "ReportLayoutsService":
                                    {

                                        // AddReportLayout returns params whose LayoutCode is
                                        // compared with the add-key cell.
                                        oReportLayoutParams = oReportLayoutsService.AddReportLayout(oReportLayout);
                                        if (iMode != 25)
                                        {
                                            if (oReportLayoutParams.LayoutCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                // Not Supported by DI API
                                case "UserMenusService":
                                    {
                                        break;
                                    }

                                case "AlertManagementService":
                                    {

                                        break;
                                    }
                                case "ReportFilterService":
                                    {

                                        break;
                                    }
                                // Not Supported by DI API
                                case "CompanyService":
                                    {

                                        break;
                                    }

                                case "AccrualTypesService":
                                    {
                                        // AddAccrualType returns params whose Code is compared
                                        // with the Code cell as text.
                                        oAccrualTypeParams = oAccrualTypesService.AddAccrualType(oAccrualType);
                                        if (iMode != 25)
                                        {
                                            if (oAccrualTypeParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "ActivitiesService":
                                    {
                                        // The file's value is not used to check activity adds;
                                        // only the returned ActivityCode is checked.
                                        oActivityParams = oActivitiesService.AddActivity(oActivity);
                                        if (iMode != 25)
                                        {
                                            // The activity number is assigned on add, so any
                                            // positive number counts as success instead of a
                                            // comparison with the file.
                                            if (oActivityParams.ActivityCode > 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "BankChargesAllocationCodesService":
                                    {
                                        oBankChargesAllocationCodeParams = oBankChargesAllocationCodesService.AddBankChargesAllocationCode(oBankChargesAllocationCode);
                                        if (iMode != 25)
                                        {
                                            if (oBankChargesAllocationCodeParams.Code == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "DepositsService":
                                    {
                                        oDepositParams = oDepositsService.AddDeposit(oDeposit);
                                        if (iMode != 25)
                                        {
                                            // Deposit numbers are assigned on add, so any positive
                                            // DepositNumber counts as success instead of a
                                            // comparison with the file.
                                            if (oDepositParams.DepositNumber > 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ReportTypesService":
                                    {
                                        oReportTypeParams = oReportTypesService.AddReportType(oReportType);
                                        if (iMode != 25)
                                        {
                                            if (oReportTypeParams.TypeCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "MaterialGroupsService":
                                    {
                                        // AddMaterialGroup returns params whose MaterialGroupCode
                                        // is compared with the MaterialGroupCode cell.
                                        oMaterialGroupParams = oMaterialGroupsService.AddMaterialGroup(oMaterialGroup);
                                        if (iMode != 25)
                                        {
                                            if (oMaterialGroupParams.MaterialGroupCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "PaymentBlocksService":
                                    {
                                        // AddPaymentBlock returns params whose PaymentBlockCode is
                                        // compared with the PaymentBlockCode cell.
                                        oPaymentBlockParams = oPaymentBlocksService.AddPaymentBlock(oPaymentBlock);
                                        if (iMode != 25)
                                        {
                                            if (oPaymentBlockParams.PaymentBlockCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "ServiceGroupsService":
                                    {
                                        // AddServiceGroup returns params whose ServiceGroupCode is
                                        // compared with the ServiceGroupCode cell.
                                        oServiceGroupParams = oServiceGroupsService.AddServiceGroup(oServiceGroup);
                                        if (iMode != 25)
                                        {
                                            if (oServiceGroupParams.ServiceGroupCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "TaxCodeDeterminationsService":
                                    {
                                        oTaxCodeDeterminationParams = oTaxCodeDeterminationsService.AddTaxCodeDetermination(oTaxCodeDetermination);
                                        if (iMode != 25)
                                        {
                                            // This check accepts a returned DocEntry of zero or
                                            // more.
                                            if (oTaxCodeDeterminationParams.DocEntry >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "BlanketAgreementsService":
                                    {
                                        oBlanketAgreementParams = oBlanketAgreementsService.AddBlanketAgreement(oBlanketAgreement);
                                        if (iMode != 25)
                                        {
                                            // Any AgreementNo of zero or more counts as success,
                                            // so the AgreementNo cell is not compared.
                                            if (oBlanketAgreementParams.AgreementNo >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "TargetGroupsService":
                                    {
                                        // The target group add is checked against the text
                                        // TargetGroupCode cell.
                                        oTargetGroupParams = oTargetGroupsService.Add(oTargetGroup);
                                        if (iMode != 25)
                                        {
                                            if (oTargetGroupParams.TargetGroupCode == sKeyvalue)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "CampaignsService":
                                    {
                                        oCampaignParams = oCampaignsService.Add(oCampaign);
                                        if (iMode != 25)
                                        {
                                            // Any CampaignNumber of zero or more counts as
                                            // success.
                                            if (oCampaignParams.CampaignNumber >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "LandedCostsService":
                                    {
                                        oLandedCostParams = oLandedCostsService.AddLandedCost(oLandedCost);
                                        if (iMode != 25)
                                        {
                                            // Any LandedCostNumber of zero or more counts as
                                            // success.
                                            if (oLandedCostParams.LandedCostNumber >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ApprovalStagesService":
                                    {
                                        oApprovalStageParams = oApprovalStagesService.AddApprovalStage(oApprovalStage);
                                        if (iMode != 25)
                                        {
                                            // Any returned stage Code of zero or more counts as
                                            // success.
                                            if (oApprovalStageParams.Code >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }
                                case "ApprovalTemplatesService":
                                    {
                                        oApprovalTemplateParams = oApprovalTemplatesService.AddApprovalTemplate(oApprovalTemplate);
                                        if (iMode != 25)
                                        {
                                            // Any returned template Code of zero or more counts as
                                            // success.
                                            if (oApprovalTemplateParams.Code >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                case "GLAccountAdvancedRulesService":
                                    {
                                        oGLAccountAdvancedRuleParams = oGLAccountAdvancedRulesService.Add(oGLAccountAdvancedRule);
                                        if (iMode != 25)
                                        {
                                            // Any returned AbsoluteEntry of zero or more counts as
                                            // success.
                                            if (oGLAccountAdvancedRuleParams.AbsoluteEntry >= 0)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        else
                                        {
                                            functionReturnValue = -1;
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        string BONewName = ModMain.cs.m_boName;

                                        if (ClassExtension.newObjInfomation.ContainsKey(BONewName))
                                        {
                                            // A service name missing from newObjInfomation makes
                                            // no call here and leaves functionReturnValue at 0.
                                            var newInfo = ClassExtension.newObjInfomation[BONewName];

                                            // New-style objects report success unless the row was
                                            // already marked 25; Add() failures reach the catch
                                            // block as exceptions.
                                            newInfo.Add();

                                            if (iMode != 25)
                                            {
                                                functionReturnValue = 0;
                                            }
                                            else
                                            {
                                                functionReturnValue = -1;
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    // A row marked 25 has already been logged and is not logged again here.
                    if (iMode != 25)
                    {
                        // A non-zero value at this point comes from an add whose returned key did
                        // not match the file.
                        if (functionReturnValue != 0)
                        {
                            // GetLastError overwrites functionReturnValue with the DI error code
                            // and sets errMsg. The raise then moves to the catch block, which
                            // appends the error description to that message.
                            ModMain.vCmp.GetLastError(out functionReturnValue, out errMsg);
                            Information.Err().Raise(1000, null, null);
                            functionReturnValue = -1;
                        }
                        else
                        {
                            // This switch only builds the success-log text, putting the record's
                            // key into errMsg. The BOPropertyStr and v_keys[0] values set here
                            // carry over to the next row's key extraction, because nothing in the
                            // loop resets them.
                            switch (ModMain.cs.m_boName)
                            {
                                case "DunningTermsService":
                                    {
                                        BOPropertyStr = "DunningTerm";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            // For an update the logged key is sKeyvalue, which at
                                            // this point holds the update-key cell after the
                                            // trailing comma was removed.
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Code returned by
                                            // AddDunningTerm rather than the cell value.
                                            errMsg = oDunningTermParams.Code;
                                        }

                                        break;
                                    }

                                case "ProfitCentersService":
                                    {
                                        BOPropertyStr = "ProfitCenter";
                                        v_keys[0] = "CenterCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the CenterCode returned
                                            // by AddProfitCenter.
                                            errMsg = (oProfitCenterParams.CenterCode);
                                        }

                                        break;
                                    }

                                case "PredefinedTextService":
                                    {
                                        BOPropertyStr = "PredefinedText";
                                        v_keys[0] = "Numerator";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // Adding an empty string turns the numeric Numerator
                                            // into text for the log.
                                            errMsg = (oPredefinedTextParams.Numerator + "");
                                        }

                                        break;
                                    }

                                case "CashDiscountService":
                                    {
                                        BOPropertyStr = "CashDiscount";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Code returned by
                                            // AddCashDiscount.
                                            errMsg = (oCashDiscountParams.Code);
                                        }

                                        break;
                                    }

                                case "NCMCodesSetupService":
                                    {
                                        BOPropertyStr = "NCMCodeSetup";

                                        if (iMode == 2)
                                        {
                                            // For an update the logged key is the AbsEntry cell
                                            // used for the fetch.
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // NCM codes set v_keys[0] only after an add, so an
                                            // update leaves it as it was.
                                            v_keys[0] = "NCMCode";
                                            errMsg = (oNCMCodeSetupParams.NCMCode);
                                        }

                                        break;
                                    }

                                case "DNFCodeSetupService":
                                    {
                                        // This tag is not used to build XML, since Str1 and Str2
                                        // were fixed before the loop.
                                        BOPropertyStr = "DNFCodeSteup";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the DNFCode returned by
                                            // the service.
                                            errMsg = (oDNFCodeSetupParams.DNFCode);
                                            v_keys[0] = "DNFCode";
                                        }

                                        break;
                                    }

                                case "DistributionRulesService":
                                    {
                                        BOPropertyStr = "DistributionRule";
                                        v_keys[0] = "FactorCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the FactorCode returned
                                            // by AddDistributionRule.
                                            errMsg = (oDistributionRuleParams.FactorCode);
                                        }

                                        break;
                                    }

                                case "MaterialRevaluationFIFOService":
                                    {
                                        BOPropertyStr = "MaterialRevaluationFIFO";
                                        v_keys[0] = "ItemCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            errMsg = (oMaterialRevaluationFIFOParams.ItemCode);
                                        }

                                        break;
                                    }

                                case "ExternalCallsService":
                                    {
                                        break;
                                    }

                                case "ProjectsService":
                                    {
                                        BOPropertyStr = "Project";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Code returned by
                                            // AddProject.
                                            errMsg = (oProjectParams.Code);
                                        }

                                        break;
                                    }

                                case "SalesOpportunityInterestsSetupService":
                                    {
                                        BOPropertyStr = "SalesOpportunityInterestSetup";
                                        v_keys[0] = "SequenceNo";
                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the SequenceNo the service
                                            // assigned, not the Description compared above.
                                            errMsg = oSalesOpportunityInterestSetupParams.SequenceNo.ToString();
                                        }

                                        break;
                                    }
                                case "SalesOpportunitySourcesSetupService":
                                    {
                                        BOPropertyStr = "SalesOpportunitySourceSetup";
                                        v_keys[0] = "SequenceNo";
                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the assigned SequenceNo of
                                            // the new source setup.
                                            errMsg = oSalesOpportunitySourceSetupParams.SequenceNo.ToString();
                                        }

                                        break;
                                    }
                                case "SalesOpportunityCompetitorsSetupService":
                                    {
                                        BOPropertyStr = "SalesOpportunityCompetitorSetup";
                                        v_keys[0] = "SequenceNo";
                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the assigned SequenceNo of
                                            // the new competitor setup.
                                            errMsg = oSalesOpportunityCompetitorSetupParams.SequenceNo.ToString();
                                        }

                                        break;
                                    }
                                case "SalesOpportunityReasonsSetupService":
                                    {
                                        BOPropertyStr = "SalesOpportunityReasonSetup";
                                        v_keys[0] = "SequenceNo";
                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the assigned SequenceNo of
                                            // the new reason setup.
                                            errMsg = oSalesOpportunityReasonSetupParams.SequenceNo.ToString();
                                        }

                                        break;
                                    }
                                case "ServiceCallStatusService":
                                    {
                                        BOPropertyStr = "ServiceCallStatus";
                                        v_keys[0] = "Name";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Name returned by
                                            // the service.
                                            errMsg = oServiceCallStatusParams.Name;
                                        }

                                        break;
                                    }
                                case "ServiceCallProblemTypesService":
                                    {
                                        BOPropertyStr = "ServiceCallProblemType";
                                        v_keys[0] = "Name";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            errMsg = oServiceCallProblemTypeParams.Name;
                                        }

                                        break;
                                    }
                                case "DepartmentsService":
                                    {
                                        BOPropertyStr = "Department";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the numeric Code of the new
                                            // department, converted to text.
                                            errMsg = oDepartmentParams.Code.ToString();
                                        }

                                        break;
                                    }
                                case "EmployeeRolesSetupService":
                                    {
                                        BOPropertyStr = "EmployeeRoleSetup";
                                        v_keys[0] = "TypeID";
                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the numeric TypeID of the
                                            // new role, converted to text.
                                            errMsg = oEmployeeRoleSetupParams.TypeID.ToString();
                                        }

                                        break;
                                    }
                                case "BranchesService":
                                    {
                                        BOPropertyStr = "Branch";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the numeric Code of the new
                                            // branch, converted to text.
                                            errMsg = oBranchParams.Code.ToString();
                                        }

                                        break;
                                    }
                                case "ServiceCallTypesService":
                                    {
                                        BOPropertyStr = "ServiceCallType";
                                        v_keys[0] = "Name";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            errMsg = oServiceCallTypeParams.Name;
                                        }

                                        break;
                                    }
                                case "ServiceCallOriginsService":
                                    {
                                        BOPropertyStr = "ServiceCallOrigin";
                                        v_keys[0] = "Name";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            errMsg = oServiceCallOriginParams.Name;
                                        }

                                        break;
                                    }
                                case "ServiceCallSolutionStatusService":
                                    {
                                        BOPropertyStr = "ServiceCallSolutionStatus";
                                        v_keys[0] = "Name";

                                        if (iMode == 2)
                                        {
                                            errMsg = sKeyvalue;
                                        }
                                        else if (iMode == 1)
                                        {
                                            errMsg = oServiceCallSolutionStatusParams.Name;
                                        }

                                        break;
                                    }

                                case "DimensionsService":
                                    {
                                        // Dimension rows leave errMsg as it was for the row, so
                                        // the success line carries no key set here.
                                        break;
                                    }

                                case "StatesService":
                                    {
                                        BOPropertyStr = "State";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the state Code returned
                                            // by AddState, without the country.
                                            errMsg = (oStateParams.Code);
                                        }

                                        break;
                                    }

                                case "UserMenusService":
                                    {

                                        break;
                                    }

                                case "AlertManagementService":
                                    {

                                        break;
                                    }

                                case "ReportFilterService":
                                    {

                                        break;
                                    }

                                case "AccrualTypesService":
                                    {
                                        BOPropertyStr = "AccrualType";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Code returned by
                                            // AddAccrualType.
                                            errMsg = (oAccrualTypeParams.Code);
                                        }

                                        break;
                                    }

                                case "ActivitiesService":
                                    {
                                        BOPropertyStr = "Activity";
                                        v_keys[0] = "ActivityCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the ActivityCode the
                                            // service assigned.
                                            errMsg = (oActivityParams.ActivityCode.ToString());
                                        }

                                        break;
                                    }
                                case "BankChargesAllocationCodesService":
                                    {
                                        BOPropertyStr = "BankChargesAllocationCode";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the Code returned by
                                            // the service.
                                            errMsg = (oBankChargesAllocationCodeParams.Code);
                                        }

                                        break;
                                    }
                                case "DepositsService":
                                    {
                                        BOPropertyStr = "Deposit";
                                        v_keys[0] = "DepositNumber";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the DepositNumber the
                                            // service assigned.
                                            errMsg = (oDepositParams.DepositNumber.ToString());
                                        }

                                        break;
                                    }
                                case "ReportTypesService":
                                    {
                                        BOPropertyStr = "ReportType";
                                        v_keys[0] = "TypeCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the TypeCode returned
                                            // by the service.
                                            errMsg = (oReportTypeParams.TypeCode);
                                        }

                                        break;
                                    }
                                case "MaterialGroupsService":
                                    {
                                        BOPropertyStr = "MaterialGroup";
                                        v_keys[0] = "MaterialGroupCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the MaterialGroupCode
                                            // returned by the service.
                                            errMsg = (oMaterialGroupParams.MaterialGroupCode);
                                        }

                                        break;
                                    }
                                case "PaymentBlocksService":
                                    {
                                        BOPropertyStr = "PaymentBlock";
                                        v_keys[0] = "PaymentBlockCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the PaymentBlockCode
                                            // returned by the service.
                                            errMsg = (oPaymentBlockParams.PaymentBlockCode);
                                        }

                                        break;
                                    }

                                case "ServiceGroupsService":
                                    {
                                        BOPropertyStr = "ServiceGroup";
                                        v_keys[0] = "ServiceGroupCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the ServiceGroupCode
                                            // returned by the service.
                                            errMsg = (oServiceGroupParams.ServiceGroupCode);
                                        }
                                        break;
                                    }

                                case "TaxCodeDeterminationsService":
                                    {
                                        BOPropertyStr = "TaxCodeDetermination";
                                        v_keys[0] = "DocEntry";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the DocEntry the service
                                            // assigned.
                                            errMsg = (oTaxCodeDeterminationParams.DocEntry.ToString());
                                        }

                                        break;
                                    }

                                case "BlanketAgreementsService":
                                    {
                                        BOPropertyStr = "BlanketAgreement";
                                        v_keys[0] = "AgreementNo";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the AgreementNo the service
                                            // assigned.
                                            errMsg = (oBlanketAgreementParams.AgreementNo.ToString());
                                        }

                                        break;
                                    }

                                case "TargetGroupsService":
                                    {
                                        BOPropertyStr = "TargetGroup";
                                        v_keys[0] = "TargetGroupCode";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is the TargetGroupCode
                                            // returned by Add.
                                            errMsg = (oTargetGroupParams.TargetGroupCode);
                                        }

                                        break;
                                    }

                                case "CampaignsService":
                                    {
                                        BOPropertyStr = "Campaign";
                                        v_keys[0] = "CampaignNumber";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the CampaignNumber the
                                            // service assigned.
                                            errMsg = (oCampaignParams.CampaignNumber.ToString());
                                        }

                                        break;
                                    }

                                case "LandedCostsService":
                                    {
                                        BOPropertyStr = "LandedCost";
                                        v_keys[0] = "LandedCostNumber";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the LandedCostNumber the
                                            // service assigned.
                                            errMsg = (oLandedCostParams.LandedCostNumber.ToString());
                                        }
                                        break;
                                    }
                                case "ApprovalStagesService":
                                    {
                                        BOPropertyStr = "ApprovalStage";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the numeric stage Code the
                                            // service assigned.
                                            errMsg = (oApprovalStageParams.Code.ToString());
                                        }
                                        break;
                                    }
                                case "ApprovalTemplatesService":
                                    {
                                        BOPropertyStr = "ApprovalTemplate";
                                        v_keys[0] = "Code";

                                        if (iMode == 2)
                                        {
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the log shows the numeric template Code
                                            // the service assigned.
                                            errMsg = (oApprovalTemplateParams.Code.ToString());
                                        }
                                        break;
                                    }

                                case "GLAccountAdvancedRulesService":
                                    {
                                        BOPropertyStr = "GLAccountAdvancedRule";
                                        v_keys[0] = "Code";

                                        // GL advanced rules set the key column by mode:
                                        // "AbsoluteEntry" for an update and "Code" for an add.
                                        if (iMode == 2)
                                        {
                                            v_keys[0] = "AbsoluteEntry";
                                            errMsg = (sKeyvalue);
                                        }
                                        else if (iMode == 1)
                                        {
                                            // For an add the logged key is read from the data
                                            // object that was sent to Add, not from the returned
                                            // params.
                                            errMsg = (oGLAccountAdvancedRule.Code.ToString());
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        string BONewName = ModMain.cs.m_boName;

                                        if (ClassExtension.newObjInfomation.ContainsKey(BONewName))
                                        {
                                            var newInfo = ClassExtension.newObjInfomation[BONewName];
                                            BOPropertyStr = newInfo.rootTagInDIXMLSCHEMA;
                                            // The key column is chosen with the same rule as in
                                            // the setup switch, so for these services v_keys[0] is
                                            // set to the same value each row.
                                            if (iAddFlag == 1)
                                            {
                                                v_keys[0] = BOFilterStr;
                                            }
                                            else if (iUpdateFlag == 1)
                                            {
                                                v_keys[0] = BOAddFilterStr;
                                            }
                                            else
                                            {
                                                v_keys[0] = BOAddFilterStr;
                                            }

                                            if (iMode == 2)
                                            {
                                                // GetUpdateDataKey and GetAddDataKey let each
                                                // newObjInfomation entry supply its own key text for
                                                // the log.
                                                errMsg = newInfo.GetUpdateDataKey();
                                            }
                                            else if (iMode == 1)
                                            {
                                                errMsg = newInfo.GetAddDataKey();
                                            }
                                        }


                                        break;
                                    }

                            }

                            // The key is written into the log line twice, once as the key field
                            // and once as the message.
                            errKey = errMsg;
                            // The numeric prefix tells the log whether the row was an add or an
                            // update.
                            if (iMode == 1)
                            {
                                errMsg = "65170" + '\t' + errKey + '\t' + errMsg;
                            }
                            else
                            {
                                errMsg = "65172" + '\t' + errKey + '\t' + errMsg;
                            }
                            // The success counters feed both the progress bar and the final
                            // summary, and they may be moved to the error counts if the
                            // transaction is discarded.
                            if (iMode == 1)
                            {
                                AddSucCnt = AddSucCnt + 1;
                            }
                            else
                            {
                                UpdSucCnt = UpdSucCnt + 1;
                            }
                            {
                                // CreateSublog writes the success line under logNum; the other
                                // arguments are fixed for every success line.
                                logSt.CreateSublog(logNum, errMsg, true, "", -1, false);
                            }
                        }
                    }
                }

                catch (Exception exc)
                {
                    //catching exceptions when inserting data
                    errXmlStr = string.Empty;
                    //if there is no error, just not export BO exception            
                    if ((bRollback || bTestRunFlag))
                    {
                        // The same transfer as in the row handlers: under rollback or test mode,
                        // earlier successes are recounted as failures.
                        if (iCommitFlag == 1)
                        {
                            // AddErrCnt and UpdErrCnt are overwritten, not increased, by this
                            // transfer, so any earlier error counts are replaced by the success
                            // counts.
                            AddErrCnt = AddSucCnt;
                            UpdErrCnt = UpdSucCnt;
                            AddSucCnt = 0;
                            UpdSucCnt = 0;
                            iCommitSucFlag = 0;
                            iCommitFlag = 0;
                        }
                    }
                    // Only a row still in add or update mode is logged here; a row already marked
                    // 25 was logged by its own handler.
                    if ((iMode == 1 || iMode == 2))
                    {
                        // Err().Description carries the text from Err().Raise calls. Exceptions
                        // thrown directly by the DI API or by .NET fall back to exc.Message.
                        string totalErrorMessage = Information.Err().Description;

                        if (string.IsNullOrEmpty(totalErrorMessage))
                        {
                            totalErrorMessage = exc.Message;
                        }

                        // getOBjectKey2(j) rebuilds the key text for row j so that the error line
                        // names the failed record.
                        var objectKey = getOBjectKey2(j);

                        // New-style objects may have no key from getOBjectKey2, so the key string
                        // extracted earlier is used instead.
                        if (string.IsNullOrEmpty(objectKey) && ClassExtension.newObjInfomation.ContainsKey(ModMain.cs.m_boName))
                        {
                            var newInfo = ClassExtension.newObjInfomation[ModMain.cs.m_boName];
                            // An exception raised while deciding the mode leaves the
                            // existence-check key here. Later exceptions leave the update key, or
                            // the add key once the add switch has started.
                            objectKey = sKeyvalue;
                        }

                        // errMsg can already contain the DI message from GetLastError, so the
                        // description is appended rather than replacing it.
                        errMsg = errMsg + totalErrorMessage;
                        // errKey is empty here unless the exception came before it was cleared for
                        // this row.
                        errKey = errKey + objectKey;
                        errMsg = errKey + '\t' + errMsg;
                        // errXmlStr was emptied on entering the catch, so it holds only this row's
                        // XML and message. errStr is this row's XML, or the previous row's if the
                        // exception came before the XML was rebuilt.
                        errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";

                        // LogProcess receives the mode, so it can record the failure as an add or
                        // an update error.
                        if (LogProcess(iMode) == false)
                        {
                            bReturnB = false;
                        }
                        iMode = 25;
                    }
                }

                // progressRecordCount is increased for every row, whether it succeeded or failed.
                progressRecordCount = progressRecordCount + 1;
                // The third argument counts the rows that did not succeed. After 10 rows with 7
                // adds and 1 update it is 10 - 7 - 1 = 2.
                dlgProgress.DefInstance.SetProgressValue(progressRecordCount, TotalRecordCount, progressRecordCount - AddSucCnt - UpdSucCnt);

                // Any failed row is written to the error files. In rollback mode the loop stops at
                // the first failure, and iMode is left at 25 so the commit below is skipped.
                if (bReturnB == false || functionReturnValue == -1 || iMode == 25)
                {
                    // Error add, set up records to be output
                    //* Save error record to Import Error return
                    CreateErrorFiles(ref j);
                    if (bRollback)
                    {
                        // When CBTransfer is set to a Batch or All Records transfer upon an error stop the transfer
                        // set the counter so it stops
                        // don't reinitialize the Business Provider since the connection is still good
                        break;
                    }
                }

                // A logging failure stops the import in every mode.
                if (bReturnB == false)
                {
                    break;
                }

                // The business object is released here so the COM reference is not carried into
                // the next row.
                if (ModMain.vBP != null)
                {
                    // ReleaseComObject is called only for COM wrappers, because it throws for
                    // other objects. vBP is then cleared so the next row starts without it.
                    if (Marshal.IsComObject(ModMain.vBP)) Marshal.ReleaseComObject(ModMain.vBP);
                    ModMain.vBP = null;
                }

                // iMode is reset to 0 after each completed row, so the commit check after the loop
                // sees 25 only when the loop broke early.
                errMsg = null;
                // Clearing errMsg keeps the next row's catch block from appending to this row's
                // message.
                iMode = 0;

                // iCancelProgress is set outside this method; checking it after each row means the
                // current row always finishes first.
                if (iCancelProgress == 1)
                {
                    // A cancel leaves iCancelProgress at 1, which also skips the summary labels
                    // below.
                    break;
                }

            }

            //After finish loop check if process is cancelled
            if (iCancelProgress == 0)
            {
                // The dialog text differs only between simulation and a real import; both hide
                // Cancel and enable the finish button.
                if (iSimulationFlag == 1)
                {
                    // Simulation runs label the finish button Close; real imports label it Finish.
                    dlgProgress.DefInstance.lblHeading.Text = ("Import Simulation Finish");
                    dlgProgress.DefInstance.cmdCancelProgress.Visible = false;
                    dlgProgress.DefInstance.cmdFinishProgress.Text = ("Close");
                    dlgProgress.DefInstance.cmdFinishProgress.Enabled = true;
                    dlgProgress.DefInstance.cmdFinishProgress.Visible = true;

                }
                else
                {
                    dlgProgress.DefInstance.lblHeading.Text = ("Import Process Finish");
                    dlgProgress.DefInstance.cmdCancelProgress.Visible = false;
                    dlgProgress.DefInstance.cmdFinishProgress.Text = ("Finish");
                    dlgProgress.DefInstance.cmdFinishProgress.Enabled = true;
                    dlgProgress.DefInstance.cmdFinishProgress.Visible = true;
                }


                if (iAddFlag == 1)
                {
                    // The dialog sizes are given in VB6 twips and converted to pixels. Add-only
                    // and update-only runs show one pair of result labels, and a combined run
                    // shows both in a taller dialog.
                    dlgProgress.DefInstance.Height = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(3550));
                    // At 96 dpi, where 15 twips make one pixel, 2750 twips place the buttons at
                    // 183 pixels, and a height of 3550 twips gives 236 pixels after the int cast.
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(2750));
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(2750));
                    // AddErrCnt is not reset at the start of this method; within this method it
                    // changes only when successes are moved into it.
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                }
                else if (iUpdateFlag == 1)
                {
                    dlgProgress.DefInstance.Height = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(3550));
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(2750));
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(2750));
                    // Update-only runs move the update labels into the slots used by the add
                    // labels.
                    dlgProgress.DefInstance.lblUpdateSuc.Top = dlgProgress.DefInstance.lblAddSuc.Top;
                    dlgProgress.DefInstance.lblUpdateFail.Top = dlgProgress.DefInstance.lblAddFail.Top;
                    // Update-only runs show only the update counts, using the label slots
                    // positioned for the add counts.
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }
                else
                {
                    // A combined run uses 4050 twips, which is 270 pixels at 96 dpi, to fit both
                    // pairs of labels.
                    dlgProgress.DefInstance.Height = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(4050));
                    dlgProgress.DefInstance.cmdCancelProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(3240));
                    dlgProgress.DefInstance.cmdFinishProgress.Top = (int)(Microsoft.VisualBasic.Compatibility.VB6.Support.TwipsToPixelsY(3240));
                    dlgProgress.DefInstance.lblAddSuc.Text = AddSucCnt + " Business Objects were imported successfully";
                    dlgProgress.DefInstance.lblAddFail.Text = AddErrCnt + " Business Objects were not imported";
                    dlgProgress.DefInstance.lblUpdateSuc.Text = UpdSucCnt + " Business Objects were updated successfully";
                    dlgProgress.DefInstance.lblUpdateFail.Text = UpdErrCnt + " Business Objects were not updated";
                }

            }

            try
            {
                // A commit happens only in rollback mode outside a test run, when the last row did not end
                // the loop with iMode 25 and a transaction is open. The non-short-circuit &
                // evaluates InTransaction in every case.
                if (((bRollback && !bTestRunFlag)) & (iMode != 25 & ModMain.vCmp.InTransaction))
                {
                    try
                    {
                        // EndTransaction with wf_Commit makes all rows of a rollback run permanent
                        // at once. If it throws, bReturnB turns false and the transaction may
                        // still be open for the rollback below.
                        ModMain.vCmp.EndTransaction(BoWfTransOpt.wf_Commit);
                    }
                    catch
                    {
                        bReturnB = false;
                    }
                }

                // Whatever is still open after the commit attempt is rolled back. iCommitFlag is
                // set first so the catch block below can recount the successes.
                if ((ModMain.vCmp.InTransaction))
                {
                    iCommitFlag = 1;
                    try
                    {
                        // A test run, a rollback run that stopped on an error, and a failed commit
                        // all reach this rollback, which discards every row in the shared
                        // transaction.
                        ModMain.vCmp.EndTransaction(BoWfTransOpt.wf_RollBack);
                    }
                    catch
                    {
                        bReturnB = false;
                    }
                }
            }
            catch
            {
                //catching exceptions when inserting data
                errXmlStr = string.Empty;
                //if there is no error, just not export BO exception            
                if ((bRollback || bTestRunFlag))
                {
                    // A failure while closing the transaction moves the counted successes to the
                    // error counts, as the row handlers do.
                    if (iCommitFlag == 1)
                    {
                        // This transfer runs only if iCommitFlag was set to 1 before the
                        // exception, which in this method happens just before the rollback call.
                        AddErrCnt = AddSucCnt;
                        UpdErrCnt = UpdSucCnt;
                        AddSucCnt = 0;
                        UpdSucCnt = 0;
                        iCommitSucFlag = 0;
                        iCommitFlag = 0;
                    }
                }
                // After a completed loop iMode is 0, so this logging runs only if the loop ended
                // while the last row was still in add or update mode.
                if ((iMode == 1 || iMode == 2))
                {
                    // Error add, set up records to be output
                    errMsg = errMsg + " " + Information.Err().Description;
                    // getOBjectKey2 is called with the last value of j, which is the row where the
                    // loop ended.
                    var objectKey = getOBjectKey2(j);
                    if (string.IsNullOrEmpty(objectKey) && ClassExtension.newObjInfomation.ContainsKey(ModMain.cs.m_boName))
                    {
                        var newInfo = ClassExtension.newObjInfomation[ModMain.cs.m_boName];
                        objectKey = sKeyvalue;
                    }
                    errKey = errKey + objectKey;
                    errMsg = errKey + '\t' + errMsg;
                    errXmlStr = errXmlStr + errStr + "<ErrorMessage>" + errMsg + "</ErrorMessage>";
                    // As in the row catch, a failed LogProcess makes the method return false.
                    if (LogProcess(iMode) == false)
                    {
                        bReturnB = false;
                    }
                    iMode = 25;
                }
            }
            // False means a log write failed or closing the transaction threw; individual row
            // failures do not change it.
            return bReturnB;
        }
    }
}

using System;
using System.Collections.Generic;
using SAPbobsCOM;
using Microsoft.VisualBasic;

namespace DTW
{
    public partial class clsSBOStructure
    {
#if UNUSED_COPY // declared in ../clsSBOStructure.cs and clsSBOStructure.SchemaCustomizing.cs, which are built
        public string m_boName;
        private string[][] m_FieldsArray;
        private string[][] m_FieldsDBArray;
        private string[][] m_FieldsDBTypeArray;
        private string[][] m_FieldsDBTableArray;
        private string[][] m_FieldsDBDescArray;
        private string[][] m_FieldsDBSizeArray;
        private string[] m_boTreeNodeArray;

        Dictionary<string, string> DescDic = new Dictionary<string, string>{};
#endif

	public string getFieldsFromProperty(string strSelectedNode, string strProperty) {
            string getFieldsFromPropertyRet = default(string);
	string iResult=string.Empty;
	int i=0;
	int j=0;
            iResult = "";

            // Works on a deep copy so that the LineNum insertion below changes only this call's
            // view and never the stored m_FieldsArray; getDescFromProperty and the other lookups
            // still see the uninserted rows.
            string[][] strFieldsArray = ClassExtension.DeepCopy(m_FieldsArray);

            try {
                // Row 0 of m_boTreeNodeArray is never matched: the node loops here and below all
                // start at j = 1, so node names live at 1..UBound and row j of every
                // m_Fields*Array belongs to the node at index j.
                for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++) {
                    if (m_boTreeNodeArray[j] == strSelectedNode) {
                        // The insert happens only once per call, because the check above compares
                        // position 2 with "LineNum" first.
                        if (strSelectedNode == "ItemProjects" || strSelectedNode == "ItemDistributionRule") {
                            //ItemDistributionRule use LineNum as the second primary key
                            if (strFieldsArray[j][2] != "LineNum") {
                                // Inserts "LineNum" at position 2 of the copied row, so it becomes
                                // the third key and every later property moves one index up. The
                                // DB, type and size arrays are not shifted, so index i in this row
                                // no longer lines up with m_FieldsDBArray[j][i] after position 2.
                                strFieldsArray[j] = ClassExtension.InsertStr(strFieldsArray[j], "LineNum", 2);
                            }
                        }
                    }
                }
                //commonly use
                if (strProperty == "PeriodCat" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "PeriodCat";
                    //Period Category in BO. Keep for compatibility
                } else if (strProperty == "DepreciationArea" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "DprArea";
                    //Depreciation Area in BO. Keep for compatibility
                } else if (strProperty == "DepreciationStartDate" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "DprStart";
                    //Depreciation Start Date in BO. Keep for compatibility
                } else if (strProperty == "DepreciationEndDate" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "DprEnd";
                    //Depreciation End Date in BO. Keep for compatibility
                } else if (strProperty == "UsefulLife" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "UsefulLife";
                    //Useful Life in BO. Keep for compatibility
                } else if (strProperty == "RemainLife" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "RemainLife";
                    //Remaining Life in BO. Keep for compatibility
                } else if (strProperty == "DepreciationType" && strSelectedNode == "ItemDepreciationParam") {
                    iResult = "DprType";
                    //Depreciation Type in BO. Keep for compatibility
                } else if (strProperty == "TreeCode" && strSelectedNode == "ProductTrees") {
                    iResult = "Code";
                    //Parent Code in BO. Keep for compatibility (SAP use Father in UI and Code in UDO)
                } else if (strProperty == "PermissionID" && strSelectedNode == "UserPermissionTree") {
                    iResult = "AbsId";
                    //Permission ID in BO. Keep for compatibility
                } else if (strProperty == "WarehouseCode" && strSelectedNode == "StockTaking") {
                    iResult = "WhsCode";
                    //Warehouse Code in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "LandedCostsCodes") {
                    iResult = "AlcCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "IndicatorCode" && strSelectedNode == "FactoringIndicators") {
                    iResult = "Code";
                    //Indicator Code in BO. Keep for compatibility
                } else if (strProperty == "RowNumber" && strSelectedNode == "DunningLetters") {
                    iResult = "LineNum";
                    //Row Number in BO. Keep for compatibility
                } else if (strProperty == "PaymentMethodCode" && strSelectedNode == "WizardPaymentMethods") {
                    iResult = "PayMethCod";
                    //Payment Method Code in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "ChartOfAccounts") {
                    iResult = "AcctCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "AccountCode" && strSelectedNode == "BankPages") {
                    iResult = "AcctCode";
                    //Account Code in BO. Keep for compatibility
                } else if (strProperty == "Priority" && strSelectedNode == "BPPriorities") {
                    iResult = "PrioCode";
                    //Priority Code in BO. Keep for compatibility
                } else if (strProperty == "ObjectName" && strSelectedNode == "ChooseFromList") {
                    iResult = "ObjName";
                    //Object Name in BO. Keep for compatibility
                } else if (strProperty == "TemplateName" && strSelectedNode == "ContractTemplates") {
                    iResult = "TmpltName";
                    //Template Name in BO. Keep for compatibility
                } else if (strProperty == "DueDateCode" && strSelectedNode == "CreditCardPayments") {
                    iResult = "Code";
                    //(Due) Date Code in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "Currencies") {
                    iResult = "CurrCode";
                    //Currency Code in BO. Keep for compatibility
                } else if (strProperty == "Numerator" && strSelectedNode == "Budget") {
                    iResult = "SCNCounter";
                    //Numerator in BO. Keep for compatibility
                } else if (strProperty == "PaymentMethodCode" && strSelectedNode == "CreditPaymentMethods") {
                    iResult = "CrTypeCode";
                    //Payment Method Code in BO. Keep for compatibility
                } else if (strProperty == "CycleCode" && strSelectedNode == "InventoryCycles") {
                    iResult = "Code";
                    //Cycle Code in BO. Keep for compatibility
                } else if (strProperty == "ExpensCode" && strSelectedNode == "AdditionalExpenses") {
                    iResult = "ExpnsCode";
                    //Expense Code in BO. Keep for compatibility
                } else if (strProperty == "OutputVATGroup" && strSelectedNode == "AdditionalExpenses") {
                    iResult = "VatGroupO";
                    //Output VAT Group in BO. Keep for compatibility
                } else if (strProperty == "InputVATGroup" && strSelectedNode == "AdditionalExpenses") {
                    iResult = "VatGroupI";
                    //Input VAT Group in BO. Keep for compatibility
                } else if (strProperty == "TableName" && strSelectedNode == "UserFieldsMD") {
                    iResult = "TableID";
                    //TableName in BO. Keep for compatibility
                } else if (strProperty == "Index" && strSelectedNode == "FormattedSearches") {
                    iResult = "IndexID";
                    //Index in BO. Keep for compatibility
                } else if (strProperty == "AbsoluteEntry" && strSelectedNode == "Banks") {
                    iResult = "AbsEntry";
                    //Absolute Entry in BO. Keep for compatibility
                } else if (strProperty == "CreditCardCode" && strSelectedNode == "CreditCards") {
                    iResult = "CreditCard";
                    //Credit Card Code in BO. Keep for compatibility
                } else if (strProperty == "AbsoluteEntry" && strSelectedNode == "HouseBankAccounts") {
                    iResult = "AbsEntry";
                    //Absolute Entry in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "BusinessPartnerGroups") {
                    iResult = "GroupCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "Numerator" && strSelectedNode == "AccountSegmentations") {
                    iResult = "AbsId";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "CommissionGroupCode" && strSelectedNode == "CommissionGroups") {
                    iResult = "GroupCode";
                    //Commission Group COde in BO. Keep for compatibility
                } else if (strProperty == "SalesEmployeeCode" && strSelectedNode == "SalesPersons") {
                    iResult = "SlpCode";
                    //Sales Employee Code in BO. Keep for compatibility
                } else if (strProperty == "TerritoryID" && strSelectedNode == "Territories") {
                    iResult = "territryID";
                    //Territory ID in BO. Keep for compatibility
                } else if (strProperty == "InternalKey" && strSelectedNode == "Users") {
                    iResult = "INTERNAL_K";
                    //Internal key in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "CustomsGroups") {
                    iResult = "CstGrpCode";
                    //Customs Group Key in BO. Keep for compatibility
                } else if (strProperty == "Number" && strSelectedNode == "ItemGroups") {
                    iResult = "ItmsGrpCod";
                    //Number in BO. Keep for compatibility
                } else if (strProperty == "Number" && strSelectedNode == "ItemProperties") {
                    iResult = "ItmsTypCod";
                    //Number in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "Manufacturers") {
                    iResult = "FirmCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "Code" && strSelectedNode == "ShippingTypes") {
                    iResult = "TrnspCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "WarehouseCode" && strSelectedNode == "Warehouses") {
                    iResult = "WhsCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "RelationshipCode" && strSelectedNode == "Relationships") {
                    iResult = "OrlCode";
                    //Code in BO. Keep for compatibility
                } else if (strProperty == "SequenceNo" && strSelectedNode == "SalesStages") {
                    iResult = "Num";
                    //Sequence No in BO. Keep for compatibility
                } else if (strProperty == "AbsoluteEntry" && strSelectedNode == "Attachments2") {
                    iResult = "AbsEntry";
                    //Absolute Entry in BO. Keep for compatibility
                } else if (strProperty == "GroupKey" && strSelectedNode == "DeductionTaxGroups") {
                    iResult = "Numerator";
                    //Group Key in SAP UI. Keep for compatibility
                } else if (strProperty == "BOETransactionkey" && strSelectedNode == "BillOfExchangeTransaction") {
                    iResult = "AbsEntry";
                    //BOE Transaction Key in SAP UI. Keep for compatibility
                } else if (strProperty == "ContactCode" && strSelectedNode == "Contact") {
                    iResult = "CntctCode";
                    //Code in SAP UI. Keep for compatibility
                } else if (strProperty == "AbsEntry" && strSelectedNode == "DeductionTaxHierarchies") {
                    iResult = "ABS_ENTRY";
                    //Absolute Entry in SAP UI. Keep for compatibility
                } else if (strProperty == "GroupNumber" && strSelectedNode == "PaymentTermsTypes") {
                    iResult = "GroupNum";
                    //Group Number in SAP UI. Keep for compatibility
                } else if (strProperty == "DivisionCode" && strSelectedNode == "BudgetDistribution") {
                    iResult = "BgdCode";
                    //Division Code in SAP UI. Keep for compatibility
                } else if (strProperty == "Numerator" && strSelectedNode == "BudgetScenarios") {
                    iResult = "AbsId";
                    //Numerator in SAP UI. Keep for compatibility
                } else if (strProperty == "JdtNum" && strSelectedNode == "JournalEntries") {
                    iResult = "JDT_NUM";
                    //Transaction Number in SAP UI. Keep for compatibility
                } else if (strProperty == "EmployeeID" && strSelectedNode == "EmployeesInfo") {
                    iResult = "empID";
                    //Employee ID in SAP UI. Keep for compatibility
                } else if (strProperty == "AbsoluteEntry" && strSelectedNode == "PickLists") {
                    iResult = "AbsEntry";
                    //Absolute Entry in SAP UI. Keep for compatibility
                } else if (strProperty == "PriceListNo" && strSelectedNode == "PriceLists") {
                    iResult = "ListNum";
                    //List Number in SAP UI. Keep for compatibility
                } else if (strProperty == "Numerator" && strSelectedNode == "SalesForecast") {
                    iResult = "AbsID";
                    //Numerator in SAP UI. Keep for compatibility
                } else if (strProperty == "Numerator" && strSelectedNode == "MultiLanguageTranslations") {
                    iResult = "TranEntry";
                    //Numerator in SAP UI. Keep for compatibility
                } else if (strProperty == "AbsoluteEntry" && strSelectedNode == "ProductionOrders") {
                    iResult = "DocEntry";
                    //Number in SAP UI. Keep for compatibility
                } else if (strProperty == "EquipmentCardNum" && strSelectedNode == "CustomerEquipmentCards") {
                    iResult = "insID";
                    //Equipmnet Key (Card Number in UI) in SAP UI. Keep for compatibility
                } else if (strProperty == "SolutionCode" && strSelectedNode == "CustomerEquipmentCards") {
                    iResult = "SltCode";
                    //Solution Code in SAP UI. Keep for compatibility
                } else if (strProperty == "ServiceCallID" && strSelectedNode == "ServiceCalls") {
                    iResult = "callID";
                    //Service Call ID in SAP UI. Keep for compatibility
                } else if (strProperty == "SequentialNo" && strSelectedNode == "SalesOpportunities") {
                    iResult = "OpprId";
                    //Sequential Number in SAP UI. Keep for compatibility
                } else if (strProperty == "AttachmentEntry" && strSelectedNode == "SalesOpportunities") {
                    iResult = "AtcEntry";
                    //Attachment Entry in SAP UI. Keep for compatibility
                } else if (strProperty == "IndustryCode" && strSelectedNode == "Industries") {
                    iResult = "IndCode";
                    //Industry Code in SAP UI. Keep for compatibility
                } else if (strProperty == "ParentKey" &&( strSelectedNode == "AssetDocumentLineCollection" ||strSelectedNode =="AssetDocumentAreaJournalCollection" )){
                    iResult = "DocEntry";
                }else {
                    if (strProperty == "ParentKey") {
                        //Header fields should use key must be the first key on screen
                        iResult = strFieldsArray[1][0];
                        // Example: a header whose first key is DocEntry gives "DocNum" for
                        // ParentKey, not DocEntry. ParentKey2 and ParentKey3 are never converted
                        // this way.
                        if (iResult == "DocEntry") {
                            iResult = "DocNum";
                        }
                    } else if (strProperty == "ParentKey2") {
                        //Header fields should use key must be the first key on screen
                        iResult = strFieldsArray[1][1];
                    } else if (strProperty == "ParentKey3") {
                        //Header fields should use key must be the first key on screen
                        iResult = strFieldsArray[1][2];
                    } else if (strProperty == "RecordKey") {
                        // A single space, not "", is returned for RecordKey. Callers telling
                        // "unmapped" ("") from RecordKey depend on that difference.
                        iResult = " ";
                        //keep for compatibility, not used
                    } else if (strSelectedNode == strProperty) {
                        iResult = strProperty;
                    } else {

                        for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++) {
                            if (m_boTreeNodeArray[j] == strSelectedNode) {
                                for (i = 0; i <= Information.UBound(strFieldsArray[j], 1); i++) {
                                    // The i < Length guard lets a property row be longer than its
                                    // DB-name row. Properties past the end of the DB row are
                                    // skipped, so the search can go on to a later duplicate or end
                                    // with "".
                                    if (i < m_FieldsDBArray[j].Length && strFieldsArray[j][i] == strProperty) {
                                        // From position 2 on in ItemUoMPackage, position 214 on in
                                        // Items, and position 2 on in ItemPeriodControl, the
                                        // property name itself is returned as the field name
                                        // instead of the DB array entry. These thresholds must
                                        // match the layout of those rows, and getDescFromProperty
                                        // repeats them.
                                        if (i >= 2 && strSelectedNode == "ItemUoMPackage") {
                                            getFieldsFromPropertyRet = strProperty;
                                            return getFieldsFromPropertyRet;
                                        }
                                        if (i >= 214 && strSelectedNode == "Items") {
                                            getFieldsFromPropertyRet = strProperty;
                                            return getFieldsFromPropertyRet;
                                        }
                                        if (i >= 2 && strSelectedNode == "ItemPeriodControl") {
                                            getFieldsFromPropertyRet = strProperty;
                                            return getFieldsFromPropertyRet;
                                        }
                                        // Only the first matching position is used, so a duplicate
                                        // property name later in the row is never reached.
                                        iResult = m_FieldsDBArray[j][i];
                                        getFieldsFromPropertyRet = iResult;
                                        return getFieldsFromPropertyRet;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached with "" when no node or property matched. Callers get an empty string,
                // not null, for an unknown property.
                getFieldsFromPropertyRet = iResult;
            } catch (Exception excep) {
                // Exceptions, such as a jagged row shorter than its node index, are reported and
                // swallowed. The method then returns whatever iResult held, usually "".
                ClassExtension.ErrorDealing(excep);
                getFieldsFromPropertyRet = iResult;
            }

            return getFieldsFromPropertyRet;
        }

	/// <summary>
	/// Gives the display name of the field type. Codes 0 to 4 become text, and any other stored
	/// value is returned as it is. Unlike getFieldsFromProperty it has no node-specific renames and
	/// does no LineNum insertion, so it indexes the stored rows directly.
	/// </summary>
	public string getTypeFromProperty(string strSelectedNode, string strProperty)
	{
            string getTypeFromPropertyRet = default(string);
		string iResult = null;
		int i = 0;
		int j = 0;

		iResult = "";

		try
		{
			// The parent-key properties have no type of their own and give "". RecordKey gives a
			// single space, to match getFieldsFromProperty.
			if (strProperty == "ParentKey")
			{
                //Should not happen
				iResult = "";
			}
			else if (strProperty == "ParentKey2")
			{
                //Should not happen
				iResult = "";
			}
			else if (strProperty == "ParentKey3")
			{
                //Should not happen
				iResult = "";
			}
			else if (strProperty == "RecordKey")
			{
				iResult = " ";
                //keep for compatibility
			}
			else if (strSelectedNode == strProperty)
			{
				iResult = strProperty;
			}
			else
			{
				
				for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++)
				{
					if (m_boTreeNodeArray[j] == strSelectedNode)
					{
						for (i = 0; i <= Information.UBound(m_FieldsArray[j], 1); i++)
						{
							// A null type array, which would mean types were never loaded, skips
							// the lookup and gives "" rather than an exception.
							if (m_FieldsDBTypeArray!=null && i < m_FieldsDBTypeArray[j].Length && m_FieldsArray[j][i] == strProperty)
							{
								iResult = m_FieldsDBTypeArray[j][i];
								// Example: a stored "3" is returned as "Date", and an unexpected
								// "7" is returned as "7".
								switch (iResult) {
									case "0":
										iResult = "Alphanumeric";
										break;
									case "1":
										iResult = "General";
										break;
									case "2":
										iResult = "Numeric";
										break;
									case "3":
										iResult = "Date";
										break;
									case "4":
										iResult = "Units and Totals";
										break;
								}
								getTypeFromPropertyRet = iResult;
								return getTypeFromPropertyRet;
							}
						}
					}
				}
			}
			getTypeFromPropertyRet = iResult;
		}
		catch (Exception excep)
		{
			ClassExtension.ErrorDealing(excep);
			getTypeFromPropertyRet = iResult;
		}
		
		return getTypeFromPropertyRet;
	}

    /// <summary>
    /// The default is a single space, so an unmatched property gives " " here, while the field and
    /// type lookups give "" for the same case.
    /// </summary>
    public string getDescFromProperty(string strSelectedNode, string strProperty)
    {
        string getDescFromPropertyRet = default(string);
        string iResult = null;
        int i = 0;
        int j = 0;

        try
        {
            i = 0;
            iResult = " ";

           if (strProperty == "ParentKey") {
                //Header fields should use key must be the first key on screen
                iResult = m_FieldsArray[1][0];
            } else if (strProperty == "ParentKey2") {
                //Header fields should use key must be the first key on screen
                iResult = m_FieldsArray[1][1];
            } else if (strProperty == "ParentKey3") {
                //Header fields should use key must be the first key on screen
                iResult = m_FieldsArray[1][2];
            } else if (strProperty == "RecordKey") {
                iResult = " ";
                //keep for compatibility, not used
            }else if (strSelectedNode == strProperty)
            {
                iResult = strProperty;
            }
            else
            {

                for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++)
                {
                    if (m_boTreeNodeArray[j] == strSelectedNode)
                    {
                        for (i = 0; i <= Information.UBound(m_FieldsArray[j], 1); i++)
                        {
                            // The same position rules as the field-name lookup, so a description
                            // and a DB name are read from the same index. The null check covers
                            // descriptions that were never loaded.
                            if (m_FieldsDBDescArray != null && i < m_FieldsDBDescArray[j].Length && m_FieldsArray[j][i] == strProperty)
                            {
                                //Multi Units in Item Master
                                if (i >= 2 && strSelectedNode == "ItemUoMPackage")
                                {
                                    getDescFromPropertyRet = strProperty;
                                    return getDescFromPropertyRet;
                                }
                                //User Fields in Item Master
                                if (i >= 214 && strSelectedNode == "Items")
                                {
                                    getDescFromPropertyRet = strProperty;
                                    return getDescFromPropertyRet;
                                }
                                if (i >= 2 && strSelectedNode == "ItemPeriodControl")
                                {
                                    getDescFromPropertyRet = strProperty;
                                    return getDescFromPropertyRet;
                                }
                                iResult = m_FieldsDBDescArray[j][i];
                                getDescFromPropertyRet = iResult;
                                return getDescFromPropertyRet;
                            }
                        }
                    }
                }
                
            }
            getDescFromPropertyRet = iResult;
        }
        catch (Exception excep)
        {
            ClassExtension.ErrorDealing(excep);
            getDescFromPropertyRet = iResult;
        }
        return getDescFromPropertyRet;
    }

    /// <summary>
    /// The result is taken straight from the size array with no conversion. The placeholder results
    /// are not uniform: ParentKey2 gives "", while ParentKey, ParentKey3, RecordKey and an
    /// unmatched property give " ".
    /// </summary>
    public string getSizeFromProperty(string strSelectedNode, string strProperty)
    {
        string getSizeFromPropertyRet = default(string);
        string iResult = null;
        int i = 0;
        int j = 0;

        try
        {
            i = 0;
            iResult = " ";

            if (strProperty == "ParentKey")
            {
                iResult = " ";
            }
            else if (strProperty == "ParentKey2") {
                iResult = "";
            }
            else if (strProperty == "ParentKey3")
            {
                iResult = " ";
            }else if (strProperty == "RecordKey")
            {
                iResult = " ";
                //keep for compatibility, not used
            }
            else if (strSelectedNode == strProperty)
            {
                iResult = strProperty;
            }
            else
            {

                for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++)
                {
                    if (m_boTreeNodeArray[j] == strSelectedNode)
                    {
                        for (i = 0; i <= Information.UBound(m_FieldsArray[j], 1); i++)
                        {
                            // The property match is tested before the length guard, unlike the
                            // sibling lookups. Either order gives the same result, because &&
                            // stops at the first false test.
                            if (m_FieldsDBSizeArray!=null && m_FieldsArray[j][i] == strProperty && i < m_FieldsDBSizeArray[j].Length)
                            {
                                iResult = m_FieldsDBSizeArray[j][i];
                                getSizeFromPropertyRet = iResult;
                                return getSizeFromPropertyRet;
                            }
                        }
                    }
                }
                
            }
            getSizeFromPropertyRet = iResult;
        }
        catch (Exception excep)
        {

            ClassExtension.ErrorDealing(excep);
            getSizeFromPropertyRet = iResult;
        }
        return getSizeFromPropertyRet;
    }

    /// <summary>
    /// An unmatched property or a parent key gives "". The UBound-based loops elsewhere would give
    /// the same result as the Length bound used here.
    /// </summary>
    public string getTableFromProperty(string strSelectedNode, string strProperty)
    {
        string getTableFromPropertyRet = default(string);
        string iResult = string.Empty;
        int i = 0;
        int j = 0;

        try
        {
            if (strProperty == "ParentKey")
            {
                iResult = "";
            }
            else if (strProperty == "ParentKey2")
            {
                iResult = "";
            }
            else if (strProperty == "ParentKey3")
            {
                iResult = "";
            }
            else if (strProperty == "RecordKey")
            {
                //Should not happen
                iResult = "";
            }
            else if (strSelectedNode == strProperty)
            {
                iResult = strProperty;
            }
            else
            {

                for (j = 1; j <= Information.UBound(m_boTreeNodeArray, 1); j++)
                {
                    if (m_boTreeNodeArray[j] == strSelectedNode)
                    {
                        for (i = 0; i < m_FieldsArray[j].Length; i++)
                        {
                            if (m_FieldsDBTableArray!=null && m_FieldsArray[j][i] == strProperty && i < m_FieldsDBTableArray[j].Length )
                            {
                                // The table marker "BO" is never returned. Such fields give "", so
                                // callers do not try to read table metadata for them; getDescCache
                                // also skips "BO".
                                if (m_FieldsDBTableArray[j][i] != "BO")
                                {
                                    //Don't use BO UDT fields in Item Master
                                    iResult = m_FieldsDBTableArray[j][i];
                                }
                                getTableFromPropertyRet = iResult;
                                return getTableFromPropertyRet;
                            }
                        }
                    }
                }

            }
            getTableFromPropertyRet = iResult;
        }
        catch (Exception excep)
        {
            ClassExtension.ErrorDealing(excep);
            getTableFromPropertyRet = iResult;
        }
        return getTableFromPropertyRet;
    }

	/// <summary>
	/// Returns the highest index of header row 1, one less than its field count.
	/// getKeys(getKeysNum()) therefore copies the whole row.
	/// </summary>
	public int getKeysNum()
	{
            return Information.UBound(m_FieldsArray[1], 1);

    }
    //
    public string[] getKeys(int iNum)
	{
            // The array holds iNum + 1 entries, positions 0 through iNum. An iNum past the row's
            // last index throws IndexOutOfRange, which is not caught here.
            string[] result =new string[iNum + 1];
            int i = 0;
            for (i = 0; i <= iNum; i++)
            {
                result[i] = m_FieldsArray[1][i];
            }
            return result;

        
    }

    //
    public object getKey1(int iNum)
	{
            int i = 0;
            i = 0;
            return m_FieldsArray[1][i];

        

    }

    /// <summary>
    /// Fills DescDic with every field of strTable and never returns a value. Keys have the form
    /// "table,FIELDUPPER,flag", so the same table loaded with a different iUDTFlag is cached
    /// separately. Example: table OITM, field ItemCode, flag 0 is stored as "OITM,ITEMCODE,0".
    /// </summary>
    public void getDescCache(string strTable, string strField, int iUDTFlag = 0)
    {
        string strResult=String.Empty;
        SAPbobsCOM.SBObob Sboobj = null;
        SAPbobsCOM.Recordset oRs = null;
        string strBO = String.Empty;
        try {
            // Which form supplies the current object name depends on the template category. Any
            // other category leaves strBO empty, so the normal table path below is used.
            if (modAPImetaMaintain.iTemplateCategory == 1) {
                strBO = frmMaintainAPImeta.DefInstance.cboMI.Text;
            } else if (modAPImetaMaintain.iTemplateCategory == 2) {
                strBO = frmUDO.DefInstance.cboMI.Text;
            } else if (modAPImetaMaintain.iTemplateCategory == 3) {
                strBO = frmUDF.DefInstance.cboMI.Text;
            } else if (modAPImetaMaintain.iTemplateCategory == 4) {
                strBO = ModMain.cs.m_boName;
            }

            string fullDescKey, fullDesc,strTemp;
            // For UDO_ objects the table is always read as a user table with the "@" prefix,
            // whatever iUDTFlag is. The key still carries the flag the caller passed.
            if (Strings.Left(strBO, 4) == "UDO_" && !string.IsNullOrEmpty(strTable)) {
                Sboobj = (SAPbobsCOM.SBObob)((SAPbobsCOM.ICompany)ModMain.vCmp).GetBusinessObject(BoObjectTypes.BoBridge);
                oRs = (SAPbobsCOM.Recordset)((SAPbobsCOM.ICompany)ModMain.vCmp).GetBusinessObject(BoObjectTypes.BoRecordset);
                oRs = ((SAPbobsCOM.ISBObob)Sboobj).GetTableFieldList("@" + strTable);
                while (!((SAPbobsCOM.IRecordset)oRs).EoF) {
                    // Column 0 is the field name, upper-cased so that lookups ignore case. Column
                    // 6 is the description stored for that field.
                    strTemp = ClassExtension.DTWObjToString(((SAPbobsCOM.IField)((SAPbobsCOM.IFields)((SAPbobsCOM.IRecordset)oRs).Fields).Item(0)).Value).ToUpper();
                    strResult = ClassExtension.DTWObjToString(((SAPbobsCOM.IField)((SAPbobsCOM.IFields)((SAPbobsCOM.IRecordset)oRs).Fields).Item(6)).Value);
                    fullDescKey = strTable + "," + strTemp+","+iUDTFlag;
                    // The first description seen for a key is kept, so reloading a table never
                    // overwrites cached text.
                    if (!DescDic.ContainsKey(fullDescKey))
                    {
                        DescDic.Add(fullDescKey, strResult);
                    }
                    ((SAPbobsCOM.IRecordset)oRs).MoveNext();
                }
            } else {
                // A blank table name, a single space or the "BO" marker matches no real table, so
                // nothing is queried and the cache stays unchanged.
                if (strTable == "BO" || string.IsNullOrEmpty(strTable) || strTable == " ") {
                } else {
                    Sboobj = (SAPbobsCOM.SBObob)((SAPbobsCOM.ICompany)ModMain.vCmp).GetBusinessObject(BoObjectTypes.BoBridge);
                    oRs = (SAPbobsCOM.Recordset)((SAPbobsCOM.ICompany)ModMain.vCmp).GetBusinessObject(BoObjectTypes.BoRecordset);
                    // A flag of 1 marks a user-defined table, whose metadata name carries the "@"
                    // prefix.
                    if (iUDTFlag == 1) {
                        oRs = ((SAPbobsCOM.ISBObob)Sboobj).GetTableFieldList("@" + strTable);
                    } else {
                        oRs = ((SAPbobsCOM.ISBObob)Sboobj).GetTableFieldList(strTable);
                    }
                    while (!((SAPbobsCOM.IRecordset)oRs).EoF) {
                        strTemp = ClassExtension.DTWObjToString(((SAPbobsCOM.IField)((SAPbobsCOM.IFields)((SAPbobsCOM.IRecordset)oRs).Fields).Item(0)).Value).ToUpper();
                        strResult = ClassExtension.DTWObjToString(((SAPbobsCOM.IField)((SAPbobsCOM.IFields)((SAPbobsCOM.IRecordset)oRs).Fields).Item(6)).Value);
                        fullDescKey = strTable + "," + strTemp + "," + iUDTFlag;
                        if (!DescDic.ContainsKey(fullDescKey))
                        {
                            DescDic.Add(fullDescKey, strResult);
                        }
                        ((SAPbobsCOM.IRecordset)oRs).MoveNext();
                    }
                }
            }
        } catch (Exception excep) {
            // A failed metadata query is reported and swallowed. Fields already added stay cached,
            // and getDesc then returns "NA" for any field that is still missing.
            ClassExtension.ErrorDealing(excep);
        }
    }
    /// <summary>
    /// Looks in the cache first and loads the whole table only on a miss. A field missing from the
    /// metadata triggers a new table query on every call, because misses are not cached.
    /// </summary>
    public string getDesc(string strTable, string strField, int iUDTFlag = 0)
    {
        // Upper-cased to match the keys stored by getDescCache. strTable is used as given, so
        // "oitm" and "OITM" are cached and looked up separately.
        strField = strField.ToUpper();
        string fullDescKey = strTable + "," + strField + "," + iUDTFlag;
        if (DescDic.ContainsKey(fullDescKey))
        {
            return DescDic[fullDescKey];
        }

        getDescCache(strTable, strField, iUDTFlag);

        if (DescDic.ContainsKey(fullDescKey))
        {
            return DescDic[fullDescKey];
        }
        // "NA" marks a description that could not be found, unlike the "" or " " placeholders used
        // by the property lookups.
        return "NA";
    }
    } // End class
}

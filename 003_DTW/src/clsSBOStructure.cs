/*
 * Holds the metadata for a selected business object type. It keeps a table of object type names
 * and numeric codes, plus per-level arrays of field names with optional parallel arrays of
 * database names, descriptions, types, sizes and tables. init builds the name/code table by
 * reflection, and the GetObjectCode lookups search that table linearly from row 1.
 * toUpdateableHeader rewrites the level-2 field list in place: it puts the level-1 header fields
 * first, drops line fields that repeat a header key, and keeps an unmatched header field in
 * readOnlyKey. Asset document numbers 3008 to 3012 are tied to other object codes through lazily
 * built static collections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using SAPbobsCOM;
using Microsoft.VisualBasic.Compatibility.VB6;
using DTW;
namespace DTW {

public partial class clsSBOStructure
{
    /// <summary>
    /// Inclusive bounds of the object numbers treated as asset documents.
    /// IsAssetDocumentByObjectNumber tests against both bounds, and MapAssetDocument uses them and
    /// the three numbers between them as keys, so 3008 through 3012 give five entries.
    /// </summary>
    private const int minNumberOfAssetDocument = 3008;
    private const int maxNumberOfAssetDocument = 3012;
    private const int purchaseRequestId = 3013;

    /// <summary>
    /// Set by keys and read in toUpdateableHeader to choose the oBankPages swap or the
    /// oJournalVouchers reduction.
    /// </summary>
    public SAPbobsCOM.BoObjectTypes m_bo;
    //Object type
    public string m_boName;
    //Object name
    //Key that defines the record, used to find the parent when writing the XML file
    public string readOnlyKey;
    public short m_apispversion;
    //sap version

    //Array that contains the link between object name and object code
    private string[][] m_bosArray;
    
    //'Array that contains the fields relative to the object selected
    private string[][] m_FieldsArray;

    //'Array that contains the fields name into the database
    private string[][] m_FieldsDBArray;

    //'Array that contains the fields type into the database
    private string[][] m_FieldsDBTypeArray;

    //'Array that contains the fields Table into the database
    private string[][] m_FieldsDBTableArray;

    //'Array that contains the fields description into the database
    private string[][] m_FieldsDBDescArray;

    //'Array that contains the fields Size into the database
    private string[][] m_FieldsDBSizeArray;
    private string[] m_FieldsDBArrayType;
    private string[] m_FieldsArrayType;

    //'Array that contains all the children objects
    private string[] m_boTreeNodeArray;
    private string[] m_boDBTreeNodeArray;

    //'Array that contains all the parent objects, paired with the children objects
    private string[] m_boTreeParentNodeArray;

    //'UDOType
    public int m_UDOType;

    /// <summary>
    /// Created on the first read of MapAssetDocument and shared by every instance because it is
    /// static.
    /// </summary>
    private static Dictionary<int, int> mapAssetDocument; // this will hold boObjects associated with the document objects in the drop down list
    
    /// <summary>
    /// Created on the first read of AssetDocumentServiceNames and, being static, shared by every
    /// instance.
    /// </summary>
    private static List<string> assetDocumentServiceNames;

    /// <summary>
    /// Resets four of the database metadata arrays to null, so toUpdateableHeader's null checks
    /// skip them until they are filled again; m_FieldsDBArray and the field name arrays are left as
    /// they are.
    /// </summary>
    public void Initilize()
    {
        m_FieldsDBTableArray = null;
        m_FieldsDBDescArray = null;
        m_FieldsDBTypeArray = null;
        m_FieldsDBSizeArray = null;
    }

    /// <summary>
    /// Always returns null; the argument is not read.
    /// </summary>
    public string[] Fields(ref SAPbobsCOM.BoObjectTypes bo)
    {
    	return null;
    }
    
    //Array that contains the object names and their codes

    public string[][] bosArray()
    {
        // After init, rows start at index 1 and row 0 stays null; each row holds the enum name at
        // [0] and its integer value as text at [1].
        return m_bosArray;
    }

    //Array that contains the all the fields relative to the selected object including
    //user fields and UDO fields


    public string[][] FieldsArray()
    {
        // Returns the stored array itself, so callers see the level-2 rewrite that
        // toUpdateableHeader makes.
        return m_FieldsArray;
    }

    //look for the nodes children that are in the BO being selected

    public string[] boTreeNodeArray()
    {
        return m_boTreeNodeArray;
    }

    //Parent container, used for Lines Objects

    public string[] boTreeParentNodeArray()
    {
        return m_boTreeParentNodeArray;
    }

    //get the children DB objects for the current BO obj

    public string[] boDBTreeNodeArray()
    {
        return m_boDBTreeNodeArray;
    }

    /// <summary>
    /// Stores the object type in m_bo and always returns null; the stored type is what
    /// toUpdateableHeader later compares with oBankPages and oJournalVouchers.
    /// </summary>
    public string[] keys(ref SAPbobsCOM.BoObjectTypes bo)
    {
        string[] keys = null;

        m_bo = bo;
        return keys;
    }

    //Merge the header fields into the lines fields, dropping the lines fields that repeat a header key

    public bool toUpdateableHeader()
    {
        bool toUpdateableHeader = false;
        string[] headerFields = null;
        string[] headerDBFields = null;
        string[] headerDBDesc = null;
        string[] headerDBType = null;
        string[] headerDBSize = null;
        string[] headerDBTable = null;
        string[] lineFields = null;
        string[] lineDBFields = null;
        string[] lineDBDesc = null;
        string[] lineDBType = null;
        string[] lineDBSize = null;
        string[] lineDBTable = null;
        int lineIndex = 0;
        int headerPos = 0;
        int linePos = 0;
        int removedCount = 0;
        int total = 0;
        string[] allFields;
        string[] allDBFields;
        string[] allDBDesc;
        string[] allDBType;
        string[] allDBSize;
        string[] allDBTable;

        try
        {
            // Index 1 of the field arrays is treated as the header level and index 2 as the lines
            // level; if either is missing, an exception is raised and the catch turns it into a
            // false result.
            headerFields = m_FieldsArray[1];
            // The database metadata arrays are read and rewritten only when the connected company
            // exports all XML nodes; otherwise only the field names are merged.
            bool allNodes = ((SAPbobsCOM.ICompany)ModMain.vCmp).XmlExportType == SAPbobsCOM.BoXmlExportTypes.xet_AllNodes;
            if (allNodes)
            {
                // Each metadata array is checked for null and length before indexing, so any of
                // them may be absent without failing the merge.
                if (m_FieldsDBArray != null && m_FieldsDBArray.Length > 1)
                {
                    headerDBFields = m_FieldsDBArray[1];
                }
                if (m_FieldsDBDescArray != null && m_FieldsDBDescArray.Length > 1)
                {
                    headerDBDesc = m_FieldsDBDescArray[1];
                }
                if (m_FieldsDBTypeArray != null && m_FieldsDBTypeArray.Length > 1)
                {
                    headerDBType = m_FieldsDBTypeArray[1];
                }
                if (m_FieldsDBSizeArray != null && m_FieldsDBSizeArray.Length > 1)
                {
                    headerDBSize = m_FieldsDBSizeArray[1];
                }
                if (m_FieldsDBTableArray != null && m_FieldsDBTableArray.Length > 1)
                {
                    headerDBTable = m_FieldsDBTableArray[1];
                }
            }

            // The lines level is fixed at index 2; lineFields refers to the stored array, so the
            // blanking below changes m_FieldsArray[2] directly.
            lineIndex = 2;
            lineFields = m_FieldsArray[lineIndex];
            if (allNodes)
            {
                if (m_FieldsDBArray != null && m_FieldsDBArray.Length > lineIndex)
                {
                    lineDBFields = m_FieldsDBArray[lineIndex];
                }
                if (m_FieldsDBDescArray != null && m_FieldsDBDescArray.Length > lineIndex)
                {
                    lineDBDesc = m_FieldsDBDescArray[lineIndex];
                }
                if (m_FieldsDBTypeArray != null && m_FieldsDBTypeArray.Length > lineIndex)
                {
                    lineDBType = m_FieldsDBTypeArray[lineIndex];
                }
                if (m_FieldsDBSizeArray != null && m_FieldsDBSizeArray.Length > lineIndex)
                {
                    lineDBSize = m_FieldsDBSizeArray[lineIndex];
                }
                if (m_FieldsDBTableArray != null && m_FieldsDBTableArray.Length > lineIndex)
                {
                    lineDBTable = m_FieldsDBTableArray[lineIndex];
                }
            }

            //Clear the lines fields that repeat a header key
            removedCount = 0;
            // Every header field is compared with every line field; matched line fields are
            // blanked so that they drop out of the merged list built afterwards.
            for (headerPos = 0; headerPos <= Information.UBound(headerFields, 1); headerPos++)
            {
                for (linePos = 0; linePos <= Information.UBound(lineFields, 1); linePos++)
                {
                    string lineField = lineFields[linePos];
                    string headerField = headerFields[headerPos];
                    // The special name pairs are tested against the object type held by
                    // ModMain.cs, not against this instance's m_bo.
                    SAPbobsCOM.BoObjectTypes current = ModMain.cs.m_bo;

                    // A line field matches when it equals the header field after trimming and
                    // lowercasing, or when the two form one of the listed pairs for the current
                    // type; for example, line Code matches header TreeCode for oProductTrees.
                    if (Strings.LCase(Strings.Trim(lineField)) == Strings.LCase(Strings.Trim(headerField))
                        || (lineField == "Code" && headerField == "TreeCode" && current == SAPbobsCOM.BoObjectTypes.oProductTrees)
                        || (lineField == "AbsId" && headerField == "PermissionID" && current == SAPbobsCOM.BoObjectTypes.oUserPermissionTree)
                        || (lineField == "WhsCode" && headerField == "WarehouseCode" && current == SAPbobsCOM.BoObjectTypes.oStockTakings)
                        || (lineField == "AlcCode" && headerField == "Code" && current == SAPbobsCOM.BoObjectTypes.oLandedCostsCodes)
                        || (lineField == "Code" && headerField == "IndicatorCode" && current == SAPbobsCOM.BoObjectTypes.oFactoringIndicators)
                        || (lineField == "LineNum" && headerField == "RowNumber" && current == SAPbobsCOM.BoObjectTypes.oDunningLetters)
                        || (lineField == "PayMethCod" && headerField == "PaymentMethodCode" && current == SAPbobsCOM.BoObjectTypes.oWizardPaymentMethods)
                        || (lineField == "AcctCode" && headerField == "Code" && current == SAPbobsCOM.BoObjectTypes.oChartOfAccounts)
                        || (lineField == "AcctCode" && headerField == "AccountCode" && current == SAPbobsCOM.BoObjectTypes.oBankPages)
                        || (lineField == "PrioCode" && headerField == "Priority" && current == SAPbobsCOM.BoObjectTypes.oBPPriorities)
                        || (lineField == "ObjName" && headerField == "ObjectName" && current == SAPbobsCOM.BoObjectTypes.oChooseFromList)
                        || (lineField == "TmpltName" && headerField == "TemplateName" && current == SAPbobsCOM.BoObjectTypes.oContractTemplates)
                        || (lineField == "Code" && headerField == "DueDateCode" && current == SAPbobsCOM.BoObjectTypes.oCreditCardPayments)
                        || (lineField == "CurrCode" && headerField == "Code" && current == SAPbobsCOM.BoObjectTypes.oCurrencyCodes)
                        || (lineField == "WhsCode" && headerField == "WarehouseCode" && current == SAPbobsCOM.BoObjectTypes.oWarehouses))
                    {
                        // Blanking instead of removing keeps positions aligned with the parallel
                        // DB arrays; the blank entries are skipped when the merged list is built.
                        lineFields[linePos] = "";
                        if (allNodes)
                        {
                            if (lineDBFields != null && lineDBFields.Length > linePos)
                            {
                                lineDBFields[linePos] = "";
                            }
                            if (lineDBDesc != null && lineDBDesc.Length > linePos)
                            {
                                lineDBDesc[linePos] = "";
                            }
                            if (lineDBType != null && lineDBType.Length > linePos)
                            {
                                lineDBType[linePos] = "";
                            }
                            if (lineDBSize != null && lineDBSize.Length > linePos)
                            {
                                lineDBSize[linePos] = "";
                            }
                            if (lineDBTable != null && lineDBTable.Length > linePos)
                            {
                                lineDBTable[linePos] = "";
                            }
                        }
                        removedCount = removedCount + 1;
                        // Stops at the first matching line field, so each header field blanks at
                        // most one line field and leaves linePos at or below the upper bound.
                        break;
                    }
                }
                //Header field not found in the lines
                if (linePos == Information.UBound(lineFields, 1) + 1)
                {
                    readOnlyKey = headerFields[headerPos];
                }
            }

            // Counts header plus surviving line fields, minus one because the array size adds one
            // back. Header [DocEntry, CardCode] with lines [DocEntry, ItemCode, Quantity] blanks
            // one line field, so total is 2 + 1 + 1 - 1 = 3, giving four slots.
            total = Information.UBound(lineFields, 1) + Information.UBound(headerFields, 1) + 1 - removedCount;
            // When allNodes is false these DB arrays keep this size, receive no values and are not
            // stored back.
            allFields = new string[total + 1];
            allDBFields = new string[total + 1];
            allDBDesc = new string[total + 1];
            allDBType = new string[total + 1];
            allDBSize = new string[total + 1];
            allDBTable = new string[total + 1];
            linePos = 0;
            // When the field array has a level beyond 2, a leading RecordKey column is added and
            // filling starts at position 1; in the example above that gives five slots.
            if (Information.UBound(m_FieldsArray, 1) > 2)
            {
                allFields = new string[total + 2];
                if (allNodes)
                {
                    allDBFields = new string[total + 2];
                    allDBDesc = new string[total + 2];
                    allDBType = new string[total + 2];
                    allDBSize = new string[total + 2];
                    allDBTable = new string[total + 2];
                }
                allFields[0] = "RecordKey";
                if (allNodes)
                {
                    allDBFields[0] = "";
                    allDBDesc[0] = "";
                    allDBType[0] = "";
                    allDBSize[0] = "";
                    allDBTable[0] = "";
                }
                linePos = 1;
            }

            //Header fields first
            for (headerPos = 0; headerPos <= Information.UBound(headerFields, 1); headerPos++)
            {
                // Header fields are copied at consecutive positions, including blank ones, after
                // the optional RecordKey.
                allFields[linePos] = headerFields[headerPos];
                if (allNodes)
                {
                    if (headerDBFields != null && headerDBFields.Length > headerPos)
                    {
                        allDBFields[linePos] = headerDBFields[headerPos];
                    }
                    if (headerDBDesc != null && headerDBDesc.Length > headerPos)
                    {
                        allDBDesc[linePos] = headerDBDesc[headerPos];
                    }
                    if (headerDBType != null && headerDBType.Length > headerPos)
                    {
                        allDBType[linePos] = headerDBType[headerPos];
                    }
                    if (headerDBSize != null && headerDBSize.Length > headerPos)
                    {
                        allDBSize[linePos] = headerDBSize[headerPos];
                    }
                    if (headerDBTable != null && headerDBTable.Length > headerPos)
                    {
                        allDBTable[linePos] = headerDBTable[headerPos];
                    }
                }
                linePos = linePos + 1;
            }

            //Then the remaining lines fields
            for (headerPos = 0; headerPos <= Information.UBound(lineFields, 1); headerPos++)
            {
                // Skips line fields blanked by the matching loop, and any that were already empty
                // or null, so only the surviving line fields follow the header ones.
                if (!string.IsNullOrEmpty(lineFields[headerPos]))
                {
                    allFields[linePos] = lineFields[headerPos];
                    if (allNodes)
                    {
                        if (lineDBFields != null && lineDBFields.Length > headerPos)
                        {
                            allDBFields[linePos] = lineDBFields[headerPos];
                        }
                        if (lineDBDesc != null && lineDBDesc.Length > headerPos)
                        {
                            allDBDesc[linePos] = lineDBDesc[headerPos];
                        }
                        if (lineDBType != null && lineDBType.Length > headerPos)
                        {
                            allDBType[linePos] = lineDBType[headerPos];
                        }
                        if (lineDBSize != null && lineDBSize.Length > headerPos)
                        {
                            allDBSize[linePos] = lineDBSize[headerPos];
                        }
                        if (lineDBTable != null && lineDBTable.Length > headerPos)
                        {
                            allDBTable[linePos] = lineDBTable[headerPos];
                        }
                    }
                    linePos = linePos + 1;
                }
            }

            // For oBankPages the first two names are swapped; with a leading RecordKey, this moves
            // the first header field to 0 and RecordKey to 1. The DB metadata entries are not
            // swapped.
            if (m_bo == SAPbobsCOM.BoObjectTypes.oBankPages)
            {
                string swap = allFields[0];
                allFields[0] = allFields[1];
                allFields[1] = swap;
            }
            else if (m_bo == SAPbobsCOM.BoObjectTypes.oJournalVouchers)
            {
                // For oJournalVouchers the merged list is replaced by RecordKey alone, and each DB
                // array becomes a single null entry.
                allFields = new string[1];
                allFields[0] = "RecordKey";
                if (allNodes)
                {
                    allDBFields = new string[1];
                    allDBDesc = new string[1];
                    allDBType = new string[1];
                    allDBSize = new string[1];
                    allDBTable = new string[1];
                }
            }

            // Only level 2 is replaced, with copies of the merged arrays; level 1 keeps the
            // original header fields.
            m_FieldsArray[lineIndex] = (string[])Support.CopyArray(allFields);
            if (allNodes)
            {
                if (m_FieldsDBArray != null && m_FieldsDBArray.Length > lineIndex)
                {
                    m_FieldsDBArray[lineIndex] = (string[])Support.CopyArray(allDBFields);
                }
                if (m_FieldsDBDescArray != null && m_FieldsDBDescArray.Length > lineIndex)
                {
                    m_FieldsDBDescArray[lineIndex] = (string[])Support.CopyArray(allDBDesc);
                }
                if (m_FieldsDBTypeArray != null && m_FieldsDBTypeArray.Length > lineIndex)
                {
                    m_FieldsDBTypeArray[lineIndex] = (string[])Support.CopyArray(allDBType);
                }
                if (m_FieldsDBSizeArray != null && m_FieldsDBSizeArray.Length > lineIndex)
                {
                    m_FieldsDBSizeArray[lineIndex] = (string[])Support.CopyArray(allDBSize);
                }
                if (m_FieldsDBTableArray != null && m_FieldsDBTableArray.Length > lineIndex)
                {
                    m_FieldsDBTableArray[lineIndex] = (string[])Support.CopyArray(allDBTable);
                }
            }

            toUpdateableHeader = true;
            return toUpdateableHeader;
        }
        catch (Exception ex)
        {
            // Any failure is passed to ErrorDealing and reported as false; line fields blanked
            // before the failure stay blank in m_FieldsArray[2].
            DTW.ClassExtension.ErrorDealing(ex);
            toUpdateableHeader = false;
            return toUpdateableHeader;
        }
    }

    /// <summary>
    /// Built on the first access with five fixed entries keyed 3008 to 3012; the values are
    /// returned as stored.
    /// </summary>
    private static Dictionary<int, int> MapAssetDocument
    {
        get
        {
            if (mapAssetDocument == null)
            {
                mapAssetDocument = new Dictionary<int, int>();

                mapAssetDocument.Add(minNumberOfAssetDocument, 1470000049);
                mapAssetDocument.Add(minNumberOfAssetDocument+1, 1470000060);
                mapAssetDocument.Add(minNumberOfAssetDocument+2, 1470000094);
                mapAssetDocument.Add(minNumberOfAssetDocument+3, 1470000090);
                mapAssetDocument.Add(maxNumberOfAssetDocument, 1470000075);
            }
            return mapAssetDocument;
        }
    }

    /// <summary>
    /// True for 3008 through 3012 inclusive, the same keys MapAssetDocument holds, so a number that
    /// passes this test can be looked up there.
    /// </summary>
    private bool IsAssetDocumentByObjectNumber(int objNum)
    {
        return (objNum >= minNumberOfAssetDocument) && (objNum <= maxNumberOfAssetDocument);
    }

    /// <summary>
    /// Five service names, added in a fixed order on the first access and kept for every instance.
    /// </summary>
    private static List<string> AssetDocumentServiceNames
    {
        get
        {
            if (assetDocumentServiceNames == null)
            {
                assetDocumentServiceNames = new List<string>();
                assetDocumentServiceNames.Add("AssetCapitalizationService");
                assetDocumentServiceNames.Add("AssetCapitalizationCreditMemoService");
                assetDocumentServiceNames.Add("AssetRetirementService");
                assetDocumentServiceNames.Add("AssetTransferService");
                assetDocumentServiceNames.Add("AssetManualDepreciationService");
            }
            return assetDocumentServiceNames;
        }
    }

    public int GetObjectCode(string objectname)
    {
        int GetObjectCode = 0;
        int i = 0;

        try
        {
            i = 0;
            // A linear, case-sensitive search of the name column that starts at row 1, because
            // init leaves row 0 null.
            for (i = 1; i <= Information.UBound(this.m_bosArray, 1); i++)
            {
                if (Conversions.ToString(this.m_bosArray[i][0]) == objectname)
                {
                    // If the code text does not parse, TryParse leaves 0 in the result, and that 0
                    // is returned.
                    int.TryParse(this.m_bosArray[i][1], out GetObjectCode);
                    return GetObjectCode;
                }
            }
            if (i == Information.UBound(this.m_bosArray, 1))
            {
                GetObjectCode = -1;

            }

            return GetObjectCode;
        }
        catch (Exception ex)
        {
            // On an exception, for example when init has not run and the array is null, the error
            // is reported and the value reached so far is returned.
            DTW.ClassExtension.ErrorDealing(ex);
            return GetObjectCode;
        }
    }

    public int GetObjectCodeFromNum(int objectnum)
    {
        int GetObjectCodeFromNum = 0;
        int i = 0;

        try
        {
            // Numbers 3006 and 3007 are replaced before the search, so a caller passing 3006 looks
            // up and receives 540000006.
            if (objectnum == 3006)
            {
                objectnum = 540000006;
            }
            else if (objectnum == 3007)
            {
                objectnum = 1250000001;
            }
            for (i = 1; i <= Information.UBound(this.m_bosArray, 1); i++)
            {
                // Each row's code text is converted with DTWStringToInt, with 0 as its argument,
                // and then compared numerically.
                if ((this.m_bosArray[i][1].DTWStringToInt(0) ==objectnum) )
                {
                    GetObjectCodeFromNum = m_bosArray[i][1].DTWStringToInt(0);
                    // Besides returning the code, a match puts the object's name in the wizard's
                    // object combo box and runs its selection handler directly, so this lookup
                    // also changes the form's state.
                    DTW.frmWizard.DefInstance.cboObjectName.Text = Conversions.ToString(this.m_bosArray[i][0]);
                    DTW.frmWizard.DefInstance.cboObjectName_SelectedIndexChanged();
                    return GetObjectCodeFromNum;
                }
            }
            if (i == Information.UBound(this.m_bosArray, 1))
            {
                GetObjectCodeFromNum = -1;

            }

            return GetObjectCodeFromNum;
        }
        catch (COMException ex)
        {
            // COM error -1115 goes on to the caller; every other COM error is reported and the
            // current value is returned.
            if (ex is COMException && ex.ErrorCode == -1115)
            {
                throw ex;
            }
            DTW.ClassExtension.ErrorDealing(ex);
            return GetObjectCodeFromNum;
        }
        catch (Exception ex)
        {
            DTW.ClassExtension.ErrorDealing(ex);
            return GetObjectCodeFromNum;
        }
    }

    /// <summary>
    /// Uses the same 3006/3007 remap and search as GetObjectCodeFromNum, but returns the enum name
    /// instead of the code and leaves the wizard form untouched.
    /// </summary>
    public string GetObjectCodeFromNumMaintainAPImeta(int objectnum)
    {
        string GetObjectCodeFromNumMaintainAPImeta = string.Empty;
        int i;
        try
        {
            i = 0;
            if (objectnum == 3006)
            {
                objectnum = 540000006;
            }
            else if (objectnum == 3007)
            {
                objectnum = 1250000001;
            }
            for (i = 1; i <= Information.UBound(this.m_bosArray, 1); i++)
            {
                if (this.m_bosArray[i][1].DTWStringToInt(0) ==objectnum)
                {
                    GetObjectCodeFromNumMaintainAPImeta = Conversions.ToString(m_bosArray[i][0]);
                    return GetObjectCodeFromNumMaintainAPImeta;
                }
            }
            if (i == Information.UBound(this.m_bosArray, 1))
            {
                GetObjectCodeFromNumMaintainAPImeta = Convert.ToString(-1);

            }
            return GetObjectCodeFromNumMaintainAPImeta;


        }
        catch (Exception ex)
        {
            // On failure, the empty string set at the start is returned.
            DTW.ClassExtension.ErrorDealing(ex);
            return GetObjectCodeFromNumMaintainAPImeta;
        }
    }

    /// <summary>
    /// Rebuilds m_bosArray from scratch and resets m_UDOType, so calling it again replaces the
    /// previous table.
    /// </summary>
    public void init()
    {
        string[] arrboString = new string[3];

        try
        {
            m_UDOType = 0;
            //We get all the boObjectTypes in the SAP SDK API: SAPbobsCOM.BoObjectTypes


            Assembly assemblySAPbobs = DTW.ClassExtension.GetDIAssembly();
            // The enum values are read by reflection from the assembly that GetDIAssembly returns,
            // so the table lists exactly the types that assembly defines.
            System.Type T = assemblySAPbobs.GetType("SAPbobsCOM.BoObjectTypes");
            System.Array enumArray = T.GetEnumValues();

            // Create new array, to put all the BoObjectTypes
            int j = 1;
            int length = enumArray.Length;
            // One extra slot is allocated because filling starts at j = 1, which matches the
            // lookups that start at row 1.
            m_bosArray = new string[length + 1][];
            foreach (object enumItem in enumArray)
            {
                // A fresh three-slot row for each value; slot 2 stays null here.
                arrboString = new string[3];
                arrboString[0] = T.GetEnumName(enumItem);
                // Casting gives the enum's numeric value, which is stored as text so that every
                // column of the table is a string.
                arrboString[1] = ((int)enumItem).ToString();
                m_bosArray[j] = arrboString;
                j = j + 1;
            }
            return;
        }
        catch (Exception ex)
        {
            DTW.ClassExtension.ErrorDealing(ex);
            // After reporting, if the VB Err object carries -1135, the name in the row being built
            // when the failure happened is also stored in that row's slot 2.
            if (Information.Err().Number == -1135)
            {
                arrboString[2] = arrboString[0];
            }
            
            return;
        }

    }
}
}

using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Security;
using SAPB1.Addon;

namespace PackagerLogic
{
    /// <summary>
    /// Holds all extraction state for one packaging run: result lists from the Extract methods,
    /// selection maps set by callers, lists of unselected keys, and the period values captured from
    /// OACP. The properties return the live collections, not copies, so whatever callers change in
    /// them is what the query builders later read.
    /// </summary>
    public class DataExtractor
    {
        /// <summary>
        /// Registration XML for one add-on. FillAddonList fills it with string.Format using 17
        /// values, {0} to {16}. The uninstall argument is fixed text whose quotes are already
        /// written as &amp;quot; entities. The declared UTF-16 encoding matches Encoding.Unicode,
        /// which FillAddonList uses to turn the finished string into bytes. Any literal braces
        /// added to this text must be doubled, because string.Format would read them as
        /// placeholders.
        /// </summary>
        private const string ARDSTRING = "<?xml version=\"1.0\" encoding=\"UTF-16\"?><AddOnRegData><addon addonexe=\"{0}\" addongroup=\"{1}\" addonname=\"{2}\" addonsig=\"{3}\" addonver=\"{4}\" contdata=\"{5}\" esttime=\"{6}\" instname=\"{7}\" instparams=\"{8}\" instsig=\"{9}\" partnername=\"{10}\" partnernmsp=\"{11}\" uncmdarg=\"/z&quot;uninstall&quot; /x\" unesttime=\"{12}\" uninstname=\"{13}\" uninstsig=\"{14}\" autoassgn=\"{15}\" platform=\"{16}\"/></AddOnRegData>";
        /// <summary>
        /// Reads add-on rows from SARI in the common database, joined to the company's OARI, in
        /// EventOrder. FillAddonList reads the result by position, so the column order here is a
        /// contract: 0 ABinary, 3 AName, 5 AddOnVer, 8 InstName, 9 IParams, 12 NameSpace, 16
        /// EGroup, 17 ForceFlag, 18 AutoAssign, 19 AStatus and 20 AddPlat, with the rest feeding
        /// the registration XML. Inserting or moving a column shifts every later index.
        /// </summary>
        private const string SQL_ADDON_COMMON = "SELECT ABinary, EName, AGroup, AName, AddOnChk, AddOnVer, CData, InstTime, InstName, IParams, InstChkSum, PName, NameSpace, UnInstTime, UnInstName, UnInstChk, EGroup, ForceFlag, AutoAssign, AStatus, [SBO-COMMON]..SARI.AddPlat FROM [SBO-COMMON]..SARI, OARI WHERE [SBO-COMMON]..SARI.AddOnId = OARI.AddOnID ORDER BY EventOrder";
        /// <summary>
        /// DB2 form of the same add-on query. {0} is replaced by the company database name and used
        /// as the schema of OARI, while SARI is read from SBO_COMMON. The column list must stay
        /// identical to the SQL Server form, because FillAddonList reads both by position.
        /// </summary>
        private const string DB2_ADDON_COMMON = "SELECT ABinary, EName, AGroup, AName, AddOnChk, AddOnVer, CData, InstTime, InstName, IParams, InstChkSum, PName, NameSpace, UnInstTime, UnInstName, UnInstChk, EGroup, ForceFlag, AutoAssign, AStatus, SBO_COMMON.SARI.AddPlat FROM SBO_COMMON.SARI, {0}.OARI WHERE SBO_COMMON.SARI.AddOnId = {0}.OARI.AddOnID ORDER BY EventOrder";
        /// <summary>
        /// ExtractUserTable reads this SELECT * by position (columns 5, 6, 7 and 10), so those
        /// positions follow the physical column order of OUSR.
        /// </summary>
        private const string SQL_USER_COMMON = "SELECT * from OUSR order by USER_CODE";
        /// <summary>
        /// ExtractItemTable reads columns 0, 1 and 3 of this SELECT *. It compares column 3, as
        /// text, with the item group codes from SQL_ITEMGROUP_CODE_NAME.
        /// </summary>
        private const string SQL_ITEM_COMMON = "SELECT * from OITM order by ItmsGrpCod";
        /// <summary>
        /// Type 'S' alerts are left out here and again in ExtractAlertTable. That method reads the
        /// columns by position: 0 to 4 and 12 to 16.
        /// </summary>
        private const string SQL_ALERT_COMMON = "SELECT * from OALT Where Type!='S' order by Name";
        /// <summary>
        /// Incomplete statement. ExtractAlertTable appends the quoted query key to this text before
        /// running it, then reads columns 1 and 2 of the first returned row.
        /// </summary>
        private const string SQL_QUERYNAME_COMMON = "Select * from OUQR where IntrnalKey=";
        /// <summary>
        /// Also completed by appending a quoted value, here the category id read from the query
        /// row. ExtractAlertTable takes column 1 of the first row as the category name.
        /// </summary>
        private const string SQL_QUERYCATEGORY_COMMON = "Select * from OQCN where CategoryId=";
        private const string DB2_QUERYNAME_COMMON = "Select count(*) from OUQR where IntrnalKey=";
        private const string DB2_QUERYCATEGORY_COMMON = "Select count(*) from OQCN where CategoryId=";
        private const string DB2_USER_COMMON = "SELECT count(*) from OUSR order by USER_CODE";
        private const string DB2_ITEM_COMMON = "SELECT count(*) from OITM order by ItmsGrpCod";
        private const string DB2_ALERT_COMMON = "SELECT count(*) from OALT Where Type!='S' order by Name";
        private const string DB2_ITEMGROUP_CODE_NAME = "SELECT count(ItmsGrpNam,ItmsGrpCod) from oitb order by ItmsGrpNam";
        /// <summary>
        /// Column 0 is the group name and column 1 the group code. ExtractItemTable relies on this
        /// order when it fills ItemGroupNameCodeMap with the name as key.
        /// </summary>
        private const string SQL_ITEMGROUP_CODE_NAME = "SELECT ItmsGrpNam,ItmsGrpCod from oitb order by ItmsGrpNam";
        /// <summary>
        /// Read by SelectUkdByUdf: column 0 gives the table, column 1 the key id, and column 2 the
        /// column alias used to find the matching UDF selection.
        /// </summary>
        private const string SQL_UKD_COMPANYDB = "SELECT TableName, KeyId, ColAlias FROM UKD1";
        /// <summary>
        /// FillUDFList reads this by position (columns 0 to 14 and 16), so the physical column
        /// order of CUFD matters. Ordering by TableID and FieldID only changes the order in which
        /// keys are added to the map.
        /// </summary>
        private const string SQL_UDF_COMPANYDB = "SELECT * from CUFD order by TableID, FieldID";
        /// <summary>
        /// Fixed list of UDO codes that ExtractUDO records in SysUDOMap. Only codes that exist in
        /// OUDO come back.
        /// </summary>
        private const string SQL_SYSUDO_COMPANYDB = "SELECT Code from OUDO where Code ='BNBPDV' or Code = 'BNITMDV'";
        /// <summary>
        /// Lists user table names that are not in this fixed exclusion set of names and name
        /// patterns. ExtractUDT marks each returned name in NonSystUDTMap. The names here carry no
        /// '@' prefix.
        /// </summary>
        private const string SQL_NONSYS_UDT_COMPANYDB = "SELECT TableName \r\n        FROM OUTB WHERE\r\n        TableName <> 'BEOLIC' AND TableName <> 'BNADDM' AND TableName <> 'BNBPDV' AND\r\n        TableName <> 'BNITMDV' AND TableName <> 'BNMREF' AND  \r\n        TableName <> 'BCENOTE' AND TableName <> 'BCESETT' AND TableName <> 'BFEXTDBVERSION' AND\r\n        TableName NOT LIKE 'BA_%' AND TableName NOT LIKE 'BD_%' AND TableName NOT LIKE 'BSEWAS%' AND TableName <> 'BSCUST' AND TableName <> 'LIKEBSDBSIZE' AND\r\n        TableName <> 'BPCNTR' AND TableName <> 'BPRSTRT' AND TableName NOT LIKE 'BNC%' AND TableName <> 'BNOINT' AND TableName <> 'BNOINT2' AND TableName NOT LIKE 'BLD_%' AND\r\n        TableName <> 'BOEMAIL' AND TableName <> 'BOEXCEL' AND TableName <> 'BOOADM' AND TableName <> 'BOODFS' AND \r\n        TableName <> 'BOOSTP' AND TableName <> 'BOQUOT' AND TableName <> 'BOSETTINGS' AND TableName <> 'BOSTP1' AND\r\n        TableName <> 'BOSTP1' AND TableName <> 'BOSYNCLOG' AND TableName <> 'BOWORD'";
        /// <summary>
        /// Uses the same exclusion set as the table query, written with the '@' prefix that CUFD
        /// stores in TableID. It adds a list of excluded alias ids and drops every field flagged
        /// SYS = 'Y'. ExtractUDF keys the returned rows by TableID, FieldID and AliasID in
        /// NonSystUDFMap. The two queries keep their table lists in parallel, one without and one
        /// with '@'.
        /// </summary>
        private const string SQL_NONSYS_UDF_COMPANYDB = "SELECT TableID, FieldID, AliasID \r\n        FROM CUFD WHERE\r\n        TableID <> '@BEOLIC' AND TableID <> '@BNADDM' AND TableID <> '@BNBPDV' AND\r\n        TableID <> '@BNITMDV' AND TableID <> '@BNMREF' AND   \r\n        TableID <> '@BCENOTE' AND TableID <> '@BCESETT' AND TableID <> '@BFEXTDBVERSION' AND \r\n        TableID NOT LIKE '@BA_%' AND TableID NOT LIKE '@BD_%' AND TableID NOT LIKE '@BSEWAS%' AND TableID <> '@BSCUST' AND TableID <> '@LIKEBSDBSIZE' AND \r\n        TableID <> '@BPCNTR' AND TableID <> '@BPRSTRT' AND TableID NOT LIKE '@BNC%' AND TableID <> '@BNOINT' AND TableID <> '@BNOINT2' AND TableID NOT LIKE '@BLD_%' AND\r\n        TableID <> '@BOEMAIL' AND TableID <> '@BOEXCEL' AND TableID <> '@BOOADM' AND TableID <> '@BOODFS' AND \r\n        TableID <> '@BOOSTP' AND TableID <> '@BOQUOT' AND TableID <> '@BOSETTINGS' AND TableID <> '@BOSTP1' AND\r\n        TableID <> '@BOSTP1' AND TableID <> '@BOSYNCLOG' AND TableID <> '@BOWORD' AND \r\n        AliasID <> 'BP_TypCb' AND AliasID <> 'BP_NeSta' AND AliasID <> 'BP_GLinT' AND\r\n        AliasID <> 'BP_TyImp' AND AliasID <> 'BP_Confd' AND AliasID <> 'BP_DocNr' AND\r\n        AliasID <> 'BP_Seque' AND AliasID <> 'BP_DocNr' AND AliasID <> 'BP_PDate' AND\r\n        AliasID <> 'BP_TDate' AND AliasID <> 'BP_CBala' AND AliasID <> 'BP_NBala' AND\r\n        AliasID <> 'BP_GLacc' AND AliasID <> 'BP_Statu' AND AliasID <> 'BP_ExDoc' AND\r\n        AliasID <> 'BP_PayDo' AND\r\n        AliasID <> 'BA_TCODE' AND AliasID <> 'BA_REF' AND AliasID <> 'BA_IsFA' AND\r\n        AliasID <> 'BA_TypID' AND AliasID <> 'BA_NumID' AND AliasID <> 'BA_LVAFrom' AND\r\n        AliasID <> 'BA_LVA' AND\r\n        AliasID <> 'BD_Exp' AND AliasID <> 'BD_Erst' AND AliasID <> 'BD_Datev' AND\r\n        AliasID <> 'BD_IsAut' AND\r\n        SYS<>'Y'";
        /// <summary>
        /// Category -2 is skipped here and in the OUQR and UQR1 filters of ComposeExtractionQuery,
        /// so the queries offered for selection match the ones that can be packaged.
        /// ExtractQueryAndCatergory reads the columns by position: category, name, text, type, key.
        /// </summary>
        private const string SQL_USERQUERY_COMPANYDB = "SELECT QCategory,QName,QString,QType,IntrnalKey from OUQR WHERE QCategory<>-2";
        /// <summary>
        /// Column 0 is the category id and column 1 its name, as ExtractQueryAndCatergory reads
        /// them.
        /// </summary>
        private const string SQL_QUERY_CATERGORY_COMPANYDB = "SELECT CategoryId,CatName from OQCN";
        /// <summary>
        /// The LEFT JOIN keeps formatted searches whose QueryId has no OUQR row. Their name and
        /// text columns come back as DBNull, which ToString in ExtractFormattedSearch turns into
        /// empty strings. IndexID (column 4) becomes the map key.
        /// </summary>
        private const string SQL_FMS_COMPANYDB = "SELECT CSHS.FormID, CSHS.ItemID, CSHS.ColID, CSHS.QueryId, CSHS.IndexID, OUQR.QName, OUQR.QString from CSHS LEFT JOIN OUQR on OUQR.IntrnalKey = CSHS.QueryId";
        /// <summary>
        /// First choice for the OACP filter in ExtractDataSetFromB1TableData: the period category
        /// whose date range contains today. With datetime columns, adding 1 adds a day, so a time
        /// later on the last day still falls inside the range.
        /// </summary>
        private const string SQL_ACP_1 = "WHERE PeriodCat = (SELECT Category FROM OFPR WHERE GETDATE() >= F_REfDate AND GETDATE() < T_RefDate + 1)";
        /// <summary>
        /// Fallback when no period covers today: the category of the period with the latest end
        /// date.
        /// </summary>
        private const string SQL_ACP_2 = "WHERE PeriodCat = (SELECT top 1 Category FROM OFPR ORDER BY T_RefDate DESC)";
        /// <summary>
        /// DB2 form of the first OACP filter. {0} is the database name used as the schema, and the
        /// one-day margin is written as + 1 DAYS.
        /// </summary>
        private const string DB2_ACP_1 = "WHERE PeriodCat = (SELECT Category FROM {0}.OFPR WHERE TIMESTAMP_ISO(CURRENT DATE) >= TIMESTAMP_ISO(F_REfDate) AND TIMESTAMP_ISO(CURRENT DATE) < TIMESTAMP_ISO(T_RefDate) + 1 DAYS)";
        /// <summary>
        /// DB2 form of the fallback, with FETCH FIRST 1 ROWS ONLY in place of TOP 1.
        /// </summary>
        private const string DB2_ACP_2 = "WHERE PeriodCat = (SELECT Category FROM {0}.OFPR ORDER BY T_RefDate DESC FETCH FIRST 1 ROWS ONLY)";
        /// <summary>
        /// ProcessCDPM_OCMN_DataSet compares this value with the trimmed ObjectType of CDPM and
        /// OCMN rows to find report layout entries.
        /// </summary>
        private const string RDOC = "232";
        /// <summary>
        /// Compared with the ObjectType of CDPM rows to find dashboard entries; for those rows
        /// ObjectKey is then parsed as an Int32.
        /// </summary>
        private const string DAB = "1210000007";
        /// <summary>
        /// When ProcessOGAR_DataSet looks for items of deselected groups, it ignores OGAR rows
        /// whose ItemCode equals this marker.
        /// </summary>
        private const string all_value_for_str_type = "!^|";

        private bool m_IsExtracted;
        /// <summary>
        /// These three fields hold SubType, PeriodNum and PeriodCat of the first OACP row chosen in
        /// ExtractDataSetFromB1TableData. They stay null until that runs and keep the last run's
        /// values afterwards. GetPeriodType, GetPeriodNum and GetDefaultIndicator read them.
        /// </summary>
        private string m_strPeriodType;
        private string m_strPeriodNum;
        private string m_strPeriodCategory;
        /// <summary>
        /// Backing delegate for the ExtractProgress event. It is null while nobody subscribes,
        /// which is why ExtractB1TableData checks it before invoking.
        /// </summary>
        private ExtractStep m_ExtractStep;

        public bool IsExtracted
        {
            get { return m_IsExtracted; }
            set { m_IsExtracted = value; }
        }

        public List<AddOnItem> AddonItemList //returned from ExtractAddons()
        {
            get { return m_AddonItemList; }
        }

        public Dictionary<string, string> AddOnSelectedMap
        {
            get { return m_AddOnSelectedMap; }
        }

        //Indicates whether use-master-data(OUSR) is selected
        public Dictionary<string, bool> UserSelectedMap
        {
            get { return m_UserSelectedMap; }
        }

        //Indicates if users codes are changed to avoid conflicts on target database
        public Dictionary<string, string> UserCodeChangeMap
        {
            get { return m_UserCodeChangeMap; }
        }

        //Indicates whether use-master-data(OITM) is selected
        public Dictionary<string, bool> ItemSelectedMap
        {
            get { return m_ItemSelectedMap; }
        }

        //IDictionary <UDO primary key, UDO properties>, pairs from OUDO table
        public IDictionary<string, UDOItem> UDOItemMap
        {
            get { return m_UDOItemMap; }
        }

        //IDictionary <UDO-1 primary key, UDT Name>, pairs from UDO1 table
        public IDictionary<UDO1PrimaryKey, string> UDORelatedUDTMap
        {
            get { return m_UDORelatedUDTMap; }
        }

        /// <summary>
        /// Reverse of UDORelatedUDTMap: maps a table name to its UDO code. ExtractUDO fills it for
        /// header and child tables alike.
        /// </summary>
        public IDictionary<string, string> UDTToUDOMap
        {
            get { return m_UDTToUDOMap; }
        }

        //List<string>, from OUTB table
        public List<UDTItem> UDTItemList
        {
            get { return m_UDTItemList; }
        }

        //IDictionary<UDF primary key, UDF properties>, pairs from CUFD table
        public Dictionary<UDFPrimaryKey, UDFItem> UDFItemMap
        {
            get { return m_UDFItemMap; }
        }

        //IDictionary <Query primary key, Query properties>, pairs from OUQR and UQR1 table, query has many lines
        public Dictionary<string, List<QueryItem>> QueryItemMap
        {
            get { return m_QueryItemMap; }
        }

        //List<QueryCatergoryItem> , pairs from OQCN table
        public List<QueryCatergoryItem> QueryCatergoryItemList
        {
            get { return m_QueryCatergoryItemList; }
        }

        //IDictionary <FMS primary key, FMS properties>, pairs from CSHS table
        public Dictionary<string, FMSItem> FMSItemMap
        {
            get { return m_FMSItemMap; }
        }

        //Indicates whether form string of udo is selected
        public Dictionary<string, bool> RebuildUDOFormStringMap
        {
            get { return m_RebuildUDOFormStringMap; }
        }

        //Indicates whether UDO is selected
        public Dictionary<string, string> UDOSelectedMap
        {
            get { return m_UDOSelectedMap; }
        }

        //Indicates UDO is sytem or not
        public Dictionary<string, bool> SysUDOMap
        {
            get { return m_SysUDOMap; }
        }

        //Indicates UDT is selected or not
        public Dictionary<string, SelectionData> UDTSelectedMap
        {
            get { return m_UDTSelectedMap; }
        }

        //Indicates UDT is non-system-defined
        public Dictionary<string, bool> NonSystUDTMap
        {
            get { return m_NonSysUDTMap; }
        }

        //Indicates UDF is selected or not
        public Dictionary<UDFPrimaryKey, SelectionData> UDFSelectedMap
        {
            get { return m_UDFSelectedMap; }
        }

        //Indicates UDF is non-system-defined or not
        public Dictionary<UDFPrimaryKey, bool> NonSystUDFMap
        {
            get { return m_NonSysUDFMap; }
        }

        //Indicates query is selected or not
        public Dictionary<QueryPrimaryKey, SELECTION_OPTION> QuerySelectedMap
        {
            get { return m_QuerySelectedMap; }
        }

        //Indicates query catergory is selected or not
        public Dictionary<string, int> QueryCatergorySelectedMap
        {
            get { return m_QueryCatergorySelectedMap; }
        }

        //Indicates FMS is selected or not
        public Dictionary<string, bool> FormattedSearchSelectedMap
        {
            get { return m_FormattedSearchSelectedMap; }
        }

        public List<UserItem> UserDisplayList
        {
            get { return m_UserDisplayList; }
        }

        public Dictionary<string, AlertsItem> AlertsDisplayMap
        {
            get { return m_AlertsDisplayMap; }
        }

        public List<ItemsItem> ItemDisplayList
        {
            get { return m_ItemDisplayList; }
        }

        private List<AddOnItem> m_AddonItemList = new List<AddOnItem>();
        private Dictionary<string, string> m_AddOnSelectedMap = new Dictionary<string, string>();
        /// <summary>
        /// Keys are case-insensitive, so a user selected as "Manager" also matches a row holding
        /// "MANAGER" in ChangeUserTable. The OUSR filter in ComposeExtractionQuery exports every
        /// key of this map, whatever its value.
        /// </summary>
        private Dictionary<string, bool> m_UserSelectedMap = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase); //By default it will select all USERS
        /// <summary>
        /// Keys are item group names as used in ItemGroupNameCodeMap, and a false value excludes
        /// that group. Every key with a false value must exist in ItemGroupNameCodeMap, because the
        /// item filters look it up with the indexer, which otherwise throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, bool> m_ItemSelectedMap = new Dictionary<string, bool>();
        /// <summary>
        /// Case-insensitive map from an exported user code to the code that ChangeUserTable writes
        /// in its place. An entry whose value equals its key changes nothing.
        /// </summary>
        private Dictionary<string, string> m_UserCodeChangeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string UserCodeBeforeChange = "";

        //Indicates UDO is selected or not
        private Dictionary<string, string> m_UDOSelectedMap = new Dictionary<string, string>();

        //Indicates UDO is sytem or not
        private Dictionary<string, bool> m_SysUDOMap = new Dictionary<string, bool>();

        //IDictionary<udoCode, UDOItem . Key can't be null and elements can't be null
        private IDictionary<string, UDOItem> m_UDOItemMap = new SortedDictionary<string, UDOItem>();

        //IDictionary<UDO-1 primary key, UDT Name>, (key, value) from OUDO and UDO1
        private IDictionary<UDO1PrimaryKey, string> m_UDORelatedUDTMap = new Dictionary<UDO1PrimaryKey, string>();

        //IDictionary< udt, udo > existent relation from table OUDO and UDO1
        private IDictionary<string, string> m_UDTToUDOMap = new Dictionary<string, string>();

        //List<string>, Key and List can't be null
        private List<UDTItem> m_UDTItemList = new List<UDTItem>();

        //Indicates UDT is selected or not
        private Dictionary<string, SelectionData> m_UDTSelectedMap = new Dictionary<string, SelectionData>();

        //Indicates UDT is non-system-defined, the indication come from the result of quering
        private Dictionary<string, bool> m_NonSysUDTMap = new Dictionary<string, bool>();

        //IDictionary<UDF primary key, UDF properties>, Key and UDF-properties can't be null
        private Dictionary<UDFPrimaryKey, UDFItem> m_UDFItemMap = new Dictionary<UDFPrimaryKey, UDFItem>();

        //Indicates UDF is selected or not
        private Dictionary<UDFPrimaryKey, SelectionData> m_UDFSelectedMap = new Dictionary<UDFPrimaryKey, SelectionData>();

        //hold the key of UKD that is not selected
        private List<UKDPrimaryKey> m_UKDNotSelectedList = new List<UKDPrimaryKey>();

        //Indicates UDF is non-system-defined or not
        private Dictionary<UDFPrimaryKey, bool> m_NonSysUDFMap = new Dictionary<UDFPrimaryKey, bool>();

        //map udt header to udo
        internal Dictionary<string, string> m_udt2Log = new Dictionary<string, string>();

        //IDictionary<Query primary key, QueryCatergoryItem properties>, Key and property can't be null, queries are categorized
        private Dictionary<string, List<QueryItem>> m_QueryItemMap = new Dictionary<string, List<QueryItem>>();

        //List<QueryCatergoryItem> , Key and List can't be null
        private List<QueryCatergoryItem> m_QueryCatergoryItemList = new List<QueryCatergoryItem>();

        //IDictionary<FMS primary key, FMS properties>, Key and FMS-properties can't be null
        private Dictionary<string, FMSItem> m_FMSItemMap = new Dictionary<string, FMSItem>();

        //Indicates form string of udo is rebuilt or not
        private Dictionary<string, bool> m_RebuildUDOFormStringMap = new Dictionary<string, bool>();

        //Indicates query is selected or not
        private Dictionary<QueryPrimaryKey, SELECTION_OPTION> m_QuerySelectedMap = new Dictionary<QueryPrimaryKey, SELECTION_OPTION>();

        //Indicates query catergory is selected or not
        private Dictionary<string, int> m_QueryCatergorySelectedMap = new Dictionary<string, int>();

        //Indicates FMS is selected or not
        private Dictionary<string, bool> m_FormattedSearchSelectedMap = new Dictionary<string, bool>();

        //userDisplayer
        private List<UserItem> m_UserDisplayList = new List<UserItem>();

        //alertsDisplayer
        public Dictionary<string, AlertsItem> m_AlertsDisplayMap = new Dictionary<string, AlertsItem>();

        //Indicates alert is shecked or not
        private Dictionary<string, bool> m_AlertSelectedMap = new Dictionary<string, bool>();

        //itemsDisplayer
        public List<ItemsItem> m_ItemDisplayList = new List<ItemsItem>();
        /// <summary>
        /// Maps item group name to group code and is rebuilt by ExtractItemTable. Adding a second
        /// group with the same name throws, so group names must be unique for ExtractItemTable to
        /// succeed.
        /// </summary>
        public Dictionary<string, string> ItemGroupNameCodeMap = new Dictionary<string, string>();
        /// <summary>
        /// Names of the groups that own at least one item, in group-name order. Its count is what
        /// ExtractItemTable returns.
        /// </summary>
        public List<string> m_ItemGroupList = new List<string>();

        /// <summary>
        /// The tables ExtractB1TableData writes, in this order. A table's position in the list is
        /// the index passed to DataCollector and to ExtractProgress, and skipped tables still use
        /// up their position.
        /// </summary>
        public List<DBMetaData> B1MetaDataList = new List<DBMetaData>();
        // Implementation Projects
        private DBAccessLayer m_dbLayer = new DBAccessLayer();
        /// <summary>
        /// TempName values of implementation projects to leave out. BuildImplementationProjectQuery
        /// quotes each one and doubles any single quotes.
        /// </summary>
        public IList<string> m_NotSelectedImplementationProjects = new List<string>();

        /// <summary>
        /// Lists user projects only. TempType 'S' rows are left out here, as in
        /// BuildImplementationProjectQuery, so the choices offered match what gets packaged.
        /// </summary>
        private string SQL_IMPLEMENTATIONPROJECT_SELECT = "SELECT TempName, TempDesc FROM OPJT WHERE TempType <> 'S'";
        // ISV
        private List<DBMetaData> m_ISVMetaDataList = new List<DBMetaData>();
        //COCKPITS
        public IList<int> m_NotSelectedCockpits = new List<int>();

        //Dashboards
        public IList<int> m_NotSelectedDashboardPacks = new List<int>();
        /// <summary>
        /// Maps a dashboard AbsEntry to the status that ProcessDashboardsDataSet writes into the
        /// exported ODAB row when it differs from the stored one.
        /// </summary>
        public IDictionary<int, string> m_SelectedDashboardsStatus = new Dictionary<int, string>();
        /// <summary>
        /// Only the keys matter. ProcessCDPM_OCMN_DataSet drops a CDPM dashboard row when its
        /// ObjectKey, parsed as Int32, is a key here.
        /// </summary>
        public IDictionary<int, bool> DashBoardUnselectedMap = new Dictionary<int, bool>();

        //Report Layout
        public IList<string> m_NotSelectedReportLayouts = new List<string>();
        /// <summary>
        /// LoadSystemReportLayoutInfo fills {0} with ReportLayoutItem.LegalList_ValidValue and
        /// reads the ten columns by position, with UpdateDate at 6 and CreateDate at 9.
        /// </summary>
        private string SQL_REPORTLAYOUT_SELECT = "SELECT DocCode, DocName, Author, TypeCode, Language, Category, UpdateDate, Local, TypeDetail, CreateDate FROM RDOC WHERE Category <> '{0}'";

        //Language
        private IDictionary<string, string> m_languageMap = null;
        /// <summary>
        /// In LanguageMap, column 0 becomes the key and column 1 the value.
        /// </summary>
        private string SQL_LANGUAGE_SELECT = "SELECT Code, Name from OLNG";

        /// <summary>
        /// Uses the caller's layer in place of the default one that the field initializer creates.
        /// </summary>
        public DataExtractor(DBAccessLayer dbLayer)
        {
            m_dbLayer = dbLayer;
        }

        /// <summary>
        /// Keeps the default DBAccessLayer created by the field initializer. Initialize has to give
        /// that layer a connection before any query runs.
        /// </summary>
        public DataExtractor()
        {

        }

        /// <summary>
        /// Connects the owned layer through SetConnection and returns its result. Every Extract
        /// method depends on this connection, or on a layer passed to the other constructor.
        /// </summary>
        public bool Initialize(DBAccessLayer.DBTYPE dbType, string strServer, string strDatabase,
            string strUserName, string strPassword, bool bTrusted)
        {
            return m_dbLayer.SetConnection(dbType, strServer, strDatabase, strUserName, strPassword, bTrusted, true);
        }

        /// <summary>
        /// Returns the number of add-ons read, or -1 when the query fails. On failure FillAddonList
        /// is not reached, so AddonItemList keeps its previous contents.
        /// </summary>
        public int ExtractAddons()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractAddons", TraceLevel.Info);
            DataSet dataSet = new DataSet();
            string strSQL = SQL_ADDON_COMMON;

            if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                strSQL = string.Format(DB2_ADDON_COMMON, Global.CompanyInfo.DBName);

            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            FillAddonList(dataSet);

            return m_AddonItemList.Count;
        }

        /// <summary>
        /// Turns each add-on row into an AddOnItem holding its binary, its registration XML as
        /// bytes, and its display fields. The list is cleared first, so it holds only this result.
        /// </summary>
        private void FillAddonList(DataSet dataSet)
        {
            Logger.GetLogger().Write("DataExtractor.FillAddonList", TraceLevel.Info);
            m_AddonItemList.Clear();

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                // Every value goes inside an XML attribute, so each is escaped: names may hold
                // an ampersand or angle brackets, and the install parameters double quotes.
                Func<int, string> attr = i => SecurityElement.Escape(dataRow[i].ToString());
                string strUMDString = dataRow[9].ToString();
                strUMDString = SecurityElement.Escape(strUMDString);
                // Placeholder mapping for anyone changing ARDSTRING: {0} to {7} come from columns
                // 1 to 8, {8} from IParams in column 9, {9} to {14} from columns 10 to 15, {15}
                // from AutoAssign in column 18, and {16} from AddPlat in column 20. Columns 0, 16,
                // 17 and 19 are not part of the XML.
                string strARDRegData = string.Format(ARDSTRING, attr(1), attr(2), attr(3), attr(4),
                    attr(5), attr(6), attr(7), attr(8), strUMDString, attr(10), attr(11),
                    attr(12), attr(13), attr(14), attr(15), attr(18), attr(20));

                AddOnItem item = new AddOnItem();

                // A DBNull value or a one-byte array counts as having no binary. The || casts to
                // byte[] only after the DBNull test has failed. Such add-ons stay in the list,
                // with a null AddOnBin and the size "N/A".
                if ((dataRow[0].GetType() == typeof(System.DBNull)) || (dataRow[0] as byte[]).Length == 1)
                {
                    Logger.GetLogger().Write("DataExtractor.FillAddonList: binary not found for " + dataRow[3].ToString(),
                                     TraceLevel.Warning);
                    item.AddOnBin = null;
                    item.AddOnSize = "N/A";
                }
                else
                {
                    item.AddOnBin = dataRow[0] as Byte[];
                    // Size in whole kilobytes by integer division: 2,560,000 bytes gives 2500,
                    // shown as "2,500KB" with the current culture's group separator. Below 1,024
                    // bytes the quotient is 0, which this all-# pattern prints as an empty string,
                    // so the size reads just "KB".
                    item.AddOnSize = string.Format("{0:#,###,###}", item.AddOnBin.Length / 1024) + "KB";
                }
                // AName from column 3 is the display name and also forms the start of the package
                // folder name below.
                item.AddOnName = dataRow[3] as string;
                item.AddOnBinName = dataRow[8] as string;
                // The .ard file takes its name from InstName (column 8), the same value used as
                // the binary's name.
                item.AddOnArdName = dataRow[8] as string + ".ard";
                item.AddOnArd = Encoding.Unicode.GetBytes(strARDRegData);
                // A new GUID is appended so that two add-ons with the same name still get separate
                // folders. The result passes through PackageZipper.ValidatePath before it is
                // stored.
                item.AddOnFolderName = PackageZipper.ValidatePath(item.AddOnName + "-" + Guid.NewGuid().ToString());
                item.AddOnVersion = dataRow[5] as string;
                item.AddOnNamespace = dataRow[12] as string;
                item.AddOnForceInstall = dataRow[17] as string;
                item.AddOnAutoAssign = dataRow[18] as string;
                item.AddOnActiveStatus = dataRow[19] as string;
                item.AddOnPlatform = dataRow[20] as string;
                // EGroup (column 16) becomes a startup code: "M" gives "0", "A" gives "1", "C"
                // gives "2" and "D" gives "3". Any other value, or a DBNull that the as cast turns
                // into null, gives "4". The comparison is exact and case-sensitive, so "m" also
                // yields "4".
                string strValue = dataRow[16] as string;
                if (strValue != null)
                {
                    switch (strValue)
                    {
                        case "M":
                            item.AddOnStartup = "0";
                            break;
                        case "A":
                            item.AddOnStartup = "1";
                            break;
                        case "C":
                            item.AddOnStartup = "2";
                            break;
                        case "D":
                            item.AddOnStartup = "3";
                            break;
                        default:
                            item.AddOnStartup = "4";
                            break;
                    }
                }
                else
                {
                    item.AddOnStartup = "4";
                }
                m_AddonItemList.Add(item);
            }
        }

        /// <summary>
        /// Progress callback signature; ExtractB1TableData passes the list index of the table it
        /// has just written.
        /// </summary>
        public delegate void ExtractStep(int nStep);

        /// <summary>
        /// The custom accessors only combine handlers into m_ExtractStep, so a handler subscribed
        /// twice runs twice per table.
        /// </summary>
        public event ExtractStep ExtractProgress
        {
            add
            {
                m_ExtractStep += value;
            }
            remove
            {
                m_ExtractStep -= value;
            }
        }
        //Extract USERS, items or alerts
        public int ExtractSelectedTableData(string TableName)
        {
            // Routes on the exact, case-sensitive table name. Any name other than OUSR, OITM or
            // OALT runs no query and returns -1, the same value a failed query gives.
            Logger.GetLogger().Write("DataExtractor.ExtractUsers", TraceLevel.Info);
            int Result = -1;
            switch (TableName)
            {
                case "OUSR":
                    Result = ExtractUserTable();
                    break;
                case "OITM":
                    Result = ExtractItemTable();
                    break;
                case "OALT":
                    Result = ExtractAlertTable();
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Returns the number of alerts put in AlertsDisplayMap, or -1 when any query fails, which
        /// can leave the map partly filled. Each alert row with a query id costs two more queries:
        /// one to OUQR for the query and one to OQCN for its category. The three DataSets are
        /// reused across rows. Alerts reach the map only inside the branch that has a query id.
        /// </summary>
        public int ExtractAlertTable()
        {
            DataSet dataSet = new DataSet();
            DataSet dataQuerySet = new DataSet();
            DataSet CategorySet = new DataSet();
            string strSQL = SQL_ALERT_COMMON;
            string strQuerySQL = SQL_QUERYNAME_COMMON;
            string strCategorySQL = SQL_QUERYCATEGORY_COMMON;
            if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                strSQL = string.Format(DB2_ALERT_COMMON, Global.CompanyInfo.DBName);

            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            m_AlertsDisplayMap.Clear();
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                // Column 2 is the alert type. Trimming lets a padded "S " match as well, on top of
                // the Type!='S' filter in the SQL.
                string Trype = System.Convert.ToString(dataRow.ItemArray[2]);
                if (Trype.Trim() == "S")
                    continue;
                // Reset for every row because the key is appended to the base text below; without
                // the reset, the previous alert's key would still be in the string.
                strQuerySQL = SQL_QUERYNAME_COMMON;
                strCategorySQL = SQL_QUERYCATEGORY_COMMON;
                AlertsItem item = new AlertsItem();
                item.Alert_Code = System.Convert.ToString(dataRow.ItemArray[0]);
                item.Alert_Name = dataRow.ItemArray[1] as string;
                item.Alert_Priority = dataRow.ItemArray[3] as string;
                // Each display text joins two columns with a space: 14 then 13 for the frequency,
                // and 15 then 16 for the trigger. A DBNull first column becomes null through the
                // as cast, and null concatenates as empty text.
                item.Alert_Frequency = dataRow.ItemArray[14] as string + " " + dataRow.ItemArray[13];
                item.Alert_On = dataRow.ItemArray[15] as string + " " + dataRow.ItemArray[16];
                item.Alert_Active = dataRow.ItemArray[4] as string;
                // Every alert starts out selected. ComposeExtractionQuery leaves out of OALT and
                // ALT1 only the alerts whose isSelected callers have set to false.
                item.isSelected = true;

                if (dataRow.ItemArray[12] == DBNull.Value)
                {
                    item.Alert_QueryID = string.Empty;
                }
                else
                {
                    // Converting through Int32 gives key text without a decimal part. The text is
                    // then quoted and appended, giving for example "Select * from OUQR where
                    // IntrnalKey='12'".
                    item.Alert_QueryID = Convert.ToInt32(dataRow.ItemArray[12]).ToString();
                    strQuerySQL = strQuerySQL + "'" + item.Alert_QueryID + "'";

                    if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                        strQuerySQL = string.Format("Fill support here", Global.CompanyInfo.DBName);

                    if (m_dbLayer.FillDataSet(strQuerySQL, dataQuerySet) == false)
                        return -1;
                    // Rows[0] assumes the query row exists. Column 2 of OUQR is taken as the query
                    // name, and column 1 as its category id for the next lookup.
                    item.Alert_BasedQueryName = System.Convert.ToString(dataQuerySet.Tables[0].Rows[0].ItemArray[2]);
                    strCategorySQL = strCategorySQL + "'" + dataQuerySet.Tables[0].Rows[0].ItemArray[1] + "'";
                    if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                        strCategorySQL = string.Format("Fill support here", Global.CompanyInfo.DBName);

                    if (m_dbLayer.FillDataSet(strCategorySQL, CategorySet) == false)
                        return -1;

                    // The category name comes from column 1 of the OQCN row. The alert is stored
                    // under its code, so two rows with the same code would make Add throw.
                    item.Alert_BasedQueryGroup = System.Convert.ToString(CategorySet.Tables[0].Rows[0].ItemArray[1]);
                    m_AlertsDisplayMap.Add(item.Alert_Code, item);
                    // DataSet.Clear removes the rows but keeps the tables, so the next alert's
                    // lookups do not see this alert's rows.
                    dataQuerySet.Clear();
                    CategorySet.Clear();
                }
            }
            return m_AlertsDisplayMap.Count;
        }
        /// <summary>
        /// Returns the user count, or -1 when the query fails. The list is cleared only after a
        /// successful query, so a failure keeps the earlier list.
        /// </summary>
        public int ExtractUserTable()
        {
            DataSet dataSet = new DataSet();
            string strSQL = SQL_USER_COMMON;
            if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                strSQL = string.Format(DB2_USER_COMMON, Global.CompanyInfo.DBName);

            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            m_UserDisplayList.Clear();
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                UserItem item = new UserItem();
                // Positions in the OUSR SELECT *: 5 is taken as the code, 6 as the name, 7 as the
                // groups and 10 as the superuser flag. Column 7 is read through ToString, so both
                // a number and DBNull work there.
                item.User_Code = dataRow[5] as string;
                item.User_Name = dataRow[6] as string;
                item.User_Groups = dataRow[7].ToString();
                item.isSuperUser = dataRow[10] as string;

                m_UserDisplayList.Add(item);
            }
            return m_UserDisplayList.Count;

        }
        /// <summary>
        /// Returns how many item groups own at least one item, not the number of items, or -1 if
        /// either query fails. ItemDisplayList still receives every item, and ItemGroupNameCodeMap
        /// every group.
        /// </summary>
        public int ExtractItemTable()
        {
            DataSet dataSet = new DataSet();
            string strSQL = SQL_ITEM_COMMON;
            if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                strSQL = string.Format(DB2_ITEM_COMMON, Global.CompanyInfo.DBName);

            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            string strSQL1 = SQL_ITEMGROUP_CODE_NAME;
            DataSet dataSetGroup = new DataSet();//This Dataset is used for Group Name
            if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                strSQL1 = string.Format(DB2_ITEMGROUP_CODE_NAME, Global.CompanyInfo.DBName);

            if (m_dbLayer.FillDataSet(strSQL1, dataSetGroup) == false)
                return -1;
            // The lists and the map are cleared first, so a repeated call does not duplicate
            // items or add a group name twice.
            m_ItemDisplayList.Clear();
            ItemGroupNameCodeMap.Clear();
            m_ItemGroupList.Clear();
            // Item_Group holds the group code as text. The nested loop below and the item filters
            // in ComposeExtractionQuery compare against this value.
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                ItemsItem item = new ItemsItem();
                item.Item_Code = dataRow[0] as string;
                item.Item_Name = dataRow[1] as string;
                item.Item_Group = dataRow[3].ToString();

                m_ItemDisplayList.Add(item);
            }

            // For each group, the item rows are scanned until the first one with that group code;
            // the name is then added once and the scan stops. Example: groups Raw (100) and Spare
            // (101), with items only in 100, give m_ItemGroupList = ["Raw"] and a return value of
            // 1.
            foreach (DataRow row in dataSetGroup.Tables[0].Rows)
            {
                string ItemGroupName = string.Empty, ItemGroupCode = string.Empty;
                ItemGroupCode = row[1].ToString();
                ItemGroupName = row[0] as string;
                // Group names must be unique, because Dictionary.Add throws ArgumentException on a
                // second identical name.
                ItemGroupNameCodeMap.Add(ItemGroupName, ItemGroupCode);
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    ItemsItem item = new ItemsItem();
                    item.Item_Code = dataRow[0] as string;
                    item.Item_Name = dataRow[1] as string;
                    item.Item_Group = dataRow[3].ToString();
                    if (item.Item_Group.Equals(ItemGroupCode) && !m_ItemGroupList.Contains(ItemGroupName))
                    {
                        m_ItemGroupList.Add(ItemGroupName);
                        break;
                    }
                }
            }
            return m_ItemGroupList.Count;
        }


        /// <summary>
        /// Writes one data XML covering all tables in B1MetaDataList. Returns the number of tables
        /// that produced at least one row, or -1 on the first failed fill or write. After a failed
        /// fill the header has already been written and no footer follows.
        /// </summary>
        public int ExtractB1TableData()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractData", TraceLevel.Verbose);
            DataCollector dataCollector = new DataCollector();

            dataCollector.GenerateDataXmlHeader();

            int index = 0; //The index of the next table to be processed.
            int nTableCount = 0; //number of tables that returned rows
            foreach (DBMetaData tableMeta in B1MetaDataList)
            {
                // Names starting with "@" are user tables. The prefix is cut so the name matches
                // the keys of UDTSelectedMap. Tables absent from that map, and all tables without
                // "@", are always written.
                string tableName = tableMeta.m_strTableName;
                if (tableName.StartsWith("@"))
                {
                    tableName = tableName.Substring(1);
                    if (Global.m_DataExtractor.UDTSelectedMap.ContainsKey(tableName))
                    {
                        SelectionData udtSelectedData = Global.m_DataExtractor.UDTSelectedMap[tableName];
                        // A user table is written only when its selection is DEFAULT or SELECT and
                        // its package option is BOTH; otherwise it is skipped. index still
                        // advances, so later tables keep their list positions.
                        if ((udtSelectedData.Select != SELECTION_OPTION.DEFAULT) && (udtSelectedData.Select != SELECTION_OPTION.SELECT))
                        {
                            index++;
                            continue;
                        }
                        if (udtSelectedData.Package != PACKAGE_OPTION.BOTH)
                        {
                            index++;
                            continue;

                        }
                    }
                }
                // The WHERE clause must be composed before the fetch, and post-processing must
                // happen before the XML is written, because both change what ends up in the file.
                ComposeExtractionQuery(tableMeta);

                DataSet dataSet = ExtractDataSetFromB1TableData(tableMeta);
                if (dataSet == null)
                    return -1;
                ProcessExtractedDataSet(tableMeta, dataSet);

                // On a write failure the XmlWriter is closed before -1 is returned.
                if (!dataCollector.GenerateDataXml(dataSet.Tables[0], index))
                {
                    dataCollector.m_XmlWriter.Close();
                    return -1;
                }
                // Only tables that produced rows are counted. The row count is also stored on the
                // metadata, where it stays for later readers of B1MetaDataList.
                nTableCount += dataSet.Tables[0].Rows.Count == 0 ? 0 : 1;
                tableMeta.m_nRowCount = dataSet.Tables[0].Rows.Count;


                // Subscribers are told the list index after the table has been written. Skipped
                // user tables send no event.
                if (m_ExtractStep != null)
                    m_ExtractStep(index);
                index++;
            }

            dataCollector.GenerateDataXmlFooter();

            return nTableCount;
        }

        /// <summary>
        /// Chooses the row filter for one table by its exact name and writes it into the metadata,
        /// either by setting m_strWhereClause or through AddWhereData and AddOrderData. Most
        /// branches assign a clause only when something is deselected, so otherwise the table keeps
        /// whatever clause it already had. Tables without a branch are left untouched. Depending on
        /// the branch, selection state comes from this instance or from Global.m_DataExtractor.
        /// </summary>
        private void ComposeExtractionQuery(DBMetaData MetaData)
        {
            if (MetaData.m_strTableName == "OACT")
            {
                // BTEMP account tables keep only rows with Levels = 1; other OACT tables are
                // ordered by GroupMask and then GrpLine.
                if (MetaData.m_TableType == DBMetaData.TABLETYPE.BTEMP)
                    MetaData.AddWhereData("Levels", "=1");
                else
                {
                    MetaData.AddOrderData("GroupMask");
                    MetaData.AddOrderData("GrpLine");
                }
            }
            else if (MetaData.m_strTableName == "OASG")
            {
                // With segmentation off, the COA copy of OASG is restricted to AbsId = -1, and a
                // warning is logged.
                if (Global.CompanyInfo.IsSegmentCOA == "N" &&
                    MetaData.m_TableType == DBMetaData.TABLETYPE.COA)
                {
                    Logger.GetLogger().Write("DataExtractor.ExtractData: OASG: noSeg", TraceLevel.Warning);
                    MetaData.AddWhereData("AbsId", "=-1");
                }
            }
            else if (MetaData.m_strTableName == "OCMN")
            {
                // Rows with a NULL ObjectType are kept by the explicit IS NULL test, because in
                // SQL a != comparison with NULL is never true. CDPM below uses the same clause.
                MetaData.m_strWhereClause = "WHERE ObjectType is NULL OR ObjectType != '410000005'";
            }
            else if (MetaData.m_strTableName == "CDPM")
            {
                MetaData.m_strWhereClause = "WHERE ObjectType is NULL OR ObjectType != '410000005'";
            }
            else if (MetaData.m_strTableName == "USR3")
            {
                // Drops USR3 rows whose PermId belongs to a CDPM entry of the same ObjectType that
                // the OCMN and CDPM filters above exclude.
                MetaData.m_strWhereClause = "WHERE PermId NOT IN (SELECT CAST(Permid AS VARCHAR(20)) FROM CDPM WHERE ObjectType = '410000005')";
            }
            else if (MetaData.m_strTableName == "OCPT" || MetaData.m_strTableName == "CPT1" ||
                MetaData.m_strTableName == "OWDT" || MetaData.m_strTableName == "CDIC")
            {
                BuildCockpitQuery(MetaData);
            }
            else if (MetaData.m_strTableName == "OWPK" || MetaData.m_strTableName == "ODAB" ||
                MetaData.m_strTableName == "ODCC")
            {
                BuildDashboardQuery(MetaData);
            }
            else if (MetaData.m_strTableName == "RDOC" || MetaData.m_strTableName == "RITM" ||
                MetaData.m_strTableName == "RDC1" || MetaData.m_strTableName == "RDFL")
            {
                BuildReportLayoutQuery(MetaData);
            }
            else if (MetaData.m_strTableName == "OUQR" || MetaData.m_strTableName == "UQR1")
            {
                // The base filter excludes category -2, as SQL_USERQUERY_COMPANYDB does. UQR1 is
                // filtered through its parent key in OUQR instead.
                StringBuilder tempBuilder = new StringBuilder("Where");
                if (MetaData.m_strTableName == "OUQR")
                    tempBuilder.Append(" QCategory<>-2");
                else
                    tempBuilder.Append(" InternlKey IN (SELECT IntrnalKey FROM OUQR WHERE QCategory <> -2)");

                StringBuilder tempBuilder1 = new StringBuilder("");
                int count = 0;
                foreach (KeyValuePair<QueryPrimaryKey, SELECTION_OPTION> pair in Global.m_DataExtractor.QuerySelectedMap)
                {
                    // Any selection other than DEFAULT or SELECT excludes the query by its key;
                    // UQR1 spells the column InternlKey. Example: keys 5 and 9 deselected on OUQR
                    // give "Where QCategory<>-2 and IntrnalKey<>5 and IntrnalKey<>9".
                    if (pair.Value == SELECTION_OPTION.DEFAULT || pair.Value == SELECTION_OPTION.SELECT)
                        continue;
                    else
                    {
                        tempBuilder1.Append(" and");
                        if (MetaData.m_strTableName == "OUQR")
                            tempBuilder1.Append(" IntrnalKey<>" + pair.Key.InternalKey);
                        else
                            tempBuilder1.Append(" InternlKey<>" + pair.Key.InternalKey);
                        count++;
                    }
                }
                if (count > 0)
                    tempBuilder.Append(tempBuilder1);
                MetaData.m_strWhereClause = tempBuilder.ToString();
            }
            else if (MetaData.m_strTableName == "OQCN")
            {
                StringBuilder tempBuilder = new StringBuilder("Where");
                int count = 0;
                foreach (KeyValuePair<string, int> pair in Global.m_DataExtractor.QueryCatergorySelectedMap)
                {
                    // Only categories with a value of 0 or below are excluded, and the first term
                    // gets no "and". Example: {"3": 0, "4": 1, "7": -1} gives "Where CategoryId<>3
                    // and CategoryId<>7". When nothing is excluded, the clause is left as it was.
                    if (pair.Value <= 0 && pair.Key != "-1" && pair.Key != "-2")//Remove -1 and -2 for using DB2's table because it contains in OUQR too and not references be compatible with old type of packaging 
                    {
                        if (count > 0)
                            tempBuilder.Append(" and");
                        tempBuilder.Append(" CategoryId<>" + pair.Key);
                        count++;
                    }
                }
                if (count > 0)
                {
                    MetaData.m_strWhereClause = tempBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "OUSR")
            {
                // Exports every user code that is a key of m_UserSelectedMap, whatever its bool.
                // Deselected users stay in the file, and ChangeUserTable later moves them to group
                // 99. Single quotes are doubled and N marks a Unicode literal, so keys "manager"
                // and "o'neil" give "Where User_Code in (N'manager',N'o''neil')". An empty map
                // leaves the clause unchanged.
                var userList = new List<string>();
                int count = 0;

                string strWhereClause = "Where User_Code in (";
                foreach (KeyValuePair<string, bool> pair in this.m_UserSelectedMap)
                {
                    var replaceStr = pair.Key.Replace("'", "''");
                    userList.Add(replaceStr);
                    count++;
                }
                foreach (string userItem in userList)
                {
                    strWhereClause += "N'" + userItem + "'" + ",";
                }
                int i = strWhereClause.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause = strWhereClause.Remove(i);
                }
                strWhereClause += ")";
                if (count > 0)
                {
                    MetaData.m_strWhereClause = strWhereClause;
                }

            }
            else if (MetaData.m_strTableName == "OITM")
            {
                // Every OITM export is limited to AsstStatus = 'N'. The value looked up in
                // ItemGroupNameCodeMap is a group code, despite the variable name. Example: a
                // deselected group "Spare" with code 101 gives "Where AsstStatus = 'N' and
                // ItmsGrpCod not in ('101')".
                List<string> itemGroupNameList = new List<string>();
                int count = 0;
                string strWhereClause = "Where AsstStatus = 'N' ";
                string strWhereClause1 = "and ItmsGrpCod not in (";
                string speChar = "'";

                foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
                {
                    if (pair.Value == false)
                    {
                        string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                        itemGroupNameList.Add(itemGroupName);
                        count++;
                    }
                }

                foreach (string itemName in itemGroupNameList)
                {
                    strWhereClause1 += speChar + itemName + speChar + ",";
                }
                int i = strWhereClause1.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause1 = strWhereClause1.Remove(i);
                }
                strWhereClause1 += ")";


                MetaData.m_strWhereClause = strWhereClause;
                if (count > 0)
                {
                    MetaData.m_strWhereClause += strWhereClause1;
                }


            }
            else if (MetaData.m_strTableName == "OITT")
            {
                // Needs ExtractItemTable to have run first. Each deselected group name is turned
                // into its code, and then into the codes of every listed item in that group.
                // Example: group 101 holding items "A1" and "B'2" gives "Where Code not in
                // ('A1','B''2')". ITT1, ITM1/ITW1/OITW and OBCD/ITM4 below repeat these steps and
                // differ only in the column name.
                List<string> itemCodeList = new List<string>();
                int count = 0;
                string strWhereClause2 = "Where Code not in (";
                foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
                {
                    if (pair.Value == false)
                    {
                        string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                        foreach (ItemsItem item in this.m_ItemDisplayList)
                        {
                            if (item.Item_Group.Equals(itemGroupName))
                            {
                                itemCodeList.Add(item.Item_Code);
                                count++;
                            }
                        }
                    }
                }

                foreach (string itemcode in itemCodeList)
                {
                    strWhereClause2 += "'" + itemcode.Replace("'", "''") + "'" + ",";
                }
                int i = strWhereClause2.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause2 = strWhereClause2.Remove(i);
                }
                strWhereClause2 += ")";
                if (count > 0)
                {
                    MetaData.m_strWhereClause = strWhereClause2;
                }
            }
            else if (MetaData.m_strTableName == "ITT1")
            {
                // Same item-code list as for OITT, applied to the Father column of ITT1.
                List<string> itemCodeList = new List<string>();
                int count = 0;
                string strWhereClause3 = "Where Father not in (";

                foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
                {
                    if (pair.Value == false)
                    {
                        string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                        foreach (ItemsItem item in this.m_ItemDisplayList)
                        {
                            if (item.Item_Group.Equals(itemGroupName))
                            {
                                itemCodeList.Add(item.Item_Code);
                                count++;
                            }
                        }
                    }
                }

                foreach (string itemcode in itemCodeList)
                {
                    strWhereClause3 += "'" + itemcode.Replace("'", "''") + "'" + ",";
                }
                int i = strWhereClause3.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause3 = strWhereClause3.Remove(i);
                }
                strWhereClause3 += ")";
                if (count > 0)
                {
                    MetaData.m_strWhereClause = strWhereClause3;
                }
            }
            else if (MetaData.m_strTableName == "ITM1" || MetaData.m_strTableName == "ITW1" || MetaData.m_strTableName == "OITW")
            {
                // Same item-code list, applied to the ItemCode column of ITM1, ITW1 and OITW.
                List<string> itemCodeList = new List<string>();
                int count = 0;
                string strWhereClause4 = "Where ItemCode not in (";

                foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
                {
                    if (pair.Value == false)
                    {
                        string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                        foreach (ItemsItem item in this.m_ItemDisplayList)
                        {
                            if (item.Item_Group.Equals(itemGroupName))
                            {
                                itemCodeList.Add(item.Item_Code);
                                count++;
                            }
                        }
                    }
                }

                foreach (string itemcode in itemCodeList)
                {
                    strWhereClause4 += "'" + itemcode.Replace("'", "''") + "'" + ",";
                }
                int i = strWhereClause4.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause4 = strWhereClause4.Remove(i);
                }
                strWhereClause4 += ")";
                if (count > 0)
                {
                    MetaData.m_strWhereClause = strWhereClause4;
                }
            }
            else if (MetaData.m_strTableName == "OALT")
            {
                // Alerts whose isSelected is false are excluded by their quoted code, and
                // Type!='S' is always added. Example: codes 3 and 8 deselected give "Where Code
                // not in ('3','8') And Type!='S'". With none deselected, the clause is just "Where
                // Type!='S'".
                List<string> alertCodeList = new List<string>();
                int count = 0;
                string strWhereClause5 = "Where Code not in (";
                foreach (KeyValuePair<string, AlertsItem> pair in this.m_AlertsDisplayMap)
                {
                    if (pair.Value.isSelected == false)
                    {
                        alertCodeList.Add(pair.Key);
                        count++;
                    }
                }
                foreach (string alertCode in alertCodeList)
                {
                    strWhereClause5 += "'" + alertCode + "'" + ",";
                }
                int i = strWhereClause5.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause5 = strWhereClause5.Remove(i);
                }
                if (count > 0)
                {
                    strWhereClause5 += ") " + "And Type!='S'";
                    MetaData.m_strWhereClause = strWhereClause5;
                }
                else
                {
                    MetaData.m_strWhereClause = "Where Type!='S'";
                }
            }
            else if (MetaData.m_strTableName == "ALT1")
            {
                // ALT1 writes the codes unquoted and joined by commas, so codes 3 and 8 give
                // "WHERE Code NOT IN (3,8)". With none deselected, the clause is left unchanged.
                int unselectedAlertCount = 0;
                var sb = new StringBuilder();
                foreach (KeyValuePair<string, AlertsItem> pair in this.m_AlertsDisplayMap)
                {
                    if (pair.Value.isSelected == false)
                    {
                        if (unselectedAlertCount++ > 0)
                            sb.Append(",");

                        sb.Append(pair.Key);
                    }
                }

                if (unselectedAlertCount > 0)
                {
                    MetaData.m_strWhereClause =
                        string.Format("WHERE Code NOT IN ({0})", sb.ToString());
                }
            }
            else if (MetaData.m_strTableName == "OUDO" || MetaData.m_strTableName == "UDO1" ||
                 MetaData.m_strTableName == "UDO2" || MetaData.m_strTableName == "UDO3" || MetaData.m_strTableName == "UDO4")
            {
                // A UDO is excluded unless its value in UDOSelectedMap is exactly "Y". The same
                // list of quoted codes filters OUDO and UDO1 to UDO4 on their Code column.
                var sb = new StringBuilder();
                int count = 0;

                foreach (KeyValuePair<string, string> pair in Global.m_DataExtractor.UDOSelectedMap)
                {
                    if (!pair.Value.Equals("Y"))
                    {
                        if (count > 0)
                            sb.Append(",");

                        sb.Append("'").Append(pair.Key).Append("'");
                        count++;
                    }
                }

                if (count > 0)
                {
                    var whereClauseBuilder = new StringBuilder("Where Code not in (");
                    whereClauseBuilder.Append(sb);
                    whereClauseBuilder.Append(")");
                    MetaData.m_strWhereClause = whereClauseBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "ONNM" || MetaData.m_strTableName == "NNM1" ||
                     MetaData.m_strTableName == "NNM2" || MetaData.m_strTableName == "NNM3")
            {
                // Same "Y" rule and code list, matched against the ObjectCode column of ONNM and
                // NNM1 to NNM3.
                var sb = new StringBuilder(); int count = 0;

                foreach (KeyValuePair<string, string> pair in Global.m_DataExtractor.UDOSelectedMap)
                {
                    if (!pair.Value.Equals("Y"))
                    {
                        if (count > 0)
                            sb.Append(",");

                        sb.Append("'").Append(pair.Key).Append("'");
                        count++;
                    }
                }

                if (count > 0)
                {
                    var whereClauseBuilder = new StringBuilder("Where ObjectCode not in (");
                    whereClauseBuilder.Append(sb);
                    whereClauseBuilder.Append(")");
                    MetaData.m_strWhereClause = whereClauseBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "OUTB")
            {
                // A user table stays in OUTB only when its SelectionData reports IsPackaged().
                // UDTSelectedMap keys carry no "@", which matches how TableName is compared in
                // SQL_NONSYS_UDT_COMPANYDB.
                var sb = new StringBuilder();
                int count = 0;

                foreach (KeyValuePair<string, SelectionData> pair in Global.m_DataExtractor.UDTSelectedMap)
                {
                    if (!pair.Value.IsPackaged())
                    {
                        if (count > 0)
                            sb.Append(",");

                        sb.Append("'").Append(pair.Key).Append("'");
                        count++;
                    }
                }

                if (count > 0)
                {
                    var whereClauseBuilder = new StringBuilder("Where TableName not in (");
                    whereClauseBuilder.Append(sb);
                    whereClauseBuilder.Append(")");
                    MetaData.m_strWhereClause = whereClauseBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "CUFD" || MetaData.m_strTableName == "UFD1")
            {
                // Each unpackaged field adds "(TableID<>'t' or FieldID <>'f')". By De Morgan this
                // is false only for that exact pair, so only that field is dropped. Example:
                // ("@ORD", "2") gives "Where (TableID<>'@ORD' or FieldID <>'2')"; further fields
                // are joined with "and".
                var whereClause = new StringBuilder();
                int count = 0;

                foreach (KeyValuePair<UDFPrimaryKey, SelectionData> pair in Global.m_DataExtractor.UDFSelectedMap)
                {
                    if (!pair.Value.IsPackaged())
                    {
                        if (count > 0)
                            whereClause.Append(" and");

                        whereClause.Append(" (TableID<>'").Append(pair.Key.TableID).Append("'");
                        whereClause.Append(" or FieldID <>'").Append(pair.Key.FieldID).Append("')");
                        count++;
                    }
                }

                if (count > 0)
                {
                    var whereClauseBuilder = new StringBuilder("Where");
                    whereClauseBuilder.Append(whereClause);
                    MetaData.m_strWhereClause = whereClauseBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "OUKD" || MetaData.m_strTableName == "UKD1")
            {
                // Reads m_UKDNotSelectedList, which SelectUkdByUdf fills during OnStartExtract;
                // before that call the list is empty or holds the previous run's keys. Each entry
                // drops one (TableName, KeyId) pair, in the same De Morgan form as the UDF filter.
                if (m_UKDNotSelectedList.Count > 0)
                {
                    var whereClause = new StringBuilder("WHERE ");
                    int count = 0;

                    foreach (UKDPrimaryKey key in m_UKDNotSelectedList)
                    {
                        if (count > 0)
                            whereClause.Append(" AND ");

                        whereClause.Append(" (TableName<>'").Append(key.TableName).Append("'");
                        whereClause.Append(" OR KeyId<>").Append(key.KeyIndex).Append(")");
                        count++;
                    }

                    MetaData.m_strWhereClause = whereClause.ToString();
                }
            }
            else if (MetaData.m_strTableName == "CSHS" || MetaData.m_strTableName == "CUVV")
            {
                // Formatted searches whose value in FormattedSearchSelectedMap is false are
                // dropped by IndexID, the key ExtractFormattedSearch used. CUVV is filtered on the
                // same column.
                var whereClause = new StringBuilder();
                int count = 0;
                foreach (KeyValuePair<string, bool> pair in Global.m_DataExtractor.FormattedSearchSelectedMap)
                {
                    if (!pair.Value)
                    {
                        if (count > 0)
                            whereClause.Append(" and");

                        whereClause.Append(" IndexID<>" + pair.Key);
                        count++;
                    }
                }
                if (count > 0)
                {
                    var whereClauseBuilder = new StringBuilder("Where");
                    whereClauseBuilder.Append(whereClause);
                    MetaData.m_strWhereClause = whereClauseBuilder.ToString();
                }
            }
            else if (MetaData.m_strTableName == "OPJT" || MetaData.m_strTableName == "PJT1")
            {
                BuildImplementationProjectQuery(MetaData);
            }
            else if (MetaData.m_strTableName == "OBCD" || MetaData.m_strTableName == "ITM4")
            {
                // Same item-code list as for OITT, applied to the ItemCode column of OBCD and
                // ITM4.
                List<string> itemCodeList = new List<string>();
                int count = 0;
                string strWhereClause6 = "Where ItemCode not in (";
                foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
                {
                    if (pair.Value == false)
                    {
                        string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                        foreach (ItemsItem item in this.m_ItemDisplayList)
                        {
                            if (item.Item_Group.Equals(itemGroupName))
                            {
                                itemCodeList.Add(item.Item_Code);
                                count++;
                            }
                        }
                    }
                }

                foreach (string itemcode in itemCodeList)
                {
                    strWhereClause6 += "'" + itemcode.Replace("'", "''") + "'" + ",";
                }
                int i = strWhereClause6.LastIndexOf(",");
                if (i >= 0)
                {
                    strWhereClause6 = strWhereClause6.Remove(i);
                }
                strWhereClause6 += ")";
                if (count > 0)
                {
                    MetaData.m_strWhereClause = strWhereClause6;
                }
            }
            else if (MetaData.m_strTableName == "OGAR")
            {
                // Keeps the OGAR rows of the current period category, falling back to the latest
                // category when none covers today, the same choice OACP makes. The success flag of
                // each fill is not checked, only the row count.
                DataSet dsTemp = new DataSet();

                //Get the current period catergory combination for filter on ogar

                string strSQL = "SELECT PeriodCat FROM OACP WHERE PeriodCat = (SELECT Category FROM OFPR WHERE GETDATE() >= F_REfDate AND GETDATE() < T_RefDate + 1)";
                m_dbLayer.FillDataSet(strSQL, dsTemp);
                if (dsTemp.Tables[0].Rows.Count <= 0)
                {
                    dsTemp.Clear();
                    strSQL = "SELECT PeriodCat FROM OACP WHERE PeriodCat = (SELECT top 1 Category FROM OFPR ORDER BY T_RefDate DESC)";
                    m_dbLayer.FillDataSet(strSQL, dsTemp);
                }
                //Add period category condition
                int nRowCount = dsTemp.Tables[0].Rows.Count;
                // Values are joined with "','", so rows "P1" and "P2" give "Where PeriodCat in
                // ('P1','P2')". With no rows the clause stays as it was.
                string strWhereClause = "Where PeriodCat in ('";
                for (int i = 0; i < nRowCount; i++)
                {
                    if (i > 0)
                        strWhereClause += "','";
                    strWhereClause += dsTemp.Tables[0].Rows[i]["PeriodCat"];
                }
                strWhereClause += "')";

                if (nRowCount > 0)
                    MetaData.m_strWhereClause = strWhereClause;

            }

        }

        /// <summary>
        /// Fetches one table's rows into a new DataSet and returns null on any failure, so
        /// ExtractB1TableData can stop. OACP is handled separately: its clause is overwritten with
        /// the current-period filter, then with the latest-period filter if that returns nothing,
        /// and finding no rows at all counts as failure. Every other table first has its unselected
        /// UDF columns removed by FilterUDF. The label passed to FillDataSet joins the table name
        /// and table type with "@".
        /// </summary>
        private DataSet ExtractDataSetFromB1TableData(DBMetaData MetaData)
        {
            DataSet ds = new DataSet();

            if (MetaData.m_strTableName == "OACP")
            {
                MetaData.m_strWhereClause = SQL_ACP_1;
                if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                    MetaData.m_strWhereClause = string.Format(DB2_ACP_1, m_dbLayer.DatabaseName);

                if (m_dbLayer.FillDataSet(MetaData, ds, MetaData.m_strTableName + "@" +
                    MetaData.m_TableType.ToString()) == true)
                {
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        MetaData.m_strWhereClause = SQL_ACP_2;
                        if (m_dbLayer.DBType == DBAccessLayer.DBTYPE.DB2)
                            MetaData.m_strWhereClause = string.Format(DB2_ACP_2, m_dbLayer.DatabaseName);
                        ds.Clear();

                        if (m_dbLayer.FillDataSet(MetaData, ds, MetaData.m_strTableName + "@" +
                            MetaData.m_TableType.ToString()) == true)
                        {
                            if (ds.Tables[0].Rows.Count == 0)
                            {
                                Logger.GetLogger().Write("DataExtractor.ExtractData: no any record " +
                                    "found in OACP, corrupt database", TraceLevel.Error);
                                Logger.GetLogger().Write("DataExtractor.ExtractData: OACP Where clause:" +
                                    MetaData.m_strWhereClause, TraceLevel.Error);
                                return null;
                            }
                        }
                        else
                            return null;
                    }
                    Logger.GetLogger().Write("DataExtractor.ExtractData: OACP Where clause:" +
                        MetaData.m_strWhereClause, TraceLevel.Info);
                }
                else
                    return null;

                // Only the first OACP row is read. These values outlive the method and drive
                // GetPeriodType, GetPeriodNum and GetDefaultIndicator.
                m_strPeriodType = ds.Tables[0].Rows[0]["SubType"].ToString();
                m_strPeriodNum = ds.Tables[0].Rows[0]["PeriodNum"].ToString();
                m_strPeriodCategory = ds.Tables[0].Rows[0]["PeriodCat"].ToString();
            }
            else
            {
                FilterUDF(MetaData);

                if (m_dbLayer.FillDataSet(MetaData, ds, MetaData.m_strTableName + "@" +
                    MetaData.m_TableType.ToString()) == false)
                    return null;
            }

            return ds;
        }

        /// <summary>
        /// Applies per-table changes to the fetched rows before they are written. Tables without a
        /// case here are written as fetched.
        /// </summary>
        private void ProcessExtractedDataSet(DBMetaData MetaData, DataSet ds)
        {
            if (MetaData.m_strTableName == "OUSR")
                ChangeUserTable(ds);
            else if (MetaData.m_strTableName == "ODAB")
                ProcessDashboardsDataSet(MetaData, ds);
            else if (MetaData.m_strTableName == "CDPM" || MetaData.m_strTableName == "OCMN")
                ProcessCDPM_OCMN_DataSet(MetaData, ds);//remove report layout
            else if (MetaData.m_strTableName == "OUDO" || MetaData.m_strTableName == "UDO3" ||
                     MetaData.m_strTableName == "UDO4")
                ProcessUDO_RelatedDataSet(MetaData, ds);
            else if (MetaData.m_strTableName == "OGAR")
                ProcessOGAR_DataSet(MetaData, ds);
            else if (MetaData.m_strTableName == "OADM")
                ProcessOADM_DataSet(MetaData, ds);
        }

        /// <summary>
        /// For each exported OUSR row, a user marked false in m_UserSelectedMap gets GROUPS = 99,
        /// and a user with a different code in m_UserCodeChangeMap gets that code. Example:
        /// {"jdoe": false} and {"jdoe": "jdoe2"} turn row jdoe into USER_CODE jdoe2 with GROUPS 99.
        /// Both lookups ignore case, and users absent from the maps are left as they are.
        /// </summary>
        private void ChangeUserTable(DataSet dataset)
        {
            DataTable dataTable = dataset.Tables[0];
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string oldCode = dataRow["USER_CODE"] as string;

                bool bSelected;
                if (m_UserSelectedMap.TryGetValue(oldCode, out bSelected) == true
                      && bSelected.Equals(false)) //If the dataRow exists and is not selected, set its group to 99
                {
                    dataRow["GROUPS"] = 99;
                }

                string newCode;
                if ((m_UserCodeChangeMap.TryGetValue(oldCode, out newCode) == true) && (newCode != oldCode))
                {
                    dataRow["USER_CODE"] = newCode;
                }
            }
        }

        //Remove some unselected column in MetaData.FieldList if these fileds included in MetaData.UDFList
        private void FilterUDF(DBMetaData MetaData)
        {
            // Walks the field list in place and removes UDF columns that are deselected, or
            // packaged as structure only, so their data is not fetched. The alias is the text
            // after UDFItem.UDF_PREFIX in the field name, and the lookup key carries an empty
            // FieldID. Fields that are not UDFs, or that have no entry in UDFSelectedMap, stay in
            // the list.
            FieldList fieldList = MetaData.m_FieldList;
            string strTableName = MetaData.m_strTableName;
            int i = 0;
            while (i < fieldList.Count)
            {
                FieldItem fieldItem = fieldList[i];
                string strFieldName = fieldItem.m_strFieldName;

                //Only handle UDF
                if (!MetaData.m_UDFList.Contains(fieldItem))
                {
                    i++;
                    continue;
                }

                int j = strFieldName.IndexOf(UDFItem.UDF_PREFIX);
                string strAliasID = strFieldName.Substring(j + UDFItem.UDF_PREFIX.Length);
                UDFPrimaryKey key = new UDFPrimaryKey(strTableName, string.Empty, strAliasID);

                SelectionData info;
                if (this.UDFSelectedMap.TryGetValue(key, out info) == false)
                {
                    i++;
                    continue;
                }

                if ((info.Select == SELECTION_OPTION.DESELECT) ||
                        (info.IsPackaged() && (info.Package == PACKAGE_OPTION.STRUCTURE)))
                {
                    // After RemoveAt, the next field moves into position i, so i is not advanced;
                    // advancing it would skip that field.
                    fieldList.RemoveAt(i);
                    continue;
                }

                i++;
            }
        }

        //remove report layout and unselected dashboards
        private void ProcessCDPM_OCMN_DataSet(DBMetaData tableMeta, DataSet ds)
        {
            // Drops CDPM and OCMN rows of deselected report layouts, matched by an ObjectType
            // equal to RDOC and the trimmed ObjectKey. For CDPM rows whose ObjectType equals DAB,
            // the decision is instead whether ObjectKey, parsed as Int32, is a key of
            // DashBoardUnselectedMap. A non-numeric key on such a row makes Convert.ToInt32 throw.
            if (tableMeta.m_strTableName == "CDPM" || tableMeta.m_strTableName == "OCMN")
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; )
                {
                    DataRow dataRow = ds.Tables[0].Rows[i];
                    string strKey = dataRow["ObjectKey"].ToString().Trim();
                    string strType = dataRow["ObjectType"].ToString().Trim();

                    bool bResult = false;
                    if (strType == RDOC && Global.m_DataExtractor.m_NotSelectedReportLayouts.Contains(strKey))
                        bResult = true;
                    if (tableMeta.m_strTableName == "CDPM" && strType == DAB)
                    {
                        int nDABCode = Convert.ToInt32(strKey);
                        bResult = Global.m_DataExtractor.DashBoardUnselectedMap.ContainsKey(nDABCode);
                    }

                    if (bResult)
                        dataRow.Delete();
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// OUDO and UDO3/UDO4 need different handling; any other name does nothing.
        /// </summary>
        private void ProcessUDO_RelatedDataSet(DBMetaData tableMeta, DataSet ds)
        {
            if (tableMeta.m_strTableName == "UDO3" || tableMeta.m_strTableName == "UDO4")
                ProcessUDO3_UDO4DataSet(tableMeta, ds);
            else if (tableMeta.m_strTableName == "OUDO")
                ProcessOUDO_DataSet(tableMeta, ds);
        }

        /// <summary>
        /// Drops UDO3 and UDO4 rows whose column maps, through convertToUDFPrimaryKey, to a UDF
        /// that is not packaged. Rows whose key cannot be built, or whose UDF has no selection
        /// entry, are kept.
        /// </summary>
        private void ProcessUDO3_UDO4DataSet(DBMetaData tableMeta, DataSet ds)
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; )
            {
                DataRow dataRow = ds.Tables[0].Rows[i];
                string strCode = dataRow["Code"].ToString().Trim();
                string strSonNum = dataRow["SonNum"].ToString().Trim();
                string strColAlias = dataRow["ColAlias"].ToString().Trim();
                UDFPrimaryKey key = convertToUDFPrimaryKey(strCode, strSonNum, strColAlias);
                if (key == null)
                {
                    i++;
                    continue;
                }
                SelectionData selectData = null;
                Global.m_DataExtractor.UDFSelectedMap.TryGetValue(key, out selectData);
                if (selectData == null)
                {
                    i++;
                    continue;
                }

                // Delete the line from the table destined for the .ard
                if (!selectData.IsPackaged())
                    dataRow.Delete();
                else // Keep the line for the .ard
                    i++;
            }
        }

        // Setup UDO with FormRebuild = 'Y' to fix vertical scroll when using XMLParse
        private void ProcessOUDO_DataSet(DBMetaData tableMeta, DataSet ds)
        {
            // Setup UDO with FormRebuild = 'Y' to fix vertical scroll when using XMLParse
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // IsRebuild is set to "Y" only for codes flagged true. Other rows keep their
                // stored value, so nothing is set to "N" here.
                DataRow dataRow = ds.Tables[0].Rows[i];
                string strCode = dataRow["Code"].ToString().Trim();

                // ContainsKey is checked first because the indexer would throw for a code that is
                // not in the map.
                if (Global.m_DataExtractor.RebuildUDOFormStringMap.ContainsKey(strCode) &&
                    Global.m_DataExtractor.RebuildUDOFormStringMap[strCode])
                {
                    dataRow["IsRebuild"] = "Y";
                }

            }
        }
        /// <summary>
        /// When all the item groups are not selected, the OGARs that are related to this item groups should be removed
        /// </summary>
        /// <param name="tableMeta"></param>
        /// <param name="ds"></param>
        private void ProcessOGAR_DataSet(DBMetaData tableMeta, DataSet ds)
        {
            // Gathers the item codes of all deselected groups. The whole OGAR table is then
            // cleared as soon as one row names such an item, ignoring rows whose ItemCode is the
            // all_value_for_str_type marker. Example: with "A1" in a deselected group, a single
            // OGAR row for "A1" empties the table, including the rows for other items.
            IDictionary<string, bool> m_ItemCode = new Dictionary<string, bool>();
            foreach (KeyValuePair<string, bool> pair in this.m_ItemSelectedMap)
            {
                if (pair.Value == false)
                {
                    string itemGroupName = this.ItemGroupNameCodeMap[pair.Key];
                    foreach (ItemsItem item in this.m_ItemDisplayList)
                    {
                        if (item.Item_Group.Equals(itemGroupName))
                        {
                            // Dictionary.Add throws if an item code appears twice in
                            // m_ItemDisplayList under deselected groups.
                            m_ItemCode.Add(item.Item_Code, true);
                        }
                    }
                }
            }
            bool bFlag = false;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dataRow = ds.Tables[0].Rows[i];
                string strCode = dataRow["ItemCode"].ToString().Trim();
                if (!strCode.Equals(all_value_for_str_type) && (m_ItemCode.ContainsKey(strCode)))
                {
                    bFlag = true;
                    break;
                }
            }
            if (bFlag)
            {
                ds.Tables[0].Clear();
            }
        }
        private void ProcessOITM_DataSet(DBMetaData tableMeta, DataSet ds)
        {
            int i = 0; string AsstStatus = "N";
            for (i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dataRow = ds.Tables[0].Rows[i];
                dataRow["AsstStatus"] = AsstStatus;

            }

        }
        private void ProcessOADM_DataSet(DBMetaData tableMeta, DataSet ds)
        {
        }

        private UDFPrimaryKey convertToUDFPrimaryKey(string udoCode, string sonNum, string colAlias)
        {
            string r_tableName = null;
            Global.m_DataExtractor.UDORelatedUDTMap.TryGetValue(new UDO1PrimaryKey(udoCode, sonNum),
                                                                out r_tableName);
            if (r_tableName == null || r_tableName.Length == 0)
                return null;

            string AliasID;
            if (colAlias.IndexOf(UDFItem.UDF_PREFIX)==0)
            {
                AliasID = colAlias.Substring(UDFItem.UDF_PREFIX.Length);
            }
            else
            {
                AliasID = colAlias;
            }
           
            // finding FieldID from list
            foreach (KeyValuePair<UDFPrimaryKey, UDFItem> pair in
                Global.m_DataExtractor.UDFItemMap)
            {
                UDFItem udfitem = pair.Value;
                string aliasID = udfitem.AliasID;
                string tableID = udfitem.TableID;
                // Only TableIDs starting with "@" are considered. The prefix is removed for the
                // comparison with the UDO's table name and put back in the returned key.
                if (tableID != null && tableID.Length != 0 && tableID.StartsWith("@"))
                {
                    tableID = tableID.Substring(1);
                    if (r_tableName == tableID && AliasID.Equals(aliasID))
                    {
                        return new UDFPrimaryKey("@" + r_tableName, udfitem.FieldID, AliasID);
                    } // end if
                } // end if
            } // end foreach

            return null;
        }

        /// <summary>
        /// Runs TmSp_RefreshCompList on the common layer, then reads dbName, cmpName, versStr and
        /// LOC from SRGC into dataSet. On the listed SQL Server types only rows whose dbUser is
        /// CURRENT_USER are returned; other types get every row. Returns the result of the fill.
        /// </summary>
        public bool GetCompList(DataSet dataSet)
        {
            Logger.GetLogger().Write("DataExtractor.GetCompList", TraceLevel.Info);
            m_dbLayer.GetCommonDBLayer().CallStoredProc("TmSp_RefreshCompList");


            FieldList fieldList = new FieldList();
            fieldList.Add("dbName");
            fieldList.Add("cmpName");
            fieldList.Add("versStr");
            fieldList.Add("LOC");

            DBMetaData tableMeta = new DBMetaData("SRGC", fieldList);

            if ((m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K) ||
                (m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K5) || (m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K8) ||
                    (m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K12)
                 || (m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K14) || (m_dbLayer.DBType == DBAccessLayer.DBTYPE.SQL2K16)
                )
                tableMeta.m_strWhereClause = "where dbUser = convert(varchar(50), CURRENT_USER)";

            return m_dbLayer.GetCommonDBLayer().FillDataSet(tableMeta, dataSet);
        }

        /// <summary>
        /// Fixed result: neither argument is used.
        /// </summary>
        public string GetCOAName(string strCOACode, string strCountryCode)
        {
            return "Pre-Defined";
        }

        public string GetCOACode()
        {
            return "#";
        }

        /// <summary>
        /// Fills dataSet with TableName, Descr, ObjectType and LogTable of every OUTB row and
        /// returns the result of the fill.
        /// </summary>
        public bool GetUDTMetaData(DataSet dataSet)
        {
            Logger.GetLogger().Write("DataExtractor.GetUDTMetaData", TraceLevel.Info);

            FieldList fieldList = new FieldList();
            fieldList.Add("TableName");
            fieldList.Add("Descr");
            fieldList.Add("ObjectType");
            fieldList.Add("LogTable");

            DBMetaData tableMeta = new DBMetaData("OUTB", fieldList);

            return m_dbLayer.FillDataSet(tableMeta, dataSet);
        }

        public bool GetUDFMetaData(DataSet dataSet, string strTableName)
        {
            Logger.GetLogger().Write("DataExtractor.GetUDFMetaData", TraceLevel.Info);

            FieldList fieldList = new FieldList();
            fieldList.Add("AliasID");
            fieldList.Add("Descr");

            DBMetaData tableMeta = new DBMetaData("CUFD", fieldList);
            // Single quotes in the name are doubled. A null name yields "=''", because
            // concatenating null adds empty text.
            tableMeta.AddWhereData("TableID", "='" + (strTableName == null ? null : strTableName.Replace("'", "''")) + "'");

            return m_dbLayer.FillDataSet(tableMeta, dataSet);
        }

        /// <summary>
        /// Sets DatabaseName on the layer before reading CINF.LawsSet, and that setting stays for
        /// every later call on the layer.
        /// </summary>
        public string GetLocalizationCode(string strDBName)
        {
            Logger.GetLogger().Write("DataExtractor.GetLocalizationCode", TraceLevel.Info);

            m_dbLayer.DatabaseName = strDBName;
            DBMetaData tableMeta = new DBMetaData("CINF", "LawsSet");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        /// <summary>
        /// Makes two lookups: the country code from OADM, then that country's Name from OCRY.
        /// </summary>
        public string GetCountryName()
        {
            Logger.GetLogger().Write("DataExtractor.GetLocalizationCode", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("OADM", "Country");
            object result = m_dbLayer.GetSingleValue(tableMeta);

            DBMetaData tableMeta1 = new DBMetaData("OCRY", "Name");
            tableMeta1.AddWhereData("Code", "= '" + result.ToString() + "'");
            object result1 = m_dbLayer.GetSingleValue(tableMeta1);
            return result1.ToString();
        }

        /// <summary>
        /// Like GetLocalizationCode, this switches the layer's DatabaseName first and leaves it
        /// switched.
        /// </summary>
        public string GetVersion(string strDBName)
        {
            Logger.GetLogger().Write("DataExtractor.GetVersion", TraceLevel.Info);

            m_dbLayer.DatabaseName = strDBName;
            DBMetaData tableMeta = new DBMetaData("CINF", "Version");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        public string IsSegmented()
        {
            Logger.GetLogger().Write("DataExtractor.IsSegmented", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("CINF", "EnbSgmnAct");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        /// <summary>
        /// Joins every OASG Size value with "-", then trims the trailing dash: sizes 3, 2 and 4
        /// give "3-2-4". No rows give an empty string. The result of the fill itself is not
        /// checked.
        /// </summary>
        public string GetSegments()
        {
            Logger.GetLogger().Write("DataExtractor.GetSegments", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("OASG", "Size");
            DataSet ds = new DataSet();
            m_dbLayer.FillDataSet(tableMeta, ds);

            int nCount = ds.Tables[0].Rows.Count;

            string strResult = string.Empty;
            for (int i = 0; i < nCount; i++)
            {
                strResult += ds.Tables[0].Rows[i][0].ToString();
                strResult += "-";
            }

            return strResult.Trim(new char[] { '-' });
        }

        /// <summary>
        /// Null until ExtractB1TableData has processed an OACP table.
        /// </summary>
        public string GetPeriodType()
        {
            return m_strPeriodType;
        }

        /// <summary>
        /// Holds PeriodNum from the same OACP row and is null before that step.
        /// </summary>
        public string GetPeriodNum()
        {
            return m_strPeriodNum;
        }

        /// <summary>
        /// Extract the file path where the package templates are stored. Only test it for SQL2K5 only.
        /// </summary>
        /// <returns></returns>
        public string GetExtPath()
        {
            Logger.GetLogger().Write("DataExtractor.GetExtPath", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("OADP", "ExtPath");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        public string GetBaseLanguageCode()
        {
            Logger.GetLogger().Write("DataExtractor.GetBaseLanguageCode", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("CINF", "Language");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        /// <summary>
        /// Uses the period category stored during the OACP step, with quotes doubled. Before that
        /// step the category is null and the filter becomes "= ''".
        /// </summary>
        public string GetDefaultIndicator()
        {
            Logger.GetLogger().Write("DataExtractor.GetDefaultIndicator", TraceLevel.Info);

            DBMetaData tableMeta = new DBMetaData("OFPR", "Indicator");
            tableMeta.AddWhereData("Category", "= '" + (m_strPeriodCategory == null ? null : m_strPeriodCategory.Replace("'", "''")) + "'");
            object result = m_dbLayer.GetSingleValue(tableMeta);
            return result.ToString();
        }

        /// <summary>
        /// Loads the UDOs in three steps. OUDO gives each UDO with its header table under SonNum
        /// "0". UDO1 adds the child tables under their own SonNum. A fixed code list fills
        /// SysUDOMap. Every map, SysUDOMap included, is cleared first, so a second call starts
        /// afresh.
        /// </summary>
        public int ExtractUDO()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractUDO", TraceLevel.Info);

            m_UDOItemMap.Clear();
            m_UDORelatedUDTMap.Clear();
            m_UDTToUDOMap.Clear();
            m_SysUDOMap.Clear();

            FieldList oudoFieldList = new FieldList();
            oudoFieldList.Add("ExtName");
            oudoFieldList.Add("Code");
            oudoFieldList.Add("Name");
            oudoFieldList.Add("TableName");
            oudoFieldList.Add("LogTable");

            DBMetaData oudoTableMeta = new DBMetaData("OUDO", oudoFieldList);
            oudoTableMeta.AddOrderData("Code");

            DataSet dataSet = new DataSet();
            if (m_dbLayer.FillDataSet(oudoTableMeta, dataSet) == false) return -1;

            UDOItem item = null;
            string r_DLLName = null;
            string r_udoCode = null;
            string r_udoName = null;
            string r_udtTemp = null;

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                // Columns follow oudoFieldList: ExtName, Code, Name, TableName. This method never
                // resets Global.m_nUDODLLCount, so a repeated call counts the same UDOs again.
                // m_UDTToUDOMap uses table names as keys, so a table name appearing twice across
                // OUDO and UDO1 makes Add throw.
                r_DLLName = dataRow[0].ToString();
                r_udoCode = dataRow[1].ToString();
                r_udoName = dataRow[2].ToString();
                r_udtTemp = dataRow[3].ToString();

                // A UDO with an ExtName (its DLL) increments the global m_nUDODLLCount.
                if ((r_DLLName != null) && (r_DLLName.Length > 0))
                    Global.m_nUDODLLCount++;

                // IDictionary<udo1, udt>
                m_UDORelatedUDTMap.Add(new UDO1PrimaryKey(r_udoCode, "0"), r_udtTemp);
                // IDictionary<udt, udo>
                m_UDTToUDOMap.Add(r_udtTemp, r_udoCode);

                item = new UDOItem();
                item.UDO_ExtName = r_DLLName;
                item.UDO_Code = r_udoCode;
                item.UDO_Name = r_udoName;
                item.UDO_Table = r_udtTemp;

                if (item.Array_Tables == null)
                {
                    item.Array_Tables = new List<string>();
                }

                item.Array_Tables.Add(item.UDO_Table);

                //IDictionary<udoCode, UDOItem>  
                m_UDOItemMap.Add(r_udoCode, item);
            }

            dataSet.Clear();

            FieldList udo1FieldList = new FieldList();
            udo1FieldList.Add("Code");
            udo1FieldList.Add("SonNum");
            udo1FieldList.Add("TableName");
            udo1FieldList.Add("LogName");   
                        
            DBMetaData udo1TableMeta = new DBMetaData("UDO1", udo1FieldList);
            udo1TableMeta.AddOrderData("Code");
            udo1TableMeta.AddOrderData("SonNum");

            // Child tables come from UDO1, ordered by Code and SonNum. Column 2 is TableName; it
            // is added to the UDO's Array_Tables and entered in both maps under its SonNum.
            if (m_dbLayer.FillDataSet(udo1TableMeta, dataSet) == false) return -1;

            r_udoCode = string.Empty;
            r_udtTemp = string.Empty;
            string r_logTable = string.Empty;
            string r_sonNum = string.Empty;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                r_udoCode = dataRow[0].ToString();
                r_sonNum = dataRow[1].ToString();
                r_logTable = dataRow[2].ToString();

                if (r_udoCode != null)
                {

                    if (m_UDOItemMap != null)
                    {
                        item = null;

                        // A UDO1 row whose code is not in OUDO still enters both maps but is added
                        // to no UDOItem.
                        m_UDOItemMap.TryGetValue(r_udoCode, out item);

                        if (item != null)
                        {
                            if (item.Array_Tables == null)
                                item.Array_Tables = new List<string>();

                            item.Array_Tables.Add(r_logTable);
                        }
                    }
                    //IDictionary<udo1, udt>
                    m_UDORelatedUDTMap.Add(new UDO1PrimaryKey(r_udoCode, r_sonNum), r_logTable);
                    // IDictionary<udt, udo>
                    m_UDTToUDOMap.Add(r_logTable, r_udoCode);
                }
            }
            dataSet.Clear();
            string strSQLTemp = SQL_SYSUDO_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQLTemp, dataSet) == false)
                return -1;

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                r_udoCode = dataRow[0].ToString();
                if (r_udoCode != null && r_udoCode.Length > 0)
                {
                    m_SysUDOMap.Add(r_udoCode, true);
                }
            }
            // Returns the number of UDOs read from OUDO, or -1 if any of the three queries fails,
            // in which case the maps may be partly filled.
            return m_UDOItemMap.Count;
        }

        /// <summary>
        /// Works in two passes: the non-system names fill NonSystUDTMap, then every OUTB row
        /// becomes a UDTItem. UDTItemList therefore holds all user tables, while the map marks only
        /// the non-system ones. Returns the list count, or -1.
        /// </summary>
        public int ExtractUDT()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractUDT", TraceLevel.Info);

            m_UDTItemList.Clear();
            m_NonSysUDTMap.Clear();

            DataSet dataSet = new DataSet();
            string strSQLTemp = SQL_NONSYS_UDT_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQLTemp, dataSet) == false)
                return -1;

            string udtName;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                udtName = dataRow[0].ToString();
                if (udtName != null && udtName.Length > 0)
                {
                    // Empty names are skipped; a repeated name makes Add throw.
                    m_NonSysUDTMap.Add(udtName, true);
                }
            }

            dataSet.Clear();

            FieldList fieldList = new FieldList();
            fieldList.Add("TableName");
            fieldList.Add("Descr");
            fieldList.Add("ObjectType");

            DBMetaData tableMeta = new DBMetaData("OUTB", fieldList);

            if (m_dbLayer.FillDataSet(tableMeta, dataSet) == false)
                return -1;

            UDTItem item = null;

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                item = new UDTItem();
                item.UDT_Name = dataRow[0].ToString();
                item.UDT_Desc = dataRow[1].ToString();
                item.UDT_ObjType = dataRow[2].ToString();

                m_UDTItemList.Add(item);
            }

            return m_UDTItemList.Count;
        }

        /// <summary>
        /// Same two-pass shape as ExtractUDT. Non-system UDFs are keyed by TableID, FieldID and
        /// AliasID in NonSystUDFMap, skipping rows with an empty table or field id; then
        /// FillUDFList loads every CUFD row into UDFItemMap. Returns the map count, or -1.
        /// </summary>
        public int ExtractUDF()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractUDF", TraceLevel.Info);

            m_UDFItemMap.Clear();
            m_NonSysUDFMap.Clear();

            //Get non-system UDF index
            DataSet dataSet = new DataSet();
            string strSQLTemp = SQL_NONSYS_UDF_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQLTemp, dataSet) == false)
                return -1;

            string tableID, fieldID, aliasID;
            UDFPrimaryKey key;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                tableID = dataRow[0].ToString();
                fieldID = dataRow[1].ToString();
                aliasID = dataRow[2].ToString();

                if (tableID != null && tableID.Length > 0 && (fieldID!=null && fieldID.Length>0))
                {
                    key = new UDFPrimaryKey(tableID, fieldID, aliasID);
                    m_NonSysUDFMap.Add(key, true);
                }
            }

            dataSet.Clear();

            string strSQL = SQL_UDF_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            FillUDFList(dataSet);


            return m_UDFItemMap.Count;
        }

        /// <summary>
        /// Loads all query categories into a list, then every query outside category -2 into a map
        /// grouped by InternalKey. The return value is the number of distinct keys: rows with keys
        /// 1, 1 and 2 give 2, with two items under key 1.
        /// </summary>
        public int ExtractQueryAndCatergory()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractQueryAndCatergory", TraceLevel.Info);

            m_QueryCatergoryItemList.Clear();
            m_QueryItemMap.Clear();

            DataSet dataSet = new DataSet();
            string strSQLTemp = SQL_QUERY_CATERGORY_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQLTemp, dataSet) == false)
                return -1;

            string strCatergoryId;
            string strCatergoryName;
            QueryCatergoryItem QCatergoryItem;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                strCatergoryId = dataRow[0].ToString();
                strCatergoryName = dataRow[1].ToString();
                QCatergoryItem = new QueryCatergoryItem();
                QCatergoryItem.QCatergoryId = strCatergoryId;
                QCatergoryItem.QCatergoryName = strCatergoryName;
                m_QueryCatergoryItemList.Add(QCatergoryItem);
            }

            dataSet.Clear();
            strSQLTemp = SQL_USERQUERY_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQLTemp, dataSet) == false)
                return -1;

            string strQCategory;
            string strQName;
            string strQString;
            string strQType;
            string strInternalKey;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                strQCategory = dataRow[0].ToString();
                strQName = (dataRow[1]).ToString();
                strQString = (dataRow[2]).ToString();
                strQType = (dataRow[3]).ToString();
                strInternalKey = (dataRow[4]).ToString();
                QueryItem queryItem = new QueryItem();
                queryItem.QCatergory = strQCategory;
                queryItem.QName = strQName;
                queryItem.QString = strQString;
                queryItem.QType = strQType;
                queryItem.InternalKey = strInternalKey;
                List<QueryItem> lst = null;
                m_QueryItemMap.TryGetValue(strInternalKey, out lst);
                if (lst == null || lst.Count == 0)
                {
                    lst = new List<QueryItem>();
                    lst.Add(queryItem);
                    m_QueryItemMap.Add(strInternalKey, lst);
                }
                else
                {
                    lst.Add(queryItem);
                }
            }

            return m_QueryItemMap.Count;
        }

        /// <summary>
        /// Maps each CSHS row to an FMSItem keyed by IndexID; a repeated IndexID makes Add throw.
        /// Returns the count, or -1 when the query fails, which leaves the map cleared.
        /// </summary>
        public int ExtractFormattedSearch()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractFormattedSearch", TraceLevel.Info);

            m_FMSItemMap.Clear();

            DataSet dataSet = new DataSet();
            string strSQL = SQL_FMS_COMPANYDB;
            if (m_dbLayer.FillDataSet(strSQL, dataSet) == false)
                return -1;

            string strFormID;
            string strItemID;
            string strColID;
            string strQueryID;
            string strIndexID;
            string strQueryName;
            string strQueryString;

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                strFormID = dataRow[0].ToString();
                strItemID = dataRow[1].ToString();
                strColID = dataRow[2].ToString();
                strQueryID = dataRow[3].ToString();
                strIndexID = dataRow[4].ToString();
                strQueryName = dataRow[5].ToString();
                strQueryString = dataRow[6].ToString();
                FMSItem fMSItem = new FMSItem();
                fMSItem.FormID = strFormID;
                fMSItem.ItemID = strItemID;
                fMSItem.ColID = strColID;
                fMSItem.QueryID = strQueryID;
                fMSItem.IndexID = strIndexID;
                fMSItem.QueryName = strQueryName;
                fMSItem.QueryString = strQueryString;

                m_FMSItemMap.Add(strIndexID, fMSItem);
            }

            return m_FMSItemMap.Count;
        }

        //Reflecting all content from the CUFD rows
        private void FillUDFList(DataSet dataSet)
        {
            // Reads CUFD by position and skips column 15. A database NULL arrives as DBNull.Value,
            // not null, so the ToString reads give an empty string for it while the as string
            // reads give null. Each field is stored under (TableID, FieldID, AliasID), and a
            // repeated key makes Add throw.
            Logger.GetLogger().Write("DataExtractor.FillUDFList", TraceLevel.Info);

            UDFItem item;
            UDFPrimaryKey key;
            
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                item = new UDFItem();
                item.TableID = dataRow[0] as string;
                item.FieldID = (dataRow[1]==null)? string.Empty : dataRow[1].ToString();
                item.AliasID = dataRow[2] as string;
                item.Description = dataRow[3] as string;
                item.TypeID = dataRow[4] as string;
                item.EditType = dataRow[5] as string;
                item.SizeID = (dataRow[6] == null) ? string.Empty : dataRow[6].ToString();
                item.EditSize = (dataRow[7] == null) ? string.Empty : dataRow[7].ToString();
                item.Default = dataRow[8] as string;
                item.NotNull = dataRow[9] as string;
                item.IndexID = dataRow[10] as string;
                item.RTable = dataRow[11] as string;
                item.RField = (dataRow[12]==null)? string.Empty : dataRow[12].ToString();
                item.ActionStr = dataRow[13] as string;
                item.Sys = dataRow[14] as string;
                item.LinkedUDO = dataRow[16] as string;

                key = new UDFPrimaryKey(item.TableID, item.FieldID, item.AliasID);
                m_UDFItemMap.Add(key, item);
            }
        }

        /// <summary>
        /// Rebuilds UDFSelectedMap so that a choice made on one table also covers its related
        /// tables. A field on a user table is kept, plus a copy under its log table from m_udt2Log.
        /// A field on a system table is replaced by one entry for each table GetCategoryTables
        /// returns, so the original key stays only if that list contains it. The new dictionary
        /// replaces the field, so references taken earlier from UDFSelectedMap still point to the
        /// old map, and a key produced twice makes Add throw.
        /// </summary>
        private void SelectUdfWithSameCategoryTables()
        {
            B1_Metadata.B1Metadata metadata = Global.m_B1Metadata;

            // key is the relevant system table, value is the user UDF for linked user table and vice versa
            Dictionary<UDFPrimaryKey, SelectionData> tempMap = new Dictionary<UDFPrimaryKey, SelectionData>();

            // itarate map
            foreach (KeyValuePair<UDFPrimaryKey, SelectionData> pair in UDFSelectedMap)
            {
                UDFPrimaryKey key = pair.Key;
                if (metadata.IsUserTable(key.TableID))
                {
                    tempMap.Add(key, pair.Value);//user table

                    // if user, add log table to packaging list (get name from udt2log map)
                    string logTableName = null;
                    if (m_udt2Log.TryGetValue(key.TableID, out logTableName))
                    {
                        UDFPrimaryKey forLogKey = new UDFPrimaryKey(logTableName, key.FieldID, key.AliasID);
                        tempMap.Add(forLogKey, pair.Value);
                    }
                }
                else
                {
                    // Iterate same category tables and add them to the packaging list
                    foreach (string relativeTable in metadata.GetCategoryTables(key.TableID))
                    {
                        UDFPrimaryKey forRelativeKey = new UDFPrimaryKey(relativeTable, key.FieldID, key.AliasID);
                        tempMap.Add(forRelativeKey, pair.Value);
                    }
                }
            }

            m_UDFSelectedMap = tempMap;
        }

        /// <summary>
        /// Rebuilds m_UKDNotSelectedList from UKD1. A key whose column alias matches no packaged
        /// UDF selection, looked up with an empty FieldID, is listed once as (TableName, KeyId).
        /// Returns false if UKD1 cannot be read, which leaves the list empty.
        /// </summary>
        private bool SelectUkdByUdf()
        {
            m_UKDNotSelectedList.Clear();

            // read all the Keys
            DataSet ds = new DataSet();
            if (m_dbLayer.FillDataSet(SQL_UKD_COMPANYDB, ds) == false) return false;

            string tableName;
            string keyName;
            string alias;
            UDFPrimaryKey key;
            SelectionData data;
            bool bFound;
            UKDPrimaryKey udkKey;
            // iterate Keys
            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                tableName = dataRow[0] as string;
                keyName = dataRow[1].ToString();
                alias = dataRow[2].ToString();
                key = new UDFPrimaryKey(tableName, string.Empty, alias);
                bFound = false;

                if (UDFSelectedMap.TryGetValue(key, out data) &&
                        (data.IsPackaged()))
                {
                    bFound = true;
                }

                // Neither selected nor covered in UDF: mark it as not-selected
                udkKey = new UKDPrimaryKey(tableName, keyName);
                if (!bFound && !m_UKDNotSelectedList.Contains(udkKey))
                {
                    m_UKDNotSelectedList.Add(udkKey);
                }
            }

            return true;
        }

        //This is the enter point of extraction
        public bool OnStartExtract()
        {
            // Must run before ExtractB1TableData. The UDF map is widened first because
            // SelectUkdByUdf reads it; the CUFD, UFD1, OUKD and UKD1 filters then use both
            // results. Returns false only when UKD1 cannot be read.
            SelectUdfWithSameCategoryTables();
            if (!SelectUkdByUdf())
                return false;
            return true;
        }

        /// <summary>
        /// Calls TmSp_GetUsers with the company database name and this process's id. For each row
        /// with a non-blank column 0 it adds "column 0: column 1", skipping rows whose column 2
        /// process id is in forbidPidList. Example: the row ("manager", "WS01", 4120) gives
        /// "manager: WS01" unless 4120 is in forbidPidList. Returns null when the procedure gives
        /// no DataSet.
        /// </summary>
        public List<string> GetConnectedInstancesStringList(IList<long> forbidPidList)
        {
            Logger.GetLogger().Write("DataExtractor.GetConnectedInstancesStringList", TraceLevel.Info);

            int processId = Process.GetCurrentProcess().Id;

            OdbcParameter[] myPara = new OdbcParameter[2];
            myPara[0] = new OdbcParameter();
            myPara[0].DbType = DbType.String;
            myPara[0].Value = Global.CompanyInfo.DBName;

            myPara[1] = new OdbcParameter();
            myPara[1].DbType = DbType.Int32;
            myPara[1].Value = processId;

            DataSet ds = m_dbLayer.CallStoredProc("{ call TmSp_GetUsers(?,?) }", myPara);

            if (ds == null)
                return null;

            List<string> usersList = new List<string>();

            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                // Column 2 must be integer text. The Int32 widens to long for Contains on the long
                // list.
                if (forbidPidList.Contains(Convert.ToInt32(dataRow[2].ToString().Trim())))
                    continue;

                if (dataRow[0].ToString().Trim() != "")
                    usersList.Add(dataRow[0].ToString().Trim() + ": " + dataRow[1].ToString().Trim());
            }

            ds.Clear();

            return usersList;
        }
        /// <summary>
        /// Get current system's stored procedures defined in [SBO-COMMON]..SCSP
        /// </summary>
        /// <returns></returns>
        public List<string> GetStoredProcList()
        {
            List<string> storedProcList = new List<string>();

            DataSet ds = new DataSet();
            DBMetaData tableMeta = new DBMetaData("SCSP", "SpName");
            // The integer value of the DBTYPE enum is compared with ServerType, so the enum
            // numbering has to match the codes stored in SCSP.
            tableMeta.AddWhereData("ServerType", "=" + ((int)m_dbLayer.DBType).ToString());

            if (m_dbLayer.GetCommonDBLayer().FillDataSet(tableMeta, ds))
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                        storedProcList.Add(dataRow[0].ToString().Trim());
                }

            ds.Clear();

            return storedProcList;
        }

        #region Implementation Projects
        /// <summary>
        /// Returns an empty list when the query fails. An exception while reading rows is written
        /// to the console, and the projects read so far are returned.
        /// </summary>
        public IList<ImplementationProjectItem> LoadImplementationProjectInfo()
        {
            List<ImplementationProjectItem> pjtInfoList = new List<ImplementationProjectItem>();
            DataSet dataSet = new DataSet();
            if (!m_dbLayer.FillDataSet(SQL_IMPLEMENTATIONPROJECT_SELECT, dataSet))
                return pjtInfoList;

            try
            {
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    ImplementationProjectItem item = new ImplementationProjectItem();
                    item.m_name = dataRow[0].ToString();
                    item.m_desc = dataRow[1].ToString();
                    pjtInfoList.Add(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }

            return pjtInfoList;
        }

        /// <summary>
        /// Builds a quoted, comma-separated list of the unselected project names with single quotes
        /// doubled, e.g. "'Setup', 'O''Brien'". OPJT filters TempName directly, and PJT1 filters
        /// DocEntry through OPJT with the same conditions. Both always exclude TempType 'S'.
        /// </summary>
        private void BuildImplementationProjectQuery(DBMetaData tableMeta)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_NotSelectedImplementationProjects.Count; i++)
            {
                string temp = m_NotSelectedImplementationProjects[i];
                if (i > 0)
                    builder.Append(", ");
                builder.Append("'").Append(temp == null ? null : temp.Replace("'", "''")).Append("'");
            }

            string tableName = tableMeta.m_strTableName;
            if (tableName == "OPJT")
            {
                if (m_NotSelectedImplementationProjects.Count == 0)
                {
                    tableMeta.m_strWhereClause = "WHERE TempType <> 'S'";
                }
                else
                {
                    tableMeta.m_strWhereClause = string.Format("WHERE TempType <> 'S' and TempName NOT IN ({0})", builder.ToString());
                }
            }
            else if (tableName == "PJT1")
            {
                if (m_NotSelectedImplementationProjects.Count == 0)
                {
                    tableMeta.m_strWhereClause = "WHERE DocEntry IN (SELECT DocEntry FROM OPJT WHERE TempType <> 'S')";
                }
                else
                {
                    tableMeta.m_strWhereClause = string.Format("WHERE DocEntry IN (SELECT DocEntry FROM OPJT WHERE TempType <> 'S' and TempName NOT IN ({0}))", builder.ToString());
                }

                //Adjust the fieldList according the B1 version
                string b1VersionString = Global.CompanyInfo.B1Version;
                // Global.CompanyInfo.B1Version must be integer text, or Convert.ToInt32 throws.
                // Below 900051, TotalPTime is taken out of PJT1's field list before the fetch.
                int version = Convert.ToInt32(b1VersionString);
                if (version < 900051)
                {
                    FieldItem fieldItem = new FieldItem();
                    fieldItem.m_strFieldName = "TotalPTime";
                    tableMeta.m_FieldList.Remove(fieldItem);
                }
            }
        }
        #endregion

        #region ISV
        /// <summary>
        /// Metadata of the ISV and B1 object tables handled by the last ExtractISVTableData call,
        /// including tables without rows.
        /// </summary>
        public List<DBMetaData> ISVMetaDataList
        {
            get
            {
                return m_ISVMetaDataList;
            }
            set
            {
                m_ISVMetaDataList = value;
            }
        }

        /// <summary>
        /// Writes the selected table data to XML, from the ISV objects when
        /// Global.m_bPackageISVItems is set and from the B1 objects every time. Returns the number
        /// of tables that had rows, or -1 on the first failed fill or write. Tables without rows
        /// are still added to ISVMetaDataList.
        /// </summary>
        public int ExtractISVTableData()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractISVTableData", TraceLevel.Info);

            m_ISVMetaDataList.Clear();
            // Global.m_nBlobCount is reset at the start of every run.
            Global.m_nBlobCount = 0;

            int count = 0;

            DataCollector dataCollector = new DataCollector();

            if (Global.m_bPackageISVItems)
            {
                // Process the selected tables' records extracted from SBO_COMMON Company.
                foreach (ISVItem item in Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.TABLE])
                {
                    // Only ISV tables marked DataSelected and with a non-empty field list are
                    // read. A table that yields no rows has DataSelected turned off, so it reads
                    // as unselected afterwards.
                    if (!item.DataSelected) continue;

                    FieldList fieldList;
                    fieldList = m_dbLayer.GetTableFieldList(item);
                    if (fieldList == null || fieldList.Count == 0)
                        continue;

                    DBMetaData tableMeta = new DBMetaData(item.ISVItemSchema, item.ISVItemName, fieldList, "ISV", null, null); // Restriction handled in the UI
                    DataSet dataSet = new DataSet();
                    if (!m_dbLayer.FillDataSet(tableMeta, dataSet, item.FileName))
                        return -1;

                    tableMeta.m_nRowCount = dataSet.Tables[0].Rows.Count;
                    m_ISVMetaDataList.Add(tableMeta);

                    if (tableMeta.m_nRowCount == 0)
                    {
                        item.DataSelected = false;
                        dataSet.Clear();
                        continue;
                    }

                    count++;
                    if (!dataCollector.GenerateISVDataToXml(tableMeta, dataSet.Tables[0]))
                        return -1;

                    dataSet.Clear();
                }

            }

            // Process the selected tables' records extracted from B1 company.
            foreach (ISVItem item in Global.m_B1ObjListArray[(int)ISVItem.ITEMTYPE.TABLE])
            {
                if (!item.Selected) continue;

                FieldList fieldList;
                fieldList = m_dbLayer.GetTableFieldList(item);
                // DataSelected is reset for every selected B1 table and set again only when rows
                // were found, so afterwards it shows which tables contributed data.
                item.DataSelected = false;

                if (fieldList == null || fieldList.Count == 0)
                    continue;


                DBMetaData tableMeta = new DBMetaData(item.ISVItemSchema, item.ISVItemName, fieldList, "XLR", null, null);
                DataSet dataSet = new DataSet();
                // Names are compared case-insensitively. XROBJ rows with ObjType 3 are left out,
                // and XRXLS and XRREL leave out the rows that refer to those objects through XlsId
                // and ChildId.
                if (string.Compare(item.ISVItemFullName, "dbo.XROBJ", true) == 0)
                    tableMeta.AddWhereData("ObjType", "<>3");
                else if (string.Compare(item.ISVItemFullName, "dbo.XRXLS", true) == 0)
                    tableMeta.AddWhereData("XlsId", "NOT IN (SELECT XlsId FROM XrObj WHERE ObjType=3)");
                else if (string.Compare(item.ISVItemFullName, "dbo.XRREL", true) == 0)
                    tableMeta.AddWhereData("ChildId", "NOT IN (SELECT RepObjId FROM XrObj WHERE ObjType=3)");

                if (!m_dbLayer.FillDataSet(tableMeta, dataSet, item.FileName))
                    return -1;

                tableMeta.m_nRowCount = dataSet.Tables[0].Rows.Count;
                m_ISVMetaDataList.Add(tableMeta);
                if (tableMeta.m_nRowCount <= 0)
                {
                    dataSet.Clear();
                    continue;
                }
                item.DataSelected = true;
                count++;
                if (!dataCollector.GenerateISVDataToXml(tableMeta, dataSet.Tables[0]))
                    return -1;
                dataSet.Clear();
            }

            return count;
        }

        /// <summary>
        /// Rebuilds the ISV object lists for each object type and loads the default B1 object list
        /// first if needed. Objects already in the B1 list are left out. Only tables get data file
        /// names: ISV0.xml, ISV1.xml and so on, in listing order. The UNKNOWN slot is always reset
        /// to an empty list.
        /// </summary>
        public bool GetISVObjList()
        {
            Logger.GetLogger().Write("DataExtractor.ExtractISVMetaData", TraceLevel.Info);
            m_dbLayer.ClearAllISVObject();

            // Initialized with no server and no object types before IsPackagable is called for
            // each name below.
            SQLScriptGenerator.DB_Script_Generator.Instance.Init(null, new SQLScriptGenerator.enum_SqlObjectType[0]);

            if (!Global.IsB1ObjectListLoaded())
            {
                ConfigParser configParser = new ConfigParser();
                configParser.FillB1DefaultObject();
            }

            // Every type below UNKNOWN gets a fresh or cleared list. The counter for ISV file
            // names restarts at 0 for each type but advances only for tables.
            for (int i = 0; i < (int)ISVItem.ITEMTYPE.UNKNOWN; i++)
            {
                if (Global.m_ISVObjListArray[i] == null)
                    Global.m_ISVObjListArray[i] = new ISVObjList();

                Global.m_ISVObjListArray[i].Clear();

                IList<SQLScriptGenerator.SqlObjectName> names = m_dbLayer.GetISVObjectNameList((ISVItem.ITEMTYPE)i);

                int isv_blob_xml_num = 0;

                foreach (SQLScriptGenerator.SqlObjectName name in names)
                {
                    ISVItem newItem;
                    // A one-part name is passed with an empty second part; a two-part name
                    // supplies both parts.
                    if (name.SubPartCount == 1)
                    {
                        newItem = new ISVItem(
                            (ISVItem.ITEMTYPE)i , 
                            name[0], 
                            "", 
                            false, 
                            SQLScriptGenerator.DB_Script_Generator.Instance.IsPackagable(
                            DBAccessLayer.ItemType2SqlObjType((ISVItem.ITEMTYPE)i), name));
                             
                    }
                    else
                    {
                        newItem = new ISVItem((ISVItem.ITEMTYPE)i, name[0], name[1], false, SQLScriptGenerator.DB_Script_Generator.Instance.IsPackagable(DBAccessLayer.ItemType2SqlObjType((ISVItem.ITEMTYPE)i), name));
                    }
                   
                    // A name that is also in the B1 list for this type is skipped, with its file
                    // name set empty. A null B1 list lets every name through.
                    if (Global.m_B1ObjListArray[i] == null || !Global.m_B1ObjListArray[i].Contains(newItem))
                    {
                        if (i == (int)ISVItem.ITEMTYPE.TABLE)
                        {
                            newItem.FileName = "ISV" + isv_blob_xml_num.ToString() + ".xml";
                            isv_blob_xml_num++;
                        }
                        Global.m_ISVObjListArray[i].Add(newItem);
                    }
                    else
                    {
                        newItem.FileName = "";
                    }
                }

            }

            Global.m_ISVObjListArray[(int)ISVItem.ITEMTYPE.UNKNOWN] = new ISVObjList();

            return true;
        }

        /// <summary>
        /// Replaces the contents of isvDBs with the server's databases, except the system ones,
        /// SBO-COMMON, RSP and those listed in SRGC; a null list is ignored. Nothing is added when
        /// the query fails.
        /// </summary>
        public void GetISVDBs(IList<ISVDB> isvDBs)
        {
            if (isvDBs == null)
                return;

            isvDBs.Clear();

            DataSet ds = new DataSet();
            string strSql = null;

            // The two queries differ only in is_encrypted, which the SQL2K5 form fixes at 0. The
            // collation cast lets dbName from SRGC be compared with the server's database names.
            if (Global.CompanyInfo.DBType == DBAccessLayer.DBTYPE.SQL2K5)

                strSql = @"select name, state, 0 as is_encrypted , HAS_DBACCESS(name) HasAccess
                                                from master.sys.databases
                                                where name not in ('master', 'model', 'msdb', 'tempdb', 'SBO-COMMON', 'RSP')
	                                                and name not in (select cast(dbName as nvarchar(1024)) collate SQL_Latin1_General_CP850_CI_AS  from [SBO-COMMON]..SRGC)
                                                order by name";
            else
                strSql = @"select name, state, is_encrypted , HAS_DBACCESS(name) HasAccess
                                                from master.sys.databases
                                                where name not in ('master', 'model', 'msdb', 'tempdb', 'SBO-COMMON', 'RSP')
	                                                and name not in (select cast(dbName as nvarchar(1024)) collate SQL_Latin1_General_CP850_CI_AS  from [SBO-COMMON]..SRGC)
                                                order by name";
            if (m_dbLayer.FillDataSet(strSql, ds))
            {
                int count = ds.Tables[0].Rows.Count;
                for (int row = 0; row < count; row++)
                {
                    ISVDB db = new ISVDB();
                    db.DBName = ds.Tables[0].Rows[row][0].ToString();
                    db.State = Convert.ToInt32(ds.Tables[0].Rows[row][1]);
                    db.IsEncrypted = Convert.ToBoolean(ds.Tables[0].Rows[row][2]);
                    db.HasAccess = Convert.ToBoolean(ds.Tables[0].Rows[row][3]);
                    isvDBs.Add(db);
                }
            }
        }
        #endregion

        #region Cockpit
        /// <summary>
        /// Lists cockpits of type 'T' only; Code must convert to Int32. An empty list is returned
        /// when the query fails.
        /// </summary>
        public IList<CockpitItem> LoadCockpitsInfo()
        {
            List<CockpitItem> cpt_list = new List<CockpitItem>();
            string strSql = "SELECT AbsEntry, Code, Name, Descr, Mnfacturer, Pubby FROM OCPT WHERE Type = 'T'";
            DataSet dataSet = new DataSet();
            if (!m_dbLayer.FillDataSet(strSql, dataSet))
                return cpt_list;

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                CockpitItem item = new CockpitItem();
                item.m_absEntry = Convert.ToInt32(dataRow[0]);
                item.m_code = Convert.ToInt32(dataRow[1]);
                item.m_name = dataRow[2] as string;
                item.m_desc = dataRow[3] as string;
                item.m_provider = dataRow[4] as string;
                item.m_publisher = dataRow[5] as string;

                cpt_list.Add(item);
            }

            return cpt_list;
        }

        /// <summary>
        /// Does nothing when every cockpit is selected. Otherwise the unquoted AbsEntry list, e.g.
        /// "4, 7", filters OCPT and CPT1 directly. OWDT is filtered through the WdtEntry values
        /// CPT1 holds for those cockpits, and CDIC through namespaces built as 'PWC::Widget::' plus
        /// each such WdtEntry.
        /// </summary>
        private void BuildCockpitQuery(DBMetaData tableMeta)
        {
            if (m_NotSelectedCockpits.Count == 0)
                return;

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_NotSelectedCockpits.Count; i++)
            {
                int entry = m_NotSelectedCockpits[i];
                if (i > 0)
                    builder.Append(", ");
                builder.Append(entry);
            }

            string tableName = tableMeta.m_strTableName;
            if (tableName == "OCPT" || tableName == "CPT1")
            {
                tableMeta.m_strWhereClause = string.Format("WHERE AbsEntry NOT IN ({0})", builder.ToString());
            }
            else if (tableName == "OWDT")
            {
                tableMeta.m_strWhereClause = string.Format("WHERE AbsEntry NOT IN (SELECT WdtEntry FROM CPT1 WHERE AbsEntry IN ({0}))", builder.ToString());
            }
            else if (tableName == "CDIC")
            {
                tableMeta.m_strWhereClause = string.Format("WHERE Namespace NOT IN (SELECT N'PWC::Widget::' + CAST(WdtEntry AS NVARCHAR) FROM CPT1 WHERE AbsEntry IN ({0}))", builder.ToString());
            }
        }
        #endregion

        #region Dashboards
        /// <summary>
        /// Returns pack and dashboard rows ordered by pack entry and then dashboard entry, or null
        /// when the query fails.
        /// </summary>
        public DataSet LoadDashboardsInfo()
        {
            string strSql = "SELECT T1.PackEntry,T0.PackagCode,T0.PackagName,T1.AbsEntry,T1.DashbdCode,T1.DashbdName,T1.Status FROM OWPK T0 INNER JOIN ODAB T1 ON T0.AbsEntry = T1.PackEntry ORDER BY T1.PackEntry, T1.AbsEntry";
            DataSet dataSet = new DataSet();
            if (!m_dbLayer.FillDataSet(strSql, dataSet))
                dataSet = null;

            return dataSet;
        }

        /// <summary>
        /// Joins the unselected pack entries with commas, e.g. "3,5". OWPK is filtered on AbsEntry,
        /// and ODAB and ODCC on PackEntry. With no unselected packs, the clause is left unchanged.
        /// </summary>
        private void BuildDashboardQuery(DBMetaData tableMeta)
        {
            string tableName = tableMeta.m_strTableName;

            StringBuilder builder = new StringBuilder();
            foreach (int nEntry in m_NotSelectedDashboardPacks)
            {
                if (builder.Length != 0)
                    builder.Append(",");
                builder.Append(nEntry);
            }
            switch (tableName)
            {
                case "OWPK":
                    {
                        if (builder.Length > 0)
                            tableMeta.m_strWhereClause = string.Format("WHERE AbsEntry NOT IN ({0})", builder.ToString());
                    }
                    break;
                case "ODAB":
                case "ODCC":
                    {
                        if (builder.Length > 0)
                            tableMeta.m_strWhereClause = string.Format("WHERE PackEntry NOT IN ({0})", builder.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// For each exported ODAB row that has an entry in m_SelectedDashboardsStatus, a differing
        /// status replaces the stored one. Rows without an entry are untouched.
        /// </summary>
        private void ProcessDashboardsDataSet(DBMetaData tableMeta, DataSet ds)
        {
            if (tableMeta.m_strTableName == "ODAB")
            {
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    int nEntry = Convert.ToInt32(dataRow["AbsEntry"]);
                    string strStatus = dataRow["Status"].ToString();
                    string value;
                    if (m_SelectedDashboardsStatus.TryGetValue(nEntry, out value) && value != strStatus)
                    {
                        dataRow["Status"] = value;
                    }
                }
            }
        }
        #endregion

        #region Report Layout
        //Get language shortname might used to show
        public IDictionary<string, string> LanguageMap
        {
            // Built on first read, mapping Code to Name for every OLNG row. A failed query leaves
            // an empty map, and that empty map is then kept. A repeated Code would make Add throw.
            get
            {
                if (m_languageMap == null)
                {
                    m_languageMap = new Dictionary<string, string>();
                    DataSet ds = new DataSet();
                    if (m_dbLayer.FillDataSet(SQL_LANGUAGE_SELECT, ds))
                    {
                        foreach (DataRow dataRow in ds.Tables[0].Rows)
                        {
                            string longName = dataRow[0].ToString().Trim();
                            string shortName = dataRow[1].ToString().Trim();
                            m_languageMap.Add(longName, shortName);
                        }
                    }
                }

                return m_languageMap;
            }
        }

        //Get standard report layout files
        public IList<ReportLayoutItem> LoadSystemReportLayoutInfo()
        {
            // Returns the report layouts offered for selection, skipping rows whose author is
            // "System" or whose name contains "System". An exception while reading is written to
            // the console, and the layouts read so far are returned.
            List<ReportLayoutItem> reportLayoutList = new List<ReportLayoutItem>();
            DataSet ds = new DataSet();
            if (!m_dbLayer.FillDataSet(string.Format(SQL_REPORTLAYOUT_SELECT,
                ReportLayoutItem.LegalList_ValidValue), ds))
            {
                return reportLayoutList;
            }

            try
            {
                DateTime itemDt;
                string strDateTmp = string.Empty;
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    ReportLayoutItem item = new ReportLayoutItem();
                    item.m_docCode = dataRow[0].ToString();
                    item.m_docName = dataRow[1].ToString();
                    item.m_author = dataRow[2].ToString();
                    item.m_typeCode = dataRow[3].ToString();
                    item.m_language = dataRow[4].ToString();
                    item.m_category = dataRow[5].ToString();
                    strDateTmp = dataRow[6].ToString();
                    // The date falls back from UpdateDate to CreateDate and then to today.
                    // Parsable values are reformatted as MM/dd/yyyy, where "/" becomes the current
                    // culture's date separator; unparsable text is kept as it is.
                    if (strDateTmp == null || strDateTmp.Length == 0)
                    {
                        strDateTmp = dataRow[9].ToString();
                        if (strDateTmp == null || strDateTmp.Length == 0)
                        {
                            item.m_updateDate = DateTime.Now.ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            if (DateTime.TryParse(strDateTmp, out itemDt))
                            {
                                item.m_updateDate = itemDt.ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                item.m_updateDate = strDateTmp;
                            }
                        }
                    }
                    else
                    {
                        if (DateTime.TryParse(strDateTmp, out itemDt))
                        {
                            item.m_updateDate = itemDt.ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            item.m_updateDate = strDateTmp;
                        }
                    }
                    item.m_localization = dataRow[7].ToString();
                    item.m_typeDetail = dataRow[8].ToString();
                    // Get rid of system layouts
                    if (item.m_author == "System" || item.m_docName.Contains("System")) continue;
                    reportLayoutList.Add(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }

            return reportLayoutList;
        }

        //Form report layout query string
        private void BuildReportLayoutQuery(DBMetaData tableMeta)
        {
            // Builds the quoted list of unselected DocCodes with single quotes doubled. RDOC
            // always leaves out Category 'L'. RITM and RDC1 keep only rows whose DocCode passes
            // that RDOC filter. RDFL keeps only CardCode '-1' rows. In each case the unselected
            // codes are also removed when there are any.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_NotSelectedReportLayouts.Count; i++)
            {
                string temp = m_NotSelectedReportLayouts[i];
                if (i > 0)
                    builder.Append(", ");
                builder.Append("'").Append(temp == null ? null : temp.Replace("'", "''")).Append("'");
            }

            string tableName = tableMeta.m_strTableName;
            if (tableName == "RDOC")
            {
                if (m_NotSelectedReportLayouts.Count == 0)
                {
                    // Get rid of System and Address Template
                    tableMeta.m_strWhereClause = "WHERE Category <> 'L'";
                }
                else
                {
                    tableMeta.m_strWhereClause = string.Format("WHERE Category <> 'L' and DocCode NOT IN ({0})", builder.ToString());
                }
            }
            else if (tableName == "RITM" || tableName == "RDC1")
            {
                if (m_NotSelectedReportLayouts.Count == 0)
                {
                    // Get rid of System and Address Template
                    tableMeta.m_strWhereClause = "WHERE DocCode IN (SELECT DocCode FROM RDOC WHERE Category <> 'L')";
                }
                else
                {
                    tableMeta.m_strWhereClause = string.Format("WHERE DocCode IN (SELECT DocCode FROM RDOC WHERE Category <> 'L' and DocCode NOT IN ({0}))", builder.ToString());
                }
            }
            else if (tableName == "RDFL")
            {
                if (m_NotSelectedReportLayouts.Count == 0)
                    tableMeta.m_strWhereClause = "WHERE CardCode = '-1'";
                else
                    tableMeta.m_strWhereClause = string.Format("WHERE CardCode = '-1' and DoumntDode NOT IN ({0})", builder.ToString());
            }
        }
        #endregion
    }
}

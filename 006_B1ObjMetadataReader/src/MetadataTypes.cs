// Types that the reader files use and the first commit did not hold, written from their callers:
// ResourceLoaderFromB1/BinFileLoader (ResourceLoader), Win32ResourceLoader (ResourceType),
// B1XmlResourceReader/B1XmlTableReader/XMLResourceHdr (XML value types), DBMetadataReader/DBMListHdr
// (DBM_TableType, DBM_EditType, DBM_Validation), and the wizard's aliases (DBM_TT_*, DBM_ET_*).
namespace B1_ObjMetadataReader
{
    /// <summary>
    /// Source of a metadata resource: a module resource or a .bin file.
    /// </summary>
    public interface ResourceLoader
    {
        System.IO.Stream LoadStream();
        void Close();
    }

    /// <summary>
    /// Win32 resource types (the integer identifiers passed to FindResource).
    /// </summary>
    public enum ResourceType
    {
        RT_RCDATA = 10,
    }

    /// <summary>
    /// Kind of an XML definition file, from its root element.
    /// </summary>
    public enum XmlResourceType
    {
        B1Unknown = 0,
        B1Table,
        B1Object,
    }

    /// <summary>
    /// Progress of a folder read: files done, files in the folder, message.
    /// </summary>
    public delegate void ProceedStatus(int count, int max, string msg);

    /// <summary>
    /// Value of a table's domain element (parsed ignoring case).
    /// </summary>
    public enum DomainValue
    {
        User,
        System,
    }

    /// <summary>
    /// Value of a column's db_type element (parsed by exact name); values are the type letters of DBM_ColumnType.
    /// </summary>
    public enum FieldDBTypeValue
    {
        Alpha = DBM_ColumnType.dbmAlphaNumeric,
        Numeric = DBM_ColumnType.dbmInteger,
        Memo = DBM_ColumnType.dbmText,
        Date = DBM_ColumnType.dbmDate,
        Float = DBM_ColumnType.dbmFloat,
        Container = DBM_ColumnType.dbmContainer,
        Blob = DBM_ColumnType.dbmBlob,
        Identity = DBM_ColumnType.dbmIdentity,
    }

    /// <summary>
    /// Value of a column's edit_type element (parsed by exact name); values are the edit letters of DBM_EditType.
    /// </summary>
    public enum FieldEditTypeValue
    {
        None = DBM_EditType.dbmEditNone,
        Default = DBM_EditType.dbmEditDefault,
        Address = DBM_EditType.dbmEditAddress,
        Phone = DBM_EditType.dbmEditPhone,
        Date = DBM_EditType.dbmEditDate,
        Time = DBM_EditType.dbmEditTime,
        Rate = DBM_EditType.dbmEditRate,
        Sum = DBM_EditType.dbmEditSum,
        Price = DBM_EditType.dbmEditPrice,
        Quantity = DBM_EditType.dbmEditQuantity,
        Percent = DBM_EditType.dbmEditPercent,
        Measure = DBM_EditType.dbmEditMeasure,
        Link = DBM_EditType.dbmEditLink,
        Image = DBM_EditType.dbmEditImage,
    }

    public enum ViewTypeValue { }

    public enum TargetTypeValue { }

    public enum InfoCategoryValue { }

    /// <summary>
    /// Kind of a table in the metadata; the values are DBM_MD_Table's table kinds.
    /// </summary>
    public enum DBM_TableType
    {
        dbmTT_User = DBM_MD_Table.dbmUserTable,
        dbmTT_System = DBM_MD_Table.dbmSystemTable,
        dbmTT_UserOM = DBM_MD_Table.dbmUserDefinedTable,
        dbmTT_SystemOM = 8,

        DBM_TT_UserDefinedObject = dbmTT_UserOM,
    }

    /// <summary>
    /// Edit type of a column: the character code of its edit letter, as stored in the metadata.
    /// Every stored code must be listed, as the reader turns unlisted codes into dbmEditNone.
    /// </summary>
    public enum DBM_EditType
    {
        dbmEditDefault = 0,
        dbmEditNone = ' ',
        dbmEditAddress = '?',
        dbmEditPhone = '#',
        dbmEditDate = 'D',
        dbmEditTime = 'T',
        dbmEditRate = 'R',
        dbmEditSum = 'S',
        dbmEditPrice = 'P',
        dbmEditQuantity = 'Q',
        dbmEditPercent = '%',
        dbmEditMeasure = 'M',
        dbmEditLink = 'B',
        dbmEditImage = 'I',

        DBM_ET_NA = dbmEditNone,
        DBM_ET_Default = dbmEditDefault,
        DBM_ET_Image = dbmEditImage,
        DBM_ET_Time = dbmEditTime,
        DBM_ET_Bar = dbmEditLink,
    }

    /// <summary>
    /// Validation flags of a column, kept as read.
    /// </summary>
    public enum DBM_Validation
    {
        dbmValidNone = 0,
    }
}

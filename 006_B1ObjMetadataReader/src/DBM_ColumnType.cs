/*
 * Column type values are the character codes of type letters, for example dbmInteger is 'N' (78).
 * The DBM_CT_ members are aliases sharing those same values.
 */
namespace B1_ObjMetadataReader
{
    /* definition of standard DB column type             */

    public enum DBM_ColumnType
    {
        dbmNotDefined = -1,
        dbmAlphaNumeric = 'A',
        dbmInteger = 'N',
        dbmText = 'M',
        dbmDate = 'D',
        dbmFloat = 'B',
        dbmContainer = 'R',
        dbmBlob = 'L',
        dbmIdentity = 'I',

        DBM_CT_Alpha = dbmAlphaNumeric,
        DBM_CT_Numeric = dbmInteger,
        DBM_CT_Memo = dbmText,
        DBM_CT_Date = dbmDate,
        DBM_CT_Blob = dbmBlob,
        DBM_CT_Identity = dbmIdentity,
    };
}

/*
 * Defines the category values and the integer language codes that B1Resources uses as keys for
 * dictionary files.
 */
namespace B1_ObjMetadataReader
{
    /// <summary>
    /// The numbers 1 to 4 use the same names as the non-zero BObjectType members; Dependant adds 5.
    /// </summary>
    public enum CategoryValue { 
        Abstract=1, 
        Noun=2, 
        Operation=3, 
        History=4, 
        Dependant=5
    };

    /// <summary>
    /// The values are not contiguous: 31 jumps to 35. GetLanguageCode returns only a subset, so
    /// codes such as coreSpanishAR never come from a culture tag.
    /// </summary>
    public enum CORE_LanguageCode : int
    {
        coreFirstAvailable = -1,
        coreSystemDefault = 0,

        coreHebrewIL = 1,
        coreSpanishAR = 2,
        coreEnglishUS = 3,
        coreDevelopement = 4,
        corePolishPL = 5,
        coreEnglishSG = 6,
        coreSpanishPA = 7,
        coreEnglishGB = 8,
        coreGermanDE = 9,
        coreSerbianYU = 10,
        coreDanishDK = 11,
        coreNorwegianNO = 12,
        coreItalianIT = 13,
        coreHungarianHU = 14,
        coreChineseCN = 15,
        coreDutchNL = 16,
        coreFinnishFI = 17,
        coreGreekGR = 18,
        corePortuguesePT = 19,
        coreSwedishSE = 20,
        coreEnglishCY = 21,
        coreFrenchFR = 22,
        coreSpanishES = 23,
        coreRussianRU = 24,
        coreSpanishCO = 25,
        coreCzechCZ = 26,
        coreSlovakSK = 27,
        coreKoreanKr = 28,
        corePortugueseBR = 29,
        coreJapaneseJP = 30,
        coreTurkishTR = 31,
        coreTrdtnlChineseHK = 35
    };

}

/*
 * Resolves numeric string references to text from three loaded resources: generic string lists, a
 * system strings table and one language dictionary. The loaders replace those resources, and each
 * must be loaded with content before IsReady returns true. A lookup first finds a string list by
 * its id with a binary search. It then maps the requested position in that list to a global string
 * index. Indexes above _RES_FIRST_SYSTEM_ENTRY are read from the system strings and the rest from
 * the dictionary. LoadLanguage chooses the dictionary file by reading the header of every .LRF
 * file in the LRF folder next to the assembly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace B1_Metadata
{
	/// <summary>
	/// Resource handler of B1.
	/// </summary>
    public class B1Resources
    {

        /// <summary>
        /// String indexes strictly greater than this value go to the system strings, with the value
        /// subtracted first. For example, 100000007 becomes system entry 7, while exactly 100000000
        /// is still looked up in the dictionary.
        /// </summary>
        const int _RES_FIRST_SYSTEM_ENTRY = 100000000;
        /// <summary>
		/// path for the dictionary files (.LRF) that's relative to the executable folder.
		/// </summary>
        const string LRF_DIRECTORY = "LRF";

		/// <summary>
		/// Extention pattern for searching the language files
		/// </summary>
        const string LRF_EXT_PATTERN = "*.LRF";

		/// <summary>
		/// list of string resources of ALL languages, each one containing a list of strings
		/// </summary>
        private B1_ObjMetadataReader.RES_StringList[] m_stringLists = new B1_ObjMetadataReader.RES_StringList[] { };

		/// <summary>
		/// The current language translation (dictionary)
		/// </summary>
        B1_ObjMetadataReader.CORE_LRC m_translations = new B1_ObjMetadataReader.CORE_LRC();

		/// <summary>
		/// general strings resource that will be used for the most translations, grouped by the string list
		/// </summary>
        private B1_ObjMetadataReader.CORE_SR m_systemStrings = new B1_ObjMetadataReader.CORE_SR();

		/// <summary>
		/// Offset of the string lists that hold the table descriptions
		/// </summary>
        private int TABLE_DESC_OFFSET = 1100000;

        /// <summary>
        /// Captures the first non-space run after '#'; it must be numeric or no description
        /// is returned.
        /// </summary>
        private const string descStrPattern = @"\s*#(\S+)\s*";
        /// <summary>
        /// Applied to "Table #42 x", the first match captures "42" as group 1. Applied to "#A1", it
        /// captures "A1", which later fails to parse as a number.
        /// </summary>
        private System.Text.RegularExpressions.Regex tableDescRegex = new System.Text.RegularExpressions.Regex(descStrPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		/// <summary>
		/// Default Constructor
		/// </summary>
		public B1Resources()
        {
        }

		/// <summary>
		/// Checks if the resources are loaded and ready
		/// </summary>
		/// <returns></returns>
		public bool IsReady()
        {
            // All three resources must hold content. If any one is empty, lookups into it fail and
            // yield an empty string or the "(----)" placeholder.
            return m_stringLists.Length > 0
                && m_translations.coreSize != 0
                && m_systemStrings.numOfStr > 0;
        }

		/// <summary>
		/// Only called once, Loads the general strings (ONE)
		/// </summary>
		/// <param name="input"></param>
		public void LoadGenericResources(System.IO.Stream input)
        {
            // FindStrList runs a binary search on this array, so the reader must deliver the lists
            // in ascending order of strListId.
            B1_ObjMetadataReader.B1GrfResourceReader grfReader = new B1_ObjMetadataReader.B1GrfResourceReader();
            grfReader.ReadFromStream(input);
            // Replaces the entire set of lists; nothing from an earlier load is kept.
            m_stringLists = grfReader.m_stringResource;
        }

		/// <summary>
		/// Only called once, loads the system strings (ONE)
		/// </summary>
		/// <param name="input"></param>
		public void LoadSystemStrings(System.IO.Stream input)
        {
            B1_ObjMetadataReader.B1SsfResourceReader ssfReader = new B1_ObjMetadataReader.B1SsfResourceReader();
            ssfReader.ReadFromStream(input);
            // Replaces the table consulted for string indexes above _RES_FIRST_SYSTEM_ENTRY.
            m_systemStrings = ssfReader.m_systemStrings;
        }

		/// <summary>
		/// Load a language from a dictionary (.LRF) stream
		/// </summary>
		/// <param name="input"></param>
		public void LoadDictionary(System.IO.Stream input)
        {
            B1_ObjMetadataReader.B1LrfResourceReader lrfReader = new B1_ObjMetadataReader.B1LrfResourceReader();
            lrfReader.ReadFromStream(input);
            // Replaces the current language. All later lookups of indexes at or below the system
            // threshold use this dictionary.
            m_translations = lrfReader.m_translations;
        }

		/// <summary>
		/// Loads a LRF resource from a cultureinfo ID number
		/// </summary>
		/// <param name="cultureInfo"></param>
		public void LoadLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            //Get the file name for the new language
            var path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Builds "<assembly folder><separator>LRF". If that folder does not exist, GetFiles
            // throws DirectoryNotFoundException.
            path += System.IO.Path.DirectorySeparatorChar + LRF_DIRECTORY;
            var info = new System.IO.DirectoryInfo(path);

            System.IO.FileInfo[] lrfFiles = info.GetFiles(LRF_EXT_PATTERN);

            // Maps each language code declared in a file header to that file's full path.
            var resFiles = new Dictionary<B1_ObjMetadataReader.CORE_LanguageCode, string>();
            foreach (System.IO.FileInfo fileInfo in lrfFiles)
            {
                // Only the header is read here. Files that cannot be opened or parsed are skipped
                // silently. A second file with the same language makes Dictionary.Add throw inside
                // this try, so the first file found for a language wins.
                try
                {
                    using (var stream = new System.IO.FileStream(fileInfo.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        var lrfh = new B1_ObjMetadataReader.B1LrfResourceReader();
                        var lrcHeader = lrfh.ReadLanguageResourceHeader(stream);
                        resFiles.Add(lrcHeader.hi.languageInfo.language, fileInfo.FullName);
                    }
                }
                catch (System.Exception) { 
                }
            }
            var lanCode = GetLanguageCode(cultureInfo);
            // A culture with no matching file falls back to English US.
            if (!resFiles.ContainsKey(lanCode))
                lanCode = B1_ObjMetadataReader.CORE_LanguageCode.coreEnglishUS;

            // If no file declares English US either, this indexer throws KeyNotFoundException.
            using (var stream = new System.IO.FileStream(resFiles[lanCode], System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                LoadDictionary(stream);
            }
        }

		/// <summary>
		/// Search Generic resources through the complete lkist for the string ID index
		/// </summary>
		/// <param name="strListId"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public string GetStringResource(int strListId, int index)
        {
            string result;
            // Returns an empty string when the list or position is invalid. Returns "(----)" when
            // the list entry points to a string that cannot be found.
            GetStringResource(out result, strListId, index );
            return result;
        }
        
        public bool GetStringResource(out string str, int strListId, int index)
        {
            str = string.Empty;
            var strList = FindStrList(strListId);
            // Position 0 and negatives are rejected along with positions past the end. A list with
            // 5 strIndexes accepts positions 1 to 4.
            if (strList == null || index <= 0 || index >= strList.strIndexes.Length)
                return false;

            // The list entry holds a global string index, which GetIndexString routes to the
            // system strings or the dictionary.
            var strIndex = strList.strIndexes[index];
            return GetIndexString(out str, strIndex);
        }

        /// <summary>
        /// Binary search over m_stringLists by strListId. Returns null when the id is absent or the
        /// array is empty.
        /// </summary>
        private B1_ObjMetadataReader.RES_StringList FindStrList(int strListId)
        {
            if (m_stringLists.Length == 0)
                return null;

            int left = 0;
            int right = m_stringLists.Length - 1;

            do
            {
                int listId;
                // With 5 lists, the first probe has left 0 and right 4, so middle is 2. If that
                // list's id is too large, right becomes 1.
                int middle = (left + right) / 2;
                listId = m_stringLists[middle].strListId;
                if (listId == strListId)
                {
                    return m_stringLists[middle];
                }
                else if (listId > strListId)
                {
                    right = middle - 1;
                }
                else
                {
                    left = middle + 1;
                }
            } while (right >= left);

            return null;
        }

        /// <summary>
        /// Converts a "#number" marker into a table description. "T #42" looks up list 42 + 1100000
        /// = 1100042 at position 1. Text without '#' or with a non-numeric run returns an empty
        /// string.
        /// </summary>
        public string getTableDescription(string descStr)
        {
            Int32 descInt = 0;
            System.Text.RegularExpressions.MatchCollection matches = tableDescRegex.Matches(descStr);
            if (matches != null && matches.Count >= 1)
            {
                if (matches[0].Groups != null && matches[0].Groups.Count >= 2)
                {
                    if (Int32.TryParse(matches[0].Groups[1].Value, out descInt))
                        return GetStringResource(descInt + TABLE_DESC_OFFSET, 1);
                }
            }
            return string.Empty;
        }
        
        
        private bool GetIndexString(out string str, int strIndex)
        {
            str = string.Empty;
            // A non-positive index returns false with an empty string, not the placeholder.
            if (strIndex <= 0)
                return false;

            bool ret = false;
            if (strIndex > _RES_FIRST_SYSTEM_ENTRY)
                ret = FindString(out str, m_systemStrings, strIndex - _RES_FIRST_SYSTEM_ENTRY);
           else
                ret = FindString(out str, m_translations.dictionary, strIndex);

            // Any failed lookup of a positive index produces the visible "(----)" marker instead
            // of an empty string.
            if (!ret)
                str = "(----)";
            return ret;
        }
        
        

        private bool FindString(out string str, B1_ObjMetadataReader.CORE_SR stringResource, int strIndex)
        {
            str = string.Empty;
            // Indexes equal to numOfStr are accepted; only larger ones are rejected.
            if (strIndex > stringResource.numOfStr)
                return false;

            // indexMap gives the starting offset of the string in the shared character buffer.
            var index = stringResource.indexMap[strIndex];
            // The string runs from its start up to the next NUL. With a start of 10 and a NUL at
            // 15, the result has 5 characters. If no NUL follows, it runs to the end of the
            // buffer.
            var length = Array.IndexOf(stringResource.buffer, '\0', index);
            if (length == -1)
                length = stringResource.buffer.Length;
            str = new string(stringResource.buffer, index, length - index);
            return true;

        }

        /// <summary>
        /// Gets the DB access language ID code
        /// </summary>
        /// <param name="cultureInfo">a c# cultureInfo object</param>
        /// <returns></returns>
        private B1_ObjMetadataReader.CORE_LanguageCode GetLanguageCode(System.Globalization.CultureInfo cultureInfo)
        {
            // Only the IETF tags listed here are recognised. zh-HK and zh-TW both map to
            // coreTrdtnlChineseHK, and every other tag becomes English US.
            switch (cultureInfo.IetfLanguageTag)
            {
                case ("cs-CZ"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreCzechCZ;
                case ("da-DK"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreDanishDK;
                case ("de-DE"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreGermanDE;
                case ("el-GR"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreGreekGR;
                case ("en-GB"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreEnglishGB;
                case ("en-US"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreEnglishUS;
                case ("es-CO"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreSpanishCO;
                case ("es-ES"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreSpanishES;
                case ("fi-FI"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreFinnishFI;
                case ("fr-FR"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreFrenchFR;
                case ("he-IL"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreHebrewIL;
                case ("hu-HU"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreHungarianHU;
                case ("it-IT"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreItalianIT;
                case ("ja-JP"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreJapaneseJP;
                case ("ko-KR"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreKoreanKr;
                case ("nl-NL"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreDutchNL;
                case ("pl-PL"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.corePolishPL;
                case ("pt-BR"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.corePortugueseBR;
                case ("pt-PT"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.corePortuguesePT;
                case ("ru-RU"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreRussianRU;
                case ("sk-SK"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreSlovakSK;
                case ("sv-SE"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreSwedishSE;
                case ("zh-CN"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreChineseCN;
                case ("zh-HK"):
                case ("zh-TW"):
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreTrdtnlChineseHK;

                default:
                    return B1_ObjMetadataReader.CORE_LanguageCode.coreEnglishUS;
            }
        }
    }
}

/*
 * Parses a language resource stream in two stages. ReadLanguageResourceHeader decodes a fixed
 * 296-byte header. ReadFromStream then reads two index tables and the remaining UTF-16 character
 * data, and stores the result in m_translations. The header has to be read first, because its two
 * string counts size both index arrays and decide how many bytes are left for characters. Each
 * method wraps the same stream in its own BinaryReader, so the stream position carries over from
 * the header into the body.
 */
using System;
using System.Text;
using System.IO;

namespace B1_ObjMetadataReader
{
    /// <summary>
    /// Read Language resource file; .lrf
    /// </summary>
    class B1LrfResourceReader: B1BinaryResourceReader
    {
        /// <summary>
        /// Byte size of the fixed header. ReadLanguageResourceHeader throws when the stored size or
        /// the position reached after parsing differs from it.
        /// </summary>
        private const int sizeofCORE_LRC = 296;
        private const int sizeofCORE_SR = 12;

        private const int DATE_LEN = 8;
        private const int RLNG_NAME_LEN = 50;
        private const int RLNG_HELP_LANG_LEN = 4;
        private const int RLNG_LANGUAGE_STR_LEN = 50;

        internal CORE_LRC m_translations;

        internal void ReadFromStream(Stream input)
        {
            CORE_LRC langHeader = ReadLanguageResourceHeader(input);

            BinaryReader br = new BinaryReader(input, Encoding.Unicode);

            // Reading Hotkeys Indexes.
            langHeader.hotkeys.indexMap = new int[langHeader.hotkeys.numOfStr + 1];
            // The loop runs numOfStr + 1 times, so each table holds one more 32-bit entry than its
            // string count; the dictionary loop below follows the same rule.
            for (int i = 0; i <= langHeader.hotkeys.numOfStr; i++)
            {
                langHeader.hotkeys.indexMap[i] = br.ReadInt32();
            }

            // Reading Main Indexes.
            langHeader.dictionary.indexMap = new int[langHeader.dictionary.numOfStr + 1];
            for (int i = 0; i <= langHeader.dictionary.numOfStr; i++)
            {
                langHeader.dictionary.indexMap[i] = br.ReadInt32();
            }


            // Reading Strings
            long lStringBufSize = br.BaseStream.Length - sizeofCORE_LRC -
                 (langHeader.hotkeys.numOfStr + 1) * 4 -
                 (langHeader.dictionary.numOfStr + 1) * 4;

            // Whatever follows the header and both index tables is treated as characters. For
            // example, a 1356-byte stream with 3 hotkeys and 10 dictionary strings leaves 1356 -
            // 296 - 16 - 44 = 1000 bytes, read as 500 two-byte chars.
            int nCharCount = (int)(lStringBufSize / 2);
            // The one character buffer is attached to the dictionary part only; the hotkeys part
            // keeps just its index table.
            langHeader.dictionary.buffer = br.ReadChars(nCharCount);

            m_translations = langHeader;
        }

        internal CORE_LRC ReadLanguageResourceHeader(Stream input)
        {
            BinaryReader br = new BinaryReader(input, Encoding.Unicode);
            CORE_LRC langHeader = new CORE_LRC();
            langHeader.hi.hiSize = br.ReadInt32();
            langHeader.hi.liSize = br.ReadInt32();
            langHeader.hi.languageInfo.language = (CORE_LanguageCode)br.ReadInt32();
            // Offset just after the first three ints. Every alignStream call below uses it as its
            // reference point.
            long l = br.BaseStream.Position;

            langHeader.hi.languageInfo.name = ReadString(br, RLNG_NAME_LEN + 1);
            langHeader.hi.languageInfo.HelpLangCode = ReadString(br, RLNG_HELP_LANG_LEN + 1);
            alignStream(br.BaseStream, l, 4);
            langHeader.hi.languageInfo.charset = br.ReadInt32();
            langHeader.hi.languageInfo.codepage = br.ReadInt32();
            langHeader.hi.languageInfo.localLayout = br.ReadInt32();
            langHeader.hi.languageInfo.leftToRight = br.ReadBoolean();
            alignStream(br.BaseStream, l, 2);
            langHeader.hi.languageInfo.languageString = ReadString(br, RLNG_LANGUAGE_STR_LEN + 1);
            alignStream(br.BaseStream, l, 4);
            langHeader.hi.date = ReadString(br, DATE_LEN + 1);
            alignStream(br.BaseStream, l, 4);
            langHeader.hi.time = br.ReadInt32();

            langHeader.requestedCharset = br.ReadInt32();
            langHeader.hotkeys.numOfStr = br.ReadInt32();
            // The two 32-bit values that follow each count are skipped and not stored.
            br.BaseStream.Seek(sizeof(int) * 2, SeekOrigin.Current);
            langHeader.dictionary.numOfStr = br.ReadInt32();
            br.BaseStream.Seek(sizeof(int) * 2, SeekOrigin.Current);
            langHeader.coreSize = br.ReadInt32();

            // Both the recorded size and the real position after parsing must equal 296. Any drift
            // in the field reads above therefore makes the method throw instead of returning a
            // header.
            if (langHeader.coreSize != sizeofCORE_LRC || br.BaseStream.Position != sizeofCORE_LRC)
            {
                throw new System.Exception("Invalid LRF format");
            }

            return langHeader;
        }
    }
}

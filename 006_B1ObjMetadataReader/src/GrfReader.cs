/*
 * Reads the string-resource part of a binary GRF resource file. ReadFromStream checks a 16-byte
 * header holding three resource counts, then walks an offset table of fixed 140-byte records. Each
 * record gives the sizes of a main blob and a slave blob, stored one after another in the content
 * area that follows the table. An offset-table cursor and a content cursor are passed by reference
 * through LoadResourcesList and LoadOneResourceRecord, so the three kinds share positions and must
 * be read in order. The string records are then turned into RES_StringList entries holding a list
 * id and an index array, while the base class supplies the string and alignment helpers.
 */
using System;
using System.IO;
using System.Text;

namespace B1_ObjMetadataReader
{
    using DWord = System.Int32;

    /// <summary>
    /// 二进制流的读取器，该类定义了一些读取的静态方法
    /// </summary>
    public class B1BinaryResourceReader
    {
        /// <summary>
        /// 读取一个字符串，该方法会使Stream的位置自动定位到对应长度的最后
        /// </summary>
        protected static String ReadString(BinaryReader p_reader, int p_nLen)
        {
            char[] buffer = new char[p_nLen + 1];
            // ReadChars returns a new array of at most p_nLen chars, fewer at the end of the
            // stream. It moves the stream past the bytes those chars take, two per char with a
            // Unicode reader.
            buffer =  p_reader.ReadChars(p_nLen);
            String line = new String(buffer);
            String retVal;
            // Trims spaces, tabs, line breaks and NULs from both ends.
            retVal =  line.Trim(new char[] { ' ', '\r', '\n', '\t', '\0' });
            // Cuts at the first NUL left inside the string, so "AB\0CD" becomes "AB".
            for (int i = 0; i < retVal.Length; i++)
            {
                if (retVal[i] == '\0')
                {
                    retVal = retVal.Substring(0, i);
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// 对Stream进行align的操作，除掉Stream中多余的内容
        /// </summary>
        /// <param name="p_stream">需要处理的Stream</param>
        /// <param name="p_nStartOffset">该Stream的起始偏移</param>
        protected static void alignStreamForDblWords(Stream p_stream, long p_nStartOffset)
        {
            // The alignment unit is sizeof(int), four bytes.
            alignStream(p_stream, p_nStartOffset, sizeof(DWord));
        }
        protected static void alignStream(Stream p_stream, long p_nStartOffset, int p_nAlignUnit)
        {
            long curPos = p_stream.Position;
            // Alignment is measured from p_nStartOffset, so a position before that offset cannot
            // be aligned and throws.
            if (curPos < p_nStartOffset)
            {
                throw new Exception("Unknown");
            }
            //如果“单位对齐值”小于1，则不需要对齐操作
            if (p_nAlignUnit <= 1)
            {
                return;
            }
            //当前Offset相对于起始位置
            curPos -= p_nStartOffset;
            //加上“一单位对齐值”-1, 先假设该值正好在对齐的位置上，则该值加上”一单位对齐值“-1的值就正好在下一个对齐的位置上
            curPos += p_nAlignUnit - 1;
            //使之正好对齐在一个单位内容的附近
            curPos = (curPos / p_nAlignUnit) * p_nAlignUnit;
            //回到绝对位置
            curPos += p_nStartOffset;
            // Worked example: start 16, position 146 and unit 4 give a relative position of 130,
            // then 133, then 132, so the stream moves to 148. A position that is already aligned
            // causes no seek.
            if (curPos != p_stream.Position)
            {
                p_stream.Seek(curPos, SeekOrigin.Begin);
            }
        }
    }
    /// <summary>
    /// SAP B1对string reousce的描述
    /// </summary>
    class RES_StringList
    {
        /// <summary>
        /// 当前字符串资源的ID
        /// </summary>
        public int strListId;
        /// <summary>
        /// 每一个字符串的Index
        /// </summary>
        public int[] strIndexes;
    }
    /// <summary>
    /// SAP B1 （GRF文件)的string resource的读取器
    /// </summary>
    class B1GrfResourceReader  : B1BinaryResourceReader
    {
        /// <summary>
        /// resource的头的大小
        /// </summary>
        const int sizeofCORE_RFH = 16;
        /// <summary>
        /// resource “头条”的大小
        /// </summary>
        const int sizeofCORE_FR = 140;
        /// <summary>
        /// 一条resource记录的大小
        /// </summary>
        const int sizeofCORE_RR = 140;

        //系统支持的一些resource的种类：菜单，表格描述，字符串资源
        const int coreMainFORM = 0;
        const int coreMainTABLE = 1;
        const int coreMainSTRINGS = 2;
        /// <summary>
        /// The three kind numbers above index arrays of this length, in the order the kinds are
        /// loaded.
        /// </summary>
        const int _RES_MAIN_NUM = 3;
        //资源名称的长度
        const int _RES_RESOURCE_NAME_LEN = 64;

        /// <summary>
        /// 字符串资源
        /// </summary>
        public RES_StringList[] m_stringResource;
        /// <summary>
        /// 从一个流里读取B1的grf文件
        /// </summary>
        /// <param name="input">输入的文件流</param>
        internal void ReadFromStream(Stream input)
        {
            // Unicode here is UTF-16 little-endian; ReadInt32 reads little-endian integers.
            BinaryReader reader = new BinaryReader(input, Encoding.Unicode);
            //处理文件头
            CORE_RFH HI = new CORE_RFH();
            HI.numOfResources = new int[_RES_MAIN_NUM];
            CORE_RL[] resourceList = new CORE_RL[_RES_MAIN_NUM];
            int numOfTotalResources = 0;
            //头大小：1个DWORD的大小+3个DWORD的数量
            HI.hiSize =  reader.ReadInt32();
            // The header is four int32 values, 16 bytes in all: its own size, then one count per
            // resource kind.
            if (HI.hiSize != sizeofCORE_RFH)
            {
                //读取文件头错误！
                throw new Exception("Invalid GRF format");
            }
            for (int i = 0; i < _RES_MAIN_NUM; i++)
            {
                HI.numOfResources[i] = reader.ReadInt32();
                // Each count must be non-negative and, added to the counts before it, fit in the
                // 140-byte records the file can hold after the header. A 296-byte file allows 2
                // records in total, since (296 - 16) / 140 = 2.
                if (HI.numOfResources[i] < 0
                    || HI.numOfResources[i] > (input.Length - sizeofCORE_RFH) / sizeofCORE_RR - numOfTotalResources)
                {
                    throw new Exception("Invalid GRF format");
                }
                resourceList[i] = new CORE_RL();
                resourceList[i].numOfRes = HI.numOfResources[i];
                numOfTotalResources += HI.numOfResources[i];
            }
            //准备开始读主文件
            long curOffsetOfCurOffsetTable = sizeofCORE_RFH; 
            // Content starts right after the offset table; for example, 3 records give 16 + 420 =
            // 436.
            long curOffsetOfCurCotent = curOffsetOfCurOffsetTable + sizeofCORE_RR*numOfTotalResources;
            //每一种都读
            LoadResourcesList(reader, resourceList[coreMainFORM], ref curOffsetOfCurOffsetTable, ref curOffsetOfCurCotent);
            LoadResourcesList(reader, resourceList[coreMainTABLE], ref curOffsetOfCurOffsetTable, ref curOffsetOfCurCotent);
            LoadResourcesList(reader, resourceList[coreMainSTRINGS], ref curOffsetOfCurOffsetTable, ref curOffsetOfCurCotent);
            //把字符串资源处理成表模式
            this.m_stringResource = ConvertStringResource(resourceList[coreMainSTRINGS]);
        }
        /// <summary>
        /// 读取一种类资源
        /// </summary>
        /// <param name="binReader">读取的主体，需要定位在文件的开头</param>
        /// <param name="resourceList">该类型的资源描述头</param>
        /// <param name="curOffset">文件的中段部分的Offset，开始定位</param>
        /// <param name="bodyOffset">文件的尾部部分的Offset，开始定位</param>
        private void LoadResourcesList(BinaryReader binReader, CORE_RL resourceList, 
                                       ref long curOffset, ref long bodyOffset)
        {
            resourceList.resources = new CORE_RR[resourceList.numOfRes];
            for (int i = 0; i < resourceList.numOfRes; i++)
            {
                // Seeks back to the record slot each time, because reading a record leaves the
                // stream in the content area.
                binReader.BaseStream.Seek(curOffset, SeekOrigin.Begin);
                resourceList.resources[i] = LoadOneResourceRecord(binReader, ref bodyOffset);
                curOffset += sizeofCORE_RR;
            }
        }
        /// <summary>
        /// 从指定的Stream中读取，一个CORE_RR
        /// </summary>
        private CORE_RR LoadOneResourceRecord(BinaryReader binReader, ref long bodyOffset)
        {
            CORE_FR resourceHeader = new CORE_FR();
            long startOffset = binReader.BaseStream.Position;
            // The identifier takes 130 bytes (64 * 2 + 2).
            resourceHeader.identifier = binReader.ReadBytes(_RES_RESOURCE_NAME_LEN * 2 + 2);
            // Pads the 130 bytes to 132 from the record start, so the two sizes follow on a
            // four-byte boundary; 132 + 8 = 140 matches the record size.
            alignStreamForDblWords(binReader.BaseStream, startOffset);
            resourceHeader.sizeMain = binReader.ReadInt32();
            resourceHeader.sizeSlave = binReader.ReadInt32();
            // Rejects negative sizes and blobs that would run past the end of the stream.
            if (resourceHeader.sizeMain < 0 || resourceHeader.sizeSlave < 0
                || bodyOffset + resourceHeader.sizeMain + (long)resourceHeader.sizeSlave > binReader.BaseStream.Length)
            {
                throw new Exception("Invalid GRF format");
            }

            //构造出重新排列的数据挂到resource上
            CORE_RR targetResource = new CORE_RR();
            targetResource.identifier = resourceHeader.identifier;
            // The main and slave blobs are read back to back from the content cursor, which then
            // moves past both. For example, at 436 with sizes 20 and 8, the main blob spans
            // 436-455, the slave blob spans 456-463, and the next record's content starts at 464.
            binReader.BaseStream.Seek(bodyOffset, SeekOrigin.Begin);
            targetResource.handleMain = binReader.ReadBytes(resourceHeader.sizeMain);
            bodyOffset += resourceHeader.sizeMain;
            targetResource.handleSlave = binReader.ReadBytes(resourceHeader.sizeSlave);
            bodyOffset += resourceHeader.sizeSlave;
            return targetResource;
        }
        /// <summary>
        /// 将字符串资源转成RES_StringList
        /// </summary>
        private RES_StringList[] ConvertStringResource(CORE_RL resourceList)
        {
            RES_StringList[] retVal = new RES_StringList[resourceList.numOfRes];
            for (int i = 0; i < resourceList.numOfRes; i++)
            {
                CORE_RR pCurResource = resourceList.resources[i];
                RES_StringList pCurResCache = retVal[i] = new RES_StringList();
                BinaryReader buffRR = new BinaryReader(new MemoryStream(pCurResource.identifier), Encoding.Unicode);
                // The list id is the first four bytes of the record identifier.
                pCurResCache.strListId = buffRR.ReadInt32();
                BinaryReader buffSR = new BinaryReader(new MemoryStream(pCurResource.handleMain), Encoding.Unicode);
                // The main blob begins with a string count followed by count + 1 int32 indexes. A
                // blob shorter than four bytes makes ReadInt32 throw.
                int countOfStrings = buffSR.ReadInt32();
                // Requires count + 1 indexes to fit after the count. A 20-byte blob holds 4 ints
                // after the count, so counts 0 to 3 pass.
                if (countOfStrings < 0
                    || countOfStrings >= (pCurResource.handleMain.Length - sizeof(int)) / sizeof(int))
                {
                    throw new Exception("Invalid GRF format");
                }
                // strIndexes therefore has countOfStrings + 1 entries.
                pCurResCache.strIndexes = new int[countOfStrings + 1];
                for (int j = 0; j <= countOfStrings; j++)
                {
                    pCurResCache.strIndexes[j] = buffSR.ReadInt32();
                }
            }
            return retVal;
        }
        /// <summary>
        /// 文件头结构
        /// </summary>
        class CORE_RFH
        {
            //整个头部的大小
            public int hiSize;
            /// <summary>
            /// 每一种数据类型的大小
            /// </summary>
            public int[] numOfResources;
        }
        /// <summary>
        /// ResourceList的结构==appendix1的结构
        /// </summary>
        class CORE_FR
        {
            public byte[] identifier;
            public int sizeMain;
            public int sizeSlave;
        }
        /// <summary>
        /// resource list结构
        /// </summary>
        class CORE_RL
        {
            /// <summary>
            /// Set from the header count; after LoadResourcesList, resources holds exactly this
            /// many records.
            /// </summary>
            public int numOfRes;
            public CORE_RR[] resources;
        }
        /// <summary>
        /// one resource record包括一条FR记录（resource信息）+资源本身
        /// </summary>
        class CORE_RR
        {
            /// <summary>
            /// Holds the record's raw identifier bytes, plus its main and slave blobs as read from
            /// the content area.
            /// </summary>
            public byte[] identifier;
            public byte[] handleMain;
            public byte[] handleSlave;
        }
    }
    /// <summary>
    /// 资源对应的语言信息
    /// </summary>
    class CORE_LI
    {
        public CORE_LanguageCode language;
        public String name;
        public String HelpLangCode;
        public int charset;
        public int codepage;
        public int localLayout;
        public bool leftToRight;
        public String languageString;
    }
    /// <summary>
    /// 资的头源信息，语言+建立日期时间
    /// </summary>
    class CORE_RFHI
    {
        public int hiSize;
        public int liSize;
        public String date;
        public int time;
        public CORE_LI languageInfo = new CORE_LI();
    }
    /// <summary>
    /// 资源的描述结构
    /// </summary>
    class CORE_LRC
    {
        public int requestedCharset;
        public int coreSize;
        public CORE_RFHI hi = new CORE_RFHI();
        public CORE_SR hotkeys = new CORE_SR();
        public CORE_SR dictionary = new CORE_SR();
    }
    /// <summary>
    /// 字符串的资源结构
    /// </summary>
    class CORE_SR
    {
        public int numOfStr;
        public int[] indexMap;
        public char[] buffer;
    }
}

/*
 * Reads a system string resource laid out as a 32-bit string count, 8 reserved bytes, count + 1
 * 32-bit indexes, and then every remaining byte as UTF-16 characters. The result is stored in
 * m_systemStrings.
 */
using System;
using System.Text;
using System.IO;

namespace B1_ObjMetadataReader
{
    /// <summary>
    /// Parse the Resource of Type - SSF
    /// </summary>
    class B1SsfResourceReader : B1BinaryResourceReader
    {
        private const int sizeofCORE_SR = 12;
        internal CORE_SR m_systemStrings;

        internal void ReadFromStream(Stream input)
        {
            BinaryReader br = new BinaryReader(input, Encoding.Unicode);
            CORE_SR systemStrings = new CORE_SR();

            systemStrings.numOfStr = br.ReadInt32();
            // Reserved: 8 bytes
            br.ReadBytes(8);

            // Read the SR indexs
            systemStrings.indexMap = new int[systemStrings.numOfStr + 1];
            for (int i = 0; i <= systemStrings.numOfStr; i++)
            {
                systemStrings.indexMap[i] = br.ReadInt32();
            }

            // Reading Strings
            long lStringBufSize = br.BaseStream.Length - sizeofCORE_SR -
                 (systemStrings.numOfStr + 1) * 4;

            // The 12 bytes are the count plus the reserved block. For example, a 512-byte stream
            // with 4 strings leaves 512 - 12 - 20 = 480 bytes, or 240 chars.
            int nCharCount = (int)(lStringBufSize / 2);
            systemStrings.buffer = br.ReadChars(nCharCount);

            m_systemStrings = systemStrings;
        }
    }
}

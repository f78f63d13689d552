/*
 * Decodes a binary object-definition resource into an ObjectList of header records, with the son
 * records attached to their headers. ReadObjectDef reads two 32-bit counts and checks that the
 * stream is long enough. It then seeks to fixed-size slots, 336 bytes per header and 136 per son,
 * with all sons following all headers. ReadFromStream groups each son under the header with the
 * same objCode, keeps unmatched sons in a separate list, and stores the result in ObjectList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace B1_ObjMetadataReader
{
    /// <summary>
    /// read the resource type - object
    /// </summary>
    public class ObjectMetadataReader: B1BinaryResourceReader
    {
        // table defs
        private const int WOBJ_TABLE_NAME_LEN  = 21;
        /// <summary>
        /// These widths are passed to ReadString for the fixed-width text fields. Every record is
        /// reached by seeking to its slot start, so a width only affects where later fields of the
        /// same record are read.
        /// </summary>
        private const int WOBJ_CLASS_NAME_LEN  = 101;
        private const int WOBJ_CANCEL_LEN      = 2;
        private const int WOBJ_CLOSE_LEN       = 2;
        private const int WOBJ_CREATE_LEN      = 2;
        private const int WOBJ_DELETE_LEN      = 2;
        private const int WOBJ_UPDATE_LEN      = 2;
        private const int WOBJ_CAN_DISPLAY_LEN = 2;
        private const int WOBJ_IS_SERIES_LEN   = 2;
        private const int WOBJ_LOG_TABLE_LEN   = 21;
        private const int WORF_OBJ_TABLE_LEN   = 21;
        private const int WORF_REL_OBJ_LEN     = 21;
        private const int WORF_LOG_SON_LEN     = 21;
        private const int WOBJ_CAN_ARCHIVE_LEN = 2;

        #region members and properties
        private ObjectList m_resultObjectList = new ObjectList();
        public ObjectList ObjectList
        {
            get
            {
                return m_resultObjectList;
            }
        }

        public ObjectList ReadFromStream(Stream p_stream)
        {
            List<ObjDefHdr> objDefHdrList = new List<ObjDefHdr>();
            List<ObjDefSon> objDefSonList = new List<ObjDefSon>();
            ReadObjectDef(p_stream, objDefHdrList, objDefSonList);

            // Replaced on every call, so ObjectList holds the latest stream read. Its counts come
            // from the lists actually filled.
            m_resultObjectList = new ObjectList();
            m_resultObjectList.numOfObjects = objDefHdrList.Count;
            m_resultObjectList.numOfSons = objDefSonList.Count;
            m_resultObjectList.ObjDefList = objDefHdrList;
            m_resultObjectList.ObjDefSonList = new List<ObjDefSon>();

            foreach (ObjDefSon sonDef in objDefSonList)
            {
                // Each son does a linear search over the headers, so the work grows with sons
                // times headers. When codes repeat, the first header with a matching code wins.
                long nObjCode = sonDef.objCode;

                ObjDefHdr hdrDef = null;
                foreach (ObjDefHdr hdr in objDefHdrList)
                {
                    if (hdr.objCode == nObjCode)
                    {
                        hdrDef = hdr;
                        break;
                    }
                }

                // A son with no matching header is reported on stderr and kept in ObjDefSonList
                // instead of being dropped.
                if (hdrDef == null)
                {
                    Console.Error.WriteLine("Can't find the object code " + nObjCode);
                    m_resultObjectList.ObjDefSonList.Add(sonDef);
                }
                else
                {
                    hdrDef.sonObjects.Add(sonDef);                    
                }
            }
                       

            return m_resultObjectList;
        }

        #endregion

        // Read the Object define from stream
        private static void ReadObjectDef(Stream p_stream, List<ObjDefHdr> p_objDefHdrList, List<ObjDefSon> p_objDefSonList)
        {
            long lengthOfFile = p_stream.Length;
            BinaryReader br = new BinaryReader(p_stream, Encoding.Unicode);

            ObjectList objectList = new ObjectList();
            objectList.numOfObjects = br.ReadInt32();
            objectList.numOfSons = br.ReadInt32();

            // sizeof(long) is 8, matching the two 32-bit counts just read, so records start at
            // offset 8.
            long sizeofLong = sizeof(long);
            long sizeofObjDefHdr = 336;
            long sizefOfObjDefSon = 136;
            // Minimum size check. For example, 2 objects and 3 sons need 8 + 2*336 + 3*136 = 1088
            // bytes, and a shorter stream throws before any record is read.
            if (lengthOfFile < sizeofLong + sizeofObjDefHdr * objectList.numOfObjects + sizefOfObjDefSon * objectList.numOfSons)
            {
                // invalid file
                Console.Error.WriteLine("Invalid binary ");
                throw new System.Exception("Invalid binary data");
            }

            // read the OBJ
            for (long i = 0; i < objectList.numOfObjects; i ++)
            {
                // Each header is read from its own slot start; object 1, for example, starts at 8
                // + 336 = 344. Bytes left unread in one slot therefore never shift the next
                // record.
                long streamOffset = sizeofLong + i * sizeofObjDefHdr;
                p_stream.Seek(streamOffset, SeekOrigin.Begin);

                ObjDefHdr objDefHdr = new ObjDefHdr();
                objDefHdr.objCode = br.ReadInt32();
                objDefHdr.category = (BObjectType)br.ReadInt32();
                objDefHdr.tableName = ReadString(br, WOBJ_TABLE_NAME_LEN);
                objDefHdr.className = ReadString(br, WOBJ_CLASS_NAME_LEN);
                objDefHdr.canCancel = ReadString(br, WOBJ_CANCEL_LEN);
                objDefHdr.canClose = ReadString(br, WOBJ_CLOSE_LEN);
                objDefHdr.canCreate = ReadString(br, WOBJ_CREATE_LEN);
                objDefHdr.canDelete = ReadString(br, WOBJ_DELETE_LEN);
                objDefHdr.canUpdate = ReadString(br, WOBJ_UPDATE_LEN);
                objDefHdr.canDisplay = ReadString(br, WOBJ_CAN_DISPLAY_LEN);
                objDefHdr.isSereis = ReadString(br, WOBJ_IS_SERIES_LEN);
                objDefHdr.logTable = ReadString(br, WOBJ_LOG_TABLE_LEN);
                // Called with the slot start as reference, both before the two int fields and
                // again after canArchive.
                alignStreamForDblWords(p_stream, streamOffset);
                objDefHdr.abbrevIdx = br.ReadInt32();
                objDefHdr.strlIndex = br.ReadInt32();

                objDefHdr.canArchive = ReadString(br, WOBJ_CAN_ARCHIVE_LEN);
                alignStreamForDblWords(p_stream, streamOffset);

                p_objDefHdrList.Add(objDefHdr);
            }

            // Read the SON
            long sonDefStart = sizeofLong + sizeofObjDefHdr * objectList.numOfObjects;
            for (long i = 0; i < objectList.numOfSons; i++)
            {
                // Sons start right after the last header slot. With 2 objects, son 0 is at 680 and
                // son 1 at 816.
                long streamOffset = sonDefStart + i * sizefOfObjDefSon;
                p_stream.Seek(streamOffset, SeekOrigin.Begin);

                ObjDefSon objSonDef = new ObjDefSon();
                objSonDef.objCode = br.ReadInt32();
                objSonDef.sonNumber = br.ReadInt32();
                objSonDef.tableName = ReadString(br, WOBJ_TABLE_NAME_LEN);
                objSonDef.relObj = ReadString(br, WORF_OBJ_TABLE_LEN);
                objSonDef.logTable = ReadString(br, WORF_LOG_SON_LEN);

                p_objDefSonList.Add(objSonDef);
            }

            // Closing the BinaryReader also closes p_stream, so the caller cannot reuse that
            // stream afterwards.
            br.Close();
        }

    }
}

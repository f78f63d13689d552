/*
 * Holds one database sequence's definition as read by the sequence generator and written back into
 * a CREATE SEQUENCE statement. Bounds have two slots. The Int64 pair serves integer base types and
 * the decimal pair serves numeric or decimal, chosen by the type name in SequenceType. Only the
 * pair matching that type is filled.
 */
using System;

namespace SQLScriptGenerator
{
    internal class SqlObject_Sequence : ISqlObject
    {
        private string m_SequenceTypeID;
        private int m_nObjectID;
        private SqlObjectName m_name;
        private string m_SequenceType;
        private Int64 m_lMinDataForInterger;
        private Int64 m_lMaxDataForInterger;
        private decimal m_dMinDataForDec;
        private decimal m_dMaxDataForDec;
        private Int64 m_lStartData;
        private Int64 m_lIncrementData;
        private int m_cacheSize;
        /// <summary>
        /// Cached and Cycle both start as true. GetObjectDefinition overwrites both from the
        /// catalog.
        /// </summary>
        private bool m_bCached = true;
        private bool m_bCycle = true;


        public SqlObject_Sequence()
        {

        }

        public SqlObjectName Name { get { return m_name; } set { m_name = value; } }

        public int Object_ID { get { return m_nObjectID; } set { m_nObjectID = value; } }

        public string TypeID { get { return m_SequenceTypeID; } set { m_SequenceTypeID = value; } }

        public string SequenceType { get { return m_SequenceType; } set { m_SequenceType = value; } }

        public bool Cached { get { return m_bCached; } set { m_bCached = value; } }

        public Int64 MinDataForInterger { get { return m_lMinDataForInterger; } set { m_lMinDataForInterger = value; } }
        public Int64 MaxDataForInterger { get { return m_lMaxDataForInterger; } set { m_lMaxDataForInterger = value; } }
        public decimal MinDataForDec { get { return m_dMinDataForDec; } set { m_dMinDataForDec = value; } }
        public decimal MaxDataForDec { get { return m_dMaxDataForDec; } set { m_dMaxDataForDec = value; } }

        public Int64 StartData { get { return m_lStartData; } set { m_lStartData = value; } }
        public Int64 IncrementData { get { return m_lIncrementData; } set { m_lIncrementData = value; } }
        public bool Cycle { get { return m_bCycle; } set { m_bCycle = value; } }
        /// <summary>
        /// Zero means no cache size is appended after the cache clause in the script.
        /// </summary>
        public int CacheSize { get { return m_cacheSize; } set { m_cacheSize = value; } }
    }
}

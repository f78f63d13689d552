/*
 * Gathers a list of distinct object names under one trace level, so a caller can report one
 * message per level along with the objects it concerns. HasItem is true once any name is held.
 */
using System;
using System.Collections.Generic;

namespace PackagerLogic
{
    public class MsgItem
    {
        public enum OBJTYPE
        {
            NONE = -1,
            UDO_NOT_ACCESS = 0,
            ISV_TRIGGER_ENCRYPT = 1,
            ISV_SCRIPT_INVALID = 2,
        };

        public System.Diagnostics.TraceLevel m_Level = 0;
        public List<string> m_strObjList = new List<string>();

        public MsgItem(System.Diagnostics.TraceLevel level)
        {
            m_Level = level;
        }

        /// <summary>
        /// Names already in the list are ignored, using the list's default case-sensitive string
        /// equality.
        /// </summary>
        public void Add(string strObjName)
        {
            if (!m_strObjList.Contains(strObjName))
            {
                m_strObjList.Add(strObjName);
            }
        }

        public void Remove(string strObjName)
        {
            m_strObjList.Remove(strObjName);
        }

        public bool HasItem
        {
            get
            {
                return (m_strObjList.Count > 0);
            }
        }
    };
}

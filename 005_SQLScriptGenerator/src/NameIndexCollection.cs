/*
 * Maps each string key to a value and also maps an integer index to each key, so an entry can be
 * found by name through the base indexer or by position through the int indexer.
 */
using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    public class NameIndexCollection<TValue> : Dictionary<string, TValue>
    {
        private Dictionary<int, string> m_indexDiction = new Dictionary<int, string>();
   

        public void Add(string p_key, TValue p_value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The index is recorded first, so a duplicate index throws before anything reaches the
        /// base dictionary.
        /// </summary>
        public void Add(int p_index, string p_key, TValue p_value )
        {
            m_indexDiction.Add(p_index, p_key);
            base.Add(p_key, p_value);        
        }

        public void Clear()
        {
            m_indexDiction.Clear();
            base.Clear();
        }

        public TValue this[int p_nIndex] 
        {
            get
            {
                return base[m_indexDiction[p_nIndex]];
            }
        }

        public void Remove(string p_key)
        {
            throw new NotImplementedException();
        }
    }
}

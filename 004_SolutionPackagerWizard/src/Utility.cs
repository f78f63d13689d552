using System.Collections.Generic;
using System.Data;

namespace SolutionPackagerWizard
{
    public static class Utility
    {
        /// <summary>
        /// Select all / clear selection of a list page: sets column selCol of every row whose key
        /// (column keyCol) is not in exclude, and the row's entry in map. Where codeChangeMap is
        /// given the row shows the current code, and the map key is the original code mapped to it.
        /// </summary>
        public static void SetAllItemsSelection(DataTable tbl, IDictionary<string, bool> map, IList<string> exclude,
            IDictionary<string, string> codeChangeMap, int keyCol, string selCol, bool value)
        {
            foreach (DataRow row in tbl.Rows)
            {
                string key = row[keyCol].ToString();
                if (exclude != null && exclude.Contains(key.Trim()))
                {
                    continue;
                }
                if (codeChangeMap != null)
                {
                    foreach (KeyValuePair<string, string> entry in codeChangeMap)
                    {
                        if (entry.Value == key)
                        {
                            key = entry.Key;
                            break;
                        }
                    }
                }
                row[selCol] = value;
                map[key] = value;
            }
        }
    }
}

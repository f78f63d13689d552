/*
 * Compares two named lists of table metadata and writes a plain-text report of the differences
 * into a StringWriter. Both lists are first indexed by table name and, inside each table, by
 * column alias. Tables found on only one side are reported first. Each table present on both sides
 * then has its columns matched by alias, with description and size compared and one-sided columns
 * listed; an OK line ends the section when no difference turned up.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace B1_ObjMetadataReader.Comparitors.DBMetadata
{
    /// <summary>
    /// 对比两比特定的表格
    /// </summary>
    public class CompareTwoTable
    {
        private TableCmpResult Compare(string p_name1, List<DBM_MD_Table> p_tables1, 
                                       string p_name2, List<DBM_MD_Table> p_tables2)
        {
            TextWriter writer = new StringWriter();
            Dictionary<string, DBM_MD_Table> tbls1 = new Dictionary<string, DBM_MD_Table>();
            // Maps each table name to its columns keyed by alias; these keys match the keys of the
            // table index beside it.
            Dictionary<string, Dictionary<string, DBM_MD_Column>> flds1 = new Dictionary<string, Dictionary<string, DBM_MD_Column>>();
            Dictionary<string, DBM_MD_Table> tbls2 = new Dictionary<string, DBM_MD_Table>();
            Dictionary<string, Dictionary<string, DBM_MD_Column>> flds2 = new Dictionary<string, Dictionary<string, DBM_MD_Column>>();
            foreach (DBM_MD_Table tbl in p_tables1)
            {
                // A table name repeated within one list makes Add throw.
                tbls1.Add(tbl.table, tbl);
                flds1.Add(tbl.table, new Dictionary<string, DBM_MD_Column>());
                foreach (DBM_MD_Column col in tbl.m_columns)
                {
                    // Columns are keyed by alias, so two columns with the same alias, or a null
                    // alias, make Add throw.
                    flds1[tbl.table].Add(col.alias, col);
                }
               
            }
            foreach (DBM_MD_Table tbl in p_tables2)
            {
                tbls2.Add(tbl.table, tbl);
                flds2.Add(tbl.table, new Dictionary<string, DBM_MD_Column>());
                foreach (DBM_MD_Column col in tbl.m_columns)
                {
                    flds2[tbl.table].Add(col.alias, col);
                }
            }

            //先看缺少的表格
            foreach (string tblname in flds1.Keys)
            {
                if (!flds2.ContainsKey(tblname))
                {
                    writer.WriteLine("Table [" + tblname + "] only exists in '" + p_name1);
                }
            }
            foreach (string tblname in flds2.Keys)
            {
                if (!flds1.ContainsKey(tblname))
                {
                    writer.WriteLine("Table [" + tblname + "] only exists in '" + p_name2);
                }
            }
            // Only tables present in both lists get a column comparison; the one-sided tables were
            // already reported above.
            foreach (string tblname in flds1.Keys)
            {
                Dictionary<string, DBM_MD_Column> item1 = flds1[tblname];
                if (flds2.ContainsKey(tblname))
                {
                    Dictionary<string, DBM_MD_Column> item2 = flds2[tblname];
                    writer.WriteLine("Comparing table [" + tblname + "]");
                    // Stays true only if neither the checks below nor the second pass over the
                    // other table finds a difference.
                    bool cmpFields = true;
                    foreach (string name1 in item1.Keys)
                    {
                        if (item2.ContainsKey(name1))
                        {
                            DBM_MD_Column col1 = item1[name1];
                            DBM_MD_Column col2 = item2[name1];
                            if (col1.alias != col2.alias && col1.alias != null && col2.alias != null)
                            {
                                cmpFields = false;
                                writer.WriteLine("\tField " + name1 + " have different alias");
                            }
                            // Descriptions are compared only when both are set, ignoring
                            // surrounding whitespace, so " Qty" and "Qty " count as equal.
                            if (col1.description != null && col2.description != null
                                && col1.description.Trim() != col2.description.Trim())
                            {
                                cmpFields = false;
                                writer.WriteLine("\tField " + name1 + " have different description");
                            }
                            // Sizes must match exactly.
                            if (col1.size != col2.size)
                            {
                                cmpFields = false;
                                writer.WriteLine("\tField " + name1 + " have different size");
                            }

                        }
                        else
                        {
                            writer.WriteLine("\tField " + name1 + " only exists in " + p_name1);
                            cmpFields = false;
                        }
                    }
                    //第二方的字段比第一方的多
                    foreach (string name2 in item2.Keys)
                    {
                        // Second pass: columns of the second table that are missing from the
                        // first. Columns present on both sides were already checked above.
                        if (!item1.ContainsKey(name2))
                        {
                            writer.WriteLine("\tField " + name2 + " only exists in " + p_name2);
                            cmpFields = false;
                        }
                    }
                    if (cmpFields)
                    {
                        writer.WriteLine("\tOK");
                    }
                }
            }
            return null;
        }
    }
}

using System.Xml;
using Microsoft.VisualBasic;

namespace DTW
{
    /// <summary>
    /// The mapping templates of the open template window, and the mapping of the loaded source
    /// columns onto the object's fields.
    /// </summary>
    internal static class ModMap
    {
        public static clsMapTemplates Map;

        public static void mapInit()
        {
            Map = new clsMapTemplates();
            Map.init();
        }

        public static void mapClose()
        {
            Map.purgeDeletedFiles();
            Map.Clos();
            Map = null;
        }

        /// <summary>
        /// Renames the field-name row of each loaded sheet from its source column names to the
        /// target fields of Transfer/Map/Fields/&lt;file&gt;/TargetFields (a column without a target
        /// keeps its name; a field with a conversion table gets its values converted), then sorts
        /// the sheets by record key unless they came from ODBC.
        /// Sheets follow the Files entries as LoadSourceData5 stores them: from slot 1 when the
        /// header file is the first entry, else from slot 2.
        /// </summary>
        public static bool MapCollection(ref XmlDocument config)
        {
            try
            {
                if (ModLoadSub.mapped)
                {
                    return true;
                }
                XmlNodeList files = config.SelectSingleNode("Transfer/FileExtractor/Files").ChildNodes;
                int slot = files.Count > 0 && files[0].Name == ModMain.cs.boTreeNodeArray()[2] ? 1 : 2;
                for (int n = 0; n < files.Count && slot + n <= Information.UBound(ModLoadSub.itemLineArray, 1); n++)
                {
                    string[][] sheet = ModLoadSub.itemLineArray[slot + n];
                    XmlNode targets = config.SelectSingleNode("Transfer/Map/Fields/" + files[n].Name + "/TargetFields");
                    if (ModMain.isEmptyArray(sheet) || targets == null)
                    {
                        continue;
                    }
                    for (int c = 0; c < sheet[0].Length; c++)
                    {
                        foreach (XmlNode target in targets.ChildNodes)
                        {
                            if (target.Name == sheet[0][c].Trim() && target.InnerText != "")
                            {
                                sheet[0][c] = target.InnerText;
                                // A value found in the first column of the field's conversion table
                                // (frmExpression; row 0 names the columns) becomes the second.
                                if (target.Attributes["ConversionValues"] != null)
                                {
                                    string[][] table = ModLoadSub.ImportConversionValueDelimitedFile(false, target.Attributes["ConversionValues"].Value, ",");
                                    for (int r = 2; r < sheet.Length; r++)
                                    {
                                        int t = System.Array.FindIndex(table, 1, row => row.Length > 1 && row[0] == sheet[r][c]);
                                        sheet[r][c] = t > 0 ? table[t][1] : sheet[r][c];
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                if (ClassExtension.DTWStringToInt(config.SelectSingleNode("Transfer/FileExtractor/FilesTypes").InnerText, 0) != 3 && !modFileExtractor.Sort())
                {
                    return false;
                }
                ModLoadSub.mapped = true;
                return true;
            }
            catch (System.Exception e)
            {
                e.ErrorDealing();
                ModLoadSub.errMsg = "65171\t\tMap Error";
                return ModLoadSub.LogProcess(ModCommon.C_STATUS_MAPCOLLECTION);
            }
        }
    }
}

/*
 * Builds FieldItem entries from loose arguments. The two short Add overloads fill in nvarchar
 * type, an empty GUID and no FileStream, and pass everything to the full overload. That overload
 * sets the blob flag from the type, normalizes the default value and appends the item.
 */
using System;
using System.Collections.Generic;

namespace PackagerLogic
{
    public class FieldList : List<FieldItem>
    {
        public void Add(string strFieldName)
        {
            // Name only: not a key, empty description, no default value.
            Add(strFieldName, false, "", null, SQLScriptGenerator.enum_DataType.dt_nvarchar, Guid.Empty,false);
        }
        public void Add(string strFieldName, bool bIsKey, string strFieldDesc, string strDefaultValue)
        {
            Add(strFieldName, bIsKey, strFieldDesc, strDefaultValue, SQLScriptGenerator.enum_DataType.dt_nvarchar, Guid.Empty, false  );
        }
        public void Add(string strFieldName, bool bIsKey, string strFieldDesc, string strDefaultValue, SQLScriptGenerator.enum_DataType dbType, Guid colGuid, bool bIsFileStream)
        {
            FieldItem f = new FieldItem();
            f.m_strFieldName = strFieldName;
            // Blob status depends on the type alone: the six types listed count, and plain
            // nvarchar does not.
            f.m_bIsBlob = dbType == SQLScriptGenerator.enum_DataType.dt_image 
                || dbType == SQLScriptGenerator.enum_DataType.dt_nvarchar_max 
                || dbType == SQLScriptGenerator.enum_DataType.dt_text 
                || dbType == SQLScriptGenerator.enum_DataType.dt_ntext
                || dbType == SQLScriptGenerator.enum_DataType.dt_varbinary_max
                || dbType == SQLScriptGenerator.enum_DataType.dt_varbinary;
            f.m_bIsKey = bIsKey;
            f.m_strFieldDesc = strFieldDesc;
            f.m_dbType = dbType;

            // Try to avoid "" string.
            // if the value in the *.X1R is empty string, we transfer it as $$$$$
            // Because if the value '' in cell, it will be transferred as NULL.
            if (strDefaultValue == null || strDefaultValue == "" )
            {
                // For example, null and "" both end up null, "$$$$$" becomes "", and "0" stays
                // "0".
                f.m_strDefaultValue = null;
            }
            else if (strDefaultValue == "$$$$$")
            {
                f.m_strDefaultValue = "";
            }
            else
            {
                f.m_strDefaultValue = strDefaultValue;
            }
            // With an empty GUID the item keeps its own, which FieldItem creates when its token is
            // first read.
            if (colGuid != Guid.Empty)
            {
                f.FieldGuid = colGuid;
            }
            f.m_bIsFileStream = bIsFileStream;

            // Resolves to List<FieldItem>.Add because f is a FieldItem; duplicate names are
            // appended without any check.
            this.Add(f);
        }
    }
}

/*
 * Assigns text to the named user field of a dynamically typed object, checking the field's
 * declared size and converting eight-digit numeric text to a date for type 3 fields. It returns
 * false only when a type 0 field overflows or an exception occurs, so an unmatched name still
 * returns true.
 */
using System;
using Microsoft.VisualBasic;

namespace DTW
{
    internal partial class ModLoadSub
    {
        public static bool UserFieldValueAssign2(ref dynamic pobj, string pField, string pLine, int runMode)
        {
            var assignMethod = default(int);
            var fieldCount = default(int);
            bool result = true;
            try
            {
                fieldCount = pobj.UserFields.Fields.Count;
                if (fieldCount > 0)
                {
                    // Fields are scanned by index, and only the first one whose name matches is
                    // assigned, because the method returns from inside the loop.
                    for (assignMethod = 0; assignMethod <= fieldCount - 1; assignMethod++)
                    {
                        if (pobj.UserFields(assignMethod).Name == pField)
                        {
                            if (pobj.UserFields(assignMethod).size < pLine.Length)
                            {
                                errFieldMsg = errFieldMsg + (pobj.UserFields(assignMethod).Name + " size error");
                                // Only type 0 fields reject oversized text; other types keep the
                                // appended message and are still assigned.
                                if (pobj.UserFields(assignMethod).Type == 0)
                                {
                                    ClassExtension.ErrorDealing(errFieldMsg);
                                    errFieldMsg = null;
                                    if (runMode == 1)
                                        pobj.UserFields(assignMethod).Value = string.Empty;
                                    result = false;
                                    return result;
                                }
                            }

                            // Only eight-character numeric text goes through FormatString2Date;
                            // any other text is stored unchanged.
                            if (pobj.UserFields(assignMethod).Type.ToString() == "3" && Information.IsNumeric(pLine) && pLine.Length == 8)
                                pobj.UserFields(assignMethod).value = FormatString2Date(pLine);
                            else
                                pobj.UserFields(assignMethod).value = pLine;

                            return result;
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                // Any exception is reported and turned into a false result.
                ClassExtension.ErrorDealing(e);
                result = false;
                return result;
            }
        }
    }
}

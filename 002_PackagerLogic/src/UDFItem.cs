/*
 * Describes one UDF through string properties: table, field, alias, description, type and edit
 * type, sizes, default, NotNull, index, RTable and RField, ActionStr, Sys and LinkedUDO. Each
 * property is a plain get/set over a private field with no parsing or checks, so numeric and flag
 * values stay as text and nulls are kept as given.
 */
namespace PackagerLogic
{
    public class UDFItem
    {
        /// <summary>
        /// The shared prefix "U_" cannot be reassigned; UDFPrimaryKey.ToString writes the same text
        /// between table and alias, as in "TAB1.U_Color".
        /// </summary>
        public static readonly string UDF_PREFIX = "U_";
        private string m_TableID;
        /// <summary>
        /// Table ID
        /// </summary>
        public string TableID
        {
            get { return m_TableID; }
            set { m_TableID = value; }
        }
        private string m_FieldID;
        /// <summary>
        /// Field ID
        /// </summary>
        public string FieldID
        {
            get { return m_FieldID; }
            set { m_FieldID = value; }
        }
        
        /// <summary>
        /// UDFPrimaryKey uses the alias, not FieldID, together with the table ID to tell fields
        /// apart.
        /// </summary>
        private string m_AliasID;

        public string AliasID
        {
            get { return m_AliasID; }
            set { m_AliasID = value;}
        }
        
        private string m_Descr;

        public string Description
        {
            get { return m_Descr; }
            set { m_Descr = value; }
        }
        private string m_TypeID;

        public string TypeID
        {
            get { return m_TypeID; }
            set { m_TypeID = value; }
        }

        private string m_EditType;

        public string EditType
        {
            get { return m_EditType; }
            set { m_EditType = value; }
        }
        /// <summary>
        /// SizeID and EditSize are independent strings; nothing here keeps them in step or checks
        /// that they hold numbers.
        /// </summary>
        private string m_SizeID;

        public string SizeID
        {
            get { return m_SizeID; }
            set { m_SizeID = value; }
        }
        private string m_EditSize;

        public string EditSize
        {
            get { return m_EditSize; }
            set { m_EditSize = value; }
        }
        private string m_Dflt;

        public string Default
        {
            get { return m_Dflt; }
            set { m_Dflt = value; }
        }
        private string m_NotNull;

        public string NotNull
        {
            get { return m_NotNull; }
            set { m_NotNull = value; }
        }
        private string m_IndexID;

        public string IndexID
        {
            get { return m_IndexID; }
            set { m_IndexID = value; }
        }
        /// <summary>
        /// RTable and RField are set separately, so one can be filled while the other is null.
        /// </summary>
        private string m_RTable;

        public string RTable
        {
            get { return m_RTable; }
            set { m_RTable = value; }
        }
        private string m_RField;

        public string RField
        {
            get { return m_RField; }
            set { m_RField = value; }
        }
        
        private string m_ActionStr;

        public string ActionStr
        {
            get { return m_ActionStr; }
            set { m_ActionStr = value; }
        }
        private string m_Sys;

        public string Sys
        {
            get { return m_Sys; }
            set { m_Sys = value; }
        }

        private string m_LinkedUDO;
        public string LinkedUDO
        {
            get { return m_LinkedUDO; }
            set { m_LinkedUDO = value; }
        }
    }
}

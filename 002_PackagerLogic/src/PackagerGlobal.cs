namespace PackagerLogic
{
    public delegate void EventCompanyChanged(object sender, string p_strNewName);
    public delegate void DelegateBackingUpISVDB(object sender, string p_strDBName, int p_nPercentage);
    public delegate void DelegateEncryptingFile(object sender, string p_strSourceFileName, int p_nPercentage);
    public delegate void DelegateZipFile_Start(object sender, string p_strFileName, long p_nlTotalSize);
    public delegate void DelegateZipFile_Zipping(object sender, string p_strFileName, long p_nlFinishedSize, int p_nPercentage);
    public delegate void DelegateZipFile_Finished(object sender, string p_strFileName);

    public static class PackagerGlobal
    {
        /// <summary>
        /// Index of Global.m_strMsgList; the same slots as MsgItem.OBJTYPE.
        /// </summary>
        public enum MSG_LEVEL
        {
            WARN = (int)MsgItem.OBJTYPE.UDO_NOT_ACCESS,
            ENC = (int)MsgItem.OBJTYPE.ISV_TRIGGER_ENCRYPT,
            ISV = (int)MsgItem.OBJTYPE.ISV_SCRIPT_INVALID,
        }

        /// <summary>
        /// When a custom script runs: before or after the generated scripts (ISVItem.ScriptRuntime).
        /// </summary>
        public enum ISV_SCRIPT_RUNTIME
        {
            BEFORE = 0,
            AFTER = 1,
        }
    }
}

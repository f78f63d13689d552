/*
 * Holds one add-on's description as public string fields and its two file contents as byte arrays.
 * AddOnActiveStatus only wraps the public m_addOnActiveStatus field, so setting either one changes
 * the same value.
 */
namespace PackagerLogic
{
    public class AddOnItem
    {
        public string AddOnFolderName;
		public string AddOnName;
		public string AddOnBinName;
        public string AddOnArdName;
		public byte[] AddOnBin;
        public byte[] AddOnArd;
		public string AddOnVersion;
		public string AddOnNamespace;
		public string AddOnSize;
		public string AddOnStartup;
		public string AddOnForceInstall;
		public string AddOnAutoAssign;
		public string AddOnPlatform;

        public string m_addOnActiveStatus;
        public string AddOnActiveStatus
        {
            get { return m_addOnActiveStatus; }
            set { m_addOnActiveStatus = value; }
        }
	}
}

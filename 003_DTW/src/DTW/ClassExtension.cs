using System;
using System.Xml.XPath;
using System.Windows.Forms;
using ADODB;
using SAPbobsCOM;

namespace DTW
{
	public static partial class ClassExtension
	{
        /// <summary>
        /// Release threshold in the same integer form as apiVersionInt32, so a version check is a
        /// plain integer comparison against it.
        /// </summary>
        public const int VERSION_9_0_0_PL04 = 900056;
#if UNUSED_COPY // declared in ClassExtension.ObjectTree.cs, which is built
        private static bool VersionHighSeven = false;
        private static bool VersionHighEight = false;
        private static bool VersionHighEightOne = false;
        private static bool IsVersionNine = false;
        /// <summary>
        /// Zero until a version is recorded, so it compares below every release threshold.
        /// </summary>
        public static int apiVersionInt32 = 0;
#endif
		private static Action cachedFirstAction;
        	private static Action cachedSecondAction;
	}
}

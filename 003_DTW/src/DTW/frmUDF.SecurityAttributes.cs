#pragma warning disable 1591

namespace DTW {
    
    
    public partial class frmUDF : System.Windows.Forms.Form {
        
        private struct SECURITY_ATTRIBUTES {
            public int nLength;
            public int lpSecurityDescriptor;
            public int bInheritHandle;
        }
    }
}

#pragma warning restore 1591

// Stand-in for the VB6 compatibility library (Microsoft.VisualBasic.Compatibility.VB6):
// a string of fixed length, filled with NUL characters at first; a value set is cut or padded
// with spaces to that length.
namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public class FixedLengthString
    {
        private readonly int m_length;
        private string m_value;

        public FixedLengthString(int MaxChars)
        {
            m_length = MaxChars;
            m_value = new string('\0', MaxChars);
        }

        public string Value
        {
            get { return m_value; }
            set
            {
                string text = value ?? "";
                m_value = text.Length >= m_length ? text.Substring(0, m_length) : text.PadRight(m_length);
            }
        }

        public override string ToString()
        {
            return m_value;
        }
    }
}

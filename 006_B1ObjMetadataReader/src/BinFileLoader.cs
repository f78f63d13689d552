using System.IO;

namespace B1_ObjMetadataReader
{
	/// <summary>
	/// Loads a resource from a .BIN file
	/// </summary>
	public class BinFileLoader : ResourceLoader
	{
		public string m_strFileName;
		private StreamReader m_reader = null;

		public Stream LoadStream()
		{
			// StreamReader is kept only to own the file stream; Close must be called to release
			// the file.
			m_reader = new StreamReader(m_strFileName);
			
			return m_reader.BaseStream;
		}

		public void Close()
		{
			if (m_reader != null)
				m_reader.Close();
			m_reader = null;
		}
    }
}

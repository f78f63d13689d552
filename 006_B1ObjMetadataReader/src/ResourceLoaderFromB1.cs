using System;
using System.IO;


namespace B1_ObjMetadataReader
{
	/// <summary>
	/// Loads a resource from a B1 module (loaded as a data file)
	/// </summary>
	public class ResourceLoaderFromB1 : ResourceLoader
	{
		public string m_strB1AccessPath;
		public string m_strResourceName;

		/// <summary>
		/// Returns a stream of the METADATA resource
		/// </summary>
		/// <returns></returns>
		public Stream LoadDBMetadataStream()
		{
			// The resource name is stored in the field, so the last call decides what a later
			// plain LoadStream reads.
			m_strResourceName = "METADATA";
			return LoadStream();
		}

		/// <summary>
		/// Returns a stream of the OBJECT_METADATA resource
		/// </summary>
		/// <returns></returns>
		public Stream LoadObjectDefineStream()
		{
			m_strResourceName = "OBJECT_METADATA";
			return LoadStream();
		}

		public Stream LoadStream()
		{
			Win32Library _library = new Win32Library();
			_library.LoadLibaryAsDataFile(m_strB1AccessPath);

			byte[] buffer = null;

			// The module is freed right after copying, which is why the bytes are copied into a
			// managed buffer and not read in place.
			buffer = Win32ResourceLoader.LoadModuleResource(_library, m_strResourceName, ResourceType.RT_RCDATA);
			// Forced clean resets the handle even if FreeLibrary fails, so this loader object
			// never keeps a stale handle.
			_library.FreeLibrary(true);

			if (buffer!=null)
				return new MemoryStream(buffer);
			else
				throw new Exception("Failed to load resource '" + m_strResourceName + "'" 
					+ " from module '" + m_strB1AccessPath + "'" );
		}

		public void Close()
		{
		}

	}
}

using System;
using System.Runtime.InteropServices;

namespace B1_ObjMetadataReader
{
	// Summary: Imports LoadLibraryEx from kernel32

	/// <summary>
	/// LoadLibraryEx from kernel32 (imported function)
	/// </summary>
	public class Win32Library
	{
		[DllImport("kernel32.dll", EntryPoint = "LoadLibraryEx", SetLastError = true)]
		private static extern IntPtr LoadLibraryEx(
			string lpFileName, IntPtr hFile, UInt32 dwFlags
		);

		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
		private static extern IntPtr LoadLibrary(
			string lpFileName
		);

		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool FreeLibrary(IntPtr hModule);

		// HANDLE hFile Must be NULL (IntPtr.Zero), unused

		// LoadLibraryEx - Flags
		private const UInt32 LOAD_LIBRARY_AS_DATAFILE				= 2;
		/// <summary>
		/// Only the data-file flag is passed; the other flags are declared but not used.
		/// </summary>
		private const UInt32 DONT_RESOLVE_DLL_REFERENCES			= 1;
		private const UInt32 LOAD_WITH_ALTERED_SEARCH_PATH			= 8;
		private const UInt32 LOAD_IGNORE_CODE_AUTHZ_LEVEL			= 16;

		private IntPtr m_hModule = IntPtr.Zero;			//Module handle

		
		private void Clean()
		{
			m_hModule = IntPtr.Zero;
		}


		public IntPtr ModuleHandler{get{return m_hModule;}}

		/// <summary>
		/// Loads a library as a data file (none of its code is run, unlike loading it as a dll)
		/// </summary>
		/// <param name="p_strLibraryFileName"></param>
		public void LoadLibaryAsDataFile(string p_strLibraryFileName)
		{
			// One handle per instance: a second load before FreeLibrary throws, so earlier modules
			// are not leaked.
			if (m_hModule != IntPtr.Zero)
				throw new Exception("The library must be freeed explicitly before load another library");

			// As a data file the module's code and imports are never run; only its resources can
			// be read.
			m_hModule = LoadLibraryEx(p_strLibraryFileName,IntPtr.Zero,LOAD_LIBRARY_AS_DATAFILE);
			if (m_hModule == IntPtr.Zero)
				throw new Exception("Failed to load library " + p_strLibraryFileName + ", ERROR=" + Marshal.GetLastWin32Error());
		}

		public void FreeLibrary(bool p_bForceClean)
		{
			bool bRes = true;
			if (m_hModule != IntPtr.Zero)
			{
				bRes = FreeLibrary(m_hModule);
				if (bRes == false)
				{
					if(p_bForceClean)
						Clean();
				}
				else
				{
					Clean();
				}
			}
			else
			{
				if(p_bForceClean)
					Clean();
			}
		}
	}
}

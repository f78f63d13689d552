/*
 * Copies a named Win32 resource out of a module opened by Win32Library into a managed byte array.
 * It goes through FindResource, LoadResource, SizeofResource and LockResource in that order, and
 * throws at the first step that fails. The FindResource overloads differ only in passing the name
 * and type as integers or ANSI strings.
 */
using System;
using System.Runtime.InteropServices;

namespace B1_ObjMetadataReader
{
	/// <summary>
	/// Loads a Win32 resource
	/// </summary>
	public class Win32ResourceLoader
	{
		[DllImport("kernel32.dll", EntryPoint = "FindResource")]
		   private static extern IntPtr FindResource (IntPtr hModule,IntPtr lpName,IntPtr lpType);
		
		[DllImport("kernel32.dll", EntryPoint = "FindResource"  )]
		private static extern IntPtr FindResource(IntPtr hModule, int lpName, int lpType);
		[DllImport("kernel32.dll", EntryPoint = "FindResource")]
		private static extern IntPtr FindResource(IntPtr hModule, int lpName, [MarshalAs(UnmanagedType.LPStr)] String lpType);

	  [DllImport ("kernel32.dll", EntryPoint = "FindResource"  )]
		private static extern IntPtr FindResource(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]String lpName, int lpType);

	  [DllImport ("kernel32.dll", EntryPoint = "FindResource"  ,  SetLastError=true )]
		private static extern IntPtr FindResource(IntPtr hModule,[MarshalAs(UnmanagedType.LPStr)] String lpName,[MarshalAs(UnmanagedType.LPStr)] String lpType);
   
		[DllImport ("kernel32.dll", EntryPoint = "SizeofResource"  ,  SetLastError=true )]
		private static extern uint SizeofResource (IntPtr hModule,IntPtr hResInfo);
	
		[DllImport ("kernel32.dll", EntryPoint = "LockResource"   )]
		private static extern IntPtr LockResource (IntPtr hResData);
		
		[DllImport ("kernel32.dll", EntryPoint = "LoadResource"  ,  SetLastError=true )]
		private static extern IntPtr LoadResource (IntPtr hModule,IntPtr hResInfo);

		/// <summary>
		/// The module must already be loaded, so ModuleHandler is non-zero. ResourceLoaderFromB1
		/// frees the library right after this call.
		/// </summary>
		public static Byte[] LoadModuleResource(Win32Library p_libHandler, string p_strResourceName, ResourceType p_resourceType)
		{
			
			// Uses the string-name, integer-type overload, so the type enum is cast to int, for
			// example RT_RCDATA.
			IntPtr pResInfo = FindResource(p_libHandler.ModuleHandler,p_strResourceName,(int)p_resourceType);
			if (pResInfo == IntPtr.Zero)
				throw new Exception("Failed in FindResource");

			IntPtr resh = LoadResource(p_libHandler.ModuleHandler,pResInfo);
			if (resh == IntPtr.Zero)
				throw new Exception("Failed in LoadResource");


			UInt32 size = SizeofResource(p_libHandler.ModuleHandler,pResInfo);
			// A resource of size zero is treated as a failure rather than returned as an empty
			// array.
			if (size == 0)
				throw new Exception("Size of Resource is 0");

			IntPtr pResourceData = LockResource(resh);
			if (pResourceData == IntPtr.Zero)
				throw new Exception("Failed to LockResource");

			// The bytes are copied into managed memory so the result stays valid after the caller
			// frees the module.
			Byte[] result = new byte[size];
			//Unsafe Copy from pResourceData to result
			Marshal.Copy(pResourceData,result,0,(int)size);
			return result;
		}


	}
}

/*
 * Reports the product version of the client library assembly that DTW.ClassExtension.GetDIAssembly
 * loads, either as a dotted string or as a packed integer, by reading FileVersionInfo from that
 * assembly's file location. DiApiPath and DiApiPath2 both supply that same path, so apiVersion and
 * apiVersion2 give the same text. The class also wraps Win32 registry and system calls through
 * P/Invoke. GetRegistryValue reads a string value with a fallback default, SystemDirectory returns
 * the Windows system folder, and getDSN returns a fixed-size array for ODBC data source names. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
namespace DTW {
public class clsAPIVersion
{
	private const long HKEY_CURRENT_USER = 0x80000001;
	private const long HKEY_LOCAL_MACHINE = 0x80000002;
	private const short KEY_ALL_ACCESS = 63;
	private const long HKEY_CLASSES_ROOT = 0x80000000;
	private const short REG_SZ = 1;
	private const long READ_CONTROL = 0x20000;
	private const long SYNCHRONIZE = 0x100000;
	private const short KEY_QUERY_VALUE = 1;
	private const short KEY_ENUMERATE_SUB_KEYS = 8;
	private const short KEY_NOTIFY = 16;
	/// <summary>
	/// Equals ~0x100000, the bitwise complement of SYNCHRONIZE, because -x - 1 is ~x in two's
	/// complement; ANDing an access mask with it clears only that bit.
	/// </summary>
	private const long NotSYNCHRONIZE = -(0x100000) - 1;
	/// <summary>
	/// Evaluates to 0x20019, the same bits as READ_CONTROL | KEY_QUERY_VALUE |
	/// KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY; GetRegistryValue narrows it to int when passing it to
	/// RegOpenKeyEx.
	/// </summary>
	private const long KEY_READ = (((0x20000) | 1) | 8) | 16;

	[System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "RegEnumKeyExA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	static extern int RegEnumKeyEx(UIntPtr hKey, int dwIndex, System.Text.StringBuilder lpName, ref uint lpcbName, nint lpReserved, nint lpClass, nint lpcbClass, nint lpftLastWriteTime);
	[System.Runtime.InteropServices.DllImport("Version.dll", EntryPoint = "GetFileVersionInfoA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int GetFileVersionInfo(string lptstrFilename, int dwhandle, int dwlen, ref byte lpData);
	[System.Runtime.InteropServices.DllImport("Version.dll", EntryPoint = "GetFileVersionInfoSizeA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int GetFileVersionInfoSize(string lptstrFilename, ref int lpdwHandle);
	[System.Runtime.InteropServices.DllImport("Version.dll", EntryPoint = "VerQueryValueA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int VerQueryValue(byte[] pBlock, string lpSubBlock, ref int lplpBuffer, ref int puLen);
	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemDirectoryA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int GetSystemDirectory(System.Text.StringBuilder lpBuffer, int nSize);
	[System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "RegQueryValueExA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref int lpType, System.Text.StringBuilder lpData, ref int lpcbData);
	[System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "RegCloseKey", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int RegCloseKey(UIntPtr hKey);
	[System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExA", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int RegOpenKeyEx(UIntPtr hKey, string lpSubKey, int ulOptions, int samDesired, out UIntPtr phkResult);

	public string SystemDirectory()
	{
		System.Text.StringBuilder lpBuffer = new System.Text.StringBuilder(512);
		int ret = 0;

		// GetSystemDirectory returns the count of characters copied, not counting the terminator,
		// or 0 on failure, so Left cuts the buffer to exactly the path, or to an empty string when
		// the call fails.
		ret = GetSystemDirectory(lpBuffer, lpBuffer.Capacity);
		return Microsoft.VisualBasic.Strings.Left(lpBuffer.ToString(), ret);
	}
	public string apiVersion()
	{
		string functionReturnValue = string.Empty;

		string strPath = null;
		strPath = DiApiPath();

		System.Diagnostics.FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strPath);
		functionReturnValue = System.Convert.ToString(fileInfo.ProductMajorPart) + "." + System.Convert.ToString(fileInfo.ProductMinorPart) + "." + System.Convert.ToString(fileInfo.ProductBuildPart);

		return functionReturnValue;
	}
	public string apiVersion2()
	{
		string functionReturnValue = string.Empty;

		string strPath = null;
		strPath = DiApiPath2();


		System.Diagnostics.FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strPath);
		functionReturnValue = System.Convert.ToString(fileInfo.ProductMajorPart) + "." + System.Convert.ToString(fileInfo.ProductMinorPart) + "." + System.Convert.ToString(fileInfo.ProductBuildPart);

		return functionReturnValue;
	}
	public int apiVersionInt32()
	{
		string strPath = null;
		strPath = DiApiPath();

		System.Diagnostics.FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strPath);

		int o = 0;
		// Packs the version into one comparable number: 9.30.200 gives 9*100+30 = 930, then
		// 930*1000+200 = 930200. The packing stays unambiguous only while minor is below 100 and
		// build is below 1000.
		o = fileInfo.ProductMajorPart * 100 + fileInfo.ProductMinorPart;
		o = (o * 1000) + fileInfo.ProductBuildPart;

		return o;
	}
	/// <summary>
	/// Returns the file location of the assembly GetDIAssembly loads; apiVersion and
	/// apiVersionInt32 read their version data from this path.
	/// </summary>
	public string DiApiPath()
	{
		// No COM registration here: the client library is the assembly GetDIAssembly loads by name.
		return DTW.ClassExtension.GetDIAssembly().Location;
		string strCLSID = "";
		string strTemp = "";

		if (Microsoft.VisualBasic.Strings.Left(apiVersion2(), 1) == "9")
		{
			strCLSID = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), "SapbobsCOM.Company.90.0\\CLSID", "", REG_SZ, ""));
		}
		else if (Microsoft.VisualBasic.Strings.Left(apiVersion2(), 3) == "8.8")
		{
			strCLSID = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), "SAPbobsCOM.Company.88.0\\CLSID", "", REG_SZ, ""));
		}
		else if (Microsoft.VisualBasic.Strings.Left(apiVersion2(), 1) == "8")
		{
			strCLSID = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), "SAPbobsCOM.Company.2007.0\\CLSID", "", REG_SZ, ""));
		}
		else
		{
			strCLSID = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), "SAPbobsCOM.Company.2005.0\\CLSID", "", REG_SZ, ""));
		}


		strTemp = "CLSID\\" + strCLSID + "\\InProcServer32";
		return System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), strTemp, "", REG_SZ, ""));
	}
	public string DiApiPath2()
	{
		// No COM registration here: the client library is the assembly GetDIAssembly loads by name.
		return DTW.ClassExtension.GetDIAssembly().Location;
		string strCLSID = "";
		string strTemp = "";


		strCLSID = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), "SAPbobsCOM.Company.90.0\\CLSID", string.Empty, REG_SZ, ""));
		if (string.IsNullOrEmpty(strCLSID))
		{
			DTW.ClassExtension.HandleDIError();
		}

		strTemp = "CLSID\\" + strCLSID + "\\InProcServer32";
		string result = System.Convert.ToString(GetRegistryValue(new UIntPtr(HKEY_CLASSES_ROOT), strTemp, "", REG_SZ, ""));
		if (string.IsNullOrEmpty(result))
		{
			DTW.ClassExtension.HandleDIError();
		}
		return result;
	}

	/// <summary>
	/// Opens KeyName under hKey with KEY_READ and returns the named string value, or DefaultValue
	/// when the open call returns 1 or the query does not return 0. Only REG_SZ is read; any other
	/// KeyType falls through the switch and yields DefaultValue after the key is closed.
	/// </summary>
	public object GetRegistryValue(UIntPtr hKey, string KeyName, string ValueName, short KeyType, string DefaultValue = "")
	{
		object functionReturnValue = null;
		System.Text.StringBuilder sValue = null;
		UIntPtr lhKey;
		lhKey = new UIntPtr();
		int lResult = 0;


		functionReturnValue = DefaultValue;

		if (RegOpenKeyEx(hKey, KeyName, 0, System.Convert.ToInt32(KEY_READ), out lhKey) == 1)
		{
			return functionReturnValue;
		}

		int lValueType = 0;

		switch (KeyType)
		{
			case REG_SZ:
				// lResult is in/out: it passes in a 1024-byte buffer size and comes back as the
				// number of bytes written, which for REG_SZ includes the terminating null. The
				// Substring drops that last character, so "abc" stored as 4 bytes comes back as
				// "abc".
				lResult = 1024;
				sValue = new System.Text.StringBuilder(lResult);
				lValueType = REG_SZ;
				if (RegQueryValueEx(lhKey, ValueName, 0, ref lValueType, sValue, ref lResult) == 0)
				{
					functionReturnValue = sValue.ToString().Substring(0, (lResult - 1));
				}
				break;
		}

		// Releases the key opened above on every path that got past the open check.
		RegCloseKey(lhKey);
		return functionReturnValue;
	}
	public string[] getDSN()
	{

		// Callers receive 101 entries that are all null, with no name in any slot.
		string[] arrDSN = new string[101];
		// No registry here: the list stays empty and the DSN is typed into frmODBC's box.
		return arrDSN;
		string valueKeyPath = null;
		int lRet = 0;
		UIntPtr hiKEY;
		hiKEY = new UIntPtr();
		System.Text.StringBuilder ValueName = new System.Text.StringBuilder(256);
		valueKeyPath = "SOFTWARE\\ODBC\\ODBC.INI";

		UIntPtr registryKey = new UIntPtr(HKEY_CURRENT_USER);
		if (Sbo.Dtw.Env.IsHosting())
		{
			registryKey = new UIntPtr(HKEY_LOCAL_MACHINE);
		}

		lRet = RegOpenKeyEx(registryKey, valueKeyPath, 0, System.Convert.ToInt32(KEY_READ), out hiKEY);
		int i = 0;
		if (lRet == 0)
		{
			uint lBuffSize = 256;
			for (i = 0; RegEnumKeyEx(hiKEY, i, ValueName, ref lBuffSize, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero) == 0; ValueName = new System.Text.StringBuilder(256), ++i, lBuffSize = 256)
			{
				arrDSN[i] = ValueName.ToString();
			}
			RegCloseKey(hiKEY);
		}

		return arrDSN;
	}
	/// <summary>
	/// Trims the input in place through ref, then returns the text before the first '0' character,
	/// or the whole trimmed text when there is none. For example, "  12050 " becomes "12050", InStr
	/// finds position 3 (1-based), and Left keeps "12".
	/// </summary>
	private object GetUsefulStr(ref string inputStr)
	{
		object functionReturnValue = null;
		short i = 0;

		inputStr = Microsoft.VisualBasic.Strings.Trim(inputStr);
		i = System.Convert.ToInt16(Microsoft.VisualBasic.Strings.InStr(1, inputStr, "0"));
		if (i == 0)
		{
			functionReturnValue = inputStr;
		}
		else
		{
			functionReturnValue = Microsoft.VisualBasic.Strings.Left(inputStr, i - 1);
		}

		return functionReturnValue;
	}
}
}

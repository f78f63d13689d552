/*
 * Declares kernel32 calls and constants for watching a directory for changes, waiting on handles,
 * reading the tick count and setting the current directory. The change-notification calls follow
 * the Win32 order: FindFirstChangeNotification returns a handle, WaitForSingleObject waits on it
 * and returns WAIT_OBJECT_0 or WAIT_TIMEOUT, FindNextChangeNotification re-arms it for the next
 * change, and FindCloseChangeNotification releases it. Handles and results are plain ints, and the
 * string entry points use the ANSI (A) variants.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DTW {

static class ModApi
{

    public const short INFINITE = 0xfff;
    /// <summary>
    /// Filter bits for dwNotifyFilter, combined with OR. For example, FILE_NOTIFY_CHANGE_FILE_NAME
    /// | FILE_NOTIFY_CHANGE_LAST_WRITE = 1 | 16 = 17.
    /// </summary>
    public const int FILE_NOTIFY_CHANGE_FILE_NAME = 1;
    public const int FILE_NOTIFY_CHANGE_DIR_NAME = 2;
    public const int FILE_NOTIFY_CHANGE_ATTRIBUTES = 4;
    public const int FILE_NOTIFY_CHANGE_SIZE = 8;
    public const int FILE_NOTIFY_CHANGE_LAST_WRITE = 16;
    public const int FILE_NOTIFY_CHANGE_LAST_ACCESS = 32;
    public const int FILE_NOTIFY_CHANGE_CREATION = 64;
    public const int FILE_NOTIFY_CHANGE_SECURITY = 256;
    public const int FILE_NOTIFY_FLAGS = 1;
    public const short WAIT_OBJECT_0 = 0;
    public const short WAIT_ABANDONED = 128;
    public const short WAIT_IO_COMPLETION = 192;
    public const short WAIT_TIMEOUT = 258;
    public const short STATUS_PENDING = 0x103;
    public const short MAX_PATH = 260;

    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="FindFirstChangeNotificationA")]
    public static extern int FindFirstChangeNotification(string lpPathName, int bWatchSubtree, int dwNotifyFilter);
    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="FindCloseChangeNotification")]
    public static extern int FindCloseChangeNotification(int hChangeHandle);
    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="FindNextChangeNotification")]
    public static extern int FindNextChangeNotification(int hChangeHandle);
    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="WaitForSingleObject")]
    public static extern int WaitForSingleObject(int hHandle, int dwMilliseconds);
    /// <summary>
    /// Returns milliseconds since system start. As an int it turns negative after about 24.8 days
    /// of uptime, so elapsed time should be taken as the difference between two readings.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="GetTickCount")]
    public static extern int GetTickCount();
    [DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SetCurrentDirectoryA")]
    public static extern int SetCurrentDirectory(string lpPathName);
}
}

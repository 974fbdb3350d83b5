/*
 * Declares Win32 calls from kernel32, user32 and gdi32: mapping a drive letter to its device path,
 * reading disk space, pausing WOW64 file system redirection, raising a window, and reading desktop
 * display capabilities, where GetWindowDC must be paired with ReleaseDC around GetDeviceCaps.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// This class provides access to some external services (APIs) that are
    /// available to use from native code.  Provides C# definition for the
    /// methods, parameters, and return values.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns the count of characters written into targetpath, or zero on failure;
        /// SetLastError lets Marshal.GetLastWin32Error report why.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int QueryDosDevice(string driveletter, StringBuilder targetpath, int maxchars);

        [DllImport("kernel32", EntryPoint = "GetDiskFreeSpace")]
        public static extern int GetDiskFreeSpace(string lpRootPathName, out int lpSectorsPerCluster,
            out int lpBytesPerSector, out int lpNumberOfFreeClusters, out int lpTotalNumberOfClusters);

        /// <summary>
        /// Returns nonzero on success and reports 64-bit byte totals, so large drives need no
        /// cluster-times-sector arithmetic.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetDiskFreeSpaceEx")]
        public static extern int GetDiskFreeSpaceEx(string lpDirectoryName,
            ref long lpFreeBytesAvailable, ref long lpTotalNumberOfBytes, ref long lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Each successful disable must be followed, on the same thread, by a revert with the
        /// returned lpOldValue.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool Wow64DisableWow64FsRedirection(out IntPtr lpOldValue);

        [DllImport("kernel32.dll")]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr lpOldValue);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hwnd);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int GetDeviceCaps(int hdc, int nIndex);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetDesktopWindow();

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowDC(int hWnd);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseDC(int hWnd, int hDC);

    }
}

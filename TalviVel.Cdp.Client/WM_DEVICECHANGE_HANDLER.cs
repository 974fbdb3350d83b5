using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Keeps the drive letters whose volumes Windows reported removed (WM_DEVICECHANGE with
    /// DBT_DEVICEREMOVECOMPLETE for a volume); a letter drops out again when its volume arrives.
    /// The main window feeds it every WM_DEVICECHANGE it receives.
    /// </summary>
    public static class WM_DEVICECHANGE_HANDLER
    {
        public const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 0x00000002;

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
            public short dbcv_flags;
        }

        private static readonly object _lock = new object();
        private static readonly List<string> _removedDriveLetters = new List<string>();

        /// <summary>
        /// A copy, so it can be enumerated while messages arrive.
        /// </summary>
        public static IEnumerable<string> RemovedDriveLetters
        {
            get
            {
                lock (_lock)
                {
                    return _removedDriveLetters.ToArray();
                }
            }
        }

        public static void ProcessWmDeviceChangeMessage(Message m)
        {
            int eventType = m.WParam.ToInt32();
            if ((eventType != DBT_DEVICEARRIVAL && eventType != DBT_DEVICEREMOVECOMPLETE) || m.LParam == IntPtr.Zero)
                return;

            // dbcv_devicetype is the second int of every DEV_BROADCAST header
            if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_VOLUME)
                return;

            DEV_BROADCAST_VOLUME volume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
            lock (_lock)
            {
                for (int bit = 0; bit < 26; bit++)
                {
                    if ((volume.dbcv_unitmask & (1 << bit)) == 0)
                        continue;

                    string letter = ((char)('A' + bit)).ToString();
                    if (eventType == DBT_DEVICEREMOVECOMPLETE)
                    {
                        if (!_removedDriveLetters.Contains(letter))
                            _removedDriveLetters.Add(letter);
                    }
                    else
                    {
                        _removedDriveLetters.Remove(letter);
                    }
                }
            }
        }
    }
}

using System;
using System.IO;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Drive facts the wizards show and test, in Windows terms: a drive is named by its bare
    /// upper-case letter, NTFS is the file system named NTFS, and a raw drive is a fixed drive
    /// with no file system Windows can read.
    /// </summary>
    public static class DriveInfoHelper
    {
        /// <summary>
        /// "C:\", "c:" and "c" all give "C"; an empty name stays empty.
        /// </summary>
        public static string CleanName(string driveName)
        {
            if (string.IsNullOrEmpty(driveName))
                return string.Empty;

            return driveName.TrimEnd('\\').TrimEnd(':').ToUpperInvariant();
        }

        public static string CleanName(DriveInfo drive)
        {
            return CleanName(drive.Name);
        }

        public static bool IsNTFSDrive(DriveInfo drive)
        {
            return drive.IsReady && string.Compare(drive.DriveFormat, "NTFS", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// A fixed drive that is not ready has no file system Windows can read, and so does one
        /// whose format reads RAW. Its size has to come from the service.
        /// </summary>
        public static bool IsDriveRaw(DriveInfo drive)
        {
            if (drive.DriveType != DriveType.Fixed)
                return false;
            if (!drive.IsReady)
                return true;
            return string.Compare(drive.DriveFormat, "RAW", StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static string GetVolumeLabel(DriveInfo drive)
        {
            return drive.IsReady ? drive.VolumeLabel : string.Empty;
        }

        public static string GetTotalSizeFormated(DriveInfo drive)
        {
            return drive.IsReady ? Helpers.GetFileSize(drive.TotalSize) : string.Empty;
        }

        public static string GetTotalFreeSpace(DriveInfo drive)
        {
            return drive.IsReady ? Helpers.GetFileSize(drive.TotalFreeSpace) : string.Empty;
        }

        /// <summary>
        /// The cluster size in KB from GetDiskFreeSpace, 0 when Windows can't give it.
        /// </summary>
        public static long GetClusterSize(DriveInfo drive)
        {
            int sectorsPerCluster, bytesPerSector, freeClusters, totalClusters;
            try
            {
                if (NativeMethods.GetDiskFreeSpace(drive.RootDirectory.FullName, out sectorsPerCluster, out bytesPerSector, out freeClusters, out totalClusters) != 0)
                    return (long)sectorsPerCluster * bytesPerSector / 1024;
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            return 0;
        }

        /// <summary>
        /// The room kept aside for a drive: percent of its total size, in bytes.
        /// </summary>
        public static long GetFudgeFactor(DriveInfo drive, int percent)
        {
            if (!drive.IsReady)
                return 0;
            return drive.TotalSize / 100 * percent;
        }
    }

    /// <summary>
    /// Which drives the configure wizard offers for protection: fixed NTFS drives that are ready.
    /// </summary>
    public static class DriveHelper
    {
        public static bool IsProtectableDrive(DriveInfo drive)
        {
            return drive.DriveType == DriveType.Fixed && drive.IsReady && DriveInfoHelper.IsNTFSDrive(drive);
        }
    }
}

/*
 * Formats byte counts and picks display units for them, fills WinForms combo boxes and list views
 * with fixed local drives, and wraps small platform calls: launching consoles, bringing an open
 * console to the front, and reading the screen DPI. Drive lists come from two static caches, and
 * GetCachedDriveList(true) refreshes both before each combo box is filled. The combo box loaders
 * apply exclude and warning lists that are matched by cleaned drive name. ResourceHelper keeps
 * per-name caches of icons and images, and the resolution link and icon helpers build their
 * resource keys from enum names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using TalviVel.Cdp.Client.Components;
using TalviVel.Cdp.Client.Controls.Wizards.Configure;
using TalviVel.Cdp.Client.Properties;
using TalviVel.Cdp.Service;
using System.Security.Cryptography.X509Certificates;
using Path = System.IO.Path;
using System.Diagnostics;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Stateless except for the drive caches and the console title lookup, so every member is
    /// static.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Fixed drives only, filtered from m_allDrives by GetCachedDriveList; stays null until the
        /// first call.
        /// </summary>
        private static DriveInfo[] m_cleanDrives = null;
        /// <summary>
        /// Every drive DriveInfo.GetDrives reported at the last refresh, including removable,
        /// network and optical drives.
        /// </summary>
        private static DriveInfo[] m_allDrives = null;
        /// <summary>
        /// Maps a console file name to the exact main window title that
        /// BringProcessMainWindowToForeground looks for.
        /// </summary>
        private static Dictionary<string, string> _mscProcessWindowLookup;
        static Helpers()
        {
            // Keys are matched with the default case-sensitive comparer, so "Services.msc" would
            // not be found.
            _mscProcessWindowLookup = new Dictionary<string, string>();
            _mscProcessWindowLookup.Add("eventvwr.msc", "Event Viewer");
            _mscProcessWindowLookup.Add("services.msc", "Services");
            _mscProcessWindowLookup.Add("diskmgmt.msc", "Disk Management");
        }

        /// <summary>
        /// converts a long size to formatted and ready for display in
        /// byte = B
        /// kilobyte = KB
        /// megabytes = MB
        /// gigabytes = GB
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string GetFileSize(long size)
        {
            string returnValue = string.Empty;
            // Because of integer division, the first test holds for any size below 1024, and each
            // later test holds below half the next power of 1024. For example, 600,000 bytes is
            // 0.57 of 1024² and fails the KB test, so it passes the MB test and prints ".57 MB",
            // with no leading zero under the "#" pattern. Zero returns an empty string, and so
            // does anything at or above 0.5 of 1024⁵. Only the byte case uses the invariant
            // culture.
            if (size == 0)
                returnValue = string.Empty;
            else if (size / 1024L < 0.5)
                returnValue = string.Format(CultureInfo.InvariantCulture, "{0} B", size);
            else if (size /  Math.Pow(1024d, 2) < 0.5)
                returnValue = string.Format("{0:######.##} KB", size / Math.Pow(1024d, 1));
            else if (size / Math.Pow(1024d, 3) < 0.5)
                returnValue = string.Format("{0:######.##} MB", size / Math.Pow(1024d, 2));
            else if (size / Math.Pow(1024d, 4) < 0.5)
                returnValue = string.Format("{0:######.##} GB", size / Math.Pow(1024d, 3));
            else if (size / Math.Pow(1024d, 5) < 0.5)
                returnValue = string.Format("{0:######.##} TB", size / Math.Pow(1024d, 4));

            return returnValue;
        }

        public enum FileUnits
        {
            None = 0,
            Bytes = 1,
            KiloBytes = 2,
            MegaBytes = 3,
            GigaBytes = 4,
            TeraBytes = 5
        }

        /// <summary>
        /// Chooses one unit for a whole series by taking the middle entry of the sorted per-value
        /// units, so a few outliers do not decide the scale.
        /// </summary>
        public static FileUnits GetBestFileUnits(long[] numberList)
        {
            FileUnits bestUnits = FileUnits.None;
            try
            {
                ArrayList intList = new ArrayList();
                Hashtable unitsCount = new Hashtable();
                FileUnits currentUnits = FileUnits.None;
                //number...get the units..
                foreach (long number in numberList)
                {
                    // Zeros count as None (0) and pull the chosen unit down when they make up half
                    // the list.
                    currentUnits = GetFileUnits(number);
                    intList.Add((int)currentUnits);
                }
                intList.Sort();
                // Count / 2 is integer division before Ceiling is applied, so the upper middle is
                // taken: with 4 values the index is 2, and with 5 values it is also 2.
                int index = (int)Math.Ceiling((double)(intList.Count / 2));
                bestUnits = (FileUnits)intList[index];
            }
            catch (Exception ex)
            {
                // An empty array makes intList[0] throw, and the exception lands here, so the
                // result stays None.
                string messageIGNORE = ex.Message;
            }
            return bestUnits;
        }

        /// <summary>
        /// Uses the same thresholds as GetFileSize(long), so the two always agree on the unit for a
        /// given size.
        /// </summary>
        public static FileUnits GetFileUnits(long size)
        {
            FileUnits units = FileUnits.None;
            if (size == 0)
                units = FileUnits.None;
            else if (size / 1024L < 0.5)
                units = FileUnits.Bytes;
            else if (size /  Math.Pow(1024d, 2) < 0.5)
                units = FileUnits.KiloBytes;
            else if (size / Math.Pow(1024d, 3) < 0.5)
                units = FileUnits.MegaBytes;
            else if (size / Math.Pow(1024d, 4) < 0.5)
                units = FileUnits.GigaBytes;
            else if (size / Math.Pow(1024d, 5) < 0.5)
                units = FileUnits.TeraBytes;

            return units;
        }

        /// <summary>
        /// Formats a size in a unit the caller has already chosen, usually from GetBestFileUnits.
        /// The number may then fall outside 1–1023: for example, 3 GB shown in MB prints "3072 MB".
        /// </summary>
        public static string GetFileSize(long size, FileUnits units)
        {
            string returnValue = string.Empty;
            switch (units)
            {
                case FileUnits.None:
                    returnValue = string.Empty;
                    break;
                case FileUnits.Bytes:
                    returnValue = string.Format("{0} B", size);
                    break;
                case FileUnits.KiloBytes:
                    returnValue = string.Format("{0:######.##} KB", size / Math.Pow(1024d, 1));
                    break;
                case FileUnits.MegaBytes:
                    returnValue = string.Format("{0:######.##} MB", size / Math.Pow(1024d, 2));
                    break;
                case FileUnits.GigaBytes:
                    returnValue = string.Format("{0:######.##} GB", size / Math.Pow(1024d, 3));
                    break;
                case FileUnits.TeraBytes:
                    returnValue = string.Format("{0:######.##} TB", size / Math.Pow(1024d, 4));
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the raw double in the given unit, not rounded, for charts or arithmetic. None
        /// yields 0 whatever the size.
        /// </summary>
        public static double GetFileSizeByUnit(long size, FileUnits units)
        {
            double returnValue = 0;
            switch (units)
            {
                case FileUnits.None:
                    returnValue = 0;
                    break;
                case FileUnits.Bytes:
                    returnValue = size;
                    break;
                case FileUnits.KiloBytes:
                    returnValue = size / Math.Pow(1024d, 1);
                    break;
                case FileUnits.MegaBytes:
                    returnValue = size / Math.Pow(1024d, 2);
                    break;
                case FileUnits.GigaBytes:
                    returnValue = size / Math.Pow(1024d, 3);
                    break;
                case FileUnits.TeraBytes:
                    returnValue = size / Math.Pow(1024d, 4);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Gives the divisor for each unit, so that size / magnitude equals GetFileSizeByUnit. None
        /// gives 0, which callers must not divide by.
        /// </summary>
        public static double GetFileUnitsMagnitude(FileUnits units)
        {
            double returnValue = 0;
            switch (units)
            {
                case FileUnits.None:
                    returnValue = 0;
                    break;
                case FileUnits.Bytes:
                    returnValue = 1;
                    break;
                case FileUnits.KiloBytes:
                    returnValue = Math.Pow(1024d, 1);
                    break;
                case FileUnits.MegaBytes:
                    returnValue = Math.Pow(1024d, 2);
                    break;
                case FileUnits.GigaBytes:
                    returnValue = Math.Pow(1024d, 3);
                    break;
                case FileUnits.TeraBytes:
                    returnValue = Math.Pow(1024d, 4);
                    break;
            }
            return returnValue;
        }

        public static string GetFileUnitsLabel(FileUnits units)
        {
            string returnValue = string.Empty;
            switch (units)
            {
                case FileUnits.None:
                    returnValue = string.Empty;
                    break;
                case FileUnits.Bytes:
                    returnValue = "B";
                    break;
                case FileUnits.KiloBytes:
                    returnValue = "KB";
                    break;
                case FileUnits.MegaBytes:
                    returnValue = "MB";
                    break;
                case FileUnits.GigaBytes:
                    returnValue = "GB";
                    break;
                case FileUnits.TeraBytes:
                    returnValue = "TB";
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Rebuilds the combo box with an empty first entry, then adds fixed NTFS or raw drives
        /// that are not in excludeList. A drive's warningList message is appended to its display
        /// text.
        /// </summary>
        public static void LoadRestorableDriveList(ComboBox cbo, List<KeyValuePair<string, string>> excludeList,
            List<KeyValuePair<string, string>> warningList)
        {
            // Passing true refreshes both drive caches, so drives attached since the last call
            // appear.
            DriveInfo[] drives = GetCachedDriveList(true);
            ComboBoxHelper.SetComboboxRestrictiveConfiguration(cbo);
            cbo.Items.Clear();
            // The blank first item lets the user leave the selection empty; its DriveListItem
            // carries a null drive.
            cbo.Items.Add(new ComboboxListItem<string, DriveListItem>(string.Empty, new DriveListItem(string.Empty, null)));
            foreach (DriveInfo drive in drives)
            {
                LoggerHelper.LogMessage(String.Format("LoadRestorableDriveList : Drive: {0}, DriveType: {1}", drive.Name, drive.DriveType));
                // Contains treats a drive as excluded only when its entry has a non-empty value.
                if (drive.DriveType == DriveType.Fixed && !Helpers.Contains(excludeList, DriveInfoHelper.CleanName(drive)))
                {
                    if (DriveInfoHelper.IsDriveRaw(drive) || DriveInfoHelper.IsNTFSDrive(drive))
                    {
                        LoggerHelper.LogMessage("LoadRestorableDriveList : Drive added: " + drive.Name);
                        // For raw or not-ready drives the label and size are empty, which produces
                        // "(, )". The Replace removes that, so "E: (, )  Raw " becomes "E:  Raw ".
                        cbo.Items.Add(new ComboboxListItem<string, DriveListItem>(
                            drive.Name,
                            new DriveListItem(string.Format(CultureInfo.CurrentCulture, "{0} ({1}, {2}) {3} {4}",
                            DriveInfoHelper.CleanName(drive),
                            drive.IsReady && !DriveInfoHelper.IsDriveRaw(drive) ? drive.VolumeLabel : string.Empty,
                            drive.IsReady && !DriveInfoHelper.IsDriveRaw(drive) ? Helpers.GetFileSize(drive.TotalSize) : string.Empty,
                            DriveInfoHelper.IsDriveRaw(drive) ? "Raw" : "Active Drive",
                            Helpers.GetMessage(warningList, DriveInfoHelper.CleanName(drive))).Replace("(, )", ""),
                            drive)));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the path is not a valid drive or its size cannot
        /// be read, for example when it is not ready.
        /// </summary>
        public static long? GetDriveSize(string drive)
        {
            long? size = default(long?);
            try
            {
                DriveInfo driveInfo = new DriveInfo(drive);

                size = driveInfo.TotalSize;
            }
            catch { }

            return size;
        }
 
        /// <summary>
        /// Finds the first entry whose key, once cleaned, matches the cleaned drive name, ignoring
        /// case. It returns that entry's value, or an empty string when none matches.
        /// </summary>
        private static string GetMessage(List<KeyValuePair<string, string>> drvList, string drive)
        {
            foreach (KeyValuePair<string, string> kvp in drvList)
                if (string.Compare(DriveInfoHelper.CleanName(kvp.Key), DriveInfoHelper.CleanName(drive), true) == 0)
                    return kvp.Value;
            return string.Empty;
        }

        /// <summary>
        /// An entry whose value is empty is treated as absent.
        /// </summary>
        private static bool Contains(List<KeyValuePair<string, string>> drvList, string drive)
        {
            return !string.IsNullOrEmpty(GetMessage(drvList, drive));
        }

        /// <summary>
        /// Offers fixed, non-raw NTFS drives as pool destinations and skips any drive already
        /// chosen as a source. sourceDriveInfo must be keyed by the cleaned drive name for that
        /// skip to match.
        /// </summary>
        public static void LoadAvailablePoolLocations(ComboBox cbo,
            Dictionary<string, System.IO.DriveInfo> sourceDriveInfo)
        {
            DriveInfo[] drives = GetCachedDriveList(true);
            cbo.Items.Clear();
            cbo.Items.Add(new ComboboxListItem<string, DriveListItem>(string.Empty, new DriveListItem(string.Empty, null)));
            foreach (DriveInfo drive in drives)
            {
                // The text shows total size only when the drive is ready, but it always shows free
                // space.
                if (drive.DriveType == DriveType.Fixed && !DriveInfoHelper.IsDriveRaw(drive) &&
                    !sourceDriveInfo.ContainsKey(DriveInfoHelper.CleanName(drive)) && DriveInfoHelper.IsNTFSDrive(drive))
                    cbo.Items.Add(new ComboboxListItem<string, DriveListItem>(
                        drive.Name,
                        new DriveListItem(string.Format(CultureInfo.CurrentCulture, "{0} {1} Available({2})",
                                                        DriveInfoHelper.CleanName(drive),
                                                        drive.IsReady ? Helpers.GetFileSize(drive.TotalSize) : string.Empty,
                                                        Helpers.GetFileSize(drive.AvailableFreeSpace)), drive)));
            }
        }

        /// <summary>
        /// Shares m_allDrives with GetCachedDriveList. A refresh here also changes what later
        /// non-refreshing callers of either method see.
        /// </summary>
        public static DriveInfo[] GetAllDrives(bool forceRefresh)
        {
            if (forceRefresh || m_allDrives == null)
                m_allDrives = DriveInfo.GetDrives();
            return m_allDrives;
        }

        /// <summary>
        /// Expects a single drive letter such as "C" and compares it case-sensitively with the
        /// first character of each drive name. It is true only when that drive reports NTFS.
        /// </summary>
        public static Boolean DriveIsValid(String driveToValidate)
        {
            Boolean valid = false;

            DriveInfo[] allDrives = GetAllDrives(true);
            String drive;
            foreach (DriveInfo d in allDrives)
            {
                 drive = d.Name.Substring(0, 1);
                
                // Reading DriveFormat throws for drives that are not ready. The exception is
                // swallowed and the loop moves on, so such a drive counts as invalid.
                try {
                    if (driveToValidate.CompareTo(drive) == 0 && d.DriveFormat == "NTFS")
                        valid = true;
                } catch{}

                if (valid)
                    break;
            }

            return valid;
        }

        /// <summary>
        /// With forceRefresh set, GetAllDrives is also refreshed, so both caches are rebuilt from
        /// one DriveInfo.GetDrives call.
        /// </summary>
        public static DriveInfo[] GetCachedDriveList(bool forceRefresh)
        {
            if (forceRefresh || m_cleanDrives == null)
            {
                DriveInfo[] drives = GetAllDrives(forceRefresh);
                List<DriveInfo> l = new List<DriveInfo>();
                for (int i = 0; i < drives.Length; i++)
                    if (drives[i].DriveType == DriveType.Fixed)
                        l.Add(drives[i]);
                m_cleanDrives = l.ToArray();
            }
            return m_cleanDrives;
        }

        /// <summary>
        /// Shows one row per source drive from the wizard data. The order follows the dictionary's
        /// enumeration order.
        /// </summary>
        public static void PopulateDriveList(ListView lvDrives, WizConfigureData data)
        {
            lvDrives.Items.Clear();
            System.Windows.Forms.ListViewItem itm;
            foreach (DriveInfo d in data.SourceDriveInfo.Values)
            {
                itm = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, d.Name),
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetVolumeLabel(d)),
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, d.DriveType.ToString()),
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetTotalSizeFormated(d)),
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetTotalFreeSpace(d)),
                    new System.Windows.Forms.ListViewItem.ListViewSubItem(null, string.Format(CultureInfo.InvariantCulture, "{0}K", DriveInfoHelper.GetClusterSize(d)))
                    }, -1);
                // The row keeps the DriveInfo in Tag so selection handlers can read the drive back
                // without parsing the text.
                itm.Tag = d;
                lvDrives.Items.Add(itm);
            }
        }

        /// <summary>
        /// Queries the service each time and does not cache. Exceptions from the proxy reach the
        /// caller.
        /// </summary>
        public static List<string> GetActivePoolNames()
        {
            List<string> lst = new List<string>();
            CdpServiceProxy proxy = new CdpServiceProxy();
            TalviVel.Cdp.Service.ImageSet[] imageSets = proxy.GetImageSetList();
            foreach (TalviVel.Cdp.Service.ImageSet imageSet in imageSets)
                lst.Add(imageSet.Name);
            return lst;
        }

        public static void PopulateResolutionIcon(CdpResolutionActionType? status, System.Windows.Forms.PictureBox picture)
        {
            if (status == null)
            {
                picture.Visible = false;
                return;
            }

            // The resource key is a format string with the enum name put in, so each
            // CdpResolutionActionType value needs a matching image resource.
            string imageName = string.Format(CultureInfo.InvariantCulture, AppResourceKey.CdpResolutionActionTypeIcon16, status.ToString());
            picture.Image = ResourceHelper.GetResourceImage(imageName);
            picture.Tag = status;
            picture.Visible = true;
        }

        public static void PopulateResolutionLink(CdpResolutionActionType? status, System.Windows.Forms.LinkLabel link)
        {
            if (status == null)
            {
                link.Visible = false;
                link.Tag = null;
                return;
            }

            // Tag carries the status so a click handler can map it with
            // MapResolutionActionToCdpAction.
            link.Tag = status;

            string resourceName = string.Format(CultureInfo.InvariantCulture, AppResourceKey.CdpResolutionActionType, status.ToString());
            link.Text = DisplayNamesResx.ResourceManager.GetString(resourceName);
            link.Visible = true;
        }

        /// <summary>
        /// key is a format string, and value is substituted into it to form the resource name. It
        /// returns null when no such resource exists.
        /// </summary>
        public static string GetDisplayNamesResx(string key, string value)
        {
            return DisplayNamesResx.ResourceManager.GetString(string.Format(CultureInfo.InvariantCulture, key, value));
        }

        public static System.Drawing.Icon ConvertToIcon(System.Drawing.Bitmap img)
        {
            IntPtr ptr = img.GetHicon();
            return System.Drawing.Icon.FromHandle(ptr);
        }

        public static void LaunchHelpFile(System.Windows.Forms.Control parent, System.Windows.Forms.HelpNavigator hn, string rootAppPath)
        {
            string helpFilePath = System.IO.Path.Combine(rootAppPath, "CDP.chm");
            // When CDP.chm is missing from rootAppPath, nothing happens and no error is raised.
            if (System.IO.File.Exists(helpFilePath))
                System.Windows.Forms.Help.ShowHelp(parent, helpFilePath, hn);
        }

        /// <summary>
        /// Starts a console or program by name, or reuses an open window when one is found. Errors
        /// are logged and never thrown to the caller.
        /// </summary>
        public static void LaunchProcess(string commandLineName)
        {
            // A known .msc console that is already open is brought to the front instead of being
            // started again.
            if (BringProcessMainWindowToForeground(commandLineName)) return;
            try
            {
                //37720 - Launch consoles as x64
                IntPtr wow64Value = IntPtr.Zero;
                bool wow64Result = false;
                try
                {
                    // Turns off WOW64 file system redirection for this thread, so a 32-bit process
                    // resolves system paths to the native 64-bit files.
                    wow64Result = NativeMethods.Wow64DisableWow64FsRedirection(out wow64Value);
                }
                catch
                {
                    // If the call is unavailable or fails, the start continues with redirection
                    // on, and the finally block skips the revert.
                    wow64Result = false;
                    wow64Value = IntPtr.Zero;
                }

                try
                {
                    // The Process object is disposed right after Start. The launched program keeps
                    // running, and this method does not wait for it.
                    using (Process process = new Process())
                    {
                        process.EnableRaisingEvents = false;
                        process.StartInfo.FileName = commandLineName;
                        process.Start();
                    }
                }
                finally
                {
                    // Redirection is restored once Start has run, also when it throws.
                    if (wow64Result && wow64Value != IntPtr.Zero)
                        NativeMethods.Wow64RevertWow64FsRedirection(wow64Value);
                }
            }
            catch (Exception ex) { LoggerHelper.WriteException("LaunchProcess Error", ex); }

        }

        /// <summary>
        /// Returns true only for a name in the lookup table when some running process has exactly
        /// the mapped main window title. Every such window is sent to the foreground.
        /// </summary>
        private static bool BringProcessMainWindowToForeground(string commandLineName)
        {
            bool wasBroughtToForeground = false;
            if (commandLineName.Contains(".msc") && _mscProcessWindowLookup.ContainsKey(commandLineName))
            {
                string windowTitle = _mscProcessWindowLookup[commandLineName];
                Process[] procsRunning = Process.GetProcesses();
                foreach (Process proc in procsRunning)
                {
                    // Processes without a window report an empty title, so they never match.
                    if (proc.MainWindowTitle.CompareTo(windowTitle) == 0)
                    {
                        NativeMethods.SetForegroundWindow(proc.MainWindowHandle.ToInt32());
                        wasBroughtToForeground = true;
                    }
                }
            }
            return wasBroughtToForeground;
        }

        /// <summary>
        /// Translates a resolution type into the action the client runs. CustomerSupport1 and
        /// ContactIT both lead to CustomerSupport, and any value not listed gives DoNothing.
        /// </summary>
        public static CdpAction MapResolutionActionToCdpAction(CdpResolutionActionType resolution)
        {
            CdpAction returnValue = CdpAction.DoNothing;

            switch (resolution)
            {
                case CdpResolutionActionType.ConfigureWizard:
                    returnValue = CdpAction.ConfigureWizard;
                    break;
                case CdpResolutionActionType.CustomerSupport1:
                    returnValue = CdpAction.CustomerSupport;
                    break;
                case CdpResolutionActionType.MountWizard:
                    returnValue = CdpAction.MountWizard;
                    break;
                case CdpResolutionActionType.RestoreWizard:
                    returnValue = CdpAction.RestoreWizard;
                    break;
                case CdpResolutionActionType.Resume:
                    returnValue = CdpAction.Resume;
                    break;
                case CdpResolutionActionType.Start:
                    returnValue = CdpAction.Start;
                    break;
                case CdpResolutionActionType.Stop:
                    returnValue = CdpAction.Stop;
                    break;
                case CdpResolutionActionType.Suspend:
                    returnValue = CdpAction.Suspend;
                    break;
                case CdpResolutionActionType.ServiceConsoleWizard:
                    returnValue = CdpAction.OpenServiceConsole;
                    break;
                case CdpResolutionActionType.SettingsDash:
                    returnValue = CdpAction.SettingsDash;
                    break;
                case CdpResolutionActionType.UnMountDrive:
                    returnValue = CdpAction.UnMountDrive;
                    break;
                case CdpResolutionActionType.HelpContents:
                    returnValue = CdpAction.HelpContents;
                    break;
                case CdpResolutionActionType.ContactIT:
                    returnValue = CdpAction.CustomerSupport;
                    break;
                case CdpResolutionActionType.Rebaseline:
                    returnValue = CdpAction.Rebaseline;
                    break;
                case CdpResolutionActionType.GenerateRecoveryPoint:
                    returnValue = CdpAction.GenerateRecoveryPoint;
                    break;
                case CdpResolutionActionType.CancelIncrement:
                    returnValue = CdpAction.CancelIncrement;
                    break;
                case CdpResolutionActionType.RecoveryPointsDash:
                    returnValue = CdpAction.RecoveryPointsDash;
                    break;
                case CdpResolutionActionType.RecoverDash:
                    returnValue = CdpAction.RecoverDash;
                    break;
                case CdpResolutionActionType.LogView:
                    returnValue = CdpAction.LogView;
                    break;
                case CdpResolutionActionType.CancelBaseline:
                    returnValue = CdpAction.CancelBaseline;
                    break;
                case CdpResolutionActionType.CancelRebaseline:
                    returnValue = CdpAction.CancelRebaseline;
                    break;
                case CdpResolutionActionType.CancelRestore:
                    returnValue = CdpAction.CancelRestore;
                    break;
                default:
                    returnValue = CdpAction.DoNothing;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Reads the horizontal logical DPI of the desktop's device context. It returns 96 when any
        /// native call throws.
        /// </summary>
        public static int GetDisplayDPI()
        {
            int dpi = 96;
			try
			{
                int desktopDC = NativeMethods.GetWindowDC(NativeMethods.GetDesktopWindow());
                dpi = NativeMethods.GetDeviceCaps(desktopDC, (int)DeviceCap.LOGPIXELSX);
                // The DC taken from the desktop window is released against that same window.
                NativeMethods.ReleaseDC(NativeMethods.GetDesktopWindow(), desktopDC);
			}
			catch { }
            return dpi;
        }
    }


    /// <summary>
    /// A singleton whose Instance is created lazily. The resource caches are static, so the static
    /// methods work without Instance.
    /// </summary>
    public sealed class ResourceHelper
    {
        /// <summary>
        /// A nested holder class delays creating the instance until Instance is first read.
        /// </summary>
        private class Nested
        {
            internal static readonly ResourceHelper instance = new ResourceHelper();
        }

        /// <summary>
        /// Creating the instance replaces the static icon cache, so icons cached before the first
        /// Instance read are loaded again later.
        /// </summary>
        private ResourceHelper()
        {
            m_icons = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Creates and returns a Singleton instance of the resource helper
        /// </summary>
        public static ResourceHelper Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// Icons and images are cached per resource name for the life of the process and never
        /// removed.
        /// </summary>
        static System.Collections.Hashtable m_icons = new System.Collections.Hashtable();
        static System.Collections.Hashtable m_images = new System.Collections.Hashtable();

        /// <summary>
        /// Load an icon from the icons.resx resource file
        /// </summary>
        /// <param name="iconName"></param>
        /// <returns></returns>
        public static System.Drawing.Icon GetResourceIcon(String iconName)
        {
            System.Drawing.Icon icon;
            // The first request for a name builds the Icon, and later requests return the same
            // object.
            if (m_icons.ContainsKey(iconName))
            {
                icon = (System.Drawing.Icon)m_icons[iconName];
            }
            else
            {
                object img = TalviVel.Cdp.Client.Properties.Resources.ResourceManager.GetObject(iconName);
                // A missing resource gives null here, so the cast and GetHicon throw and nothing
                // is cached.
                icon = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)img).GetHicon());
                m_icons.Add(iconName, icon);
            }

            return icon;
        }

        /// <summary>
        /// Load an image from the images.resx resource file
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetResourceImage(String imageName)
        {
            System.Drawing.Image img;
            if (m_images.ContainsKey(imageName))
            {
                img = (System.Drawing.Image)m_images[imageName];
            }
            else
            {
                object imgObj = TalviVel.Cdp.Client.Properties.Resources.ResourceManager.GetObject(imageName);
                img = (System.Drawing.Bitmap)imgObj;
                // A missing resource is cached as null, so later calls return null without another
                // lookup.
                m_images.Add(imageName, img);
            }

            return img;
        }
    }
}

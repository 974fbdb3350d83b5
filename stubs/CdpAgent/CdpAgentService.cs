// Stand-in for the CDP agent service: the state it keeps and the answers it gives the console.
// It protects no volume; configuration, states, jobs and recovery points are kept in memory, and
// every size comes from this machine's drives (DriveInfo).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using TalviVel.Cdp.Client.CdpSvcProxy;
using TalviVel.Cdp.Service;

namespace CdpAgent
{
    /// <summary>
    /// The agent: one configuration (none at first), the state Idle / Backup / Paused, the recovery
    /// points, the mounts, the last baseline and restore jobs, and the notification and performance
    /// settings. Usable in-process (tests host it with a ServiceHost as Program.Main does).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CdpAgentService : ICdpClientService, IDisposable
    {
        /// <summary>Seconds a baseline or restore job takes from 0 to 100 percent.</summary>
        public const int JobSeconds = 4;

        private const long MiB = 1024 * 1024;

        /// <summary>A running or finished baseline / restore: progress is the time since Start.</summary>
        private class Job
        {
            public OperationType Type;
            public DateTime Start;
            public List<KeyValuePair<string, string>> Drives = new List<KeyValuePair<string, string>>();
            public OperationResult? End;
            public string Message = string.Empty;
            public CdpServiceState StateAfterCancel;
            public bool Rebaseline;
            public int ImageNumber;

            public int Percent
            {
                get
                {
                    double done = (DateTime.Now - Start).TotalSeconds * 100 / JobSeconds;
                    return (int)Math.Max(0, Math.Min(100, done));
                }
            }
        }

        private readonly object m_lock = new object();
        private readonly Timer m_timer;
        private CdpImageConfiguration m_config;
        private CdpImageConfiguration m_previousConfig;
        private CdpServiceState m_state = CdpServiceState.Idle;
        private readonly List<InterationInfo> m_points = new List<InterationInfo>();
        private readonly Dictionary<string, long> m_lastUsed = new Dictionary<string, long>();
        private Job m_baseline;
        private Job m_restore;
        private NotificationConfiguration m_notification;
        private PerformanceConfiguration m_performance;

        public CdpAgentService()
        {
            // The installed agent owns the product's data folder, where the console keeps its
            // "don't show again" file (DsaMessageBox); nothing else makes it on this machine.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalviVel", "CDP"));
            m_timer = new Timer(delegate { lock (m_lock) { Advance(); } }, null, 1000, 1000);
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }

        #region Drives of this machine

        // "C:\", "C:" and "C" name the same drive; on Linux a mount point such as "/" names itself.
        private static string DriveKey(string name)
        {
            string key = (name ?? string.Empty).TrimEnd('\\', ':');
            return key.Length > 1 ? key.TrimEnd('/') : key;
        }

        private static DriveInfo FindDrive(string name)
        {
            string key = DriveKey(name);
            return DriveInfo.GetDrives().FirstOrDefault(d => d.IsReady &&
                string.Equals(DriveKey(d.Name), key, StringComparison.OrdinalIgnoreCase));
        }

        private static long UsedBytes(string name)
        {
            DriveInfo drive = FindDrive(name);
            return drive == null ? 0 : drive.TotalSize - drive.TotalFreeSpace;
        }

        public long GetDriveSize(string drive)
        {
            DriveInfo info = FindDrive(drive);
            return info == null ? 0 : info.TotalSize;
        }

        #endregion

        #region Jobs and points (called under m_lock)

        private bool JobRunning
        {
            get { return (m_baseline != null && m_baseline.End == null) || (m_restore != null && m_restore.End == null); }
        }

        // Ends finished jobs and makes the point each Interval in Backup.
        private void Advance()
        {
            if (m_baseline != null && m_baseline.End == null && m_baseline.Percent >= 100)
            {
                m_baseline.End = OperationResult.Success;
                m_baseline.Message = string.Format("The baseline of {0} is complete.", DriveList());
                AddPoint(true);
            }
            if (m_restore != null && m_restore.End == null && m_restore.Percent >= 100)
            {
                m_restore.End = OperationResult.Ok;
                m_restore.Message = string.Format("Recovery point {0} is restored.", m_restore.ImageNumber);
            }
            InterationInfo last = m_points.LastOrDefault();
            if (m_state == CdpServiceState.Backup && !JobRunning && last != null && m_config.Interval > 0 &&
                (DateTime.Now - last.CreatedDateTime).TotalSeconds >= m_config.Interval)
            {
                AddPoint(false);
            }
        }

        // A baseline holds the used bytes of each protected drive; an increment the change since the last point.
        private void AddPoint(bool baseline)
        {
            InterationInfo last = m_points.LastOrDefault();
            InterationInfo point = new InterationInfo
            {
                CreatedDateTime = DateTime.Now,
                EndDateTime = DateTime.Now,
                DriveList = DriveList(),
                ImageNumber = last == null ? 1 : last.ImageNumber + 1,
                ImageSetName = m_config.ImageSetName,
                MountedDrives = string.Empty
            };
            foreach (ImageDrive drive in m_config.ProtectedDrives)
            {
                long used = UsedBytes(drive.Drive);
                long lastUsed;
                long change = baseline || !m_lastUsed.TryGetValue(drive.Drive, out lastUsed) ? used : Math.Abs(used - lastUsed);
                m_lastUsed[drive.Drive] = used;
                point.DriveSizeList[drive.Drive] = GetDriveSize(drive.Drive);
                point.Size += change;
                long remaining;
                if (baseline || last == null || !last.RemainingPoolSizeList.TryGetValue(drive.Drive, out remaining))
                {
                    remaining = drive.PoolSize * MiB;
                }
                else
                {
                    remaining -= change;
                }
                point.RemainingPoolSizeList[drive.Drive] = Math.Max(0, remaining);
            }
            m_points.Add(point);
        }

        private string DriveList()
        {
            return string.Join(" ", m_config.ProtectedDrives.Select(d => d.Drive));
        }

        private void StartBaseline(DateTime start, bool rebaseline)
        {
            m_baseline = new Job { Type = OperationType.Baseline, Start = start, Rebaseline = rebaseline, StateAfterCancel = rebaseline ? m_state : CdpServiceState.Idle };
            foreach (ImageDrive drive in m_config.ProtectedDrives)
            {
                m_baseline.Drives.Add(new KeyValuePair<string, string>(drive.Drive, m_config.BackupDrive));
            }
            m_state = CdpServiceState.Backup;
        }

        // The next of the configuration's rebaseline times (day of week and time of day) from now.
        private DateTime NextBaselineTime(CdpImageConfiguration config)
        {
            DateTime now = DateTime.Now;
            List<DateTime> times = new List<DateTime>();
            foreach (CdpRebaseline time in config.RebaselineTimes)
            {
                DateTime at = now.Date.AddDays(((int)time.Day - (int)now.DayOfWeek + 7) % 7) + time.Time.TimeOfDay;
                times.Add(at <= now ? at.AddDays(7) : at);
            }
            return times.Count > 0 ? times.Min() : now;
        }

        private static OperationStatus[] Entries(Job job)
        {
            if (job == null)
            {
                return new OperationStatus[0];
            }
            int percent = job.End == OperationResult.Success || job.End == OperationResult.Ok ? 100 : job.Percent;
            // Baseline stages: 1 waiting for the snapshot, 2 preparing, 3 copying.
            int stage = DateTime.Now < job.Start ? 1 : percent < 10 ? 1 : percent < 20 ? 2 : 3;
            OperationResult running = job.Type == OperationType.Restore ? OperationResult.Started : OperationResult.OperationInProgress;
            return job.Drives.Select(d => new OperationStatus
            {
                OperationResult = job.End ?? running,
                PercentDone = percent,
                Stage = stage,
                DevicePath = job.Type == OperationType.Restore ? DriveKey(d.Key) : d.Key,
                Message = job.End == null ? string.Format("{0} to {1}: {2}% done.", d.Key, d.Value, percent) : job.Message,
                Description = job.End == null ? string.Format("{0} to {1}: {2}% done.", d.Key, d.Value, percent) : job.Message
            }).ToArray();
        }

        private InterationInfo FindPoint(string imageSetName, int imageNumber)
        {
            return m_points.FirstOrDefault(p => p.ImageNumber == imageNumber && p.ImageSetName == imageSetName);
        }

        private IterationInfoPage Page(int itemsPerPage, int page)
        {
            InterationInfo[] newestFirst = Enumerable.Reverse(m_points).ToArray();
            IterationInfoPage result = new IterationInfoPage { ItemsPerPage = itemsPerPage, TotalNumberItems = newestFirst.Length };
            result.Page = Math.Max(1, Math.Min(page, result.NumberPages));
            result.IterationInfo = newestFirst.Skip((result.Page - 1) * Math.Max(0, itemsPerPage)).Take(Math.Max(0, itemsPerPage)).ToArray();
            return result;
        }

        private CdpServiceStatus BuildStatus()
        {
            CdpServiceStatus status = new CdpServiceStatus { CdpServiceState = m_state, CdpServiceStatusType = CdpServiceStatusType.Good };
            status.IncrmentGenerationStatusList.AddRange(Entries(m_baseline));
            status.RestoreStatusList.AddRange(Entries(m_restore));
            List<CdpResolutionActionType> actions = status.ResolutionActions;
            if (m_config == null)
            {
                status.CdpServiceStatusType = CdpServiceStatusType.Warning;
                status.StatusMessage = "CDP is not configured";
                status.StausDescription = "Configure CDP to choose the drives to protect and the drive that keeps their recovery points.";
                actions.AddRange(new[] { CdpResolutionActionType.ConfigureWizard, CdpResolutionActionType.HelpContents });
            }
            else if (m_baseline != null && m_baseline.End == null)
            {
                status.StatusMessage = m_baseline.Rebaseline ? "Creating a new baseline" : "Creating the baseline";
                status.StausDescription = string.Format("{0}% of the baseline of {1} is done.", m_baseline.Percent, DriveList());
                actions.Add(m_baseline.Rebaseline ? CdpResolutionActionType.CancelRebaseline : CdpResolutionActionType.CancelBaseline);
            }
            else if (m_restore != null && m_restore.End == null)
            {
                status.StatusMessage = string.Format("Restoring recovery point {0}", m_restore.ImageNumber);
                status.StausDescription = string.Format("{0}% of the restore is done.", m_restore.Percent);
                actions.AddRange(new[] { CdpResolutionActionType.CancelRestore, CdpResolutionActionType.RecoverDash });
            }
            else if (m_state == CdpServiceState.Backup)
            {
                status.StatusMessage = "CDP protection is running";
                status.StausDescription = string.Format("A recovery point of {0} is made every {1} seconds. Recovery points kept: {2}.",
                    DriveList(), m_config.Interval, m_points.Count);
                actions.AddRange(new[] { CdpResolutionActionType.GenerateRecoveryPoint, CdpResolutionActionType.RecoverDash, CdpResolutionActionType.Suspend });
            }
            else if (m_state == CdpServiceState.Paused)
            {
                status.CdpServiceStatusType = CdpServiceStatusType.Warning;
                status.StatusMessage = "CDP protection is paused";
                status.StausDescription = string.Format("No recovery points of {0} are made until protection is resumed.", DriveList());
                actions.AddRange(new[] { CdpResolutionActionType.Resume, CdpResolutionActionType.Stop, CdpResolutionActionType.RecoverDash });
            }
            else
            {
                // A baseline that never completed leaves the drives with no recovery point at all.
                bool cancelled = m_points.Count == 0 && m_baseline != null && m_baseline.End != OperationResult.Success;
                status.CdpServiceStatusType = cancelled ? CdpServiceStatusType.Error : CdpServiceStatusType.Warning;
                status.StatusMessage = "CDP protection is stopped";
                status.StausDescription = cancelled ? m_baseline.Message : string.Format("No recovery points of {0} are made.", DriveList());
                actions.AddRange(new[] { CdpResolutionActionType.Start, CdpResolutionActionType.ConfigureWizard, CdpResolutionActionType.RecoveryPointsDash });
            }
            return status;
        }

        #endregion

        #region ICdpClientService

        public string CdpVersion()
        {
            return typeof(CdpAgentService).Assembly.GetName().Version.ToString();
        }

        public CdpServiceStatus GetStatus()
        {
            lock (m_lock) { Advance(); return BuildStatus(); }
        }

        public CdpImageConfiguration GetCurrentImageConfiguration()
        {
            lock (m_lock) { return m_config; }
        }

        public CdpImageConfiguration GetPreviousImageConfiguration()
        {
            lock (m_lock) { return m_previousConfig; }
        }

        public OperationStatus CreateCdpConfiguationImage(CdpImageConfiguration configuration)
        {
            lock (m_lock)
            {
                Advance();
                if (configuration == null || !configuration.IsConfigured)
                {
                    return Failed(OperationResult.GeneralError, "The configuration names no backup drive or no drive to protect.");
                }
                if (m_state != CdpServiceState.Idle || JobRunning)
                {
                    return Failed(OperationResult.CannotRetryOperationInProgress, "Stop protection before creating a new configuration.");
                }
                m_previousConfig = m_config;
                m_config = configuration;
                m_config.ImageSetName = "CDP_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                m_config.NextBaselineTime = NextBaselineTime(configuration);
                m_points.Clear();
                m_lastUsed.Clear();
                m_baseline = null;
                m_restore = null;
                return new OperationStatus { OperationResult = OperationResult.Success, Message = m_config.ImageSetName, Description = "Configuration created." };
            }
        }

        public OperationStatus SaveCdpConfiguationImage(CdpImageConfiguration configuration)
        {
            lock (m_lock)
            {
                Advance();
                if (m_config == null)
                {
                    return Failed(OperationResult.GeneralError, "There is no configuration to save.");
                }
                if (configuration == null || !configuration.IsConfigured)
                {
                    return Failed(OperationResult.GeneralError, "The configuration names no backup drive or no drive to protect.");
                }
                configuration.ImageSetName = m_config.ImageSetName;
                configuration.NextBaselineTime = NextBaselineTime(configuration);
                m_config = configuration;
                // Saving resumes protection; with no baseline yet, it is made now.
                if (m_points.Count == 0 && !JobRunning)
                {
                    StartBaseline(DateTime.Now, false);
                }
                m_state = CdpServiceState.Backup;
                return new OperationStatus { OperationResult = OperationResult.Success, Message = m_config.ImageSetName, Description = "Configuration saved; protection resumed." };
            }
        }

        public OperationStatus DeleteCurrentCdpConfigurationImage()
        {
            lock (m_lock)
            {
                Advance();
                if (m_config == null)
                {
                    return Failed(OperationResult.GeneralError, "There is no configuration to delete.");
                }
                if (m_state != CdpServiceState.Idle || JobRunning || m_points.Any(p => p.MountedDrives != string.Empty))
                {
                    return Failed(OperationResult.OperationInProgress, "Stop protection and unmount every drive before deleting the configuration.");
                }
                m_previousConfig = m_config;
                m_config = null;
                m_points.Clear();
                m_lastUsed.Clear();
                m_baseline = null;
                m_restore = null;
                return new OperationStatus { OperationResult = OperationResult.Success, Description = "Configuration deleted." };
            }
        }

        private static OperationStatus Failed(OperationResult result, string message)
        {
            return new OperationStatus { OperationResult = result, Message = message, Description = message };
        }

        public OperationResult CreateIncrement()
        {
            lock (m_lock)
            {
                Advance();
                if (JobRunning)
                {
                    return OperationResult.OperationInProgress;
                }
                if (m_state == CdpServiceState.Idle || m_points.Count == 0)
                {
                    return OperationResult.Failed;
                }
                AddPoint(false);
                return OperationResult.Success;
            }
        }

        public InterationInfo[] ListIncrements()
        {
            lock (m_lock) { Advance(); return m_points.ToArray(); }
        }

        public ImageSet[] ListImageSets()
        {
            lock (m_lock) { return m_config == null ? new ImageSet[0] : new[] { new ImageSet { Name = m_config.ImageSetName } }; }
        }

        public IterationInfoPage ListIncrementsByPage(int itemsPerPage, int page)
        {
            lock (m_lock) { Advance(); return Page(itemsPerPage, page); }
        }

        public IterationInfoPage ListIncrementsByPageAndInterationInfo(int itemsPerPage, InterationInfo info)
        {
            lock (m_lock)
            {
                Advance();
                int index = info == null ? -1 : Enumerable.Reverse(m_points).ToList().FindIndex(p => p.ImageNumber == info.ImageNumber);
                return Page(itemsPerPage, itemsPerPage > 0 && index >= 0 ? index / itemsPerPage + 1 : 1);
            }
        }

        public InterationInfo GetLastIncrement()
        {
            lock (m_lock) { Advance(); return m_points.LastOrDefault(); }
        }

        public OperationResult MountDrive(string imageSetName, int imageNumber, string source, string target)
        {
            lock (m_lock)
            {
                Advance();
                InterationInfo point = FindPoint(imageSetName, imageNumber);
                if (point == null || source == null || !point.DriveSizeList.ContainsKey(source) || string.IsNullOrEmpty(target) || FindDrive(target) != null)
                {
                    return OperationResult.Failed;
                }
                if (JobRunning || m_points.Any(p => p.MountedDrives != string.Empty))
                {
                    return OperationResult.Blocked;
                }
                point.MountedDrives = DriveKey(target);
                return OperationResult.Success;
            }
        }

        public OperationResult UnMountDrive(string imageSetName, int imageNumber)
        {
            lock (m_lock)
            {
                InterationInfo point = FindPoint(imageSetName, imageNumber);
                if (point == null || point.MountedDrives == string.Empty)
                {
                    return OperationResult.Failed;
                }
                point.MountedDrives = string.Empty;
                return OperationResult.Success;
            }
        }

        public InterationInfo[] ListMountedDrives()
        {
            lock (m_lock) { return m_points.Where(p => p.MountedDrives != string.Empty).ToArray(); }
        }

        public OperationResult RestoreDrives(string imageSetName, int imageNumber, KeyValuePair<string, string>[] driveList)
        {
            lock (m_lock)
            {
                Advance();
                InterationInfo point = FindPoint(imageSetName, imageNumber);
                if (point == null || driveList == null || driveList.Length == 0 ||
                    driveList.Any(d => !point.DriveSizeList.ContainsKey(d.Key) || GetDriveSize(d.Value) < point.DriveSizeList[d.Key]))
                {
                    return OperationResult.Failed;
                }
                if (JobRunning)
                {
                    return OperationResult.OperationInProgress;
                }
                m_restore = new Job { Type = OperationType.Restore, Start = DateTime.Now, ImageNumber = imageNumber };
                m_restore.Drives.AddRange(driveList);
                return OperationResult.Started;
            }
        }

        public OperationResult RestoreDrive(string imageSetName, int imageNumber, string key, string value)
        {
            return RestoreDrives(imageSetName, imageNumber, new[] { new KeyValuePair<string, string>(key, value) });
        }

        public OperationResult StartIncrementGeneration(bool delayedStart)
        {
            lock (m_lock)
            {
                Advance();
                if (JobRunning)
                {
                    return OperationResult.CannotRetryOperationInProgress;
                }
                if (m_config == null)
                {
                    return OperationResult.Fail;
                }
                // A delayed start waits for the next rebaseline time of the configuration.
                m_config.NextBaselineTime = NextBaselineTime(m_config);
                StartBaseline(delayedStart ? m_config.NextBaselineTime : DateTime.Now, false);
                return OperationResult.Started;
            }
        }

        public bool StopIncrementGeneration()
        {
            lock (m_lock)
            {
                Advance();
                if (m_baseline != null && m_baseline.End == null)
                {
                    m_baseline.End = OperationResult.CancelError;
                    m_baseline.Message = "The baseline was stopped before it was complete.";
                }
                m_state = CdpServiceState.Idle;
                return true;
            }
        }

        public bool SuspendIncrementGeneration()
        {
            lock (m_lock)
            {
                Advance();
                if (m_state != CdpServiceState.Backup)
                {
                    return false;
                }
                m_state = CdpServiceState.Paused;
                return true;
            }
        }

        public bool ResumeIncrementGeneration()
        {
            lock (m_lock)
            {
                Advance();
                if (m_state != CdpServiceState.Paused)
                {
                    return false;
                }
                m_state = CdpServiceState.Backup;
                return true;
            }
        }

        public OperationResult Rebaseline()
        {
            lock (m_lock)
            {
                Advance();
                if (JobRunning)
                {
                    return OperationResult.OperationInProgress;
                }
                if (m_config == null || m_state == CdpServiceState.Idle)
                {
                    return OperationResult.Failed;
                }
                StartBaseline(DateTime.Now, true);
                return OperationResult.Started;
            }
        }

        public void CancelOperation(OperationType opType)
        {
            lock (m_lock)
            {
                Advance();
                if ((opType == OperationType.Baseline || opType == OperationType.CreateNewSet) && m_baseline != null && m_baseline.End == null)
                {
                    m_baseline.End = OperationResult.CancelError;
                    m_baseline.Message = "The baseline was cancelled.";
                    m_state = m_baseline.StateAfterCancel;
                }
                else if ((opType == OperationType.Restore || opType == OperationType.JobRestore) && m_restore != null && m_restore.End == null)
                {
                    m_restore.End = OperationResult.Cancelled;
                    m_restore.Message = string.Format("The restore of recovery point {0} was cancelled.", m_restore.ImageNumber);
                }
            }
        }

        public OperationStatus[] GetIncrementGenerationStatus()
        {
            lock (m_lock) { Advance(); return Entries(m_baseline); }
        }

        public OperationStatus[] GetRestoreStatus()
        {
            lock (m_lock) { Advance(); return Entries(m_restore); }
        }

        public NotificationConfiguration GetCurrentNotificationConfiguration()
        {
            lock (m_lock) { return m_notification; }
        }

        public NotificationConfiguration GetDefaultNotificationConfiguration()
        {
            return new NotificationConfiguration
            {
                Domain = string.Empty, FromAddress = string.Empty, OutgoingMailServer = string.Empty, OutgoingMailPort = 25,
                Password = string.Empty, RecipientAddresses = string.Empty, UserName = string.Empty,
                NotifyError = true, NotifyFailure = true, NotifyWarning = true
            };
        }

        public void CreateNotificationConfiguration(NotificationConfiguration notificationConfiguration)
        {
            lock (m_lock) { m_notification = notificationConfiguration; }
        }

        public PerformanceConfiguration GetDefaultPerformanceConfiguration()
        {
            return new PerformanceConfiguration { WriteInactivityRetry = 5 };
        }

        public PerformanceConfiguration GetCurrentPerformanceConfiguration()
        {
            lock (m_lock) { return m_performance; }
        }

        public void CreatePerformanceConfiguration(PerformanceConfiguration performanceConfiguration)
        {
            lock (m_lock) { m_performance = performanceConfiguration; }
        }

        public StatusUpdateData GetCdpSeriviceStatusSummary(int itemsPerPage, int page)
        {
            lock (m_lock)
            {
                Advance();
                return new StatusUpdateData
                {
                    Status = BuildStatus(),
                    LastIncrement = m_points.LastOrDefault(),
                    ImageConfiguration = m_config,
                    MountedDrives = m_points.Where(p => p.MountedDrives != string.Empty).ToArray(),
                    IncrementList = Page(itemsPerPage, page)
                };
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalviVel.Cdp.Client;
using TalviVel.Cdp.Service;
using Xunit;

namespace CdpClient.Tests
{
    /// <summary>
    /// The console's CdpServiceProxy against the agent stand-in, each job as the console drives it.
    /// </summary>
    [Collection(AgentFixture.Collection)]
    public class AgentTests
    {
        private readonly AgentFixture m_agent;
        private readonly CdpServiceProxy m_proxy = new CdpServiceProxy();
        /// <summary>
        /// Chosen once per run: the first drive that is ready and reports a size. If there is none,
        /// First throws while the type initializes, and every test in the class fails.
        /// </summary>
        private static readonly DriveInfo s_drive = DriveInfo.GetDrives().First(d => d.IsReady && d.TotalSize > 0);
        // The drive as the configure wizard names it (DriveInfoHelper.CleanName).
        private static readonly string s_name = s_drive.Name.TrimEnd('\\').TrimEnd(':').ToUpperInvariant();

        /// <summary>
        /// Restart also discards whatever the previous test left behind, including an agent it
        /// stopped.
        /// </summary>
        public AgentTests(AgentFixture agent)
        {
            m_agent = agent;
            m_agent.Restart();
        }

        // As Configure/Finish builds it: one protected drive with a 100 MiB pool.
        private static CdpImageConfiguration Config(int interval)
        {
            // BackupDrive takes the root name ("C:\"), while the protected drive uses the clean
            // name ("C"), so the same drive is both source and backup target.
            CdpImageConfiguration conf = new CdpImageConfiguration { BackupDrive = s_drive.Name, Interval = interval };
            // PoolSize is taken as MiB: after the baseline, the tests expect 100 * 1024 * 1024 =
            // 104857600 bytes of pool remaining. PoolLocation becomes, for example, "VOL_C.pool".
            conf.ProtectedDrives.Add(new ImageDrive { Drive = s_name, PoolSize = 100, ClusterSize = 4, PoolLocation = "VOL_" + s_name + ".pool" });
            return conf;
        }

        // Starts the baseline and polls it as Configure/Finish does; gives the stages seen.
        private List<int> RunBaseline()
        {
            // Started, not Success: the baseline runs on after the call returns and is watched by
            // the polling below.
            Assert.Equal(OperationResult.Started, m_proxy.StartIncrementGeneration(false));
            List<int> stages = new List<int>();
            Assert.True(AgentFixture.WaitFor(delegate
            {
                // Only the first entry's stage is recorded. An empty array would throw here and
                // fail the wait.
                OperationStatus[] status = m_proxy.GetIncrementGenerationStatus();
                stages.Add(status[0].Stage);
                // Done only when the mean reaches 100 and every entry is Success. For example,
                // drives at 100 and 90 average 95, so polling goes on.
                return status.Average(s => s.PercentDone) >= 100 && status.All(s => s.OperationResult == OperationResult.Success);
            }, 10));
            // One entry per poll, so stages repeat, for example 1, 1, 2, 3, 3.
            return stages;
        }

        private StatusUpdateData Protect(int interval)
        {
            Assert.Equal(OperationResult.Success, m_proxy.CreateCdpConfiguationImage(Config(interval)).OperationResult);
            RunBaseline();
            // 10 items per page, page 1, which holds the newest points.
            return m_proxy.GetCdpSeriviceStatusSummary(10, 1);
        }

        [Fact]
        public void ConfigureAndStart_RunTheBaselineToSuccess_AndTheSummaryShowsItAsPointOne()
        {
            OperationStatus created = m_proxy.CreateCdpConfiguationImage(Config(900));
            Assert.Equal(OperationResult.Success, created.OperationResult);
            CdpImageConfiguration current = m_proxy.GetCurrentImageConfiguration();
            Assert.True(current.IsConfigured);
            Assert.False(string.IsNullOrEmpty(current.ImageSetName));

            List<int> stages = RunBaseline();
            // The stage must go from 1 through 2 to 3, so a poll has to catch the middle stage.
            Assert.Equal(1, stages.First());
            Assert.Equal(3, stages.Last());
            Assert.Contains(2, stages);

            StatusUpdateData summary = m_proxy.GetCdpSeriviceStatusSummary(10, 1);
            Assert.Equal(CdpServiceState.Backup, summary.Status.CdpServiceState);
            Assert.Equal(CdpServiceStatusType.Good, summary.Status.CdpServiceStatusType);
            Assert.Contains(CdpResolutionActionType.GenerateRecoveryPoint, summary.Status.ResolutionActions);
            Assert.Equal(1, summary.LastIncrement.ImageNumber);
            Assert.Equal(s_name, summary.LastIncrement.DriveList);
            Assert.InRange(summary.LastIncrement.Size, 1, s_drive.TotalSize);
            Assert.Equal(s_drive.TotalSize, summary.LastIncrement.DriveSizeList[s_name]);
            // A fresh baseline leaves the whole 100 MiB pool unused.
            Assert.Equal(100L * 1024 * 1024, summary.LastIncrement.RemainingPoolSizeList[s_name]);
            Assert.Single(summary.IncrementList.IterationInfo);
        }

        [Fact]
        public void StopSuspendResume_MoveTheStateTheConsoleWaitsFor()
        {
            // The interval is in seconds, so with 900 no timed point appears while the test runs.
            Protect(900);
            Assert.True(m_proxy.SuspendIncrementGeneration());
            CdpServiceStatus paused = m_proxy.GetStatus();
            Assert.Equal(CdpServiceState.Paused, paused.CdpServiceState);
            Assert.Contains(CdpResolutionActionType.Resume, paused.ResolutionActions);

            Assert.True(m_proxy.ResumeIncrementGeneration());
            Assert.Equal(CdpServiceState.Backup, m_proxy.GetStatus().CdpServiceState);

            Assert.True(m_proxy.StopIncrementGeneration());
            CdpServiceStatus stopped = m_proxy.GetStatus();
            Assert.Equal(CdpServiceState.Idle, stopped.CdpServiceState);
            Assert.Contains(CdpResolutionActionType.Start, stopped.ResolutionActions);
            // Already Idle: the proxy answers true without asking the agent to stop.
            Assert.True(m_proxy.StopIncrementGeneration());
            // Suspend is refused while Idle.
            Assert.False(m_proxy.SuspendIncrementGeneration());
        }

        [Fact]
        public void CreateIncrement_AddsAPointNow_AndIsBusyWhileARebaselineRuns()
        {
            Protect(900);
            // Unlike a baseline, an on-demand point finishes within the call, so the summary
            // already shows point 2.
            Assert.Equal(OperationResult.Success, m_proxy.CreateIncrement());
            InterationInfo last = m_proxy.GetCdpSeriviceStatusSummary(10, 1).LastIncrement;
            Assert.Equal(2, last.ImageNumber);
            // At most the full pool remains, since the new point may use some of it.
            Assert.True(last.RemainingPoolSizeList[s_name] <= 100L * 1024 * 1024);

            Assert.Equal(OperationResult.Started, m_proxy.Rebaseline());
            Assert.Contains(CdpResolutionActionType.CancelRebaseline, m_proxy.GetStatus().ResolutionActions);
            // While the rebaseline runs, both a new point and a second rebaseline are refused with
            // OperationInProgress.
            Assert.Equal(OperationResult.OperationInProgress, m_proxy.CreateIncrement());
            Assert.Equal(OperationResult.OperationInProgress, m_proxy.Rebaseline());

            // Cancelling as Baseline ends the rebaseline with CancelError, while protection stays
            // in Backup and both points survive.
            m_proxy.CancelOperation(OperationType.Baseline);
            Assert.All(m_proxy.GetIncrementGenerationStatus(), s => Assert.Equal(OperationResult.CancelError, s.OperationResult));
            Assert.Equal(CdpServiceState.Backup, m_proxy.GetStatus().CdpServiceState);
            Assert.Equal(2, m_proxy.ListIncrements().TotalNumberItems);
        }

        [Fact]
        public void Backup_MakesAPointEveryInterval_ListedNewestFirstInOneBasedPages()
        {
            // A 1-second interval, so timed points pile up quickly.
            Protect(1);
            Assert.True(AgentFixture.WaitFor(() => m_proxy.ListIncrements().TotalNumberItems >= 5, 10));
            // Suspending freezes the list so the checks below see a stable set; the result is not
            // checked.
            m_proxy.SuspendIncrementGeneration();
            // With no arguments, every point is expected, oldest first, numbered without gaps.
            InterationInfo[] all = m_proxy.ListIncrements().IterationInfo;
            for (int i = 1; i < all.Length; i++)
            {
                Assert.Equal(all[i - 1].ImageNumber + 1, all[i].ImageNumber);
                // 0.9 leaves 0.1 s of slack under the 1-second interval.
                Assert.True((all[i].CreatedDateTime - all[i - 1].CreatedDateTime).TotalSeconds >= 0.9);
            }

            IterationInfoPage first = m_proxy.GetCdpSeriviceStatusSummary(2, 1).IncrementList;
            Assert.Equal(all.Length, first.TotalNumberItems);
            // Rounds up: 5 points at 2 per page gives (5 + 1) / 2 = 3, the same as NumberPages' (5
            // + 2 - 1) / 2.
            Assert.Equal((all.Length + 1) / 2, first.NumberPages);
            // Page 1 holds the newest points: with 5 points, numbers 5 and 4.
            Assert.Equal(new[] { all.Length, all.Length - 1 }, first.IterationInfo.Select(p => p.ImageNumber));

            // A page past the end is the last page; the page of a point is the one that holds it.
            IterationInfoPage past = m_proxy.GetCdpSeriviceStatusSummary(2, 99).IncrementList;
            Assert.Equal(first.NumberPages, past.Page);
            // With 5 points, page 3 holds only point 1.
            Assert.Equal(1, past.IterationInfo.Last().ImageNumber);
            // all[0] is point 1, the oldest, so the page that holds it is the last one.
            IterationInfoPage holding = m_proxy.ListIncrements(2, all[0]);
            Assert.Equal(first.NumberPages, holding.Page);
            Assert.Contains(holding.IterationInfo, p => p.ImageNumber == 1);
        }

        [Fact]
        public void MountAndUnmount_RecordTheMountOnThePoint()
        {
            InterationInfo point = Protect(900).LastIncrement;
            // The point's only drive, under its clean name.
            string source = point.DriveSizeList.Keys.Single();
            Assert.Equal(OperationResult.Success, m_proxy.MountDrive(point.ImageSetName, point.ImageNumber, source, "Q"));
            // The mounted point carries the letter it was mounted on.
            InterationInfo mounted = m_proxy.ListMountedDrives().Single();
            Assert.Equal("Q", mounted.MountedDrives);
            Assert.Single(m_proxy.GetCdpSeriviceStatusSummary(10, 1).MountedDrives);

            // A second mount of the same point is Blocked; a point that does not exist gives
            // Failed.
            Assert.Equal(OperationResult.Blocked, m_proxy.MountDrive(point.ImageSetName, point.ImageNumber, source, "R"));
            Assert.Equal(OperationResult.Failed, m_proxy.MountDrive(point.ImageSetName, 99, source, "R"));

            Assert.Equal(OperationResult.Success, m_proxy.UnMountDrive(mounted.ImageSetName, mounted.ImageNumber));
            Assert.Empty(m_proxy.ListMountedDrives());
            // Unmounting a point that is no longer mounted fails.
            Assert.Equal(OperationResult.Failed, m_proxy.UnMountDrive(mounted.ImageSetName, mounted.ImageNumber));
        }

        [Fact]
        public void Restore_IsPolledToOk_AndCancelEndsItCancelled()
        {
            InterationInfo point = Protect(900).LastIncrement;
            // One pair: the point's drive name as the key and s_drive's root name as the value.
            KeyValuePair<string, string>[] drives = { new KeyValuePair<string, string>(point.DriveSizeList.Keys.Single(), s_drive.Name) };
            Assert.Equal(OperationResult.Started, m_proxy.RestoreDrives(point.ImageSetName, point.ImageNumber, drives));

            // As Restore/Finish polls: done when the mean is 100 and every drive is Ok.
            List<int> seen = new List<int>();
            // Kept outside the delegate so the last poll can be checked after the wait.
            OperationStatus[] status = null;
            Assert.True(AgentFixture.WaitFor(delegate
            {
                status = m_proxy.GetRestoreStatus();
                // The cast truncates the mean, so 99.5 counts as 99 and polling goes on.
                seen.Add((int)status.Average(s => s.PercentDone));
                return seen.Last() >= 100 && status.All(s => s.OperationResult == OperationResult.Ok);
            }, 10));
            Assert.Equal(s_name, status.Single().DevicePath);
            // The first poll must catch the restore before it is done, and the check after it
            // requires progress never to go down.
            Assert.True(seen.First() < 100);
            Assert.Equal(seen.OrderBy(p => p), seen);

            // A finished restore may start again; a further one while it runs is refused.
            Assert.Equal(OperationResult.Started, m_proxy.RestoreDrives(point.ImageSetName, point.ImageNumber, drives));
            Assert.Equal(OperationResult.OperationInProgress, m_proxy.RestoreDrives(point.ImageSetName, point.ImageNumber, drives));
            // Cancelling as JobRestore leaves one entry, marked Cancelled, with a description.
            m_proxy.CancelOperation(OperationType.JobRestore);
            OperationStatus cancelled = m_proxy.GetRestoreStatus().Single();
            Assert.Equal(OperationResult.Cancelled, cancelled.OperationResult);
            Assert.False(string.IsNullOrEmpty(cancelled.Description));
        }

        [Fact]
        public void CancelBaseline_EndsItWithCancelError_AndLeavesProtectionStopped()
        {
            // The creation result is not checked here; other tests already cover it.
            m_proxy.CreateCdpConfiguationImage(Config(900));
            Assert.Equal(OperationResult.Started, m_proxy.StartIncrementGeneration(false));
            // A second start during the baseline answers CannotRetryOperationInProgress, not the
            // OperationInProgress that on-demand points and rebaselines give.
            Assert.Equal(OperationResult.CannotRetryOperationInProgress, m_proxy.StartIncrementGeneration(false));
            // Cancelling as CreateNewSet leaves Idle with an Error status and no point, yet a new
            // start is accepted.
            m_proxy.CancelOperation(OperationType.CreateNewSet);

            OperationStatus cancelled = m_proxy.GetIncrementGenerationStatus().Single();
            Assert.Equal(OperationResult.CancelError, cancelled.OperationResult);
            Assert.False(string.IsNullOrEmpty(cancelled.Message));
            StatusUpdateData summary = m_proxy.GetCdpSeriviceStatusSummary(10, 1);
            Assert.Equal(CdpServiceState.Idle, summary.Status.CdpServiceState);
            Assert.Equal(CdpServiceStatusType.Error, summary.Status.CdpServiceStatusType);
            Assert.Null(summary.LastIncrement);
            Assert.Equal(OperationResult.Started, m_proxy.StartIncrementGeneration(false));
        }

        [Fact]
        public void GetStatus_WithNoAgentAnswering_GivesUnableToConnect()
        {
            m_agent.Stop();
            try
            {
                // With no host, the proxy is expected to return a status rather than throw.
                CdpServiceStatus status = m_proxy.GetStatus();
                Assert.Equal(CdpServiceState.Unknown, status.CdpServiceState);
                Assert.Equal(CdpServiceStatusType.Error, status.CdpServiceStatusType);
                Assert.Equal("Unable to connect to the CDP Agent", status.StatusMessage);
            }
            finally
            {
                // finally restarts the agent even when an assertion fails. The check after it
                // shows the same proxy object reaches the new agent.
                m_agent.Restart();
            }
            Assert.Equal(CdpServiceState.Idle, m_proxy.GetStatus().CdpServiceState);
        }
    }
}

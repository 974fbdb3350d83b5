/*
 * Drives the configure, start, mount and restore wizards through their sheet's buttons, and checks
 * the agent's resulting state through a proxy. Every form lives on one background thread, started
 * once by StartUi, which runs a message loop and installs UiContext so that page workers posting
 * through SynchronizationContext reach that loop. The test thread never touches a form directly:
 * it goes through Ui, which uses Control.Invoke, wrapped by Shown, so it can poll for buttons
 * while the pages' workers keep running. Protect creates a configuration on this machine's first
 * ready drive and waits for the baseline point. s_drives supplies the real drives used as sources,
 * backup drive and restore target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalviVel.Cdp.Client;
using TalviVel.Cdp.Client.Controls.Wizards.Configure;
using TalviVel.Cdp.Client.Controls.Wizards.Restore;
using TalviVel.Cdp.Service;
using Wizard.UI;
using TalviVel.Cdp.Client.Controls.Settings;
using Xunit;
using ConfigureFinish = TalviVel.Cdp.Client.Controls.Wizards.Configure.Finish;
using RestoreFinish = TalviVel.Cdp.Client.Controls.Wizards.Restore.Finish;

namespace CdpClient.Tests
{
    /// <summary>
    /// The four wizards as Main opens them (new CdpWizard(type, proxy, point), shown), driven
    /// through the sheet's buttons against the agent stand-in.
    /// </summary>
    [Collection(AgentFixture.Collection)]
    public class WizardTests
    {
        /// <summary>
        /// The fixture is shared by the collection's test classes, so these tests run one at a
        /// time.
        /// </summary>
        private readonly AgentFixture m_agent;
        /// <summary>
        /// Used only for the test's own checks on the agent; each wizard is given its own proxy.
        /// </summary>
        private readonly CdpServiceProxy m_proxy = new CdpServiceProxy();
        // This machine's drives as the configure wizard keeps them: ready ones, one per cleaned name.
        private static readonly DriveInfo[] s_drives = DriveInfo.GetDrives()
            .Where(d => d.IsReady && d.TotalSize > 0)
            .GroupBy(d => DriveInfoHelper.CleanName(d)).Select(g => g.First()).Take(2).ToArray();

        public WizardTests(AgentFixture agent)
        {
            // xUnit creates a new instance for each test, so this constructor clears the context
            // and restarts the agent before every test.
            m_agent = agent;
            // The agent answers on the pool's threads, not on a context a form's thread holds.
            SynchronizationContext.SetSynchronizationContext(null);
            m_agent.Restart();
        }

        // One UI thread for every wizard here, running its messages all along, as the console's does.
        private static readonly Control s_ui = StartUi();

        private static Control StartUi()
        {
            // The pages' workers, the agent's answers and the earlier tests' waits all share the pool.
            ThreadPool.SetMinThreads(64, 64);
            // ui is assigned on the new thread, and ready holds the caller until the control
            // exists and the context is installed.
            Control ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                // With AutoInstall off, creating controls on this thread does not replace the
                // UiContext with WinForms' own context.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                ui = new Control();
                // Creating the control gives it a handle, which Invoke and BeginInvoke need to
                // marshal calls to this thread.
                ui.CreateControl();
                SynchronizationContext.SetSynchronizationContext(new UiContext(ui));
                ready.Set();
                // Application.Run with no form pumps messages until the process ends.
                Application.Run();
            });
            // As a background thread, it does not keep the test process alive after the tests
            // finish.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        // Mono's WinForms context posts to the first UI thread of the process, which an earlier test's
        // console may have ended; the pages' workers report to this thread's messages instead.
        private sealed class UiContext : SynchronizationContext
        {
            /// <summary>
            /// The control whose thread receives every posted and sent callback.
            /// </summary>
            private readonly Control m_ui;

            public UiContext(Control ui)
            {
                m_ui = ui;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                // Post queues the callback without waiting, while Send below blocks until the UI
                // thread has run it.
                m_ui.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                m_ui.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                // Copies share this one instance; its only state is the control.
                return this;
            }
        }

        private static T Ui<T>(Func<T> f)
        {
            // Invoke runs f on the UI thread, blocks until it returns and rethrows its exception
            // on the caller's thread.
            return (T)s_ui.Invoke(f);
        }

        /// <summary>A wizard shown on the UI thread; the test drives its buttons by Invoke.</summary>
        private sealed class Shown : IDisposable
        {
            public readonly WizardSheet Sheet;

            /// <summary>
            /// The sheet is both created and shown on the UI thread, so its handle and its pages
            /// belong to that thread.
            /// </summary>
            public Shown(Func<WizardSheet> create)
            {
                Sheet = Ui(() =>
                {
                    WizardSheet sheet = create();
                    sheet.Show();
                    return sheet;
                });
            }

            public T Ui<T>(Func<T> f)
            {
                return WizardTests.Ui(f);
            }

            public T Find<T>(string name) where T : Control
            {
                // Takes the first control with the name; if none is found, the index throws.
                return Ui(() => (T)Sheet.Controls.Find(name, true)[0]);
            }

            public string Page
            {
                get { return Ui(() => Sheet.ActivePage.Name); }
            }

            public void Press(string button)
            {
                // The lambda returns 0 only because Ui takes a Func that produces a value.
                Ui(() => { ((Button)Sheet.Controls.Find(button, true)[0]).PerformClick(); return 0; });
            }

            public bool WaitFor(string button, int seconds)
            {
                // Polls until the sheet is still alive and the named button is both visible and
                // enabled; each poll is one Invoke on the UI thread.
                return AgentFixture.WaitFor(() => Ui(() => !Sheet.IsDisposed && Find<Button>(button).Visible && Find<Button>(button).Enabled), seconds);
            }

            public void Dispose()
            {
                // The sheet is disposed on the thread that created it.
                Ui(() => { Sheet.Dispose(); return 0; });
            }
        }

        private static string[] PageTypes(WizardType type, InterationInfo point)
        {
            // The wizard is built but never shown and is disposed at once; its page type names
            // lose their namespace prefix, so Finish under Configure reads "Configure.Finish".
            return Ui(() =>
            {
                using (CdpWizard wizard = new CdpWizard(type, new CdpServiceProxy(), point))
                    return wizard.Pages.Select(p => p.GetType().FullName.Replace("TalviVel.Cdp.Client.Controls.Wizards.", "")).ToArray();
            });
        }

        // A configuration protecting this machine's first drive, its baseline run: point 1 exists.
        private InterationInfo Protect()
        {
            // Uses the agent object directly instead of a proxy; the wait allows up to 15 seconds
            // for the baseline, and the first point listed is returned.
            CdpAgent.CdpAgentService agent = m_agent.Agent;
            CdpImageConfiguration conf = new CdpImageConfiguration { BackupDrive = s_drives[0].Name, Interval = 600 };
            conf.ProtectedDrives.Add(new ImageDrive { Drive = DriveInfoHelper.CleanName(s_drives[0]), PoolSize = 4000, PoolLocation = "VOL_1.pool" });
            conf.RebaselineTimes.Add(new CdpRebaseline(DayOfWeek.Sunday, new DateTime(1970, 1, 1, 3, 0, 0)));
            agent.CreateCdpConfiguationImage(conf);
            agent.StartIncrementGeneration(false);
            Assert.True(AgentFixture.WaitFor(() => agent.GetCdpSeriviceStatusSummary(10, 1).IncrementList.IterationInfo.Length > 0, 15));
            return agent.GetCdpSeriviceStatusSummary(10, 1).IncrementList.IterationInfo[0];
        }

        [Fact]
        public void EachWizardType_GetsItsPages_InOrder()
        {
            // With no configuration on the agent, the configure wizard gets five pages.
            Assert.Equal(new[] { "Configure.ConfigDescription", "Configure.SourceDrives", "Configure.DestDrives", "Configure.Interval", "Configure.Finish" }, PageTypes(WizardType.Configure, null));

            InterationInfo point = Protect();
            // Once a configuration exists, the configure wizard starts on ImageExists instead.
            Assert.Equal("Configure.ImageExists", PageTypes(WizardType.Configure, null)[0]);
            Assert.Equal(new[] { "Configure.Finish" }, PageTypes(WizardType.StartSplash, null));
            // Mounting a given point skips choosing it, while mounting with no point starts on the
            // restore wizard's RecoveryPoint page.
            Assert.Equal(new[] { "Mount.DestDrive", "Mount.Confirmation", "Mount.Finish" }, PageTypes(WizardType.Mount, point));
            Assert.Equal("Restore.RecoveryPoint", PageTypes(WizardType.Mount, null)[0]);
            Assert.Equal(new[] { "Restore.RestoreDescription", "Restore.RecoveryPoint", "Restore.SourceDrive", "Restore.Finish" }, PageTypes(WizardType.Restore, point));
        }

        [Fact]
        public void StepIndicator_RepaintsWhenAPageChangesItsCaption()
        {
            // The form is shown so the indicator has a handle; setting DisplayText must raise
            // Invalidated before the lambda returns.
            Assert.True(Ui(() =>
            {
                using (Form form = new Form())
                {
                    Wizard.Controls.WizardStepIndicator step = new Wizard.Controls.WizardStepIndicator();
                    form.Controls.Add(step);
                    form.Show();
                    bool invalidated = false;
                    step.Invalidated += delegate { invalidated = true; };
                    step.DisplayText = "Restore the drives";
                    return invalidated;
                }
            }));
        }

        [Fact]
        public void ConfigureFinish_SplitsThePoolBudgetOverThisMachinesDrives_AndPollsTheBaselineToSuccess()
        {
            // The data is filled in as the earlier configure pages would leave it, and only the
            // Finish page is shown.
            WizConfigureData data = new WizConfigureData();
            foreach (DriveInfo drive in s_drives)
                data.SourceDriveInfo.Add(DriveInfoHelper.CleanName(drive), drive);
            data.DestinationDrive = s_drives[0];
            data.Interval = 900;
            data.Rebaseline.Add(new KeyValuePair<DayOfWeek, DateTime>(DayOfWeek.Friday, new DateTime(1970, 1, 1, 22, 30, 0)));
            // As DestDrives leaves it: half the chosen size in MiB, and the protected drives' total.
            data.TotalSinglePoolSize = 50000;
            data.TotalDriveSize = s_drives.Sum(d => d.TotalSize);

            using (Shown wizard = new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                sheet.Pages.Add(new ConfigureFinish(data, new CdpServiceProxy(), true));
                return sheet;
            }))
            {
                // Finish appears only once the page's work and baseline polling are done, within
                // 30 seconds.
                Assert.True(wizard.WaitFor("finishButton", 30));
                wizard.Press("finishButton");
                Assert.Equal(DialogResult.OK, wizard.Sheet.DialogResult);
            }

            CdpImageConfiguration conf = m_proxy.GetCurrentImageConfiguration();
            Assert.True(conf.IsConfigured);
            Assert.Equal(s_drives[0].Name, conf.BackupDrive);
            Assert.Equal(900, conf.Interval);
            Assert.Equal(DayOfWeek.Friday, conf.RebaselineTimes.Single().Day);
            // The protected drive names must match the chosen source drives, compared as sorted
            // sequences.
            Assert.Equal(data.SourceDriveInfo.Keys.OrderBy(k => k), conf.ProtectedDrives.Select(d => d.Drive).OrderBy(k => k));
            // The whole budget is shared out, each pool named after its drive.
            Assert.Equal(50000, conf.ProtectedDrives.Sum(d => d.PoolSize));
            // Each pool location is "VOL_" plus the drive's cleaned name plus ".pool".
            Assert.All(conf.ProtectedDrives, d => Assert.Equal("VOL_" + d.Drive + ".pool", d.PoolLocation));
            // Every drive's increment generation must report Success.
            Assert.All(m_proxy.GetIncrementGenerationStatus(), s => Assert.Equal(OperationResult.Success, s.OperationResult));
        }

        [Fact]
        public void StartSplash_RestartsTheCurrentConfiguration_KeepingItsPoolBudget()
        {
            Protect();
            // Protection is stopped so that the StartSplash wizard has something to restart.
            Assert.True(m_agent.Agent.StopIncrementGeneration());

            using (Shown wizard = new Shown(() => new CdpWizard(WizardType.StartSplash, new CdpServiceProxy(), null)))
            {
                Assert.True(wizard.WaitFor("finishButton", 30));
                wizard.Press("finishButton");
                Assert.Equal(DialogResult.OK, wizard.Sheet.DialogResult);
            }

            CdpImageConfiguration conf = m_proxy.GetCurrentImageConfiguration();
            Assert.Equal(DriveInfoHelper.CleanName(s_drives[0]), conf.ProtectedDrives.Single().Drive);
            // The restart keeps Protect's pool size of 4000 and its Sunday rebaseline.
            Assert.Equal(4000, conf.ProtectedDrives.Single().PoolSize);
            Assert.Equal(DayOfWeek.Sunday, conf.RebaselineTimes.Single().Day);
            Assert.Equal(CdpServiceState.Backup, m_proxy.GetStatus().CdpServiceState);
        }

        [Fact]
        public void MountWizard_MountsTheChosenDriveOfThePoint_OnTheChosenLetter()
        {
            InterationInfo point = Protect();

            using (Shown wizard = new Shown(() => new CdpWizard(WizardType.Mount, new CdpServiceProxy(), point)))
            {
                // The point's only drive is ticked already; the last free letter is chosen.
                string letter = wizard.Ui(() =>
                {
                    // The first row in pnlDrives is the point's drive, and the last entry in its
                    // letter list is picked.
                    DriveAssignment row = (DriveAssignment)wizard.Sheet.ActivePage.Controls.Find("pnlDrives", true)[0].Controls[0];
                    Assert.True(row.RestoreDrive);
                    row.DriveList.SelectedIndex = row.DriveList.Items.Count - 1;
                    return (string)row.DriveList.SelectedItem;
                });

                // Next moves to Confirmation, and Back must return to DestDrive with the chosen
                // letter still in place.
                wizard.Press("nextButton");
                Assert.Equal("Confirmation", wizard.Page);
                Assert.Equal(letter, wizard.Find<Label>("lblMountedDriveName").Text);
                wizard.Press("backButton");
                Assert.Equal("DestDrive", wizard.Page);
                wizard.Press("nextButton");
                // Going Next twice passes Confirmation and reaches Finish, which carries out the
                // mount.
                wizard.Press("nextButton");
                Assert.Equal("Finish", wizard.Page);
                // The box is unticked while the mount is still in progress.
                wizard.Ui(() => wizard.Find<CheckBox>("cbOpenMountedDrive").Checked = false);

                // The agent must report one mounted drive within 20 seconds: the chosen point, on
                // the chosen letter.
                Assert.True(AgentFixture.WaitFor(() => m_proxy.GetCdpSeriviceStatusSummary(10, 1).MountedDrives.Length == 1, 20));
                InterationInfo mounted = m_proxy.GetCdpSeriviceStatusSummary(10, 1).MountedDrives[0];
                Assert.Equal(point.ImageNumber, mounted.ImageNumber);
                Assert.Equal(letter, mounted.MountedDrives);
                // The page waits up to 20 s for the letter to appear, then offers Finish.
                Assert.True(wizard.WaitFor("finishButton", 40));
                wizard.Press("finishButton");
                Assert.Equal(DialogResult.OK, wizard.Sheet.DialogResult);
            }
        }

        // The restore wizard's last page on the point's drive, restored onto this machine's drive.
        private Shown RestoreFinish(InterationInfo point)
        {
            // The point must hold exactly one drive, otherwise Single throws; it is restored onto
            // this machine's first drive.
            WizRestoreData data = new WizRestoreData(m_proxy.GetCurrentImageConfiguration()) { IterationInfo = point };
            data.AddDrive(point.DriveSizeList.Keys.Single(), new DriveListItem("target", s_drives[0]));
            return new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                sheet.Pages.Add(new RestoreFinish(data, new CdpServiceProxy()));
                return sheet;
            });
        }

        [Fact]
        public void RestoreFinish_ShowsEachDrivesProgressToOk_AndCancelStopsTheRestore_KeepingTheWizardOpen()
        {
            InterationInfo point = Protect();

            using (Shown wizard = RestoreFinish(point))
            {
                Assert.True(wizard.WaitFor("finishButton", 30));
                // After a full restore the agent reports Ok and the drive's progress bar stands at
                // 100.
                Assert.Equal(OperationResult.Ok, m_proxy.GetRestoreStatus().Single().OperationResult);
                Assert.Equal(100, wizard.Ui(() => ((DriveProgress)wizard.Sheet.Controls.Find("flpRestoreDriveList", true)[0].Controls[0]).ProgressBar.Value));
                wizard.Press("finishButton");
                Assert.Equal(DialogResult.OK, wizard.Sheet.DialogResult);
            }

            using (Shown wizard = RestoreFinish(point))
            {
                // The second restore is cancelled only once a drive is below 100 percent, so
                // Cancel lands while the restore is still running.
                Assert.True(AgentFixture.WaitFor(() => m_proxy.GetRestoreStatus().Any(s => s.PercentDone < 100), 10));
                wizard.Press("cancelButton");
                // Cancel must not close the sheet.
                Assert.True(wizard.Ui(() => !wizard.Sheet.IsDisposed && wizard.Sheet.Visible));
                // The worker sees Cancelled and offers Back; the sheet stays until closed again.
                Assert.True(wizard.WaitFor("backButton", 30));
                Assert.Equal(OperationResult.Cancelled, m_proxy.GetRestoreStatus().Single().OperationResult);
                // After a cancel the page offers Back and keeps Finish hidden.
                Assert.False(wizard.Find<Button>("finishButton").Visible);
            }
        }

        // DestDrives' combo lists no NTFS drive here; the test puts this machine's drive in as the
        // page's reload lists it on Windows, and picks it.
        private static void PickBackupDrive(Shown wizard)
        {
            wizard.Ui(() =>
            {
                // Builds the same item type the page's own list holds, so the page reads the
                // selection as if the item had been listed there.
                ComboBox combo = wizard.Find<ComboBox>("cboBackupLocation");
                object item = new ComboboxListItem<string, DriveListItem>(s_drives[0].Name, new DriveListItem("backup", s_drives[0]));
                combo.Items.Add(item);
                combo.SelectedItem = item;
                return 0;
            });
        }

        [Fact]
        public void Back_ToAConfigurePage_ShowsItAgain_WithTheEarlierChoices()
        {
            WizConfigureData data = new WizConfigureData();
            using (Shown wizard = new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                // No proxy is given; the bare "After" page exists only so that Next can leave
                // DestDrives.
                sheet.Pages.Add(new DestDrives(data, null));
                sheet.Pages.Add(new WizardPage { Name = "After" });
                return sheet;
            }))
            {
                NumericUpDown size = wizard.Find<NumericUpDown>("nudSize");
                PickBackupDrive(wizard);
                // Half of the box's maximum, rounded, guarantees a non-zero size.
                wizard.Ui(() => size.Value = Math.Round(size.Maximum / 2));
                wizard.Press("nextButton");
                // Next stores the chosen size in the data before leaving the page.
                int chosen = data.TotalSinglePoolSize;
                Assert.True(chosen > 0);
                wizard.Press("backButton");
                // After Back, the drive is picked again; Next must then succeed with the size
                // unchanged.
                PickBackupDrive(wizard);
                wizard.Press("nextButton");
                Assert.Equal("After", wizard.Page);
                Assert.Equal(chosen, data.TotalSinglePoolSize);
            }

            // With a configuration in place, the configure wizard opens on ImageExists.
            Protect();
            using (Shown wizard = new Shown(() => new CdpWizard(WizardType.Configure, new CdpServiceProxy(), null)))
            {
                // Not keeping the settings clears the backup drive, among the rest.
                wizard.Ui(() => wizard.Find<CheckBox>("cbDefaultSettings").Checked = false);
                wizard.Press("nextButton");
                wizard.Press("backButton");
                Assert.Equal("ImageExists", wizard.Page);
                Assert.Equal(string.Empty, wizard.Find<Label>("lblBackupLocationValue").Text);
            }
        }

        [Fact]
        public void RestoreSourceDrive_LoadsTheCheckedRowsDestinations_WhenTheConfigurationListsNoProtectedDrives()
        {
            InterationInfo point = Protect();
            // The configuration lists no protected drives, so the page must take its destinations
            // from the point's checked row alone.
            WizRestoreData data = new WizRestoreData(new CdpImageConfiguration { BackupDrive = s_drives[0].Name, ProtectedDrives = null }) { IterationInfo = point };
            using (Shown wizard = new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                // Protection still running: protected drives would be refused as destinations.
                sheet.Pages.Add(new SourceDrive(data, false, new CdpServiceProxy()));
                return sheet;
            }))
            {
                // The point's only drive is checked at once; its list gets at least the empty entry.
                Assert.NotEqual(0, wizard.Ui(() => ((DriveAssignment)wizard.Find<FlowLayoutPanel>("pnlDrives").Controls[0]).DriveList.Items.Count));
            }
        }

        [Fact]
        public void ConfigureFinish_WhenThePoolSplitFails_ReportsIt_AndOffersBack()
        {
            // The single drive and budget are set so that only the zero drive total below makes
            // the split fail.
            WizConfigureData data = new WizConfigureData { DestinationDrive = s_drives[0], Interval = 600, TotalSinglePoolSize = 50000 };
            data.SourceDriveInfo.Add(DriveInfoHelper.CleanName(s_drives[0]), s_drives[0]);
            // No protected drive was ready when DestDrives summed their sizes.
            data.TotalDriveSize = 0;

            using (Shown wizard = new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                sheet.Pages.Add(new ConfigureFinish(data, new CdpServiceProxy(), true));
                return sheet;
            }))
            {
                // On failure the page offers Back within 30 seconds instead of Finish.
                Assert.True(wizard.WaitFor("backButton", 30));
                // The split's own error, not the agent's answer to a configuration protecting nothing.
                Assert.Contains(new DivideByZeroException().Message, wizard.Find<Label>("lblResult").Text);
            }
            // Nothing was saved to the agent.
            Assert.Null(m_proxy.GetCurrentImageConfiguration());
        }

        [Fact]
        public void Next_IsRefused_WhileThePageInputIsBad()
        {
            // No drive of this machine is NTFS, so nothing can be ticked and SourceDrives keeps the wizard.
            using (Shown wizard = new Shown(() => new CdpWizard(WizardType.Configure, new CdpServiceProxy(), null)))
            {
                // The first Next leaves ConfigDescription for SourceDrives; the second is refused
                // and the page shows its message.
                wizard.Press("nextButton");
                Assert.Equal("SourceDrives", wizard.Page);
                wizard.Press("nextButton");
                Assert.Equal("SourceDrives", wizard.Page);
                Assert.True(wizard.Find<Label>("lblMessage").Visible);
            }

            WizConfigureData data = new WizConfigureData { DestinationDrive = s_drives[0], Interval = 600 };
            using (Shown wizard = new Shown(() =>
            {
                WizardSheet sheet = new WizardSheet();
                sheet.Pages.Add(new Interval(data));
                sheet.Pages.Add(new WizardPage { Name = "After" });
                return sheet;
            }))
            {
                TextBox interval = wizard.Find<TextBox>("txtInterval");
                // The box shows minutes while data.Interval holds seconds: 600 seconds shows as
                // "10".
                Assert.Equal("10", wizard.Ui(() => interval.Text));
                // Too small, too large and empty are all refused, and the page stays on Interval.
                foreach (string bad in new[] { "4", "1000", "" })
                {
                    wizard.Ui(() => interval.Text = bad);
                    wizard.Press("nextButton");
                    Assert.Equal("Interval", wizard.Page);
                }
                wizard.Ui(() => interval.Text = "5");
                wizard.Press("nextButton");
                Assert.Equal("After", wizard.Page);
                // The text "5" is stored as 5 × 60 = 300 seconds.
                Assert.Equal(300, data.Interval);
            }
        }
    }
}

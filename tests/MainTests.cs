/*
 * Drives the console's Main window as a user would, but from a second thread. The Console fixture
 * starts Main with /stealth on an STA thread running Application.Run. Every read or change of the
 * form goes through Ui, which marshals a delegate onto that thread with Invoke. Private menus,
 * labels and handlers such as ProcessMessage and ContextMenuEvents are reached by reflection
 * through Get and Call. Each test resets the agent through AgentFixture, and Fresh then returns to
 * the dashboard and waits for it to show the new state. Clicks are queued with BeginInvoke, so
 * Confirm can answer the modal boxes they open from the test thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CdpAgent;
using TalviVel.Cdp.Client;
using TalviVel.Cdp.Client.Components;
using TalviVel.Cdp.Service;
using Xunit;

namespace CdpClient.Tests
{
    /// <summary>
    /// The console's main window as Program starts it (new Main(args) run on its own UI thread), driven
    /// through its menus, links and tray menu against the agent stand-in. Modal boxes are answered from
    /// the test thread while they are up.
    /// </summary>
    [Collection(AgentFixture.Collection)]
    public class MainTests : IClassFixture<MainTests.Console>
    {
        /// <summary>
        /// Covers private and static members, which Get, Call and the direct GetField reads need.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly AgentFixture m_agent;
        private readonly Console console;

        // One console for all: Main registers its IPC channel and remoting name once per process.
        public MainTests(AgentFixture agent, Console console)
        {
            m_agent = agent;
            this.console = console;
        }

        private CdpAgentService Restart()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            return m_agent.Restart();
        }

        // A new agent protecting "/" whose baseline has run: state Backup with point 1.
        private CdpAgentService Protected()
        {
            // Restarts the agent and configures one protected drive "/" with pool 100 and an
            // interval of 3600. It then starts generation and waits up to 15 seconds for the first
            // point.
            CdpAgentService agent = Restart();
            CdpImageConfiguration config = new CdpImageConfiguration { BackupDrive = "/", Interval = 3600 };
            config.ProtectedDrives.Add(new ImageDrive { Drive = "/", PoolSize = 100 });
            agent.CreateCdpConfiguationImage(config);
            agent.StartIncrementGeneration(false);
            Assert.True(AgentFixture.WaitFor(() => agent.ListIncrements().Length == 1, 15));
            return agent;
        }

        private static object Get(object o, string name)
        {
            // Looks only at fields declared on or visible from the runtime type. If the name isn't
            // found, GetField returns null and GetValue throws NullReferenceException.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // When o is a Type, the method is called as static with a null target. Among overloads
            // it picks the first one GetMethods lists that has the same parameter count, whatever
            // the argument types.
            Type type = o as Type ?? o.GetType();
            return type.GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length)
                .Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// The console window on its own UI thread, as Program.Main runs it with /stealth; once loaded it
        /// is brought up from the tray by a double-click, and each test starts on the dashboard.
        /// </summary>
        public sealed class Console : IDisposable
        {
            /// <summary>
            /// Assigned on the UI thread; the test thread reads it only after loaded is signalled.
            /// </summary>
            public Main Main;
            /// <summary>
            /// Sampled before the double-click, while the window should still be tray-only.
            /// </summary>
            public bool StartedInTrayOnly;
            private readonly Thread m_thread;

            public Console()
            {
                // A console that was killed leaves its IPC socket behind under Mono.
                System.IO.File.Delete(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CdpClientUIIpcCallBack"));
                // The runner loads the console from a shadow copy: Mono looks for the user32 stand-in there.
                string copy = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Main).Assembly.Location), "libuser32.so");
                if (!System.IO.File.Exists(copy))
                {
                    System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libuser32.so"), copy);
                }
                string[] args = { "/stealth" };
                ManualResetEvent loaded = new ManualResetEvent(false);
                Exception error = null;
                // Any exception from construction or the message loop is stored and also signals
                // loaded. The constructor then doesn't wait the full 20 seconds, and Assert.Null
                // reports the error.
                m_thread = new Thread(() =>
                {
                    try
                    {
                        Main = new Main(args);
                        Main.Load += delegate { loaded.Set(); };
                        Application.Run(Main);
                    }
                    catch (Exception e)
                    {
                        error = e;
                        loaded.Set();
                    }
                });
                // WinForms needs an STA thread; a background thread can't keep the test process
                // alive if its loop never ends.
                m_thread.SetApartmentState(ApartmentState.STA);
                m_thread.IsBackground = true;
                m_thread.Start();
                Assert.True(loaded.WaitOne(20000));
                Assert.Null(error);
                Thread.Sleep(1000);
                StartedInTrayOnly = Ui(() => !Main.Visible && !Main.ShowInTaskbar && ((NotifyIcon)Get(Main, "niNotify")).Visible);
                // Calls the tray icon's double-click handler directly with a null sender, as a
                // user's double-click would.
                Ui(() => Call(Main, "niNotify_DoubleClick", null, EventArgs.Empty));
            }

            public T Ui<T>(Func<T> f)
            {
                // Invoke blocks until f has run on the UI thread, and any exception it throws
                // surfaces here on the test thread.
                return (T)Main.Invoke(f);
            }

            public object Field(string name)
            {
                return Ui(() => Get(Main, name));
            }

            // Sends a click of the named menu item or link through ProcessMessage; queued, so a modal box
            // it opens doesn't block the test.
            public void Click(string name)
            {
                Main.BeginInvoke(new MethodInvoker(() => Call(Main, "ProcessMessage", Get(Main, name), EventArgs.Empty)));
            }

            // A poll that meets the window while Mono recreates its handle (ShowInTaskbar changes) is
            // refused by Invoke; it counts as not yet.
            public bool WaitFor(Func<Main, bool> condition, int seconds)
            {
                return AgentFixture.WaitFor(() =>
                {
                    try { return Ui(() => condition(Main)); }
                    catch (InvalidOperationException) { return false; }
                }, seconds);
            }

            public T OpenForm<T>(int seconds) where T : Form
            {
                T form = null;
                // Polls OpenForms on the UI thread; on timeout it returns null, which the callers
                // assert against.
                AgentFixture.WaitFor(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault())) != null, seconds);
                return form;
            }

            // Answers the open DsaMessageBox with OK / Yes, ticking "don't show again" if asked.
            public void Confirm(bool dontShowAgain = false)
            {
                DsaMessageBox box = OpenForm<DsaMessageBox>(10);
                Assert.NotNull(box);
                Ui(() =>
                {
                    ((CheckBox)Get(box, "_chkbxDontShowAgain")).Checked = dontShowAgain;
                    // Takes the first of the three buttons whose DialogResult is OK or Yes; First
                    // throws if none of them is.
                    new[] { "_btn1", "_btn2", "_btn3" }.Select(n => (Button)Get(box, n))
                        .First(b => b.DialogResult == DialogResult.OK || b.DialogResult == DialogResult.Yes).PerformClick();
                    return 0;
                });
            }

            // The console closes as Exit closes it, ending its message loop: under Mono an idle loop
            // left beside the next tests' UI thread shares the X display with it.
            public void Dispose()
            {
                // Stops the status timer before closing. Setting m_closeMenuSelected makes Close
                // end the loop instead of hiding the window to the tray, which the close test
                // shows is the normal behaviour.
                Ui(() =>
                {
                    ((System.Windows.Forms.Timer)Get(Main, "tmrStatusUpdate")).Stop();
                    typeof(Main).GetField("m_closeMenuSelected", Any).SetValue(Main, true);
                    Main.Close();
                    return 0;
                });
                // The thread ending proves the message loop is gone.
                Assert.True(m_thread.Join(20000));
            }
        }

        private static string DashLabel(Main main, string name)
        {
            // The current dashboard is the first control in spltMain's right panel; the label is
            // read from that control.
            Control dash = ((SplitContainer)Get(main, "spltMain")).Panel2.Controls[0];
            return ((Control)Get(dash, name)).Text;
        }

        private static bool Enabled(Main main, string menu)
        {
            return ((ToolStripItem)Get(main, menu)).Enabled;
        }

        // A fresh agent state for the test, then the console back on its dashboard once it shows it.
        private CdpAgentService Fresh(bool protect)
        {
            // A protected agent should show "Running" and a plain restart "Stopped". Waiting for
            // Visible too covers a test that left the window in the tray.
            CdpAgentService agent = protect ? Protected() : Restart();
            console.Click("mnuMainDash");
            string state = protect ? "Running" : "Stopped";
            Assert.True(console.WaitFor(m => m.Visible && DashLabel(m, "lblCDPStatusValue") == state, 10));
            return agent;
        }

        [Fact]
        public void Start_InStealthOnlyTheTrayIcon_ThenTheDashboardFromTheTray()
        {
            Assert.True(console.StartedInTrayOnly);
            Fresh(false);
            // With no configuration the dashboard header says so.
            Assert.Equal("CDP is not configured", console.Ui(() => DashLabel(console.Main, "lblMainHeader")));
            Assert.Equal("CDP Console", console.Ui(() => console.Main.Text));
            Assert.True(console.Ui(() => ((NotifyIcon)Get(console.Main, "niNotify")).Icon != null));

            // The tray's quick status before any status came in: nothing to show, and no crash.
            console.Ui(() =>
            {
                // With m_status cleared, the quick-status item must be handled without an
                // exception; nothing else is checked.
                typeof(Main).GetField("m_status", Any).SetValue(console.Main, null);
                return Call(console.Main, "ContextMenuEvents", Get(console.Main, "cmiCdpStatus"), EventArgs.Empty);
            });
        }

        [Fact]
        public void StatusLoop_FollowsTheAgent_DashboardMenusTrayAndSidebarTasks_AndShowsTheErrorWhenItStops()
        {
            Fresh(false);
            // Start stays enabled while the agent is unconfigured.
            Assert.True(console.Ui(() => Enabled(console.Main, "muiStartCDP")));
            // Reconfigures the shared agent under the running console, which must notice on its
            // own.
            Protected();
            Assert.True(console.WaitFor(m => DashLabel(m, "lblCDPStatusValue") == "Running", 10));
            Assert.True(console.WaitFor(m => ((LinkLabel)Get(m, "lnkTaskOne")).Text == "Generate a recovery point", 10));
            Assert.True(console.Ui(() => Enabled(console.Main, "muiStopCDP")));
            // The tray tooltip also follows the status.
            Assert.Equal("CDP Status: Good", console.Ui(() => ((NotifyIcon)Get(console.Main, "niNotify")).Text));

            // Once the agent is stopped, the dashboard status type turns to Error and Stop is
            // disabled.
            m_agent.Stop();
            Assert.True(console.WaitFor(m => DashLabel(m, "lblStatusType") == "Error", 10));
            Assert.False(console.Ui(() => Enabled(console.Main, "muiStopCDP")));
        }

        [Fact]
        public void Start_OpensTheConfigureWizardWhenUnconfigured_AndTheStartSplashWhenConfigured()
        {
            Fresh(false);
            Assert.Equal("Configure CDP Agent", StartWizard());

            // A configured agent whose generation is stopped: Start then opens the start wizard
            // instead of the configure one.
            Fresh(true).StopIncrementGeneration();
            Assert.True(console.WaitFor(m => DashLabel(m, "lblCDPStatusValue") == "Stopped", 10));
            Assert.Equal("Start CDP Agent", StartWizard());
        }

        [Fact]
        public void BackupDriveConfigFile_ItsSetsAndPoolDrivesAreReadAcrossBlankLines()
        {
            string file = System.IO.Path.GetTempFileName();
            // A header section lists the sets, with blank lines between its entries; then comes
            // one section per set.
            System.IO.File.WriteAllLines(file, new[] { "[$APP$CDP_SCHEMA_1-V1.1]", "VOL_1=1", "", "VOL_2=1", "",
                "[$SET$VOL_1]", "ImageRoot=D:\\CDP\\1", "NumDevices=1", "ProtectedDevice1=C:", "",
                "[$SET$VOL_2]", "ImageRoot=E:\\CDP\\2", "NumDevices=1", "ProtectedDevice1=C:" });
            // The null is the out argument; Invoke writes its value back into args[2].
            object[] args = { file, "CDP_SCHEMA_1-V1.1", null };
            Assert.Equal(new[] { "VOL_1", "VOL_2" }, (List<string>)Call(typeof(Main).Assembly.GetType("TalviVel.Cdp.Client.OPC_SIMReg"), "GetSetsFrom", args));
            // Each set's pool drive is the root of its ImageRoot, so "D:\CDP\1" gives "D:\".
            Assert.Equal(new[] { "D:\\", "E:\\" }, (List<string>)args[2]);
            System.IO.File.Delete(file);
        }

        // Start from the menu; gives the title of the wizard it opens, once that is closed again (a
        // running baseline holds the close back until it has ended).
        private string StartWizard()
        {
            console.Click("muiStartCDP");
            CdpWizard wizard = console.OpenForm<CdpWizard>(10);
            string title = console.Ui(() => wizard.Text);
            // Close is retried on every poll because a running baseline can hold it back; the wait
            // succeeds once no CdpWizard is open, within 20 seconds.
            Assert.True(AgentFixture.WaitFor(() => console.Ui(() =>
            {
                wizard.Close();
                return !Application.OpenForms.OfType<CdpWizard>().Any();
            }), 20));
            return title;
        }

        [Fact]
        public void StopPauseResume_ConfirmAndWaitUntilTheAgentReachesTheState()
        {
            CdpAgentService agent = Fresh(true);
            // After the confirmation the window holds _wd while the pause runs and clears it
            // afterwards; only then is the agent state checked.
            console.Click("mnuSuspend");
            console.Confirm();
            Assert.True(console.WaitFor(m => Get(m, "_wd") != null, 10));
            Assert.True(console.WaitFor(m => Get(m, "_wd") == null, 15));
            Assert.Equal(CdpServiceState.Paused, agent.GetStatus().CdpServiceState);

            // Resume asks for no confirmation.
            console.Click("mnuResume");
            Assert.True(AgentFixture.WaitFor(() => agent.GetStatus().CdpServiceState == CdpServiceState.Backup, 10));

            // The menus follow status updates, so Stop may be enabled only some time after Resume.
            Assert.True(console.WaitFor(m => Enabled(m, "muiStopCDP"), 10));
            console.Click("muiStopCDP");
            console.Confirm();
            Assert.True(console.WaitFor(m => Get(m, "_wd") != null, 10));
            Assert.True(console.WaitFor(m => Get(m, "_wd") == null, 15));
            Assert.Equal(CdpServiceState.Idle, agent.GetStatus().CdpServiceState);
        }

        [Fact]
        public void GenerateRecoveryPoint_AddsAPointUnderItsWaitDialog()
        {
            CdpAgentService agent = Fresh(true);
            console.Click("mnuGenerateIncrement");
            // The point count is checked while the dialog is open and again once it has closed.
            Assert.NotNull(console.OpenForm<WaitDialog>(10));
            Assert.Equal(2, agent.ListIncrements().Length);
            Assert.True(console.WaitFor(m => !Application.OpenForms.OfType<WaitDialog>().Any(), 10));
        }

        [Fact]
        public void Rebaseline_AsksYesNo_AndTheSidebarCancelLinkCancelsIt()
        {
            CdpAgentService agent = Fresh(true);
            console.Click("muiRebaseline");
            console.Confirm();
            // A running rebaseline offers CancelRebaseline among the agent's resolution actions.
            Assert.True(AgentFixture.WaitFor(() => agent.GetStatus().ResolutionActions.Contains(CdpResolutionActionType.CancelRebaseline), 5));

            // Forces a status update now, so the sidebar links carry the new action in their Tags.
            console.Ui(() => Call(console.Main, "ProcessStatusUpdate", false));
            // Finds whichever task link is tagged with CancelRebaseline.
            string link = console.Ui(() => new[] { "lnkTaskOne", "lnkTaskTwo", "lnkTaskThree" }.First(n =>
                CdpResolutionActionType.CancelRebaseline.Equals(((LinkLabel)Get(console.Main, n)).Tag)));
            console.Click(link);
            console.Confirm();
            // The cancelled rebaseline shows up as a CancelError result.
            Assert.True(AgentFixture.WaitFor(() => agent.GetIncrementGenerationStatus().Any(s => s.OperationResult == OperationResult.CancelError), 10));
        }

        [Fact]
        public void UnmountSubmenu_UnmountsTheClickedPoint()
        {
            CdpAgentService agent = Fresh(true);
            InterationInfo point = agent.ListIncrements()[0];
            // Mounts the baseline point of "/" as "M" directly through the agent, not through the
            // console.
            Assert.Equal(OperationResult.Success, agent.MountDrive(point.ImageSetName, point.ImageNumber, "/", "M"));

            // The submenu item holds the mounted point it unmounts.
            ToolStripMenuItem unmount = (ToolStripMenuItem)console.Field("mnuUnMountDrive");
            Assert.True(console.WaitFor(m => unmount.DropDownItems.Count == 1, 10));
            ToolStripItem item = console.Ui(() => unmount.DropDownItems[0]);
            Assert.Equal(point.ImageNumber, console.Ui(() => ((InterationInfo)item.Tag).ImageNumber));
            // Queued, as Click queues its clicks, so the test thread isn't blocked while the item
            // runs.
            console.Main.BeginInvoke(new MethodInvoker(item.PerformClick));
            Assert.True(AgentFixture.WaitFor(() => agent.ListMountedDrives().Length == 0, 10));
        }

        [Fact]
        public void AboutAndSettings_OpenFromTheHelpAndSettingsMenus()
        {
            Fresh(false);
            console.Click("mnuSettings");
            // Settings replaces the dashboard in the right panel of spltMain.
            Assert.True(console.WaitFor(m => ((SplitContainer)Get(m, "spltMain")).Panel2.Controls[0] is TalviVel.Cdp.Client.Controls.SettingsDash, 10));

            console.Click("mnuAbout");
            About about = console.OpenForm<About>(10);
            Assert.NotNull(about);
            console.Ui(() => { about.Close(); return 0; });
        }

        [Fact]
        public void CloseHidesToTheTray_TheTrayMenuBringsItBack_ExitAsksAndKeepsDontShowAgain()
        {
            Fresh(false);
            // Clears the flags so the exit confirmation is actually shown.
            DsaMessageBox.ClearAllDontShowFlags();
            // The data folder isn't there yet: ticking "don't show again" makes it.
            string dsaFile = (string)typeof(DsaMessageBox).GetField("DSA_FILE_NAME", Any).GetValue(null);
            System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(dsaFile), true);
            console.Click("muiClose");
            // Close only hides the window: it is neither visible nor in the taskbar.
            Assert.True(console.WaitFor(m => !m.Visible && !m.ShowInTaskbar, 5));
            console.Ui(() => Call(console.Main, "ContextMenuEvents", Get(console.Main, "cmiOpenConsole"), EventArgs.Empty));
            Assert.True(console.Ui(() => console.Main.Visible && console.Main.ShowInTaskbar));

            // The exit is held back here so that the console serves the other tests.
            int closings = 0;
            // Counts each closing attempt and cancels it, so the window stays up.
            FormClosingEventHandler hold = (s, e) => { closings++; e.Cancel = true; };
            console.Ui(() => { console.Main.FormClosing += hold; return 0; });
            // Queued, because the confirmation box is modal and Confirm must answer it from this
            // thread.
            console.Main.BeginInvoke(new MethodInvoker(() => Call(console.Main, "ContextMenuEvents", Get(console.Main, "cmiExit"), EventArgs.Empty)));
            console.Confirm(true);
            Assert.True(AgentFixture.WaitFor(() => closings == 1, 5));
            Guid closeGuid = (Guid)typeof(Main).GetField("_CloseMessageGuid", Any).GetValue(null);
            // Ticking "don't show again" is stored under the guid of the close message.
            Assert.True(DsaMessageBox.DontShow(closeGuid));

            // Asked no more: the next exit closes at once.
            console.Click("muiExit");
            Assert.True(AgentFixture.WaitFor(() => closings == 2, 5));
            console.Ui(() =>
            {
                // Removes the handler and resets the flag so the window behaves as before for the
                // later tests.
                console.Main.FormClosing -= hold;
                typeof(Main).GetField("m_closeMenuSelected", Any).SetValue(console.Main, false);
                return 0;
            });
            DsaMessageBox.ClearAllDontShowFlags();
        }

        [Fact]
        public void UpdateMenuSystem_EnablesTheMenusAndLinksOfEachState()
        {
            // state -> Start, Stop, Pause, Resume, Generate enabled; Start/Stop link action
            var expected = new Dictionary<CdpServiceState, object[]>
            {
                { CdpServiceState.Backup, new object[] { false, true, true, false, true, CdpAction.Stop } },
                { CdpServiceState.Idle, new object[] { true, false, false, false, false, CdpAction.Start } },
                { CdpServiceState.Paused, new object[] { false, true, false, true, true, CdpAction.Stop } },
                { CdpServiceState.InvalidConfig, new object[] { true, true, false, false, false, CdpAction.Start } },
                { CdpServiceState.Unknown, new object[] { false, false, false, false, false, CdpAction.Stop } },
            };
            // Same order as the first five columns of expected; the sixth is lnkStartStop's Tag.
            string[] menus = { "muiStartCDP", "muiStopCDP", "mnuSuspend", "mnuResume", "mnuGenerateIncrement" };
            foreach (var state in expected)
            {
                object[] actual = console.Ui(() =>
                {
                    CdpServiceStatus status = new CdpServiceStatus { CdpServiceState = state.Key };
                    // Calls UpdateMenuSystem directly with the status, an empty list of points and
                    // the last two arguments as shown.
                    Call(console.Main, "UpdateMenuSystem", status, new InterationInfo[0], null, true);
                    // Boxed bools and the link Tag make an object array that matches the expected
                    // row element by element.
                    return menus.Select(n => (object)Enabled(console.Main, n))
                        .Concat(new[] { ((LinkLabel)Get(console.Main, "lnkStartStop")).Tag }).ToArray();
                });
                Assert.Equal(state.Value, actual);
            }
        }

        [Fact]
        public void MainDashRefreshView_ShowsEachPoolsRemainingShare_OrNA()
        {
            // Built on the test thread without the console; RefreshView is called directly.
            MainDash dash = new MainDash();
            CdpImageConfiguration config = new CdpImageConfiguration { BackupDrive = "F:\\", Interval = 900 };
            config.ProtectedDrives.Add(new ImageDrive { Drive = "C", PoolSize = 500 });
            config.ProtectedDrives.Add(new ImageDrive { Drive = "D", PoolSize = 0 });
            config.ProtectedDrives.Add(new ImageDrive { Drive = "E", PoolSize = 100 });
            InterationInfo info = new InterationInfo { CreatedDateTime = DateTime.Now };
            // 262144000 is 250 × 1024 × 1024, half of a 500 pool counted in MiB, so the share
            // shown is 0.5.
            info.RemainingPoolSizeList["C"] = 262144000;
            // D has a remaining value but a pool of 0, and E has no entry at all; both show N/A.
            info.RemainingPoolSizeList["D"] = 10;

            dash.RefreshView(new CdpServiceStatus { CdpServiceState = CdpServiceState.Backup }, config, info);

            ListBox drives = (ListBox)Get(dash, "lstDrives");
            Assert.Equal(new[] { string.Format("\tC:\t\t{0:P}", 0.5), "\tD:\t\tN/A", "\tE:\t\tN/A" },
                         drives.Items.Cast<string>().ToArray());
            // An interval of 900 seconds is shown as "15 minutes".
            Assert.Equal("15 minutes", ((Label)Get(dash, "lblIntervalValue")).Text);
        }

        [Fact]
        public void ResolutionActions_MapToTheConsolesActions()
        {
            Type helpers = typeof(Main).Assembly.GetType("TalviVel.Cdp.Client.Helpers");
            // Both support types map to the same action, and Refresh and Unknown both map to
            // DoNothing.
            var map = new Dictionary<CdpResolutionActionType, CdpAction>
            {
                { CdpResolutionActionType.Start, CdpAction.Start },
                { CdpResolutionActionType.ServiceConsoleWizard, CdpAction.OpenServiceConsole },
                { CdpResolutionActionType.CustomerSupport1, CdpAction.CustomerSupport },
                { CdpResolutionActionType.ContactIT, CdpAction.CustomerSupport },
                { CdpResolutionActionType.CancelRebaseline, CdpAction.CancelRebaseline },
                { CdpResolutionActionType.UnMountDrive, CdpAction.UnMountDrive },
                { CdpResolutionActionType.Refresh, CdpAction.DoNothing },
                { CdpResolutionActionType.Unknown, CdpAction.DoNothing },
            };
            foreach (var pair in map)
            {
                // Helpers is reached as a Type, so Call invokes the mapping as a static method.
                Assert.Equal(pair.Value, Call(helpers, "MapResolutionActionToCdpAction", pair.Key));
            }
        }
    }
}

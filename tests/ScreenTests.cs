/*
 * Drives the console's screens through WinForms against a freshly restarted agent from the shared
 * fixture, and checks what they list, which events they raise and what they save back to the
 * agent. Each test runs its whole body inside OnUiThread, which uses a new single-threaded
 * apartment thread and rethrows any failure on the test thread. AgentWithPoints restarts the agent
 * and builds a given number of recovery points before a screen is created. Host shows the screen
 * in a form so its load-time code runs. Find, Field and Click then reach named controls, private
 * fields and protected click handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CdpAgent;
using TalviVel.Cdp.Client;
using TalviVel.Cdp.Client.Controls;
using TalviVel.Cdp.Service;
using Xunit;

namespace CdpClient.Tests
{
    /// <summary>
    /// The screens Main opens (RecoveryPoints, RecoverDash, SettingsDash, About), each hosted in a
    /// form as Main's panel hosts it, on the agent stand-in's data.
    /// </summary>
    [Collection(AgentFixture.Collection)]
    public class ScreenTests
    {
        /// <summary>
        /// The fixture is shared by every test class in the xUnit collection, so those tests run
        /// one after another; tests call Restart on it to begin from a new agent.
        /// </summary>
        private readonly AgentFixture m_agent;

        public ScreenTests(AgentFixture agent)
        {
            m_agent = agent;
        }

        // Each screen runs on its own thread, as on the console's UI thread.
        private static void OnUiThread(Action body)
        {
            // The body's exception is captured on the worker thread and rethrown after Join; left
            // unhandled there, it would end the process instead of failing the test.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            // WinForms controls expect a single-threaded apartment thread, so the thread's
            // apartment is set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // Wrapping keeps the original exception, with its stack trace, as the
                // InnerException.
                throw new Exception(error.Message, error);
            }
        }

        // A new agent protecting "/" with a baseline and then increments up to the given count.
        private CdpAgentService AgentWithPoints(int count)
        {
            // The restarted agent is the one the proxies created later in the test talk to, so its
            // setup must come first.
            CdpAgentService agent = m_agent.Restart();
            CdpImageConfiguration config = new CdpImageConfiguration { BackupDrive = "/", Interval = 3600 };
            config.ProtectedDrives.Add(new ImageDrive { Drive = "/", PoolSize = 100 });
            // Creating the configuration and then starting generation makes the agent produce the
            // baseline; the wait allows it up to 30 seconds to show up as the first increment.
            agent.CreateCdpConfiguationImage(config);
            agent.StartIncrementGeneration(false);
            Assert.True(AgentFixture.WaitFor(() => agent.ListIncrements().Length == 1, 30));
            // Increments are added until the list reaches the count; with count 7 that is the
            // baseline plus six CreateIncrement calls, and a count of 1 or less adds none.
            while (agent.ListIncrements().Length < count)
            {
                agent.CreateIncrement();
            }
            return agent;
        }

        private static Form Host(Control control)
        {
            Form form = new Form { Size = new Size(640, 520) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // Showing creates the handles, so the hosted control's load-time code runs; DoEvents
            // then drains the queued messages before the test inspects anything.
            form.Show();
            Application.DoEvents();
            // The caller disposes the returned form with using, which also disposes the hosted
            // control.
            return form;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // The search covers all descendants, and Single throws unless exactly one control has
            // the name, so a missing or duplicated name fails the test.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by reflection; a misspelled name makes GetField
            // return null and the call fail with a null reference.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static int[] Numbers(IncrementListView list)
        {
            // Each row's Tag must be an InterationInfo; its image numbers are sorted ascending so
            // the assertions don't depend on the order the list shows.
            return list.IncrementList.Items.Cast<ListViewItem>().Select(i => ((InterationInfo)i.Tag).ImageNumber).OrderBy(n => n).ToArray();
        }

        private static void Click(LinkLabel link)
        {
            // Calls the protected OnLinkClicked with the link's first Link, which raises
            // LinkClicked as a user's click would, without any mouse input.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Fact]
        public void RecoveryPoints_PagesThroughThePointsAndOpensTheWizardsOnTheChosenPoint()
        {
            OnUiThread(() =>
            {
                // Seven points: the baseline and six increments, numbered 1 to 7.
                AgentWithPoints(7);
                RecoveryPoints dash = new RecoveryPoints(new CdpServiceProxy());
                List<CdpActionEventArgs> raised = new List<CdpActionEventArgs>();
                // Events are recorded in the order they are raised, and the final assertion relies
                // on that order.
                dash.ExecuteCdpAction += (s, e) => raised.Add(e);
                using (Host(dash))
                {
                    IncrementListView list = Find<IncrementListView>(dash, "recoveryList");
                    Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, Numbers(list));

                    // 3 per page: newest first, then the next and the last page.
                    ToolStrip pager = Find<ToolStrip>(list, "tsPager");
                    ((ToolStripDropDownButton)pager.Items["tsddPageSize"]).DropDownItems[0].PerformClick();
                    // With 7 points at 3 per page, the pages are 5–7, 2–4 and 1.
                    Assert.Equal(new[] { 5, 6, 7 }, Numbers(list));
                    pager.Items["tsbtnMoveNext"].PerformClick();
                    Assert.Equal(new[] { 2, 3, 4 }, Numbers(list));
                    pager.Items["tsbtnMoveEnd"].PerformClick();
                    Assert.Equal(new[] { 1 }, Numbers(list));

                    // Page 3 holds only point 1, so selecting row 0 makes the menu actions act on
                    // point 1.
                    list.IncrementList.Items[0].Selected = true;
                    ContextMenuStrip menu = Field<ContextMenuStrip>(list, "cmsImageActions");
                    foreach (string item in new[] { "mnuMount", "mnuRestore" })
                    {
                        // Invoking ToolStrip's protected OnItemClicked on the context menu raises
                        // ItemClicked for each item, Mount first and then Restore, just as
                        // clicking them would.
                        typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[item]) });
                    }
                }

                Assert.Equal(new[] { CdpAction.MountWizard, CdpAction.RestoreWizard }, raised.Select(e => e.CdpAction).ToArray());
                // Both wizard requests must carry the point selected in the list.
                Assert.All(raised, e => Assert.Equal(1, e.InterationInfo.ImageNumber));
            });
        }

        [Fact]
        public void RecoveryPoints_PageSizeChangeKeepsThePage_AndPagingGoesOnFromThePageShown()
        {
            OnUiThread(() =>
            {
                // Twelve points: at 3 per page, the pages are 10–12, 7–9, 4–6, and so on.
                AgentWithPoints(12);
                RecoveryPoints dash = new RecoveryPoints(new CdpServiceProxy());
                using (Host(dash))
                {
                    IncrementListView list = Find<IncrementListView>(dash, "recoveryList");
                    ToolStrip pager = Find<ToolStrip>(list, "tsPager");
                    ToolStripItemCollection sizes = ((ToolStripDropDownButton)pager.Items["tsddPageSize"]).DropDownItems;

                    // Page 3 of 3 per page, then 10 per page: the last of its 2 pages, then back to the first.
                    sizes[0].PerformClick();
                    pager.Items["tsbtnMoveNext"].PerformClick();
                    pager.Items["tsbtnMoveNext"].PerformClick();
                    Assert.Equal(new[] { 4, 5, 6 }, Numbers(list));
                    // At 10 per page the 12 points make only two pages, 3–12 and 1–2, so staying
                    // on page 3 lands on the last page.
                    sizes[1].PerformClick();
                    Assert.Equal(new[] { 1, 2 }, Numbers(list));
                    pager.Items["tsbtnMovePrevious"].PerformClick();
                    // Enumerable.Range(3, 10) yields 3 through 12, the first page at 10 per page.
                    Assert.Equal(Enumerable.Range(3, 10).ToArray(), Numbers(list));
                }
            });
        }

        [Fact]
        public void RecoverDash_ListsThePointsAndMountsItIsGivenAndItsLinksRaiseTheirActions()
        {
            OnUiThread(() =>
            {
                AgentWithPoints(3);
                CdpServiceProxy proxy = new CdpServiceProxy();
                RecoverDash dash = new RecoverDash();
                int refreshes = 0;
                List<CdpAction> raised = new List<CdpAction>();
                dash.RefreshStatus += (s, e) => refreshes++;
                dash.CdpActionEvent += (s, e) => raised.Add(e.CdpAction);
                using (Host(dash))
                {
                    // Showing the dashboard raises RefreshStatus exactly once before anything is
                    // fed to it.
                    Assert.Equal(1, refreshes);
                    IncrementListView points = Find<IncrementListView>(dash, "lvLatestPoints");
                    IncrementListView mounted = Find<IncrementListView>(dash, "lvMountedDrives");
                    LinkLabel unmount = Find<LinkLabel>(dash, "lnkUnMountDrive");

                    // Fed as Main's status loop feeds it.
                    StatusUpdateData status = proxy.GetCdpSeriviceStatusSummary(10, 1);
                    dash.RefreshView(status.IncrementList.IterationInfo, status.MountedDrives);
                    Assert.Equal(new[] { 1, 2, 3 }, Numbers(points));
                    Assert.Empty(Numbers(mounted));
                    // The unmount link stays hidden while nothing is mounted.
                    Assert.False(unmount.Visible);

                    // Point 2 is mounted through the proxy; a fresh summary must then list it as
                    // mounted and reveal the unmount link.
                    Assert.Equal(OperationResult.Success, proxy.MountDrive(status.LastIncrement.ImageSetName, 2, "/", @"Z:\"));
                    status = proxy.GetCdpSeriviceStatusSummary(10, 1);
                    dash.RefreshView(status.IncrementList.IterationInfo, status.MountedDrives);
                    Assert.Equal(new[] { 2 }, Numbers(mounted));
                    Assert.True(unmount.Visible);

                    // Each link raises its own action, and the recorded order must match the order
                    // the links are clicked.
                    foreach (string link in new[] { "lnkMountWizard", "lnkRestoreWizard", "lnkUnMountDrive", "lnkRecoveryPointsDash" })
                    {
                        Click(Find<LinkLabel>(dash, link));
                    }
                }

                Assert.Equal(new[] { CdpAction.MountWizard, CdpAction.RestoreWizard, CdpAction.UnMountDrive, CdpAction.RecoveryPointsDash }, raised.ToArray());
            });
        }

        [Fact]
        public void SettingsDash_SavesAChangedSettingAndDefaultsBringBackTheAgentDefaults()
        {
            OnUiThread(() =>
            {
                // The restarted agent is kept so that what the dashboard saves can be read back
                // from it directly.
                CdpAgentService agent = m_agent.Restart();
                SettingsDash dash = new SettingsDash();
                using (Host(dash))
                {
                    // The agent holds no performance configuration yet, so its defaults show.
                    Assert.Equal(5, Find<NumericUpDown>(dash, "nudWriteInactivityRetry").Value);
                    Find<TextBox>(dash, "txtOutgoingMailServer").Text = "mail.example.com";
                    Find<CheckBox>(dash, "chkNotifySuccessfulRestore").Checked = true;
                    Find<NumericUpDown>(dash, "nudWriteInactivityRetry").Value = 9;
                    // A single Save must write both the notification and the performance
                    // configuration to the agent.
                    Find<Button>(dash, "btnSave").PerformClick();
                }

                Assert.Equal("mail.example.com", agent.GetCurrentNotificationConfiguration().OutgoingMailServer);
                Assert.Equal(9, agent.GetCurrentPerformanceConfiguration().WriteInactivityRetry);

                // A new dashboard loads the saved values back from the agent, not from the first
                // form.
                dash = new SettingsDash();
                using (Host(dash))
                {
                    Assert.Equal("mail.example.com", Find<TextBox>(dash, "txtOutgoingMailServer").Text);
                    Assert.True(Find<CheckBox>(dash, "chkNotifySuccessfulRestore").Checked);
                    Assert.Equal(9, Find<NumericUpDown>(dash, "nudWriteInactivityRetry").Value);

                    // Defaults refills the fields, and the mail server box comes back empty; only
                    // the following Save stores them on the agent.
                    Find<Button>(dash, "btnDefaults").PerformClick();
                    Assert.Equal(string.Empty, Find<TextBox>(dash, "txtOutgoingMailServer").Text);
                    Find<Button>(dash, "btnSave").PerformClick();
                }

                NotificationConfiguration notification = agent.GetCurrentNotificationConfiguration();
                Assert.Equal(agent.GetDefaultNotificationConfiguration().OutgoingMailServer, notification.OutgoingMailServer);
                Assert.False(notification.NotifySuccessfulRestore);
                Assert.Equal(agent.GetDefaultPerformanceConfiguration().WriteInactivityRetry, agent.GetCurrentPerformanceConfiguration().WriteInactivityRetry);
            });
        }

        [Fact]
        public void SettingsDash_ShowsHiddenMessagesAgain()
        {
            OnUiThread(() =>
            {
                // The private static file name of DsaMessageBox locates the file listing hidden
                // messages; writing an empty list makes the file exist so the button starts
                // enabled.
                string file = (string)typeof(DsaMessageBox).GetField("DSA_FILE_NAME", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // CreateDirectory does nothing if the directory already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "<ArrayOfGuid />");
                SettingsDash dash = new SettingsDash();
                using (Host(dash))
                {
                    Button button = Find<Button>(dash, "btnClearDontShow");
                    Assert.True(button.Enabled);
                    button.PerformClick();
                    // Clicking the button deletes the file and disables the button itself.
                    Assert.False(File.Exists(file));
                    Assert.False(button.Enabled);
                }
            });
        }

        [Fact]
        public void About_ShowsTheAgentVersion()
        {
            OnUiThread(() =>
            {
                CdpAgentService agent = m_agent.Restart();
                // The form is never shown, so the version label must be filled in during
                // construction.
                using (About about = new About(new CdpServiceProxy()))
                {
                    // A non-empty version keeps the next check from passing on two empty strings.
                    Assert.NotEqual(string.Empty, agent.CdpVersion());
                    Assert.Equal(agent.CdpVersion(), Find<Label>(about, "lblAgentVersionValue").Text);
                }
            });
        }
    }
}

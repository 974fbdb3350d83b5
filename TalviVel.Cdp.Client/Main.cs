/*
 * Main window of a desktop console that drives a backup service through a CdpServiceProxy. Status
 * flows one way: every 3000 ms the timer starts the background worker if it is idle, the worker
 * fetches a five-slot status array, and the completion handler passes it to
 * ProcessStatusUpdateWorker. That method updates the menus, task links, tray icon and whichever
 * view Panel2 holds. User commands from menus, sidebar links, the tray menu and child views go
 * through ProcessMessage or the event handlers into MainSwitch. MainSwitch runs the action and
 * refreshes status at once when the service state may have changed. A user close only hides the
 * window to the tray; an IPC callback, the tray icon or the popup bring it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

using TalviVel.Cdp.Client.Controls;
using TalviVel.Cdp.Client.Properties;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client
{
	public class Main : Form
	{
		/// <summary>
		/// True once the unmount submenu has been built from the mounted list. UpdateMenuSystem
		/// skips rebuilding while it is true, and each unmount call sets it back to false so the
		/// next status update lists the drives that are still mounted.
		/// </summary>
		private bool m_unmount_submenu_initialized;
		public ToolStripMenuItem MnuMountDrive
		{
			get { return mnuMountDrive; }
		}

		/// <summary>
		/// Chains to Main(null), so EnterStealthMode sees no arguments and the window is shown
		/// normally on load.
		/// </summary>
		public Main()
			: this(null)
		{
			m_unmount_submenu_initialized = false;
		}

		/// <summary>
		/// Set only by CloseApplication after the user confirms, and read by Main_FormClosing to
		/// let a user-initiated close actually end the form instead of hiding it.
		/// </summary>
		private bool m_closeMenuSelected;
		/// <summary>
		/// Latest status stored by ProcessStatusUpdateWorker; the tray "Quick Status" item reads
		/// it, and it stays null until the first update has been processed.
		/// </summary>
		private CdpServiceStatus m_status;
		/// <summary>
		/// Set in the constructor from the /stealth argument and consumed once in Main_Load, which
		/// clears it.
		/// </summary>
		private bool _stealthMode;
		/// <summary>
		/// Single proxy instance used for every service call in this form; the About box, the
		/// wizards and the RecoveryPoints view are handed the same instance.
		/// </summary>
		private CdpServiceProxy m_cdpPrxySvc = new CdpServiceProxy();
		/// <summary>
		/// Popup window used by PopAlert; it is configured once in the constructor, and a click on
		/// its content area restores the console.
		/// </summary>
		private TaskbarNotifier m_notify;

		/// <summary>
		/// Directory of the executing assembly, passed to Helpers.LaunchHelpFile so the help file
		/// is found beside the program.
		/// </summary>
		private string m_appRootPath = string.Empty;

		/// <summary>
		/// Each confirmation prompt passes its own fixed Guid to DsaMessageBox.Show together with
		/// the prompt's default result.
		/// </summary>
		private static readonly Guid _StopWarningMessageGuid = new Guid("64181923-A3B3-412a-BD6C-81F799E81F5C");
		private static readonly Guid _SuspendWarningMessageGuid = new Guid("A59B43D3-0EAF-41ec-B0CF-3DF7F7831BE4");
		private static readonly Guid _RebaselineWarningMessageGuid = new Guid("1A0C5AE1-B4A6-4c7a-B1F0-5BB0EB16DCF9");
		private static readonly Guid _CancelOperationMessageGuid = new Guid("D0AF19C7-08E0-43dd-822A-B8B1075F8471");
		private static readonly Guid _CloseMessageGuid = new Guid("809120F7-CB7C-40a3-92D6-3324B79DAA93");

		/// <summary>
		/// Kept in a field after registration in the constructor; it carries the IpcCallbackObject
		/// singleton registered under "MaximizeApp".
		/// </summary>
		private IpcServerChannel serverChannel;

		/// <summary>
		/// InitializeComponent must run first because every control used below is created there.
		/// Status polling starts before the IPC registration, so the first fetch is already under
		/// way when the form loads.
		/// </summary>
		public Main(string[] args)
		{
			InitializeComponent();

			// Disable the support link in the menu if the brand does not include
			// a valid URL.
			if (string.IsNullOrEmpty(BrandResx.WebsiteURL))
			{
				mnuSupport.Enabled = false;
			}

			// This code is retrieving the assembly root path.
			m_appRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			m_appRootPath = m_appRootPath.Replace("file:\\", "");

			Text = BrandResx.ApplicationName;
			// Overrides the ShowInTaskbar = false set in InitializeComponent; MinimizeCDPConsole
			// and BringConsoleToTop later toggle it together with the window's visibility.
			ShowInTaskbar = true;

			m_notify = new TaskbarNotifier();

			// Set the pair of bitmaps to use as the background and close buttons.
			m_notify.SetBackgroundBitmap(Resources.background, Color.FromArgb( 254, 0, 254));
			m_notify.SetCloseBitmap(Resources.backgroundX2, Color.FromArgb( 254, 0, 254), new Point( 322, 0));

			// Enable the close button area as a clickable area if TRUE
			m_notify.CloseClickable = true;
			// Disable the title button as a clickable area
			m_notify.TitleClickable = false;
			// Enable the content button as a clickable area
			m_notify.ContentClickable = true;
			// Set whether the alert form is re-displayed/hidden when the mouse is moved over it.
			m_notify.ReShowOnMouseOver = true;

			// Set the area (within the alert form) for displaying the title text.
			m_notify.TitleRectangle = new Rectangle( 10, 10, 310, 20);
			// Set the area (within the alert form) for displaying the content text.
			m_notify.ContentRectangle = new Rectangle( 80, 20, 236, 80);

			// Add an event handler (ContentClick) for the click event on the content region
			m_notify.ContentClick += new EventHandler(ContentClick);

			// The worker is started directly as well as by the timer, so the first status arrives
			// without waiting for the first 3000 ms tick.
			tmrStatusUpdate.Start();
			bwStatusUpdate.RunWorkerAsync();

			if (EnterStealthMode(args))
			{
				_stealthMode = true;
			}

			// Other processes reach this window through the IPC port named
			// "CdpClientUIIpcCallBack"; the false argument registers the channel without requiring
			// channel security.
			serverChannel = new IpcServerChannel("CdpClientUIIpcCallBack");
			ChannelServices.RegisterChannel(serverChannel, false);

			// Singleton mode makes one IpcCallbackObject serve every remote call to the
			// "MaximizeApp" URI.
			RemotingConfiguration.RegisterWellKnownServiceType(typeof (IpcCallbackObject), "MaximizeApp",
			                                                   WellKnownObjectMode.Singleton);

			// The handler is subscribed on a static event and can run on a remoting thread, which
			// is why IpcCallBack checks InvokeRequired.
			IpcCallbackObject.IpcCallbackEvent += IpcCallBack;
		}

		/// <summary>
		/// Returns true when any argument equals "/stealth". string.Compare with ignoreCase false
		/// is case-sensitive, so "/Stealth" does not match; null or empty args return false.
		/// </summary>
		private bool EnterStealthMode(string[] args)
		{
			if (args == null)
			{
				return false;
			}

			foreach (string s in args)
			{
				if (string.Compare(s, "/stealth", false) == 0)
				{
					return true;
				}
			}

			return false;
		}

		private void ContentClick(object sender, EventArgs e)
		{
			BringConsoleToTop();
		}

		/// <summary>
		/// The dashboard is loaded before any hiding, so that status updates always find a control
		/// in Panel2. The hide is queued, as the form is shown after Load returns.
		/// </summary>
		private void Main_Load(object sender, EventArgs e)
		{
			MainSwitch(CdpAction.MainDash);

			if (_stealthMode)
			{
				_stealthMode = false;
				// The hide is posted rather than called directly; MinimizeCDPConsole(false) hides
				// the window without showing the popup.
				BeginInvoke(new MethodInvoker(delegate { MinimizeCDPConsole(false); }));
			}
		}

		private void Main_FormClosing(object sender, FormClosingEventArgs e)
		{
			LoggerHelper.LogMessage(string.Format("Main_FormClosing reason: {0}", e.CloseReason));

			// Only closes started by the user are intercepted. Other reasons, such as Windows
			// shutdown or Application.Exit, close the form normally.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				if (!m_closeMenuSelected)
				{
					// Without a confirmed exit the close is cancelled and the window goes to the
					// tray with the popup, so the service status keeps updating in the tray.
					e.Cancel = true;

					MinimizeCDPConsole(true);
				}
			}
		}

		/// <summary>
		/// Convenience overload for actions that need no InterationInfo; wizards then receive null
		/// as their data.
		/// </summary>
		private bool MainSwitch(CdpAction action)
		{
			return MainSwitch(action, null);
		}

		/// <summary>
		/// Matches ShowProgressbarDialog so it can be queued with BeginInvoke and its bool argument
		/// from the Stop and Suspend cases.
		/// </summary>
		private delegate void ShowStopOrPauseDialog(bool showStop);
		/// <summary>
		/// Shows a modal WaitDialog whose text depends on whether a stop (true) or pause (false)
		/// was requested. While it is open, _wd refers to it so UpdateMenuSystem can call OkToClose
		/// once the service reports Idle or Paused; the field is cleared when ShowDialog returns.
		/// </summary>
		private void ShowProgressbarDialog(bool showStop)
		{
			if (showStop)
			{
				_wd = new Components.WaitDialog(Resources.WaitDialog_Stop, 3, 120);
			}
			else
			{
				_wd = new Components.WaitDialog(Resources.WaitDialog_Pause, 3, 120);
			}

			_wd.ShowDialog(this);
			_wd = null;
		}

		/// <summary>
		/// Non-null only while ShowProgressbarDialog's modal dialog is open.
		/// </summary>
		private Components.WaitDialog _wd;

		/// <summary>
		/// Central dispatcher for every console action. It returns true when the action may have
		/// changed service state, and in that case it has already refreshed status synchronously
		/// before returning. Several cases call MainSwitch(MainDash) recursively to switch back to
		/// the dashboard. Any exception is logged, and the value of reloadMainDash at that point is
		/// returned.
		/// </summary>
		private bool MainSwitch(CdpAction action, object data)
		{
			DialogResult result = DialogResult.Ignore;
			bool reloadMainDash = false;

			try
			{
				using (new WaitCursor())
				{
					switch (action)
					{
						case CdpAction.About:
							{
								About frm = new About(m_cdpPrxySvc);
								frm.ShowDialog(this);
								frm.Dispose();
							}

							break;
						case CdpAction.ConfigureWizard:
							// Configure, Start and Rebaseline are blocked while a drive is
							// mounted; MountedDriveWarning shows the warning and returns false in
							// that case.
							if (MountedDriveWarning(Resources.MainDash_MountDriveWarning_Configure))
							{
								CdpWizard frm = new CdpWizard(WizardType.Configure, m_cdpPrxySvc, data as InterationInfo);
								frm.ExecuteCdpAction += CdpActionEvent;
								result = frm.ShowDialog(this);
								frm.Dispose();
								// Any result other than Cancel switches Panel2 back to the
								// dashboard.
								if (result != DialogResult.Cancel)
								{
									MainSwitch(CdpAction.MainDash);
								}
							}

							break;
						case CdpAction.HelpContents:

							Helpers.LaunchHelpFile(this, HelpNavigator.TableOfContents, m_appRootPath);
							break;
						case CdpAction.HelpIndex:

							Helpers.LaunchHelpFile(this, HelpNavigator.Index, m_appRootPath);
							break;
						case CdpAction.LogView:
							using (new WaitCursor())
							{
								Helpers.LaunchProcess("eventvwr.msc");
							}

							break;
						// AddFormToPanel2 keeps an existing MainDash, so choosing the dashboard
						// while it is already shown leaves the current view in place.
						case CdpAction.MainDash:
							MainDash mainDash = new MainDash();
							mainDash.CdpActionEvent += CdpActionEvent;
							mainDash.RefreshStatus += ProcessStatusUpdate;
							AddFormToPanel2(mainDash);
							break;
						// Mounting is not gated by MountedDriveWarning. reloadMainDash is set only
						// when the wizard was not cancelled, whereas the Restore case below
						// refreshes in either case.
						case CdpAction.MountWizard:
							{
								CdpWizard frm = new CdpWizard(WizardType.Mount, m_cdpPrxySvc, data as InterationInfo);
								frm.ExecuteCdpAction += CdpActionEvent;
								result = frm.ShowDialog(this);
								frm.Dispose();

								if (result != DialogResult.Cancel)
								{
									MainSwitch(CdpAction.MainDash);
									reloadMainDash = true;
								}
							}

							break;
						case CdpAction.RecoverDash:
							RecoverDash recoverDash = new RecoverDash();
							recoverDash.CdpActionEvent += CdpActionEvent;
							recoverDash.RefreshStatus += ProcessStatusUpdate;
							AddFormToPanel2(recoverDash);
							break;
						case CdpAction.RestoreWizard:
							{
								CdpWizard frm = new CdpWizard(WizardType.Restore, m_cdpPrxySvc, data as InterationInfo);
								frm.ExecuteCdpAction += CdpActionEvent;
								result = frm.ShowDialog(this);
								frm.Dispose();

								if (result != DialogResult.Cancel)
								{
									MainSwitch(CdpAction.MainDash);
								}

								reloadMainDash = true;
							}

							break;
						case CdpAction.SettingsDash:
							{
								SettingsDash frm = new SettingsDash();
								frm.CdpActionEvent += CdpActionEvent;
								AddFormToPanel2(frm);
								break;
							}
						case CdpAction.CustomerSupport:
							if (!string.IsNullOrEmpty(BrandResx.WebsiteURL))
							{
								// Help.ShowHelp with a URL opens that address; the same check also
								// disabled mnuSupport in the constructor.
								Help.ShowHelp(this, BrandResx.WebsiteURL);
							}

							break;
						// Start path: after the mounted-drive check, a missing or unconfigured
						// image sends the user to the Configure wizard. An orphan-pool mismatch on
						// the backup drive does the same; otherwise the StartSplash wizard runs.
						// Every path past the mounted-drive check refreshes status.
						case CdpAction.Start:

							if (MountedDriveWarning(Resources.MainDash_MountDriveWarning_Start))
							{
								CdpImageConfiguration imageConfiguration = null;
								using (new WaitCursor())
								{
									imageConfiguration = m_cdpPrxySvc.GetCurrentImageConfiguration();
								}

								if (imageConfiguration == null || !imageConfiguration.IsConfigured)
								{
									// No configuration is set yet. Bring up the config wizard..
									MainSwitch(CdpAction.ConfigureWizard);
								}
								else
								{
									bool allowRecover = false;
									bool orphanPoolMismatch = OPC_SIMReg.FoundOrphanPoolMismatch(
										imageConfiguration.BackupDrive,
										true, // scan orphan pools
										ref allowRecover);

									// An orphan pool mismatch sends the user back to
									// configuration for the chosen backup drive.
									if (orphanPoolMismatch)
									{
										// this volume has an orphan pool that does not match a SIM volume.
										// 1. Perhaps the installation on this machine was removed manually but the orphan pool was not removed.
										// 2. Perhaps someone did a raw copy of orphan pool files (i.e. incremental backup data) and SIM record was removed.

										// Re-run the config wizard to setup this computer for the backup source after the backup drive has been selected.
										MainSwitch(CdpAction.ConfigureWizard);
									}
									else
									{
										CdpWizard frm = new CdpWizard(WizardType.StartSplash, m_cdpPrxySvc,
										                              data as InterationInfo);
										frm.ExecuteCdpAction += CdpActionEvent;
										result = frm.ShowDialog(this);
										frm.Dispose();

										if (result != DialogResult.Cancel)
										{
											MainSwitch(CdpAction.MainDash);
										}
									}
								}

								reloadMainDash = true;
							}

							break;
						case CdpAction.Stop:
							{
								// OK is both the confirming button and the default passed with the
								// prompt's Guid.
								result = DsaMessageBox.Show(this, Resources.MainDash_MSG_StopWarningMessage,
								                            Resources.MainDash_MSG_StopWarningCaption,
								                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
								                            _StopWarningMessageGuid, DialogResult.OK);

								if (result == DialogResult.OK)
								{
									MainSwitch(CdpAction.MainDash);

                                    // Posting the progress dialog instead of showing it here keeps
                                    // its modal loop from blocking the StopIncrementGeneration
                                    // call. The dialog opens once this handler returns, and a
                                    // later status update reporting Idle lets it close.
                                    BeginInvoke(new ShowStopOrPauseDialog(ShowProgressbarDialog), true);

							    	using (new WaitCursor())
									{
										m_cdpPrxySvc.StopIncrementGeneration();
										reloadMainDash = true;
									}
								}
							}

							break;
						// Resume runs without a confirmation prompt, unlike Stop and Suspend.
						case CdpAction.Resume:

							using (new WaitCursor())
							{
								m_cdpPrxySvc.ResumeIncrementGeneration();
								reloadMainDash = true;
								MainSwitch(CdpAction.MainDash);
							}

							break;
						case CdpAction.Suspend:
							{
								result = DsaMessageBox.Show(this, Resources.MainDash_MSG_SuspendWarningMessage,
								                            Resources.MainDash_MSG_SuspendWarningCaption,
								                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
								                            _SuspendWarningMessageGuid, DialogResult.OK);

								if (result == DialogResult.OK)
								{
									MainSwitch(CdpAction.MainDash);

                                    // Same pattern as Stop, with false selecting the pause text; a
                                    // later update reporting Paused lets the dialog close.
                                    BeginInvoke(new ShowStopOrPauseDialog(ShowProgressbarDialog), false);
									using (new WaitCursor())
									{
										m_cdpPrxySvc.SuspendIncrementGeneration();
										reloadMainDash = true;
									}
								}
							}

							break;
						case CdpAction.OpenServiceConsole:
							using (new WaitCursor())
							{
								Helpers.LaunchProcess("services.msc");
							}

							break;
						case CdpAction.OpenDiskManagementConsole:
							using (new WaitCursor())
							{
								Helpers.LaunchProcess("diskmgmt.msc");
							}

							break;

						// Shows the fixed header and text below in the popup window through
						// PopAlert.
						case CdpAction.PopAlert:

							PopAlert(
								"Test header right here. Test header right here. Test header right here.",
								"Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here. Desc Here."
							);
							break;
						// Requests an increment, then returns to the dashboard. A busy service
						// gets an information box; any other result opens a modal WaitDialog. This
						// case does not set reloadMainDash, so the next timer tick picks up the
						// new state.
						case CdpAction.GenerateRecoveryPoint:

							OperationResult resultRecover = OperationResult.TimedOut;
							using (new WaitCursor())
							{
								resultRecover = m_cdpPrxySvc.CreateIncrement();
							}

							MainSwitch(CdpAction.MainDash);

							if (resultRecover == OperationResult.OperationInProgress)
							{
								MessageBox.Show(this, Resources.OperationInProgress,
								                Resources.SettingsDash_BusySystemNotification,
								                MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								Components.WaitDialog waitDialog = new Components.WaitDialog(Resources.WaitDialog_RecoveryPoint, 4, 4);
								waitDialog.ShowDialog(this);
							}

							break;
						// The RecoveryPoints view raises actions carrying an InterationInfo, so it
						// is wired to frm_ExecuteCdpAction rather than CdpActionEvent, which would
						// drop that data.
						case CdpAction.RecoveryPointsDash:
							RecoveryPoints recoveryPointsDash = new RecoveryPoints(m_cdpPrxySvc);
							recoveryPointsDash.ExecuteCdpAction += frm_ExecuteCdpAction;
							AddFormToPanel2(recoveryPointsDash);
							break;
						case CdpAction.UnMountDrive:
							// The chosen mounted point comes in data; without one the first mounted
							// point is unmounted. None at all leaves this case with no unmount call
							// and no refresh.
							InterationInfo[] mounted = m_cdpPrxySvc.ListMountedDrives();
							InterationInfo iterationInfo = data as InterationInfo;
							if (iterationInfo == null && mounted != null && mounted.Length > 0)
							{
								iterationInfo = mounted[0];
							}

							if (iterationInfo != null)
							{
								using (new WaitCursor())
								{
									OperationResult umDriveResult = m_cdpPrxySvc.UnMountDrive(
										iterationInfo.ImageSetName, iterationInfo.ImageNumber);

									// Cleared whatever the result, so the next status update
									// rebuilds the unmount submenu from the service's current
									// mounted list.
									m_unmount_submenu_initialized = false;

									// Only FolderNotEmpty and OperationInProgress are reported to
									// the user; other results refresh silently.
									if (umDriveResult == OperationResult.FolderNotEmpty)
									{
										MessageBox.Show(Resources.MainDash_MSG_UnmountDriveErrorMessage,
										                Resources.MainDash_MSG_UnmountDriveErrorCaption, MessageBoxButtons.OK,
										                MessageBoxIcon.Error);
									}
									else if (umDriveResult == OperationResult.OperationInProgress)
									{
										MessageBox.Show(Resources.MainDash_MSG_UnmountDrivePendingOppMessage,
										                Resources.MainDash_MSG_UnmountDrivePendingOppCaption,
										                MessageBoxButtons.OK, MessageBoxIcon.Information);
									}

									reloadMainDash = true;
								}
							}

							break;
						case CdpAction.Rebaseline:
							if (MountedDriveWarning(Resources.MainDash_MountDriveWarning_ReBaseline))
							{
								// Yes/No prompt; only Yes calls Rebaseline on the service.
								result = DsaMessageBox.Show(this, Resources.MainDash_MSG_RebaselineWarningMessage,
								                            Resources.MainDash_MSG_RebaselineWarningCaption,
								                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
								                            _RebaselineWarningMessageGuid, DialogResult.Yes);
								if (result == DialogResult.Yes)
								{
									OperationResult resultReBaseline = OperationResult.TimedOut;
									using (new WaitCursor())
									{
										resultReBaseline = m_cdpPrxySvc.Rebaseline();
									}

									MainSwitch(CdpAction.MainDash);

									if (resultReBaseline == OperationResult.OperationInProgress)
									{
										MessageBox.Show(this, Resources.OperationInProgress,
										                Resources.SettingsDash_BusySystemNotification, MessageBoxButtons.OK,
										                MessageBoxIcon.Information);
									}
								}
							}

							break;
						// Cancel cases refresh only when the user confirmed and the service call
						// returned.
						case CdpAction.CancelBaseline:
							reloadMainDash = CancelOperation(OperationType.Baseline);

							break;
						case CdpAction.CancelIncrement:
							reloadMainDash = CancelOperation(OperationType.Increment);

							break;
						case CdpAction.CancelRebaseline:
							reloadMainDash = CancelOperation(OperationType.Baseline);

							break;
						case CdpAction.CancelRestore:
							reloadMainDash = CancelOperation(OperationType.Restore);

							break;
					}

					// This needs to occur so the UI is updated immediately, instead
					// of waiting for the next timer event to go off.
					if (reloadMainDash)
					{
						ProcessStatusUpdate(null, default(EventArgs));
					}

					// Returning inside the using block still disposes the WaitCursor, so the
					// cursor is restored on both the normal and the exception path.
					return reloadMainDash;
				}
			}
			catch (Exception e)
			{
				LoggerHelper.WriteException("MainSwitch Error", e);
			}

			return reloadMainDash;
		}

		/// <summary>
		/// Asks the user, then calls the service. The enum value is formatted into both message and
		/// caption, for example OperationType.Restore supplies "Restore". Returns true only after a
		/// Yes answer and a CancelOperation call that returned without throwing.
		/// </summary>
		private bool CancelOperation(OperationType operationName)
		{
			bool didCancelOperation = false;
			DialogResult result = DsaMessageBox.Show(this, string.Format(Resources.MainDash_MSG_CancelOperationMessage,
			                                                             operationName),
			                                         string.Format(Resources.MainDash_MSG_CancelOperationCaption,
			                                                       operationName), MessageBoxButtons.YesNo,
			                                         MessageBoxIcon.Question, _CancelOperationMessageGuid, DialogResult.Yes);
			if (result == DialogResult.Yes)
			{
				using (new WaitCursor())
				{
					m_cdpPrxySvc.CancelOperation(operationName);
					didCancelOperation = true;
				}
			}

			return didCancelOperation;
		}

		/// <summary>
		/// Maps each menu item or link to an action by comparing the sender against the known
		/// controls; the first matching branch runs and unmatched senders do nothing. muiClose
		/// hides to the tray, while muiExit asks before closing. Exceptions are logged, not
		/// rethrown.
		/// </summary>
		internal void ProcessMessage(object sender, EventArgs e)
		{
			try
			{
				if (mnuAbout.Equals(sender))
				{
					MainSwitch(CdpAction.About);
				}
				else if (muiRecover.Equals(sender) || lnkRestore.Equals(sender))
				{
					MainSwitch(CdpAction.RecoverDash);
				}
				else if (mnuMainDash.Equals(sender) || lnkMainDash.Equals(sender))
				{
					MainSwitch(CdpAction.MainDash);
				}
				else if (mnuSettings.Equals(sender))
				{
					MainSwitch(CdpAction.SettingsDash);
				}
				else if (muiLogsView.Equals(sender))
				{
					MainSwitch(CdpAction.LogView);
				}
				else if (mnuConfigure.Equals(sender))
				{
					MainSwitch(CdpAction.ConfigureWizard);
				}
				else if (mnuMountDrive.Equals(sender))
				{
					MainSwitch(CdpAction.MountWizard);
				}
				else if (muiRestore.Equals(sender))
				{
					MainSwitch(CdpAction.RestoreWizard);
				}
				else if (mnuHelpIndex.Equals(sender) || lnkHelp.Equals(sender))
				{
					MainSwitch(CdpAction.HelpIndex);
				}
				else if (mnuHelpContents.Equals(sender))
				{
					MainSwitch(CdpAction.HelpContents);
				}
				else if (lnkSupport.Equals(sender) || mnuSupport.Equals(sender))
				{
					MainSwitch(CdpAction.CustomerSupport);
				}
				else if (muiStartCDP.Equals(sender))
				{
					MainSwitch(CdpAction.Start);
				}
				else if (muiStopCDP.Equals(sender))
				{
					MainSwitch(CdpAction.Stop);
				}
				else if (mnuResume.Equals(sender))
				{
					MainSwitch(CdpAction.Resume);
				}
				else if (mnuSuspend.Equals(sender))
				{
					MainSwitch(CdpAction.Suspend);
				}
				else if (muiClose.Equals(sender))
				{
					MinimizeCDPConsole(true);
				}
				else if (muiExit.Equals(sender))
				{
					CloseApplication();
				}
				else if (mnuGenerateIncrement.Equals(sender))
				{
					MainSwitch(CdpAction.GenerateRecoveryPoint);
				}
				else if (muiRecoveryPoints.Equals(sender) || lnkRecoveryPoints.Equals(sender))
				{
					MainSwitch(CdpAction.RecoveryPointsDash);
				}
				else if (muiRebaseline.Equals(sender))
				{
					MainSwitch(CdpAction.Rebaseline);
				}
				else if (lnkPauseResume.Equals(sender) || lnkStartStop.Equals(sender))
				{
					// These two links carry a CdpAction in Tag, rewritten by UpdateMenuSystem on
					// every status update, so the same link means Start, Stop, Suspend or Resume
					// depending on state.
					CdpAction cdpAction = CdpAction.DoNothing;
					Control ctrl = sender as Control;
					if (ctrl != null)
					{
						cdpAction = (CdpAction)ctrl.Tag;
					}

					MainSwitch(cdpAction);
				}
				else if (lnkConfigure.Equals(sender))
				{
					MainSwitch(CdpAction.ConfigureWizard);
				}
				else if (lnkSettings.Equals(sender))
				{
					MainSwitch(CdpAction.SettingsDash);
				}
				else if (lnkGenerateInc.Equals(sender))
				{
					MainSwitch(CdpAction.GenerateRecoveryPoint);
				}
				else if (lnkViewLogs.Equals(sender))
				{
					MainSwitch(CdpAction.LogView);
				}
				else if (lnkTaskOne.Equals(sender) || lnkTaskTwo.Equals(sender) || lnkTaskThree.Equals(sender))
				{
					// The Tag holds the resolution action written by PopulateTasks; it maps to a
					// CdpAction as the dashboard's action links do.
					Control ctrl = sender as Control;
					if (ctrl != null && ctrl.Tag != null)
					{
						MainSwitch(Helpers.MapResolutionActionToCdpAction((CdpResolutionActionType)ctrl.Tag));
					}
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("ProcessMessage", ex);
			}
		}

		/// <summary>
		/// Every sidebar LinkLabel is wired to this handler in InitializeComponent; it forwards to
		/// ProcessMessage, which identifies the link by sender.
		/// </summary>
		private void lnkMainDash_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ProcessMessage(sender, e);
		}

		/// <summary>
		/// Passes the event's InterationInfo through, so wizards opened from the recovery points
		/// view start with the chosen recovery point.
		/// </summary>
		private void frm_ExecuteCdpAction(object sender, CdpActionEventArgs e)
		{
			MainSwitch(e.CdpAction, e.InterationInfo);
		}

		/// <summary>
		/// Each unmount submenu item carries its mounted drive's InterationInfo in Tag, set in
		/// UpdateMenuSystem, which selects the drive to unmount.
		/// </summary>
		private void menuItem_Click(object sender, EventArgs e)
		{
			MainSwitch(CdpAction.UnMountDrive, ((ToolStripItem)sender).Tag);
		}

		/// <summary>
		/// Forwards only the action; any InterationInfo in the event arguments is not passed on.
		/// </summary>
		internal void CdpActionEvent(object sender, CdpActionEventArgs e)
		{
			MainSwitch(e.CdpAction);
		}

		/// <summary>
		/// Synchronous refresh used by the dashboards' RefreshStatus event and at the end of
		/// MainSwitch. It runs on the UI thread, so the proxy call blocks the window until it
		/// returns.
		/// </summary>
		private void ProcessStatusUpdate(object sender, EventArgs e)
		{
			ProcessStatusUpdate(false);
		}

		/// <summary>
		/// Timer tick handler, every 3000 ms. Skipping the tick while the worker is busy keeps at
		/// most one background fetch outstanding.
		/// </summary>
		private void PopStatusUpdate(object sender, EventArgs e)
		{
			if (!bwStatusUpdate.IsBusy)
			{
				bwStatusUpdate.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Fetches and applies status on the calling thread. If the fetch failed,
		/// PopulateCdpStatusObjects returns null, and the exception raised while unpacking it is
		/// caught and logged here.
		/// </summary>
		private void ProcessStatusUpdate(bool popAlert)
		{
			object[] statusObjects;

			try
			{
				statusObjects = PopulateCdpStatusObjects();
				ProcessStatusUpdateWorker(popAlert, statusObjects);
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteException("ProcessStatusUpdate", ex);
			}
		}

		/// <summary>
		/// Unpacks the array in the slot order written by PopulateCdpStatusObjects: status, last
		/// increment, configuration, mounted drives, increment page.
		/// </summary>
		private void ProcessStatusUpdateWorker(bool popAlert, object[] stats)
		{
			ProcessStatusUpdateWorker(
				popAlert,
				(CdpServiceStatus)stats[0],
				(InterationInfo)stats[1],
				(CdpImageConfiguration)stats[2],
				(InterationInfo[])stats[3],
				(IterationInfoPage)stats[4]);
		}

		/// <summary>
		/// Applies one status snapshot to the whole window. It records m_status, adds an unmount
		/// resolution action when drives are mounted, then updates menus, task links, tray icon and
		/// tooltip. Only the view in Panel2 receives a refresh, and only if it is a MainDash or a
		/// RecoverDash.
		/// </summary>
		private void ProcessStatusUpdateWorker(bool popAlert, CdpServiceStatus status, InterationInfo info,
		                                       CdpImageConfiguration config, InterationInfo[] mountedDrives,
		                                       IterationInfoPage iterationList)
		{
			try
			{
				m_status = status;

				// Inserting at index 0 makes unmounting the first task link shown by
				// PopulateTasks; the Contains check keeps repeated updates from adding it twice.
				if (mountedDrives != null && mountedDrives.Length > 0 && !status.ResolutionActions.Contains(CdpResolutionActionType.UnMountDrive))
				{
					status.ResolutionActions.Insert(0, CdpResolutionActionType.UnMountDrive);
				}

				// Restore and mount menu items depend on the increment page holding at least one
				// entry.
				UpdateMenuSystem(status, mountedDrives, info, (iterationList.IterationInfo.Length > 0));
				PopulateTasks(status);
				UpdateNotify(status);

				// Panel2 is expected to hold a control here, which Main_Load ensures by loading
				// the dashboard before any update is processed.
				MainDash mainDash = spltMain.Panel2.Controls[0] as MainDash;
				if (mainDash != null)
				{
					mainDash.RefreshView(status, config, info);
				}

				RecoverDash recoverDash = spltMain.Panel2.Controls[0] as RecoverDash;
				if (recoverDash != null)
				{
					recoverDash.RefreshView(iterationList.IterationInfo, mountedDrives);
				}

				niNotify.Text = string.Format("CDP Status: {0}", status.CdpServiceStatusType);
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("UpdateNotify", ex);
			}
		}

		/// <summary>
		/// Cleared once Main_Activated has scaled the splitter, so the scaling is applied at most
		/// once.
		/// </summary>
		private bool _checkDPI = true;
		/// <summary>
		/// Picks the tray icon by formatting the lowercase status type name into the
		/// AppResourceKey.CDPStatus16 key. Undefined falls back to the Unknown icon, so the key
		/// then receives "unknown".
		/// </summary>
		private void UpdateNotify(CdpServiceStatus status)
		{
			try
			{
				if (status.CdpServiceStatusType != CdpServiceStatusType.Undefined)
				{
					niNotify.Icon = ResourceHelper.GetResourceIcon(string.Format(CultureInfo.InvariantCulture,
					                                                             AppResourceKey.CDPStatus16,
					                                                             status.CdpServiceStatusType.ToString().
					                                                             	ToLower(CultureInfo.InvariantCulture)));
				}
				else
				{
					niNotify.Icon = ResourceHelper.GetResourceIcon(string.Format(CultureInfo.InvariantCulture,
					                                                             AppResourceKey.CDPStatus16,
					                                                             CdpServiceStatusType.Unknown.ToString().
					                                                             	ToLower(CultureInfo.InvariantCulture)));
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("UpdateNotify", ex);
			}
		}

		/// <summary>
		/// Fills the three task links from the first three resolution actions; missing slots get
		/// null. With one action, lnkTaskOne receives it and lnkTaskTwo and lnkTaskThree are
		/// populated with null.
		/// </summary>
		private void PopulateTasks(CdpServiceStatus status)
		{
			try
			{
				// This should preserve the order of links and avoid having to do them
				// by hand.
				LinkLabel[] labels = new LinkLabel[] { lnkTaskOne, lnkTaskTwo, lnkTaskThree };

				for (int index = 0; index < labels.Length; index++)
				{
					CdpResolutionActionType? action;

					if (status.ResolutionActions.Count <= index)
					{
						action = null;
					}
					else
					{
						action = status.ResolutionActions[index];
					}

					Helpers.PopulateResolutionLink(action, labels[index]);
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("PopulateTasks", ex);
			}
		}

		/// <summary>
		/// Enables menu items and shows or hides sidebar links according to the service state;
		/// states without a case leave the controls as they were. The mount, unmount and restore
		/// items depend on whether increments exist and whether drives are mounted.
		/// </summary>
		private void UpdateMenuSystem(CdpServiceStatus status, InterationInfo[] mountedDrives, InterationInfo iterationInfo, bool iterationsToMountRestore)
		{
			try
			{
				// Update the application menu to reflect what operations are valid right now.

				switch (status.CdpServiceState)
				{
					case CdpServiceState.Backup:
						muiStopCDP.Enabled = true;
						mnuSuspend.Enabled = true;
						mnuResume.Enabled = false;
						muiStartCDP.Enabled = false;
						mnuGenerateIncrement.Enabled = true;
						muiRebaseline.Enabled = true;
						mnuConfigure.Enabled = true;
						muiRecoveryPoints.Enabled = true;
						mnuSettings.Enabled = true;

						lnkStartStop.Text = "Stop";
						lnkStartStop.Tag = CdpAction.Stop;
						lnkStartStop.Visible = true;
						lnkPauseResume.Text = "Pause";
						lnkPauseResume.Tag = CdpAction.Suspend;
						lnkPauseResume.Visible = true;
						lnkGenerateInc.Visible = true;
						lnkConfigure.Visible = true;
						lnkRestore.Visible = true;
						lnkSettings.Visible = true;
						break;
					case CdpServiceState.Idle:
						muiStopCDP.Enabled = false;
						mnuSuspend.Enabled = false;
						mnuResume.Enabled = false;
						muiStartCDP.Enabled = true;
						mnuGenerateIncrement.Enabled = false;
						muiRebaseline.Enabled = false;
						mnuConfigure.Enabled = true;
						muiRecoveryPoints.Enabled = true;
						mnuSettings.Enabled = true;

						lnkStartStop.Text = "Start";
						lnkStartStop.Tag = CdpAction.Start;
						lnkStartStop.Visible = true;
						lnkPauseResume.Text = "Pause";
						lnkPauseResume.Tag = CdpAction.Suspend;
						lnkPauseResume.Visible = false;
						lnkGenerateInc.Visible = false;
						lnkConfigure.Visible = true;
						lnkRestore.Visible = true;
						lnkRecoveryPoints.Visible = true;
						lnkSettings.Visible = true;

						// Reaching Idle lets a Stop progress dialog that is still open close.
						if (_wd != null)
						{
							_wd.OkToClose();
						}
						break;
					case CdpServiceState.InvalidConfig:
						muiStopCDP.Enabled = true;
						mnuSuspend.Enabled = false;
						mnuResume.Enabled = false;
						muiStartCDP.Enabled = true;
						mnuGenerateIncrement.Enabled = false;
						muiRebaseline.Enabled = false;
						mnuConfigure.Enabled = true;
						muiRecoveryPoints.Enabled = true;
						mnuSettings.Enabled = true;

						lnkStartStop.Text = "Start";
						lnkStartStop.Tag = CdpAction.Start;
						lnkStartStop.Visible = true;
						lnkPauseResume.Text = "Pause";
						lnkPauseResume.Tag = CdpAction.Suspend;
						lnkPauseResume.Visible = false;
						lnkGenerateInc.Visible = false;
						lnkConfigure.Visible = true;
						lnkRestore.Visible = true;
						lnkRecoveryPoints.Visible = true;
						lnkSettings.Visible = true;
						break;
					case CdpServiceState.Paused:
						muiStopCDP.Enabled = true;
						mnuSuspend.Enabled = false;
						mnuResume.Enabled = true;
						muiStartCDP.Enabled = false;
						mnuGenerateIncrement.Enabled = true;
						muiRecoveryPoints.Enabled = true;
						muiRebaseline.Enabled = true;
						mnuConfigure.Enabled = true;
						mnuSettings.Enabled = true;

						lnkStartStop.Text = "Stop";
						lnkStartStop.Tag = CdpAction.Stop;
						lnkStartStop.Visible = true;
						lnkPauseResume.Text = "Resume";
						lnkPauseResume.Tag = CdpAction.Resume;
						lnkPauseResume.Visible = true;
						lnkGenerateInc.Visible = true;
						lnkConfigure.Visible = true;
						lnkRestore.Visible = true;
						lnkRecoveryPoints.Visible = true;
						lnkSettings.Visible = true;

						// Reaching Paused likewise lets a Pause progress dialog that is still open
						// close.
						if (_wd != null)
						{
							_wd.OkToClose();
						}
						break;
					case CdpServiceState.Unknown:
						muiStopCDP.Enabled = false;
						mnuSuspend.Enabled = false;
						mnuResume.Enabled = false;
						muiStartCDP.Enabled = false;
						muiRecoveryPoints.Enabled = false;
						mnuGenerateIncrement.Enabled = false;
						muiRebaseline.Enabled = false;
						mnuConfigure.Enabled = false;
						mnuSettings.Enabled = false;

						lnkStartStop.Text = "Stop";
						lnkStartStop.Tag = CdpAction.Stop;
						lnkStartStop.Visible = false;
						lnkPauseResume.Text = "Resume";
						lnkPauseResume.Tag = CdpAction.Resume;
						lnkPauseResume.Visible = false;
						lnkGenerateInc.Visible = false;
						lnkConfigure.Visible = false;
						lnkRestore.Visible = false;
						lnkRecoveryPoints.Visible = false;
						lnkSettings.Visible = false;
						break;
				}

				// Restore needs at least one increment in the current page.
				if (iterationsToMountRestore)
				{
					muiRestore.Enabled = true;
				}
				else
				{
					muiRestore.Enabled = false;
				}

				// Example: increments exist and two drives are mounted while the flag is false.
				// Two submenu items are built, mount is disabled and the flag is set, so later
				// updates keep those items until an unmount clears the flag.
				if (!iterationsToMountRestore)
				{
					mnuUnMountDrive.DropDownItems.Clear();
					mnuUnMountDrive.Enabled = false;
					mnuMountDrive.Enabled = false;
				}
				else if (mountedDrives == null || mountedDrives.Length == 0)
				{
					mnuUnMountDrive.DropDownItems.Clear();
					mnuUnMountDrive.Enabled = false;
					mnuMountDrive.Enabled = true;
				}
				else
				{
					// Only re-populate the unmount drive submenu if we have not already done it this session.
					// When the user clicks on an unmount sub menu entry, MainSwitch(CdpAction.UnMountDrive)
					// gets called. It will set m_unmount_submenu_initialized = false so it can get
					// repopulated with the currently mounted stuff.
					if (!m_unmount_submenu_initialized)
					{
						m_unmount_submenu_initialized = true;
						mnuUnMountDrive.Enabled = true;
						mnuMountDrive.Enabled = false;

						mnuUnMountDrive.DropDownItems.Clear();

						foreach (InterationInfo mountedDrive in mountedDrives)
						{
							ToolStripMenuItem item = new ToolStripMenuItem();
							item.Text = mountedDrive.MountedDrives;
							item.Tag = mountedDrive;
							item.Click += menuItem_Click;
							mnuUnMountDrive.DropDownItems.Add(item);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("UpdateMenuSystem", ex);
			}
		}

		/// <summary>
		/// Shows the popup with fixed timing arguments; failures are logged so a popup error never
		/// interrupts a status update or a menu action.
		/// </summary>
		private void PopAlert(string header, string content)
		{
			try
			{
				m_notify.Show(header, content, 300, 3000, 300);
			}
			catch (Exception ex)
			{
				LoggerHelper.LogException("PopAlert", ex);
			}
		}

		/// <summary>
		/// Keeps one view in Panel2. If the current control has the same type as the requested one,
		/// the current control stays and the new one is not added. Otherwise each existing control
		/// is disposed, Panel2 is cleared, and the new view is docked to fill it. Example: with
		/// MainDash shown, asking for RecoverDash disposes MainDash and docks RecoverDash.
		/// </summary>
		private void AddFormToPanel2(Control ctrl)
		{
			try
			{
				foreach (Control c in spltMain.Panel2.Controls)
				{
					if (c.GetType() == ctrl.GetType())
					{
						return;
					}

					c.Dispose();
				}

				spltMain.Panel2.Controls.Clear();
				spltMain.Panel2.Controls.Add(ctrl);
				ctrl.Dock = DockStyle.Fill;
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteException("MountedDriveWarning", ex);
			}
		}

		/// <summary>
		/// Hides instead of closing, so the status timer, tray icon and IPC channel keep running;
		/// popAlert selects whether the popup announces the hide.
		/// </summary>
		private void MinimizeCDPConsole(bool popAlert)
		{
			// The taskbar flag goes first: under Mono, changing it on a hidden form maps it again.
			ShowInTaskbar = false;
			Hide();

			if (popAlert)
			{
				PopAlert(string.Empty, Resources.MainDash_AlertOnCloseMessage_Header);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}

		private void niNotify_DoubleClick(object sender, EventArgs e)
		{
			BringConsoleToTop();
		}

		/// <summary>
		/// Undoes MinimizeCDPConsole by restoring the taskbar entry, showing the window,
		/// un-minimising and centring it, then asking Windows to make it the foreground window.
		/// </summary>
		private void BringConsoleToTop()
		{
			ShowInTaskbar = true;
			Show();
			WindowState = FormWindowState.Normal;
			CenterToScreen();
			NativeMethods.SetForegroundWindow(Handle.ToInt32());
		}

		/// <summary>
		/// Handles the tray icon's context menu. The alerts item switches Panel2 to settings before
		/// showing the window, and Exit uses the same confirmation as the File menu.
		/// </summary>
		private void ContextMenuEvents(object sender, EventArgs e)
		{
			if (cmiOpenConsole.Equals(sender))
			{
				BringConsoleToTop();
			}
			else if (cmiOpenConfigureAlerts.Equals(sender))
			{
				MainSwitch(CdpAction.SettingsDash);
				BringConsoleToTop();
			}
			else if (cmiExit.Equals(sender))
			{
				CloseApplication();
			}
			else if (cmiCdpStatus.Equals(sender))
			{
				// m_status stays null until the first status update has been processed; until then
				// there is no status to show.
				if (m_status == null)
					return;
				string alertMsg = string.Format(Resources.MainDash_AlertMessageFormat,
												m_status.CdpServiceStatusType, m_status.StatusMessage, m_status.CdpServiceState);
				PopAlert("CDP Quick Status", alertMsg);
			}
		}

		/// <summary>
		/// The flag must be set before Close so that Main_FormClosing lets this user close through
		/// instead of hiding the window.
		/// </summary>
		private void CloseApplication()
		{
			DialogResult result = DsaMessageBox.Show(this, Resources.MainDash_MSG_CloseMessage,
			                                         Resources.MainDash_MSG_CloseCaption, MessageBoxButtons.OKCancel,
			                                         MessageBoxIcon.Question, _CloseMessageGuid, DialogResult.OK);

			if (result == DialogResult.OK)
			{
				m_closeMenuSelected = true;
				Close();
			}
		}

        /// <summary>
        /// Runs on the UI thread after the background fetch. A null result, from a failed fetch,
        /// skips the update and leaves the previous display. An Unknown state first switches Panel2
        /// to the dashboard, then the snapshot is applied with popAlert set to true.
        /// </summary>
        private void bwStatusUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) 
        {
            object[] statusInfo = e.Result as Object[];
            if (!e.Cancelled && statusInfo != null)
            {
                try
                {
                    // The m_status field is assigned inside ProcessStatusUpdateWorker.
                    CdpServiceStatus status = (CdpServiceStatus)statusInfo[0];

                    if (status.CdpServiceState == CdpServiceState.Unknown)
                    {
                        MainSwitch(CdpAction.MainDash);
                    }
                    ProcessStatusUpdateWorker(true, statusInfo);
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteException("bwStatusUpdate_RunWorkerCompleted", ex);
                }
            }
        }

		/// <summary>
		/// Runs on a worker thread and touches no controls; it only calls the proxy, and its result
		/// reaches the UI through RunWorkerCompleted.
		/// </summary>
		private void bwStatusUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				e.Result = PopulateCdpStatusObjects();
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteException("bwStatusUpdate_DoWork", ex);
			}
		}

		/// <summary>
		/// Requests one status summary from the service and spreads it into a five-element array
		/// whose slot order the unpacking code relies on. Returns null when the call throws.
		/// </summary>
		private object[] PopulateCdpStatusObjects()
		{
			object[] dataObjects = null;

			try
			{
				StatusUpdateData statusData = m_cdpPrxySvc.GetCdpSeriviceStatusSummary(10, 1);

				dataObjects = new Object[5];
				dataObjects[0] = statusData.Status;
				dataObjects[1] = statusData.LastIncrement;
				dataObjects[2] = statusData.ImageConfiguration;
				dataObjects[3] = statusData.MountedDrives;
				dataObjects[4] = statusData.IncrementList;
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteException("PopulateCdpStatusObjects", ex);
			}

			return dataObjects;
		}

		/// <summary>
		/// Uses the unmount submenu's item count as the record of mounted drives: with no items the
		/// action may proceed, otherwise a warning is shown and false is returned. The submenu is
		/// cleared by UpdateMenuSystem whenever the service reports no mounted drives.
		/// </summary>
		protected bool MountedDriveWarning(string action)
		{
			bool allowActionToContinue = true;

			try
			{
				if (mnuUnMountDrive != null && mnuUnMountDrive.DropDownItems != null &&
				    mnuUnMountDrive.DropDownItems.Count == 0)
				{
					allowActionToContinue = true;
				}
				else
				{
					allowActionToContinue = false;

					MessageBox.Show(Resources.MainDash_MSG_MountDriveWarningMessage,
									Resources.MainDash_MSG_MountDriveWarningCaption, MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteException("MountedDriveWarning", ex);
			}

			return allowActionToContinue;
		}

		/// <summary>
		/// Invoke marshals the call to the UI thread and waits for it to finish. A window still in
		/// the taskbar is restored and activated in place; a window hidden to the tray is shown
		/// through BringConsoleToTop.
		/// </summary>
		private void IpcCallBack()
		{
			if (InvokeRequired)
			{
				this.Invoke(new IpcCallbackObject.IpcCallback(IpcCallBack));
				return;
			}

			if (ShowInTaskbar)
			{
				WindowState = FormWindowState.Normal;
				this.Activate();
				BringToFront();
				Refresh();
			}
			else
			{
				BringConsoleToTop();
			}
		}

		/// <summary>
		/// Scales the splitter by the display DPI relative to 96. At 120 DPI a distance of 200
		/// becomes 250. The new value is applied only if it lies between Panel1MinSize and the
		/// width less Panel2MinSize; otherwise the check is retried on the next activation.
		/// </summary>
		void Main_Activated(object sender, EventArgs e)
		{
			if (_checkDPI)
			{
				float dpi = Helpers.GetDisplayDPI();
				int splitterDistance = (int)((dpi / 96f) * spltMain.SplitterDistance);
				if ( splitterDistance > spltMain.Panel1MinSize &&
					splitterDistance < (spltMain.Width - spltMain.Panel2MinSize))
				{
					spltMain.SplitterDistance = splitterDistance;
					_checkDPI = false;
				}
			}
		}

		/// <summary>
		/// Device-change messages go to WM_DEVICECHANGE_HANDLER first, and every message, those
		/// included, still reaches base.WndProc.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_DEVICECHANGE_HANDLER.WM_DEVICECHANGE)
			{

				WM_DEVICECHANGE_HANDLER.ProcessWmDeviceChangeMessage(m);
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Disposes the designer container, which owns the timer, tray icon and tray menu created
		/// with it in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the form's controls and menus. Every main menu item is wired to ProcessMessage,
		/// every sidebar link to lnkMainDash_LinkClicked, and the tray menu items to
		/// ContextMenuEvents. It sets the status timer to 3000 ms and hooks the worker's DoWork and
		/// RunWorkerCompleted events.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
			spltMain = new SplitContainer();
			pnlSideBar = new Panel();
			flowLayoutPanel2 = new FlowLayoutPanel();
			lblViews = new Label();
			lnkMainDash = new LinkLabel();
			lnkRestore = new LinkLabel();
			lnkPauseResume = new LinkLabel();
			lnkStartStop = new LinkLabel();
			lnkConfigure = new LinkLabel();
			lnkSettings = new LinkLabel();
			lnkGenerateInc = new LinkLabel();
			lnkViewLogs = new LinkLabel();
			lnkRecoveryPoints = new LinkLabel();
			lnkTaskThree = new LinkLabel();
			lnkTaskTwo = new LinkLabel();
			lnkTaskOne = new LinkLabel();
			lblTasks = new Label();
			lnkSupport = new LinkLabel();
			lnkHelp = new LinkLabel();
			lblLinks = new Label();
			menuMain = new MenuStrip();
			muiMainFile = new ToolStripMenuItem();
			muiClose = new ToolStripMenuItem();
			muiExit = new ToolStripMenuItem();
			muiMainView = new ToolStripMenuItem();
			mnuMainDash = new ToolStripMenuItem();
			muiRecoveryPoints = new ToolStripMenuItem();
			muiLogsView = new ToolStripMenuItem();
			backupToolStripMenuItem1 = new ToolStripMenuItem();
			muiStartCDP = new ToolStripMenuItem();
			muiStopCDP = new ToolStripMenuItem();
			tssTasksTwo = new ToolStripSeparator();
			mnuSuspend = new ToolStripMenuItem();
			mnuResume = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			mnuGenerateIncrement = new ToolStripMenuItem();
			muiRebaseline = new ToolStripMenuItem();
			restoreToolStripMenuItem = new ToolStripMenuItem();
			mnuMountDrive = new ToolStripMenuItem();
			mnuUnMountDrive = new ToolStripMenuItem();
			muiRestore = new ToolStripMenuItem();
			backupToolStripMenuItem = new ToolStripMenuItem();
			mnuSettings = new ToolStripMenuItem();
			mnuConfigure = new ToolStripMenuItem();
			mnuMainHelp = new ToolStripMenuItem();
			mnuHelpContents = new ToolStripMenuItem();
			mnuHelpIndex = new ToolStripMenuItem();
			mnuSupport = new ToolStripMenuItem();
			tssHelpOne = new ToolStripSeparator();
			mnuAbout = new ToolStripMenuItem();
			muiMainTasks = new ToolStripMenuItem();
			muiRecover = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			tssTasksOne = new ToolStripSeparator();
			toolStripSeparator2 = new ToolStripSeparator();
			tmrStatusUpdate = new System.Windows.Forms.Timer(components);
			niNotify = new NotifyIcon(components);
			cmNotifyMenu = new ContextMenuStrip(components);
			cmiOpenConsole = new ToolStripMenuItem();
			cmiOpenConfigureAlerts = new ToolStripMenuItem();
			cmiExit = new ToolStripMenuItem();
			cmiCdpStatus = new ToolStripMenuItem();
			bwStatusUpdate = new BackgroundWorker();
			spltMain.Panel1.SuspendLayout();
			spltMain.SuspendLayout();
			pnlSideBar.SuspendLayout();
			flowLayoutPanel2.SuspendLayout();
			menuMain.SuspendLayout();
			cmNotifyMenu.SuspendLayout();
			SuspendLayout();
			//
			// spltMain
			//
			resources.ApplyResources(spltMain, "spltMain");
			spltMain.FixedPanel = FixedPanel.Panel1;
			spltMain.Name = "spltMain";
			spltMain.Panel1.Controls.Add(pnlSideBar);
			//
			// pnlSideBar
			//
			resources.ApplyResources(pnlSideBar, "pnlSideBar");
			pnlSideBar.BackColor = Color.Transparent;
			pnlSideBar.Controls.Add(flowLayoutPanel2);
			pnlSideBar.Controls.Add(lnkTaskThree);
			pnlSideBar.Controls.Add(lnkTaskTwo);
			pnlSideBar.Controls.Add(lnkTaskOne);
			pnlSideBar.Controls.Add(lblTasks);
			pnlSideBar.Controls.Add(lnkSupport);
			pnlSideBar.Controls.Add(lnkHelp);
			pnlSideBar.Controls.Add(lblLinks);
			pnlSideBar.Name = "pnlSideBar";
			//
			// flowLayoutPanel2
			//
			flowLayoutPanel2.Controls.Add(lblViews);
			flowLayoutPanel2.Controls.Add(lnkMainDash);
			flowLayoutPanel2.Controls.Add(lnkRestore);
			flowLayoutPanel2.Controls.Add(lnkPauseResume);
			flowLayoutPanel2.Controls.Add(lnkStartStop);
			flowLayoutPanel2.Controls.Add(lnkConfigure);
			flowLayoutPanel2.Controls.Add(lnkSettings);
			flowLayoutPanel2.Controls.Add(lnkGenerateInc);
			flowLayoutPanel2.Controls.Add(lnkViewLogs);
			flowLayoutPanel2.Controls.Add(lnkRecoveryPoints);
			resources.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
			flowLayoutPanel2.Name = "flowLayoutPanel2";
			//
			// lblViews
			//
			resources.ApplyResources(lblViews, "lblViews");
			lblViews.BackColor = Color.Transparent;
			lblViews.ForeColor = SystemColors.ButtonHighlight;
			lblViews.Name = "lblViews";
			//
			// lnkMainDash
			//
			lnkMainDash.BackColor = Color.Transparent;
			resources.ApplyResources(lnkMainDash, "lnkMainDash");
			lnkMainDash.LinkColor = Color.White;
			lnkMainDash.Name = "lnkMainDash";
			lnkMainDash.TabStop = true;
			lnkMainDash.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkRestore
			//
			lnkRestore.BackColor = Color.Transparent;
			resources.ApplyResources(lnkRestore, "lnkRestore");
			lnkRestore.LinkColor = Color.White;
			lnkRestore.Name = "lnkRestore";
			lnkRestore.TabStop = true;
			lnkRestore.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkPauseResume
			//
			lnkPauseResume.BackColor = Color.Transparent;
			resources.ApplyResources(lnkPauseResume, "lnkPauseResume");
			lnkPauseResume.LinkColor = Color.White;
			lnkPauseResume.Name = "lnkPauseResume";
			lnkPauseResume.TabStop = true;
			lnkPauseResume.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkStartStop
			//
			lnkStartStop.BackColor = Color.Transparent;
			resources.ApplyResources(lnkStartStop, "lnkStartStop");
			lnkStartStop.LinkColor = Color.White;
			lnkStartStop.Name = "lnkStartStop";
			lnkStartStop.TabStop = true;
			lnkStartStop.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkConfigure
			//
			lnkConfigure.BackColor = Color.Transparent;
			resources.ApplyResources(lnkConfigure, "lnkConfigure");
			lnkConfigure.LinkColor = Color.White;
			lnkConfigure.Name = "lnkConfigure";
			lnkConfigure.TabStop = true;
			lnkConfigure.Tag = "CdpAction.ConfigureWizard";
			lnkConfigure.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkSettings
			//
			lnkSettings.BackColor = Color.Transparent;
			resources.ApplyResources(lnkSettings, "lnkSettings");
			lnkSettings.LinkColor = Color.White;
			lnkSettings.Name = "lnkSettings";
			lnkSettings.TabStop = true;
			lnkSettings.Tag = "SettingsDash";
			lnkSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkGenerateInc
			//
			lnkGenerateInc.BackColor = Color.Transparent;
			resources.ApplyResources(lnkGenerateInc, "lnkGenerateInc");
			lnkGenerateInc.LinkColor = Color.White;
			lnkGenerateInc.Name = "lnkGenerateInc";
			lnkGenerateInc.TabStop = true;
			lnkGenerateInc.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkViewLogs
			//
			lnkViewLogs.BackColor = Color.Transparent;
			resources.ApplyResources(lnkViewLogs, "lnkViewLogs");
			lnkViewLogs.LinkColor = Color.White;
			lnkViewLogs.Name = "lnkViewLogs";
			lnkViewLogs.TabStop = true;
			lnkViewLogs.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkRecoveryPoints
			//
			lnkRecoveryPoints.BackColor = Color.Transparent;
			resources.ApplyResources(lnkRecoveryPoints, "lnkRecoveryPoints");
			lnkRecoveryPoints.LinkColor = Color.White;
			lnkRecoveryPoints.Name = "lnkRecoveryPoints";
			lnkRecoveryPoints.TabStop = true;
			lnkRecoveryPoints.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkTaskThree
			//
			resources.ApplyResources(lnkTaskThree, "lnkTaskThree");
			lnkTaskThree.BackColor = Color.Transparent;
			lnkTaskThree.LinkColor = Color.White;
			lnkTaskThree.Name = "lnkTaskThree";
			lnkTaskThree.TabStop = true;
			lnkTaskThree.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkTaskTwo
			//
			resources.ApplyResources(lnkTaskTwo, "lnkTaskTwo");
			lnkTaskTwo.BackColor = Color.Transparent;
			lnkTaskTwo.LinkColor = Color.White;
			lnkTaskTwo.Name = "lnkTaskTwo";
			lnkTaskTwo.TabStop = true;
			lnkTaskTwo.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkTaskOne
			//
			resources.ApplyResources(lnkTaskOne, "lnkTaskOne");
			lnkTaskOne.BackColor = Color.Transparent;
			lnkTaskOne.LinkColor = Color.White;
			lnkTaskOne.Name = "lnkTaskOne";
			lnkTaskOne.TabStop = true;
			lnkTaskOne.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lblTasks
			//
			resources.ApplyResources(lblTasks, "lblTasks");
			lblTasks.BackColor = Color.Transparent;
			lblTasks.ForeColor = SystemColors.ButtonHighlight;
			lblTasks.Name = "lblTasks";
			//
			// lnkSupport
			//
			resources.ApplyResources(lnkSupport, "lnkSupport");
			lnkSupport.BackColor = Color.Transparent;
			lnkSupport.LinkColor = Color.White;
			lnkSupport.Name = "lnkSupport";
			lnkSupport.TabStop = true;
			lnkSupport.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lnkHelp
			//
			resources.ApplyResources(lnkHelp, "lnkHelp");
			lnkHelp.BackColor = Color.Transparent;
			lnkHelp.LinkColor = Color.White;
			lnkHelp.Name = "lnkHelp";
			lnkHelp.TabStop = true;
			lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMainDash_LinkClicked);
			//
			// lblLinks
			//
			resources.ApplyResources(lblLinks, "lblLinks");
			lblLinks.BackColor = Color.Transparent;
			lblLinks.ForeColor = SystemColors.ButtonHighlight;
			lblLinks.Name = "lblLinks";
			//
			// menuMain
			//
			menuMain.Items.AddRange(new ToolStripItem[] {
				muiMainFile,
				muiMainView,
				backupToolStripMenuItem1,
				restoreToolStripMenuItem,
				backupToolStripMenuItem,
				mnuMainHelp,
				muiMainTasks});
			resources.ApplyResources(menuMain, "menuMain");
			menuMain.Name = "menuMain";
			//
			// muiMainFile
			//
			muiMainFile.DropDownItems.AddRange(new ToolStripItem[] {
				muiClose,
				muiExit});
			muiMainFile.Name = "muiMainFile";
			resources.ApplyResources(muiMainFile, "muiMainFile");
			//
			// muiClose
			//
			resources.ApplyResources(muiClose, "muiClose");
			muiClose.Name = "muiClose";
			muiClose.Click += new EventHandler(ProcessMessage);
			//
			// muiExit
			//
			resources.ApplyResources(muiExit, "muiExit");
			muiExit.Name = "muiExit";
			muiExit.Click += new EventHandler(ProcessMessage);
			//
			// muiMainView
			//
			muiMainView.DropDownItems.AddRange(new ToolStripItem[] {
				mnuMainDash,
				muiRecoveryPoints,
				muiLogsView});
			muiMainView.Name = "muiMainView";
			resources.ApplyResources(muiMainView, "muiMainView");
			//
			// mnuMainDash
			//
			resources.ApplyResources(mnuMainDash, "mnuMainDash");
			mnuMainDash.Name = "mnuMainDash";
			mnuMainDash.Click += new EventHandler(ProcessMessage);
			//
			// muiRecoveryPoints
			//
			resources.ApplyResources(muiRecoveryPoints, "muiRecoveryPoints");
			muiRecoveryPoints.Name = "muiRecoveryPoints";
			muiRecoveryPoints.Click += new EventHandler(ProcessMessage);
			//
			// muiLogsView
			//
			resources.ApplyResources(muiLogsView, "muiLogsView");
			muiLogsView.Name = "muiLogsView";
			muiLogsView.Click += new EventHandler(ProcessMessage);
			//
			// backupToolStripMenuItem1
			//
			backupToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
				muiStartCDP,
				muiStopCDP,
				tssTasksTwo,
				mnuSuspend,
				mnuResume,
				toolStripSeparator1,
				mnuGenerateIncrement,
				muiRebaseline});
			backupToolStripMenuItem1.Name = "backupToolStripMenuItem1";
			resources.ApplyResources(backupToolStripMenuItem1, "backupToolStripMenuItem1");
			//
			// muiStartCDP
			//
			resources.ApplyResources(muiStartCDP, "muiStartCDP");
			muiStartCDP.Name = "muiStartCDP";
			muiStartCDP.Click += new EventHandler(ProcessMessage);
			//
			// muiStopCDP
			//
			resources.ApplyResources(muiStopCDP, "muiStopCDP");
			muiStopCDP.Name = "muiStopCDP";
			muiStopCDP.Click += new EventHandler(ProcessMessage);
			//
			// tssTasksTwo
			//
			tssTasksTwo.Name = "tssTasksTwo";
			resources.ApplyResources(tssTasksTwo, "tssTasksTwo");
			tssTasksTwo.Click += new EventHandler(ProcessMessage);
			//
			// mnuSuspend
			//
			resources.ApplyResources(mnuSuspend, "mnuSuspend");
			mnuSuspend.Name = "mnuSuspend";
			mnuSuspend.Click += new EventHandler(ProcessMessage);
			//
			// mnuResume
			//
			resources.ApplyResources(mnuResume, "mnuResume");
			mnuResume.Name = "mnuResume";
			mnuResume.Click += new EventHandler(ProcessMessage);
			//
			// toolStripSeparator1
			//
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			toolStripSeparator1.Click += new EventHandler(ProcessMessage);
			//
			// mnuGenerateIncrement
			//
			resources.ApplyResources(mnuGenerateIncrement, "mnuGenerateIncrement");
			mnuGenerateIncrement.Name = "mnuGenerateIncrement";
			mnuGenerateIncrement.Click += new EventHandler(ProcessMessage);
			//
			// muiRebaseline
			//
			resources.ApplyResources(muiRebaseline, "muiRebaseline");
			muiRebaseline.Name = "muiRebaseline";
			muiRebaseline.Click += new EventHandler(ProcessMessage);
			//
			// restoreToolStripMenuItem
			//
			restoreToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				mnuMountDrive,
				mnuUnMountDrive,
				muiRestore});
			restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			resources.ApplyResources(restoreToolStripMenuItem, "restoreToolStripMenuItem");
			//
			// mnuMountDrive
			//
			resources.ApplyResources(mnuMountDrive, "mnuMountDrive");
			mnuMountDrive.Name = "mnuMountDrive";
			mnuMountDrive.Click += new EventHandler(ProcessMessage);
			//
			// mnuUnMountDrive
			//
			mnuUnMountDrive.Image = Resources.unmount_drive_16;
			resources.ApplyResources(mnuUnMountDrive, "mnuUnMountDrive");
			mnuUnMountDrive.Name = "mnuUnMountDrive";
			//
			// muiRestore
			//
			resources.ApplyResources(muiRestore, "muiRestore");
			muiRestore.Name = "muiRestore";
			muiRestore.Click += new EventHandler(ProcessMessage);
			//
			// backupToolStripMenuItem
			//
			backupToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				mnuSettings,
				mnuConfigure});
			backupToolStripMenuItem.Name = "backupToolStripMenuItem";
			resources.ApplyResources(backupToolStripMenuItem, "backupToolStripMenuItem");
			//
			// mnuSettings
			//
			resources.ApplyResources(mnuSettings, "mnuSettings");
			mnuSettings.Name = "mnuSettings";
			mnuSettings.Click += new EventHandler(ProcessMessage);
			//
			// mnuConfigure
			//
			resources.ApplyResources(mnuConfigure, "mnuConfigure");
			mnuConfigure.Name = "mnuConfigure";
			mnuConfigure.Click += new EventHandler(ProcessMessage);
			//
			// mnuMainHelp
			//
			mnuMainHelp.DropDownItems.AddRange(new ToolStripItem[] {
				mnuHelpContents,
				mnuHelpIndex,
				mnuSupport,
				tssHelpOne,
				mnuAbout});
			mnuMainHelp.Name = "mnuMainHelp";
			resources.ApplyResources(mnuMainHelp, "mnuMainHelp");
			//
			// mnuHelpContents
			//
			resources.ApplyResources(mnuHelpContents, "mnuHelpContents");
			mnuHelpContents.Name = "mnuHelpContents";
			mnuHelpContents.Click += new EventHandler(ProcessMessage);
			//
			// mnuHelpIndex
			//
			resources.ApplyResources(mnuHelpIndex, "mnuHelpIndex");
			mnuHelpIndex.Name = "mnuHelpIndex";
			mnuHelpIndex.Click += new EventHandler(ProcessMessage);
			//
			// mnuSupport
			//
			mnuSupport.Image = Resources.custsupt_16;
			mnuSupport.Name = "mnuSupport";
			resources.ApplyResources(mnuSupport, "mnuSupport");
			mnuSupport.Click += new EventHandler(ProcessMessage);
			//
			// tssHelpOne
			//
			tssHelpOne.Name = "tssHelpOne";
			resources.ApplyResources(tssHelpOne, "tssHelpOne");
			//
			// mnuAbout
			//
			mnuAbout.Name = "mnuAbout";
			resources.ApplyResources(mnuAbout, "mnuAbout");
			mnuAbout.Click += new EventHandler(ProcessMessage);
			//
			// muiMainTasks
			//
			muiMainTasks.DropDownItems.AddRange(new ToolStripItem[] {
				muiRecover,
				toolStripSeparator3,
				tssTasksOne,
				toolStripSeparator2});
			muiMainTasks.Name = "muiMainTasks";
			resources.ApplyResources(muiMainTasks, "muiMainTasks");
			//
			// muiRecover
			//
			resources.ApplyResources(muiRecover, "muiRecover");
			muiRecover.Name = "muiRecover";
			muiRecover.Click += new EventHandler(ProcessMessage);
			//
			// toolStripSeparator3
			//
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			//
			// tssTasksOne
			//
			tssTasksOne.Name = "tssTasksOne";
			resources.ApplyResources(tssTasksOne, "tssTasksOne");
			//
			// toolStripSeparator2
			//
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			//
			// tmrStatusUpdate
			//
			tmrStatusUpdate.Interval = 3000;
			tmrStatusUpdate.Tick += new EventHandler(PopStatusUpdate);
			//
			// niNotify
			//
			niNotify.ContextMenuStrip = cmNotifyMenu;
			resources.ApplyResources(niNotify, "niNotify");
			niNotify.DoubleClick += new EventHandler(niNotify_DoubleClick);
			//
			// cmNotifyMenu
			//
			cmNotifyMenu.Items.AddRange(new ToolStripItem[] {
				cmiOpenConsole,
				cmiOpenConfigureAlerts,
				cmiExit,
				cmiCdpStatus});
			cmNotifyMenu.Name = "cmNotifyMenu";
			resources.ApplyResources(cmNotifyMenu, "cmNotifyMenu");
			//
			// cmiOpenConsole
			//
			resources.ApplyResources(cmiOpenConsole, "cmiOpenConsole");
			cmiOpenConsole.Name = "cmiOpenConsole";
			cmiOpenConsole.Click += new EventHandler(ContextMenuEvents);
			//
			// cmiOpenConfigureAlerts
			//
			cmiOpenConfigureAlerts.Name = "cmiOpenConfigureAlerts";
			resources.ApplyResources(cmiOpenConfigureAlerts, "cmiOpenConfigureAlerts");
			cmiOpenConfigureAlerts.Click += new EventHandler(ContextMenuEvents);
			//
			// cmiExit
			//
			resources.ApplyResources(cmiExit, "cmiExit");
			cmiExit.Name = "cmiExit";
			cmiExit.Click += new EventHandler(ContextMenuEvents);
			//
			// cmiCdpStatus
			//
			cmiCdpStatus.Name = "cmiCdpStatus";
			resources.ApplyResources(cmiCdpStatus, "cmiCdpStatus");
			cmiCdpStatus.Click += new EventHandler(ContextMenuEvents);
			//
			// bwStatusUpdate
			//
			bwStatusUpdate.DoWork += new DoWorkEventHandler(bwStatusUpdate_DoWork);
			bwStatusUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwStatusUpdate_RunWorkerCompleted);
			//
			// Main
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.ControlLightLight;
			Controls.Add(spltMain);
			Controls.Add(menuMain);
			MaximizeBox = false;
			Name = "Main";
			ShowInTaskbar = false;
			Load += new EventHandler(Main_Load);
			Activated += new EventHandler(Main_Activated);
			FormClosing += new FormClosingEventHandler(Main_FormClosing);
			spltMain.Panel1.ResumeLayout(false);
			spltMain.ResumeLayout(false);
			pnlSideBar.ResumeLayout(false);
			pnlSideBar.PerformLayout();
			flowLayoutPanel2.ResumeLayout(false);
			flowLayoutPanel2.PerformLayout();
			menuMain.ResumeLayout(false);
			menuMain.PerformLayout();
			cmNotifyMenu.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Owns the components created with it, so Dispose releases them together.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Panel1 is fixed and holds the sidebar; Panel2 holds the single view placed by
		/// AddFormToPanel2.
		/// </summary>
		private SplitContainer spltMain;
		private Panel pnlSideBar;
		private Label lblTasks;
		private LinkLabel lnkRestore;
		private LinkLabel lnkSupport;
		private LinkLabel lnkHelp;
		private Label lblLinks;
		/// <summary>
		/// lnkTaskOne, lnkTaskTwo and lnkTaskThree show the first three resolution actions, whose
		/// values PopulateTasks stores for ProcessMessage to map back to actions.
		/// </summary>
		private LinkLabel lnkTaskTwo;
		private LinkLabel lnkTaskOne;
		private LinkLabel lnkMainDash;
		private ToolStripMenuItem muiMainFile;
		private ToolStripMenuItem muiClose;
		private ToolStripMenuItem muiMainView;
		private ToolStripMenuItem muiMainTasks;
		private ToolStripSeparator tssTasksOne;
		private ToolStripMenuItem mnuMainHelp;
		private ToolStripMenuItem mnuHelpContents;
		private ToolStripMenuItem mnuHelpIndex;
		private ToolStripSeparator tssHelpOne;
		private ToolStripMenuItem mnuAbout;
		private Label lblViews;
		private LinkLabel lnkTaskThree;
		private ToolStripMenuItem mnuSupport;
		/// <summary>
		/// Polling timer started in the constructor; each tick only requests a background fetch.
		/// </summary>
		private System.Windows.Forms.Timer tmrStatusUpdate;
		private ToolStripSeparator toolStripSeparator2;
		/// <summary>
		/// Tag holds the CdpAction that UpdateMenuSystem chooses for the current state, which
		/// ProcessMessage reads back on click.
		/// </summary>
		private LinkLabel lnkStartStop;
		private LinkLabel lnkPauseResume;
		/// <summary>
		/// Tray icon whose icon and tooltip text are rewritten on every status update.
		/// </summary>
		private NotifyIcon niNotify;
		private ContextMenuStrip cmNotifyMenu;
		private ToolStripMenuItem cmiOpenConsole;
		private ToolStripMenuItem cmiOpenConfigureAlerts;
		private ToolStripMenuItem cmiExit;
		private ToolStripMenuItem muiExit;
		/// <summary>
		/// Performs the periodic status fetch off the UI thread; PopStatusUpdate starts it only
		/// when it is not busy.
		/// </summary>
		private BackgroundWorker bwStatusUpdate;
		private LinkLabel lnkGenerateInc;
		private LinkLabel lnkSettings;
		private LinkLabel lnkConfigure;
		private ToolStripMenuItem muiRecover;
		private ToolStripSeparator toolStripSeparator3;
		private LinkLabel lnkViewLogs;
		private ToolStripMenuItem mnuMainDash;
		private ToolStripMenuItem muiRecoveryPoints;
		private ToolStripMenuItem muiLogsView;
		private ToolStripMenuItem backupToolStripMenuItem1;
		private ToolStripMenuItem restoreToolStripMenuItem;
		private ToolStripMenuItem backupToolStripMenuItem;
		private ToolStripMenuItem mnuMountDrive;
		/// <summary>
		/// Has no Click handler of its own; UpdateMenuSystem fills it at run time with one item per
		/// mounted drive.
		/// </summary>
		private ToolStripMenuItem mnuUnMountDrive;
		private ToolStripMenuItem muiRestore;
		private ToolStripMenuItem mnuSettings;
		private ToolStripMenuItem mnuConfigure;
		private ToolStripMenuItem muiStartCDP;
		private ToolStripMenuItem muiStopCDP;
		private ToolStripSeparator tssTasksTwo;
		private ToolStripMenuItem mnuSuspend;
		private ToolStripMenuItem mnuResume;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mnuGenerateIncrement;
		private ToolStripMenuItem muiRebaseline;
		private MenuStrip menuMain;
		private ToolStripMenuItem cmiCdpStatus;
		private FlowLayoutPanel flowLayoutPanel2;
		private LinkLabel lnkRecoveryPoints;
	}
}

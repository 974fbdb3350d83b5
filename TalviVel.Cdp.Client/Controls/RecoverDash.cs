using System;
using System.Windows.Forms;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client.Controls
{
	/// <summary>
	/// This control is the recovery center: the latest recovery points, the mounted drives, and the
	/// links to mount, restore, unmount and see all recovery points.
	/// Please see RecoverDash.Designer.cs for further details regarding the visual composition of the control.
	/// </summary>
	public partial class RecoverDash : UserControl
	{
		public event EventHandler<CdpActionEventArgs> CdpActionEvent;
		public event EventHandler RefreshStatus;

		private void OnCdpAction(CdpAction action)
		{
			if (this.CdpActionEvent != null)
			{
				this.CdpActionEvent(this, new CdpActionEventArgs(action));
			}
		}

		private void OnRefreshStatus()
		{
			if (this.RefreshStatus != null)
			{
				// Subscribers receive null EventArgs and must not read e.
				this.RefreshStatus(this, null);
			}
		}

		/// <summary>
		/// Class Constructor
		/// </summary>
		public RecoverDash()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();
			// This must run after InitializeComponent, because it needs the controls to exist.
			this.InitForm();
		}

		/// <summary>
		/// Subscribers are asked for data once the control loads, as MainDash does.
		/// </summary>
		private void RecoverDash_Load(object sender, EventArgs e)
		{
			this.OnRefreshStatus();
		}

		/// <summary>
		/// The lists only show points: their context menus are off, because the actions this
		/// control raises carry no recovery point. The unmount link stays hidden until a drive is
		/// mounted.
		/// </summary>
		private void InitForm()
		{
			this.lvLatestPoints.DisplayContextMenu = false;
			this.lvLatestPoints.DisplayToolbar = false;
			this.lvLatestPoints.Filterable = false;
			this.lvMountedDrives.DisplayContextMenu = false;
			this.lvMountedDrives.DisplayToolbar = false;
			this.lvMountedDrives.Filterable = false;
			this.lvMountedDrives.DisplayGrouping = false;

			Helpers.PopulateResolutionLink(CdpResolutionActionType.MountWizard, this.lnkMountWizard);
			Helpers.PopulateResolutionIcon(CdpResolutionActionType.MountWizard, this.pbMountWizard);
			Helpers.PopulateResolutionLink(CdpResolutionActionType.RestoreWizard, this.lnkRestoreWizard);
			Helpers.PopulateResolutionIcon(CdpResolutionActionType.RestoreWizard, this.pbRestoreWizard);
			Helpers.PopulateResolutionLink(CdpResolutionActionType.RecoveryPointsDash, this.lnkRecoveryPointsDash);
			Helpers.PopulateResolutionIcon(CdpResolutionActionType.RecoveryPointsDash, this.pbRecoveryPointsDash);
			Helpers.PopulateResolutionLink(null, this.lnkUnMountDrive);
			Helpers.PopulateResolutionIcon(null, this.pbUnMountDrive);
		}

		/// <summary>
		/// This method is used to refresh the recovery center with the latest points and the mounted drives.
		/// </summary>
		/// <param name="points">The latest recovery points (the first page of the status summary).</param>
		/// <param name="mountedDrives">The recovery points that are mounted.</param>
		public void RefreshView(InterationInfo[] points, InterationInfo[] mountedDrives)
		{
			try
			{
				this.lvLatestPoints.PageInfo = new IterationInfoPage { IterationInfo = points };
				this.lvLatestPoints.LoadIncrementList();
				this.lvMountedDrives.PageInfo = new IterationInfoPage { IterationInfo = mountedDrives };
				this.lvMountedDrives.LoadIncrementList();

				CdpResolutionActionType? unmount = mountedDrives.Length > 0 ? (CdpResolutionActionType?)CdpResolutionActionType.UnMountDrive : null;
				Helpers.PopulateResolutionLink(unmount, this.lnkUnMountDrive);
				Helpers.PopulateResolutionIcon(unmount, this.pbUnMountDrive);
			}
			catch (Exception ex)
			{
				// Any exception is logged and then swallowed, as in MainDash.
				LoggerHelper.LogException("RefreshView", ex);
			}
		}

		/// <summary>
		/// All four links are wired to this one handler, so the action comes from the clicked
		/// link's Tag.
		/// </summary>
		private void lnkAction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel link = sender as LinkLabel;
			if (link != null && link.Tag != null)
			{
				this.OnCdpAction(Helpers.MapResolutionActionToCdpAction((CdpResolutionActionType)link.Tag));
			}
		}
	}
}

using System;
using System.Windows.Forms;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client.Controls
{
	/// <summary>
	/// This control lists every recovery point of the agent, one page at a time, and offers the
	/// list's mount, restore and unmount actions on them.
	/// Please see RecoveryPoints.Designer.cs for further details regarding the visual composition of the control.
	/// </summary>
	public partial class RecoveryPoints : UserControl
	{
		private CdpServiceProxy m_cdpService = null;

		public event EventHandler<CdpActionEventArgs> ExecuteCdpAction;

		private void OnExecuteCdpAction(CdpAction action, InterationInfo info)
		{
			if (this.ExecuteCdpAction != null)
			{
				this.ExecuteCdpAction(this, new CdpActionEventArgs(action, info));
			}
		}

		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="cdpService">The proxy the pages are read through.</param>
		public RecoveryPoints(CdpServiceProxy cdpService)
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();

			m_cdpService = cdpService;

			// Unlike the restore wizard's page, the dashboard offers the list's context menu.
			this.recoveryList.DisplayContextMenu = true;
			this.recoveryList.RefreshList += this.recoveryList_RefreshList;
			this.recoveryList.ExecuteCdpAction += this.recoveryList_ExecuteCdpAction;
		}

		/// <summary>
		/// The first page is loaded with 25 points, the list's own default page size.
		/// </summary>
		private void RecoveryPoints_Load(object sender, EventArgs e)
		{
			this.recoveryList.PageInfo = m_cdpService.ListIncrements(25, 1);
			this.recoveryList.LoadIncrementList();
		}

		/// <summary>
		/// Raised by the list's own paging controls; replaces the page with the requested page and
		/// size, then redraws.
		/// </summary>
		private void recoveryList_RefreshList(object sender, RefreshEventArgs e)
		{
			this.recoveryList.PageInfo = m_cdpService.ListIncrements(e.ItemsPerPage, e.Page);
			this.recoveryList.LoadIncrementList();
		}

		/// <summary>
		/// Forwards list actions with the chosen point, so the mount and restore wizards open on it.
		/// </summary>
		private void recoveryList_ExecuteCdpAction(object sender, CdpActionEventArgs e)
		{
			this.OnExecuteCdpAction(e.CdpAction, e.InterationInfo);
		}
	}
}

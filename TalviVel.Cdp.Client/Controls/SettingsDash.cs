using System;
using System.Windows.Forms;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client.Controls
{
	/// <summary>
	/// This control holds the alert settings of the agent: when and where e-mail alerts go, and the
	/// performance setting. It also lets the user see again the messages hidden with "Don't show again".
	/// Please see SettingsDash.Designer.cs for further details regarding the visual composition of the control.
	/// </summary>
	public partial class SettingsDash : UserControl
	{
		/// <summary>
		/// Main subscribes to this event as it does for every dash; the settings dash raises no
		/// action of its own.
		/// </summary>
		public event EventHandler<CdpActionEventArgs> CdpActionEvent;

		// Main hands this dash no proxy, so it keeps its own.
		private CdpServiceProxy m_cdpService = new CdpServiceProxy();

		// The loaded configurations are kept so that Save sends back what the dash does not show
		// (the notification dictionary) unchanged.
		private NotificationConfiguration m_notification;
		private PerformanceConfiguration m_performance;

		/// <summary>
		/// Class Constructor
		/// </summary>
		public SettingsDash()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();
		}

		/// <summary>
		/// The current settings are read from the agent each time the dash is shown.
		/// </summary>
		private void SettingsDash_Load(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				PerformanceConfiguration performance = m_cdpService.GetCurrentPerformanceConfiguration();
				// The proxy answers null when the agent could not be asked; the defaults are shown then.
				if (performance == null)
				{
					performance = m_cdpService.GetDefaultPerformanceConfiguration();
				}

				this.ShowSettings(m_cdpService.GetCurrentNotificationConfiguration(), performance);
			}
		}

		/// <summary>
		/// Fills the fields from the two configurations and keeps them for Save.
		/// </summary>
		private void ShowSettings(NotificationConfiguration notification, PerformanceConfiguration performance)
		{
			m_notification = notification;
			m_performance = performance;

			this.chkNotifyError.Checked = notification.NotifyError;
			this.chkNotifyFailure.Checked = notification.NotifyFailure;
			this.chkNotifyWarning.Checked = notification.NotifyWarning;
			this.chkNotifySuccessfulBaseline.Checked = notification.NotifySuccessfulBaseline;
			this.chkNotifySuccessfulCompletion.Checked = notification.NotifySuccessfulCompletion;
			this.chkNotifySuccessfulRestore.Checked = notification.NotifySuccessfulRestore;
			this.txtOutgoingMailServer.Text = notification.OutgoingMailServer;
			this.nudOutgoingMailPort.Value = notification.OutgoingMailPort;
			this.txtFromAddress.Text = notification.FromAddress;
			this.txtRecipientAddresses.Text = notification.RecipientAddresses;
			this.txtUserName.Text = notification.UserName;
			this.txtPassword.Text = notification.Password;
			this.txtDomain.Text = notification.Domain;

			this.nudWriteInactivityRetry.Value = performance.WriteInactivityRetry;

			this.btnClearDontShow.Enabled = !DsaMessageBox.Cleared;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				m_notification.NotifyError = this.chkNotifyError.Checked;
				m_notification.NotifyFailure = this.chkNotifyFailure.Checked;
				m_notification.NotifyWarning = this.chkNotifyWarning.Checked;
				m_notification.NotifySuccessfulBaseline = this.chkNotifySuccessfulBaseline.Checked;
				m_notification.NotifySuccessfulCompletion = this.chkNotifySuccessfulCompletion.Checked;
				m_notification.NotifySuccessfulRestore = this.chkNotifySuccessfulRestore.Checked;
				m_notification.OutgoingMailServer = this.txtOutgoingMailServer.Text;
				m_notification.OutgoingMailPort = (int)this.nudOutgoingMailPort.Value;
				m_notification.FromAddress = this.txtFromAddress.Text;
				m_notification.RecipientAddresses = this.txtRecipientAddresses.Text;
				m_notification.UserName = this.txtUserName.Text;
				m_notification.Password = this.txtPassword.Text;
				m_notification.Domain = this.txtDomain.Text;
				m_cdpService.CreateNotificationConfiguration(m_notification);

				m_performance.WriteInactivityRetry = (int)this.nudWriteInactivityRetry.Value;
				m_cdpService.CreatePerformanceConfiguration(m_performance);
			}
		}

		/// <summary>
		/// Shows the agent's defaults; they are stored only when the user saves them.
		/// </summary>
		private void btnDefaults_Click(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				this.ShowSettings(m_cdpService.GetDefaultNotificationConfiguration(), m_cdpService.GetDefaultPerformanceConfiguration());
			}
		}

		private void btnClearDontShow_Click(object sender, EventArgs e)
		{
			DsaMessageBox.ClearAllDontShowFlags();
			this.btnClearDontShow.Enabled = !DsaMessageBox.Cleared;
		}
	}
}

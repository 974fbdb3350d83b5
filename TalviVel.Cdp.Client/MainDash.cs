using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TalviVel.Cdp.Client.Properties;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client
{
	/// <summary>
	/// This control is considered the main dashboard of the Continuous data Protection agent.
	/// Please see MainDash.Designer.cs for further details regarding the visual composition of the control.	/// 
	/// </summary>
	public partial class MainDash : UserControl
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
		public MainDash()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();
			// This must run after InitializeComponent, because it needs the controls to exist. It
			// also removes the sample drive rows the designer loads into lstDrives.
			this.InitForm();
		}

		/// <summary>
		/// This action occurs when this control initilizes the form.  This is a .Net framework event.
		/// We are using this event to demonstrate a call to REFRESH status.
		/// </summary>
		/// <param name="sender">Auto binded</param>
		/// <param name="e">Auto binded</param>
		private void MainDash_Load(object sender, EventArgs e)
		{
			// Subscribers are asked for data once the control loads. If none is attached, the
			// blanks set by InitForm stay.
			this.OnRefreshStatus();
		}

		/// <summary>
		/// This method is used to initialize the visual status of the main CDP dash board.
		/// More specifically this method clears all fields, and initializes them to a "stating" position.
		/// </summary>
		private void InitForm()
		{
			this.lblMainHeader.Text = string.Empty;
			this.lblMessageDescription.Text = string.Empty;
			this.lblStatusType.Text = string.Empty;
			// Init to unknown
			this.pbDashIcon.Image = ResourceHelper.GetResourceImage(string.Format(CultureInfo.InvariantCulture, AppResourceKey.CDPStatus48, CdpServiceStatusType.Unknown.ToString().ToLower()));
			this.lblCDPStatusValue.Text = string.Empty;

            LinkLabel[] links = { lnkActionOne, lnkActionTwo, lnkActionThree };
            PictureBox[] pictures = { this.pbActionOne, this.pbActionTwo, this.pbActionThree };
            for(int i = 0; i < links.Length; i++)
            {
                Helpers.PopulateResolutionLink(null, links[i]);
                Helpers.PopulateResolutionIcon(null, pictures[i]);
            }

            this.lblIntervalValue.Text = string.Format(CultureInfo.CurrentCulture, Resources.MainDash_IntervalFormat, string.Empty);
			this.lstDrives.Items.Clear();
			
		}

		/// <summary>
		/// This method is used to refresh the visual aspects of the main dash with updated configuration and interation information.
		/// </summary>
		/// <param name="status">This is the Agent status.</param>
		/// <param name="config">This is the user defined configuration of the agent.</param>
		/// <param name="info">This is information regarding the last known backup state.</param>
		public void RefreshView(CdpServiceStatus status, CdpImageConfiguration config, InterationInfo info)
		{
		    try
		    {
		        if (config != null && config.IsConfigured)
                {
                    // Interval is divided by 60 before display, so 900 shows as 15.
                    this.lblIntervalValue.Text = string.Format(CultureInfo.CurrentCulture, Resources.MainDash_IntervalFormat, config.Interval / 60);                  
                    this.lstDrives.Items.Clear();
                    // The rows are built into an array first and added to the list with a single
                    // AddRange call.
                    string[] drives = new string[config.ProtectedDrives.Count];
                    for (int i = 0; i < config.ProtectedDrives.Count; i++)
                    {
                        long remainingSize = 0;
                        long poolSizeBytes = 0;
                        double remainingFraction = 0;
                        StringBuilder row = new StringBuilder();
                        // PoolSize is multiplied by 1024 * 1024 before it becomes the divisor. For
                        // example, PoolSize 500 gives 524,288,000, and a remaining value of
                        // 262,144,000 then shows as 50.00 % through the {1:P} format.
                        poolSizeBytes = config.ProtectedDrives[i].PoolSize * 1024 * 1024;
                        bool valid = false;
                        // A null info, or a drive with no entry in RemainingPoolSizeList, also
                        // falls through to N/A.
                        if (info != null && info.RemainingPoolSizeList.TryGetValue(config.ProtectedDrives[i].Drive, out remainingSize))
                        {
                            remainingFraction = remainingSize;
                            // The division is done in double, so a zero pool would show Infinity
                            // or NaN. Instead, valid stays false and the drive shows N/A.
                            if (poolSizeBytes != 0)
                            {
                                remainingFraction /= poolSizeBytes;
                                valid = true;
                            }
                        }
                        
                        if(valid)
                        {
                            row.AppendFormat("\t{0}:\t\t{1:P}", config.ProtectedDrives[i].Drive, remainingFraction);
                        }
                        else
                        {
                            row.AppendFormat("\t{0}:\t\tN/A", config.ProtectedDrives[i].Drive);    
                        }
                        
                        drives[i] = row.ToString();
                    }
                    this.lstDrives.Items.AddRange(drives);
                    this.grpBackupCOnfiguration.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    // When there is no usable configuration, the group is greyed and the interval
                    // is shown with an empty value.
                    this.grpBackupCOnfiguration.ForeColor = SystemColors.GrayText;
                    this.lblIntervalValue.Text = string.Format(CultureInfo.CurrentCulture, Resources.MainDash_IntervalFormat, string.Empty);
                    this.lstDrives.Items.Clear();
                }

                // DateTime.MinValue means no backup has been recorded, so the label is left empty.
                if (info != null && info.CreatedDateTime != DateTime.MinValue)
                {
                    this.lblLastBackup.Text = string.Format(CultureInfo.CurrentCulture, Resources.MainDash_LastBackupFormat, info.CreatedDateTime);
                }
                else
                {
                    this.lblLastBackup.Text = string.Empty;
                }

                if (status != null)
                {
                    if (status.CdpServiceState != CdpServiceState.Unavailable)
                    {
                        this.lblMainHeader.Text = status.StatusMessage;
                        this.lblMessageDescription.Text = status.StausDescription;
                        // The resource key is built from the enum member name, so renaming a
                        // member also changes the key that is looked up.
                        this.lblStatusType.Text = Helpers.GetDisplayNamesResx(AppResourceKey.CdpServiceStatusType, status.CdpServiceStatusType.ToString());
                        this.pbDashIcon.Image = ResourceHelper.GetResourceImage(string.Format(CultureInfo.InvariantCulture, AppResourceKey.CDPStatus48, status.CdpServiceStatusType.ToString().ToLower()));
                        this.lblCDPStatusValue.Text = Helpers.GetDisplayNamesResx(AppResourceKey.CdpServiceState, status.CdpServiceState.ToString());
                    }
                    else
                    {
                        // Note - if service is "unavailable" the main dashboard message is the error message
                        this.lblMainHeader.Text = Resources.MainDash_AgentUnavailable;
                        this.lblMessageDescription.Text = Resources.MainDash_VerifyCdpAgentRunning;
                        this.lblStatusType.Text = Resources.MainDash_Error;
                        this.pbDashIcon.Image = ResourceHelper.GetResourceImage(string.Format(CultureInfo.InvariantCulture, AppResourceKey.CDPStatus48, CdpServiceStatusType.Error.ToString().ToLower()));
                        this.lblCDPStatusValue.Text = Resources.MainDash_Unavailable;

                        // Stuff the button desc. (only refresh is valid)
                        status.ResolutionActions.Add(CdpResolutionActionType.Refresh);

                    }

                    LinkLabel[] resolutionLinks = { lnkActionOne, lnkActionTwo, lnkActionThree };
                    PictureBox[] actionPictures = { this.pbActionOne, this.pbActionTwo, this.pbActionThree };

                    for (int i = 0; i < resolutionLinks.Length; i++)
                    {
                        // Slots past the end of ResolutionActions get null, which clears the link
                        // and icon in that slot.
                        Helpers.PopulateResolutionLink(status.ResolutionActions.Count > i ? (CdpResolutionActionType?)status.ResolutionActions[i] : null, resolutionLinks[i]);
                        Helpers.PopulateResolutionIcon(status.ResolutionActions.Count > i ? (CdpResolutionActionType?)status.ResolutionActions[i] : null, actionPictures[i]);
                    }
                }
                else
                {
                    // Note - if service is "unavailable" the main dashboard message is the error message
                    this.lblMainHeader.Text = Resources.MainDash_AgentUnavailable;
                    this.lblMessageDescription.Text = Resources.MainDash_VerifyCdpAgentRunning;
                    this.lblStatusType.Text = Resources.MainDash_Error;
                    this.pbDashIcon.Image = ResourceHelper.GetResourceImage(string.Format(CultureInfo.InvariantCulture, AppResourceKey.CDPStatus48, CdpServiceStatusType.Error.ToString().ToLower()));
                    this.lblCDPStatusValue.Text = Resources.MainDash_Unavailable;
                    
                    LinkLabel[] resolutionLinks = { lnkActionOne, lnkActionTwo, lnkActionThree };
                    PictureBox[] actionPictures = { this.pbActionOne, this.pbActionTwo, this.pbActionThree };

                    for (int i = 0; i < resolutionLinks.Length; i++)
                    {
                        Helpers.PopulateResolutionLink(null, resolutionLinks[i]);
                        Helpers.PopulateResolutionIcon(null, actionPictures[i]);
                    }
                }
            }
            catch (Exception ex)
            {
		        // Any exception is logged and then swallowed. Labels set before the failure keep
		        // their new values, and the rest keep their old ones.
		        LoggerHelper.LogException("RefreshView", ex);
            }
		}

		/// <summary>
		/// All three action links are wired to this one handler, so the action comes from the
		/// clicked link's Tag, not from the handler's name.
		/// </summary>
		private void lnkActionThree_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel link = sender as LinkLabel;
			CdpResolutionActionType resolution = default(CdpResolutionActionType);
			if (link != null && link.Tag != null)
			{
				resolution = (CdpResolutionActionType)link.Tag;
			}
			// A link with no Tag, or a Tag holding the enum's default value, raises no event.
			if (resolution != default(CdpResolutionActionType))
			{
				this.OnCdpAction(Helpers.MapResolutionActionToCdpAction(resolution));
			}

		}
	}
}

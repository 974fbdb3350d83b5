/*
 * Last page of the mount wizard, showing a summary before the drive is mounted. The constructor
 * marks the first three sidebar steps complete and the fourth as current. Each time the page
 * becomes active, the summary labels are filled from the shared WizMountData.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
	public partial class Confirmation : InternalWizardPage
	{
		WizMountData m_data = null;

		public Confirmation(WizMountData data)
		{
			InitializeComponent();
            m_data = data;

            Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizMount_SelectARecoveryPoint;
            Sidebar.WizardStepIndicator1.Visible = true;
            Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizMount_SpecifyADriveToMount;
            Sidebar.WizardStepIndicator2.Visible = true;
            Sidebar.WizardStepIndicator2.UseImage(Properties.Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizMount_SpecifyTheMountDriveLetter;
            Sidebar.WizardStepIndicator3.Visible = true;
            Sidebar.WizardStepIndicator3.UseImage(Properties.Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator4.DisplayText = Properties.Resources.WizMount_MountTheDrive;
            Sidebar.WizardStepIndicator4.Visible = true;
            Sidebar.WizardStepIndicator4.UseImage(Properties.Resources.WizStepStart_32);
		}

		/// <summary>
		/// The labels are filled on every activation, not in the constructor, so values changed on
		/// earlier pages after going Back appear here. The created date uses DateTime.ToString with
		/// the current culture.
		/// </summary>
		private void Confirmation_SetActive(object sender, CancelEventArgs e) 
		{
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);

            lblRecoveryPointCreatedDate.Text = m_data.IterationInfo.CreatedDateTime.ToString();
            lblSourceDriveName.Text = m_data.SourceDrive;
            lblMountedDriveName.Text = m_data.DestinationDrive;
		}
    }
}

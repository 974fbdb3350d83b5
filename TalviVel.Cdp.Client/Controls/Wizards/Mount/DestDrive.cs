using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using TalviVel.Cdp.Client.Controls.Wizards.Restore;
using TalviVel.Cdp.Client.Properties;
using TalviVel.Cdp.Service;
using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
	public partial class DestDrive : InternalWizardPage
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DestDrive"/> class.
		/// </summary>
		/// <param name="data">The mount wizard data.</param>
		public DestDrive(WizMountData data)
		{
			InitializeComponent();

			m_data = data;

			// The list shows only the one recovery point chosen on the previous step, so
			// filtering, grouping, the toolbar and the increment list are switched off.
			this.recoveryList.DisplayToolbar = false;
			this.recoveryList.Filterable = false;
			this.recoveryList.DisplayGrouping = false;
			this.recoveryList.IncrementList.Enabled = false;

			Sidebar.WizardStepIndicator1.DisplayText = Resources.WizMount_SelectARecoveryPoint;
			Sidebar.WizardStepIndicator1.Visible = true;
			Sidebar.WizardStepIndicator1.UseImage(Resources.WizStepComplete_32);

			Sidebar.WizardStepIndicator2.DisplayText = Resources.WizMount_SpecifyADriveToMount;
			Sidebar.WizardStepIndicator2.Visible = true;
			Sidebar.WizardStepIndicator2.UseImage(Resources.WizStepStart_32);

			Sidebar.WizardStepIndicator3.DisplayText = Resources.WizMount_SpecifyTheMountDriveLetter;
			Sidebar.WizardStepIndicator3.Visible = true;

			Sidebar.WizardStepIndicator4.DisplayText = Resources.WizMount_MountTheDrive;
			Sidebar.WizardStepIndicator4.Visible = true;
		}

		#endregion Constructor

		private WizMountData m_data;

		/// <summary>
		/// Wizard setActive Event, On Select of last Step This forms gets Active 
		/// and shows DestinationDrive Selection and SourceDrive Selection controls ,
		/// assigns all available drives to Destination drive letter ComboBox
		/// 
		/// </summary>
		/// <param name="sender">The object which send this event.</param>
		/// <param name="e">The event args.</param>
		private void DestDrive_SetActive(object sender, CancelEventArgs e)
		{
			base.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);

			lblMessage.Text = String.Empty;

			// The list is rebuilt from m_data every time the page is shown, so a different
			// recovery point picked after going Back is reflected here.
			recoveryList.PageInfo = new IterationInfoPage
			{
				IterationInfo = new[]
				    {
				        m_data.IterationInfo
				    }
			};

			recoveryList.LoadIncrementList();

			// Clearing first keeps rows from an earlier visit, including the seven designer
			// placeholders, from piling up beside the new ones; they are disposed, not just removed.
			for (int i = pnlDrives.Controls.Count - 1; i >= 0; i--)
				pnlDrives.Controls[i].Dispose();
			pnlDrives.Controls.Clear();

			//add drive available in the source drive list
			foreach (String driveName in m_data.IterationInfo.DriveSizeList.Keys)
			{
				DriveAssignment da = new DriveAssignment(driveName, m_data.IterationInfo.DriveSizeList[driveName]);
				da.CheckedChanged += da_CheckedChanged;
				da.UnChecked += da_UnChecked;
				// Reselects the drive and letter chosen on an earlier visit. The drive name match
				// ignores case, but the letter match is case-sensitive.
				if (String.Compare(driveName, m_data.SourceDrive, true) == 0)
				{
					da.RestoreDrive = true;
					foreach (string item in da.DriveList.Items)
					{
						if (String.Compare(item, m_data.DestinationDrive) == 0)
						{
							da.DriveList.SelectedItem = item;
						}
					}
				}
				pnlDrives.Controls.Add(da);
			}

			//if only one drive available in source drive list then select it for restore
			if (pnlDrives.Controls.Count == 1)
			{
				DriveAssignment da = pnlDrives.Controls[0] as DriveAssignment;
				if (da != null) da.RestoreDrive = true;
			}
		}

		/// <summary>
		/// This event get fire, when user select any drive either source restore drive or destination
		/// Opertaion is requiring enable/disable destination letter in Destination combobox, and both drives are same.
		/// </summary>
		private void da_CheckedChanged(object sender, EventArgs e)
		{
		    char driveLetter = 'A';

			// Builds the free letters from scratch on every check. For example, if C and D are in
			// use, the list offered is E through Z, since A and B are always removed.
			var finalList = new SortedList<string, string>();

			//kept all drive letter in new sorted list
			for (int i = 'A'; i <= 'Z'; i++)
			{
				driveLetter = (char)i;
				finalList.Add(String.Format("{0}", driveLetter), driveLetter.ToString());
			}

			//remove drive letters already in use
			foreach (DriveInfo info in Helpers.GetAllDrives(true))
			{
				finalList.Remove(DriveInfoHelper.CleanName(info));
			}

			//remove blocked drives
			foreach (string blockedDriveLetter in new[] { "A", "B" })
			{
				finalList.Remove(DriveInfoHelper.CleanName(blockedDriveLetter));
			}

            DriveAssignment current = sender as DriveAssignment;

			//load available drive letters
			current.DriveList.Items.Clear();
			foreach (KeyValuePair<String, String> drive in finalList)
			{
                current.DriveList.Items.Add(drive.Key);
			}

            // Remove checked state from checkboxes next to drive names on UI
            foreach (DriveAssignment d in pnlDrives.Controls)
            {
                if (current.DriveName != d.DriveName)
                {
                    d.CheckBox1.Checked = false;
                }
            }

			// The sidebar now marks the drive choice as done and the letter choice as the current
			// step.
			Sidebar.WizardStepIndicator2.UseImage(Resources.WizStepComplete_32);
            Sidebar.WizardStepIndicator2.Refresh();
			Sidebar.WizardStepIndicator3.UseImage(Resources.WizStepStart_32);
            Sidebar.WizardStepIndicator3.Refresh();
		}

		/// <summary>
		/// Handles the WizardNext event of the DestDrive control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Wizard.UI.WizardPageEventArgs"/> instance containing the event data.</param>
		private void DestDrive_WizardNext(object sender, WizardPageEventArgs e)
		{
			if (FormValid())
			{
				// FormValid has already ensured exactly one checked row with a letter, so this
				// loop copies a single pair into m_data.
				foreach (DriveAssignment driveAssignment in pnlDrives.Controls)
				{
					if (driveAssignment.RestoreDrive && driveAssignment.DriveList.SelectedItem != null)
					{
						m_data.DestinationDrive = driveAssignment.DriveList.SelectedItem.ToString();
						m_data.SourceDrive = driveAssignment.DriveName;
					}
				}
			}
			else
			{
				// Cancelling keeps the wizard on this page so the error in lblMessage stays
				// visible.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Validates the form.
		/// </summary>
		/// <returns></returns>
		private bool FormValid()
		{
			bool bRetVal = false;
			bool invalidDestDrive = false;

			int recoveryDriveNumCount = 0;

			foreach (DriveAssignment driveAssignment in pnlDrives.Controls)
			{
				if (driveAssignment.RestoreDrive)
				{
					recoveryDriveNumCount++;
				}

				//if drive assigned for restore or backup then ensure drive letter filled
				if (driveAssignment.RestoreDrive)
				{
					// A checked row without a letter gets a border so the user can see which row
					// needs one. The continue skips resetting that border.
					if (driveAssignment.DriveList.SelectedItem == null || driveAssignment.DriveList.SelectedItem.ToString().Length == 0)
					{
						invalidDestDrive = true;
						driveAssignment.BorderStyle = BorderStyle.FixedSingle;
						continue;
					}
				}

				driveAssignment.BorderStyle = BorderStyle.None;
			}

			// The checks run in this order, so "select a source drive" and "select a single drive"
			// take priority over the missing-letter message.
			if (recoveryDriveNumCount == 0)
			{
				bRetVal = false;
				lblMessage.Text = Resources.WizRestore_Error_SelectASourceDrive;
				lblMessage.Visible = true;
			}
			else if (recoveryDriveNumCount > 1)
			{
				bRetVal = false;
				lblMessage.Text = Resources.WizRestore_Error_SelectASingleSourceDrive;
				lblMessage.Visible = true;
			}
			else if (invalidDestDrive)
			{
				bRetVal = false;
				lblMessage.Text = Resources.WizRestore_Error_SelectADestDrive;
				lblMessage.Visible = true;
			}
			else
			{
				bRetVal = true;
				lblMessage.Text = String.Empty;
				lblMessage.Visible = false;
			}
			return bRetVal;
		}

		/// <summary>
		/// This Event get fire, when user unselect any drive either source restore drive or destination
		/// Opertaion is requiring enable/disable destination letter in Destination combobox, and both drives are same.
		/// 
		/// Opertaion Here is event called just after pre unselect activity then update checkbox status
		/// and reset source destination drive ComboBox reference
		/// 
		/// </summary>
		private void da_UnChecked(object sender, EventArgs e)
		{
			// The sidebar returns to the drive-choice step only when no row is checked anymore,
			// not on every uncheck.
			bool allChecksUnchecked = true;
			foreach (DriveAssignment driveAssignment in pnlDrives.Controls)
			{
				if (driveAssignment.CheckBox1.Checked)
				{
					allChecksUnchecked = false;
				}
			}
			if (allChecksUnchecked)
			{
				Sidebar.WizardStepIndicator2.UseImage(Resources.WizStepStart_32);
                Sidebar.WizardStepIndicator2.Refresh();
				Sidebar.WizardStepIndicator3.UseImage(null);
                Sidebar.WizardStepIndicator3.Refresh();
			}
		}
	}
}

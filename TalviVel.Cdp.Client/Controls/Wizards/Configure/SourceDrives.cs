/*
 * Wizard page where the user picks which drives to protect, writing the choice into the shared
 * WizConfigureData. Each time the page becomes active, PopulateDrives rebuilds the checkable list
 * from the cached drive list, adding only protectable drives and re-checking those already stored
 * in SourceDriveInfo. Every check change recomputes a suggested size label from the checked
 * drives. On Next, FormValid requires at least one drive checked but not all listed drives; if it
 * passes, SourceDriveInfo is replaced with the checked drives, otherwise the page change is
 * cancelled.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Linq;
using Wizard.UI;
using TalviVel.Cdp.Client.Controls.Wizards.Mount;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public partial class SourceDrives : InternalWizardPage
    {
        /// <summary>
        /// Shared with the other configure pages; the selection in SourceDriveInfo survives leaving
        /// and returning to this page.
        /// </summary>
        WizConfigureData m_data = null;
        public SourceDrives(WizConfigureData data)
        {
            InitializeComponent();
            m_data = data;

            // The first step gets the start image to mark it as current; the later steps are shown
            // without one.
            Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizConfig_Step_SelectDrivesToProtect;
            Sidebar.WizardStepIndicator1.Visible = true;
            Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepStart_32);

            Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizConfig_Step_SpecifyBackupLocation;
            Sidebar.WizardStepIndicator2.Visible = true;

            Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizConfig_Step_DefineIntervals;
            Sidebar.WizardStepIndicator3.Visible = true;

            Sidebar.WizardStepIndicator4.DisplayText = Properties.Resources.WizConfig_Step_CreateConfiguration;
            Sidebar.WizardStepIndicator4.Visible = true;
        }

        private void SourceDrives_SetActive(object sender, CancelEventArgs e)
        {
            try
            {
                PopulateDrives();

                foreach (ListViewItem lvi in lvDrives.Items)
                {
                    DriveInfo di = lvi.Tag as DriveInfo;
                    // Items without a DriveInfo tag are skipped rather than coloured.
                    if ((null != di) && !DriveHelper.IsProtectableDrive(di))
                    {
                        lvi.ForeColor = Color.Red;
                    }
                }

                SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                lblMessage.Visible = false;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                TalviVel.Cdp.Service.LoggerHelper.LogException("SourceDrives_SetActive", ex);
                SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                lblMessage.Text = error;
                lblMessage.Visible = true;
            }
        }

        private void PopulateDrives()
        {
            var drives = Helpers.GetCachedDriveList(true);

            // Clearing first stops drives from being listed twice when the page is activated
            // again.
            lvDrives.Items.Clear();

            foreach (DriveInfo drive in drives)
            {
                if (DriveHelper.IsProtectableDrive(drive))
                {
                    var subItems = new ListViewItem.ListViewSubItem[]
						{
							new ListViewItem.ListViewSubItem(null, drive.Name), // Drive
							new ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetVolumeLabel(drive)), // Drive Name
							new ListViewItem.ListViewSubItem(null, drive.DriveType.ToString()), // Drive Type
							new ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetTotalSizeFormated(drive)), // Total Size
							new ListViewItem.ListViewSubItem(null, DriveInfoHelper.GetTotalFreeSpace(drive)), // free space
							new ListViewItem.ListViewSubItem(null, string.Format(CultureInfo.InvariantCulture, "{0}K", DriveInfoHelper.GetClusterSize(drive))), // cluster size
						};
                    var item = new ListViewItem(subItems, -1);

                    item.Tag = drive;                   
                    // Checked is set after the item is in the list, so the ListView raises
                    // ItemChecked and the suggested size label follows the restored selection.
                    lvDrives.Items.Add(item);
                    // re-check previously selected drives when returning to page
                    item.Checked = m_data.SourceDriveInfo.ContainsKey(DriveInfoHelper.CleanName(drive));
                }
            }
        }

        private void lvDrives_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Drives that are not ready are skipped, since reading TotalSize on an unready
            // DriveInfo throws. Example: checked ready drives of 100 GB and 200 GB give 300 GB,
            // and 300 × 2.5 = 750 GB is shown.
            long totalSize = 0;
            foreach (ListViewItem item in lvDrives.CheckedItems)
            {
                DriveInfo drive = item.Tag as DriveInfo;
                if ((null != drive) && (drive.IsReady))
                {
                    totalSize += drive.TotalSize;
                }
            }

            lblSuggestedDriveSize.Text = string.Format(
                CultureInfo.CurrentCulture,
                Properties.Resources.WizConfig_Suggested_Drive_Size,
                Helpers.GetFileSize((long)(totalSize * 2.5)));
        }

        /// <summary>
        /// Cases are checked in order, so an empty list is reported as "no drive selected" rather
        /// than "all selected". Example: with three drives listed, checking all three fails, while
        /// checking one or two passes. The list holds only protectable drives, so "all" means every
        /// protectable drive.
        /// </summary>
        private bool FormValid()
        {
            bool isValid;
            if (lvDrives.CheckedItems.Count == 0)
            {
                isValid = false;
                lblMessage.Text = Properties.Resources.WizConfig_Source_Select_Drive_Error;
                lblMessage.Visible = true;
            }
            else if (lvDrives.CheckedItems.Count == lvDrives.Items.Count)
            {
                isValid = false;
                lblMessage.Text = Properties.Resources.WizConfig_AllDriveSelected;
                lblMessage.Visible = true;
            }
            else
            {
                isValid = true;
                lblMessage.Text = string.Empty;
                lblMessage.Visible = false;
            }

            return isValid;
        }

        private void SourceDrives_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (FormValid())
            {
                // Clearing before refilling drops drives that were unchecked since the last visit.
                // Keys are the cleaned drive names, matching the lookup that restores checks in
                // PopulateDrives; Dictionary.Add throws if two checked drives clean to the same
                // name.
                m_data.SourceDriveInfo.Clear();
                foreach (ListViewItem item in lvDrives.CheckedItems)
                {
                    DriveInfo drive = item.Tag as DriveInfo;
                    if (null != drive)
                    {
                        m_data.SourceDriveInfo.Add(DriveInfoHelper.CleanName(drive), drive);
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
    }
}

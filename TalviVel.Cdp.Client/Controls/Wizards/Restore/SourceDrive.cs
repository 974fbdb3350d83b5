/*
 * Shows a wizard page that lists each drive of the chosen recovery point as a row, where the user
 * ticks the drives to restore and picks a destination for each. SetActive rebuilds the rows from
 * the shared WizRestoreData and reapplies earlier picks. Ticking a row fills its destination list,
 * leaving out drives excluded by the image configuration, by other rows' picks, by size and by
 * removal. Picking a destination may warn that the target is much larger than the source. On Next,
 * FormValid checks the rows and asks for data-loss confirmation, and only then are the picks
 * written back into WizRestoreData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Wizard.UI;
using TalviVel.Cdp.Service;
using TalviVel.Cdp.Client.Properties;
using System.IO;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    /// <summary>
    /// Interface for user to enter name of backup drive being restored, and also the drive letter of the agent
    /// </summary>
    public class SourceDrive : InternalWizardPage
    {
        /// <summary>
        /// Identifier passed to DsaMessageBox with the data-loss confirmation in FormValid.
        /// </summary>
        static readonly Guid _DataLossWarningMessageGuid = new Guid("F2376444-565D-45f8-8C38-78FEEE05D5CA");
        /// <summary>
        /// Identifier passed to DsaMessageBox with the large-volume warning in da_SelectionChanged.
        /// </summary>
        static readonly Guid _DiskSpaceLossWarningMessageGuid = new Guid("DE004826-4ED3-4469-8C7F-48973AB0ED13");

        /// <summary>
        /// Restore state shared with the wizard: it supplies the source drive sizes, earlier picks
        /// and image configuration, and it is rewritten on Next.
        /// </summary>
        private WizRestoreData m_data = null;
        /// <summary>
        /// When false, protected drives are also excluded as restore targets in da_CheckedChanged.
        /// </summary>
        private bool m_cdpStopped = false;
        
        /// <summary>
        /// Supplies drive sizes for excluding small targets, and for raw destinations, where the
        /// code does not read DriveInfo.TotalSize.
        /// </summary>
        private CdpServiceProxy _cdpServiceProxy;

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private FlowLayoutPanel pnlDrives;
        private DriveAssignment driveAssignment1;
        private DriveAssignment driveAssignment2;
        private DriveAssignment driveAssignment3;
        private DriveAssignment driveAssignment4;
        private DriveAssignment driveAssignment5;
        private DriveAssignment driveAssignment6;
        private DriveAssignment driveAssignment7;
        private Panel pnlDrivePanel;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private Button btnHelp;
        private Button btnDiskManagement;
        private WizardSidebar Sidebar;
        private Label _lblDestDriveRestriction;

        /// <summary>
        /// Raised for actions the page does not carry out itself; the hosting code subscribes and
        /// performs them.
        /// </summary>
        public event EventHandler<CdpActionEventArgs> CdpActionEvent;
        /// <summary>
        /// Checks for subscribers first, so with none attached the Help and Disk Management buttons
        /// do nothing.
        /// </summary>
        private void OnCdpAction( CdpAction action )
        {
            if( CdpActionEvent != null )
                CdpActionEvent( this, new CdpActionEventArgs( action ) );
        }

        /// <summary>
        /// Only stores the data, flag and proxy; rows are built each time the page becomes active,
        /// not here.
        /// </summary>
        public SourceDrive(WizRestoreData data, bool cdpStopped, CdpServiceProxy srvcProxy)
        {
            InitializeComponent();
            m_cdpStopped = cdpStopped;
            m_data = data;

            this._cdpServiceProxy = srvcProxy;

            // Marks step one complete and step two current; step three is shown without an image.
            Sidebar.WizardStepIndicator1.DisplayText = Resources.WizRestore_SelectARecoveryPoint;
            Sidebar.WizardStepIndicator1.Visible = true;
            Sidebar.WizardStepIndicator1.UseImage(Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator2.DisplayText = Resources.WizRestore_SelectRecoveryAndDestinationDrives;
            Sidebar.WizardStepIndicator2.Visible = true;
            Sidebar.WizardStepIndicator2.UseImage(Resources.WizStepStart_32);

            Sidebar.WizardStepIndicator3.DisplayText = Resources.WizRestore_RestoreTheDrives;
            Sidebar.WizardStepIndicator3.Visible = true;
        }

        /// <summary>
        /// Runs every time the page is shown, so going Back and returning rebuilds the rows from
        /// m_data and reapplies earlier choices.
        /// </summary>
        private void SourceDrive_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                SetWizardButtons(WizardButtons.Back | WizardButtons.Next);

                //Load the drive list

                lblMessage.Text = String.Empty;

                // Wipes (and disposes) the seven designer placeholder rows and an earlier visit's
                // rows, so the panel holds exactly one DriveAssignment per key of DriveSizeList, in
                // that order, each time the page becomes active.
                for (int i = pnlDrives.Controls.Count - 1; i >= 0; i--)
                    pnlDrives.Controls[i].Dispose();
                pnlDrives.Controls.Clear();
                // Rows follow DriveSizeList key order, and each row gets the key as its name and
                // the value as its size.
                foreach (string key in m_data.IterationInfo.DriveSizeList.Keys)
                {
                    DriveAssignment da = new DriveAssignment( key, m_data.IterationInfo.DriveSizeList[ key ] );
                    // The match loop below searches da.DriveList.Items, so it can only find the
                    // earlier pick if the list has already been filled by the time it runs.
                    da.CheckedChanged += new EventHandler( da_CheckedChanged );
                    da.SelectionChanged += new EventHandler( da_SelectionChanged );
                    // Non-null when an earlier pass through this page stored a destination for
                    // this source key via AddDrive.
                    DriveListItem dli = m_data.GetRestoreDrive(key);
                    if (dli != null)
                    {
                        da.RestoreDrive = true;
                        foreach (ComboboxListItem<string, DriveListItem> basedrive in da.DriveList.Items)
                        {
                            // Both names are normalized with CleanName and compared
                            // case-sensitively; the first match is selected and the search stops.
                            if (string.Compare(DriveInfoHelper.CleanName(basedrive.Key), DriveInfoHelper.CleanName(dli.DriveInfo), false) == 0)
                            {
                                da.DriveList.SelectedItem = basedrive;
                                break;
                            }
                        }
                    }

                    pnlDrives.Controls.Add(da);
                }

                // With a single source drive, the row is ticked automatically so the user only has
                // to pick a destination.
                if (pnlDrives.Controls.Count == 1)
                {
                    DriveAssignment da = pnlDrives.Controls[0] as DriveAssignment;
                    if (da != null)
                    {
                        da.RestoreDrive = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // Errors are logged and swallowed, leaving whatever rows were added before the
                // failure.
                LoggerHelper.LogException("SourceDrive_SetActive", ex);
            }
        }

        /// <summary>
        /// Refills the ticked row's destination list; unticking does nothing here, so the list
        /// keeps its previous contents.
        /// </summary>
        private void da_CheckedChanged(object sender, EventArgs e)
        {
            DriveAssignment da = sender as DriveAssignment;
            try
            {
                if (da != null)
                {
                    if (da.CheckBox1.Checked)
                    {
                        // Repaints the checkbox so the tick shows before the wait cursor and the
                        // slower drive queries.
                        da.CheckBox1.Refresh();

                        // Wait Cursor
                        using (new WaitCursor())
                        {                       
                            // Two lists of (cleaned drive name, reason text) pairs: the first
                            // collects protected drives, the second collects drives barred as
                            // destinations, and both go to LoadRestorableDriveList.
                            List<KeyValuePair<string, string>> skipThisDrive = new List<KeyValuePair<string, string>>();
                            List<KeyValuePair<string, string>> skipThisDrivesTargetDrives = new List<KeyValuePair<string, string>>();

                            if (m_data.ImageConfiguration != null && m_data.ImageConfiguration.ProtectedDrives != null)
                            {
                                foreach (ImageDrive id in m_data.ImageConfiguration.ProtectedDrives)
                                {
                                    LoggerHelper.LogMessage("Warning Drive: " + id.Drive);
                                    skipThisDrive.Add(new KeyValuePair<string, string>(DriveInfoHelper.CleanName(id.Drive), Resources.WizRestore_ProtectedDriveDescription));
                                }
                            }

                            // Every destination exclusion below is built only when the
                            // configuration names a backup drive; otherwise the second list stays
                            // empty.
                            if (m_data.ImageConfiguration != null && m_data.ImageConfiguration.BackupDrive != null)
                            {
                                // An empty result from GetSystemDrive, as after a failed lookup,
                                // leaves the system drive off the list.
                                string systemDrive = GetSystemDrive();
                                if (!string.IsNullOrEmpty(systemDrive))
                                {
                                    skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(systemDrive, Resources.WizRestore_SystemDriveDescription));
                                }
                                skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(DriveInfoHelper.CleanName(m_data.ImageConfiguration.BackupDrive),
                                Resources.WizRestore_PoolLocationLabel));

                                LoggerHelper.LogMessage("Exclude Drive: " + m_data.ImageConfiguration.BackupDrive);

                                // While CDP is still running, protected drives are also barred as
                                // targets; once it is stopped they may be chosen.
                                if (!m_cdpStopped && m_data.ImageConfiguration.ProtectedDrives != null)
                                {
                                    foreach (ImageDrive id in m_data.ImageConfiguration.ProtectedDrives)
                                    {
                                        skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(DriveInfoHelper.CleanName(id.Drive), Resources.WizRestore_ProtectedDriveDescription));
                                    }
                                }
                                // exclude drives already chosen by the other restore entries
                                foreach (DriveAssignment ctl in pnlDrives.Controls)
                                {
                                    // Skips the row being ticked so its own earlier pick is not
                                    // excluded; only other ticked rows with a pick count.
                                    if ((!da.Equals(ctl)) &&
                                        (ctl.RestoreDrive) &&
                                        (ctl.DriveList.SelectedItem != null))
                                    {
                                        string chosen = ((ComboboxListItem<string, DriveListItem>)ctl.DriveList.SelectedItem).Key;
                                        LoggerHelper.LogMessage("Exclude Drive: " + chosen);
                                        skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(DriveInfoHelper.CleanName(chosen), Resources.WizRestore_SelectedDriveLabel));
                                    }
                                }

                                // Remove small drives
                                System.IO.DriveInfo[] drives = Helpers.GetCachedDriveList(true);
                                // Excludes any drive strictly smaller than the source: a 100 GB
                                // source bars an 80 GB drive but keeps an exactly 100 GB one. Each
                                // cached drive costs one size call to the service.
                                foreach (System.IO.DriveInfo drive in drives)
                                {
                                    long driveSize = _cdpServiceProxy.GetDriveSize(drive.Name);
                                    if (da.DriveSize > driveSize)
                                    {
                                        LoggerHelper.LogMessage("Exclude Drive: " + drive.Name);
                                        skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(DriveInfoHelper.CleanName(drive.Name), Resources.WizRestore_SelectedDriveLabel));
                                    }
                                }


                                // Drive letters reported as removed by the device-change handler
                                // are added as they are, without CleanName.
                                foreach (string removedDriveLetter in WM_DEVICECHANGE_HANDLER.RemovedDriveLetters)
                                {
                                    LoggerHelper.LogMessage("Exclude Drive: " + removedDriveLetter);
                                    skipThisDrivesTargetDrives.Add(new KeyValuePair<string, string>(removedDriveLetter, Resources.WizRestore_RemovedDrive));
                                }

                            }
                            // Runs even when nothing was excluded, so a newly ticked row always
                            // gets a freshly loaded list.
                            Helpers.LoadRestorableDriveList(da.DriveList, skipThisDrivesTargetDrives, skipThisDrive);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("da_CheckedChanged: " + ex.Message + ex.StackTrace, ex);
            }
        }

        /// <summary>
        /// Warns, without blocking, when a ticked row's destination is more than 10% larger than
        /// its source.
        /// </summary>
        private void da_SelectionChanged(object sender, EventArgs e)
        {
            DriveAssignment da = sender as DriveAssignment;
            if (da != null)
            {
                if (da.DriveList != null)
                {
                    if (da.DriveList.SelectedItem != null)
                    {
                        if (da.CheckBox1.Checked)
                        {
                            DriveInfo driveInfo = ((ComboboxListItem<string, DriveListItem>)da.DriveList.SelectedItem).MyData.DriveInfo;
                            if (driveInfo != null)
                            {
                                // Space used plus 10% extra
                                long sizeBackup = Convert.ToInt64(da.DriveSize * 1.1);
                                // Destination drive
                                long sizeDriveTarget = 0L;
                                // Raw destinations take their size from the service instead of
                                // DriveInfo.TotalSize.
                                if (DriveInfoHelper.IsDriveRaw(driveInfo) == false)
                                {
                                    sizeDriveTarget = driveInfo.TotalSize;
                                }
                                else
                                {
                                    sizeDriveTarget = _cdpServiceProxy.GetDriveSize(driveInfo.Name);
                                }

                                // Strictly greater, so a target exactly equal to the margin gets
                                // no warning.
                                if (sizeDriveTarget > sizeBackup)
                                {
                                    DsaMessageBox.Show( this, Resources.WizRestore_LargeVolumeWarning, Resources.WizRestore_DialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, _DiskSpaceLossWarningMessageGuid, DialogResult.OK );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the system drive.
        /// </summary>
        protected string GetSystemDrive()
        {
            // Stays empty if the lookup throws, and callers treat empty as no system drive to
            // exclude.
            string sysDrive = string.Empty;

            try
            {
                // The drive is the root of the system folder path, cleaned with CleanName to match
                // the other exclusion entries.
                string windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                DirectoryInfo d = new DirectoryInfo(windowsFolder);
                sysDrive = DriveInfoHelper.CleanName(d.Root.ToString());
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("GetSystemDrive", ex);
            }

            return sysDrive;
        }


        /// <summary>
        /// Commits picks only after FormValid passes; otherwise it sets Cancel so the wizard stays
        /// on this page.
        /// </summary>
        private void SourceDrive_WizardNext(object sender, WizardPageEventArgs e)
        {
            try
            {
                if (FormValid())
                {
                    // Clears first so rows unticked since an earlier pass leave no stale entries
                    // in m_data; ticked rows without a pick add nothing.
                    m_data.ClearDrives();
                    foreach (DriveAssignment da in pnlDrives.Controls)
                    {
                        if (da.RestoreDrive)
                            if (da.DriveList.SelectedItem != null)
                                m_data.AddDrive(da.DriveName, ((ComboboxListItem<string, DriveListItem>)da.DriveList.SelectedItem).MyData);
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("SourceDrive_WizardNext", ex);
            }
        }

        /// <summary>
        /// Checks every row, outlines bad ones with a border, shows at most one message, and for
        /// existing partitions asks the user to confirm data loss.
        /// </summary>
        private bool FormValid()
        {
            bool valid = false;
            bool needsDestinationDrive = false;
            bool selected = false;
            bool existingPartition = false;
            bool noSpace = false;
            bool duplicateDestination = false;

            // Keys are the DriveInfo.Name of chosen destinations; a second row picking the same
            // name sets duplicateDestination.
            Hashtable drivesSelected = new Hashtable();

            try
            {
                foreach (DriveAssignment da in pnlDrives.Controls)
                {
                    if (da.RestoreDrive)
                        selected = true;

                    // A ticked row counts as missing a destination when nothing is selected or the
                    // selection's text is empty.
                    if (da.RestoreDrive
                        && (da.DriveList.SelectedItem == null
                        || da.DriveList.SelectedItem.ToString().Length == 0))
                    {
                        needsDestinationDrive = true;
                        da.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else if (da.RestoreDrive)
                    {
                        // A row that passes is cleared here and outlined again if a later check
                        // fails; unticked rows keep whatever border they had.
                        da.BorderStyle = BorderStyle.None;
                        DriveInfo driveInfo = ((ComboboxListItem<string, DriveListItem>)da.DriveList.SelectedItem).MyData.DriveInfo;

                        // Only non-raw destinations get the size check and count as existing
                        // partitions for the data-loss prompt.
                        if (DriveInfoHelper.IsDriveRaw(driveInfo) == false)
                        {
                            existingPartition = true;
                            // Example: a 120 GB source on a 100 GB partition sets noSpace, while
                            // equal sizes pass.
                            if (driveInfo.TotalSize < da.DriveSize)
                            {
                                noSpace = true;
                                da.BorderStyle = BorderStyle.FixedSingle;
                            }
                        }
                        if (drivesSelected.ContainsKey(driveInfo.Name))
                        {
                            duplicateDestination = true;
                            da.BorderStyle = BorderStyle.FixedSingle;
                        }
                        else
                        {
                            drivesSelected.Add(driveInfo.Name, driveInfo.Name);
                        }

                    }
                }
                // Shows a single message, in this priority: nothing ticked, duplicate
                // destinations, destination too small, destination missing.
                if (!selected)
                {

                    valid = false;
                    lblMessage.Text = Resources.WizRestore_MustSelectSourceDrive;
                    lblMessage.Visible = true;
                }

                else if (duplicateDestination)
                {
                    valid = false;
                    lblMessage.Text = Resources.WizRestore_DulicateDestinationDrives;
                    lblMessage.Visible = true;
                }
                else if (noSpace)
                {
                    valid = false;
                    lblMessage.Text = Resources.WizRestore_DestinationDriveTooSmall;
                    lblMessage.Visible = true;
                }
                else if (needsDestinationDrive)
                {
                    valid = false;
                    lblMessage.Text = Resources.WizRestore_MustSelectDestDrive;
                    lblMessage.Visible = true;
                }
                else
                {
                    valid = true;
                    lblMessage.Text = String.Empty;
                    lblMessage.Visible = false;
                }

                if (valid)
                {
                    // One non-raw destination among the picks is enough to raise the prompt, and
                    // any answer but Yes keeps the user on the page.
                    if (existingPartition)
                    {
                        DialogResult dr = 
                            DsaMessageBox.Show( this, Resources.WizRestore_DataLossWarningMessage, Resources.WizRestore_DataLossWarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, _DataLossWarningMessageGuid, DialogResult.Yes );
                        if (dr != DialogResult.Yes)
                            valid = false;
                    }
                }
            }
            catch (Exception ex)
            {

                // The exception is logged and the current value of valid is returned, which is
                // still false unless the failure came after it was set.
                LoggerHelper.LogException("FormValid", ex);
            }
            return valid;
        }

        /// <summary>
        /// Forwards the request through CdpActionEvent; the page opens no help itself.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                this.OnCdpAction( CdpAction.HelpContents );
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("btnHelp_Click", ex);
            }
        }


        /// <summary>
        /// Forwards the request through CdpActionEvent; the page does not start the console itself.
        /// </summary>
        private void btnDiskManagement_Click(object sender, EventArgs e)
        {
            try
            {
                this.OnCdpAction( CdpAction.OpenDiskManagementConsole );
            }
            catch (Exception ex)
            {

                LoggerHelper.LogException("btnDiskManagement_Click", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The DriveAssignment rows built in SetActive are child controls of pnlDrives, not
            // entries in components, so they are disposed with the control tree by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the seven driveAssignment rows are design-time placeholders that
        /// SetActive replaces. The WizardNext and SetActive handlers are attached here, so the page
        /// only responds to them because the constructor calls this method first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceDrive));
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlDrives = new System.Windows.Forms.FlowLayoutPanel();
            this.driveAssignment1 = new DriveAssignment();
            this.driveAssignment2 = new DriveAssignment();
            this.driveAssignment3 = new DriveAssignment();
            this.driveAssignment4 = new DriveAssignment();
            this.driveAssignment5 = new DriveAssignment();
            this.driveAssignment6 = new DriveAssignment();
            this.driveAssignment7 = new DriveAssignment();
            this.pnlDrivePanel = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDiskManagement = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sidebar = new Wizard.UI.WizardSidebar();
            this._lblDestDriveRestriction = new System.Windows.Forms.Label();
            this.pnlDrives.SuspendLayout();
            this.pnlDrivePanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            this.Banner.Subtitle = "Select the drives you would like to restore.";
            this.Banner.Title = "Select Drives to Restore";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Name = "lblMessage";
            // 
            // pnlDrives
            // 
            resources.ApplyResources(this.pnlDrives, "pnlDrives");
            this.pnlDrives.Controls.Add(this.driveAssignment1);
            this.pnlDrives.Controls.Add(this.driveAssignment2);
            this.pnlDrives.Controls.Add(this.driveAssignment3);
            this.pnlDrives.Controls.Add(this.driveAssignment4);
            this.pnlDrives.Controls.Add(this.driveAssignment5);
            this.pnlDrives.Controls.Add(this.driveAssignment6);
            this.pnlDrives.Controls.Add(this.driveAssignment7);
            this.pnlDrives.Name = "pnlDrives";
            // 
            // driveAssignment1
            // 
            this.driveAssignment1.DriveName = "";
            this.driveAssignment1.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment1, "driveAssignment1");
            this.driveAssignment1.Name = "driveAssignment1";
            this.driveAssignment1.RestoreDrive = false;
            // 
            // driveAssignment2
            // 
            this.driveAssignment2.DriveName = "";
            this.driveAssignment2.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment2, "driveAssignment2");
            this.driveAssignment2.Name = "driveAssignment2";
            this.driveAssignment2.RestoreDrive = false;
            // 
            // driveAssignment3
            // 
            this.driveAssignment3.DriveName = "";
            this.driveAssignment3.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment3, "driveAssignment3");
            this.driveAssignment3.Name = "driveAssignment3";
            this.driveAssignment3.RestoreDrive = false;
            // 
            // driveAssignment4
            // 
            this.driveAssignment4.DriveName = "";
            this.driveAssignment4.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment4, "driveAssignment4");
            this.driveAssignment4.Name = "driveAssignment4";
            this.driveAssignment4.RestoreDrive = false;
            // 
            // driveAssignment5
            // 
            this.driveAssignment5.DriveName = "";
            this.driveAssignment5.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment5, "driveAssignment5");
            this.driveAssignment5.Name = "driveAssignment5";
            this.driveAssignment5.RestoreDrive = false;
            // 
            // driveAssignment6
            // 
            this.driveAssignment6.DriveName = "";
            this.driveAssignment6.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment6, "driveAssignment6");
            this.driveAssignment6.Name = "driveAssignment6";
            this.driveAssignment6.RestoreDrive = false;
            // 
            // driveAssignment7
            // 
            this.driveAssignment7.DriveName = "";
            this.driveAssignment7.DriveSize = 0L;
            resources.ApplyResources(this.driveAssignment7, "driveAssignment7");
            this.driveAssignment7.Name = "driveAssignment7";
            this.driveAssignment7.RestoreDrive = false;
            // 
            // pnlDrivePanel
            // 
            resources.ApplyResources(this.pnlDrivePanel, "pnlDrivePanel");
            this.pnlDrivePanel.Controls.Add(this.toolStrip1);
            this.pnlDrivePanel.Controls.Add(this.pnlDrives);
            this.pnlDrivePanel.Name = "pnlDrivePanel";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripLabel2});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDiskManagement
            // 
            resources.ApplyResources(this.btnDiskManagement, "btnDiskManagement");
            this.btnDiskManagement.Name = "btnDiskManagement";
            this.btnDiskManagement.UseVisualStyleBackColor = true;
            this.btnDiskManagement.Click += new System.EventHandler(this.btnDiskManagement_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 132.932F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 53.29949F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.Name = "Sidebar";
            // 
            // _lblDestDriveRestriction
            // 
            resources.ApplyResources(this._lblDestDriveRestriction, "_lblDestDriveRestriction");
            this._lblDestDriveRestriction.Name = "_lblDestDriveRestriction";
            // 
            // SourceDrive
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblDestDriveRestriction);
            this.Controls.Add(this.Sidebar);
            this.Controls.Add(this.btnDiskManagement);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlDrivePanel);
            this.Controls.Add(this.lblMessage);
            this.Name = "SourceDrive";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.SourceDrive_WizardNext);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.SourceDrive_SetActive);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.pnlDrivePanel, 0);
            this.Controls.SetChildIndex(this.btnHelp, 0);
            this.Controls.SetChildIndex(this.btnDiskManagement, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this._lblDestDriveRestriction, 0);
            this.pnlDrives.ResumeLayout(false);
            this.pnlDrivePanel.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Wizard page where the user picks the drive that will hold recovery point pools and sizes the
 * pool. On activation it fills the location combo box and the drive list from the shared wizard
 * data and reselects an earlier destination. Each selection change recomputes the sizer's minimum,
 * maximum and suggested sizes from source drive usage and destination free space, then queues a
 * check for orphaned pools on that drive. If a mismatch is found, a dialog offers cancel, delete
 * or recover. Cancel, failure and recovery raise CloseWizard. Next validates the selection and
 * size and writes the destination and the halved size in MiB back to the shared data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalviVel.Cdp.Service;
using TalviVel.Cdp.Client.Components;
using System.IO;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public partial class DestDrives : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Wizard state shared with the caller. This page reads SourceDriveInfo, DestinationDrive
        /// and TotalSinglePoolSize from it and writes DestinationDrive, TotalSinglePoolSize and
        /// TotalDriveSize back.
        /// </summary>
        private WizConfigureData m_data;
        private CdpImageConfiguration m_imgConfig;
        /// <summary>
        /// Created once in the constructor and reused by the orphaned-pool handling to stop
        /// incremental generation and delete the current image configuration.
        /// </summary>
        private CdpServiceProxy _cdpProxy;
        /// <summary>
        /// Raised when orphaned-pool handling ends in a cancel, a failed delete or a recovery
        /// attempt; nothing happens if no handler is attached.
        /// </summary>
        public event System.EventHandler CloseWizard;

        public DestDrives(WizConfigureData data, CdpImageConfiguration imgConfig)
        {
            InitializeComponent();
            
            this.m_data = data;
            this.m_imgConfig = imgConfig;

            _cdpProxy = new CdpServiceProxy();

            //allow user to only click on the dropdown if the form is opened in wizard mode
            ComboBoxHelper.SetComboboxRestrictiveConfiguration( this.cboBackupLocation );

            // Step 1 is shown as finished and step 2, the backup location step, as started; steps
            // 3 and 4 are made visible with no image set here.
            this.Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizConfig_Step_SelectDrivesToProtect;
            this.Sidebar.WizardStepIndicator1.Visible = true;
            this.Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepComplete_32);

            this.Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizConfig_Step_SpecifyBackupLocation;
            this.Sidebar.WizardStepIndicator2.Visible = true;
            this.Sidebar.WizardStepIndicator2.UseImage(Properties.Resources.WizStepStart_32);

            this.Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizConfig_Step_DefineIntervals;
            this.Sidebar.WizardStepIndicator3.Visible = true; ;

            this.Sidebar.WizardStepIndicator4.DisplayText = Properties.Resources.WizConfig_Step_CreateConfiguration;
            this.Sidebar.WizardStepIndicator4.Visible = true;

            // Each change of the spin value re-runs the small-drive warning check in
            // OnSpinControlValueChanged.
            this.memorySizer1.SpinControlValueChanged += new MemorySizer.SpinControlValueChangedEvent(OnSpinControlValueChanged);
        }

        #region - Event Handlers -
        /// <summary>
        /// Runs each time the page is activated, so the location list, drive list and earlier
        /// choice are rebuilt each time; the message label is hidden first so an old error does not
        /// stay on screen.
        /// </summary>
        private void DestDrives_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetWizardButtons(Wizard.UI.WizardButtons.Back | Wizard.UI.WizardButtons.Next);
            this.lblMessage.Visible = false;

            Helpers.LoadAvailablePoolLocations(this.cboBackupLocation, this.m_data.SourceDriveInfo);

            if (this.m_data.DestinationDrive != null)
            {
                // Both sides are passed through CleanName so the stored destination and the combo
                // box keys compare in the same form, and the first match wins. Setting
                // SelectedItem raises SelectedIndexChanged when the index changes, which
                // recomputes the sizer through UpdateMemoryControl.
                string previousDestDrive = DriveInfoHelper.CleanName(m_data.DestinationDrive);
                foreach (ComboboxListItem<string, DriveListItem> item in cboBackupLocation.Items)
                {
                    if (DriveInfoHelper.CleanName(item.Key) == previousDestDrive)
                    {
                        cboBackupLocation.SelectedItem = item;
                        break;
                    }
                }
            }

            Helpers.PopulateDriveList(lvDrives, this.m_data);

            // Repaints the sizer after the reselection above may have reset its values.
            this.memorySizer1.Refresh();
        }

        /// <summary>
        /// Commits the choice only when FormValid passes. Otherwise the event is cancelled, so the
        /// page stays open with the error that FormValid put in lblMessage.
        /// </summary>
        private void DestDrives_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            if (this.FormValid())
            {
                ComboboxListItem<string, DriveListItem> item = this.cboBackupLocation.SelectedItem as ComboboxListItem<string, DriveListItem>;
                // Stores the DriveInfo of the chosen entry, which SetActive later compares by
                // cleaned name to reselect it.
                this.m_data.DestinationDrive = item.MyData.DriveInfo;
                // The selected size is halved and turned into megabytes, e.g. 4,294,967,296 bytes
                // gives 2,147,483,648 and then 2048. UpdateMemoryControl doubles
                // TotalSinglePoolSize and turns it back into bytes to restore a selection.
                this.m_data.TotalSinglePoolSize = Convert.ToInt32(((this.memorySizer1.ValueSelected / 2) / 1048576));
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// The checks run in order, and each later one runs only while valid is still true, so
        /// lblMessage keeps the message of the first failure. The order is: no selection, then
        /// ValueMin above ScaleMax, then ValueMax and ValueMin both zero, then the selected value
        /// outside [ValueMin, ValueMax]. On success the label is cleared and hidden.
        /// </summary>
        private bool FormValid()
        {
            bool valid = false;
            
            // Destination Drive CANNOT be null
            if (cboBackupLocation.SelectedItem == null || string.IsNullOrEmpty(cboBackupLocation.SelectedItem.ToString()))
            {
                valid = false;
                lblMessage.Text = Properties.Resources.WizConfig_Select_Drive_Error;
                lblMessage.Visible = true;
            }
            else
            {
                valid = true;
                lblMessage.Text = string.Empty;
                lblMessage.Visible = false;
            }

            // check destination drive size
            if (valid == true && this.memorySizer1.ValueMin > this.memorySizer1.ScaleMax)
            {
                // The smallest acceptable pool does not fit in the usable space, e.g. ValueMin
                // 24,000,000,000 bytes against ScaleMax 20,000,000,000.
                valid = false;
                lblMessage.Text = Properties.Resources.WizConfig_DestDriveTooSmall;
                lblMessage.Visible = true;
            }

            // see if any space is available at all, or storage exceeds scale
            if (valid == true && this.memorySizer1.ValueMax == 0 && this.memorySizer1.ValueMin == 0)
            {
                // Both bounds stay zero when no sizes have been computed, as with the designer's
                // initial values, so zero space counts as a failure.
                valid = false;
                lblMessage.Text = string.Format(Properties.Resources.WizConfig_DestDriveTooSmall, this.memorySizer1.ValueSelected, this.memorySizer1.ScaleMax);
                lblMessage.Visible = true;
            }


            Int64 selectedValue = this.memorySizer1.ValueSelected;
            if (valid == true)
            {
                // not smaller than minimum
                // not greater than maximum
                if (this.memorySizer1.ValueMin > selectedValue || this.memorySizer1.ValueMax < selectedValue)
                {
                    // The bounds are inclusive: with ValueMin 24 GB and ValueMax 45 GB, a
                    // selection of 24 GB or 45 GB passes and 46 GB fails. The message shows both
                    // bounds in the sizer's current units.
                    valid = false;
                    lblMessage.Text = string.Format(Properties.Resources.WizConfig_InvalidSizeSpecified,
                                                    Helpers.GetFileSize(this.memorySizer1.ValueMin, this.memorySizer1.FileUnits),
                                                    Helpers.GetFileSize(this.memorySizer1.ValueMax, this.memorySizer1.FileUnits));
                    lblMessage.Visible = true;

                }
            }

            return valid;
        }

        /// <summary>
        /// Every selection change, whether from the user or from SetActive reselecting an entry,
        /// recomputes the sizer and queues the orphaned-pool check.
        /// </summary>
        private void cboBackupLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateMemoryControl();
        }


        /// <summary>
        /// Figures out max size for local image pool
        /// </summary>
        private void UpdateMemoryControl()
        {
            // Stays empty unless an item is selected and its key is read, and the orphaned-pool
            // check at the end runs only for a non-empty value. The key is read before the size
            // math, so the check still runs if that math throws and is caught below.
            string destDrive = String.Empty;

            try
            {
                if (cboBackupLocation.SelectedItem != null && !string.IsNullOrEmpty(cboBackupLocation.SelectedItem.ToString()))
                {
                    memorySizer1.Enabled = true;
                    // If the selected item is not a ComboboxListItem<string, DriveListItem>, item
                    // is null and the next access throws. The catch below logs this and destDrive
                    // stays empty.
                    ComboboxListItem<string, DriveListItem> item = this.cboBackupLocation.SelectedItem as ComboboxListItem<string, DriveListItem>;

                    // capture for later
                    destDrive = item.Key;
                    
                    // The totals cover only source drives that are non-null and ready; a drive
                    // that is not ready adds nothing to the space, used space or overhead totals.
                    Int64 totalSourceDriveSpace = 0;
                    Int64 totalSourceDriveUsedSpace = 0;
                    Int64 totalSourceDriveOverhead = 0; // 5% of each source drive
                    foreach (DriveInfo drive in this.m_data.SourceDriveInfo.Values)
                    {
                        if (drive != null && drive.IsReady == true)
                        {
                            totalSourceDriveSpace += drive.TotalSize;
                            totalSourceDriveUsedSpace += (drive.TotalSize - drive.TotalFreeSpace);
                            totalSourceDriveOverhead += DriveInfoHelper.GetFudgeFactor(drive, 5);
                        }
                    }
                    // Total size of the ready source drives, kept in the shared data.
                    m_data.TotalDriveSize = totalSourceDriveSpace;

                    DriveListItem destItem = item.MyData;
                    DriveInfo destDriveInfo = destItem.DriveInfo;

                    // Usable space is the destination's free space plus the size that
                    // GetOldestPoolSize finds in existing pool folders on that drive.
                    Int64 destDriveUsableFreeSpace = destDriveInfo.TotalFreeSpace;
                    destDriveUsableFreeSpace += this.GetOldestPoolSize(destItem);

                    // Example: 10,000,000,000 bytes used and 500,000,000 overhead give
                    // (12,000,000,000 + 500,000,000) * 2 = 25,000,000,000 as the minimum. The
                    // suggested size uses total rather than used space, so 100,000,000,000 gives
                    // 241,000,000,000. The maximum is 90% of usable space, so 50,000,000,000 gives
                    // 45,000,000,000.
                    Int64 bestCaseSourcePoolSize = (Int64)Math.Ceiling((1.2 * totalSourceDriveUsedSpace + totalSourceDriveOverhead)*2);
                    Int64 worstCaseSourcePoolSize = (Int64)Math.Ceiling(destDriveUsableFreeSpace * 0.90);
                    Int64 suggestedSourcePoolSize = (Int64)Math.Ceiling((1.2 * totalSourceDriveSpace + totalSourceDriveOverhead) * 2);


                    #region - Reset the memory sizer scale, valuemax, valuemin and more
                    // figure out best units to use
                    TalviVel.Cdp.Client.Helpers.FileUnits fileUnits = TalviVel.Cdp.Client.Helpers.GetBestFileUnits(new long[]{bestCaseSourcePoolSize, worstCaseSourcePoolSize, suggestedSourcePoolSize} );

                    // make databases size red if its suggested size exceeds what's available
                    if (suggestedSourcePoolSize >= worstCaseSourcePoolSize)
                    {
                        // With the numbers above, a suggested 241,000,000,000 against a maximum of
                        // 45,000,000,000 turns the maximum label red; equal values also turn it
                        // red.
                        this.memorySizer1.LblMaxValue.ForeColor = Color.Red;
                    }
                    else
                    {
                        this.memorySizer1.LblMaxValue.ForeColor = SystemColors.ControlText;
                    }
                    
                    // set new scale
                    this.memorySizer1.FileUnits = fileUnits;
                    
                    // The selectable range runs from the computed minimum to 90% of usable space,
                    // while the scale ends at the full usable space, so ScaleMax is at or above
                    // ValueMax for positive space.
                    this.memorySizer1.ValueMax = worstCaseSourcePoolSize;
                    this.memorySizer1.ValueMin = bestCaseSourcePoolSize;
                    this.memorySizer1.ScaleMax = destDriveUsableFreeSpace;
                    this.memorySizer1.ValueSuggested = suggestedSourcePoolSize;

                    // When even the minimum does not fit on the drive, the sizer is disabled and
                    // the too-small message is shown; otherwise any earlier message is cleared.
                    if (this.memorySizer1.ValueMin > this.memorySizer1.ScaleMax)
                    {
                        this.memorySizer1.Enabled = false;
                        lblMessage.Text = Properties.Resources.WizConfig_DestDriveTooSmall;
                        lblMessage.Visible = true;
                    }
                    else
                    {
                        this.memorySizer1.Enabled = true;
                        lblMessage.Text = string.Empty;
                        lblMessage.Visible = false;
                    }
                    #endregion


                    // make sure at least 2*largest size is selected; the stored half is in MiB
                    Int64 selected = (Int64)m_data.TotalSinglePoolSize * 2 * 1048576;
                    // The earlier choice is restored only if it still lies within the new
                    // [ValueMin, ValueMax]; otherwise ValueSelected keeps what the sizer holds.
                    // The (Int64) cast makes the multiply 64-bit, so 2048 * 2 * 1048576 =
                    // 4,294,967,296 does not wrap.
                    if (this.memorySizer1.ValueMin <= selected && this.memorySizer1.ValueMax >= selected)
                    {
                        this.memorySizer1.ValueSelected = selected;
                    }

                }
                else
                {
                    // With no selection the sizer is disabled and the message cleared, and
                    // destDrive stays empty, so no orphan check is queued.
                    memorySizer1.Enabled = false;
                    lblMessage.Text = string.Empty;
                    lblMessage.Visible = false;
                }

                // Runs with or without a selection, on whatever values the sizer now holds. When
                // the minimum fits but both the selected and suggested sizes exceed the maximum, a
                // small-drive warning naming the minimum and maximum replaces the message set
                // above.
                if (this.memorySizer1.ValueMin <= this.memorySizer1.ScaleMax 
                    && this.memorySizer1.ValueMax < this.memorySizer1.ValueSelected 
                    && this.memorySizer1.ValueMax < this.memorySizer1.ValueSuggested)
                {
                    lblMessage.Text = string.Format(Properties.Resources.WizConfig_SmallDriveWarning,Helpers.GetFileSize(this.memorySizer1.ValueMin,this.memorySizer1.FileUnits),Helpers.GetFileSize(this.memorySizer1.ValueMax,this.memorySizer1.FileUnits));
                    lblMessage.Visible = true;
                }
            }
            catch (System.Exception exc)
            {
                // A failure in the size math is logged and swallowed, and the sizer keeps whatever
                // values were set before the failure.
                LoggerHelper.WriteException("CdpClient", exc);
            }

            // now check to see if orphaned pools exist on the selected destination drive
            if (destDrive != String.Empty)
            {
                object[] args = new object[1];
                args[0] = destDrive;
                // BeginInvoke queues the check on the UI thread's message loop, so the check and
                // any dialog it opens run after this selection-change handler has returned, not
                // inside it.
                this.BeginInvoke(new InvokeDelegate(CheckForFoundOrphanedPools), args);
            }
        }

        /// <summary>
        /// Matches CheckForFoundOrphanedPools so it can be queued through BeginInvoke with the
        /// drive key as its only argument.
        /// </summary>
        private delegate void InvokeDelegate(string destDrive);

        /// <summary>
        /// OPC_SIMReg.FoundOrphanPoolMismatch returns whether a mismatch exists and sets, through
        /// its ref argument, whether recovery may be offered; that flag is passed on to the dialog.
        /// </summary>
        private void CheckForFoundOrphanedPools(string destDrive)
        {
            bool bAllowRecoveryOfRegEntries = false;

            // see if orphaned pools were found
            bool bFoundOrphanPoolMismatch = OPC_SIMReg.FoundOrphanPoolMismatch(destDrive, false, ref bAllowRecoveryOfRegEntries);
            if (!bFoundOrphanPoolMismatch)
                return;
            else
            {
                LoggerHelper.LogMessage("CheckForFoundOrphanedPools found orphaned pool");
                this.ProcessUserRequestForOrphanedPools(destDrive, bAllowRecoveryOfRegEntries);
            }
        }

        /// <summary>
        /// Acts on the user's choice from RecoverPoolDlg. Any choice other than Cancel first stops
        /// incremental generation and then deletes the current image configuration through the
        /// proxy. If either step fails, a message fitting the choice is shown and the choice
        /// becomes Cancel. Cancel closes the wizard, Delete closes it only on failure, and Recover
        /// always closes it.
        /// </summary>
        private void ProcessUserRequestForOrphanedPools(string destDrive, bool allowRecover)
        {
            bool fUserCancelled = false;

            RecoverPoolDlg dlg = new RecoverPoolDlg(allowRecover);
            dlg.ShowDialog(this);

            // The option is read before Dispose releases the dialog.
            RecoverPoolDlg.RecoverPoolOptions selection = dlg.SelectedOption;
            dlg.Dispose();
            
            // stop incremental generation and remove the current configuration
            if (selection != RecoverPoolDlg.RecoverPoolOptions.Cancel)
            {
                // The configuration is deleted only after incremental generation has stopped; a
                // false from either step leaves bStatus false.
                bool bStatus = true;
                // cannot be in middle of backup....
                if (_cdpProxy.StopIncrementGeneration() == true)
                {
                    bStatus = _cdpProxy.DeleteCurrentCdpImageConfiguration();
                }
                else
                    bStatus = false;

                if (bStatus == false)
                {
                    if (selection == RecoverPoolDlg.RecoverPoolOptions.Delete)
                        MessageBox.Show(this, Properties.Resources.RecoverPool_PoolDeleteFailed, Properties.Resources.RecoverPool_DialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(this, Properties.Resources.RecoverPool_PoolRecoveryFailed, Properties.Resources.RecoverPool_DialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    selection = RecoverPoolDlg.RecoverPoolOptions.Cancel;
                }
            }

            // destDrive is joined with no separator, so it must end in one; e.g. a key of D:\ puts
            // the pool folder directly under the drive root.
            string cdpPoolPath = destDrive + "Continuum.CDP";
            if (selection == RecoverPoolDlg.RecoverPoolOptions.Cancel)
            {
                fUserCancelled = true;
            }
            else
            {
                if (selection == RecoverPoolDlg.RecoverPoolOptions.Delete)
                {
                    // Delete runs three steps in order: the OPC_AppInfo call for this drive and
                    // schema string, a service restart, then recursive removal of the pool folder.
                    // If the first call returns false, the other two are skipped. Any exception is
                    // logged, including one from Directory.Delete after the first two steps have
                    // finished.
                    bool bIssueOccurred = false;
                    LoggerHelper.LogMessage("ProcessUserRequestForOrphanedPools deleting pools");      

                    using (WaitCursor w = new WaitCursor())
                    {
                        try
                        {
                            // delete registry keys...
                            if (OPC_AppInfo.DeleteSbsImageMngrPoolsOnDestDriveFromReg(destDrive, "CDP_SCHEMA_1-V1.1") == true)
                            {
                                // restart...
                                OPC_SIMReg.RestartServices();

                                // now delete the pool directory....
                                Directory.Delete(cdpPoolPath, true);
                            }
                            else
                            {
                                bIssueOccurred = true;
                            }
                            

                        }
                        catch (Exception ex)
                        {
                            // anything go wrong delete, give the user an error...
                            LoggerHelper.LogException("ProcessUserRequestForOrphanedPools deleting pools", ex);
                            bIssueOccurred = true;
                        }

                        // A failed delete shows a warning and closes the wizard; a successful
                        // delete leaves the wizard open on this page.
                        if (bIssueOccurred == true)
                        {
                            MessageBox.Show(this, Properties.Resources.RecoverPool_PoolDeleteFailed, Properties.Resources.RecoverPool_DialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            fUserCancelled = true;
                        }
                    }
                }
                else
                    if (selection == RecoverPoolDlg.RecoverPoolOptions.Recover)
                    {
                        // Recover shows a please-wait notice, then passes the cdp.root.cfg file in
                        // the pool folder and the schema string to
                        // OPC_SIMReg.ReplaceRegWithSetsFrom. Services are restarted on success; a
                        // false result or an exception shows a failure message.
                        LoggerHelper.LogMessage("ProcessUserRequestForOrphanedPools recovering pools");
                        // Refresh the window to eliminate the artifacts of the dropdown list
                        this.Refresh();
                        try
                        {
                            // The notice is modal, so recovery starts only after the user
                            // dismisses it.
                            MessageBox.Show(this, Properties.Resources.RecoverPool_PleaseWait, 
                                            Properties.Resources.RecoverPool_DialogCaption, 
                                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Refresh the window to eliminate the artifacts of the Mesasge Box
                            this.Refresh();

                            using (WaitCursor w = new WaitCursor())
                            {
                                // recover backup configurations
                                string cdpCfgFileName = cdpPoolPath + @"\cdp.root.cfg";

                                if (OPC_SIMReg.ReplaceRegWithSetsFrom(cdpCfgFileName, "CDP_SCHEMA_1-V1.1") == true)
                                {
                                    // restart...
                                    OPC_SIMReg.RestartServices();
                                }
                                else
                                {
                                    MessageBox.Show(this, Properties.Resources.RecoverPool_PoolRecoveryFailed, Properties.Resources.RecoverPool_DialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerHelper.LogException("ProcessUserRequestForOrphanedPools recovering pools", ex);
                            MessageBox.Show(this, Properties.Resources.RecoverPool_PoolRecoveryFailed);
                        }

                        // This is set whether recovery succeeded or not, so every Recover path
                        // closes the wizard.
                        fUserCancelled = true;
                    }
            }

            // The event fires only if a handler is attached; the page does not close itself.
            if (fUserCancelled == true)
            {
                // close the ENTIRE pool config dialog
                if (this.CloseWizard != null)
                {
                    this.CloseWizard(this, new EventArgs());
                }
            }

            return;

        }

        // get the size of the oldest snapshot pool Needed in case user decides to delete the oldest
        // pool. We don't want to check for free space with our 1.2 algorithm, and then find that there
        // is no place to write the new image pool because we would have deleted the oldest pool already.
        private Int64 GetOldestPoolSize(DriveListItem destDrive)
        {
            // Sums the sizes of the folders named by Helpers.GetActivePoolNames that exist in the
            // pool folder at the destination drive's root; e.g. pools of 3 GB and 2 GB give 5 GB.
            // Missing folders count as zero, and an exception is logged and the sum reached so far
            // is returned.
            Int64 poolSize = 0;
            List<string>  poolNames = Helpers.GetActivePoolNames();

            try
            {
                foreach(string pool in poolNames)
                {
                    string cdpPoolPath = destDrive.DriveInfo.Name + @"Continuum.CDP\" + pool;
                    if (Directory.Exists( cdpPoolPath ))
                    {
                        poolSize += getDirSize(cdpPoolPath);
                    }
                }

            }
            catch (System.Exception exc)
            {
                LoggerHelper.WriteException("CdpClient", exc);
            }

            return poolSize;
        }

        // get the size of a directory
        private Int64 getDirSize(string dirName)
        {
            // Adds the file lengths in dirName, then recurses into each subfolder. Each level
            // catches its own exceptions, so an unreadable subfolder is logged and adds only what
            // was counted before the failure, while its siblings are still summed.
            Int64 dirSize = 0;
            try
            {
                string[] files = Directory.GetFiles(dirName);
                foreach (string fileName in files)
                {
                    FileInfo fi = new FileInfo(fileName);
                    dirSize += fi.Length;
                }

                string[] dirs = Directory.GetDirectories(dirName);
                foreach (string dir in dirs)
                {
                    dirSize += getDirSize(dir);
                }
            }
            catch (System.Exception exc)
            {
                LoggerHelper.WriteException("CdpClient", exc);
            }

            return dirSize;
        }

        private void OnSpinControlValueChanged()
        {
            // Warns only when both the selected and the suggested size exceed ValueMax. E.g. with
            // a maximum of 45 GB, selected 50 GB and suggested 241 GB warn, but selected 40 GB
            // clears the label, including any other message it held.
            if (this.memorySizer1.ValueMax < this.memorySizer1.ValueSelected && this.memorySizer1.ValueMax < this.memorySizer1.ValueSuggested )
            {
                lblMessage.Text = string.Format(Properties.Resources.WizConfig_SmallDriveWarning, Helpers.GetFileSize(this.memorySizer1.ValueMin, this.memorySizer1.FileUnits), Helpers.GetFileSize(this.memorySizer1.ValueMax, this.memorySizer1.FileUnits));
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Text = string.Empty;
                lblMessage.Visible = false;
            }
        }

    }

}

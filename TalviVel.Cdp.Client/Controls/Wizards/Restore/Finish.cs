/*
 * Runs the restore as the last wizard page: on activation it creates one progress row per restore
 * drive and starts a background worker. The worker asks the service to restore the chosen drives,
 * then polls restore status every two seconds, pushing text and per-drive progress to the UI
 * thread through the two delegates with BeginInvoke. When the worker finishes, its boolean result
 * decides whether the page offers Back or Finish. While the worker is busy, a cancel request keeps
 * the page open and asks the service to cancel the restore job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TalviVel.Cdp.Client;
using TalviVel.Cdp.Service;
using System.ServiceProcess;
using TalviVel.Cdp.Client.Controls.Settings;
using Wizard.Controls;
using Wizard.UI;
using System.Threading;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    public partial class Finish : ExternalWizardPage
    {
        /// <summary>
        /// Signature for setting the summary text; the worker thread passes it to BeginInvoke so
        /// the label is changed on the UI thread.
        /// </summary>
        public delegate void UpdateResultDelegate(string message);

        public UpdateResultDelegate UpdateResultMessageDel;

        /// <summary>
        /// Signature for applying one drive's status to the progress controls, also marshalled to
        /// the UI thread with BeginInvoke.
        /// </summary>
        public delegate void UpdateStatusWorkerDelegate(OperationStatus opStatus);

        public UpdateStatusWorkerDelegate UpdateStatsProgressDel;

        /// <summary>
        /// Proxy given by the caller; on this page it is used only to send the cancel request.
        /// </summary>
        private CdpServiceProxy m_cdpService = null;

        /// <summary>
        /// Wizard state shared across pages: the restore drives and the chosen recovery point.
        /// </summary>
        private WizRestoreData m_data = null;

        public Finish(WizRestoreData data, CdpServiceProxy cdpService)
        {
            InitializeComponent();
            // The delegates must exist before the worker starts, because the worker passes them to
            // BeginInvoke.
            this.UpdateResultMessageDel = new UpdateResultDelegate(this.UpdateMessageWorker);
            this.UpdateStatsProgressDel = new UpdateStatusWorkerDelegate(this.UpdateStatusWorker);
            m_data = data;
            m_cdpService = cdpService;

            // wire background worker events
            this.bwRestoreWorker.DoWork += new DoWorkEventHandler(this.bwRestoreWorker_DoWork);
            this.bwRestoreWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwRestoreWorker_RunWorkerCompleted);

            // wizard steps
            Sidebar.WizardStepIndicator1.DisplayText = global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_SelectARecoveryPoint;
            // All three sidebar steps are shown with the completed-step image, since this is the
            // final page.
            Sidebar.WizardStepIndicator1.Visible = true;
            Sidebar.WizardStepIndicator1.UseImage(global::TalviVel.Cdp.Client.Properties.Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator2.DisplayText = global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_SelectRecoveryAndDestinationDrives;
            Sidebar.WizardStepIndicator2.Visible = true;
            Sidebar.WizardStepIndicator2.UseImage(global::TalviVel.Cdp.Client.Properties.Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator3.DisplayText = global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_RestoreTheDrives;
            Sidebar.WizardStepIndicator3.Visible = true;
            Sidebar.WizardStepIndicator3.UseImage(global::TalviVel.Cdp.Client.Properties.Resources.WizStepComplete_32);
        }

        private void Finish_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Hiding the wizard buttons keeps the user from moving away while the restore
                // runs; the completion handler sets them again.
                SetWizardButtons(WizardButtons.None);
                // Reading Handle forces the window handles to be created, which BeginInvoke from
                // the worker thread needs.
                IntPtr hSummaryProgress = pbRestoreSummary.Handle;
                IntPtr hSummaryLabelHandle = lblSummary.Handle;
                btnCancel.Enabled = true;
                // Removes the rows placed by the designer and any left from an earlier visit, so
                // there is exactly one row per restore drive.
                flpRestoreDriveList.Controls.Clear();
                KeyValuePair<string, string>[] drives = new KeyValuePair<string, string>[m_data.RestoreDrives.Length];
                for (int i = 0; i < m_data.RestoreDrives.Length; i++)
                {
                    drives[i] = new KeyValuePair<string, string>(m_data.RestoreDrives[i].Key, m_data.RestoreDrives[i].Value.DriveLabel);
                    DriveProgress driveProgress = new DriveProgress();
                    // UpdateStatusWorker later finds a row by matching the start of this text, so
                    // the text format and the status device path must agree.
                    driveProgress.Text = string.Format(global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_RestoreProgress, m_data.RestoreDrives[i].Key);
                    flpRestoreDriveList.Controls.Add(driveProgress);
                }
                // RunWorkerAsync throws if the worker is still busy; that exception is caught and
                // logged below.
                bwRestoreWorker.RunWorkerAsync(m_data);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(new Exception("Failed during Finish_SetActive()", ex));
            }
        }

        private void bwRestoreWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string status = String.Empty;
            bool retValue = false;
            try
            {
                // prepare the arguments 
                CdpServiceProxy client = new CdpServiceProxy();
                KeyValuePair<string, string>[] drives = new KeyValuePair<string, string>[m_data.RestoreDrives.Length];

                for (int i = 0; i < m_data.RestoreDrives.Length; i++)
                {
                    // Each pair maps the drive key to the target drive's name from its DriveInfo,
                    // which is what RestoreDrives receives.
                    drives[i] = new KeyValuePair<string, string>(m_data.RestoreDrives[i].Key, m_data.RestoreDrives[i].Value.DriveInfo.Name);
                }
                // restore
                lblSummary.BeginInvoke(UpdateResultMessageDel, new object[] { global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_Restoring });
                OperationResult result = client.RestoreDrives(m_data.IterationInfo.ImageSetName, m_data.IterationInfo.ImageNumber, drives);
                OperationStatus opStatus = new OperationStatus();
                // Both an immediate Ok and Started count as accepted; anything else skips polling
                // and reports the result value.
                if (result == OperationResult.Ok || result == OperationResult.Started)
                {
                    // get progress
                    int percentDone = 0;
                    bool bFailedStateReceived = false;
                    bool isSuccess = true;
                    do
                    {
                        OperationStatus[] opStatuses = client.GetRestoreStatus();
                        if (opStatuses != null && opStatuses.Length > 0)
                        {
                            // The counters and flags are reset on each poll; a poll that returns
                            // no statuses leaves the previous values in place.
                            int totalPercentDone = 0;
                            bFailedStateReceived = false;
                            isSuccess = true;
                            for (int i = 0; i < opStatuses.Length; i++)
                            {
                                totalPercentDone = totalPercentDone + opStatuses[i].PercentDone;
                                if (opStatuses[i].OperationResult == OperationResult.Failed || opStatuses[i].OperationResult == OperationResult.Cancelled)
                                {
                                    // Remembers the last failed or cancelled status of this poll
                                    // so its description can go into the failure message.
                                    bFailedStateReceived = true;
                                    opStatus = opStatuses[i];
                                }
                                else
                                { // update UI
                                    // Only statuses that are not failed or cancelled are sent to
                                    // the progress bars.
                                    pbRestoreSummary.BeginInvoke(this.UpdateStatsProgressDel, new object[] { opStatuses[i] });
                                }
                                // Success needs every status to report Ok, not just 100 percent.
                                isSuccess = isSuccess && (opStatuses[i].OperationResult == OperationResult.Ok);
                            }
                            // Integer average over all drives: statuses at 100 and 50 give 150 / 2
                            // = 75.
                            percentDone = totalPercentDone / opStatuses.Length;
                        }

                        // The wait comes before the exit check, so even a finished restore is
                        // noticed only after a two-second pause.
                        Thread.Sleep(2000);

                        // exit if done
                        if (percentDone >= 100)
                        {
                            // Reaching 100 percent ends the loop only if all statuses are Ok;
                            // otherwise polling continues until a failed or cancelled status
                            // arrives.
                            if (isSuccess)
                            {
                                break;
                            }
                        }
                    } while (!bFailedStateReceived);

                    if (isSuccess)
                    {
                        // summary
                        retValue = true;
                        lblSummary.BeginInvoke(this.UpdateResultMessageDel, new object[] { 
                            global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_RestorSuccess});
                        // update progress bars
                        // nothing to do as the progress is updated with the rest of the items

                    }
                    else
                    {
                        retValue = false;
                        {
                            lblSummary.BeginInvoke(this.UpdateResultMessageDel, new object[] { String.Format(global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_RestoreFailureFormat, opStatus.Description) });
                        }
                    }
                }
                else
                {
                    retValue = false;
                    lblSummary.BeginInvoke(this.UpdateResultMessageDel, new object[] { string.Format(global::TalviVel.Cdp.Client.Properties.Resources.WizRestore_RestoreDriveFailureFormat, result) });
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(string.Format("Error {0}", status), ex);
                retValue = false;
            }
            // Read by bwRestoreWorker_RunWorkerCompleted to choose between the Back and Finish
            // buttons.
            e.Result = retValue;
        }

        private void bwRestoreWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                btnCancel.Enabled = false;
                // A false result or a worker error leaves only Back, so the user can pick other
                // drives or another recovery point.
                if (((bool)(e.Result) == false) || (e.Error != null))
                {
                    SetWizardButtons(WizardButtons.Back);
                }
                else
                {
                    // Set all values in progress bars to 100%
                    pbRestoreSummary.Value = 100;
                    lblPercentComplete.Text = string.Format("{0}%", pbRestoreSummary.Value);
                    foreach (DriveProgress driveProgress in flpRestoreDriveList.Controls)
                    {
                        driveProgress.ProgressBar.Value = 100;
                        driveProgress.PercentComplete = String.Format("{0}%", driveProgress.ProgressBar.Value);
                    }

                    SetWizardButtons(WizardButtons.Finish);
                    HideCancelButton(true);
                }
                EnableCancelButton(true);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("Error", ex);
            }
        }

        private void UpdateMessageWorker(string message)
        {
            try
            {
                lblSummary.Text = message;
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(new Exception("Failed during UpdateMessageWorker()", ex));
            }
        }

        private void UpdateStatusWorker(OperationStatus opStatus)
        {
            try
            {
                int total = 0;
                foreach (DriveProgress driveProgress in flpRestoreDriveList.Controls)
                {
                    // Case-insensitive match of the row text's first seven characters against
                    // "Drive " plus the device path; Substring throws if the text is shorter than
                    // seven characters, and that exception is caught and logged below.
                    if (String.Compare(driveProgress.Text.Substring(0, 7), String.Format("Drive {0}",opStatus.DevicePath), true) == 0)
                    {
                        driveProgress.ProgressBar.Value = opStatus.PercentDone;
                        driveProgress.PercentComplete = String.Format("{0}%", driveProgress.ProgressBar.Value);
                    }
                    // Every row is summed, including rows not matched by this status, so the
                    // summary reflects all drives.
                    total += driveProgress.ProgressBar.Value;
                }
                // Average over the rows: four drives at 100, 100, 50 and 0 give 250 / 4 = 62.
                pbRestoreSummary.Value = total / flpRestoreDriveList.Controls.Count;
                lblPercentComplete.Text = string.Format("{0}%",pbRestoreSummary.Value);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(new Exception("Failed during UpdateStatusWorker()", ex));
            }
        }

        private void Finish_QueryCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the worker runs, the wizard is kept from closing and the service is asked to
            // cancel the restore job; the polling loop then ends when a Cancelled status comes
            // back.
            if (bwRestoreWorker.IsBusy)
            {
                e.Cancel = true;

                try
                {
                    m_cdpService.CancelOperation(OperationType.JobRestore);
                }
                catch (Exception ex)
                {
                    LoggerHelper.LogException("Error in btnCancel_Click", ex);
                }
            }
        }
    }
}

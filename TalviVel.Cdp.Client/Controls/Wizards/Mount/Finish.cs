using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TalviVel.Cdp.Client.Controls.Wizards.Restore;
using TalviVel.Cdp.Client.Properties;
using TalviVel.Cdp.Service;
using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
    public partial class Finish : ExternalWizardPage
    {
        #region Delegates

        /// <summary>Update result delegate</summary>
        public delegate void UpdateResultDelegate(String message);

        #endregion

        #region Member Variables

        /// <summary>CDP service proxy</summary>
        private CdpServiceProxy m_cdpService;

        /// <summary>Mount wizard data</summary>
        private WizMountData m_data;

        /// <summary>The update result message delegate</summary>
        public UpdateResultDelegate UpdateResultMessageDel;

        /// <summary>
        /// Turns a cleaned drive name into a root path. For example, "E" becomes "E:\".
        /// </summary>
        private const String DRIVE_FORMAT = @"{0}:\";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Finish"/> class.
        /// </summary>
        /// <param name="data">The mount wizard data.</param>
        public Finish(WizMountData data, CdpServiceProxy cdpService)
        {
            InitializeComponent();
            // Stretch is set in code after InitializeComponent, which overrides the sidebar image
            // layout from the designer.
            Sidebar.BackgroundImageLayout = ImageLayout.Stretch;

            m_data = data;
            m_cdpService = cdpService;

            // The delegate is kept in a field so the worker thread can marshal label updates onto
            // the UI thread through Invoke.
            UpdateResultMessageDel = UpdateMessageWorker;

            bwMountDrive.DoWork += MountDrive_DoWork;
            bwMountDrive.RunWorkerCompleted += MountDrive_RunWorkerCompleted;

            Sidebar.WizardStepIndicator1.DisplayText = Resources.WizMount_SelectARecoveryPoint;
            Sidebar.WizardStepIndicator1.Visible = true;
            Sidebar.WizardStepIndicator1.UseImage(Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator2.DisplayText = Resources.WizMount_SpecifyADriveToMount;
            Sidebar.WizardStepIndicator2.Visible = true;
            Sidebar.WizardStepIndicator2.UseImage(Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator3.DisplayText = Resources.WizMount_SpecifyTheMountDriveLetter;
            Sidebar.WizardStepIndicator3.Visible = true;
            Sidebar.WizardStepIndicator3.UseImage(Resources.WizStepComplete_32);

            Sidebar.WizardStepIndicator4.DisplayText = Resources.WizMount_MountTheDrive;
            Sidebar.WizardStepIndicator4.Visible = true;
            Sidebar.WizardStepIndicator4.UseImage(Resources.WizStepComplete_32);
        }

        #endregion Constructor

        /// <summary>
        /// Wizard setActive Event, On Select of last Step only Buttons based on operation requirement and call to start actual process.
        /// </summary>
        /// <param name="sender">The object which send this event.</param>
        /// <param name="e">The event args.</param>
        private void Finish_SetActive(object sender, CancelEventArgs e)
        {
            //disable all buttons while mounting
            SetWizardButtons(WizardButtons.None);
            // Cancel stays disabled while the mount runs, because the worker has no cancellation
            // path.
            EnableCancelButton(false);
            _lblProgress.Text = String.Format(Resources.WizRestore_FinishSummary, m_data.SourceDrive, m_data.DestinationDrive);

            lblSummary.Text = String.Empty;
            // Completion hides the bar, so each new mount shows it again.
            _progressBar.Visible = true;
            // The mount runs on a background thread so the page stays responsive. Finish_SetActive
            // runs again on every visit, so each return to this page starts a new mount.
            bwMountDrive.RunWorkerAsync(m_data);
        }

        /// <summary>
        /// Background Worker Completion event, after mounting drive available on UI.
        /// </summary>
        /// <param name="sender">The object which send this event.</param>
        /// <param name="e">The event args.</param>
        private void MountDrive_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _progressBar.Visible = false;
            //if error occurred then return
            if ((bool)e.Result == false || e.Error != null)
            {
                //disbale open mounted drive find
                cbOpenMountedDrive.Visible = false;
                SetWizardButtons(WizardButtons.Back);
            }
            else
            {
                SetWizardButtons(WizardButtons.Finish);
                // After a successful mount the cancel button is hidden, leaving Finish as the only
                // way out of the wizard.
                HideCancelButton(true);
                //enable open mounted drive find
                cbOpenMountedDrive.Visible = true;
            }

            //re-enable the cancel button disabled earlier
            EnableCancelButton(true);
        }

        /// <summary>
        /// The Actual Back ground worker method to call cd proxy for mounting.
        /// </summary>
        /// <param name="sender">The object which send this event.</param>
        /// <param name="e">The event args.</param>
        private void MountDrive_DoWork(object sender, DoWorkEventArgs e)
        {
            bool success = false;
            try
            {
                // Any value other than Failed, Blocked or Success falls through without a message,
                // and success stays false.
                using (new WaitCursor())
                {
                    OperationResult mountOpResult = m_cdpService.MountDrive(m_data.IterationInfo.ImageSetName, m_data.IterationInfo.ImageNumber, m_data.SourceDrive, m_data.DestinationDrive);
                    if (mountOpResult == OperationResult.Failed)
                    {
                        lblSummary.Invoke(UpdateResultMessageDel, new Object[] { Resources.WizRestore_MountFailed });
                        success = false;
                    }
                    else if (mountOpResult == OperationResult.Blocked)
                    {
                        lblSummary.Invoke(UpdateResultMessageDel, new Object[] { Resources.WizRestore_MountBlockedByOtherOperation });
                        success = false;
                    }
                    else if (mountOpResult == OperationResult.Success)
                    {
                        lblSummary.Invoke(UpdateResultMessageDel, new Object[] { Resources.WizRestore_MountCompletedSuccessfully });
                        success = true;

                        // The new drive letter can take time to appear after the service reports
                        // success. The loop polls every 100 ms for up to 20 seconds. A timeout is
                        // still reported as success.
                        DirectoryInfo di = null;
                        DateTime expires = DateTime.Now;
                        int secondsToWait = 20;

                        String driveToCheck = String.Format(DRIVE_FORMAT, DriveInfoHelper.CleanName(m_data.DestinationDrive));
                        do
                        {
                            di = new DirectoryInfo(driveToCheck);
                            Thread.Sleep(100); //short delay in case there's a problem
                        } while (expires.AddSeconds(secondsToWait) > DateTime.Now && di.Exists == false);
                    }
                }
            }
            catch (Exception ex)
            {
                //Call the logger for exception
                LoggerHelper.LogException("Error mounting drive", ex);
            }

            if (!success)
            {
                e.Result = false;
                return;
            }

            e.Result = true;
        }

        /// <summary>
        /// Last Step Wizard Finish event, open mounted drive only if ui manage to find out mount drive.
        /// </summary>
        /// <param name="sender">The object which send this event.</param>
        /// <param name="e">The event args.</param>
        private void Finish_WizardFinish(object sender, CancelEventArgs e)
        {
            try
            {
                // The checkbox is visible only after a successful mount, so a stale checked state
                // cannot open a drive after a failure.
                if (cbOpenMountedDrive.Visible && cbOpenMountedDrive.Checked)
                {
                    string driveToOpen = String.Format(DRIVE_FORMAT, DriveInfoHelper.CleanName(m_data.DestinationDrive));

                    DirectoryInfo di = new DirectoryInfo(driveToOpen);
                    // The drive is checked again because it may have gone away since the mount, or
                    // never appeared within the wait.
                    if (di.Exists)
                    {
                        using (new WaitCursor())
                        {
                            Process.Start("Explorer", driveToOpen);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If Explorer fails to open, the error is logged and does not block the wizard
                // from finishing.
                LoggerHelper.LogException("Opening mounted drive", ex);
            }
        }

        /// <summary>
        /// Updates the message worker.
        /// </summary>
        /// <param name="message">The message.</param>
        private void UpdateMessageWorker(String message)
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
    }
}

/*
 * Shows a summary of the settings chosen earlier in the wizard. When the page becomes active, a
 * BackgroundWorker builds a CDP image configuration from the shared wizard data and sends it to
 * the service. For an immediate start, the worker also starts baseline generation and polls its
 * status every two seconds until every drive succeeds or one fails. The worker never touches
 * controls directly: it posts text, percent and cancel state to the UI thread through three
 * delegates with BeginInvoke. The completion handler then offers Finish or Back, and QueryCancel
 * passes a cancel request to the service while the worker runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalviVel.Cdp.Service;
using System.Threading;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    /// <summary>
    /// SetWizardButtons, EnableCancelButton, HideCancelButton and Sidebar are not declared here, so
    /// they come from the ExternalWizardPage base class.
    /// </summary>
    public class Finish : Wizard.UI.ExternalWizardPage
    {
        /// <summary>
        /// Wizard data shared with the other pages; the constructor may fill its
        /// CurrentImageConfiguration, and the worker receives this same object as its argument.
        /// </summary>
        private WizConfigureData m_data;
        private CdpServiceProxy m_cdpSvc;
        /// <summary>
        /// Created once in the constructor and started each time the page is activated.
        /// </summary>
        private BackgroundWorker m_bwCreateConfig;
        /// <summary>
        /// Written by the worker thread and read on the UI thread by UpdateResultWorker when a
        /// posted message runs, so setting it before posting a message decides whether the marquee
        /// is shown.
        /// </summary>
        private bool _showMarquee;
		/// <summary>
		/// Counts updates that wanted the marquee while it was hidden; it is never reset.
		/// </summary>
		private int _marqueeWait;
		private bool _showSteps = true;

        private System.ComponentModel.IContainer components = null;
        private Wizard.UI.WizardBanner wbFinish;
        private Label lblResult;
        private ContinuousProgressBar pbBaselineProgress;
        private Button btnCancel;
        private Label lblPercentComplete;
        private ProgressBar pbWaitingForOFM;
        private Label lblDrivesToProtect;
        private Label lblBackupLocation;
        private TableLayoutPanel tlpImgSummary;
        private Label lblBackupLocationValue;
        private Label lblInterval;
        private Label lblIntervalValue;
        private Label lblBaselineTimes;
        private Label lblDriveToProtectValue;

        /// <summary>
        /// Steps are marked complete in the sidebar only when showSteps is true.
        /// </summary>
        public Finish(WizConfigureData data, CdpServiceProxy cdpSvc, bool showSteps)
        {
            // required for Win Form Designer support
            InitializeComponent();
            m_data = data;
            m_cdpSvc = cdpSvc;
			_showSteps = showSteps;

            // GetDrives and the resume path of the worker both read the current configuration, so
            // it is loaded from the service here, before the worker can start.
            if (m_data.CurrentImageConfiguration == null)
            {
                m_data.CurrentImageConfiguration = m_cdpSvc.GetCurrentImageConfiguration();
            }

            if (_showSteps)
            {
                Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizConfig_Step_SelectDrivesToProtect;
                Sidebar.WizardStepIndicator1.Visible = true;
                Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepComplete_32);

                Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizConfig_Step_SpecifyBackupLocation;
                Sidebar.WizardStepIndicator2.Visible = true;
                Sidebar.WizardStepIndicator2.UseImage(Properties.Resources.WizStepComplete_32);

                Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizConfig_Step_DefineIntervals;
                Sidebar.WizardStepIndicator3.Visible = true;
                Sidebar.WizardStepIndicator3.UseImage(Properties.Resources.WizStepComplete_32);

                Sidebar.WizardStepIndicator4.DisplayText = Properties.Resources.WizConfig_Step_CreateConfiguration;
                Sidebar.WizardStepIndicator4.Visible = true;
                Sidebar.WizardStepIndicator4.UseImage(Properties.Resources.WizStepComplete_32);
            }


            // These delegates must be assigned before the worker runs, because the worker passes
            // them to BeginInvoke to run on the UI thread.
            UpdateResultDel = UpdateResultWorker;
            UpdateStatsDel = UpdateStatusWorker;
            EnableWizardCancelDel = EnabledWizardCancelButton;

            m_bwCreateConfig = new BackgroundWorker();
            m_bwCreateConfig.WorkerSupportsCancellation = true;
            m_bwCreateConfig.DoWork += new DoWorkEventHandler(ConfigureCdp_DoWork);
            m_bwCreateConfig.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ConfigureCdp_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the UI thread each time the page becomes active. The worker is started before
        /// the summary is filled in. Any message the worker posts with BeginInvoke runs only after
        /// this handler returns, so the worker's messages replace the "creating" text set at the
        /// end of this handler. If the page is activated while the worker is still busy,
        /// RunWorkerAsync throws, and the catch logs the error without refreshing the summary.
        /// </summary>
        private void Finish_SetActive(object sender, CancelEventArgs e)
        {
            try
            {
                // Only an immediate start reports baseline progress, so the percent label and the
                // progress bar are hidden for a delayed or resumed start.
                if (m_data.DelayStart || m_data.ResumeStart)
                {
                    lblPercentComplete.Visible = false;
                    pbBaselineProgress.Visible = false;
                }
                // All wizard buttons stay off until ConfigureCdp_RunWorkerCompleted sets Finish or
                // Back.
                this.SetWizardButtons(Wizard.UI.WizardButtons.None);
                btnCancel.Enabled = false;
                m_bwCreateConfig.RunWorkerAsync(m_data);

                string drivesToProtect = string.Empty;
                ArrayList driveNames = new ArrayList();
                foreach (string key in m_data.SourceDriveInfo.Keys)
                {
                    driveNames.Add(key);
                }
                // The drive names are the SourceDriveInfo keys, joined with the separator from the
                // resources.
                drivesToProtect = string.Join(Properties.Resources.WizConfig_Protected_Drives_Seperator, (string[])driveNames.ToArray(typeof(string)));

                int index;
                // Removes time labels added by an earlier activation. The loop walks backward so
                // that removing a control does not shift the indices still to visit. Indices 0 and
                // 1 are never checked, but added labels are appended after the seven designer
                // controls, so they are always reached.
                for (index = this.tlpImgSummary.Controls.Count - 1; index > 1; index--)
                {
                    Control control = this.tlpImgSummary.Controls[index];
                    if (control.Name == "AddedLabel")
                    {
                        this.tlpImgSummary.Controls.Remove(control);
                        control.Dispose();
                    }
                }

                // BuildTimeList gives CRLF-separated lines. Each non-blank trimmed line becomes
                // one label in column 1, starting at row 3 beside lblBaselineTimes. For example,
                // "Mon 02:00\r\n \r\nTue 03:00" gives two labels, in rows 3 and 4.
                string[] times = this.m_data.BuildTimeList().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                int row = 3;
                string s;
                foreach (string nowTime in times)
                {
                    s = nowTime.Trim();
                    if (s.Length > 0)
                    {
                        Label lblTime;
                        lblTime = new Label();
                        lblTime.Margin = new Padding(3);
                        lblTime.AutoSize = true;
                        // This name is what the cleanup loop above matches on the next activation.
                        lblTime.Name = "AddedLabel";
                        lblTime.Text = s;
                        this.tlpImgSummary.Controls.Add(lblTime, 1, row);
                        row++;
                    }
                }

                lblDriveToProtectValue.Text = drivesToProtect;
                lblBackupLocationValue.Text = this.m_data.DestinationDrive.Name;
                // Integer division: an Interval of 900 shows 15, and 90 shows 1.
                lblIntervalValue.Text = string.Format(Properties.Resources.WizConfig_Interval, this.m_data.Interval / 60);
                lblResult.Text = Properties.Resources.WizConfig_CreateingConfiguration;

            }
            catch (Exception err)
            {
                LoggerHelper.LogException("Finish_SetActive:Error", err);
            }
        }

        /// <summary>
        /// Splits the storage pool budget between the source drives, in MiB. Each drive first gets
        /// 1.2 times its used space plus the fudge factor for the interval in minutes. The budget
        /// left over, positive or negative, is then shared in proportion to each drive's total
        /// size. For example, with a 10000 MiB budget and two drives starting at 3000 and 1000 MiB,
        /// sized 300 GB and 100 GB, the 6000 MiB left splits 4500/1500, giving 7500 and 2500. Any
        /// exception is logged and thrown on, so the worker reports the failure and sends nothing.
        /// </summary>
        private ImageDrive[] GetDrives(WizConfigureData data)
        {
            List<ImageDrive> drives = null;
            long poolBudget;
            long srcSize;
            try
            {
                // With an existing configuration and no single pool size set, the budget is the
                // sum of the existing pool sizes, and the source size is the sum of the selected
                // drives' total sizes. Otherwise both values come straight from the wizard data.
                if (m_data.CurrentImageConfiguration != null && m_data.TotalSinglePoolSize <= 0)
                {
                    // Calculate the total Pool Size from the current configuration
                    poolBudget = 0;
                    foreach (ImageDrive img in m_data.CurrentImageConfiguration.ProtectedDrives)
                    {
                        poolBudget += img.PoolSize;
                    }
                    srcSize = 0;
                    foreach (KeyValuePair<string, DriveInfo> pair in data.SourceDriveInfo)
                    {
                        srcSize += pair.Value.TotalSize;
                    }
                }
                else
                {
                    poolBudget = data.TotalSinglePoolSize;
                    srcSize = data.TotalDriveSize;
                }

                drives = new List<ImageDrive>();

                double multiplier = 1.2;

                // The first pass totals the starting allocations, so the budget left over is known
                // before any drive is sized.
                long startingTotal = 0;
                foreach (KeyValuePair<string, DriveInfo> pair in data.SourceDriveInfo)
                {
                    long usedDriveSpace = pair.Value.TotalSize - pair.Value.TotalFreeSpace;
                    // The sum is divided by 1024 twice, and the cast to long truncates the result
                    // toward zero.
                    startingTotal += (long)((multiplier * usedDriveSpace + DriveInfoHelper.GetFudgeFactor(pair.Value, data.Interval / 60)) / 1024d / 1024d);
                }

                // Keep track of the biggest and smallest allocation that will need to be adjusted later
                long currentTotal = 0;
                ImageDrive smallest = null;
                ImageDrive biggest = null;

                ImageDrive newDrive;
                foreach (KeyValuePair<string, DriveInfo> pair in data.SourceDriveInfo)
                {
                    long usedDriveSpace = pair.Value.TotalSize - pair.Value.TotalFreeSpace;
                    // Same formula as the first pass; both must stay identical, or the left-over
                    // share no longer matches startingTotal.
                    long driveStarting = (long)((multiplier * usedDriveSpace + DriveInfoHelper.GetFudgeFactor(pair.Value, data.Interval / 60)) / 1024d / 1024d);

                    newDrive = new ImageDrive
                    {
                        Drive = DriveInfoHelper.CleanName(pair.Value),
                        ClusterSize = DriveInfoHelper.GetClusterSize(pair.Value),
                        PoolSize = driveStarting + (poolBudget - startingTotal) * pair.Value.TotalSize / srcSize,
                        PoolLocation = string.Format("VOL_{1}.pool", data.DestinationDrive, DriveInfoHelper.CleanName(pair.Value))
                    };

                    currentTotal += newDrive.PoolSize;

                    // Ties keep the first drive seen, because the comparisons below are strict.
                    if (smallest == null)
                    {
                        smallest = newDrive;
                    }
                    else
                    {
                        if (newDrive.PoolSize < smallest.PoolSize)
                        {
                            smallest = newDrive;
                        }
                    }

                    if (biggest == null)
                    {
                        biggest = newDrive;
                    }
                    else
                    {
                        if (newDrive.PoolSize > biggest.PoolSize)
                        {
                            biggest = newDrive;
                        }
                    }

                    drives.Add(newDrive);
                }

                // Absorbs the rounding left by truncation. For example, a 10000 MiB budget split
                // over three equal drives starting at 0 gives 3333 each, or 9999, so diff is 1 and
                // the first drive becomes 3334. A negative diff is taken from the biggest drive.
                long diff = poolBudget - currentTotal;

                if (diff != 0)
                {
                    if (diff > 0)
                    {
                        smallest.PoolSize += diff;
                    }
                    else
                    {
                        biggest.PoolSize += diff;
                    }
                }
            }
            catch (Exception e)
            {
                LoggerHelper.LogException("GetDrives:Error", e);
                throw;
            }
            return drives.ToArray();
        }

        /// <summary>
        /// Makes one CdpRebaseline for each day-and-time pair in data.Rebaseline, in the order it
        /// enumerates.
        /// </summary>
        private static List<CdpRebaseline> GetRebaselineTimes(WizConfigureData data)
        {
            List<CdpRebaseline> rebaseLineTimes = new List<CdpRebaseline>();
            foreach (KeyValuePair<DayOfWeek, DateTime> pair in data.Rebaseline)
            {
                rebaseLineTimes.Add(new CdpRebaseline(pair.Key, pair.Value));
            }
            return rebaseLineTimes;
        }
        #region BW Events

        /// <summary>
        /// Runs on the UI thread after DoWork. DoWork catches every exception inside its try and
        /// always sets e.Result, so results holds the worker's final status.
        /// </summary>
        private void ConfigureCdp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                OperationStatus results = e.Result as OperationStatus;
                if (results.OperationResult == OperationResult.Success)
                {
                    pbBaselineProgress.Value = pbBaselineProgress.Maximum;
                    lblPercentComplete.Text = "100%";
                    this.SetWizardButtons(Wizard.UI.WizardButtons.Finish);
                    this.HideCancelButton(true);
                }
                else
                {
                    // Only the in-progress result is shown in red; DoWork sets it when the service
                    // refuses to start generation.
                    if (results.OperationResult == OperationResult.CannotRetryOperationInProgress)
                    {
                        lblResult.ForeColor = Color.Red;
                    }

                    lblResult.Text = string.Format(Properties.Resources.WizConfig_OperationFailed, results.Message);
                    // Back lets the user change the settings; the page runs the worker again when
                    // it is next activated.
                    this.SetWizardButtons(Wizard.UI.WizardButtons.Back);
                }
                // The wizard's Cancel button is enabled again in both outcomes, even after the
                // poll loop disabled it.
                this.EnableCancelButton(true);
            }
            catch (Exception err)
            {
                LoggerHelper.LogException("ConfigureCdp_RunWorkerCompleted:Error", err);
            }
        }

        /// <summary>
        /// Runs on the worker thread and reaches controls only through BeginInvoke. The status
        /// starts as UnKnown and is replaced by the service's reply, a polled error status, or a
        /// GeneralError from the catch.
        /// </summary>
        private void ConfigureCdp_DoWork(object sender, DoWorkEventArgs e)
        {
            OperationStatus results = new OperationStatus()
            {
                Message = "Unknown",
                Description = "Unknown",
                OperationResult = OperationResult.UnKnown
            };

            string message = string.Empty;
            try
            {
                WizConfigureData data = e.Argument as WizConfigureData;
                CdpImageConfiguration conf = new CdpImageConfiguration();
                conf.BackupDrive = data.DestinationDrive.Name;
                conf.Interval = data.Interval;
                conf.RebaselineTimes.AddRange(GetRebaselineTimes(data));
                message = Properties.Resources.WizConfig_Step_CreateConfig;
                lblResult.BeginInvoke(UpdateResultDel, message);

                // A resumed start reuses the drives already protected and saves the configuration.
                // Any other start sizes new pools with GetDrives and creates a new image set.
                if (data.ResumeStart)
                {
                    conf.ProtectedDrives.AddRange(m_data.CurrentImageConfiguration.ProtectedDrives);
                    results = m_cdpSvc.SaveCdpConfiguationImage(conf);
                }
                else
                {
                    conf.ProtectedDrives.AddRange(GetDrives(data));
                    results = m_cdpSvc.CreateCdpConfiguationImage(conf);

                }

                // After success there are three paths: a resumed start only updates the message; a
                // delayed start asks the service to start generation and does not wait; an
                // immediate start starts generation and polls until it ends.
                if (data.ResumeStart && results.OperationResult == OperationResult.Success)
                {
                    message = Properties.Resources.WizConfig_Step_ResumeProtection;
                    lblResult.BeginInvoke(UpdateResultDel, message);
                }
                else if (data.DelayStart && results.OperationResult == OperationResult.Success)
                {
                    message = Properties.Resources.WizConfig_Step_PendingBaseline;
                    lblResult.BeginInvoke(UpdateResultDel, message);
                    m_cdpSvc.StartIncrementGeneration(data.DelayStart);
                }
                else if (results.OperationResult == OperationResult.Success)
                {
                    // The wizard's Cancel stays off until a polled stage turns it on again.
                    this.BeginInvoke(EnableWizardCancelDel, false);

                    OperationResult result = m_cdpSvc.StartIncrementGeneration(data.DelayStart);
                    // If the service reports an operation already in progress, no polling happens.
                    // The status is turned into that failure, and the completion handler shows it
                    // in red.
                    if (result != OperationResult.CannotRetryOperationInProgress)
                    {
                        OperationStatus[] backupStatus;
                        int ofmProgressValue = 0;
                        bool isComplete = false;
                        bool isCompleteSuccess = true;
                        do
                        {
                            backupStatus = m_cdpSvc.GetIncrementGenerationStatus();
                            if (backupStatus != null)
                            {
                                if (backupStatus.Length > 0)
                                {
                                    int total = 0;
                                    isComplete = false;
                                    isCompleteSuccess = true;
                                    // Percent done is averaged over all entries, so 40 and 80 give
                                    // 60. Any listed error stops the loop and becomes the result;
                                    // if several entries fail, the last one wins.
                                    // isCompleteSuccess holds only while every entry reports
                                    // Success.
                                    for (int i = 0; i < backupStatus.Length; i++)
                                    {
                                        total += backupStatus[i].PercentDone;
                                        if (backupStatus[i].OperationResult == OperationResult.GeneralError ||
                                            backupStatus[i].OperationResult == OperationResult.CancelNoSpace ||
                                            backupStatus[i].OperationResult == OperationResult.FileError ||
                                            backupStatus[i].OperationResult == OperationResult.NoSpaceError ||
                                            backupStatus[i].OperationResult == OperationResult.CancelError)
                                        {
                                            isComplete = true;
                                            results = backupStatus[i];
                                        }

                                        isCompleteSuccess = isCompleteSuccess && backupStatus[i].OperationResult == OperationResult.Success;
                                    }

                                    ofmProgressValue = total / backupStatus.Length;

                                    pbBaselineProgress.BeginInvoke(UpdateStatsDel, ofmProgressValue);

                                    // Only the first entry's stage drives the message and the
                                    // Cancel state: stage 1 waits with the marquee and allows
                                    // Cancel, stage 2 disables it, and stage 3 or higher allows it
                                    // again. Any other stage leaves the previous state as it was.
                                    if (backupStatus[0].Stage == 1)
                                    {
                                        _showMarquee = true;
                                        lblResult.BeginInvoke(UpdateResultDel, Properties.Resources.WizConfig_Step_WaitingForOFM);
                                        BeginInvoke(EnableWizardCancelDel, true);
                                    }
                                    else if (backupStatus[0].Stage == 2)
                                    {
                                        _showMarquee = false;
                                        lblResult.BeginInvoke(UpdateResultDel, Properties.Resources.WizConfig_Step_PreBaselineGeneration);
                                        BeginInvoke(EnableWizardCancelDel, false);
                                    }
                                    else if (backupStatus[0].Stage >= 3)
                                    {
                                        _showMarquee = false;
                                        lblResult.BeginInvoke(UpdateResultDel, Properties.Resources.WizConfig_Step_GeneratingBaseline);
                                        BeginInvoke(EnableWizardCancelDel, true);
                                    }
                                }
                            }

                            // The sleep comes before the exit checks, so each exit waits one more
                            // two-second interval. A null or empty status array keeps the previous
                            // values and polls again.
                            Thread.Sleep(2000);
                            // The loop leaves early only when the average reaches 100 and every
                            // entry reports Success. Otherwise it runs until a polled entry
                            // reports one of the listed errors, such as CancelError after a cancel
                            // request.
                            if (ofmProgressValue >= 100)
                            {
                                if (isCompleteSuccess)
                                {
                                    break;
                                }
                            }
                        } while (!isComplete);

                        _showMarquee = false;
                        message = Properties.Resources.WizConfig_Step_BaselineGenComplete;
                        // On an all-success exit, results is still the status returned by
                        // CreateCdpConfiguationImage.
                        lblResult.BeginInvoke(UpdateResultDel, string.Format("{0} {1}", message, results.Message));
                    }
                    else
                    {
                        results.OperationResult = result;
                        results.Message = Properties.Resources.WizConfig_OperationInProgressError;
                    }

                }
                else
                {
                    message = Properties.Resources.WizConfig_Step_ErrorCreatingImageSet;
                    lblResult.BeginInvoke(UpdateResultDel, string.Format("{0} {1}", message, results.Message));
                }
            }
            catch (Exception err)
            {
                // Any exception, including one rethrown from GetDrives, becomes a GeneralError
                // carrying the exception's message.
                LoggerHelper.LogException(string.Format("Error {0}", message), err);
                results.Message = err.Message;
                results.OperationResult = OperationResult.GeneralError;
            }
            e.Result = results;
        }

		public delegate void UpdateResultDelegate(string message);
		public UpdateResultDelegate UpdateResultDel;
		/// <summary>
		/// Runs on the UI thread. The marquee appears only on the second update that wants it: the
		/// first stage-1 poll raises _marqueeWait to 1 and leaves it hidden, and the next one
		/// raises it to 2 and shows it. Because the counter is never reset, later stage-1 updates
		/// show the marquee at once.
		/// </summary>
		private void UpdateResultWorker(string message)
		{
			try
			{
				if (_showMarquee)
				{
					if (!pbWaitingForOFM.Visible)
					{
						_marqueeWait++;
						if (_marqueeWait > 1)
						{
							pbWaitingForOFM.Visible = true;
						}
					}
				}
				else
				{
					if (pbWaitingForOFM.Visible)
					{
						pbWaitingForOFM.Visible = false;
					}
				}

				if (string.IsNullOrEmpty(message))
				{
					lblResult.Text = string.Empty;
				}
				else
				{
					lblResult.Text = message;
				}
			}
			catch (Exception err)
			{
				LoggerHelper.LogException("UpdateResultWorker Error", err);
			}
		}

		public delegate void EnableWizardCancelButtonDelegate(bool enabled);
		public EnableWizardCancelButtonDelegate EnableWizardCancelDel;
		/// <summary>
		/// Wraps EnableCancelButton in a method that matches the delegate, so it can be passed to
		/// BeginInvoke.
		/// </summary>
		private void EnabledWizardCancelButton(bool enabled)
		{
			EnableCancelButton(enabled);
		}

		public delegate void UpdateStatusWorkerDelegate(int percent);
		public UpdateStatusWorkerDelegate UpdateStatsDel;
		/// <summary>
		/// If the percent is outside the bar's Minimum to Maximum range, the Value setter throws,
		/// and the catch logs it before the label changes. The page's own Cancel button is enabled
		/// only while the percent is strictly between 0 and 100.
		/// </summary>
		private void UpdateStatusWorker(int percent)
		{
			try
			{
				pbBaselineProgress.Value = percent;
				lblPercentComplete.Text = string.Format("{0}%", percent);
				if (percent > 0 && percent < 100)
				{
					btnCancel.Enabled = true;
				}
				else
				{
					btnCancel.Enabled = false;
				}
			}
			catch (Exception err)
			{
				LoggerHelper.LogException("UpdateStatusWorker Error", err);
			}
		}
        #endregion

        /// <summary>
        /// Handles a request to cancel the wizard. While the worker is busy, the close is refused
        /// and the service is asked to cancel creating the new set; the page stays open until the
        /// completion handler sets the buttons. When the worker is idle, the cancel goes ahead.
        /// </summary>
        private void Finish_QueryCancel(object sender, CancelEventArgs e)
        {
            _showMarquee = false;
            pbWaitingForOFM.Visible = false;
            if (m_bwCreateConfig.IsBusy)
            {
                e.Cancel = true;
                try
                {
                    btnCancel.Enabled = false;
                    lblResult.Text = Properties.Resources.WizConfig_Step_CancelOperation;
                    m_cdpSvc.CancelOperation(OperationType.CreateNewSet);
                }
                catch (Exception err)
                {
                    LoggerHelper.LogException("Error in btnCancel_Click", err);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. In the summary table, captions sit in column 0, rows 0 to 3, and values
        /// in column 1, rows 0 to 2; Finish_SetActive adds the time labels from row 3 in column 1.
        /// Each SetChildIndex call moves its control to the front, so tlpImgSummary ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Finish));
            this.wbFinish = new Wizard.UI.WizardBanner();
            this.lblResult = new Label();
            this.pbBaselineProgress = new ContinuousProgressBar();
            this.btnCancel = new Button();
            this.lblPercentComplete = new Label();
            this.pbWaitingForOFM = new ProgressBar();
            this.lblDrivesToProtect = new Label();
            this.lblBackupLocation = new Label();
            this.tlpImgSummary = new TableLayoutPanel();
            this.lblBackupLocationValue = new Label();
            this.lblInterval = new Label();
            this.lblIntervalValue = new Label();
            this.lblBaselineTimes = new Label();
            this.lblDriveToProtectValue = new Label();
            this.tlpImgSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = Properties.Resources.LeftImage;
            // 
            // wbFinish
            // 
            this.wbFinish.BackColor = SystemColors.Window;
            resources.ApplyResources(this.wbFinish, "wbFinish");
            this.wbFinish.Name = "wbFinish";
            this.wbFinish.Subtitle = "";
            this.wbFinish.Title = "Starting CDP  Agent";
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.BackColor = Color.Transparent;
            this.lblResult.Name = "lblResult";
            // 
            // pbBaselineProgress
            // 
            resources.ApplyResources(this.pbBaselineProgress, "pbBaselineProgress");
            this.pbBaselineProgress.Name = "pbBaselineProgress";
            this.pbBaselineProgress.Style = ProgressBarStyle.Continuous;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblPercentComplete
            // 
            resources.ApplyResources(this.lblPercentComplete, "lblPercentComplete");
            this.lblPercentComplete.Name = "lblPercentComplete";
            // 
            // pbWaitingForOFM
            // 
            resources.ApplyResources(this.pbWaitingForOFM, "pbWaitingForOFM");
            this.pbWaitingForOFM.Name = "pbWaitingForOFM";
            this.pbWaitingForOFM.Style = ProgressBarStyle.Marquee;
            // 
            // lblDrivesToProtect
            // 
            resources.ApplyResources(this.lblDrivesToProtect, "lblDrivesToProtect");
            this.lblDrivesToProtect.Name = "lblDrivesToProtect";
            // 
            // lblBackupLocation
            // 
            resources.ApplyResources(this.lblBackupLocation, "lblBackupLocation");
            this.lblBackupLocation.Name = "lblBackupLocation";
            // 
            // tlpImgSummary
            // 
            resources.ApplyResources(this.tlpImgSummary, "tlpImgSummary");
            this.tlpImgSummary.Controls.Add(this.lblDrivesToProtect, 0, 0);
            this.tlpImgSummary.Controls.Add(this.lblBackupLocation, 0, 1);
            this.tlpImgSummary.Controls.Add(this.lblBackupLocationValue, 1, 1);
            this.tlpImgSummary.Controls.Add(this.lblInterval, 0, 2);
            this.tlpImgSummary.Controls.Add(this.lblIntervalValue, 1, 2);
            this.tlpImgSummary.Controls.Add(this.lblBaselineTimes, 0, 3);
            this.tlpImgSummary.Controls.Add(this.lblDriveToProtectValue, 1, 0);
            this.tlpImgSummary.MaximumSize = new Size(0, 95);
            this.tlpImgSummary.MinimumSize = new Size(342, 62);
            this.tlpImgSummary.Name = "tlpImgSummary";
            // 
            // lblBackupLocationValue
            // 
            resources.ApplyResources(this.lblBackupLocationValue, "lblBackupLocationValue");
            this.lblBackupLocationValue.Name = "lblBackupLocationValue";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // lblIntervalValue
            // 
            resources.ApplyResources(this.lblIntervalValue, "lblIntervalValue");
            this.lblIntervalValue.Name = "lblIntervalValue";
            // 
            // lblBaselineTimes
            // 
            resources.ApplyResources(this.lblBaselineTimes, "lblBaselineTimes");
            this.lblBaselineTimes.Name = "lblBaselineTimes";
            // 
            // lblDriveToProtectValue
            // 
            resources.ApplyResources(this.lblDriveToProtectValue, "lblDriveToProtectValue");
            this.lblDriveToProtectValue.Name = "lblDriveToProtectValue";
            // 
            // Finish
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpImgSummary);
            this.Controls.Add(this.pbWaitingForOFM);
            this.Controls.Add(this.lblPercentComplete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbBaselineProgress);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.wbFinish);
            this.Name = "Finish";
            this.QueryCancel += new CancelEventHandler(this.Finish_QueryCancel);
            this.SetActive += new CancelEventHandler(this.Finish_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.wbFinish, 0);
            this.Controls.SetChildIndex(this.lblResult, 0);
            this.Controls.SetChildIndex(this.pbBaselineProgress, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblPercentComplete, 0);
            this.Controls.SetChildIndex(this.pbWaitingForOFM, 0);
            this.Controls.SetChildIndex(this.tlpImgSummary, 0);
            this.tlpImgSummary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

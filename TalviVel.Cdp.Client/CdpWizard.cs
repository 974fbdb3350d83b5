using System;
using System.IO;
using System.Collections.Generic;
using Wizard.UI;
using TalviVel.Cdp.Service;
using TalviVel.Cdp.Client.Controls.Wizards.Configure;
using TalviVel.Cdp.Client.Controls.Wizards.Mount;
using TalviVel.Cdp.Client.Controls.Wizards.Restore;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// The console's wizards on one sheet: the pages and the data they share are chosen by the
    /// WizardType. Actions the pages raise (help, disk management, list actions) are passed on
    /// through ExecuteCdpAction.
    /// </summary>
    public class CdpWizard : WizardSheet
    {
        private CdpServiceProxy m_cdpSvc;

        public event EventHandler<CdpActionEventArgs> ExecuteCdpAction;

        /// <summary>
        /// info is the recovery point a Mount or Restore wizard starts with; null lets the user
        /// choose one. Configure and StartSplash don't use it.
        /// </summary>
        public CdpWizard(WizardType wizardType, CdpServiceProxy cdpSvc, InterationInfo info)
        {
            m_cdpSvc = cdpSvc;

            switch (wizardType)
            {
                case WizardType.Configure:
                    this.Text = "Configure CDP Agent";
                    AddConfigurePages();
                    break;
                case WizardType.StartSplash:
                    this.Text = "Start CDP Agent";
                    this.Pages.Add(new Controls.Wizards.Configure.Finish(CreateConfigureData(), m_cdpSvc, false));
                    break;
                case WizardType.Mount:
                    this.Text = "Mount Drive";
                    AddMountPages(info);
                    break;
                case WizardType.Restore:
                    this.Text = "Restore Drive(s)";
                    AddRestorePages(info);
                    break;
            }
        }

        private void AddConfigurePages()
        {
            WizConfigureData data = CreateConfigureData();
            CdpImageConfiguration currentConfig = data.CurrentImageConfiguration;

            if (currentConfig != null && currentConfig.IsConfigured)
                this.Pages.Add(new ImageExists(data));
            else
                this.Pages.Add(new ConfigDescription());

            this.Pages.Add(new SourceDrives(data));

            DestDrives destDrives = new DestDrives(data, currentConfig);
            destDrives.CloseWizard += destDrives_CloseWizard;
            this.Pages.Add(destDrives);

            this.Pages.Add(new Interval(data));
            this.Pages.Add(new Controls.Wizards.Configure.Finish(data, m_cdpSvc, true));
        }

        /// <summary>
        /// The configure data filled from the current configuration when there is one: its
        /// protected drives, backup drive, interval and rebaseline times; a new configuration
        /// starts with a 10 minute interval.
        /// </summary>
        private WizConfigureData CreateConfigureData()
        {
            WizConfigureData data = new WizConfigureData();
            data.CurrentImageConfiguration = m_cdpSvc.GetCurrentImageConfiguration();
            data.Interval = 600;

            CdpImageConfiguration config = data.CurrentImageConfiguration;
            if (config != null && config.IsConfigured)
            {
                foreach (ImageDrive drive in config.ProtectedDrives)
                {
                    data.SourceDriveInfo[DriveInfoHelper.CleanName(drive.Drive)] = new DriveInfo(drive.Drive);
                }
                data.DestinationDrive = new DriveInfo(config.BackupDrive);
                data.Interval = config.Interval;
                foreach (CdpRebaseline rebaseline in config.RebaselineTimes)
                {
                    data.Rebaseline.Add(new KeyValuePair<DayOfWeek, DateTime>(rebaseline.Day, rebaseline.Time));
                }
            }

            return data;
        }

        private void AddMountPages(InterationInfo info)
        {
            WizMountData data = new WizMountData(m_cdpSvc.GetCurrentImageConfiguration());
            data.IterationInfo = info;

            if (info == null)
            {
                RecoveryPoint recoveryPoint = new RecoveryPoint(data, m_cdpSvc);
                recoveryPoint.ExecuteCdpAction += page_ExecuteCdpAction;
                this.Pages.Add(recoveryPoint);
            }

            this.Pages.Add(new DestDrive(data));
            this.Pages.Add(new Confirmation(data));
            this.Pages.Add(new Controls.Wizards.Mount.Finish(data, m_cdpSvc));
        }

        private void AddRestorePages(InterationInfo info)
        {
            WizRestoreData data = new WizRestoreData(m_cdpSvc.GetCurrentImageConfiguration());
            data.IterationInfo = info;

            // Protected drives may be restored over only while the agent isn't protecting them.
            bool cdpStopped = m_cdpSvc.GetStatus().CdpServiceState != CdpServiceState.Backup;

            this.Pages.Add(new RestoreDescription());

            RecoveryPoint recoveryPoint = new RecoveryPoint(data, m_cdpSvc);
            recoveryPoint.ExecuteCdpAction += page_ExecuteCdpAction;
            this.Pages.Add(recoveryPoint);

            SourceDrive sourceDrive = new SourceDrive(data, cdpStopped, m_cdpSvc);
            sourceDrive.CdpActionEvent += page_ExecuteCdpAction;
            this.Pages.Add(sourceDrive);

            this.Pages.Add(new Controls.Wizards.Restore.Finish(data, m_cdpSvc));
        }

        private void page_ExecuteCdpAction(object sender, CdpActionEventArgs e)
        {
            if (ExecuteCdpAction != null)
                ExecuteCdpAction(this, e);
        }

        /// <summary>
        /// DestDrives asks for the whole wizard to close after its orphaned-pool dialog.
        /// </summary>
        private void destDrives_CloseWizard(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

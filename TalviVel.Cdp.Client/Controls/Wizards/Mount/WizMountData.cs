using TalviVel.Cdp.Service;
using TalviVel.Cdp.Client.Controls.Wizards.Restore;

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
    /// <summary>
    /// Shared state for the mount wizard pages: the recovery point (IterationInfo, as the restore
    /// wizard keeps it, so the restore RecoveryPoint page can choose it), the backed-up drive to
    /// mount and the letter to mount it on.
    /// </summary>
    public class WizMountData : WizRestoreData
    {
        public WizMountData(CdpImageConfiguration imageConfig)
            : base(imageConfig)
        {
        }

        /// <summary>
        /// A key of IterationInfo.DriveSizeList.
        /// </summary>
        public string SourceDrive { get; set; }

        /// <summary>
        /// The bare mount letter, such as "E".
        /// </summary>
        public string DestinationDrive { get; set; }
    }
}

/*
 * Holds the state shared across the restore wizard pages. The image configuration is fixed when
 * the object is built, the chosen recovery point is settable, and there is an ordered list pairing
 * each source drive name with a destination drive item. Pages fill the list with ClearDrives and
 * AddDrive and read it back through RestoreDrives or by looking up a single source drive.
 */
using System.Collections.Generic;

using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    public class WizRestoreData
    {
        #region Declarations

        CdpImageConfiguration m_imgConfiguration;

        /// <summary>
        /// This is a list of pairs rather than a dictionary, so it keeps insertion order and
        /// accepts duplicate source names.
        /// </summary>
        List<KeyValuePair<string, DriveListItem>> m_driveList;

        #endregion

        #region Constructors
        
        public WizRestoreData(CdpImageConfiguration imageConfig)
        {
            m_driveList = new List<KeyValuePair<string, DriveListItem>>();
            m_imgConfiguration = imageConfig;
        }
        #endregion
        
        #region Properties
        
        public CdpImageConfiguration ImageConfiguration
        {
            get { return m_imgConfiguration; }
        }

        public InterationInfo IterationInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new array each call, so changing the array does not change the stored list.
        /// </summary>
        public KeyValuePair<string, DriveListItem>[] RestoreDrives
        {
            get { return m_driveList.ToArray(); }
        }
        #endregion

        #region Methods
        
        public void ClearDrives()
        {
            // AddDrive appends without checking for an existing entry, so rebuilding the mapping
            // needs this call first to avoid duplicates.
            m_driveList.Clear();
        }
        
        public void AddDrive(string drive, DriveListItem destination)
        {
            m_driveList.Add(new KeyValuePair<string, DriveListItem>(drive, destination));
        }
        #endregion

        #region Helper Methods
        
        public DriveListItem GetRestoreDrive(string drive)
        {
            DriveListItem restoreToDrive = null;
            foreach (KeyValuePair<string, DriveListItem> restoreDrive in m_driveList)
            {
                // Both names go through CleanName and are compared ignoring case. The first
                // matching entry wins when a source appears more than once.
                if (string.Compare(DriveInfoHelper.CleanName(restoreDrive.Key), DriveInfoHelper.CleanName(drive), true) == 0)
                {
                    restoreToDrive = restoreDrive.Value;
                    break;
                }
            }
            // Null means no entry matched, which is also the result for an empty list.
            return restoreToDrive;
        }
        #endregion
    }
}

/*
 * Holds the state the configure wizard pages share: source drives keyed by cleaned name, the
 * destination drive, the interval, start flags, the rebaseline schedule and size totals. The drive
 * dictionary and rebaseline list are created once in the constructor and exposed only through
 * getters, so pages change their contents instead of replacing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public class WizConfigureData
    {
        public TalviVel.Cdp.Service.CdpImageConfiguration CurrentImageConfiguration { get; set; }
        private Dictionary<string, DriveInfo> m_sourceDriveInfo = null;
        private int m_interval;
        // destination
        private DriveInfo m_destinationDrive = null;
        // Rebaseline
        private List<KeyValuePair<DayOfWeek, DateTime>> m_rebaseline;
        public List<KeyValuePair<DayOfWeek, DateTime>> Rebaseline { get { return m_rebaseline; } }
        public Dictionary<string, DriveInfo> SourceDriveInfo { get { return m_sourceDriveInfo; } }
        public DriveInfo DestinationDrive { get { return m_destinationDrive; } set { m_destinationDrive = value; } }
        public bool DelayStart { get; set; }
        public bool ResumeStart { get; set; }
        public int Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }

        public WizConfigureData()
        {
            m_sourceDriveInfo = new Dictionary<string, DriveInfo>();
            m_rebaseline = new List<KeyValuePair<DayOfWeek, DateTime>>();
        }

        /// <summary>
        /// Writes one line per rebaseline entry, each built from the resource format with the day
        /// and short time and ending in CRLF; an empty schedule returns an empty string. The time
        /// is formatted with the current culture.
        /// </summary>
        public string BuildTimeList()
        {
            StringBuilder sb = new StringBuilder();

            foreach (KeyValuePair<DayOfWeek, DateTime> scheduleItem in m_rebaseline)
            {
                sb.Append(string.Format(Properties.Resources.WizConfig_Rebaseline_Format, scheduleItem.Key, scheduleItem.Value.ToShortTimeString()) + "\r\n");
            }

            return sb.ToString();
        }

        public int TotalSinglePoolSize { get; set; }

        public long TotalDriveSize { get; set; }
    }
}

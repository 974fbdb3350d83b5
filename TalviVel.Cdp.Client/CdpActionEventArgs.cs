/*
 * Event data that carries a CdpAction together with an optional InterationInfo, both settable
 * after construction.
 */
using System;

namespace TalviVel.Cdp.Client
{
    public class CdpActionEventArgs : EventArgs
    {
        public TalviVel.Cdp.Service.InterationInfo InterationInfo
        {
            get { return m_info; }
            set { m_info = value; }
        }

        public CdpAction CdpAction
        {
            get { return m_cdpAction; }
            set { m_cdpAction = value; }
        }

        private CdpAction m_cdpAction;

        private Service.InterationInfo m_info;

        /// <summary>
        /// Chains to the two-argument constructor with null, so InterationInfo stays null until it
        /// is set.
        /// </summary>
        public CdpActionEventArgs(CdpAction action)
            :this(action, null)
        {
        }

        public CdpActionEventArgs(CdpAction action, TalviVel.Cdp.Service.InterationInfo info)
        {
            m_cdpAction = action;
            m_info = info;
        }
    }
}

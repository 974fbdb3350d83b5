namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Constants shared by the console's lists.
    /// </summary>
    public static class AppConsts
    {
        /// <summary>
        /// The separator of the drive names in InterationInfo.DriveList.
        /// </summary>
        public static readonly char[] CharSpace = new char[] { ' ' };
    }
}

namespace TalviVel.Cdp.Client
{
	/// <summary>
	/// Defines common resource key use in the CDP application
	/// </summary>
	/// ----------------------------------------------------------------------------------------
	public static class AppResourceKey
	{
		/// <summary>Format string for CDP resolution action display names</summary>
		public const string CdpResolutionActionType = "CdpResolutionActionType_{0}";
		/// <summary>Format string for cdp service control state display names</summary>
		public const string CdpServiceState = "CdpServiceState_{0}";
		/// <summary>Format string for CDP status display names</summary>
		public const string CdpServiceStatusType = "CdpServiceStatusType_{0}";

		/// <summary>Format string for CDP resolution action 16x16 icons</summary>
		public const string CdpResolutionActionTypeIcon16 = "CdpResolutionActionIcon_{0}_16";
		/// <summary>Format string for CDP resolution action 32x32 icons</summary>
		public const string CdpResolutionActionTypeIcon32 = "CdpResolutionActionIcon_{0}_32";
		/// <summary>Format string for CDP resolution action 48x48 icons</summary>
		public const string CdpResolutionActionTypeIcon48 = "CdpResolutionActionIcon_{0}_48";
        /// <summary>Format string for CDP Status 16x16 icons</summary>
        public const string CDPStatus16 = "status_{0}_16";
        /// <summary>Format string for CDP Status 32x32 icons</summary>
        public const string CDPStatus32 = "status_{0}_32";
        /// <summary>Format string for CDP Status 48x48 icons</summary>
        public const string CDPStatus48 = "status_{0}_48";
    }

    /// <summary>
    /// Defines actions that process around CDP health
    /// </summary>
    public enum CdpAction
    {
        /// <summary>Do nothing</summary>
        DoNothing,
        /// <summary>Show the About page</summary>
        About,
        /// <summary>Navigate to the Main page</summary>
        MainDash,
        /// <summary>Navigate to the Recover page</summary>
        RecoverDash,
        /// <summary>Navigate to the configure wizard</summary>
        ConfigureWizard,
        /// <summary>Navigate to the restore drive wizard</summary>
        RestoreWizard,
        /// <summary>Navigate to the mount drive wizard</summary>
        MountWizard,
        /// <summary>Navigate to the Settings page</summary>
        SettingsDash,
        /// <summary>Start the system log view program (text editor)</summary>
        LogView,
        /// <summary>Show help file contents</summary>
        HelpContents,
        /// <summary>Show help file index</summary>
        HelpIndex,
        /// <summary>Request customer service help</summary>
        CustomerSupport,
        /// <summary>Start the CDP service</summary>
        Start,
        /// <summary>Stop the CDP service</summary>
        Stop,
        /// <summary>Suspend the CDP service</summary>
        Suspend,
        /// <summary>Resume the CDP service</summary>
        Resume,
        /// <summary>Start the service control manager</summary>
        OpenServiceConsole,
        /// <summary>Start the disk management console</summary>
        OpenDiskManagementConsole,
        /// <summary>Request an immediate update</summary>
        GenerateRecoveryPoint,
        /// <summary>Show the drive recovery points</summary>
        RecoveryPointsDash,
        /// <summary>Unmounts a mounted drive</summary>
        UnMountDrive,
        /// <summary>Rebaseline</summary>
        Rebaseline,
        /// <summary>Open notification configuration</summary>
        PopAlert,
        /// <summary>Test Control Wizard</summary>
        TestControl,
        /// <summary>Exit application</summary>
        ExitApplication,
        /// <summary>Cancel baseline operation</summary>
        CancelBaseline,
        /// <summary>Cancel increment operation</summary>
        CancelIncrement, 
        /// <summary>cancel rebaseline operation</summary>
        CancelRebaseline,
        /// <summary>Cancel restore operation</summary>
        CancelRestore
    }

    /// <devdoc>
    /// <para> Specifies device-specific information for the
    ///    GetDeviceCaps() function.</para>
    /// </devdoc>
    public enum DeviceCap
    {
        /// <devdoc>
        ///    <para>Device driver version.</para>
        /// </devdoc>
        DRIVERVERSION = 0,
        /// <devdoc>
        ///    <para>Device classification.  Can be one of the following values:
        ///       DT_PLOTTER, DT_RASPRINTER, DT_RASDISPLAY, DT_RASCAMERA,
        ///       DT_CHARSTREAM, DT_METAFILE, DT_DISPFILE, DT_NULL.</para>
        /// </devdoc>
        TECHNOLOGY = 2,
        /// <devdoc>
        ///    <para>Width, in millimeters, of the physical screen.</para>
        /// </devdoc>
        HORZSIZE = 4,
        /// <devdoc>
        ///    <para>Height, in millimeters, of the physical screen.</para>
        /// </devdoc>
        VERTSIZE = 6,
        /// <devdoc>
        ///    <para>Width, in pixels, of the screen.</para>
        /// </devdoc>
        HORZRES = 8,
        /// <devdoc>
        ///    <para>Height, in raster lines, of the screen.</para>
        /// </devdoc>
        VERTRES = 10,
        /// <devdoc>
        ///    <para>Number of adjacnet color bits for each pixel.</para>
        /// </devdoc>
        BITSPIXEL = 12,
        /// <devdoc>
        ///    <para>Number of color planes.</para>
        /// </devdoc>
        PLANES = 14,
        /// <devdoc>
        ///    <para>Number of device-specific brushes.</para>
        /// </devdoc>
        NUMBRUSHES = 16,
        /// <devdoc>
        ///    <para>Number of device-specific pens.</para>
        /// </devdoc>
        NUMPENS = 18,
        /// <devdoc>
        ///    <para>Number of device-specific markers.</para>
        /// </devdoc>
        NUMMARKERS = 20,
        /// <devdoc>
        ///    <para>Number of device-specific fonts.</para>
        /// </devdoc>
        NUMFONTS = 22,
        /// <devdoc>
        ///    <para>Number of entries in the device's color table, if the device has a color
        ///       depth of no more than 8 bits per pixel. For devices with greater
        ///       color depths, -1 is returned.</para>
        /// </devdoc>
        NUMCOLORS = 24,
        /// <devdoc>
        ///    <para>Length, in bytes, of the device specific
        ///       structure returned by the GetGDIInfo() function.</para>
        /// </devdoc>
        PDEVICESIZE = 26,
        /// <devdoc>
        ///    <para>Curve capabilities. This parameter can be one or more of the
        ///    following values:</para>
        /// <para>CC_NONE - Device does not support curves.</para>
        /// <para>CC_CIRCLES - Device can draw circles.</para>
        /// <para>CC_PIE - Device can draw pie wedges.</para>
        /// <para>CC_CHORD - Device can draw chord arcs.</para>
        /// <para>CC_ELLIPSES - Device can draw ellipses.</para>
        /// <para>CC_WIDE - Device can draw wide lines.</para>
        /// <para>CC_STYLED - Device can draw styled lines.</para>
        /// <para>CC_WIDESTYLED - Device can draw wide styled lines.</para>
        /// <para>CC_INTERIORS - Device can draw interiors.</para>
        /// <para>CC_ROUNDRECT - Device can draw rounded rectangles.</para>
        /// </devdoc>
        CURVECAPS = 28,
        /// <summary>
        /// Each value is a GDI GetDeviceCaps index and is passed to the API as is, so values must
        /// not be renumbered or reordered. Members from here on use the API's own names.
        /// </summary>
        LINECAPS = 30,
        /// <summary>
        /// Polygon drawing capabilities, returned as a bit mask like CURVECAPS.
        /// </summary>
        POLYGONALCAPS = 32,
        /// <summary>
        /// Text drawing capabilities, returned as a bit mask.
        /// </summary>
        TEXTCAPS = 34,
        /// <summary>
        /// Whether the device can clip to a rectangle or a region.
        /// </summary>
        CLIPCAPS = 36,
        /// <summary>
        /// Raster capabilities, such as bit-block transfer support, returned as a bit mask.
        /// </summary>
        RASTERCAPS = 38,
        /// <summary>
        /// Relative pixel width used for line drawing. Together with ASPECTY and ASPECTXY it
        /// describes the pixel aspect ratio.
        /// </summary>
        ASPECTX = 40,
        ASPECTY = 42,
        ASPECTXY = 44,
        /// <summary>
        /// The jump from 45 to 88 is a gap in the API's own index numbering; it is not a missing
        /// range to fill.
        /// </summary>
        SHADEBLENDCAPS = 45,
        /// <summary>
        /// Pixels per logical inch across the screen. For example, 96 at 100% scaling and 144 at
        /// 150% scaling, since 96 × 1.5 = 144.
        /// </summary>
        LOGPIXELSX = 88,
        LOGPIXELSY = 90,
        /// <summary>
        /// Palette size, which is meaningful only on palette-based devices.
        /// </summary>
        SIZEPALETTE = 104,
        /// <summary>
        /// Reserved palette entries, also meaningful only on palette-based devices.
        /// </summary>
        NUMRESERVED = 106,
        /// <summary>
        /// Actual colour resolution in bits per pixel, also meaningful only on palette-based
        /// devices.
        /// </summary>
        COLORRES = 108,
        /// <summary>
        /// This and the next three values describe printable page geometry, so they report values
        /// for printers rather than for the screen.
        /// </summary>
        PHYSICALWIDTH = 110,
        PHYSICALHEIGHT = 111,
        PHYSICALOFFSETX = 112,
        PHYSICALOFFSETY = 113,
        /// <summary>
        /// Printer scaling factors. They report zero for devices that do not scale.
        /// </summary>
        SCALINGFACTORX = 114,
        SCALINGFACTORY = 115,
        /// <summary>
        /// Vertical refresh rate in hertz for display devices.
        /// </summary>
        VREFRESH = 116,
        /// <summary>
        /// Real desktop height. HORZRES and VERTRES can report a scaled size, so the ratio of the
        /// two gives the scale. For example, 2880 / 1920 = 1.5.
        /// </summary>
        DESKTOPVERTRES = 117,
        /// <summary>
        /// Real desktop width, used in the same ratio with HORZRES.
        /// </summary>
        DESKTOPHORZRES = 118,
        /// <summary>
        /// Preferred horizontal drawing alignment in pixels. Zero means the device has no
        /// preference.
        /// </summary>
        BLTALIGNMENT = 119,
    }
}

namespace TalviVel.Cdp.Client
{
    #region enum WizardType

    /// <summary>
    /// Defines the types of wizards available in the app
    /// </summary>
    public enum WizardType
    {
        /// <summary>Configure CDP</summary>
        Configure,
        /// <summary>Mount a drive</summary>
        Mount,
        /// <summary>Restore an entire drive</summary>
        Restore,
        /// <summary>Start wizard</summary>
        StartSplash
    }

    #endregion
}

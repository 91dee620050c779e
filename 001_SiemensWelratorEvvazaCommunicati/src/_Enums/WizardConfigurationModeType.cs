namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Describes the configuration mode of the controller. 
    ///     Available modes are:
    ///     - use programmable data blocks
    ///     - use configured connections (the wizards refer to the new connections)
    /// </summary>
    public enum WizardConfigurationModeType : byte
    {
        /// <summary>
        /// Unknown is 0, so a default value means no mode has been chosen yet.
        /// </summary>
        Unknown = 0,
        UseProgrammableDataBlocks,
        UseConfiguredConnection
    }
}

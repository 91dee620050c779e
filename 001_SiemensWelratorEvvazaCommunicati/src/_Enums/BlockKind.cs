namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Block kind for editor opened
    /// </summary>
    public enum BlockKind
    {
        /// <summary>
        /// Uninitialized Setting.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Wizard was started from within a block in the project (database, object)
        /// </summary>
        OfflineProject,
        /// <summary>
        /// Wizard was started from within a block in the online-project.
        /// </summary>
        OnlineProject,
        /// <summary>
        /// Further sources the wizard can be started from.
        /// </summary>
        Lifelist,
        Library,
        MC,
        MMC,
        SD
    }
}

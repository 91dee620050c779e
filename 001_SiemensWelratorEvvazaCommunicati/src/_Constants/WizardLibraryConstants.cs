/*
 * Keeps two library IDs, named for Ouc and ModBus, as GUID-formatted strings.
 */
namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardLibraryConstants
    {
        #region Library IDs

        internal const string OucLibrary = "7F9AC48B-FE0F-4F09-A48F-B98017BE6FB3";
        internal const string ModBusLibrary = "134BE666-DA27-437C-A56A-673B0F5FB38F";

        #endregion Library IDs
    }
}

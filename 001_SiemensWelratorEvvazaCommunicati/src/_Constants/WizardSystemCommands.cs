
/*
 * Defines one system command name: a namespace-qualified string ending in
 * WizardConnectorServiceBase.UpdateDbData.
 */
namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardSystemCommands
    {
        #region WizardController

        // SystemCommands
        internal const string UpdateDbData = "Siemens.Welrator.Evvaza.Communications.WizardConnectorServiceBase.UpdateDbData";
	
        #endregion

    }
}

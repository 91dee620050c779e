/*
 * Lists the wizard's UI command names as fixed strings. Each value is
 * "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_" followed by the field
 * name; for example, SetLocalPort maps to "...WizardCommandHandler.Wizard_SetLocalPort". Most
 * commands come in Local/Remote pairs, one per side of the connection, and a few have no side. The
 * class holds nothing but these strings, so a new entry should follow the same prefix-plus-name
 * pattern.
 */
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardUiCommands
    {
        #region WizardCommandHandler

        // UICommands
        internal const string SetRemotePartner = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePartner";
        /// <summary>
        /// SetRemotePartner and SetRemoteAddress have no local counterpart. Interface, connection
        /// ID, storage, port, TSAP and LSAP each have one command per side.
        /// </summary>
        internal const string SetLocalInterface = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalInterface";	
        internal const string SetRemoteInterface = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteInterface";	
        internal const string SetRemoteAddress = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteAddress";	
        /// <summary>
        /// Protocol type and configuration mode have no Local/Remote variant.
        /// </summary>
        internal const string SetProtocolType = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetProtocolType";	
        internal const string SetConfigurationMode = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetConfigurationMode";	
        internal const string SetLocalConnectionId = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalConnectionId";	
        internal const string SetRemoteConnectionId = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteConnectionId";
        internal const string SetLocalStorage = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalStorage";
        /// <summary>
        /// The field and the value both spell the name "Storge", so a match by text must use that
        /// spelling rather than the one in SetLocalStorage.
        /// </summary>
        internal const string SetRemoteStorge = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteStorge";
        /// <summary>
        /// SetActiveEstablishment is a single command with no Local or Remote variant.
        /// </summary>
        internal const string SetActiveEstablishment = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetActiveEstablishment";
        internal const string SetLocalPort = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalPort";
        internal const string SetRemotePort = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePort";
        
        /// <summary>
        /// Each side has two TSAP commands, one ending in Ascii and one in Id.
        /// </summary>
        internal const string SetLocalTsapAscii = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapAscii";
        internal const string SetLocalTsapId = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapId";
        internal const string SetRemoteTsapAscii = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapAscii";
        internal const string SetRemoteTsapId = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapId";

        internal const string SetLocalLsap = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalLsap";
        internal const string SetRemoteLsap = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteLsap";		
        /// <summary>
        /// Only the ViaDialog suffix separates these two selection commands.
        /// </summary>
        internal const string SelectConnection = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SelectConnection";		
        internal const string SelectConnectionViaDialog = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SelectConnectionViaDialog";		
        internal const string SetConnectionName = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetConnectionName";		

        /// <summary>
        /// SetOneWay has no side. In the cluster-IP pair, only the remote command carries a suffix;
        /// the local one is unqualified.
        /// </summary>
        internal const string SetOneWay = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetOneWay";
        internal const string SetUseClusterIp = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIp";
        internal const string SetUseClusterIpRemote = "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIpRemote";

        #endregion
    }
}

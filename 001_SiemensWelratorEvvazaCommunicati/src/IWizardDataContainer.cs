/*
 * Contract for the state of both ends of one wizard connection: callee, target, data object, UDT
 * and interface for the local and the remote side, plus the connection type and configuration
 * mode.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>What the wizard of one call knows about both ends of its connection.</summary>
    internal interface IWizardDataContainer
    {
        ICoreObject LocalCallee { get; set; }
        ICoreObject RemoteCallee { get; set; }
        ICoreObject LocalTarget { get; set; }
        WizardControllerTarget RemoteTarget { get; set; }
        IWizardDataObject DataObjectLocal { get; set; }
        IWizardDataObject DataObjectRemote { get; set; }
        /// <summary>
        /// Unlike the members around them, the two UDT properties have no setter, so callers cannot
        /// assign them through this contract.
        /// </summary>
        ICoreObject LocalUdt { get; }
        ICoreObject RemoteUdt { get; }
        WizardListElementInterface LocalInterface { get; set; }
        WizardListElementInterface RemoteInterface { get; set; }
        WizardConnectionType ConnectionType { get; set; }
        WizardConfigurationModeType ConfigurationMode { get; set; }
    }
}

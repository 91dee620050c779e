using System;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainModel;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Provides a device spacific strategy for specific handling.
    /// </summary>
    internal interface IDeviceSpecificStrategy
    {
        /// <summary>
        /// Gets the correct target for the wizard usage.
        /// e.g. S7-400 Rack in NetView => S7-400
        /// e.g. PN-Interface-Module => PN-Module
        /// </summary>
        /// <param name="target">NetView device</param>
        /// <returns>Core Object pointing to the correct device</returns>
        ICoreObject GetWizardTarget(ICoreObject target);
        /// <summary>
        /// Get the targets online state with device specific handling for certain interface modules.
        /// e.g. WELRATOR NET interface module is always offline in Netview so the online-state must be taken
        /// from the Head component or IE.
        /// </summary>
        /// <param name="onlineService">The online-service to get the actual online state from.</param>
        /// <param name="target">The device.</param>
        /// <returns>The actual online state.</returns>
        TargetOnlineState GetTargetOnlineState(IOnlineService onlineService, ICoreObject target);
    }
}

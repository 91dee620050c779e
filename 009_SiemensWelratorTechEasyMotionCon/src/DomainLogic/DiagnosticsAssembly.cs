/*
 * Builds the diagnostics inventories for an EmcDomainClass owner by creating three providers that
 * share that owner and then asking each one to create its inventory.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Diagnostics;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic
{
    class DiagnosticsAssembly
    {
        private readonly EmcDomainClass owner;

        internal DiagnosticsAssembly(EmcDomainClass owner)
        {
            this.owner = owner;
        }

        internal void Assemble()
        {
            AxisErrorProvider axisErrors = new AxisErrorProvider(owner);
            AxisStatusProvider axisStatus = new AxisStatusProvider(owner);
            ParameterAssignmentProvider paramError = new ParameterAssignmentProvider(owner);
            // All three providers exist before any inventory is created, and the inventories then
            // run in a fixed order: errors, status, then parameter assignment.
            axisErrors.CreateAxisErrorInventory();
            axisStatus.CreateAxisStatusInventory();
            paramError.CreateParameterProviderInventory();
        }
    }
}

/*
 * Contract for linking UDTs to connection points: assign one or create and assign one, look up
 * either side of the pair, read and set a point's remote target, and update the links between a
 * local and a remote point.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IConnPointHandler
    {
        void AssignConnPoint(ICoreObject udt, ICoreObject connPoint);
        ICoreObject CreateAssignConnPoint(ICoreObject udt);
        WizardControllerTarget GetRemoteTarget(ICoreObject connPoint);
        ICoreObject GetUdtAssignedToConnPoint(ICoreObject connPoint);
        void SetRemoteTarget(ICoreObject connPoint, WizardControllerTarget target);
        void UpdateConn2ConnLinks(ICoreObject localConnPoint, ICoreObject remoteConnPoint);
        ICoreObject GetConnPointAssignedToUdt(IWizardDataObject dataObject);
    }
}

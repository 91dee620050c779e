using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Connections;
using Siemens.Welrator.HwConfiguration.Model;
using ConnFlags = Siemens.Welrator.HwConfiguration.Connections.Constants.ConnFlags;
using System.ComponentModel;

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

using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The wizard works on the controller the device lies under, and asks the online service for the
    /// online state of that controller.
    /// </summary>
    internal class DefaultDeviceSpecificStrategy : IDeviceSpecificStrategy
    {
        private readonly IEvvazaBasicsFacade m_EvvazaBasicsFacade;

        public DefaultDeviceSpecificStrategy(IEvvazaBasicsFacade evvazaBasicsFacade)
        {
            m_EvvazaBasicsFacade = evvazaBasicsFacade;
        }

        public ICoreObject GetWizardTarget(ICoreObject target)
        {
            return target?.GetTarget() ?? target;
        }

        public TargetOnlineState GetTargetOnlineState(IOnlineService onlineService, ICoreObject target)
        {
            return onlineService == null || target == null ? TargetOnlineState.NotAvailable : onlineService.GetOnlineState(target);
        }
    }
}

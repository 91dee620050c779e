using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>Hands out the strategy that knows how a device is addressed by the wizard.</summary>
    internal class DeviceSpecificStrategyFactory : IDeviceSpecificStrategyFactory
    {
        private readonly IEvvazaBasicsFacade m_EvvazaBasicsFacade;

        public DeviceSpecificStrategyFactory(IEvvazaBasicsFacade evvazaBasicsFacade)
        {
            m_EvvazaBasicsFacade = evvazaBasicsFacade;
        }

        /// <summary>Every device is handled by the default strategy; none is returned for no device.</summary>
        public IDeviceSpecificStrategy GetStrategy(ICoreObject device)
        {
            return device == null ? null : new DefaultDeviceSpecificStrategy(m_EvvazaBasicsFacade);
        }
    }
}

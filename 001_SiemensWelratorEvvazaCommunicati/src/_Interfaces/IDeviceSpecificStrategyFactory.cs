using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// provides a service for optaining device specific strategies.
    /// </summary>
    internal interface IDeviceSpecificStrategyFactory
    {
        /// <summary>
        /// Returns the strategy that handles the given device.
        /// </summary>
        IDeviceSpecificStrategy GetStrategy(ICoreObject device);
    }
}

using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The data of the wizard of one call: the calls and controllers of both ends, their connection DBs
    /// and interfaces, and the chosen connection type and configuration mode. The local controller is
    /// read through the device-specific strategy of the device it was set to.
    /// </summary>
    internal class WizardDataContainer : IWizardDataContainer
    {
        private readonly IDeviceSpecificStrategyFactory m_StrategyFactory;
        private ICoreObject m_LocalTarget;

        public WizardDataContainer(IDeviceSpecificStrategyFactory strategyFactory)
        {
            m_StrategyFactory = strategyFactory;
        }

        public ICoreObject LocalCallee { get; set; }

        public ICoreObject RemoteCallee { get; set; }

        public ICoreObject LocalTarget
        {
            get
            {
                IDeviceSpecificStrategy strategy = m_LocalTarget == null ? null : m_StrategyFactory?.GetStrategy(m_LocalTarget);
                return strategy == null ? m_LocalTarget : strategy.GetWizardTarget(m_LocalTarget);
            }
            set { m_LocalTarget = value; }
        }

        public WizardControllerTarget RemoteTarget { get; set; }

        public IWizardDataObject DataObjectLocal { get; set; }

        public IWizardDataObject DataObjectRemote { get; set; }

        /// <summary>The connection DB of the local end.</summary>
        public ICoreObject LocalUdt => DataObjectLocal?.CoreObject;

        /// <summary>The connection DB of the partner.</summary>
        public ICoreObject RemoteUdt => DataObjectRemote?.CoreObject;

        public WizardListElementInterface LocalInterface { get; set; }

        public WizardListElementInterface RemoteInterface { get; set; }

        public WizardConnectionType ConnectionType { get; set; }

        public WizardConfigurationModeType ConfigurationMode { get; set; }
    }
}

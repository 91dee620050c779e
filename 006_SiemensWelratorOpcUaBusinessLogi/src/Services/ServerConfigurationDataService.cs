/*
 * Creates OPC UA server configuration data objects under a fixed parent core object. The
 * constructor stores the parent, the context and the services. Each creation method fetches
 * ICoreObjectFactory from the OPC UA service's service factory and calls
 * CreateOpcUaServerConfigurationData with the stored parent and the given server interface name.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.Basics;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.ObjectFrame.Extensions;
	using Siemens.Welrator.OpcUa.BusinessLogic.Base;
	using System;

    /// <summary>
    /// Service to create core objects 
    /// </summary>
    internal class ServerConfigurationDataService
    {
        private readonly IWorkingContext m_WorkingContext;

        private readonly IOpcUaService m_OpcUaService;

        private readonly string m_ServerInterfaceName;
        /// <summary>
        /// Parent under which every configuration data object is created.
        /// </summary>
        private readonly ICoreObject m_CoreObject;

        #region Constructor
        public ServerConfigurationDataService(IWorkingContext workingContext, IOpcUaService opcUaService,
            ICoreObject coreObject, String serverInterfaceName)
        {
            m_WorkingContext = workingContext;
            m_OpcUaService = opcUaService;
            m_CoreObject = coreObject;
            m_ServerInterfaceName = serverInterfaceName;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns null if the service factory offers no ICoreObjectFactory.
        /// </summary>
        private ICoreObject CreateCompanionSpecification(String serverInterfaceName)
        {
            var factory = m_OpcUaService.ServiceFactory;
            var coreObjectFactory = factory.GetService<ICoreObjectFactory>();

            return coreObjectFactory?.CreateOpcUaServerConfigurationData(m_CoreObject, serverInterfaceName);
        }

        /// <summary>
        /// Makes the same factory call, with the same arguments, as CreateCompanionSpecification.
        /// </summary>
        private ICoreObject CreateSimaticInterface(String serverInterfaceName)
        {
            var factory = m_OpcUaService.ServiceFactory;
            var coreObjectFactory = factory.GetService<ICoreObjectFactory>();

            return coreObjectFactory?.CreateOpcUaServerConfigurationData(m_CoreObject, serverInterfaceName);
        }

        #endregion
    }
}

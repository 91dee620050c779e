using System;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    internal partial class ServiceFactory {

        #region IServiceProvider

        /// <summary>
        /// A registered service wins; the services of this assembly that are not registered yet
        /// are created on first request and registered.
        /// </summary>
        public object GetService(Type serviceType) {
            if(serviceType == null)
                return null;
            object service;
            if(m_ServiceMap.TryGetValue(serviceType, out service))
                return service;
            service = CreateService(serviceType);
            if(service != null)
                m_ServiceMap[serviceType] = service;
            return service;
        }

        #endregion

        #region Service registration

        private object CreateService(Type serviceType) {
            if(serviceType == typeof(IServiceFactory) || serviceType == typeof(IServiceProvider))
                return this;
            if(serviceType == typeof(ICommandHelper))
                return m_CommandHelper ?? (m_CommandHelper = new CommandHelper(m_DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor));
            if(serviceType == typeof(IObjectFrameNavigationService))
                return m_ObjectFrameNavigationService ?? (m_ObjectFrameNavigationService = new ObjectFrameNavigationService(m_ProjectContext));
            if(serviceType == typeof(IDatablockNotificationService))
                return m_DatablockNotificationService ?? (m_DatablockNotificationService = new SimaticInterfaceNotificationService(this));
            if(serviceType == typeof(IOpcUaClientInterfaceNotificationService))
                return m_ClientInterfaceNotificationService ?? (m_ClientInterfaceNotificationService = new ClientInterfaceNotificationService(this));
            if(serviceType == typeof(IOpcUaClientInterfaceValidationService))
                return m_ClientValidationService ?? (m_ClientValidationService = new ClientInterfaceValidationService(this));
            return null;
        }

        #endregion
    }
}

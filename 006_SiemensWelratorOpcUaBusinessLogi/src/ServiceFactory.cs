/*
 * Lets services register and look up one instance per type, using the DLC manager and the project
 * core context. The constructor loads the core persistence DLC only to read its project context,
 * then unloads it. Registration keeps only the first instance given for a type. Product extensions
 * providing client names must each have a non-empty name that no other extension uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ExtensionUtilities.Deprecated;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    internal partial class ServiceFactory : IServiceFactory, IServiceProvider {

        #region Private fields

        /// <summary>
        /// Maps each service interface type to one instance. AddService fills it, and lookups go
        /// through the non-generic GetService.
        /// </summary>
        private readonly Dictionary<Type, Object> m_ServiceMap =
            new Dictionary<Type, Object>();

        private readonly IDlcManager m_DlcManager;
        private readonly ICoreContext m_ProjectContext;

        // Services
        private ICoreObjectFactory m_CoreObjectFactory;
        private IOpcUaBlockService m_OpcUaBlockService;
        private IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private ICommandHelper m_CommandHelper;
        private IDatablockNotificationService m_DatablockNotificationService;
        private IOpcUaClientInterfaceNotificationService m_ClientInterfaceNotificationService;
        private IOpcUaClientInterfaceValidationService m_ClientValidationService;
        private IOpcUaServerInterfaceNotificationService m_OpcUaServerInterfaceNotification;
        private IDataTypeNameResolver m_DataTypeNameResolver;

        #endregion

        #region Constructor


        public ServiceFactory(IDlcManager dlcManager) {
            m_DlcManager = dlcManager;
            var projectContext = dlcManager.Load("Siemens.Automation.ObjectFrame.CorePersistence") as ICorePersistence;
            if(projectContext == null) {
                // Construction fails outright when core persistence cannot be loaded, since every
                // service needs the project context.
                throw new InvalidOperationException("Could not load the CorePersistence");
            }
            m_ProjectContext = projectContext.ProjectContext;
            // Only the context reference is kept. The persistence DLC itself is released right
            // away.
            dlcManager.Unload(projectContext);
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Throws on the first extension with an empty name or a name already seen. For example,
        /// names "A", "B", "A" fail at the third extension.
        /// </summary>
        void CheckUniquenessOfClientNames(IEnumerable<global::OpcUa.Itf.Interfaces.ClientExtension.IOpcUaProductExtensions> opcUaProductExtensionses) {
            var uniqueNames = new HashSet<string>();
            foreach(var opcUaProductExtensions in opcUaProductExtensionses) {
                if(String.IsNullOrEmpty(opcUaProductExtensions.UniqueClientName))
                    throw new InvalidOperationException("UniqueClientName is not set! Please correct " + opcUaProductExtensions.GetType().FullName);
                if(!uniqueNames.Add(opcUaProductExtensions.UniqueClientName))
                    throw new InvalidOperationException(opcUaProductExtensions.UniqueClientName + " is not unique! Please correct " + opcUaProductExtensions.GetType().FullName);
            }
        }

        #endregion

        #region IServiceProvider

        public T GetService<T>() {
            var service = GetService(typeof(T));
            // A null service gives default(T). A service of another type makes the cast throw
            // InvalidCastException.
            return service == null ? default(T) : (T)service;
        }
        #endregion

        #region IServiceFactory implementation

        public void AddService<T>(Object service) {
            if(m_ServiceMap == null)
                return;
            // The first registration for a type wins, and later calls for the same type are
            // ignored without an error.
            if(m_ServiceMap.ContainsKey(typeof(T))) // service is already available
                return;
            m_ServiceMap.Add(typeof(T), service);
        }
        #endregion
    }
}

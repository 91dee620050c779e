/*
 * Resolves business-logic services by type. List-node requests go to the list-node factory;
 * otherwise GetService returns the instance stored in m_ServiceMap, or asks CreateService for a
 * new one and stores any non-null result. Several services take this factory or services it
 * resolves, so requests can recurse. The second group of types needs an IOpcUaService already in
 * the map. Until one is there, those types yield null and are not stored, so a later request can
 * still build them.
 */
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    internal partial class ServiceFactory {

        #region IServiceProvider

        /// <summary>
        /// A registered service wins; the services of this assembly that are not registered yet
        /// are created on first request and registered.
        /// </summary>
        public object GetService(Type serviceType) {
            // A null type yields null before the map is consulted.
            if(serviceType == null)
                return null;
            // the list-node service of the configuration the editor works on (set last on the list-node factory): not kept
            if(serviceType == typeof(IListNodeService) || serviceType == typeof(IServerInterfaceListNodeService))
                return (GetService(typeof(IListNodeFactoryService)) as IServiceProvider)?.GetService(serviceType);
            // The list-node checks run before the map lookup, so those two types are never stored
            // here and always follow the factory's current configuration. If no list-node factory
            // can be built yet, the answer is null.
            object service;
            if(m_ServiceMap.TryGetValue(serviceType, out service))
                return service;
            // Only a miss reaches CreateService. A null result, for an unknown type or an OPC UA
            // dependent service asked for too early, is not cached, so a later call tries again.
            service = CreateService(serviceType);
            if(service != null)
                m_ServiceMap[serviceType] = service;
            return service;
        }

        #endregion

        #region Service registration

        /// <summary>
        /// Returns a new or field-kept instance for a known type, or null. GetService caches
        /// whatever is returned, so instances created here with new are still shared afterwards.
        /// </summary>
        private object CreateService(Type serviceType) {
            // Both factory interfaces resolve to this same instance.
            if(serviceType == typeof(IServiceFactory) || serviceType == typeof(IServiceProvider))
                return this;
            // The command processor is loaded through the DLC manager. If the loaded object is not
            // an ICommandProcessor, the as-cast hands CommandHelper a null.
            if(serviceType == typeof(ICommandHelper))
                return m_CommandHelper ?? (m_CommandHelper = new CommandHelper(m_DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor));
            if(serviceType == typeof(IObjectFrameNavigationService))
                return m_ObjectFrameNavigationService ?? (m_ObjectFrameNavigationService = new ObjectFrameNavigationService(m_ProjectContext));
            if(serviceType == typeof(IDatablockNotificationService))
                return m_DatablockNotificationService ?? (m_DatablockNotificationService = new SimaticInterfaceNotificationService(this));
            // Client and server notification requests share one ClientInterfaceNotificationService
            // through the field, so both map keys end up holding the same object.
            if(serviceType == typeof(IOpcUaClientInterfaceNotificationService) || serviceType == typeof(IOpcUaServerInterfaceNotificationService))
                return m_ClientInterfaceNotificationService ?? (m_ClientInterfaceNotificationService = new ClientInterfaceNotificationService(this));
            if(serviceType == typeof(IOpcUaClientInterfaceValidationService))
                return m_ClientValidationService ?? (m_ClientValidationService = new ClientInterfaceValidationService(this));
            if(serviceType == typeof(System.ComponentModel.ISynchronizeInvoke))
                return new System.Windows.Forms.Control(); // notifications reach the editors on the thread that made the factory
            if(serviceType == typeof(ICorePersistence))
                return m_DlcManager.Load("Siemens.Automation.ObjectFrame.CorePersistence") as ICorePersistence;
            if(serviceType == typeof(MultiUserHelper))
                return new MultiUserHelper(GetService<IObjectFrameNavigationService>(), null);
            if(serviceType == typeof(IEvvazaBasicsFacade))
                return m_DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
            // Resolves its three dependencies through the generic GetService before building the
            // factory, which is then also kept in a field.
            if(serviceType == typeof(ICoreObjectFactory))
                return m_CoreObjectFactory ?? (m_CoreObjectFactory = new CoreObjectFactory(GetService<IOpcUaClientInterfaceNotificationService>(),
                                                                                            GetService<IOpcUaServerInterfaceNotificationService>(),
                                                                                            GetService<IEvvazaBasicsFacade>()));
            if(serviceType == typeof(IOpcUaFeatureService))
                return new OpcUaFeatureService();
            // Asking for the block service first resolves navigation, the multi-user helper and
            // the feature service.
            if(serviceType == typeof(IOpcUaBlockService))
                return m_OpcUaBlockService ?? (m_OpcUaBlockService = new OpcUaBlockService(GetService<IObjectFrameNavigationService>(), GetService<MultiUserHelper>(), GetService<IOpcUaFeatureService>()));
            if(serviceType == typeof(IServerConfigurationDataProvider))
                return new ServerConfigurationsDataProvider(GetService<IObjectFrameNavigationService>());
            // Takes the instance from the factory's static Get rather than constructing one.
            if(serviceType == typeof(IOpcUaPublicDomainObjectsFactory))
                return OpcUaPublicDomainObjectsFactory.Get();
            if(serviceType == typeof(IDataTypeNameResolver))
                return m_DataTypeNameResolver ?? (m_DataTypeNameResolver = new DataTypeNameResolver());
            if(serviceType == typeof(Siemens.Automation.ObjectFrame.Extensions.ITagService))
                return m_DlcManager.Load("Siemens.Automation.DomainServices.TagService") as Siemens.Automation.ObjectFrame.Extensions.ITagService;
            if(serviceType == typeof(IStructureItemParserService))
                return new StructureItemParserService(this);
            if(serviceType == typeof(IClientInterfaceListHandlerService))
                return new ClientInterfaceListHandlerService(this);
            if(serviceType == typeof(ILocalDataValidatorService))
                return new LocalDataValidatorService(this);
            if(serviceType == typeof(INodeDatabaseService))
                return new NodeDatabaseService(this);

            // the services below work on the OPC UA service, which registers itself on creation
            IOpcUaService opcUaService = m_ServiceMap.TryGetValue(typeof(IOpcUaService), out object registered) ? registered as IOpcUaService : null;
            // Without a registered OPC UA service, none of the following types can be built, and
            // null is returned for them and for any unknown type.
            if(opcUaService == null)
                return null;
            if(serviceType == typeof(IListNodeFactoryService))
                return new ListNodeFactoryService(opcUaService);
            // The working context is passed only when the registered service is the concrete
            // OpcUaService; otherwise null is passed.
            if(serviceType == typeof(IServerInterfaceConsistencyCheckService))
                return new ServerInterfaceConsistencyCheckService(opcUaService, (opcUaService as OpcUaService)?.WorkingContext);
            if(serviceType == typeof(ILocalDataTrackingListService))
                return new LocalDataTrackingListService(opcUaService);
            if(serviceType == typeof(ITreeNodeHandlerService))
                return new TreeNodeHandlerService(opcUaService);
            if(serviceType == typeof(INodeSelectionProviderService))
                return new NodeSelectionProviderService();
            if(serviceType == typeof(IClientConsistencyCheckService))
                return new ClientInterfaceConsistencyCheckService(opcUaService as IServiceProvider, (opcUaService as OpcUaService)?.WorkingContext);
            // The name service is loaded through the OPC UA service's working context. Any null on
            // that chain, or a result that is not an INameService, gives RenamingService a null
            // argument.
            if(serviceType == typeof(IRenamingService))
                return new RenamingService((opcUaService as OpcUaService)?.WorkingContext?.DlcManager?.Load("Siemens.Automation.ObjectFrame.NameService.UniqueNameService") as Siemens.Automation.ObjectFrame.NameService.INameService);
            return null;
        }

        #endregion
    }
}

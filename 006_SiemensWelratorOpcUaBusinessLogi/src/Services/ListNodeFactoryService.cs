/*
 * Builds node services for one configuration id at a time and caches them in a concurrent
 * dictionary keyed by service type and configuration id. Each pair keeps one instance until Forget
 * drops every entry of that id. Typed callers pass the id explicitly. The IServiceProvider entry
 * point uses the id last given to SetConfigurationId; until one is set, every answer it gives is
 * null.
 */
using System;
using System.Collections.Concurrent;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Creates the node services of one configuration object (interface) and keeps one of each kind
    /// per configuration. Asked as a service provider it answers for the configuration set last.
    /// </summary>
    internal class ListNodeFactoryService : IListNodeFactoryService, IServiceProvider
    {
        private readonly IOpcUaService m_OpcUaService;
        /// <summary>
        /// Example keys: (typeof(IListNodeService), "A") and (typeof(IListNodeService), "B") are
        /// separate entries, so two configurations never share a node service.
        /// </summary>
        private readonly ConcurrentDictionary<Tuple<Type, string>, object> m_Services = new ConcurrentDictionary<Tuple<Type, string>, object>();
        private string m_ConfigurationId;

        internal ListNodeFactoryService(IOpcUaService opcUaService)
        {
            // A null OPC UA service is rejected here, since every created service receives it.
            m_OpcUaService = opcUaService ?? throw new ArgumentNullException(nameof(opcUaService));
        }

        public void SetConfigurationId(string id)
        {
            m_ConfigurationId = id;
        }

        public T GetService<T>(string configurationId) where T : class
        {
            return GetService(typeof(T), configurationId) as T;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType, m_ConfigurationId);
        }

        /// <summary>forgets the services of a configuration (it was deleted or reloaded)</summary>
        internal void Forget(string configurationId)
        {
            // Every service type cached for the id is removed, so the next request for that id
            // builds fresh instances.
            foreach (var key in m_Services.Keys)
            {
                if (key.Item2 == configurationId)
                {
                    m_Services.TryRemove(key, out _);
                }
            }
        }

        private object GetService(Type serviceType, string configurationId)
        {
            // A null type or a null or empty id yields null, and nothing is cached.
            if (serviceType == null || string.IsNullOrEmpty(configurationId))
            {
                return null;
            }
            var key = Tuple.Create(serviceType, configurationId);
            if (m_Services.TryGetValue(key, out object existing))
            {
                return existing;
            }
            // Create runs outside the dictionary. If another thread stored an instance for the
            // same key in between, GetOrAdd returns that stored one and the new one is dropped, so
            // callers still share a single instance. A null from Create is returned without
            // caching.
            object created = Create(serviceType, configurationId);
            return created == null ? null : m_Services.GetOrAdd(key, created);
        }

        private object Create(Type serviceType, string configurationId)
        {
            if (serviceType == typeof(ITreeNodeService))
                return new TreeNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IListNodeService))
                return new ListNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(ISimaticListNodeService))
                return new SimaticListNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(ICommonListNodeService))
                return new CommonListNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IServerInterfaceListNodeService))
                return new ServerInterfaceListNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IServerListNodeService))
                return new ServerListNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IServerConsistencyCheckService))
                return new ServerConsistencyCheckService(configurationId, m_OpcUaService, (m_OpcUaService as OpcUaService)?.WorkingContext);
            if (serviceType == typeof(ISimaticConsistencyCheckService))
                return new WelratorConsistencyCheckService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IServerInterfaceService))
                return new ServerInterfaceService(configurationId, m_OpcUaService);
            if (serviceType == typeof(IDragDropNodeService))
                return new DragDropNodeService(configurationId, m_OpcUaService);
            if (serviceType == typeof(ITreeNodeService))
                return new TreeNodeService(configurationId, m_OpcUaService);
            // Unlike the others, the copy-paste service is built without the configuration id,
            // though it is still cached per id.
            if (serviceType == typeof(ICopyPasteListNodeService))
                return new CopyPasteListNodeService(m_OpcUaService);
            if (serviceType == typeof(INodeAttributeWriterService))
                return new NodeAttributeWriterService(configurationId, m_OpcUaService);
            return null;
        }
    }
}

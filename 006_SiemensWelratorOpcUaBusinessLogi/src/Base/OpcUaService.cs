/*
 * Hands out one data handler per client or server configuration object of a working context, and
 * keeps a list of subscribers for each configuration id. A handler is created on the first request
 * for its id, from the kind of object the navigation service finds for that id, and is then
 * reused. The constructor registers the service, a subscriber management service over the same
 * subscription map, and the handler map with the given factory. Unsubscribe drops an id's list
 * once its last subscriber leaves, and RemoveDataHandler forgets a handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  /// <summary>
  /// The OPC UA service of one working context: owns the service factory, creates one data handler
  /// per configuration object (client or server interface) on first request and keeps the
  /// subscribers of each configuration object.
  /// </summary>
  internal class OpcUaService : IOpcUaService, IServiceProvider
  {
    // the data handlers by configuration id; the factory serves this map for IDataHandler (the list-handler service reads it there)
    private readonly Dictionary<string, IDataHandler> m_DataHandlers = new Dictionary<string, IDataHandler>();
    /// <summary>
    /// Subscriber lists by configuration id, shared with the subscriber management service; each
    /// list is guarded by locking the list itself, not the dictionary.
    /// </summary>
    private readonly ConcurrentDictionary<string, List<ISubscriber>> m_Subscriptions = new ConcurrentDictionary<string, List<ISubscriber>>();
    private readonly IWorkingContext m_WorkingContext;

    internal OpcUaService(ServiceFactory serviceFactory, IWorkingContext workingContext)
    {
      // A null factory fails here, before anything is registered with it.
      ServiceFactory = serviceFactory ?? throw new ArgumentNullException(nameof(serviceFactory));
      m_WorkingContext = workingContext;
      // Services resolved through the factory can reach this instance and the two shared maps from
      // these registrations.
      serviceFactory.AddService<IOpcUaService>(this);
      serviceFactory.AddService<ISubscriberManagementService>(new SubscriberManagementService(m_Subscriptions, serviceFactory));
      serviceFactory.AddService<IDataHandler>(m_DataHandlers);
    }

    /// <inheritdoc/>
    public IServiceFactory ServiceFactory { get; }

    /// <summary>the working context the service was created in</summary>
    internal IWorkingContext WorkingContext => m_WorkingContext;

    /// <inheritdoc/>
    public IDataHandler Subscribe(ISubscriber subscriber, string configurationCoreObjectId)
    {
      IDataHandler handler = GetDataHandler(configurationCoreObjectId);
      // An empty or unknown id returns null before GetOrAdd, which would throw on a null key; a
      // null subscriber still gets the handler but is not recorded.
      if (handler == null || subscriber == null)
      {
        return handler;
      }
      List<ISubscriber> subscribers = m_Subscriptions.GetOrAdd(configurationCoreObjectId, _ => new List<ISubscriber>());
      lock (subscribers)
      {
        // Subscribing the same subscriber twice keeps one entry, so a single Unsubscribe removes
        // it.
        if (!subscribers.Contains(subscriber))
        {
          subscribers.Add(subscriber);
        }
      }
      return handler;
    }

    /// <inheritdoc/>
    public IDataHandler FindDataHandler(string configurationCoreObjectId)
    {
      if (string.IsNullOrEmpty(configurationCoreObjectId))
      {
        return null;
      }
      // A miss falls through to GetDataHandler, so finding also creates the handler when the id
      // names a client or server configuration.
      return m_DataHandlers.TryGetValue(configurationCoreObjectId, out IDataHandler handler) ? handler : GetDataHandler(configurationCoreObjectId);
    }

    /// <inheritdoc/>
    public IDataHandler GetDataHandler(string configurationCoreObjectId)
    {
      if (string.IsNullOrEmpty(configurationCoreObjectId))
      {
        return null;
      }
      // For ids already handled, the handler is returned without taking the lock.
      if (m_DataHandlers.TryGetValue(configurationCoreObjectId, out IDataHandler existing))
      {
        return existing;
      }
      // Built outside the lock. If another caller stored a handler for the id meanwhile, that one
      // is returned and this one is dropped, so callers share one handler per id.
      IDataHandler created = CreateDataHandler(configurationCoreObjectId);
      if (created == null)
      {
        return null;
      }
      lock (m_DataHandlers)
      {
        if (!m_DataHandlers.TryGetValue(configurationCoreObjectId, out existing))
        {
          m_DataHandlers[configurationCoreObjectId] = existing = created;
        }
        return existing;
      }
    }

    /// <inheritdoc/>
    public void Unsubscribe(ISubscriber subscriber, string configurationCoreObjectId)
    {
      // TryGetValue would throw on a null key, so a null id returns early, as does an id with no
      // subscribers.
      if (configurationCoreObjectId == null || !m_Subscriptions.TryGetValue(configurationCoreObjectId, out List<ISubscriber> subscribers))
      {
        return;
      }
      lock (subscribers)
      {
        subscribers.Remove(subscriber);
        // The emptied list is removed while still locked, so the next Subscribe for the id starts
        // a new list.
        if (subscribers.Count == 0)
        {
          m_Subscriptions.TryRemove(configurationCoreObjectId, out _);
        }
      }
    }

    /// <summary>forgets the data handler of a configuration object (the object was deleted)</summary>
    internal void RemoveDataHandler(string configurationCoreObjectId)
    {
      // The handler is only forgotten, not disposed; the next request for the id creates a new one
      // if the object still exists.
      if (configurationCoreObjectId != null)
      {
        m_DataHandlers.Remove(configurationCoreObjectId);
      }
    }

    /// <summary>the service itself, the factory, or what the factory provides</summary>
    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(IOpcUaService) || serviceType == typeof(OpcUaService))
      {
        return this;
      }
      return ((IServiceProvider)ServiceFactory).GetService(serviceType);
    }

    /// <summary>a service of the factory by type</summary>
    public T GetService<T>() where T : class => GetService(typeof(T)) as T;

    /// <summary>
    /// Returns null when the navigation service is missing, the id names no object, or the object
    /// is neither a client nor a server configuration. The client check comes first. For example, a
    /// server configuration id gets a ServerConfigurationDataHandler whose adapter also receives
    /// the list node factory service.
    /// </summary>
    private IDataHandler CreateDataHandler(string configurationCoreObjectId)
    {
      var navigation = ServiceFactory.GetService<IObjectFrameNavigationService>();
      ICoreObject configuration = navigation?.LookupCoreObject(configurationCoreObjectId);
      if (configuration == null)
      {
        return null;
      }
      var commandHelper = ServiceFactory.GetService<ICommandHelper>();
      var multiUserHelper = ServiceFactory.GetService<MultiUserHelper>();
      if (configuration.IsTypeOf(typeof(OpcUaClientConfigurationData)))
      {
        return new ClientConfigurationDataHandler(ServiceFactory,
          new ConfigurationObjectAdapter(navigation, commandHelper, configurationCoreObjectId, multiUserHelper));
      }
      if (configuration.IsTypeOf(typeof(OpcUaServerConfigurationData)))
      {
        return new ServerConfigurationDataHandler(ServiceFactory,
          new ServerConfigurationObjectAdapter(navigation, commandHelper, configurationCoreObjectId, multiUserHelper,
            ServiceFactory.GetService<IListNodeFactoryService>()));
      }
      return null;
    }
  }
}

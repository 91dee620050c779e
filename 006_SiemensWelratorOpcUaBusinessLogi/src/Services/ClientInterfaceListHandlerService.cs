/*
 * Keeps the interface list handlers of OPC UA client configurations in step with their
 * object-frame core objects, and answers lookups over those handlers. The data handlers come from
 * the service factory as a dictionary. Each handler lookup walks the client configuration data
 * handlers in that dictionary, then each one's map of list type to handler lists, then each list
 * handler, matching on core object id, handler id or name. ChangeAttributes re-reads a list's
 * nodes, Restore re-adds a list handler that has vanished, and Remove drops a handler once its
 * core object no longer resolves. Type checks compare the runtime type's full name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Environment;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.Online;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services;

internal class ClientInterfaceListHandlerService : IClientInterfaceListHandlerService
{
    /// <summary>
    /// Source of both the object frame navigation service and the data handler dictionary. The
    /// dictionary is only reachable when this is the concrete ServiceFactory.
    /// </summary>
    private readonly IServiceFactory m_ServiceFactory;

    public ClientInterfaceListHandlerService(IServiceFactory serviceFactory)
    {
        m_ServiceFactory = serviceFactory;
    }

    /// <summary>
    /// Does nothing unless the id resolves to an OPC UA list core object that already has a
    /// handler. The handler is emptied first and then refilled from the configuration through
    /// ReadNodes.
    /// </summary>
    void IClientInterfaceListHandlerService.ChangeAttributes(string objectId)
    {
        var coreObject = GetCoreObject(objectId);
        if (coreObject == null)
        {
            return;
        }

        if (!IsCoreObjectTypeOfOpcUaList(coreObject))
        {
            return;
        }

        var interfaceListHandler = FindClientInterfaceListHandler(objectId, out _);
        if (interfaceListHandler == null)
        {
            return;
        }

        interfaceListHandler.Clear();

        ReadNodes(interfaceListHandler);
    }

    void IClientInterfaceListHandlerService.Restore(string objectId)
    {
        var coreObject = GetCoreObject(objectId);
        if (coreObject == null)
        {
            return;
        }

        if (!IsCoreObjectTypeOfOpcUaList(coreObject))
        {
            return;
        }

        // Restore acts only when the list core object exists but no handler is registered for it.
        if (FindClientInterfaceListHandler(objectId, out _) != null)
        {
            // nothing to do
            return;
        }

        // If user delete e.g. nodeList. We must recreate the clientInterfaceListHandler because we don`t get update events for recreate. We get only an event for adding list.
        var opcUaClientConfig = FindOpcUaClientConfig(coreObject);
        if (opcUaClientConfig == null)
        {
            // nothing to do
            return;
        }

        // The owning configuration handler is matched by the configuration core object's Id
        // rendered as a string.
        var configurationDataHandler = FindConfigurationDataHandler(opcUaClientConfig.Id.ToString());
        if (configurationDataHandler == null)
        {
            return;
        }

        // Unknown subtypes fall back to Method. The new list is added with an empty name, and
        // nothing is added if the configuration has no lists handler.
        var handlerType = GetNodeListType(coreObject.GetSubType());
        configurationDataHandler.GetClientInterfaceListsHandler()?.AddList(handlerType, objectId, "");
    }

    void IClientInterfaceListHandlerService.Remove(string objectId)
    {
        var coreObject = GetCoreObject(objectId);
        if (coreObject != null)
        {
            // nothing to do. When user renamed a list, then we must not delete it.
            return;
        }

        // The out value is the list that contained the match, and the handler is removed from that
        // list.
        var clientInterfaceListHandler = FindClientInterfaceListHandler(objectId, out var handler);
        if (clientInterfaceListHandler != null)
        {
            handler?.Remove(clientInterfaceListHandler);
        }
    }

    /// <summary>
    /// Returns the first match across configurations in dictionary order. Returns null when no
    /// dictionary is available or no list carries that core object id.
    /// </summary>
    IInterfaceListHandler IClientInterfaceListHandlerService.GetClientInterfaceListHandler(string coreObjectId)
    {
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return null;
        }

        foreach (var clientConfigurationDataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            var clientListsHandler = clientConfigurationDataHandler.GetClientInterfaceListsHandler();
            if (TryGetListByCoreObjectId(coreObjectId, clientListsHandler, out var clientInterfaceListHandler))
            {
                return clientInterfaceListHandler;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the key of the type group that holds a handler with this Id, not the handler itself.
    /// SingleOrDefault throws InvalidOperationException if two handlers in one group share the Id.
    /// </summary>
    string IClientInterfaceListHandlerService.GetClientInterfaceListTypeById(string listHandlerId)
    {
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return null;
        }

        foreach (var clientConfigurationDataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            foreach (var handlers in clientConfigurationDataHandler.GetClientInterfaceListsHandler()
                         .GetClientInterfaceHandlers)
            {
                var foundedHandler =
                    handlers.Value.SingleOrDefault(listHandler => listHandler.Id.Equals(listHandlerId));
                if (foundedHandler != null)
                {
                    return handlers.Key;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Name clash check: true if some other handler in the same configuration as the given handler
    /// has an equal name, ignoring case. The configuration is found through the given handler's
    /// core object id, so that handler must already be registered, otherwise the result is false.
    /// </summary>
    bool IClientInterfaceListHandlerService.FindClientInterfaceListHandler(string clientInterfaceName, IInterfaceListHandler handler)
    {
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return false;
        }

        if (!TryGetHandlerByCoreObjectId(handler.CoreObjectId, out var clientConfigurationDataHandler))
        {
            return false;
        }

        var configurationName = clientConfigurationDataHandler.GetConfigurationName();

        foreach (var clientInterfaceListHandlers in clientConfigurationDataHandler.GetClientInterfaceListsHandler()
                     .GetClientInterfaceHandlers.Values)
        {
            // Example: the given handler is named "Read1" and another list in the configuration is
            // named "READ1" with a different core object id, so the result is true. The handler's
            // own entry never counts, because it shares the core object id.
            if (clientInterfaceListHandlers.Any(h => HandlerValidation(h, handler, clientInterfaceName)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first handler whose CoreObjectId equals the id, searching every configuration.
    /// An empty or null id yields false. Reaching a configuration without a lists handler ends the
    /// search with false.
    /// </summary>
    bool IClientInterfaceListHandlerService.TryGetListByCoreObjectId(string coreObjectId, out IInterfaceListHandler clientInterfaceListHandler)
    {
        clientInterfaceListHandler = null;
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(coreObjectId))
        {
            return false;
        }

        foreach (var clientConfigurationDataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            var clientListsHandler = clientConfigurationDataHandler.GetClientInterfaceListsHandler();
            if (clientListsHandler == null)
            {
                return false;
            }

            foreach (var kvp in clientListsHandler.GetClientInterfaceHandlers)
            {
                foreach (var listHandler in kvp.Value.Where(
                             listHandler => listHandler.CoreObjectId == coreObjectId))
                {
                    clientInterfaceListHandler = listHandler;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Finds the configuration that owns a core object id. A type group counts only when exactly
    /// one handler in it has that id. A group with two matches is passed over, and the search goes
    /// on to the next group.
    /// </summary>
    private bool TryGetHandlerByCoreObjectId(string coreObjectId, out IClientConfigurationDataHandler clientConfigurationDataHandler)
    {
        clientConfigurationDataHandler = null;
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(coreObjectId))
        {
            return false;
        }

        foreach (var dataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            var clientListsHandler = dataHandler.GetClientInterfaceListsHandler();
            if (clientListsHandler == null)
            {
                return false;
            }

            foreach (var kvp in clientListsHandler.GetClientInterfaceHandlers)
            {
                var handlers = kvp.Value.Where(
                    lh => lh.CoreObjectId == coreObjectId).ToList();

                if (handlers.Count == 1)
                {
                    clientConfigurationDataHandler = dataHandler;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Each call builds a new factory bound to the given configuration and sharing this service's
    /// factory.
    /// </summary>
    IClientInterfaceListHandlerFactory IClientInterfaceListHandlerService.CreateClientInterfaceListHandlerFactory(IClientConfigurationDataHandler configurationDataHandler)
    {
        return new ClientInterfaceListHandlerFactory(configurationDataHandler, m_ServiceFactory);
    }

    /// <summary>
    /// Compares the configuration's core object id as a string, with ordinal equality.
    /// </summary>
    private IClientConfigurationDataHandler FindConfigurationDataHandler(string coreObjectId)
    {
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return null;
        }

        foreach (var dataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            if (dataHandler.GetConfigurationCoreObjectId() == coreObjectId)
            {
                return dataHandler;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first handler with the core object id, plus the list holding it for use by
    /// Remove. Both are null when nothing matches or no dictionary exists.
    /// </summary>
    private IInterfaceListHandler FindClientInterfaceListHandler(string coreObjectId, out List<IInterfaceListHandler> listOfClientInterfaceListHandlers)
    {
        listOfClientInterfaceListHandlers = null;
        var dataHandlers = GetDataHandlers();
        if (dataHandlers == null)
        {
            return null;
        }

        foreach (var dataHandler in dataHandlers.Values.OfType<IClientConfigurationDataHandler>())
        {
            foreach (var clientInterfaceListHandlers in dataHandler.GetClientInterfaceListsHandler().GetClientInterfaceHandlers)
            {
                var interfaceListHandlers = clientInterfaceListHandlers.Value;
                foreach (var interfaceListHandler in interfaceListHandlers)
                {
                    if (interfaceListHandler.CoreObjectId != coreObjectId)
                    {
                        continue;
                    }

                    listOfClientInterfaceListHandlers = interfaceListHandlers;
                    return interfaceListHandler;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as the public TryGetListByCoreObjectId, but limited to one lists handler. Used
    /// per configuration by GetClientInterfaceListHandler.
    /// </summary>
    private bool TryGetListByCoreObjectId(string coreObjectId,
        IClientInterfaceListsHandler clientListsHandler, out IInterfaceListHandler clientInterfaceListHandler)
    {
        clientInterfaceListHandler = null;
        if (string.IsNullOrEmpty(coreObjectId))
        {
            return false;
        }

        if (clientListsHandler == null)
        {
            return false;
        }

        foreach (var kvp in clientListsHandler.GetClientInterfaceHandlers)
        {
            foreach (var listHandler in kvp.Value.Where(
                         listHandler => listHandler.CoreObjectId == coreObjectId))
            {
                clientInterfaceListHandler = listHandler;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Like TryGetListByCoreObjectId, but matches on the handler's Id instead of its core object
    /// id.
    /// </summary>
    private bool TryGet(string listHandlerId,
        IClientInterfaceListsHandler clientListsHandler, out IInterfaceListHandler clientInterfaceListHandler)
    {
        clientInterfaceListHandler = null;
        if (string.IsNullOrEmpty(listHandlerId))
        {
            return false;
        }

        if (clientListsHandler == null)
        {
            return false;
        }

        foreach (var kvp in clientListsHandler.GetClientInterfaceHandlers)
        {
            foreach (var listHandler in kvp.Value.Where(
                         listHandler => listHandler.Id == listHandlerId))
            {
                clientInterfaceListHandler = listHandler;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Maps an object-frame subtype to a list type. Any subtype other than read or write, including
    /// unknown ones, yields Method.
    /// </summary>
    private ClientInterfaceListTypes.Types GetNodeListType(string subType)
    {
        return subType switch
        {
            "OpcUa.ClientReadList" => ClientInterfaceListTypes.Types.Read,
            "OpcUa.ClientWriteList" => ClientInterfaceListTypes.Types.Write,
            "OpcUa.ClientMethodList" => ClientInterfaceListTypes.Types.Method,
            _ => ClientInterfaceListTypes.Types.Method
        };
    }

    /// <summary>
    /// Compares the exact runtime type name, so any other implementation class, a subclass
    /// included, fails the check.
    /// </summary>
    private static bool IsCoreObjectTypeOfOpcUaList(ICoreObject coreObject)
    {
        return coreObject.GetType().FullName.Equals("PE.Siemens.Welrator.OpcUa.Model.OpcUaListDataImplementation");
    }

    /// <summary>
    /// Starts with the object itself and climbs GetParent until a client configuration object is
    /// found. Returns null if the chain ends at a root without one.
    /// </summary>
    private static ICoreObject FindOpcUaClientConfig(ICoreObject coreObject)
    {
        if (coreObject == null)
        {
            return null;
        }

        var current = coreObject;
        while (current != null)
        {
            if (current.GetType().FullName.Equals("PE.Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationDataImplementation"))
            {
                return current;
            }

            current = current.GetParent();
        }

        return null;
    }

    /// <summary>
    /// Skips reading when the navigation service is unavailable. A fresh reader is built for each
    /// call.
    /// </summary>
    private void ReadNodes(IInterfaceListHandler listHandler)
    {
        var objectFrameNavigation = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
        if (objectFrameNavigation == null)
        {
            return;
        }

        IClientConfigurationDataReader configurationDataReader = new ConfigurationDataReader(objectFrameNavigation);
        configurationDataReader.ReadNodes(listHandler);
    }

    /// <summary>
    /// Yields null when the navigation service is missing. Callers treat a null result as an object
    /// that no longer exists.
    /// </summary>
    private ICoreObject GetCoreObject(string coreObjectId)
    {
        var objectFrameNavigation = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
        return objectFrameNavigation?.LookupCoreObject(coreObjectId);
    }

    /// <summary>
    /// Returns null unless the factory is a ServiceFactory and the registered IDataHandler service
    /// is exactly this dictionary type. Every caller treats null as nothing found.
    /// </summary>
    private Dictionary<string, IDataHandler> GetDataHandlers()
    {
        if (m_ServiceFactory is ServiceFactory serviceFactory)
        {
            return serviceFactory.GetService(typeof(IDataHandler)) as Dictionary<string, IDataHandler>;
        }

        return null;
    }

    /// <summary>
    /// True only for a handler with a different core object id whose name matches. Both names are
    /// upper-cased with the invariant culture and then compared ignoring case in the current
    /// culture. For example, "valve" and "VALVE" both become "VALVE" and match.
    /// </summary>
    private static bool HandlerValidation(IInterfaceListHandler current, IInterfaceListHandler user, string name)
    {
        return current.CoreObjectId != user.CoreObjectId && string.Equals(current.Name.ToUpper(CultureInfo.InvariantCulture), name.ToUpper(CultureInfo.InvariantCulture),
            StringComparison.CurrentCultureIgnoreCase);
    }
}

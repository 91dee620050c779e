/*
 * Loads an OPC UA server interface from nodeset XML, read either from a chosen file or from the
 * stream that the client configuration data handler keeps, and turns its root instances into
 * UaDataNode objects for the interface list. A file import parses the XML and wraps each root
 * instance with the shared node set. It then clears the server interface lists, rebuilds the nodes
 * through the client interface list handler factory, and sends an import notification. Reading the
 * stored stream instead builds an interface list handler, tagged with the id of the first child
 * whose name contains the associated server text. Each parse sets the node set's display locale
 * from the project language or from the UI culture.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal partial class ServerInterfaceService : ListNodeServiceBase, IServerInterfaceService
    {
        /// <summary>
        /// Name fragment that marks a child of the configuration core object as the server
        /// interface entry; it is matched with a substring test, not an equality test.
        /// </summary>
        private static string AssociatedServer { get; } = "Associated Server";
        private static string UaNodeSetKey { get; } = "UaNodeSet";
        /// <summary>
        /// Dictionary key for the list of UaDataNode roots that the readers return;
        /// ImportCommonNodeSet only accepts input that carries this key.
        /// </summary>
        private static string UaDataNodeKey { get; }= "UaDataNodeSets";
        /// <summary>
        /// Key for the interface list handlers, used both to clear them and to look them up in the
        /// lists handler.
        /// </summary>
        private const string s_Interface = "Interface";
        /// <summary>
        /// Dictionary key under which ReadInterfaceListByStream stores the IInterfaceListHandler it
        /// builds.
        /// </summary>
        private static string InterfaceListKey { get; } = "InterfaceList";

        /// <summary>
        /// Resolved once in the constructor, so it is null when the service factory is null; every
        /// use goes through a null-conditional call.
        /// </summary>
        private readonly IOpcUaClientInterfaceNotificationService m_InterfaceNotificationService;

        /// <summary>
        /// Holds the node set from the last successful file parse and is overwritten by each one;
        /// stream reads leave it unchanged.
        /// </summary>
        private UaNodeSet UaNodeSet { get; set; }

        public string ConfigurationObjectId { get; set; }

        public ServerInterfaceService(
            string configurationObjectId,
            IOpcUaService opcUaService)
          : base(configurationObjectId, opcUaService)
        {
            this.ConfigurationObjectId = configurationObjectId;
            // A missing factory leaves the notification service null, and imports then run without
            // sending notifications.
            this.m_InterfaceNotificationService = this.m_ServiceFactory?.GetService<IOpcUaClientInterfaceNotificationService>();
        }

        /// <summary>
        /// Node factory handed to the createNewNode callbacks: it wraps the instance with its model
        /// and registers the node on the server client interface before returning it.
        /// </summary>
        public UaDataNode CreateNewNode(UaNodeSet uaModel, UaInstance uaNode)
        {
            IClientInterfaceListHandlerFactory factory = m_ClientInterfaceListHandlerFactory;
            UaDataNode node = new UaDataNode(uaModel, uaNode);
            factory.TryAddNodeToServerClientInterface(node);
            return node;
        }

        /// <summary>
        /// Runs the list-returning import and only calls the callback when no parse error was
        /// reported. The callback receives the nodes, ClearClientInterfaceListHandler and
        /// CreateNewNode. The nodes can be null even without an error, for example when no stream
        /// data or no roots were found. Returns null on success.
        /// </summary>
        public UaNodeSet.ErrorInformation ImportInterface(string fileName, Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode, ICancelable cancelable)
        {
            // Registration runs here and again inside the overload called below, so it happens
            // twice per call.
            RegisterServerInterfaceForUndoRedoEvents();
            UaNodeSet.ErrorInformation errorInfo;
            List<UaDataNode> nodes = ImportInterface(fileName, cancelable, out errorInfo);
            if (errorInfo != null)
            {
                return errorInfo;
            }
            createNewNode?.Invoke(nodes, ClearClientInterfaceListHandler, CreateNewNode);
            return null;
        }

        /// <summary>
        /// Returns null in three cases: a parse error, a missing result, or a result without root
        /// nodes. The first two send a notification carrying no nodes, while the third returns
        /// silently. On success the rebuilt nodes are sent in a notification and then returned.
        /// </summary>
        public List<UaDataNode> ImportInterface(string fileName, ICancelable cancelable, out UaNodeSet.ErrorInformation errorInfo)
        {
            RegisterServerInterfaceForUndoRedoEvents();
            Dictionary<string, object> result = ReadInterfaceList(fileName, cancelable, out errorInfo);
            if (errorInfo != null)
            {
                SendNotification(null, errorInfo, fileName);
                return null;
            }
            if (result == null)
            {
                SendNotification(null, null, fileName);
                return null;
            }
            // A file with zero root instances yields only the node set key from
            // ReadInterfaceListByFile, so it ends here with no notification.
            if (!result.ContainsKey(UaDataNodeKey))
            {
                return null;
            }
            List<UaDataNode> nodes = ImportCommonNodeSet(result);
            SendNotification(nodes, null, fileName);
            return nodes;
        }

        /// <summary>
        /// Wraps nodes obtained online under the data node key so they go through the same
        /// clear-and-rebuild path as a file import.
        /// </summary>
        public List<UaDataNode> ImportOnlineInterface(List<UaDataNode> uaDataNodes)
        {
            return ImportCommonNodeSet(new Dictionary<string, object> { { UaDataNodeKey, uaDataNodes } });
        }

        /// <summary>
        /// Returns null when no stream exists, when parsing fails (the error dictionary has no
        /// handler key), or when no roots were found. Otherwise it stamps the handler with the
        /// associated server's object id, which is an empty string if none is found.
        /// </summary>
        public IInterfaceListHandler ReadInterfacelist()
        {
            RegisterServerInterfaceForUndoRedoEvents();
            Dictionary<string, object> result = ReadInterfaceListByStream();
            if (result == null)
            {
                return null;
            }
            IInterfaceListHandler handler = null;
            if (result.ContainsKey(InterfaceListKey))
            {
                handler = result[InterfaceListKey] as IInterfaceListHandler;
            }
            if (handler == null)
            {
                return null;
            }
            handler.CoreObjectId = GetCoreObjectIdForServerInterface();
            return handler;
        }

        public IInterfaceListHandler ReadInterfacelist(out object list)
        {
            // When an interface list already exists, it is returned through list and the method
            // returns null; only when none exists is the stored stream parsed again.
            return HasInterfaceList(out list) ? null : ReadInterfacelist();
        }
        /// <summary>
        /// A null or empty id list does nothing. Apart from that check, the ids' values are not
        /// read: the grid is rebuilt from the stored stream.
        /// </summary>
        public void UndoRedo(List<string> configIds, Action emptyGrid, Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode)
        {
            if (configIds == null)
            {
                return;
            }
            if (configIds.Count == 0)
            {
                return;
            }
            Dictionary<string, object> result = ReadInterfaceListByStream();
            if (result == null)
            {
                // With no stored interface stream the grid is emptied, while a missing handler
                // below returns without touching the grid.
                emptyGrid?.Invoke();
                return;
            }
            IInterfaceListHandler handler = null;
            if (result.ContainsKey(InterfaceListKey))
            {
                handler = result[InterfaceListKey] as IInterfaceListHandler;
            }
            if (handler == null)
            {
                return;
            }
            // Keeps only the list entries that are UaDataNode instances before they are rebuilt.
            List<UaDataNode> nodes = (from object n in handler.GetListNodes()
                                                    where n is UaDataNode
                                                    select n as UaDataNode).ToList();
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                { UaDataNodeKey, nodes }
            };
            createNewNode?.Invoke(ImportCommonNodeSet(data), ClearClientInterfaceListHandler, CreateNewNode);
        }
        /// <summary>
        /// Applies the current display culture to an interface list that has already been read.
        /// </summary>
        public void SetCultureInfo()
        {
            IInterfaceListHandler handler = ReadInterfaceListHandler();
            List<UaDataNode> nodes = (handler?.GetListNodes())?.OfType<UaDataNode>().ToList();
            if (nodes == null)
            {
                return;
            }
            if (nodes.Count == 0)
            {
                return;
            }
            string culture = GetCultureUiInfo();
            // Only the first node's node set is updated; the nodes created in this class from a
            // single parse all share one node set.
            if (nodes[0]?.UaNodeSet is UaNodeSet nodeSet)
            {
                nodeSet.DisplayLocale = culture;
            }
        }

        /// <summary>
        /// Clears the client side list.
        /// </summary>
        public void ClearClientInterfaceListHandler()
        {
            // Clears the returned list in place, so the effect depends on the factory handing out
            // its own list rather than a copy.
            List<IInterfaceListHandler> handlers = m_ClientInterfaceListHandlerFactory?.GetClientInterfaceListHandlers(s_Interface);
            if (handlers == null)
            {
                return;
            }
            handlers.Clear();
        }

        private void SendNotification(IReadOnlyCollection<UaDataNode> nodes, UaNodeSet.ErrorInformation error, string fileName)
        {
            m_InterfaceNotificationService?.Notify(new ServerInterfaceImportedNotification(m_ConfigurationObjectId, fileName, nodes, error, false));
        }

        private Dictionary<string, object> ReadInterfaceList(string fileName, ICancelable cancelable, out UaNodeSet.ErrorInformation errorInformation)
        {
            return ReadInterfaceListByFile(fileName, cancelable, out errorInformation);
        }

        /// <summary>
        /// Callers must supply the data node key, because a Dictionary indexer throws on a missing
        /// key. The value must also be a List of UaDataNode, otherwise the method returns null.
        /// Entries that lack a node set or an instance are skipped, so three inputs with one
        /// incomplete entry yield two nodes.
        /// </summary>
        private List<UaDataNode> ImportCommonNodeSet(IReadOnlyDictionary<string, object> result)
        {
            if (!(result?[UaDataNodeKey] is List<UaDataNode> dataNodes))
            {
                return null;
            }
            IServerInterfaceListHandlerFactory factory = new ServerInterfaceListHandlerFactory(m_ClientConfigurationDataHandler, m_OpcUaService);
            // Clears the server interface lists first, so repeated imports replace the earlier
            // nodes instead of adding duplicates.
            factory.GetServerInterfaceListHandlers(s_Interface)?.Clear();
            List<UaDataNode> nodes = new List<UaDataNode>();
            foreach (UaDataNode dataNode in dataNodes)
            {
                if (dataNode?.UaNodeSet is UaNodeSet nodeSet && dataNode.UaInstance is UaInstance instance)
                {
                    // Both arguments have already been checked for null, so a node is always
                    // returned here.
                    UaDataNode node = CreateOpcUaStructure(nodeSet, instance);
                    nodes.Add(node);
                }
            }
            return nodes;
        }
        private UaDataNode CreateOpcUaStructure(UaNodeSet uaModel, UaInstance uaNode)
        {
            if (uaModel == null)
            {
                return null;
            }
            return uaNode != null ? CreateCommonOpcUaStructure(uaModel, uaNode) : null;
        }

        private UaDataNode CreateCommonOpcUaStructure(UaNodeSet uaModel, UaInstance uaNode)
        {
            IClientInterfaceListHandlerFactory factory = m_ClientInterfaceListHandlerFactory;
            UaDataNode node = new UaDataNode(uaModel, uaNode);
            factory.TryAddNodeToServerClientInterface(node);
            return node;
        }

        /// <summary>
        /// On a parse failure it returns the error dictionary and passes the node set's error info
        /// out. It returns null if root lookup gives null. Otherwise the result holds the wrapped
        /// roots under the data node key, or the bare node set under its own key when there are no
        /// roots.
        /// </summary>
        private Dictionary<string, object> ReadInterfaceListByFile(string fileName, ICancelable cancelable, out UaNodeSet.ErrorInformation errorInformation)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            IUaXmlParser parser = UaXmlParserFactory.Create();
            UaXmlParserOptions.ParseFlags parseFlags = UaXmlParserOptions.ParseFlags.ComposeObjects |
                                                       UaXmlParserOptions.ParseFlags.ResolveReferences |
                                                       UaXmlParserOptions.ParseFlags.ComposeOcp;
            long maxNodes = 275000000L;

            // The flags ask the parser to compose objects, resolve references and compose the OCP
            // part.
            if (!parser.ParseFile(fileName, null, parseFlags, maxNodes, cancelable))
            {
                errorInformation = parser.UaNodeSet.ErrorInfo;
                return ErrorDictionary(parser);
            }
            errorInformation = null;
            // Only a successful parse replaces the stored node set, and its display locale is set
            // before any node is built from it.
            UaNodeSet = parser.UaNodeSet;
            UaNodeSet.DisplayLocale = GetCultureUiInfo();
            List<UaInstance> roots = GetRootNodes(parser);
            if (roots == null)
            {
                return null;
            }
            List<UaDataNode> nodes = new List<UaDataNode>();
            if (roots.Any())
            {
                // All root wrappers share the one parsed node set.
                nodes.AddRange(roots.Select(root => new UaDataNode(UaNodeSet, root)));
            }
            if (nodes.Count > 0)
            {
                result.Add(UaDataNodeKey, nodes);
                return result;
            }
            result.Add(UaNodeSetKey, UaNodeSet);
            return result;
        }

        private Dictionary<string, object> ReadInterfaceListByStream()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // The using block disposes the stream on every exit path, including the early null
            // return.
            using (Stream stream = LoadXmlInterfaceFile())
            {
                if (stream == null)
                {
                    return null;
                }
                IUaXmlParser parser = UaXmlParserFactory.Create();
                if (!parser.ParseStream(stream, string.Empty, UaXmlParserOptions.ParseFlags.ComposeObjects | UaXmlParserOptions.ParseFlags.ResolveReferences))
                {
                    return ErrorDictionary(parser);
                }
                // Called only after a successful parse and before the node set is read or its
                // locale set.
                parser.ParseStreamsCompleted();
                parser.UaNodeSet.DisplayLocale = GetCultureUiInfo();
                IInterfaceListHandler handler = CreateClientInterfaceListHandler(parser);
                if (handler == null)
                {
                    // An empty dictionary, not null, signals that parsing succeeded but gave no
                    // handler; ReadInterfacelist then returns null because the handler key is
                    // absent.
                    return result;
                }
                result.Add(InterfaceListKey, handler);
                return result;
            }
        }
        /// <summary>
        /// Falls back to the current UI culture name, such as "en-US", in three cases: the factory
        /// is not a ServiceFactory, no config object is found for the core object id, or the
        /// language service returns no culture. Otherwise it uses the project's current culture
        /// name.
        /// </summary>
        private string GetCultureUiInfo()
        {
            if (!(m_ServiceFactory is ServiceFactory serviceFactory))
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }
            string coreObjectId = m_ClientConfigurationDataHandler?.GetConfigurationCoreObjectId();
            IProjectLanguageService languageService = serviceFactory.GetService(typeof(IProjectLanguageService)) as IProjectLanguageService;
            IConfigObject configObject = languageService?.GetConfigObject(coreObjectId);
            if (configObject == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }
            CultureInfo culture = languageService?.GetCurrentCulture(configObject);
            return culture == null ? CultureInfo.CurrentUICulture.TextInfo.CultureName : culture.Name;
        }

        private static Dictionary<string, object> ErrorDictionary(IUaXmlParser opcParser)
        {
            // The error info sits under a literal key that differs from the other keys used in
            // this class, so callers that look for data or handler keys treat this result as
            // empty.
            return new Dictionary<string, object> { { "ErrorInformation", opcParser.UaNodeSet.ErrorInfo } };
        }

        private void RegisterServerInterfaceForUndoRedoEvents()
        {
            string coreObjectId = m_ClientConfigurationDataHandler?.GetConfigurationCoreObjectId();
            ICoreObjectCollection children = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId)?.GetLinkedObjects(Siemens.Automation.DomainModel.FolderElementData.Children);
            if (children == null)
            {
                return;
            }
            // string.Contains is called on the child name, so a child matches when its name
            // contains "Associated Server"; a child without a name does not match.
            foreach (ICoreObject server in from ICoreObject child in children.OfType<ICoreObject>() where child.GetName()?.Contains(AssociatedServer) == true select child)
            {
                // The return inside the loop means only the first matching child is registered
                // with the client interface notification service.
                m_ClientInterfaceNotificationService?.AddServerInterface(server);
                return;
            }
        }

        private string GetCoreObjectIdForServerInterface()
        {
            string coreObjectId = m_ClientConfigurationDataHandler.GetConfigurationCoreObjectId();
            ICoreObjectCollection children = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId)?.GetLinkedObjects(Siemens.Automation.DomainModel.FolderElementData.Children);
            if (children == null)
            {
                return string.Empty;
            }
            // Same match rule as the undo and redo registration: a child counts when its name
            // contains "Associated Server", and only the first one is used.
            foreach (ICoreObject server in from ICoreObject child in children.OfType<ICoreObject>() where child.GetName()?.Contains(AssociatedServer) == true select child)
            {
                // The matching server is also registered for notifications before its id is
                // returned; when no children or no match exist, an empty string comes back
                // instead.
                m_ClientInterfaceNotificationService?.AddServerInterface(server);
                ObjectId id = server.Id;
                return id.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when there are no roots or when no handler could be created. Otherwise
        /// every root instance is added as a UaDataNode sharing the parser's node set.
        /// </summary>
        private IInterfaceListHandler CreateClientInterfaceListHandler(IUaXmlParser opcParser)
        {
            List<UaInstance> roots = GetRootNodes(opcParser);
            if (roots == null)
            {
                return null;
            }
            if (roots.Count <= 0)
            {
                return null;
            }
            UaNodeSet nodeSet = opcParser.UaNodeSet;
            IInterfaceListHandler handler = CreateInterfaceListHandler(ClientInterfaceListTypes.Types.Interface, m_ConfigurationObjectId);
            if (handler == null)
            {
                return null;
            }
            foreach (UaInstance root in roots)
            {
                handler.AddNode(new UaDataNode(nodeSet, root));
            }
            return handler;
        }

        private Stream LoadXmlInterfaceFile()
        {
            return m_ClientConfigurationDataHandler?.GetXmlClientInterface();
        }

        /// <summary>
        /// Checks, if an interface is already read.
        /// </summary>
        private bool HasInterfaceList(out object list)
        {
            // The out value is set to null first, so every path that returns false leaves list as
            // null.
            list = null;
            IClientInterfaceListsHandler listsHandler = m_ClientConfigurationDataHandler?.GetClientInterfaceListsHandler();
            if (listsHandler == null)
            {
                return false;
            }
            // Bails out unless the lists handler has an entry keyed by the interface key; only
            // then are the handlers fetched through ICommonListNodeService.
            if (listsHandler.GetClientInterfaceHandlers.All(entry => entry.Key != s_Interface))
            {
                return false;
            }
            List<IInterfaceListHandler> handlers = GetClientInterfaceListHandlers(s_Interface);
            if (handlers.Count > 0)
            {
                list = handlers[0];
            }
            return handlers.Count > 0;
        }

        protected List<IInterfaceListHandler> GetClientInterfaceListHandlers(string what)
        {
            return m_ServiceFactory?.GetService<ICommonListNodeService>()?.GetClientInterfaceListHandlers(what);
        }

        /// <summary>
        /// Returns the first handler stored under the interface key, or null when that key is
        /// absent or its list is empty.
        /// </summary>
        private IInterfaceListHandler ReadInterfaceListHandler()
        {
            if (m_ClientConfigurationDataHandler.GetClientInterfaceListsHandler().GetClientInterfaceHandlers.All(entry => entry.Key != s_Interface))
            {
                return null;
            }
            List<IInterfaceListHandler> handlers = GetClientInterfaceListHandlers(s_Interface);
            if (handlers.Count > 0)
            {
                return handlers[0];
            }
            return null;
        }
    }
}

/*
 * Loads, imports and rebuilds the list of OPC UA server interface nodes for one configuration
 * object, and hands the resulting data nodes to caller-supplied callbacks. Nodes come from one of
 * three places: an existing interface list handler found through the server configuration data
 * handler, a new handler built by parsing the stored configuration (ReadInterfaceListByStream), or
 * an XML file (ReadInterfaceListByFile). Both readers return string-keyed dictionaries, and which
 * keys are present tells the caller what was found. A file import runs inside a transaction on the
 * server configuration object that is not recorded for undo. When parsing produced no error, the
 * import stores the file through a command and then notifies listeners. The interface methods pass
 * CreateNewNode to the callbacks, so each node they create is also registered with the interface
 * list handler factory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.UndoRedo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Multiuser.Single;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Implements IServerListNodeService on top of ServerListNodeServiceBase, whose inherited
    /// fields (configuration object id, data handlers, service factory, notification target) are
    /// used throughout. The explicit interface methods are thin wrappers around the protected
    /// readers below.
    /// </summary>
    internal class ServerListNodeService : ServerListNodeServiceBase, IServerListNodeService
    {
        #region Protected member

        /// <summary>
        /// Dictionary keys shared by the readers: UaNodeSetKey holds the parsed node set,
        /// UaDataNodeKey the list of root UaDataServerNode objects, and InterfaceListKey a handler
        /// built from the stored configuration.
        /// </summary>
        protected static string UaNodeSetKey { get; } = "UaNodeSet";
        protected static string UaDataNodeKey { get; } = "UaDataNodeSets";
        protected static string InterfaceListKey { get; } = "InterfaceList";
        /// <summary>
        /// Substring searched for in child object names by GetCoreObjectIdForServerInterface.
        /// </summary>
        protected static string AssociatedServer { get; } = "Associated Server";
        /// <summary>
        /// Set by ReadInterfaceListByFile to the most recently parsed node set, after its filter
        /// and display locale are applied.
        /// </summary>
        protected UaNodeSet UaNodeSet { get; set; }
        /// <summary>
        /// Key under which ErrorDictionary stores the parser's error information; ImportInterface
        /// treats a value under this key as an error.
        /// </summary>
        protected static string ErrorInformationKey { get; } = "ErrorInformation";
        /// <summary>
        /// Key for the extension list found in the parsed file for this configuration object; it is
        /// later passed to the save command.
        /// </summary>
        protected static string PrimaryWelratorExtensionList { get; } = "PrimaryWelratorExtensionList";
        /// <summary>
        /// Kept here as well as passed to the base constructor, because ServerConfigurationReader
        /// and ServerInterfaceListHandlerFactory are created with it.
        /// </summary>
        protected IOpcUaService OpcUaService { get; set; }

        #endregion

        #region Private member

        /// <summary>
        /// Name given to a list created by CreateInterfaceListHandler, and the type string that
        /// ImportCommonNodeSet uses to find the interface lists to clear.
        /// </summary>
        private const string s_Interface = "Interface";

        #endregion
        #region Construct

        public ServerListNodeService(string configurationObjectId, IOpcUaService opcUaService)
            : base(configurationObjectId, opcUaService)
        {
            OpcUaService = opcUaService;
        }
        #endregion

        #region Implementation of IServerListNodeService

        /// <summary>
        /// Returns the first existing interface list handler, or null when HasInterfaceList finds
        /// none; the stored configuration is not read here.
        /// </summary>
        IInterfaceListHandler IServerListNodeService.GetInterfaceHandler()
        {
            return GetInterfaceListHandlerImpl();
        }

        /// <summary>
        /// Imports an XML file and returns its error information. A null result means either that
        /// the import produced nothing (no transaction object, or no dictionary from the reader) or
        /// that it succeeded without errors.
        /// </summary>
        UaNodeSet.ErrorInformation IServerListNodeService.ImportInterface(string fileName, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode, ICancelable cancelable, bool isOpennessCall)
        {
            var importResult = ImportInterface(fileName, cancelable);
            if (importResult == null)
            {
                return null;
            }

            // The callback receives the imported nodes, no completion action, and CreateNewNode as
            // the factory for further nodes. Nodes may be null when the file parsed with errors or
            // had no instance roots.
            createNewNode?.Invoke(importResult.Nodes, null, CreateNewNode);

            // The notification is sent for failed imports too, carrying the error information and
            // the isOpennessCall flag along with the file name and nodes.
            var serverInterfaceUpdateNotification =
                new ServerInterfaceImportedNotification(m_ConfigurationObjectId, fileName, importResult.Nodes, importResult.ErrorInformation, isOpennessCall);
            m_OpcUaServerInterfaceNotification?.Notify(serverInterfaceUpdateNotification);
            return importResult.ErrorInformation;
        }

        /// <summary>
        /// Rebuilds nodes by re-parsing the stored configuration, ignoring any existing handler,
        /// then asks listeners to rebuild. The rebuild notification is sent even when no nodes were
        /// read.
        /// </summary>
        void IServerListNodeService.RefreshInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            var nodes = RefreshInterfaceList();
            if (nodes != null &&
                createNewNode != null)
            {
                createNewNode.Invoke(nodes, null, CreateNewNode);
            }

            m_OpcUaServerInterfaceNotification?.Notify(new RebuildServerInterfaceListNotification());
        }

        /// <summary>
        /// Returns an existing handler found by HasInterfaceList, or null; no handler is created
        /// here.
        /// </summary>
        IInterfaceListHandler IServerListNodeService.TryCreateEmptyListHandler(string configurationObjectId)
        {
            if (!HasInterfaceList(out var interfaceHandler))
            {
                return null;
            }

            return interfaceHandler;
        }

        /// <summary>
        /// True when nodes can be obtained from an existing handler or from the stored
        /// configuration; an empty node list still counts as success.
        /// </summary>
        bool IServerListNodeService.ReadInterfaceListSuccessfull()
        {
            return ReadInterfaceList(out var _) != null;
        }

        /// <summary>
        /// Like RefreshInterfaceList above, except that an existing handler is preferred over
        /// re-parsing the stored configuration.
        /// </summary>
        void IServerListNodeService.ReadInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            var nodes = ReadInterfaceList(out var _);
            if (nodes != null &&
                createNewNode != null)
            {
                createNewNode.Invoke(nodes, null, CreateNewNode);
            }

            m_OpcUaServerInterfaceNotification?.Notify(new RebuildServerInterfaceListNotification());
        }

        /// <summary>
        /// Re-reads the stored configuration after an undo or redo. When no handler results, the
        /// grid is cleared. In both cases listeners get a ModelReinitialized notification with an
        /// empty configuration object id list.
        /// </summary>
        void IServerListNodeService.UndoRedo(Action emptyGrid, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            var configurationObjectIds = new Dictionary<string, object> { { NotificationSet.ConfigurationObjectIds, new List<string>() } };
            var restoreFromUndo = ReadInterfaceListByStream();
            if (restoreFromUndo == null ||
                !restoreFromUndo.ContainsKey(InterfaceListKey))
            {
                emptyGrid?.Invoke();
                m_OpcUaServerInterfaceNotification?.Notify(new UndoRedoServerInterfaceNotification(ModelChangeTypes.ModelReinitialized, configurationObjectIds));
                return;
            }
            IInterfaceListHandler list = null;
            if (restoreFromUndo.ContainsKey(InterfaceListKey))
            {
                list = restoreFromUndo[InterfaceListKey] as IInterfaceListHandler;
            }

            // Nodes are passed on as IDataNode, so any node type the handler returns is kept here,
            // whereas ReadInterfaceList keeps only UaDataServerNode entries.
            var nodes = list?.GetListNodes().OfType<IDataNode>().ToList();
            if (nodes != null &&
                createNewNode != null)
            {
                createNewNode.Invoke(nodes, null, CreateNewNode);
            }

            m_OpcUaServerInterfaceNotification?.Notify(new UndoRedoServerInterfaceNotification(ModelChangeTypes.ModelReinitialized, configurationObjectIds));
        }

        /// <summary>
        /// Sets the display locale on the node set of the given node. When the node is null, it
        /// uses the node set of the first root read by ReaDataNodeset instead. Nothing happens if
        /// no node set is found.
        /// </summary>
        void IServerListNodeService.SetCultureInfo(UaDataServerNode uaDataNode)
        {
            var nodeSetLocale = GetCultureUiInfo();
            UaNodeSet nodeSet = null;
            if (uaDataNode == null)
            {
                nodeSet = ReaDataNodeset();
            }
            else
            {
                nodeSet = uaDataNode.UaNodeSet as UaNodeSet;
            }

            if (nodeSet != null)
            {
                nodeSet.DisplayLocale = nodeSetLocale;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Outcome of ImportInterface: root nodes (null when the file yielded none) and error
        /// information (null on success).
        /// </summary>
        protected class ImportResult
        {
            public ImportResult(IEnumerable<UaDataNode> nodes, UaNodeSet.ErrorInformation errorInfo)
            {
                Nodes = nodes;
                ErrorInformation = errorInfo;
            }

            public IEnumerable<UaDataNode> Nodes { get; }

            /// <summary>
            /// Depends only on ErrorInformation, not on whether Nodes is null or empty.
            /// </summary>
            public bool HasErrors => ErrorInformation != null;

            public UaNodeSet.ErrorInformation ErrorInformation { get; set; }
        }

        /// <summary>
        /// Builds the failure dictionary returned by both readers; opcParser must be non-null,
        /// since its node set's error info is read directly.
        /// </summary>
        protected static Dictionary<string, object> ErrorDictionary(IUaXmlParser opcParser)
        {

            return new Dictionary<string, object>
            {
                { ErrorInformationKey, opcParser.UaNodeSet.ErrorInfo }
            };
        }

        protected IInterfaceListHandler GetInterfaceListHandlerImpl()
        {
            if (HasInterfaceList(out var interfaceListHandler))
            {
                return interfaceListHandler;
            }

            return null;
        }

        /// <summary>
        /// Picks the node set display locale. It uses the project's current culture for the
        /// configuration core object when a ServiceFactory, project language service, config object
        /// and culture are all available. Otherwise it falls back to the current UI culture's name,
        /// for example "en-US".
        /// </summary>
        protected string GetCultureUiInfo()
        {
            // Only a concrete ServiceFactory is used for the project language lookup; any other
            // factory type falls back to the UI culture.
            var serviceFactory = m_ServiceFactory as ServiceFactory;
            if (serviceFactory == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }

            var objectFrameId = m_ServerConfigurationDataHandler?.GetConfigurationCoreObjectId();
            var projectService = serviceFactory.GetService(typeof(IProjectLanguageService)) as IProjectLanguageService;
            var configObject = projectService?.GetConfigObject(objectFrameId);
            if (configObject == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }

            var ci = projectService?.GetCurrentCulture(configObject);
            if (ci == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }
            return ci.Name;
        }

        /// <summary>
        /// Returns the node set of the first root node, or null when no list exists or it is empty;
        /// with several roots, only index 0 is consulted.
        /// </summary>
        protected UaNodeSet ReaDataNodeset()
        {
            var rootNodes = ReadInterfaceList(out var _);
            if (rootNodes == null)
            {
                return null;
            }
            if (rootNodes.Count == 0)
            {
                return null;
            }

            return rootNodes[0]?.UaNodeSet as UaNodeSet;
        }

        /// <summary>
        /// Wraps the file read in an action that InTransaction runs with
        /// TargetUndoBehavior.DontRecord, so the import itself is not recorded for undo; the action
        /// writes its outcome into result through the closure.
        /// </summary>
        protected ImportResult ImportInterface(string fileName, ICancelable cancelable)
        {
            ImportResult result = null;

            var importResult = new Action(() =>
            {
                // A null dictionary means the parsed node set had no Roots collection; on a read
                // or guideline failure the dictionary holds only the error entry, so rootNodes
                // stays null below.
                var dictionary = ReadInterfaceListByFile(fileName, cancelable, out var hasErrors);
                if (dictionary == null)
                {
                    return;
                }

                List<UaDataServerNode> rootNodes = null;
                // This key is present only when the file parsed and had at least one instance
                // root; ImportCommonNodeSet then replaces the existing interface lists.
                if (dictionary.ContainsKey(UaDataNodeKey))
                {
                    rootNodes = ImportCommonNodeSet(dictionary);
                }
                // Only ErrorDictionary writes this key, and its dictionary has no node set, so an
                // error skips the extension service and file storage.
                var errorInfo = dictionary.ContainsKey(ErrorInformationKey) ? dictionary[ErrorInformationKey] : null;
                if (errorInfo == null)
                {
                    // On success the extension service is attached to the list handler registered
                    // for this configuration object, if there is one.
                    var uaNodeSet = (dictionary.ContainsKey(UaNodeSetKey) ? dictionary[UaNodeSetKey] : null) as UaNodeSet;
                    if (uaNodeSet != null)
                    {
                        AddExtensionService(FindInterfaceListHandler(), uaNodeSet);
                        // The file is stored in the project only after parsing succeeded; the cast
                        // assumes the PrimaryWelratorExtensionList entry, when present, is an
                        // IReadOnlyList of extension information.
                        FireCommand(fileName, dictionary.ContainsKey(PrimaryWelratorExtensionList) ? (IReadOnlyList<IWelratorExtensionInformation>)dictionary[PrimaryWelratorExtensionList] : null);
                    }
                }
                // The as cast turns a value of any other type into null, which ImportResult then
                // reports as no error.
                result = new ImportResult(rootNodes, errorInfo as UaNodeSet.ErrorInformation);
            });

            // If ServerConfigurationObject is null the action never runs and null is returned.
            ServerConfigurationObject?.InTransaction(importResult,
                TargetUndoBehavior.DontRecord, null, null, UndoRedoText, null);
            return result;
        }

        /// <summary>
        /// Prefers an existing interface list handler and copies its nodes. Otherwise it parses the
        /// stored configuration into a new handler, points that handler at the core object from
        /// GetCoreObjectIdForServerInterface, and returns its UaDataServerNode entries. The out
        /// handler is null when neither source yields one.
        /// </summary>
        protected List<UaDataServerNode> ReadInterfaceList(out IInterfaceListHandler listHandler)
        {
            if (HasInterfaceList(out listHandler))
            {
                // ReadListNodes creates new UaDataServerNode wrappers around each node's node set
                // and instance instead of returning the handler's own objects.
                return this.ReadListNodes(listHandler);
            }

            var restoreFromUndo = ReadInterfaceListByStream();
            if (restoreFromUndo == null)
            {
                return null;
            }

            if (restoreFromUndo.ContainsKey(InterfaceListKey))
            {
                listHandler = restoreFromUndo[InterfaceListKey] as IInterfaceListHandler;
            }

            if (listHandler == null)
            {
                return null;
            }
            listHandler.CoreObjectId = GetCoreObjectIdForServerInterface();
            return listHandler.GetListNodes().OfType<UaDataServerNode>().ToList();
        }

        /// <summary>
        /// Same as the fallback path of ReadInterfaceList, but the stored configuration is parsed
        /// even when a handler already exists.
        /// </summary>
        protected List<UaDataServerNode> RefreshInterfaceList()
        {
            var restoreFromUndo = ReadInterfaceListByStream();
            if (restoreFromUndo == null)
            {
                return null;
            }

            IInterfaceListHandler list = null;
            if (restoreFromUndo.ContainsKey(InterfaceListKey))
            {
                list = restoreFromUndo[InterfaceListKey] as IInterfaceListHandler;
            }

            if (list == null)
            {
                return null;
            }
            list.CoreObjectId = GetCoreObjectIdForServerInterface();
            return list.GetListNodes().OfType<UaDataServerNode>().ToList();
        }

        /// <summary>
        /// Registers a new Interface-type list named by s_Interface under this configuration object
        /// id; m_ServerConfigurationDataHandler must not be null here.
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler()
        {
            return m_ServerConfigurationDataHandler.GetServerInterfaceListsHandler().AddList(ServerInterfaceListTypes.Types.Interface, m_ConfigurationObjectId, s_Interface);
        }

        /// <summary>
        /// Looks up the list handler registered for this configuration object id; returns null when
        /// there is no data handler or lists handler.
        /// </summary>
        protected IInterfaceListHandler FindInterfaceListHandler()
        {
            var handler = m_ServerConfigurationDataHandler?.GetServerInterfaceListsHandler();
            if (handler == null)
            {
                return null;
            }

            return handler.FindByCoreObject(m_ConfigurationObjectId);
        }


        /// <summary>
        /// Parses what as a list type name, and a null or unmatched name falls back to Interface.
        /// For example, "Interface" parses directly, while "Foo" fails TryParse and also yields
        /// Interface.
        /// </summary>
        protected List<IInterfaceListHandler> GetServerInterfaceListHandlers(string what)
        {
            var interfaceHandler = m_ServerConfigurationDataHandler.GetServerInterfaceListsHandler();
            var serverInterfaceListType = Enum.TryParse(what, out ServerInterfaceListTypes.Types type) ? type : ServerInterfaceListTypes.Types.Interface;
            return interfaceHandler.GetServerInterfaceNodeLists(serverInterfaceListType);
        }

        /// <summary>
        /// Each call creates a new ServerConfigurationReader, so nothing read is cached between
        /// calls.
        /// </summary>
        protected bool ReadConfiguration(out IUaXmlParser opcParser)
        {
            var reader = new ServerConfigurationReader(OpcUaService, m_ConfigurationObjectId);
            return reader.ReadConfiguration(out opcParser);
        }

        /// <summary>
        /// File-based overload; the cancelable is forwarded to the reader, and hasErrors is
        /// reported separately from the boolean result.
        /// </summary>
        protected bool ReadConfiguration(string fileName, ICancelable cancelable, out bool hasErrors, out IUaXmlParser opcParser)
        {
            var reader = new ServerConfigurationReader(OpcUaService, m_ConfigurationObjectId);
            return reader.ReadConfiguration(fileName, cancelable, out hasErrors, out opcParser);
        }

        /// <summary>
        /// Parses the stored configuration and returns one of three shapes. On read failure it
        /// returns the error dictionary. When no handler could be created it returns an empty
        /// dictionary. Otherwise it returns the new handler under InterfaceListKey, with the
        /// extension service attached.
        /// </summary>
        protected Dictionary<string, object> ReadInterfaceListByStream()
        {
            var dictionary = new Dictionary<string, object>();
            if (!ReadConfiguration(out var opcParser))
            {
                return ErrorDictionary(opcParser);
            }

            var handler = CreateServerInterfaceListHandler(opcParser, m_ConfigurationObjectId);
            if (handler == null)
            {
                return dictionary;
            }

            AddExtensionService(handler, opcParser.UaNodeSet);
            dictionary.Add(InterfaceListKey, handler);
            return dictionary;
        }
        private void AddExtensionService(IInterfaceListHandler handler, UaNodeSet uaNodeSet)
        {
            // Passing a null node set still calls AddService, with a null service for
            // IServerWelratorExtensions.
            handler?.AddService(typeof(IServerSimaticExtensions), uaNodeSet != null ? new ServerWelratorExtensions(uaNodeSet, m_ConfigurationObjectId) : null);
        }

        private void ApplyXmlExtensions(IServerConfigurationDataReader reader, UaNodeSet nodeSet, string coreObjectId)
        {
            var list = reader.ReadXmlExtensions(coreObjectId);
            if (list == null)
            {
                return;
            }

            nodeSet.ReplaceWelratorExtensionInformation(list, coreObjectId);
        }
        /// <summary>
        /// Parses the file, checks the OPC UA guidelines, and fills a dictionary with the extension
        /// list, the node set and, when the node set has instance roots, one UaDataServerNode per
        /// root. A failed read or guideline check returns only the error entry, and a node set
        /// without a Roots collection returns null.
        /// </summary>
        protected Dictionary<string, object> ReadInterfaceListByFile(string fileName, ICancelable cancelable, out bool hasErrors)
        {
            var dictionary = new Dictionary<string, object>();
            if (!ReadConfiguration(fileName, cancelable, out hasErrors, out var opcParser))
            {
                return ErrorDictionary(opcParser);
            }

            // The guideline check runs only when a parser was returned; its failure is reported
            // through the same error dictionary as a read failure.
            if (opcParser != null &&
                !opcParser.VerifyUaGuidelines())
            {
                return ErrorDictionary(opcParser);
            }

            // The node set is kept on the instance as well, and is filtered to this configuration
            // object before its locale is set and its roots are read.
            UaNodeSet = opcParser.UaNodeSet;
            UaNodeSet.SetFilter(m_ConfigurationObjectId);
            UaNodeSet.DisplayLocale = GetCultureUiInfo();
            dictionary.Add(PrimaryWelratorExtensionList, opcParser.UaNodeSet.FindWelratorExtensionList(m_ConfigurationObjectId));
            dictionary.Add(UaNodeSetKey, UaNodeSet);
            AddExtensionService(FindInterfaceListHandler(), opcParser.UaNodeSet);

            // Only roots that are UaInstance objects become nodes, and other root kinds are
            // dropped; for example, two instance roots plus one other root give two nodes.
            var roots = UaNodeSet?.Roots?.OfType<UaInstance>().ToList();
            if (roots == null)
            {
                return null;
            }

            var nodesRoot = new List<UaDataServerNode>();
            if (roots.Count > 0)
            {
                nodesRoot.AddRange(roots.Select(root =>
                    new UaDataServerNode(UaNodeSet, root, m_ServiceFactory, m_ConfigurationObjectId)));
            }

            // The key is added only for a non-empty list, so ImportInterface sees no key rather
            // than an empty list.
            if (nodesRoot.Count > 0)
            {
                dictionary.Add(UaDataNodeKey, nodesRoot);
            }

            return dictionary;
        }

        /// <summary>
        /// Node factory handed to every createNewNode callback: wraps the instance and registers
        /// the new node with the interface list handler factory for this configuration object.
        /// </summary>
        protected UaDataServerNode CreateNewNode(UaNodeSet uaModel, UaInstance uaNode)
        {
            var interfaceListHandlerFactory = m_ServerInterfaceListHandlerFactory;
            var newNode = new UaDataServerNode(uaModel, uaNode, m_ServiceFactory, m_ConfigurationObjectId, null);
            interfaceListHandlerFactory.TryAddNodeToServerClientInterface(newNode, m_ConfigurationObjectId);
            return newNode;
        }

        /// <summary>
        /// Returns the id of the first child of the configuration core object whose name contains
        /// AssociatedServer. It falls back to the configuration core object id when there is no
        /// navigation service, no children or no match.
        /// </summary>
        protected string GetCoreObjectIdForServerInterface()
        {
            var names = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            var forServerInterface = m_ServerConfigurationDataHandler.GetConfigurationCoreObjectId();
            var childrenCore = names?.LookupCoreObject(forServerInterface)?.GetLinkedObjects(FolderElementData.Children);
            if (childrenCore == null)
            {
                return forServerInterface;
            }

            // Takes the first child whose name contains "Associated Server" (a child without a
            // name does not match), and registers it as a server interface as a side effect of
            // the query.
            var coreObject = childrenCore.OfType<ICoreObject>()
                .Where(child => child.GetName()?.Contains(AssociatedServer) == true)
                .Select(icoreObject =>
                {
                    m_OpcUaServerInterfaceNotification?.AddServerInterface(icoreObject);
                    return icoreObject.Id.ToString();
                })
                .FirstOrDefault();

            if (string.IsNullOrEmpty(coreObject))
            {
                return forServerInterface;
            }
            return coreObject;
        }

        /// <summary>
        /// Reports whether the lists handler holds one of the two accepted list types. The lists
        /// are then fetched for the type named by the first key in the handler set (Interface if
        /// that name does not parse), and the first list found is returned.
        /// </summary>
        protected bool HasInterfaceList(out IInterfaceListHandler list)
        {
            list = null;
            var handler = m_ServerConfigurationDataHandler?.GetServerInterfaceListsHandler();
            if (handler == null)
            {
                return false;
            }

            // Only an Interface or WelratorNodeList entry counts as an interface list; any other
            // key set means there is none.
            if (handler.GetServerInterfaceHandlers.All(entry => entry.Key != ServerInterfaceListTypes.Types.Interface.ToString() && entry.Key != ServerInterfaceListTypes.Types.SimaticNodeList.ToString()))
            {
                return false;
            }

            var listHandler = GetServerInterfaceListHandlers(handler.GetServerInterfaceHandlers.Keys.FirstOrDefault());
            if (listHandler.Count > 0)
            {
                SetListsCoreObject(listHandler[0]);
                list = listHandler[0];
            }
            return listHandler.Count > 0;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Accepts any object and returns null for anything that is not an IInterfaceListHandler;
        /// only UaDataNode entries are copied.
        /// </summary>
        private List<UaDataServerNode> ReadListNodes(object list)
        {
            var listHandler = list as IInterfaceListHandler;
            if (listHandler == null)
            {
                return null;
            }

            return listHandler.GetListNodes().OfType<UaDataNode>()
                .Select(node => new UaDataServerNode(node.UaNodeSet as UaNodeSet, node.UaInstance as UaInstance, m_ServiceFactory, m_ConfigurationObjectId, null))
                .ToList();
        }

        /// <summary>
        /// Undo text supplied to InTransaction; the command argument is not read, and the text is
        /// looked up by resource key in the BusinessLogic resources.
        /// </summary>
        private static MultiLanguageString UndoRedoText(ICommand command)
        {
            return new MultiLanguageString("Undo_Import_ServerInterface", typeof(Resources.BusinessLogic));
        }

        #endregion

        #region Helper Methods

        private IServerConfigurationDataReader ServerConfigReader
        {
            get
            {
                return new ConfigurationDataReader(m_ObjectFrameNavigationService);
            }
        }
        /// <summary>
        /// Gives a list without a core object id this configuration object's id; a non-empty id is
        /// left unchanged.
        /// </summary>
        private void SetListsCoreObject(IInterfaceListHandler handler)
        {
            if (handler == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(handler.CoreObjectId))
            {
                handler.CoreObjectId = m_ConfigurationObjectId;
            }
        }

        private Stream LoadXmlInterfaceFile()
        {
            return m_ServerConfigurationDataHandler?.GetXmlServerInterface();
        }

        /// <summary>
        /// Stores the imported file in the project by running the SaveXmlServerInterface command
        /// with three arguments: an adapter for this configuration object, the open file stream and
        /// the extension list. The stream stays open until the command returns, because the using
        /// block closes it only afterwards.
        /// </summary>
        private CommandResult FireCommand(string fileName, IReadOnlyList<IWelratorExtensionInformation> extensionList)
        {
            using (var fs = File.OpenRead(fileName))
            {
                // An unreadable stream returns FileActionRead without running the command.
                if (!fs.CanRead)
                {
                    return new CommandResult(CommandReturnCodes.FileActionRead);
                }

                var serverConfigurationObject = new ServerConfigurationObjectAdapter(
                    m_ServiceFactory.GetService<IObjectFrameNavigationService>(),
                   m_ServiceFactory.GetService<ICommandHelper>(),
                    m_ConfigurationObjectId,
                    m_ServiceFactory.GetService<MultiUserHelper>());

                var commandHandler = m_ServiceFactory.GetService<ICommandHelper>();
                var cmd = commandHandler.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerInterface");
                cmd.Arguments.Add("IServerConfigurationObjectAdapter", serverConfigurationObject);
                cmd.Arguments.Add("Stream", fs);
                cmd.Arguments.Add("IExtensionInformationList", extensionList);
                return commandHandler.Execute(cmd).CommandResult;
            }
        }

        /// <summary>
        /// Clears every existing Interface list, then rebuilds each root through
        /// CreateOpcUaStructure, which registers the new node. Roots lacking a node set or instance
        /// are skipped, so three roots with one missing its instance yield two nodes. The caller
        /// must ensure UaDataNodeKey exists, since the indexer is used directly.
        /// </summary>
        private List<UaDataServerNode> ImportCommonNodeSet(IReadOnlyDictionary<string, object> result)
        {
            var rootNodes = result?[UaDataNodeKey] as List<UaDataServerNode>;
            if (rootNodes == null)
            {
                return null;
            }
            var list = (new ServerInterfaceListHandlerFactory(m_ServerConfigurationDataHandler, OpcUaService) as IServerInterfaceListHandlerFactory)?.GetServerInterfaceListHandlers(s_Interface);
            list?.Clear();
            var opcUaNodes = new List<UaDataServerNode>();
            foreach (var rootNode in rootNodes)
            {
                var uaNodeSet = rootNode?.UaNodeSet as UaNodeSet;
                var uaNode = rootNode?.UaInstance as UaInstance;
                if (uaNodeSet == null || uaNode == null)
                {
                    continue;
                }

                var uaStructure = CreateOpcUaStructure(uaNodeSet, uaNode);
                opcUaNodes.Add(uaStructure);
            }

            return opcUaNodes;
        }
        /// <summary>
        /// Returns null for a missing model or instance; ImportCommonNodeSet filters out those
        /// cases before calling, so no null is added from there.
        /// </summary>
        private UaDataServerNode CreateOpcUaStructure(UaNodeSet uaModel, UaInstance uaNode)
        {
            if (uaModel == null)
            {
                return null;
            }

            if (uaNode == null)
            {
                return null;
            }
            return CreateNewNode(uaModel, uaNode);
        }

        #endregion
    }
}

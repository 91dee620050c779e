/*
 * Turns server-interface consistency check results into a tree of feedback messages.
 * ExecuteConsistencyCheck gathers the data server nodes of one server configuration object through
 * its interface list handler, runs each node's own check and returns the nodes keyed by node id.
 * The four logging entry points first store the feedback context they write to in
 * m_FeedbackContext. They then pass faulty nodes or prepared feedback metadata to helpers, which
 * group messages under per-category parent cells and attach navigation data pointing back at the
 * interface or the server folder. The helpers only read m_FeedbackContext and never set it, so an
 * entry point must run before any of them logs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;
using OpcUa.Itf.Interfaces.Services;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.GotoHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.Deviceconfiguration.Interfaces;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Implementation of ConsistencyCheck for server interfaces
    /// </summary>
    class ServerInterfaceConsistencyCheckService : IServerInterfaceConsistencyCheckService
    {
        #region Private members
        private readonly IServiceFactory m_ServiceFactory;
        private readonly IFeedbackService m_FeedbackService;
        /// <summary>
        /// Handler lists keyed by string, read once in the constructor from the server interface
        /// lists handler.
        /// </summary>
        private readonly IDictionary<string, List<IInterfaceListHandler>> m_Handlers;
        private readonly IOpcUaService m_OpcUaService;
        /// <summary>
        /// Feature service passed to every node's ConsistencyCheck call in ExecuteConsistencyCheck.
        /// </summary>
        private IOpcUaFeatureService m_featureService;
        /// <summary>
        /// Target of all logging helpers. Each public logging entry point overwrites it, so the
        /// helpers log into the context of the most recent entry point call: the caller's context
        /// for the meta and compile variants, the service's default context for ServerLogFeedback.
        /// </summary>
        private IFeedbackContext m_FeedbackContext;
        /// <summary>
        /// Dispatch table from error type to logging method. SetupMessages rebuilds it at the start
        /// of every LogReleventFeedbackForSingleServer call.
        /// </summary>
        private Dictionary<ErrorTypeConsistencyCheck, Action<StandardLocationNavigatorData, IMessageCell, UaDataServerNode>> m_FeedbackMessages;
        /// <summary>
        /// Message ids that the feedback context resolves under the service id s_WelratorFeedback.
        /// LogCompletedMessage picks one of the three completion ids from the error and warning
        /// counts.
        /// </summary>
        private static readonly String s_ConsistencyCheckCompleteWithErrors = "ServerInterface_ConsistencyCheck_CompletedErrors";
        private static readonly String s_ConsistencyCheckCompleteWithWarnings = "ServerInterface_ConsistencyCheck_CompletedWarnings";
        private static readonly String s_ConsistencyCheckCompleted = "ServerInterface_ConsistencyCheck_Completed";
        private static readonly String s_WelratorFeedback = "Welrator.OpcUa.Feedback";
        /// <summary>
        /// DLC name that the constructor loads from the working context's DlcManager to obtain the
        /// feedback service.
        /// </summary>
        private static readonly String s_FeedbackService = "Siemens.Automation.CommonServices.FeedbackService";
        /// <summary>
        /// Root message of the chain that ServerLogFeedback builds before the per-node groups.
        /// </summary>
        private static readonly String s_ConsistencyCheckStarted = "ServerInterface_ConsistencyCheck_Started";
        /// <summary>
        /// Single-parameter message id that LogConsistencyCheckPath uses for every level of the
        /// path chain; only the parameter text changes between levels.
        /// </summary>
        private static readonly String s_ConsistecyCheckDynamicMessage = "ServerInterface_ConsistencyCheck_DynamicMessage";
        /// <summary>
        /// Resource key wrapped in a MultiLanguageString as a parameter, not used as a message id.
        /// </summary>
        private static readonly String s_ConsistencyCheckServerInterfaces = "ServerInterface_ConsistencyCheck_ServerInterfaces";
        private static readonly String s_ConsistencyCheckOpcuaCommunication = "ServerInterface_ConsistencyCheck_OPCUACommunication";
        /// <summary>
        /// Used for the local-data-does-not-exist case in LogFeedbackMessage together with the node
        /// name and LocalData.
        /// </summary>
        private static readonly String s_ConsistencyCheckLocalDataDoesNotExist = "ServerInterface_ConsistencyCheck_LocalDataDoesNotExist";
        /// <summary>
        /// Shared by two codes in LogFeedbackMessage: the data-type-mismatch case passes the node
        /// name, and the invalid-data-type case passes LocalData.
        /// </summary>
        private static readonly String s_ConsistencyCheckInvalidType = "ServerInterface_ConsistencyCheck_InvalidDataType";
        /// <summary>
        /// Message ids for the mapping cases; both are logged with the node name and LocalData,
        /// with a null LocalData replaced by an empty string.
        /// </summary>
        private static readonly String s_ConsistencyCheckMappingNotSupported = "ServerInterface_ConsistencyCheck_MappingNotSupportedError";
        private static readonly String s_ConsistencyCheckMappingMethodsNotSupported = "ServerInterface_ConsistencyCheck_MappingMethodsNotSupportedError";
        private static readonly String s_ConsistencyCheckValueRankArrayDimMismatch = "ServerInterface_ConsistencyCheck_ValueRankArrayDimMismatch";
        #endregion

        #region Public interface
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="serviceProvider">The UA service provider</param>
        /// <param name="workingContext">The current working context</param>
        public ServerInterfaceConsistencyCheckService(IOpcUaService serviceProvider, IWorkingContext workingContext)
        {
            // The provider is kept as well as its factory, because FindCoreObjectImpl and the list
            // node services built in FindHandlerImpl and FindWelratorListHandlerImpl take the
            // provider itself.
            m_OpcUaService = serviceProvider;
            // This factory is reused for every later service lookup in the class.
            m_ServiceFactory = serviceProvider?.ServiceFactory;
            var listNodeService = m_ServiceFactory?.GetService<IListNodeService>();
            var serverInterfaceListsHandler = listNodeService.GetService<IServerInterfaceListsHandler>();
            // The handler map is taken from the server interface lists handler exposed by the list
            // node service.
            m_Handlers = serverInterfaceListsHandler?.GetServerInterfaceHandlers;
            var dlcManager = workingContext?.DlcManager;
            // The feedback service is loaded by DLC name. The 'as' cast yields null if the loaded
            // object is not an IFeedbackService. ServerLogFeedback later reads its DefaultContext.
            m_FeedbackService = dlcManager?.Load(s_FeedbackService) as IFeedbackService;
            // Resolved once here and reused for every node check.
            m_featureService = m_ServiceFactory?.GetService<IOpcUaFeatureService>();
        }

        /// <summary>
        /// Writes consistency check messages to log
        /// </summary>
        /// <param name="relevantNodesForAllServerInterfaces">faulty server interface nodes for all server interfaces</param>
        /// <param name="messagePathFactory">The message path factory</param>
        /// <param name="target">The target</param>
        public void ServerLogCompileFeedback(
            Dictionary<string, List<UaDataServerNode>> relevantNodesForAllServerInterfaces, 
            IMessagePathFactory messagePathFactory,
            ICoreObject target)
        {
            // numErrors and numWarnings are reset through the out parameters on every
            // LogReleventFeedbackForSingleServer call, and the totals add them up across all
            // interfaces in the dictionary.
            uint numErrorsTotal = 0, numWarningsTotal = 0, numErrors = 0, numWarnings = 0;
            // Storing the caller's context first makes every helper below log into this compile
            // feedback rather than into the default context.
            m_FeedbackContext = messagePathFactory.FeedbackContext;
            var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            var opcUaServerFolder = navigationService?.GetOpcUaServerFolder(target);
            var serverCell = messagePathFactory.GetMessageCell(opcUaServerFolder as IBrowsable);

            // Each key is a server configuration object id, and its value is the list of nodes
            // checked for that interface.
            foreach (var relevantNodesForSingleServerInterface in relevantNodesForAllServerInterfaces)
            {
                // A null, empty or unknown id gives a null coreObject, and the 'as IBrowsable'
                // cast then passes null on to GetMessageCell.
                var coreObject = FindCoreObjectImpl(relevantNodesForSingleServerInterface.Key);
                var cell = messagePathFactory.GetMessageCell(coreObject as IBrowsable);
                // Every interface gets its own category cells under its own cell. A new
                // FeedbackSupressionHandler is created inside each call, so the per-category
                // message limit of 50 is tracked per interface and not across the whole
                // dictionary.
                LogReleventFeedbackForSingleServer(cell, relevantNodesForSingleServerInterface.Key,
                    relevantNodesForSingleServerInterface.Value, out numErrors, out numWarnings);
                numErrorsTotal += numErrors;
                numWarningsTotal += numWarnings;
            }
        }

        /// <summary>
        /// Log consistency logging from interface node feedback
        /// </summary>
        /// <param name="messagePathFactory">The message path factory</param>
        /// <param name="controllerTarget">The controller target</param>
        /// <param name="opcUaInterfaceFeedbackMetas">List of error relevant consistency check nodes, with interface information</param>
        public void ServerLogInterfaceNodeFeedback(IMessagePathFactory messagePathFactory,
            ICoreObject controllerTarget, IEnumerable<OpcUaInterfaceFeedbackMeta> opcUaInterfaceFeedbackMetas)
        {
            // All three arguments are dereferenced below, so they are checked up front and the
            // method fails with ArgumentNullException before anything is logged.
            if (messagePathFactory == null)
            {
                throw new ArgumentNullException(nameof(messagePathFactory));
            }
            if (controllerTarget == null)
            {
                throw new ArgumentNullException(nameof(controllerTarget));
            }
            if (opcUaInterfaceFeedbackMetas == null)
            {
                throw new ArgumentNullException(nameof(opcUaInterfaceFeedbackMetas));
            }

            // The caller's context becomes the target for LogExtensionPointConsistencyCheckResult
            // below.
            m_FeedbackContext = messagePathFactory.FeedbackContext;
            var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            var publicDomainObjectFactory = m_ServiceFactory.GetService<IOpcUaPublicDomainObjectsFactory>();
            var opcUaServerFolder = navigationService?.GetOpcUaServerFolder(controllerTarget);
            // cell starts as the server folder's cell. It is replaced only when an interface id
            // resolves and is not reset between iterations. An interface that does not resolve
            // therefore logs under the cell of the last interface that did, or under the server
            // folder if none has resolved yet.
            var cell = messagePathFactory.GetMessageCell(opcUaServerFolder as IBrowsable);

            foreach (var interfaceFeedbackMeta in opcUaInterfaceFeedbackMetas)
            {
                // The interface object is looked up by the id carried in the meta. It stays null
                // when the navigation service is missing or the id is unknown.
                var companyInterface = navigationService?.LookupCoreObject(interfaceFeedbackMeta.Interface.Id);
                if (companyInterface != null)
                {
                    cell = messagePathFactory.GetMessageCell(companyInterface as IBrowsable);
                }
                foreach (var nodeFeedbackMeta in interfaceFeedbackMeta.Feedback)
                {
                    // With a resolved interface, the navigation opens the list editor and names
                    // the node. Without one, it falls back to a project-navigator jump to the
                    // server folder that carries no node id.
                    var navigationInfo = GetNavigationData(companyInterface, opcUaServerFolder,
                        publicDomainObjectFactory, nodeFeedbackMeta);
                    // Each node's feedback metas are logged under the interface cell. A meta with
                    // its own location navigator keeps it, and the others get the navigator built
                    // here.
                    LogExtensionPointConsistencyCheckResult(CreateNavigationData(navigationInfo), cell, nodeFeedbackMeta.Feedback);
                }
            }
        }

        /// <summary>
        /// Log consistency logging from interface node feedback
        /// </summary>
        /// <param name="messagePathFactory">The message path factory.</param>
        /// <param name="controllerTarget">The controller target.</param>
        /// <param name="opcUaFeedbackMetas">The metadata for writing the feedback.</param>
        public void ServerLogOverallFeedback(
            IMessagePathFactory messagePathFactory,
            ICoreObject controllerTarget,
            IEnumerable<OpcUaFeedbackMeta> opcUaFeedbackMetas)
        {
            // Each argument is dereferenced below, so null arguments are rejected before any
            // logging starts.
            if (messagePathFactory == null)
            {
                throw new ArgumentNullException(nameof(messagePathFactory));
            }

            if (controllerTarget == null)
            {
                throw new ArgumentNullException(nameof(controllerTarget));
            }

            if (opcUaFeedbackMetas == null)
            {
                throw new ArgumentNullException(nameof(opcUaFeedbackMetas));
            }

            m_FeedbackContext = messagePathFactory.FeedbackContext;
            var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            var serverFolder = navigationService?.GetOpcUaServerFolder(controllerTarget);
            // Falls back to the controller itself when no OPC UA server folder is found, so the
            // cell and the navigation still have an object to point at.
            var navigationTarget = serverFolder ?? controllerTarget;
            var cell = messagePathFactory.GetMessageCell(navigationTarget as IBrowsable);
            // Builds the generic project-navigator jump that opens the chosen object expanded.
            var navigationInfo = GetNavigationData(navigationTarget);
            // All metas are logged flat under one cell. There is no grouping and no suppression
            // limit here, unlike the per-node path.
            LogExtensionPointConsistencyCheckResult(CreateNavigationData(navigationInfo), cell, opcUaFeedbackMetas);
        }
        #endregion


        #region Helpers
        /// <summary>
        /// Builds navigation for one node's feedback. With a resolved interface, the interface and
        /// the server folder become the two command objects of the list editor command, and the
        /// node id goes in as the 'ErrorNode' argument. Otherwise it returns the project-navigator
        /// jump to the server folder.
        /// </summary>
        private StandardLocationNavigatorData GetNavigationData(ICoreObject serverInterface, ICoreObject opcUaServerFolder,
            IOpcUaPublicDomainObjectsFactory opcUaPublicDomainObjectsFactory, OpcUaNodeFeedbackMeta nodeFeedbackMeta)
        {
            if (serverInterface != null)
            {
                var navigationInfo = GetNavigationInfo(serverInterface, opcUaServerFolder);
                // The node id is assembled from the raw id and its namespace indices by the public
                // domain object factory, and its string form is what the editor receives as the
                // error node.
                var nodeId = opcUaPublicDomainObjectsFactory.CreateNodeId(nodeFeedbackMeta.NodeId, nodeFeedbackMeta.NodeNamespaceIndices);
                var nameObjectCollection = new NameObjectCollection();
                nameObjectCollection.Add("ErrorNode", nodeId.ToString());
                // This replaces any command arguments that GetNavigationInfo set. That method
                // creates a new object on each call, so only this navigation is affected.
                navigationInfo.CommandArguments = nameObjectCollection;
                return navigationInfo;
            }

            return GetNavigationData(opcUaServerFolder);
        }

        /// <summary>
        /// Generic navigation to an object in the project tree. It uses the
        /// Application.GotoNavigation command with the project navigator as the browser and Expand
        /// set to "true". The location text is left empty.
        /// </summary>
        private StandardLocationNavigatorData GetNavigationData(ICoreObject opcUaServerFolder)
        {
            // Capacity 2 matches the two arguments added in the initializer.
            var commandArguments = new NameObjectCollection(2)
            {
                ["GenericBrowser.ID"] = "ProjectNavigator",
                ["Expand"] = "true"
            };

            var navigationInfo = new StandardLocationNavigatorData
            {
                CommandId = "Application.GotoNavigation",
                CommandObjects = new ICoreObject[] { opcUaServerFolder },
                CommandArguments = commandArguments,
                LocationText = string.Empty
            };

            return navigationInfo;
        }

        /// <summary>
        /// Writes the messages for one server interface and returns the error and warning counts it
        /// saw. Only mapping-not-supported findings count as errors. Local data, data type,
        /// accessible, writable and extension-point findings count as warnings. Each category logs
        /// at most 50 messages. The Db and Hmi variants of accessible share one counter, and so do
        /// the two writable variants. Past the limit, nodes are only counted. The handler keeps the
        /// counts and category cells for its final LogSupressionMessages call.
        /// </summary>
        protected void LogReleventFeedbackForSingleServer(IMessageCell parentCell, string ServerConfigObjectId, List<UaDataServerNode> relevantNodes,
            out uint numErrors, out uint numWarnings)
        {
            numErrors = 0;
            numWarnings = 0;
            // The suppression handler navigates to the configuration object and its parent, the
            // same target as the per-node messages.
            FeedbackSupressionHandler feedbackSupressionHandler = new FeedbackSupressionHandler(m_FeedbackContext,
                GetNavigationInfo(ServerConfigObjectId));

            // The dispatch table is rebuilt here because the loop below indexes it and it may not
            // have been created yet.
            m_FeedbackMessages = SetupMessages();

            // Removes nodes without findings and duplicate node ids. Only the first node with each
            // id is reported.
            var faultyNodesForLogFeedback = FindFaultyNodesForLogFeedback(relevantNodes).Values;

            // Category parent cells are created lazily on their first message, so a category
            // without findings adds no empty group. The accessible and writable cells are shared
            // between their Db and Hmi checks.
            IMessageCell accessibleErrorCell = null;
            IMessageCell writableErrorCell = null;
            IMessageCell dataTypeErrorsCell = null;
            IMessageCell localDataErrorsCell = null;
            IMessageCell mappingNotSupportedErrorCell = null;

            foreach (UaDataServerNode node in faultyNodesForLogFeedback)
            {
                // The checks run in a fixed order, and one node can trigger several of them. Once
                // a category is past its limit, 'continue' skips the node's remaining checks.
                // Example: a node with both a local data and a type finding, while LocalDataErrors
                // is already 50, adds one warning only, and its type finding is neither logged nor
                // counted.
                if (node.HasLocalDataError)
                {
                    // The count is compared before it is incremented. Messages for counts 0 to 49
                    // are logged, which is 50 in total, and the 51st finding onward is only
                    // counted.
                    if (feedbackSupressionHandler.LocalDataErrors < 50)
                    {
                        if (localDataErrorsCell == null)
                        {
                            localDataErrorsCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_LocalDataError", parentCell);
                            feedbackSupressionHandler.LocalDataErrorCell = localDataErrorsCell;
                        }
                        // The table is indexed directly, so this entry must exist in SetupMessages
                        // or a KeyNotFoundException is thrown.
                        m_FeedbackMessages[ErrorTypeConsistencyCheck.LocalDataDoesNotExist](GetNavigationInfo(ServerConfigObjectId), localDataErrorsCell, node);
                        feedbackSupressionHandler.LocalDataErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.LocalDataErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // Struct and method mapping findings share one counter and one cell.
                if (node.HasStructMappingNotSupportedError || node.HasMethodMappingNotSupportedError)
                {
                    if (feedbackSupressionHandler.MappingNotSupportedErrors < 50)
                    {
                        if (mappingNotSupportedErrorCell == null)
                        {
                            mappingNotSupportedErrorCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_MappingNotSupported", parentCell);
                            feedbackSupressionHandler.MappingNotSupportedCell = mappingNotSupportedErrorCell;
                        }

                        // A node flagged for both struct and method mapping gets only the struct
                        // message but is still counted once as an error.
                        if (node.HasStructMappingNotSupportedError)
                        {
                            m_FeedbackMessages[ErrorTypeConsistencyCheck.MappingStructsNotSupported](GetNavigationInfo(ServerConfigObjectId),
                                mappingNotSupportedErrorCell, node);
                        }
                        else
                        {
                            m_FeedbackMessages[ErrorTypeConsistencyCheck.MappingMethodsNotSupported](GetNavigationInfo(ServerConfigObjectId),
                                mappingNotSupportedErrorCell, node);
                        }

                        feedbackSupressionHandler.MappingNotSupportedErrors++;
                        // Mapping findings are the only ones in this loop that add to numErrors.
                        ++numErrors;
                    }
                    else
                    {
                        feedbackSupressionHandler.MappingNotSupportedErrors++;
                        ++numErrors;
                        continue;
                    }
                }

                if (node.HasTypeError)
                {
                    if (feedbackSupressionHandler.DataTypeErrors < 50)
                    {
                        if (dataTypeErrorsCell == null)
                        {
                            dataTypeErrorsCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_DataTypeError", parentCell);
                            feedbackSupressionHandler.DataTypeErrorCell = dataTypeErrorsCell;
                        }

                        // Type findings dispatch on node.ErrorType. Any error type not present in
                        // SetupMessages falls back to the UnknownErrorType handler, which logs the
                        // data-type-mismatch message with the node name.
                        if (m_FeedbackMessages.ContainsKey(node.ErrorType))
                        {
                            m_FeedbackMessages[node.ErrorType](GetNavigationInfo(ServerConfigObjectId), dataTypeErrorsCell, node);
                        }
                        else
                        {
                            m_FeedbackMessages[ErrorTypeConsistencyCheck.UnknownErrorType](GetNavigationInfo(ServerConfigObjectId),
                                dataTypeErrorsCell, node);
                        }
                        feedbackSupressionHandler.DataTypeErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.DataTypeErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // Db and Hmi accessible findings share AccessibleErrors. Example: 40 Db findings
                // leave room for only 10 Hmi accessible messages before suppression starts.
                if (node.HasDbOpcUaAccessibleError)
                {
                    if (feedbackSupressionHandler.AccessibleErrors < 50)
                    {
                        if (accessibleErrorCell == null)
                        {
                            accessibleErrorCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_AccessibleError", parentCell);
                            feedbackSupressionHandler.AccessibleErrorCell = accessibleErrorCell;
                        }

                        // The Db variant uses the DbOpcUaAccessibleNotChecked message. The Hmi
                        // check below reuses the same cell with the OpcUaAccessibleNotChecked
                        // message.
                        m_FeedbackMessages[ErrorTypeConsistencyCheck.DbOpcUaAccessibleNotChecked](
                            GetNavigationInfo(ServerConfigObjectId), accessibleErrorCell, node);
                        feedbackSupressionHandler.AccessibleErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.AccessibleErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // Db and Hmi writable findings share WritableErrors and writableErrorCell, so
                // together they log at most 50 messages.
                if (node.HasDbWritableError)
                {
                    if (feedbackSupressionHandler.WritableErrors < 50)
                    {
                        if (writableErrorCell == null)
                        {
                            writableErrorCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_WritableError", parentCell);
                            feedbackSupressionHandler.WritableErrorCell = writableErrorCell;
                        }
                        m_FeedbackMessages[ErrorTypeConsistencyCheck.DbWritableNotChecked](GetNavigationInfo(ServerConfigObjectId), writableErrorCell, node);
                        feedbackSupressionHandler.WritableErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.WritableErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // This check reads the same AccessibleErrors count that the Db accessible check
                // above may just have incremented for this node.
                if (node.HasHmiOpcUaAccessibleError)
                {
                    if (feedbackSupressionHandler.AccessibleErrors < 50)
                    {
                        if (accessibleErrorCell == null)
                        {
                            accessibleErrorCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_AccessibleError", parentCell);
                            feedbackSupressionHandler.AccessibleErrorCell = accessibleErrorCell;
                        }

                        m_FeedbackMessages[ErrorTypeConsistencyCheck.OpcUaAccessibleNotChecked](
                            GetNavigationInfo(ServerConfigObjectId), accessibleErrorCell, node);
                        feedbackSupressionHandler.AccessibleErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.AccessibleErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // Shares its counter with the Db writable check, as the accessible pair does.
                if (node.HasHmiOpcUaWritableError)
                {
                    if (feedbackSupressionHandler.WritableErrors < 50)
                    {
                        if (writableErrorCell == null)
                        {
                            writableErrorCell = CreateParentMessageCell("ServerInterface_ConsistencyCheck_WritableError", parentCell);
                            feedbackSupressionHandler.WritableErrorCell = writableErrorCell;
                        }
                        m_FeedbackMessages[ErrorTypeConsistencyCheck.OpcUaWritableNotChecked](GetNavigationInfo(ServerConfigObjectId), writableErrorCell, node);
                        feedbackSupressionHandler.WritableErrors++;
                        ++numWarnings;
                    }
                    else
                    {
                        feedbackSupressionHandler.WritableErrors++;
                        ++numWarnings;
                        continue;
                    }
                }

                // Only the Warning state is handled here. These results are logged directly under
                // parentCell, with no category cell and no limit, and each adds one warning.
                if (node.ExtensionPointConsistencyCheckResult.CheckState == OpcUaCheckState.Warning)
                {
                    // The table entry for this type is the adapter that logs the node's own
                    // extension-point feedback metas.
                    m_FeedbackMessages[ErrorTypeConsistencyCheck.ExtensionPointConsistencyCheckResult](GetNavigationInfo(ServerConfigObjectId), parentCell, node);
                    ++numWarnings;
                }
            }

            // Runs once after all nodes, so the handler acts on the final per-category counts.
            feedbackSupressionHandler.LogSupressionMessages();
        }

        /// <summary>
        /// log server feedback results
        /// </summary>
        /// <param name="serverConfigObjectId">The id of the server configuration object</param>
        /// <param name="relevantNodes">The relevant nodes.</param>
        public void ServerLogFeedback(string serverConfigObjectId, List<UaDataServerNode> relevantNodes)
        {
            // This path logs into the feedback service's default context, not a caller-supplied
            // one, so the feedback service loaded in the constructor is required here.
            m_FeedbackContext = m_FeedbackService.DefaultContext;
            // A null node list logs the "completed with warnings" message at top level with the
            // parameters "0" and 1, and returns without a start message or path chain.
            if (relevantNodes == null)
            {
                m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckCompleteWithWarnings, DisplayStrategy.Messages,
                    new MessageCellParameters(null, "0", 1));
                return;
            }
            ICoreObject listInterface = FindCoreObjectImpl(serverConfigObjectId);

            // The start message and the path cells (target name, communication text, server
            // interfaces text, list name) form the chain under which the category groups appear.
            IMessageCell parentMessageCell = LogConsistencyStart();
            IMessageCell serverMessageCell = LogConsistencyCheckPath(listInterface, parentMessageCell);

            uint numErrors, numWarnings;
            // Counts come back through out parameters, and the completion message is then logged
            // at top level.
            LogReleventFeedbackForSingleServer(serverMessageCell, serverConfigObjectId, relevantNodes, out numErrors, out numWarnings);
            LogCompletedMessage(numWarnings, numErrors);
        }

        /// <summary>
        /// Execute consistency check.
        /// </summary>
        /// <param name="serverConfigurationObjectId">server interface</param>
        /// <returns>A dictionary of the relevant data server nodes</returns>
        public Dictionary<string, UaDataServerNode> ExecuteConsistencyCheck(string serverConfigurationObjectId)
        {
            ICoreObject serverInterfaces;
            IInterfaceListHandler serverInterfacesHandler;
            // Returns null when no handler or list object is found for the id.
            var relevantNodes = FindRelevantDataServerNodes(serverConfigurationObjectId, out serverInterfaces, out serverInterfacesHandler);

            var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            var configurationObject = navigationService?.LookupCoreObject(serverConfigurationObjectId);

            // A missing handler or list object gives an empty dictionary instead of null.
            if (relevantNodes == null)
            {
                return new Dictionary<string, UaDataServerNode>();
            }

            var structureItemParserService = m_ServiceFactory.GetService<IStructureItemParserService>();

            foreach (var relevantNode in relevantNodes)
            {
                // The parser is attached only for the duration of each node's check and cleared
                // afterwards, so the nodes do not hold it once this call returns.
                relevantNode.StructureItemParserService = structureItemParserService;
                // Each node checks itself against the target of the configuration object, using
                // the feature service and the model state OpcUaModelState.Invalid.
                relevantNode.ConsistencyCheck(configurationObject.GetTarget(), m_featureService, OpcUaModelState.Invalid);
                relevantNode.StructureItemParserService = null;
            }

            // Format result
            return relevantNodes.ToDictionary(relevantNode => relevantNode.NodeId);
        }

        /// <summary>
        /// Keeps only nodes whose HasConsistencyCheckWarningOrError is set. For repeated node ids,
        /// it keeps the first occurrence. Example: [A without findings, B, B, C with a warning]
        /// yields the nodes B and C.
        /// </summary>
        private Dictionary<string, UaDataServerNode> FindFaultyNodesForLogFeedback(List<UaDataServerNode> relevantNodes)
        {
            // Remove duplicate error nodes and faultless nodes
            Dictionary<string, UaDataServerNode> faultyNodesForLogFeedBack = new Dictionary<string, UaDataServerNode>();
            foreach (UaDataServerNode relevantNode in (from relevantNode in relevantNodes
                                                       where relevantNode.HasConsistencyCheckWarningOrError
                                                       select relevantNode))
            {
                if (!faultyNodesForLogFeedBack.ContainsKey(relevantNode.NodeId))
                {
                    faultyNodesForLogFeedBack.Add(relevantNode.NodeId, relevantNode);
                }
            }
            return faultyNodesForLogFeedBack;
        }

        /// <summary>
        /// Resolves the list handler for the configuration object, then the core object it belongs
        /// to, and returns null if either is missing. Otherwise it walks the handler's list nodes
        /// recursively and returns the collected server nodes. The out parameters let callers reuse
        /// the resolved list object and handler.
        /// </summary>
        private List<UaDataServerNode> FindRelevantDataServerNodes(string serverConfigurationObjectId, out ICoreObject listCoreObject, out IInterfaceListHandler handler)
        {
            listCoreObject = null;
            handler = FindHandlerImpl(serverConfigurationObjectId);
            if (handler == null)
            {
                return null;
            }

            listCoreObject = FindCoreObjectImpl(handler.CoreObjectId);
            if (listCoreObject == null)
            {
                return null;
            }

            Dictionary<string, IDataNode> dictOfRelevantNodes = new Dictionary<string, IDataNode>();

            // Only UaDataNode entries of the list are walked, and other node types are ignored.
            var listNodes = handler.GetListNodes().OfType<UaDataNode>().ToList();
            CollectRelevantNodes(listNodes, serverConfigurationObjectId, ref dictOfRelevantNodes);
            // Values are gathered as IDataNode, and OfType keeps those that are UaDataServerNode
            // instances.
            return dictOfRelevantNodes.Values.OfType<UaDataServerNode>().ToList();
        }

        /// <summary>
        /// A null or empty id returns null without querying the navigation service. An unknown id
        /// returns whatever LookupCoreObject yields for it.
        /// </summary>
        private ICoreObject FindCoreObjectImpl(string coreObjectId)
        {
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return null;
            }

            var navigationService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
            return navigationService?.LookupCoreObject(coreObjectId);
        }

        /// <summary>
        /// Returns null for a null or empty id. Otherwise it builds a
        /// ServerInterfaceListNodeService for the id and asks it for the list handler via
        /// TryFindSimaticList.
        /// </summary>
        private IInterfaceListHandler FindWelratorListHandlerImpl(string serverConfigurationObjectId)
        {
            if (string.IsNullOrEmpty(serverConfigurationObjectId))
            {
                return null;
            }
            IServerInterfaceListNodeService serverInterfaceListNodeService = new ServerInterfaceListNodeService(serverConfigurationObjectId, m_OpcUaService);
            return serverInterfaceListNodeService.TryFindSimaticList(serverConfigurationObjectId);
        }

        /// <summary>
        /// Builds a new ServerListNodeService for the configuration object on each lookup and asks
        /// it for its interface handler. A null or empty id returns null.
        /// </summary>
        private IInterfaceListHandler FindHandlerImpl(string serverConfigurationObjectId)
        {
            if (string.IsNullOrEmpty(serverConfigurationObjectId))
            {
                return null;
            }
            IServerListNodeService serverInterfaceListNodeService = new ServerListNodeService(serverConfigurationObjectId, m_OpcUaService);
            return serverInterfaceListNodeService.GetInterfaceHandler();
        }

        /// <summary>
        /// Wraps a plain data node into a new UaDataServerNode bound to the configuration object
        /// id. The 'as' casts give null for a UaInstance, UaNodeSet, parent or UaDataNode of
        /// another type, and those nulls are passed to the constructor as they are.
        /// </summary>
        private UaDataServerNode CreateServerNode(IUaDataNode uaDataNode, string configurationObjectId)
        {
            if (uaDataNode == null)
            {
                return null;
            }

            UaInstance uaInstance = uaDataNode.UaInstance as UaInstance;
            UaNodeSet uaNodeSet = uaDataNode.UaNodeSet as UaNodeSet;

            IDataNode parentDataNode = uaDataNode.Parent as IDataNode;

            UaDataNode uaDataNodeInternal = uaDataNode as UaDataNode;

            return new UaDataServerNode(uaNodeSet, uaInstance, m_ServiceFactory, configurationObjectId,
                                        parentDataNode, uaDataNodeInternal?.CoreObjectId);
        }

        /// <summary>
        /// Depth-first walk in which a node's children are collected before the node itself, so
        /// descendants enter the dictionary ahead of their ancestors. A node is kept only if its
        /// server node has non-empty LocalData and its NodeId is not yet present, so the first node
        /// seen with a given id wins.
        /// </summary>
        private void CollectRelevantNodes(IEnumerable<UaDataNode> listNodes, string configurationObjectId, ref Dictionary<string, IDataNode> dictOfRelevantNodes)
        {
            foreach (var node in listNodes)
            {
                if (node.HasChildren)
                {
                    CollectRelevantNodes(node.Children, configurationObjectId, ref dictOfRelevantNodes);
                }
                // Skipping ids already collected avoids building a server node, which
                // CreateServerNode allocates, for a node that would be discarded anyway.
                if (ContainsKey(dictOfRelevantNodes, node))
                {
                    continue;
                }
                var serverNode = AssignNode(node, configurationObjectId);
                // A node whose LocalData is null or empty is left out, even though its children
                // may already have been added by the recursion above.
                if (IsValueValid(serverNode) && node.NodeId != null && !dictOfRelevantNodes.ContainsKey(node.NodeId))
                {
                    // Add is only reached for a non-null id that is not yet present, so it cannot
                    // throw.
                    dictOfRelevantNodes.Add(node.NodeId, serverNode);
                }
            }
        }

        /// <summary>
        /// Reuses a node that is already a UaDataServerNode with a non-empty NodeId. Any other
        /// node, including a server node with an empty id, is replaced by a newly built server
        /// node.
        /// </summary>
        private UaDataServerNode AssignNode(IUaDataNode node, string configurationObjectId)
        {
            var serverNode = node as UaDataServerNode;
            if (serverNode == null)
            {
                return CreateServerNode(node, configurationObjectId);
            }
            if (string.IsNullOrEmpty(serverNode.NodeId))
            {
                return CreateServerNode(node, configurationObjectId);
            }

            return serverNode;
        }

        /// <summary>
        /// A node counts as valid only when it exists and has LocalData, meaning it refers to some
        /// local value.
        /// </summary>
        private static bool IsValueValid(UaDataNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(node.LocalData))
            {
                return false;
            }
            return true;
        }

        private static bool HasValidKey(IDataNode listNode)
        {
            if (string.IsNullOrEmpty(listNode?.NodeId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A node without a usable id is treated as not contained, so it still goes on to
        /// AssignNode and the null check on NodeId.
        /// </summary>
        private static bool ContainsKey(IReadOnlyDictionary<string, IDataNode> dictOfRelevantNodes, IDataNode listNode)
        {
            if (!HasValidKey(listNode))
            {
                return false;
            }
            return dictOfRelevantNodes.ContainsKey(listNode.NodeId);
        }

        /// <summary>
        /// Logs the start message at top level by default and returns its cell as the parent of the
        /// path chain.
        /// </summary>
        private IMessageCell LogConsistencyStart(IMessageCell parentCell = null)
        {
            return m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckStarted, DisplayStrategy.Messages, null, null, parentCell);
        }

        /// <summary>
        /// Builds a chain of four dynamic messages, each nested under the previous one: the target
        /// name, the OPC UA communication text, the server interfaces text, then the list object's
        /// name. The deepest cell is returned, so the category groups appear under the list name.
        /// </summary>
        private IMessageCell LogConsistencyCheckPath(ICoreObject listCoreObject, IMessageCell startCell)
        {
            // GetTargetName gives an empty string when the list object or its target is missing.
            IMessageCell cell = m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistecyCheckDynamicMessage, DisplayStrategy.Messages,
                new MessageCellParameters(null, GetTargetName(listCoreObject)), parentMessageCell: startCell);
            // These two levels are localized resource texts, built as MultiLanguageString over the
            // Feedback resource type, rather than object names.
            cell = m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistecyCheckDynamicMessage, DisplayStrategy.Messages,
                new MessageCellParameters(null, new MultiLanguageString(s_ConsistencyCheckOpcuaCommunication, typeof(Siemens.Welrator.OpcUa.Resources.Feedback))), parentMessageCell: cell);
            cell = m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistecyCheckDynamicMessage, DisplayStrategy.Messages,
                new MessageCellParameters(null, new MultiLanguageString(s_ConsistencyCheckServerInterfaces, typeof(Siemens.Welrator.OpcUa.Resources.Feedback))), parentMessageCell: cell);
            // A missing list object passes null as the name parameter.
            return m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistecyCheckDynamicMessage, DisplayStrategy.Messages,
                new MessageCellParameters(null, listCoreObject?.GetName()), parentMessageCell: cell);
        }

        /// <summary>
        /// Each of these wrappers binds one message code, so the method group matches the dispatch
        /// table's Action signature.
        /// </summary>
        private void LogFeedbackMessageMappingMethodsNotSupported(StandardLocationNavigatorData navData, IMessageCell parentMessageCell,
            UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingMethodsNotSupportedError);
        }

        /// <summary>
        /// Dispatch-table adapter for extension-point results. It sets 'ErrorNode' to the node id
        /// on the navigation data and then logs each entry of the node's LogFeedback. Callers pass
        /// a new object from GetNavigationInfo, so overwriting CommandArguments affects only this
        /// message.
        /// </summary>
        private void LogExtensionPointConsistencyCheckResult(StandardLocationNavigatorData navData, 
            IMessageCell parentMessageCell, UaDataServerNode node)
        {
            var nameObjectCollection = new NameObjectCollection();
            nameObjectCollection.Add("ErrorNode", node.NodeId);
            navData.CommandArguments = nameObjectCollection;

            var navigationData = CreateNavigationData(navData);
            LogExtensionPointConsistencyCheckResult(navigationData, parentMessageCell, node.ExtensionPointConsistencyCheckResult.LogFeedback);
        }

        /// <summary>
        /// Logs each meta with its own service id, message id and display strategy. A meta with its
        /// own location navigator keeps it, and the others get navData. The parameters are copied
        /// to an array for the message cell.
        /// </summary>
        private void LogExtensionPointConsistencyCheckResult(ILocationNavigator navData,
            IMessageCell parentMessageCell, IEnumerable<OpcUaFeedbackMeta> feedbackMetas)
        {
            foreach (var feedback in feedbackMetas)
            {
                m_FeedbackContext.Log(feedback.ServiceId, feedback.MessageId, feedback.DisplayStrategy,
                               new MessageCellParameters(feedback.HasLocationNavigator ? feedback.LocationNavigator : navData, feedback.Parameters.ToArray()),
                                parentMessageCell: parentMessageCell);
            }
        }

        private void LogFeedbackMessageMappingNotSupported(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingNotSupportedError);
        }

        private void LogFeedbackMessageLocalDataDoesNotExist(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckLocalDataDoesNotExist);
        }

        /// <summary>
        /// Unknown error types use the data-type-mismatch code, which LogFeedbackMessage turns into
        /// the invalid-type message with the node name.
        /// </summary>
        private void LogFeedbackMessageUnknownErrorType(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckDataTypeDoesNotMatch);
        }

        /// <summary>
        /// Uses the same message id as the unknown-type case, but LogFeedbackMessage passes
        /// LocalData as its parameter instead of the node name.
        /// </summary>
        private void LogFeedbackMessageInvalidDataType(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidDataType);
        }

        private void LogFeedbackMessageInvalidMethod(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidMethod);
        }

        private void LogFeedbackMessageInvalidNodeId(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidNodeId);
        }

        private void LogFeedbackMessageInvalidStructure(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidStructure);
        }

        private void LogFeedbackMessageMismatchArrayDimensions(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckMismatchArrayDimensions);
        }

        private void LogFeedbackMessageOpcUaAccessibleNotChecked(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaAccessibleNotChecked);
        }

        private void LogFeedbackMessageOpcUaWritableNotChecked(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaWritableNotChecked);
        }

        private void LogFeedbackMessageDbOpcUaAccessibleNotChecked(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbOpcUaAccessibleNotChecked);
        }

        private void LogFeedbackMessageDbWritableNotChecked(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbWritableNotChecked);
        }

        private void LogFeedbackMessageValueRankPLCArrayMismatch(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, UaDataServerNode serverNode)
        {
            LogFeedbackMessage(navData, parentMessageCell, serverNode, FeedbackMessageCodes.ServerInterfaceConsistencyCheckValueRankPlcArrayMismatch);
        }

        /// <summary>
        /// Adds the node id as 'ErrorNode', so navigation can point at the node, wraps the data in
        /// a navigator, then picks the message id and parameters by code. Mapping and local-data
        /// messages pass the node name and LocalData. Accessible and writable messages pass only
        /// LocalData. The type-mismatch, array-dimension, node-id, structure and method messages
        /// pass only the node name. A code without a case logs nothing.
        /// </summary>
        private void LogFeedbackMessage(StandardLocationNavigatorData navData, IMessageCell parentMessageCell,
            UaDataServerNode node, FeedbackMessageCodes messageType)
        {
            var nameObjectCollection = new NameObjectCollection();
            nameObjectCollection.Add("ErrorNode", node.NodeId);
            navData.CommandArguments = nameObjectCollection;

            var navigationData = CreateNavigationData(navData);
            switch (messageType)
            {
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingMethodsNotSupportedError:
                    m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckMappingMethodsNotSupported, DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName, node.LocalData ?? string.Empty), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingNotSupportedError:
                    m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckMappingNotSupported, DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName, node.LocalData ?? string.Empty), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckLocalDataDoesNotExist:
                    m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckLocalDataDoesNotExist, DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName, node.LocalData ?? string.Empty), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckDataTypeDoesNotMatch:
                    m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckInvalidType, DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckMismatchArrayDimensions:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_MismatchArrayDimensions", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidNodeId:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_InvalidNodeId", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidDataType:
                    m_FeedbackContext.Log(s_WelratorFeedback, s_ConsistencyCheckInvalidType, DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidStructure:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_InvalidStructure", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidMethod:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_InvalidMethod", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaAccessibleNotChecked:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_OpcUaAccessibleNotChecked", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaWritableNotChecked:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_OpcUaWritableNotChecked", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbOpcUaAccessibleNotChecked:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_DbOpcUaAccessibleNotChecked", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbWritableNotChecked:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_DbWritableNotChecked", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
                // Passes both the node name and LocalData, without the empty-string substitution
                // that the mapping and local-data cases apply.
                case FeedbackMessageCodes.ServerInterfaceConsistencyCheckValueRankPlcArrayMismatch:
                    m_FeedbackContext.Log(s_WelratorFeedback, "ServerInterface_ConsistencyCheck_ValueRankPlcArrayMismatch", DisplayStrategy.Messages,
                        new MessageCellParameters(navigationData, node.NodeName, node.LocalData), parentMessageCell: parentMessageCell);
                    break;
            }
        }

        /// <summary>
        /// Navigation to the list editor for a configuration object id, with the object and its
        /// parent as command objects. An unknown id, or a missing navigation service, leaves both
        /// null.
        /// </summary>
        private StandardLocationNavigatorData GetNavigationInfo(string coreObjectId)
        {
            var navigationService = m_ServiceFactory?.GetService<IObjectFrameNavigationService>();
            ICoreObject coreObject = navigationService?.LookupCoreObject(coreObjectId);
            ICoreObject parentCoreObject = coreObject?.GetParent();
            return GetNavigationInfo(coreObject, parentCoreObject);
        }

        /// <summary>
        /// Command objects are given in this order: the first argument, then the second.
        /// GetNavigationData passes the interface and the server folder here, not an object and its
        /// parent.
        /// </summary>
        private static StandardLocationNavigatorData GetNavigationInfo(ICoreObject configurationObject, ICoreObject interfaceCoreObject)
        {
            return new StandardLocationNavigatorData
            {
                CommandId = "OpcUaClientEditor.GoToList",
                CommandObjects = new ArrayList { configurationObject, interfaceCoreObject }
            };
        }

        /// <summary>
        /// Converts the data-only descriptor into the ILocationNavigator that message cell
        /// parameters accept.
        /// </summary>
        private static ILocationNavigator CreateNavigationData(StandardLocationNavigatorData navData)
        {
            return StandardLocationNavigator.Create(navData) ?? null;
        }

        /// <summary>
        /// Returns the name of the list object's target, or an empty string when the list object or
        /// its target is missing.
        /// </summary>
        private static string GetTargetName(ICoreObject listCoreObject)
        {
            ICoreObject target = listCoreObject?.GetTarget();
            return target?.GetName() ?? string.Empty;
        }

        /// <summary>
        /// Returns the name of the list object's grandparent, or an empty string when either
        /// ancestor is missing.
        /// </summary>
        private static string GetServerInterfaceName(ICoreObject listCoreObject)
        {
            ICoreObject userInterfaceList = listCoreObject?.GetParent();
            ICoreObject userInterface = userInterfaceList?.GetParent();
            return userInterface?.GetName() ?? string.Empty;
        }

        /// <summary>
        /// Maps fifteen error types to their logging methods. The loop in
        /// LogReleventFeedbackForSingleServer indexes several of them directly:
        /// LocalDataDoesNotExist, UnknownErrorType, both mapping types, all four accessible and
        /// writable types, and ExtensionPointConsistencyCheckResult. A missing entry for any of
        /// these throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ErrorTypeConsistencyCheck, Action<StandardLocationNavigatorData, IMessageCell, UaDataServerNode>> SetupMessages()
        {
            return new Dictionary<ErrorTypeConsistencyCheck, Action<StandardLocationNavigatorData, IMessageCell, UaDataServerNode>>
                {
                    { ErrorTypeConsistencyCheck.InvalidStructure, LogFeedbackMessageInvalidStructure },
                    { ErrorTypeConsistencyCheck.UnknownErrorType, LogFeedbackMessageUnknownErrorType },
                    { ErrorTypeConsistencyCheck.InvalidDataType, LogFeedbackMessageInvalidDataType },
                    { ErrorTypeConsistencyCheck.InvalidMethod, LogFeedbackMessageInvalidMethod },
                    { ErrorTypeConsistencyCheck.InvalidNodeId, LogFeedbackMessageInvalidNodeId },
                    { ErrorTypeConsistencyCheck.LocalDataDoesNotExist, LogFeedbackMessageLocalDataDoesNotExist },
                    { ErrorTypeConsistencyCheck.InvalidArrayDimensions, LogFeedbackMessageMismatchArrayDimensions},
                    { ErrorTypeConsistencyCheck.OpcUaAccessibleNotChecked, LogFeedbackMessageOpcUaAccessibleNotChecked},
                    { ErrorTypeConsistencyCheck.OpcUaWritableNotChecked, LogFeedbackMessageOpcUaWritableNotChecked},
                    { ErrorTypeConsistencyCheck.DbOpcUaAccessibleNotChecked, LogFeedbackMessageDbOpcUaAccessibleNotChecked},
                    { ErrorTypeConsistencyCheck.DbWritableNotChecked, LogFeedbackMessageDbWritableNotChecked},
                    { ErrorTypeConsistencyCheck.MappingStructsNotSupported, LogFeedbackMessageMappingNotSupported},
                    { ErrorTypeConsistencyCheck.MappingMethodsNotSupported, LogFeedbackMessageMappingMethodsNotSupported},
                    { ErrorTypeConsistencyCheck.ExtensionPointConsistencyCheckResult, LogExtensionPointConsistencyCheckResult},
                    { ErrorTypeConsistencyCheck.ValueRankArrayDimMismatch, LogFeedbackMessageValueRankPLCArrayMismatch}
                };
        }


        /// <summary>
        /// Errors take precedence. Any error selects the "completed with errors" id; otherwise any
        /// warning selects "with warnings", and else the plain "completed" id is used. Example: 0
        /// errors and 3 warnings give CompletedWarnings; 1 error and 0 warnings give
        /// CompletedErrors. The signature takes warnings first, but the message parameters put
        /// errors first.
        /// </summary>
        private void LogCompletedMessage(uint numWarnings, uint numErrors)
        {
            string id;
            if (numErrors > 0)
            {
                id = s_ConsistencyCheckCompleteWithErrors;
            }
            else
            {
                id = numWarnings > 0 ? s_ConsistencyCheckCompleteWithWarnings : s_ConsistencyCheckCompleted;
            }
            m_FeedbackContext.Log(s_WelratorFeedback, id, DisplayStrategy.Messages, new MessageCellParameters(null, numErrors, numWarnings));
        }


        /// <summary>
        /// Logs a heading message without navigator or parameters under parentCell and returns its
        /// cell, which groups the per-node messages of one category.
        /// </summary>
        private IMessageCell CreateParentMessageCell(string messageId, IMessageCell parentCell)
        {
            return m_FeedbackContext.Log(s_WelratorFeedback, messageId, DisplayStrategy.Messages, null, null, parentCell);
        }
        #endregion
    }

}

/*
 * Shows and logs feedback messages through a feedback service that is loaded by id through the
 * working context's DlcManager. A table maps the FeedbackMessageCodes values it knows to resource
 * ids: a service id, a message id and, for some codes, a title id. The DisplayInfoMessage
 * overloads look a code up, set the context title for one message, log it with
 * DisplayStrategy.OpenContext and put the previous title back; the LogMessage overloads do the
 * same for a message id given directly. All logging goes through GetContext, which uses the
 * context given at construction or else fetches and keeps the service's default context.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using OpcUa.Itf.Interfaces.Services;
using FeedbackResources = Siemens.Welrator.OpcUa.Resources.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    internal class FeedbackDisplayer
    {
        /// <summary>
        /// Obtained with an as cast, so it is null when the loaded component is not an
        /// IFeedbackService; CreateMessage and GetContext reach it through null-conditional calls.
        /// </summary>
        private readonly IFeedbackService m_FeedbackService;
        /// <summary>
        /// Set in the constructor and used for every component load.
        /// </summary>
        private IWorkingContext m_WorkingContext;
        /// <summary>
        /// Either the context passed to the constructor or, once GetContext has run without one,
        /// the service's default context; once set it is reused for every later message.
        /// </summary>
        private IFeedbackContext m_FeedbackContext;

        /// <summary>
        /// Resource group id used for every message logged by id; the table entries carry the same
        /// string in their first element, and NodeFeedbackArgs passes it to its base.
        /// </summary>
        public const string m_ServiceFeedback = "Welrator.OpcUa.Feedback";

        /// <summary>
        /// Each array holds the service id at index 0, the message resource id at index 1 and, in
        /// entries with three elements, a title resource id at index 2 that is resolved against
        /// FeedbackResources. Several codes share one title, for example InvalidNode_title. A code
        /// with no entry here makes DisplayInfoMessage return null and GetOpcUaFeedbackMeta throw.
        /// </summary>
        private readonly Dictionary<FeedbackMessageCodes, string[]> m_Dictionary = new Dictionary<FeedbackMessageCodes, string[]>
        {
            {FeedbackMessageCodes.NoTreeNodeSelected, new[] { "Welrator.OpcUa.Feedback", "NoNodeClicked", "InvalidNode_title" } },
            {FeedbackMessageCodes.SelectNodeFirst, new[] { "Welrator.OpcUa.Feedback", "SelectNodeFirst", "InvalidNode_title" } },
            {FeedbackMessageCodes.InvalidNode, new[] { "Welrator.OpcUa.Feedback", "InvalidNode", "InvalidNode_title" } },
            {FeedbackMessageCodes.NodeIdAlreadyExists, new[] { "Welrator.OpcUa.Feedback", "NodeIdAlreadyExists", "ClientInterface_ReplaceTheElement_Title" } },
            {FeedbackMessageCodes.NodeDataTypeIsNotCorrect, new[] { "Welrator.OpcUa.Feedback", "NodeDataTypeIsNotCorrect", "InvalidNode_title" } },
            {FeedbackMessageCodes.NodeTypeDoesNotMachtWithListType, new[] { "Welrator.OpcUa.Feedback", "NodeTypeDoesNotMachtWithListType", "InvalidNode_title" } },
            {FeedbackMessageCodes.ConflictsDuringInserting, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConflictsDuringInserting", "ClientInterface_ConflictsDuringInserting_title" } },
            {FeedbackMessageCodes.InvalidCombinationOfSelectedNodes, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_InvalidCombinationOfSelectedNodes", "ClientInterface_InvalidCombinationOfSelectedNodes_title" } },
            {FeedbackMessageCodes.MaximumMethodArguments, new[] { "Welrator.OpcUa.Feedback", "MaximumMethodArguments", "InvalidNode_title" } },
            {FeedbackMessageCodes.InvalidMethodArguments, new[] { "Welrator.OpcUa.Feedback", "InvalidMethodArguments", "InvalidNode_title" } },
            {FeedbackMessageCodes.MethodWithoutObject, new[] { "Welrator.OpcUa.Feedback", "MethodWithoutObject", "InvalidNode_title" } },
            {FeedbackMessageCodes.MaxNumberOfNodesReadList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_MaxNumberOfNodesReadList", "InvalidNode_title" } },
            {FeedbackMessageCodes.MaxNumberOfNodesWriteList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_MaxNumberOfNodesWriteList", "InvalidNode_title" } },
            {FeedbackMessageCodes.MaxNumberOfNodesMethodList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_MaxNumberOfNodesMethodList", "InvalidNode_title" } },
            {FeedbackMessageCodes.StructureNodesNotSupported, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_StructureNodesNotSupported", "InvalidNode_title" } },
            {FeedbackMessageCodes.NodeInvalidForReadList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_NodeInvalidForReadList", "InvalidNode_title" } },
            {FeedbackMessageCodes.NodeInvalidForWriteList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_NodeInvalidForWriteList", "InvalidNode_title" } },
            {FeedbackMessageCodes.NodeInvalidForMethodList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_NodeInvalidForMethodList", "InvalidNode_title" } },
            {FeedbackMessageCodes.MethodsOnlyInMethodList, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_MethodsOnlyInMethodList", "InvalidNode_title" } },
            {FeedbackMessageCodes.FoldersInvalid, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_FoldersInvalid", "InvalidNode_title" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidNodeId, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidNodeId" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidDataType, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidDataType" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckCompleted, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_Completed" } },
            {FeedbackMessageCodes.NoValidNodesFoundForListType, new[] { "Welrator.OpcUa.Feedback", "NoValidNodesFoundForListType", "NoValidNodes_title" } },
            {FeedbackMessageCodes.OnlyObjectsAndFoldersSupported, new[] { "Welrator.OpcUa.Feedback", "OnlyObjectsAndFoldersSupported", "InvalidNodeType_title" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckDynamic, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_DynamicMessage" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckStarted, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_Started" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckCompletedWarnings, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_Completed" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidStructure, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidStructure" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidMethod, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidMethod" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidMethodRollout, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidMethod_Rollout" } },
            {FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidStructureRollout, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_ConsistencyCheck_InvalidStructure_Rollout" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckStarted, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_Started" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckAccessibleError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_AccessibleError" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckWritableError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_WritableError" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckLocalDataError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_LocalDataError" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckDataTypeError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_DataTypeError" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidNodeId, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_InvalidNodeId" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidDataType, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_InvalidDataType" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidStructure, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_InvalidStructure" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckInvalidMethod, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_InvalidMethod" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckLocalDataDoesNotExist, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_LocalDataDoesNotExist" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckDataTypeDoesNotMatch, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_DatatypeDoesNotMatch" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckCompleted, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_Completed" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckCompletedWarnings, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_CompletedWarnings" } },
            {FeedbackMessageCodes.InvalidNodeNameForDragDrop, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_InvalidNodeNameForDragDrop", "InvalidNode_title" } },
            {FeedbackMessageCodes.InvalidNodeNameForTreeDragDrop, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_InvalidNodeNameForTreeDragDrop", "InvalidNode_title" } },
            {FeedbackMessageCodes.OnlineConnectionSuccessful, new[] { "Welrator.OpcUa.Feedback", "Online_ConnectionSuccessful" } },
            {FeedbackMessageCodes.OnlineConnectionDisconnected, new[] { "Welrator.OpcUa.Feedback", "Online_ConnectionDisconnected" } },
            {FeedbackMessageCodes.ServerInterfaceExportSuccess, new[] { "Welrator.OpcUa.Feedback", "ServerInterfaceExportSuccess", "ServerInterfaceExportSuccess_Title" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckMismatchArrayDimensions, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_MismatchArrayDimensions" } },
            {FeedbackMessageCodes.TrustServerCertificateMessage, new[] { "Welrator.OpcUa.Feedback", "TrustServerCertificateMessage", "TrustServerCertificateMessage_Title" } },
            {FeedbackMessageCodes.TrustServerCertificateMessageCancelled, new[] { "Welrator.OpcUa.Feedback", "Online_UntrustedServerCertificateCanceled" } },
            {FeedbackMessageCodes.InputDialogRenamingOnlyFirstLevelAllowed, new[] { "Welrator.OpcUa.Feedback", "InputDialog_RenamingOnlyFirstLevelAllowed", "InputDialog_RenamingOnlyFirstLevelAllowed_Title" } },
            {FeedbackMessageCodes.ServerInterfaceInputMustNotExceed128Characters, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_Input_must_not_exceed_128_characters", "ServerInterface_Input_must_not_exceed_128_characters_title" } },
            {FeedbackMessageCodes.FailedToCreateServerInterfaceMaxLimitExceeded, new[] { "Welrator.OpcUa.Feedback", "FailedToCreateServerInterface_MaxLimitExceeded", "FailedToCreateServerInterface_MaxLimitExceeded_Title" } },
            {FeedbackMessageCodes.FailedToCreateClientInterfaceMaxLimitExceeded, new[] { "Welrator.OpcUa.Feedback", "FailedToCreateClientInterface_MaxLimitExceeded", "FailedToCreateClientInterface_MaxLimitExceeded_Title" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaAccessibleNotChecked, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_OpcUaAccessibleNotChecked" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaWritableNotChecked, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_OpcUaWritableNotChecked" } },
            {FeedbackMessageCodes.OnlineReplaceHostname, new[] { "Welrator.OpcUa.Feedback", "Online_ReplacedHostname", "Online_ReplacedHostname_Title" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbOpcUaAccessibleNotChecked, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_DbOpcUaAccessibleNotChecked" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbWritableNotChecked, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_DbWritableNotChecked" } },
            {FeedbackMessageCodes.FailedToCreateReferenceNamespaceMaxLimitExceeded, new[] { "Welrator.OpcUa.Feedback", "FailedToCreateReferenceNamespace_MaxLimitExceeded", "FailedToCreateReferenceNamespace_MaxLimitExceeded_Title" } },
            {FeedbackMessageCodes.FailedToCreateCompanionSpecMaxLimitExceeded, new[] { "Welrator.OpcUa.Feedback", "FailedToCreateCompanionSpec_MaxLimitExceeded", "FailedToCreateCompanionSpec_MaxLimitExceeded_Title" } },
            {FeedbackMessageCodes.UnreachableServerAddress, new[] { "Welrator.OpcUa.Feedback", "ClientError_UnreachableServerAddress" , "ClientError_UnreachableServerAddress_Title" } },
            {FeedbackMessageCodes.StructureNodeArraysNotSupported, new[] { "Welrator.OpcUa.Feedback", "ClientInterface_StructureNodeArraysNotSupported", "InvalidNode_title" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingNotSupportedError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_MappingNotSupportedError" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingNotSupportedCategory, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_MappingNotSupported" } },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckMappingMethodsNotSupportedError, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_MappingMethodsNotSupported" } },
            {FeedbackMessageCodes.DownloadFailedServerInterfaces, new[] { "Welrator.OpcUa.Feedback", "Download_FailedServerInterfaces" } },
            {FeedbackMessageCodes.DownloadSuccessServerInterfaces, new[] { "Welrator.OpcUa.Feedback", "Download_SuccessServerInterfaces" } },
            {FeedbackMessageCodes.ServerAddressExceedsMaxLength, new[] { "Welrator.OpcUa.Feedback", "ClientError_ServerAddressExceedsMaxLength" } },
            {FeedbackMessageCodes.FailedToPasteServerInterface, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_FailedToPaste" , "ServerInterface_FailedToPaste_Title"} },
            {FeedbackMessageCodes.ServerInterfaceConsistencyCheckValueRankPlcArrayMismatch, new[] { "Welrator.OpcUa.Feedback", "ServerInterface_ConsistencyCheck_ValueRankPlcArrayMismatch" } }
        };

        /// <summary>
        /// feedbackContext is optional; when it is null, the feedback service's default context is
        /// fetched on first use in GetContext rather than here.
        /// </summary>
        internal FeedbackDisplayer(IWorkingContext workingContext, IFeedbackContext feedbackContext = null)
        {
            // Must be assigned before LoadDlc runs on the next line, because LoadDlc reads it.
            m_WorkingContext = workingContext;
            // Loads the feedback component by id through the working context.
            m_FeedbackService = LoadDlc("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
            m_FeedbackContext = feedbackContext;
        }

        /// <summary>
        /// Delegates to the working context's DlcManager and returns the loaded object untyped;
        /// callers cast it to the interface they need.
        /// </summary>
        private object LoadDlc(string dlcId)
        {
            return m_WorkingContext.DlcManager.Load(dlcId);
        }

        /// <summary>
        /// Looks the code up in the table, logs its message into the context with
        /// DisplayStrategy.OpenContext and the given parameters, and returns the created cell; an
        /// unknown code returns null without logging anything.
        /// </summary>
        public IMessageCell DisplayInfoMessage(FeedbackMessageCodes code, MessageCellParameters messageCellParameters)
        {
            if (!m_Dictionary.TryGetValue(code, out var arr))
            {
                return null;
            }

            // The entry's elements become the service id, message id and title id for this call.
            var service = arr[0];
            var msgName = arr[1];
            var title = arr[2];

            var feedbackContext = GetContext();
            // The current title is saved so that the shared context gets its own title back after
            // this message; without the restore, later messages on the same context would show
            // this code's title.
            var previousTitle = feedbackContext.TitleMultiLanguageString;
            // The title id is looked up in the FeedbackResources resource type.
            feedbackContext.SetTitle(title, typeof(FeedbackResources));
            var msg = feedbackContext?.Log(service, msgName, DisplayStrategy.OpenContext, messageCellParameters);

            feedbackContext.TitleMultiLanguageString = previousTitle;
            return msg;
        }

        /// <summary>
        /// Same lookup, title swap and restore as the overload above, but logs without message cell
        /// parameters.
        /// </summary>
        public IMessageCell DisplayInfoMessage(FeedbackMessageCodes code)
        {
            if (!m_Dictionary.TryGetValue(code, out var arr))
            {
                return null;
            }

            var service = arr[0];
            var msgName = arr[1];
            var title = arr[2];

            var feedbackContext = GetContext();
            var previousTitle = feedbackContext.TitleMultiLanguageString;
            feedbackContext.SetTitle(title, typeof(FeedbackResources));
            var msg = feedbackContext?.Log(service, msgName, DisplayStrategy.OpenContext);

            feedbackContext.TitleMultiLanguageString = previousTitle;
            return msg;
        }

        /// <summary>
        /// Logs a message by id under the feedback resource group with a display strategy the
        /// caller picks, showing titleId as the context title for this message only and putting the
        /// previous title back afterwards.
        /// </summary>
        public IMessageCell LogMessage(string messageId, MessageCellParameters msgCellParameters,
            DisplayStrategy displayStrategy, string titleId)
        {
            var context = GetContext();
            var previousTitle = context.TitleMultiLanguageString;
            context.SetTitle(titleId, typeof(FeedbackResources));
            // GetContext returns the cached context here, the same one whose title was just set.
            var msg = GetContext()?.Log(m_ServiceFeedback, messageId, displayStrategy, msgCellParameters);
            
            context.TitleMultiLanguageString = previousTitle;
            return msg;
        }

        /// <summary>
        /// Logs by id without changing the context title; by default the message opens both
        /// globally and in the context and is marked as information. Returns null when no context
        /// is available.
        /// </summary>
        public IMessageCell LogMessage(string messageId, [CanBeNull] MessageCellParameters msgCellParameters = null, DisplayStrategy displayStrategy = DisplayStrategy.OpenGlobal | DisplayStrategy.OpenContext | DisplayStrategy.Information)
        {
            return GetContext()?.Log(m_ServiceFeedback, messageId, displayStrategy, msgCellParameters);
        }

        /// <summary>
        /// Builds a message cell from the feedback service without logging it or touching any
        /// context; returns null when the service could not be loaded.
        /// </summary>
        public IMessageCell CreateMessage(string messageId, MultiLanguageString title, [CanBeNull] MessageCellParameters parameters)
        {
            return m_FeedbackService?.CreateMessageCell(m_ServiceFeedback, messageId, title, parameters);
        }

        /// <summary>
        /// A context given at construction is always used; otherwise the service's default context
        /// is fetched on the first call and cached. If neither is available the result is null, and
        /// the next call tries the service again.
        /// </summary>
        public IFeedbackContext GetContext()
        {
            if (m_FeedbackContext == null)
            {
                m_FeedbackContext = m_FeedbackService?.DefaultContext;
            }

            return m_FeedbackContext;
        }

        /// <summary>
        /// Builds feedback metadata for a code from the table's service id and message id, leaving
        /// out any title, together with the given parameters.
        /// </summary>
        public OpcUaFeedbackMeta GetOpcUaFeedbackMeta(FeedbackMessageCodes feedbackMessageCodes, params object[] parameterObjects)
        {
            // Uses the indexer rather than TryGetValue, so a code without an entry throws
            // KeyNotFoundException instead of returning null.
            var arr = m_Dictionary[feedbackMessageCodes];

            // ToArray hands a new array to From, so later changes to the caller's array do not
            // reach it.
            return OpcUaFeedbackMeta.From(arr[0],arr[1], parameterObjects.ToArray());
        }
    }
}

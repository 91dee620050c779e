using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Opns.Mapper;
using Siemens.Welrator.HwConfiguration.Basics.Utilities;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Siemens.Welrator.HwConfiguration.BusinessLogic.OPCUA;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Operands;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.Lang.PLInterface.Xml;
using Siemens.Welrator.Mc5MgrIdCompiler;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.CompileExtension;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.Services;
using BusinessLogicResources = Siemens.Welrator.OpcUa.Resources.BusinessLogic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Implements several OPC UA extension point methods
    /// </summary>
    /// <seealso cref="Siemens.Welrator.OpcUa.BusinessLogic.Base.DlcBase" />
    /// <seealso cref="OpcUa.Itf.Interfaces.Services.IOpcUaFeedbackService" />
    /// <seealso cref="Siemens.Welrator.HwConfiguration.BusinessLogic.OPCUA.IOpcUaEvvazaClientExtensionNotificationService" />
    internal class ExtensionPointService : DlcBase, IOpcUaFeedbackService, IOpcUaEvvazaClientExtensionNotificationService
    {
        /// <summary>
        /// Key under which the generated data records store the interface name read in
        /// NotifyGenerationFinished.
        /// </summary>
        private const string c_DataInformationName_str = "OPCUA.NAME_STR";
        private FeedbackDisplayer m_FeedbackDisplayer;
        private IServerInterfaceConsistencyCheckService m_ServerInterfaceConsistencyCheckService;
        private IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private IEnumerable<IOpcUaProductExtensions> m_OpcUaProductExtensions;
        #region Override methods from DlcBase base class

        /// <summary>
        /// Private constructor; instances are created by the object frame, which then calls
        /// PostAttach.
        /// </summary>
        private ExtensionPointService()
        {
        }

        /// <summary>
        /// Post attach call from object frame
        /// </summary>
        protected override void PostAttach()
        {
            // The service factory is reached through the OPC UA service DLC; each step uses null
            // propagation, so a missing DLC or service leaves the fields below null instead of
            // throwing here.
            var opcUaService = WorkingContext.DlcManager
                .Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            var opcUaServiceInterface = opcUaService?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            var serviceFactory = opcUaServiceInterface?.ServiceFactory;

            m_ServerInterfaceConsistencyCheckService = serviceFactory?.GetService<IServerInterfaceConsistencyCheckService>();
            m_ObjectFrameNavigationService = serviceFactory?.GetService<IObjectFrameNavigationService>();
            m_OpcUaProductExtensions = serviceFactory?
                .GetService<IEnumerable<IOpcUaProductExtensions>>();
            // The feedback displayer is created on every attach and is not cleared in PreDetach,
            // unlike the service fields.
            m_FeedbackDisplayer = new FeedbackDisplayer(WorkingContext, null);
            base.PostAttach();
        }

        /// <summary>
        /// Pre detach call from object frame
        /// </summary>
        protected override void PreDetach()
        {
            // The services are released before the base detach so that no call after detach
            // reaches them.
            m_ServerInterfaceConsistencyCheckService = null;
            m_ObjectFrameNavigationService = null;
            m_OpcUaProductExtensions = null;

            base.PreDetach();
        }
        #endregion

        #region IOpcUaFeedbackService implementation

        /// <summary>
        /// Logs the log interface node feedback.
        /// </summary>
        /// <param name="messagePathFactory">The message path factory.</param>
        /// <param name="controllerId">The controller identifier.</param>
        /// <param name="opcUaInterfaceFeedbackMetas">The OPC UA interface feedback meta.</param>
        /// <exception cref="System.ArgumentNullException">messagePathFactory
        /// or
        /// controllerId
        /// or
        /// opcUaInterfaceFeedbackMetas</exception>
        /// <exception cref="System.InvalidOperationException">No controller target found for:  + controllerId</exception>
        public void LogInterfaceNodeFeedback(IMessagePathFactory messagePathFactory, string controllerId,
            IEnumerable<OpcUaInterfaceFeedbackMeta> opcUaInterfaceFeedbackMetas)
        {
            if (messagePathFactory == null)
            {
                throw new ArgumentNullException(nameof(messagePathFactory));
            }
            if (controllerId == null)
            {
                throw new ArgumentNullException(nameof(controllerId));
            }
            if (opcUaInterfaceFeedbackMetas == null)
            {
                throw new ArgumentNullException(nameof(opcUaInterfaceFeedbackMetas));
            }

            // The controller id is resolved to its core object because the consistency check
            // service works on core objects, not on ids.
            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(controllerId);
            // An unknown id is reported as an invalid operation rather than an argument error,
            // since the id itself was not null.
            if (coreObject == null)
            {
                // The message includes the id so the failing controller can be identified in the
                // log.
                throw new InvalidOperationException($"No controller target found for: {controllerId}");
            }

            // Arguments are checked before this call, so the consistency check service only ever
            // receives non-null inputs and a resolved controller.
            m_ServerInterfaceConsistencyCheckService.ServerLogInterfaceNodeFeedback(messagePathFactory, coreObject,
                opcUaInterfaceFeedbackMetas);
        }

        /// <summary>
        /// Logs the overall feedback.
        /// </summary>
        /// <param name="messagePathFactory">The message path factory.</param>
        /// <param name="controllerId">The controller identifier.</param>
        /// <param name="opcUaFeedbackMetas">The OPC UA feedback meta.</param>
        /// <exception cref="System.ArgumentNullException">messagePathFactory
        /// or
        /// controllerId
        /// or
        /// opcUaFeedbackMetas</exception>
        /// <exception cref="System.InvalidOperationException">No controller target found for:  + controllerId</exception>
        public void LogOverallFeedback(IMessagePathFactory messagePathFactory, string controllerId,
            IEnumerable<OpcUaFeedbackMeta> opcUaFeedbackMetas)
        {
            if (messagePathFactory == null)
            {
                throw new ArgumentNullException(nameof(messagePathFactory));
            }
            if (controllerId == null)
            {
                throw new ArgumentNullException(nameof(controllerId));
            }
            if (opcUaFeedbackMetas == null)
            {
                throw new ArgumentNullException(nameof(opcUaFeedbackMetas));
            }

            // Same lookup and failure rule as for interface node feedback.
            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(controllerId);
            if (coreObject == null)
            {
                throw new InvalidOperationException($"No controller target found for: {controllerId}");
            }

            // Arguments are checked before this call, so the consistency check service only ever
            // receives non-null inputs and a resolved controller.
            m_ServerInterfaceConsistencyCheckService.ServerLogOverallFeedback(messagePathFactory, coreObject,
                opcUaFeedbackMetas);
        }
        #endregion

        #region Error strings and feedback metas

        /// <summary>
        /// Gets the error data does not exist string.
        /// </summary>
        /// <returns></returns>
        public MultiLanguageString GetError_DataDoesNotExistString()
        {
            // Text is looked up by resource key in the business logic resources, so renaming the
            // key breaks the lookup.
            return new MultiLanguageString("Error_LocalDataDoesNotExist",
                typeof(BusinessLogicResources));
        }

        /// <summary>
        /// Gets the overall error meta.
        /// </summary>
        /// <returns></returns>
        public OpcUaFeedbackMeta GetError_DataDoesNotExistFeedbackMeta(string mappingName)
        {
            // The mapping name is passed together with the "nodeName" key, unlike the other
            // feedback metas, which pass the name alone.
            return m_FeedbackDisplayer.GetOpcUaFeedbackMeta(
                FeedbackMessageCodes.ServerInterfaceConsistencyCheckLocalDataDoesNotExist, "nodeName", mappingName);
        }

        /// <summary>
        /// Gets the error data type does not match string.
        /// </summary>
        /// <returns></returns>
        public MultiLanguageString GetError_DataTypeDoesNotMatchString()
        {
            return new MultiLanguageString("Error_DataTypeDoesNotMatch",
                typeof(BusinessLogicResources));
        }

        /// <summary>
        /// Gets the overall error meta.
        /// </summary>
        /// <returns></returns>
        public OpcUaFeedbackMeta GetError_DataTypeDoesNotMatchFeedbackMeta(string mappingName)
        {
            return m_FeedbackDisplayer.GetOpcUaFeedbackMeta(
                FeedbackMessageCodes.ServerInterfaceConsistencyCheckDataTypeDoesNotMatch, mappingName);
        }

        /// <summary>
        /// Gets the error db accessible error string.
        /// </summary>
        /// <returns></returns>
        public MultiLanguageString GetError_DbAccessibleErrorString()
        {
            return new MultiLanguageString("Error_DBNotAccessible",
                typeof(BusinessLogicResources));
        }

        /// <summary>
        /// Gets the overall error meta.
        /// </summary>
        /// <returns></returns>
        public OpcUaFeedbackMeta GetError_DbAccessibleErrorMeta(string dbName)
        {
            return m_FeedbackDisplayer.GetOpcUaFeedbackMeta(
                FeedbackMessageCodes.ServerInterfaceConsistencyCheckDbOpcUaAccessibleNotChecked, dbName);
        }

        /// <summary>
        /// Gets the error hmi accessible error string.
        /// </summary>
        /// <returns></returns>
        public MultiLanguageString GetError_HmiAccessibleErrorString()
        {
            return new MultiLanguageString("Error_OpcUaAccessibleNotChecked",
                typeof(BusinessLogicResources));
        }

        /// <summary>
        /// Gets the overall error meta.
        /// </summary>
        /// <returns></returns>
        public OpcUaFeedbackMeta GetError_HmiAccessibleErrorMeta(string mappingName)
        {
            return m_FeedbackDisplayer.GetOpcUaFeedbackMeta(
                FeedbackMessageCodes.ServerInterfaceConsistencyCheckOpcUaAccessibleNotChecked, mappingName);
        }
        #endregion

        #region IOpcUaEvvazaClientExtensionNotificationService implementation

        /// <summary>
        /// Is called when the generation of all server interface data records is finished.
        /// </summary>
        /// <param name="controllerId">Core object id of the controller</param>
        /// <param name="error">Flag that indicates whether a compile error occurred</param>
        /// <param name="dataRecords">The data records.</param>
        /// <param name="feedbackMetas">The feedback metas.</param>
        public void NotifyGenerationFinished(string controllerId, bool error,
            IEnumerable<IDataInformation> dataRecords, out IEnumerable<IOpcUaFeedbackMeta> feedbackMetas)
        {
            // Starts from a result that carries only the compile state and no metas, so with no
            // extensions or no data records the caller gets the input error flag mapped to
            // ExtensionError or Succeeded and an empty feedback list.
            var aggregatedSynthesisResult =
                OpcUaFeedbackResult.From(
                    error ? OpcUaCheckState.ExtensionError : OpcUaCheckState.Succeeded,
                    Array.Empty<OpcUaFeedbackMeta>());
            // Both the extension list and the data records may be null here; the extension list is
            // null when the service factory could not be resolved in PostAttach or after
            // PreDetach, and then no extension is notified.
            if (m_OpcUaProductExtensions != null && dataRecords != null)
            {
                // Only server interface records flagged as included in runtime are passed on;
                // other IDataInformation types are dropped by OfType. ToArray evaluates the query
                // once, so every extension receives the same pooled description.
                var opcUaDataDescription = OpcUaServerInterfacePropertiesCollection.PoolInterfaces(dataRecords
                    .OfType<ServerInterfaceGenerateDataRecords.SeverInferfaceDataInformation>()
                    .Where(t => t.IsIncludedInRuntime)
                    .Select(t => OpcUaServerInterfaceProperties.From(
                        t.GetData<string>(c_DataInformationName_str) ?? "Unknown",
                        t.CoreObjectId)).ToArray());

                // Extensions are called in enumeration order, and each one receives the state
                // combined from all earlier ones, so an error reported by one extension is visible
                // to every later one.
                foreach (var opcUaProductExtensions in m_OpcUaProductExtensions
                    .Select(t => t.GetOpcUaServerCompileExtension(controllerId)))
                {
                    // The running result is replaced by the combination of itself and the
                    // extension's answer, which keeps the feedback metas gathered so far.
                    aggregatedSynthesisResult = OpcUaFeedbackResult.Combine(aggregatedSynthesisResult,
                        opcUaProductExtensions.GenerationFinished(aggregatedSynthesisResult.State, opcUaDataDescription));
                }
            }
            // The out parameter is always assigned, even when no extension ran.
            feedbackMetas = aggregatedSynthesisResult.FeedbackMetas;
        }
        #endregion
    }
}

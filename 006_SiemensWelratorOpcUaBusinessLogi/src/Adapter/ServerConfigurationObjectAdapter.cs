using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Automation.Multiuser;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{ 
    /// <summary>
    /// Adapter class used for export and import the OpcUa configuration object.
    /// </summary>
    internal class ServerConfigurationObjectAdapter : IServerConfigurationObjectAdapter
    {
        /// <summary>
        /// Saves the unique id of the OpcUa configuration object.
        /// </summary>
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Instance of <see cref="IServerConfigurationDataWriter"/> with all the writing methods.
        /// </summary>
        private readonly IServerConfigurationDataWriter m_DataWriter;
        /// <summary>
        /// Instance of <see cref="IServerConfigurationDataReader"/> with all the reading methods.
        /// </summary>
        private readonly IServerConfigurationDataReader m_DataReader;
        /// <summary>
        /// Instance of <see cref="ICommandHelper" /> with all the commands.
        /// </summary>
        private readonly ICommandHelper m_CmdHelper;
        /// <summary>
        /// Instance of <see cref="IListNodeFactoryService" />.
        /// </summary>
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        /// <summary>
        /// Instance of <see cref="IObjectFrameNavigationService" />.
        /// </summary>
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationObjectAdapter" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The ObjectFrame navigation service.</param>
        /// <param name="cmdHelper">The command helper.</param>
        /// <param name="multiUserHelper">The multi-user utility helper.</param>
        /// <param name="configurationObjectId">The id of the OpcUa configuration object.</param>
        /// <param name="listNodeFactory">The list node factory service.</param>
        /// <exception cref="ArgumentNullException"><paramref name="objectFrameNavigationService" /> is null.</exception>
        internal ServerConfigurationObjectAdapter(
            [NotNull] IObjectFrameNavigationService objectFrameNavigationService,
            [NotNull] ICommandHelper cmdHelper,
            [NotNull] string configurationObjectId,
            [NotNull] MultiUserHelper multiUserHelper,
            [NotNull] IListNodeFactoryService listNodeFactory)
            : this(objectFrameNavigationService, multiUserHelper)
        {
            // The private constructor has already run, so the reader, writer and navigation
            // service exist before these fields are set; only the navigation service is checked
            // for null here.
            m_ConfigurationObjectId = configurationObjectId;
            m_CmdHelper = cmdHelper;
            // Only this constructor sets the list node factory; adapters built through the other
            // constructor leave it null, which Import turns into a feedback error rather than an
            // exception.
            m_ListNodeFactoryService = listNodeFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationObjectAdapter" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The ObjectFrame navigation service.</param>
        /// <param name="cmdHelper">The command helper.</param>
        /// <param name="coreObjectId">Id of the core object.</param>
        /// <param name="multiUserHelper">The multi-user utility helper.</param>
        /// <exception cref="ArgumentNullException"><paramref name="objectFrameNavigationService" /> is null.</exception>
        internal ServerConfigurationObjectAdapter(
            IObjectFrameNavigationService objectFrameNavigationService, 
            ICommandHelper cmdHelper, 
            string coreObjectId,
            MultiUserHelper multiUserHelper)
            : this(objectFrameNavigationService, multiUserHelper)
        {
            m_ConfigurationObjectId = coreObjectId;
            m_CmdHelper = cmdHelper;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationObjectAdapter" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The ObjectFrame navigation service.</param>
        /// <param name="multiUserHelper">The multi-user utility helper.</param>
        /// <exception cref="System.ArgumentNullException">objectFrameNavigationService was null</exception>
        private ServerConfigurationObjectAdapter([NotNull] IObjectFrameNavigationService objectFrameNavigationService, MultiUserHelper multiUserHelper)
        {
            // Checked first because the reader and writer below are built from this service and
            // every lookup goes through it.
            if (objectFrameNavigationService == null)
            {
                throw new ArgumentNullException(nameof(objectFrameNavigationService));
            }

            m_ObjectFrameNavigationService = objectFrameNavigationService;
            m_DataReader = new ConfigurationDataReader(objectFrameNavigationService);
            m_DataWriter = new ConfigurationDataWriter(objectFrameNavigationService, multiUserHelper);
        }

        #region IServerConfigurationObjectAdapter implementation
        /// <summary>
        /// Gets the configuration core object id.
        /// </summary>
        /// <value>
        /// The configuration core object id.
        /// </value>
        string IServerConfigurationObjectAdapter.ConfigurationCoreObjectId
        {
            get { return m_ConfigurationObjectId; }
        }

        /// <summary>
        /// Sets the welrator interface nodes.
        /// </summary>
        /// <param name="handler">
        /// Instance of <see cref="IInterfaceListHandler"/> which contains data to save..
        /// </param>
        public void SetWelratorInterfaceNodes(IInterfaceListHandler handler)
        {
            // Both save paths run as commands so the change goes through the command helper; the
            // argument keys are strings the command handler looks up, so renaming one here breaks
            // the handler silently.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveWelratorInterfaceList");
            cmd.Arguments.Add("IServerConfigurationObjectAdapter", this);
            cmd.Arguments.Add("IServerInterfaceList", handler);
            // The value is the string "false", not a boolean; keep it a string if the handler
            // compares text.
            cmd.Arguments.Add("RequiresInputValidation", "false");
            // The command objects hold the core object of the handler's own id, not this adapter's
            // configuration id, plus the handler itself.
            cmd.CommandObjects = new List<object> {m_ObjectFrameNavigationService.LookupCoreObject(handler.CoreObjectId), handler};
            m_CmdHelper.Execute(cmd);
        }
    
        /// <summary>
        /// Sets the nodes.
        /// </summary>
        /// <param name="handler">Instance of <see cref="IInterfaceListHandler"/> which contains data to save.</param>
        public void SetNodes(IInterfaceListHandler handler)
        {
            // Same as the interface list save, but without the input-validation argument, so the
            // handler applies its own default for it.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveServerInterfaceList");
            cmd.Arguments.Add("IServerConfigurationObjectAdapter", this);
            cmd.Arguments.Add("IServerInterfaceList", handler);
            cmd.CommandObjects = new List<object> {m_ObjectFrameNavigationService.LookupCoreObject(handler.CoreObjectId),handler};
            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Sets the XML interface.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void SetXmlInterface(Stream stream)
        {
            // No command objects are set here, unlike the list saves; the stream is passed through
            // as is and its position is left to the handler.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerInterface");
            cmd.Arguments.Add("IServerConfigurationObjectAdapter", this);
            cmd.Arguments.Add("Stream", stream);
            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Imports the specified XML file path.
        /// </summary>
        /// <param name="xmlFilePath">The XML file path.</param>
        /// <param name="isOpennessCall">Indicates if the import is done via Openness.</param>
        /// <returns>The handling for errors or no message for successful import.</returns>
        public RecoverableException Import([CanBeNull] string xmlFilePath, bool isOpennessCall)
        {
            // The factory is told which configuration object to work on before the service is
            // fetched, so the service imports into this object.
            var coreObjectId = m_ConfigurationObjectId;
            m_ListNodeFactoryService?.SetConfigurationId(coreObjectId);
            var importService = m_ListNodeFactoryService?.GetService<IServerListNodeService>();

            // A missing factory or service is reported as a returned feedback error, never thrown.
            if (importService == null)
            {
                return new UserException("Welrator.OpcUa.Feedback", "ImportService not available");
            }

            // A null result means success; any other value describes where the XML file failed.
            var errorInformation = importService.ImportInterface(xmlFilePath, null, null, isOpennessCall);

            if (errorInformation != null)
            {
                // Openness callers get a fixed, generic message without file position details.
                if (isOpennessCall)
                {
                    return new UserException("Welrator.OpcUa.Feedback", "InvalidDataProvided");
                }

                // The order of these five values must match the placeholders in the message chosen
                // by the message id: line, position, reader name, extra info, then file path. For
                // example, an error at line 12, position 5 gives "12" and "5" as the first two
                // values.
                var parameters = new[]
{
                    MultilingualTextFactory.CreateStringBased(errorInformation.LineNumber.ToString()),
                    MultilingualTextFactory.CreateStringBased(errorInformation.LinePosition.ToString()),
                    MultilingualTextFactory.CreateStringBased(errorInformation.ReaderName),
                    MultilingualTextFactory.CreateStringBased(errorInformation.AdditionalInfo),
                    MultilingualTextFactory.CreateStringBased(xmlFilePath)
                };
                return new OpcUaBusinessLogicException(DisplayError.GetMessageId(errorInformation), parameters);
            }

            return null;
        }

        /// <summary>
        /// Gets the welrator interface nodes data.
        /// </summary>
        /// <returns><see cref="IServerInterfaceListsHandler" /> containing all interface lists as <see cref="IInterfaceListHandler" />.</returns>
        IServerInterfaceListsHandler
        IServerConfigurationObjectAdapter.
        GetWelratorInterfaceNodeListsHandler()
        {
            return m_DataReader.ReadWelratorInterfaceNodeLists(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Gets the OpcUa interface nodes (pages 2 & 3) data.
        /// </summary>
        /// <returns>The OpcUa interface nodes/fields data.</returns>
        IServerInterfaceListsHandler IServerConfigurationObjectAdapter.GetNodeListsHandler()
        {
            return m_DataReader.ReadNodeLists(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Sets the OpcUa interface and calls the function without command.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void SetXmlInterfaceWithoutCommand(Stream stream)
        {
            // Writes straight through the data writer, so this change is not recorded as a
            // command; used where a command is already running, such as from inside a save
            // handler.
            m_DataWriter.WriteXmlInterface(m_ConfigurationObjectId, stream);
        }

        /// <summary>
        /// Gets the OpcUa interface.
        /// </summary>
        /// <returns>The OpcUa interface as XML stream.</returns>
        public Stream GetXmlInterface()
        {
            return m_DataReader.ReadXmlInterface(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Gets the RuntimeEnabled flag.
        /// </summary>
        /// <returns>True if the server runtime should be enabled.</returns>
        public bool GetRuntimeEnabledFlag()
        {
            return m_DataReader.ReadRuntimeEnabledFlag(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Sets the RuntimeEnabled flag without execut command.
        /// </summary>
        /// <param name="bEnabled">Server runtime should be enabled (TRUE) or disabled (FALSE).</param>
        public void SetRuntimeEnabledFlagWithoutCommand(bool bEnabled)
        {
            // Written directly without a command, so it is not part of any undoable step started
            // here.
            m_DataWriter.WriteRuntimeEnabledFlag(m_ConfigurationObjectId, bEnabled);
        }

        /// <summary>
        /// Sets the XML extensions.
        /// </summary>
        /// <param name="extensionList">A list of extensions as <see cref="IWelratorExtensionInformation"/>.</param>
        public void SetXmlExtensions(IReadOnlyList<IWelratorExtensionInformation> extensionList)
        {
            // No command objects are passed, unlike the interface list saves.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerExtensions");
            cmd.Arguments.Add("IServerConfigurationObjectAdapter", this);
            cmd.Arguments.Add("IExtensionInformationList", extensionList);
            cmd.Arguments.Add("RequiresInputValidation", "false");
            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Initiates the adjustment of data in the server interface (when a data block is renamed)..
        /// </summary>
        /// <param name="datablockName">The data block name.</param>
        /// <param name="oldDataBlockName">The old name of the data block.</param>
        /// <param name="id">The connection identifier.</param>
        public void WelratorInterfaceAdjustLocalData(
            string datablockName,
            string oldDataBlockName,
            string id)
        {
            // The configuration id identifies which server setup to adjust, while the core object
            // id is the renamed block's connection id given by the caller.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.WelratorInterface.AdjustLocalData");
            cmd.Arguments.Add("ConfigurationObjectId", m_ConfigurationObjectId);
            cmd.Arguments.Add("CoreObjectId", id);
            cmd.Arguments.Add("CoreObjectName", datablockName);
            cmd.Arguments.Add("OldBlockName", oldDataBlockName);

            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Sets the XML extensions without a command.
        /// </summary>
        /// <param name="extensionList">A list of extensions as <see cref="IWelratorExtensionInformation"/>.</param>
        public void SetXmlExtensionsWithoutCommand(IReadOnlyList<IWelratorExtensionInformation> extensionList)
        {
            // Writes directly without a command; callers inside a command handler use this to
            // avoid starting a nested command.
            m_DataWriter.WriteXmlExtensions(m_ConfigurationObjectId, extensionList);
        }

        /// <summary>
        /// Gets the XML extensions.
        /// </summary>
        /// <returns>Returns the XML extensions.</returns>
        public IReadOnlyList<IWelratorExtensionInformation> GetXmlExtensions()
        {
            return m_DataReader.ReadXmlExtensions(m_ConfigurationObjectId);
        }
    #endregion IServerConfigurationObjectAdapter implementation
    }
}

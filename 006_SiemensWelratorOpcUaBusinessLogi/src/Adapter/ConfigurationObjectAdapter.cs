using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
    /// <summary>
    /// OpcUa configuration object adapter definition.
    /// </summary>
    internal class ConfigurationObjectAdapter : IConfigurationObjectAdapter
    {
        /// <summary>
        /// Id of the configuration core object.
        /// </summary>
        private readonly string m_CoreObjectId;

        /// <summary>
        /// Provides an interface for writing entered data.
        /// </summary>
        private readonly IClientConfigurationDataWriter m_DataWriter;

        /// <summary>
        /// Provides an interface for reading configurated data.
        /// </summary>
        private readonly IClientConfigurationDataReader m_DataReader;

        /// <summary>
        /// Provides an interface for command handling.
        /// </summary>
        private readonly ICommandHelper m_CmdHelper;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationObjectAdapter" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The owning object frame navigation service.</param>
        /// <param name="cmdHelper">The owning command helper.</param>
        /// <param name="coreObjectId">The configuration core object identifier.</param>
        /// <param name="multiUserHelper">The multi-user helper.</param>
        /// <exception cref="ArgumentNullException">objectFrameNavigationService was null.</exception>
        internal ConfigurationObjectAdapter(

            Services.IObjectFrameNavigationService objectFrameNavigationService, ICommandHelper cmdHelper, string coreObjectId, MultiUserHelper multiUserHelper)
            : this(objectFrameNavigationService, multiUserHelper)
        {
            // Set after the private constructor built the reader and writer; only the navigation
            // service was checked for null.
            m_CoreObjectId = coreObjectId;
            m_CmdHelper = cmdHelper;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationObjectAdapter" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The owning object frame navigation service.</param>
        /// <param name="multiUserHelper">The multi-user helper.</param>
        /// <exception cref="ArgumentNullException">objectFrameNavigationService was null.</exception>
        private ConfigurationObjectAdapter([NotNull] Services.IObjectFrameNavigationService objectFrameNavigationService, MultiUserHelper multiUserHelper)
        {
            if (objectFrameNavigationService == null)
            {
                throw new ArgumentNullException(nameof(objectFrameNavigationService));
            }

            // The reader and writer depend only on the navigation service and the multi-user
            // helper, not on the core object id, which each call passes in.
            m_DataReader = new ConfigurationDataReader(objectFrameNavigationService);
            m_DataWriter = new ConfigurationDataWriter(
                objectFrameNavigationService, multiUserHelper);
        }
        #endregion Constructors

        #region IConfigurationObjectAdapter implementation
        /// <summary>
        /// Gets the configuration core object identifier.
        /// </summary>
        /// <value>
        /// The configuration core object identifier.
        /// </value>
        string IConfigurationObjectAdapter.ConfigurationCoreObjectId => m_CoreObjectId;

        /// <summary>
        /// Gets the client interface properties attribute set.
        /// </summary>
        /// <returns>the client properties handler with all available client properties.</returns>
        IClientPropertiesDataHandler IConfigurationObjectAdapter.GetConnectionParameterDataHandler()
        {
            return m_DataReader.ReadClientProperties(m_CoreObjectId);
        }

        /// <summary>
        /// Writes the connection properties data into the OpcUa client configuration.
        /// </summary>
        /// <param name="clientPropertiesDataHandler">The client properties data handler.</param>
        void IConfigurationObjectAdapter.SetClientInterfaceProperties(IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            m_DataWriter.WriteClientProperties(m_CoreObjectId, clientPropertiesDataHandler);
        }

        /// <summary>
        /// Writes the client interface properties to a stream.
        /// </summary>
        /// <param name="saveTo">Stream to save the client interface properties into.</param>
        void IConfigurationObjectAdapter.BackupClientInterfaceProperties(Stream saveTo)
        {
            // Reads the current client properties and writes them into the caller's stream; the
            // stream stays open and owned by the caller.
            m_DataReader.BackupClientProperties(m_CoreObjectId, saveTo);
        }

        /// <summary>
        /// Restores the client interface properties from a stream.
        /// </summary>
        /// <param name="restoreFrom">Stream to read the client interface properties from.</param>
        void IConfigurationObjectAdapter.RestoreClientInterfaceProperties(Stream restoreFrom)
        {
            // Pairs with the backup: restoring expects a stream in the format the backup wrote,
            // and overwrites the stored properties directly without a command.
            m_DataWriter.RestoreClientProperties(m_CoreObjectId, restoreFrom);
        }

        /// <summary>
        /// Gets the client interface list handler.
        /// </summary>
        /// <returns>the client interface lists handler with all available client interface lists.</returns>
        IClientInterfaceListsHandler IConfigurationObjectAdapter.GetNodeListsHandler()
        {
            return m_DataReader.ReadNodeLists(m_CoreObjectId);
        }

        /// <summary>
        /// Gets the nodes stream.
        /// </summary>
        /// <param name="handler">The handler to get nodes.</param>
        /// <returns>the stream with the required nodes.</returns>
        Stream IConfigurationObjectAdapter.GetNodesStream(IInterfaceListHandler handler)
        {
            // Takes the id from the handler, not from this adapter, so it can read any list the
            // handler points to.
            return m_DataReader.ReadNodesStream(handler);
        }

        /// <summary>
        /// Sets the server methods.
        /// </summary>
        /// <param name="stream">The stream with method data.</param>
        /// <returns>True if the methods could be read from the stream and set successfully.</returns>
        bool IConfigurationObjectAdapter.SetNodesStream(Stream stream)
        {
            // Returns false when the stream could not be read or applied, so callers must check
            // the result.
            return m_DataWriter.WriteNodesStream(m_CoreObjectId, stream);
        }

        /// <summary>
        /// Gets the nodes.
        /// </summary>
        /// <param name="handler">The handler to get details.</param>
        /// <returns>True if Nodes could be got.</returns>
        bool IConfigurationObjectAdapter.GetNodes(IInterfaceListHandler handler)
        {
            return m_DataReader.ReadNodes(handler);
        }

        /// <summary>
        /// Sets the nodes.
        /// </summary>
        /// <param name="handler">The handler to set the nodes.</param>
        /// <param name="dataNode">The data node object.</param>
        /// <param name="oldName">Old name.</param>
        void IConfigurationObjectAdapter.SetNodes(IInterfaceListHandler handler, IDataNode dataNode, string oldName)
        {
            // The old name travels with the command so the handler can match a renamed node to its
            // earlier entry.
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveClientInterfaceList");
            cmd.Arguments.Add("IConfigurationObjectAdapter", this);
            cmd.Arguments.Add("IClientInterfaceList", handler);
            cmd.Arguments.Add("DataNode", dataNode);
            cmd.Arguments.Add("OldName", oldName);
            // Only the handler is a command object here, unlike the server saves, which also pass
            // the core object.
            cmd.CommandObjects = new List<object> { handler };
            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Sets the nodes without command.
        /// </summary>
        /// <param name="handler">The handler to set the nodes.</param>
        void IConfigurationObjectAdapter.SetNodesWithoutCommand(IInterfaceListHandler handler)
        {
            // Writes without a command; meant for use from inside a running save command.
            m_DataWriter.WriteNodes(handler);
        }

        /// <summary>
        /// Sets the XML client interface.
        /// </summary>
        /// <param name="stream">The XML stream.</param>
        void IConfigurationObjectAdapter.SetXmlClientInterface(Stream stream)
        {
            ICommand cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlClientInterface");
            cmd.Arguments.Add("IConfigurationObjectAdapter", this);
            cmd.Arguments.Add("Stream", stream);
            m_CmdHelper.Execute(cmd);
        }

        /// <summary>
        /// Sets the XML client interface without command.
        /// </summary>
        /// <param name="stream">The XML stream.</param>
        void IConfigurationObjectAdapter.SetXmlClientInterfaceWithoutCommand(Stream stream)
        {
            m_DataWriter.WriteXmlClientInterface(m_CoreObjectId, stream);
        }

        /// <summary>
        /// Gets the XML client interface.
        /// </summary>
        /// <returns>The XML stream which contains the nodes for the client interface.</returns>
        Stream IConfigurationObjectAdapter.GetXmlClientInterface()
        {
            return m_DataReader.ReadXmlClientInterface(m_CoreObjectId);
        }

        /// <summary>
        /// Deletes the nodes.
        /// </summary>
        /// <param name="handler">The handler to get nodes.</param>
        void IConfigurationObjectAdapter.DeleteNodes(IInterfaceListHandler handler)
        {
            // A null handler or an empty id means there is nothing to delete, so no command is
            // created.
            if (string.IsNullOrEmpty(handler?.CoreObjectId))
            {
                return;
            }

            // An empty list of command objects is passed; the list is identified only by its core
            // object id argument.
            var cmd = m_CmdHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.DeleteClientList", new ArrayList());
            cmd.Arguments.Add("CoreObjectId", handler.CoreObjectId);
            m_CmdHelper.Execute(cmd);
        }

        #endregion IConfigurationObjectAdapter implementation
    }
}

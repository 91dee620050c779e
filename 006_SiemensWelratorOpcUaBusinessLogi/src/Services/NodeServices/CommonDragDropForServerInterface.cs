/*
 * Holds the OPC UA service, its service factory and a configuration object id as protected state
 * for derived drag-and-drop services on the server interface, and defines a nested result type
 * they can return. The constructor only stores values and performs no service lookups. The result
 * type captures five values when it is built and exposes them solely through an explicit
 * IServerNodeDragDropResult implementation, so callers reach them only via that interface.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class CommonDragDropForServerInterface
    {
        #region members

        /// <summary>
        ///     remember the opc ua service
        /// </summary>
        protected IOpcUaService m_OpcUaService;

        /// <summary>
        ///     remember the service factory
        /// </summary>
        protected IServiceFactory m_ServiceFactory;

        /// <summary>
        ///     remember the id of the configuration object
        /// </summary>
        protected string m_ConfigurationObjectId;

        public CommonDragDropForServerInterface(
            [JetBrains.Annotations.NotNull] string configurationObjectId,
            [JetBrains.Annotations.NotNull] IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;
            // A null opcUaService leaves the factory null instead of throwing, because the NotNull
            // attributes are annotations and are not enforced; derived code must check
            // m_ServiceFactory before use.
            m_ServiceFactory = opcUaService?.ServiceFactory;
            m_ConfigurationObjectId = configurationObjectId;
        }

        #endregion

        #region internal classes

        /// <summary>
        /// Immutable apart from Data: every other value is fixed by the constructor and cannot be
        /// changed afterwards.
        /// </summary>
        protected class ResultParamter : IServerNodeDragDropResult
        {
            #region private members

            private readonly IInterfaceListHandler m_InterfaceListHandler;
            private readonly ServerInterfaceListTypes.Types m_InterfaceType;
            private readonly string m_CoreObjectId;
            private readonly string m_CorrespondingClientInterfaceId;
            private readonly IDataNode m_DataNode;

            #endregion

            #region implementation of IServerNodeDragDropResult

            public ResultParamter(IInterfaceListHandler interfaceListHandler,
                ServerInterfaceListTypes.Types interfaceType,
                IDataNode dataNode,
                string coreObjectId, string correspondingClientInterfaceId)
            {
                m_InterfaceListHandler = interfaceListHandler;
                m_InterfaceType = interfaceType;
                m_DataNode = dataNode;
                m_CoreObjectId = coreObjectId;
                m_CorrespondingClientInterfaceId = correspondingClientInterfaceId;
            }

            /// <summary>
            /// The only settable member, so a caller can attach a payload after construction; it is
            /// null until set.
            /// </summary>
            object IServerNodeDragDropResult.Data { get; set; }

            IInterfaceListHandler IServerNodeDragDropResult.InterfaceListHandler => m_InterfaceListHandler;

            ServerInterfaceListTypes.Types IServerNodeDragDropResult.InterfaceType => m_InterfaceType;

            IDataNode IServerNodeDragDropResult.DataNode => m_DataNode;

            /// <summary>
            /// Returns the id passed as correspondingClientInterfaceId, unchanged, even though this
            /// type serves the server interface.
            /// </summary>
            string IServerNodeDragDropResult.CorrespondingClientInterfaceId => m_CorrespondingClientInterfaceId;

            string IServerNodeDragDropResult.CoreObjectId => m_CoreObjectId;

            #endregion
        }

        #endregion
    }
}

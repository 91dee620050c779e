/*
 * Contract for an online OPC UA connection: searching endpoints by server URI, importing a server
 * interface from one endpoint, disconnecting, and reporting online state and the last URI used.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using System;
using Siemens.Welrator.OpcUa.Base.Types;


namespace Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid {
    internal interface IOpcUaOnlineSupport {
        bool IsOnline { get; }
        string LastUsedUri { get; }
        void Disconnect();

        /// <summary>
        /// createNewNode receives the nodes, an Action, and a factory that maps a UaNodeSet and
        /// UaInstance to a UaDataNode.
        /// </summary>
        void ImportOnlineInterface(IEndpointDescription endpointDescription,
            Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode, string clientConfigurationId);

        List<IEndpointDescription> SearchEndpoints(string serverUri);

        // OPC UA Online Communication Events
        OpcUaCommunicationEventHandler CommunicationNotification { get; set; }

        bool AcceptServerCertificate { get; set; }
    }
}

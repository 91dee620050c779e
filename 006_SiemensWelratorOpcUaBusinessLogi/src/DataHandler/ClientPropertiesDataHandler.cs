/*
 * Holds the settings of an OPC UA client connection as auto-properties, with no checks or defaults
 * beyond those of their types. Most members are implemented explicitly, so they can be reached
 * only through IClientPropertiesDataHandler. ServerUri is the one derived value, and it is rebuilt
 * on each read from DNSServerAddress, ServerPort and ServerPath.
 */
using Siemens.Automation.Basics.DataBinding;
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.BL;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using MODEL=Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.PlcLanguages.PLInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class ClientPropertiesDataHandler : IClientPropertiesDataHandler
    {
        public string ConnectionName { get; set; }
        public int ConnectionTimeout { get; set; }

        string IClientPropertiesDataHandler.ServerUri
        {
            get { return String.Format("opc.tcp://{0}:{1}{2}", DNSServerAddress, ServerPort, ServerPath); }
        }

        int IClientPropertiesDataHandler.MonitorTime { get; set; }
        long IClientPropertiesDataHandler.CertificateId { get; set; }
        bool IClientPropertiesDataHandler.CheckServerCertificate { get; set; }
        string IClientPropertiesDataHandler.Password { get; set; }
        MODEL.UASecurityMsgMode IClientPropertiesDataHandler.SecurityMsgMode { get; set; }
        MODEL.UASecurityPolicy IClientPropertiesDataHandler.SecurityPolicy { get; set; }
        MODEL.UATransportProfile IClientPropertiesDataHandler.TransportProfile { get; set; }
        MODEL.UAUserIdentyTokenType IClientPropertiesDataHandler.UserIdentityTokenType { get; set; }
        string IClientPropertiesDataHandler.UserName { get; set; }
        /// <summary>
        /// ServerUri does not read this property; only DNSServerAddress goes into the built
        /// address.
        /// </summary>
        [Obsolete("ServerAddress is deprecated as of V16. Use DNSServerAddress instead.", false)]
        public string ServerAddress { get; set; }
        public string DNSServerAddress { get; set; }
        public int ServerPort { get; set; }
        public string ServerPath { get; set; }
        bool IClientPropertiesDataHandler.ValidateServerAddress(ErrorInfo errorInfo, string address)
        {
            // Returns false for any address and leaves errorInfo unchanged.
            return false;
        }
        string[] IClientPropertiesDataHandler.LocaleIds { get; set; }
    }
}

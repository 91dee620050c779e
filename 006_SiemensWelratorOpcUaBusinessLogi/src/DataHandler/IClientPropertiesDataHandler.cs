/*
 * Declares the settings of an OPC UA client connection that callers read and edit: endpoint parts,
 * connection and monitor times, security mode and policy, certificate checking, transport profile,
 * user identity and credentials, certificate id and locale ids. It also declares a check of a
 * server address string.
 */
using Siemens.Automation.Basics.DataBinding;
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.PlcLanguages.PLInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IClientPropertiesDataHandler
    {
        string ConnectionName { get; set; }

        /// <summary>
        /// Marked Obsolete, so every use compiles with a warning that names DNSServerAddress.
        /// </summary>
        [Obsolete("ServerAddress is deprecated as of V16. Use DNSServerAddress instead.")]
        string ServerAddress { get; set; }

        string DNSServerAddress { get; set; }

        int ServerPort { get; set; }
        string ServerPath { get; set; }

        string ServerUri { get; }

        int ConnectionTimeout { get; set; }

        int MonitorTime { get; set; }

        UASecurityMsgMode SecurityMsgMode { get; set; }

        UASecurityPolicy SecurityPolicy { get; set; }

        bool CheckServerCertificate { get; set; } 

        UATransportProfile TransportProfile { get; set; }

        UAUserIdentyTokenType UserIdentityTokenType { get; set; }

        string UserName { get; set; }

        string Password { get; set; }

        long CertificateId { get; set; }

        string[] LocaleIds { get; set; }

        bool ValidateServerAddress(ErrorInfo errorInfo, string address);
    }
}

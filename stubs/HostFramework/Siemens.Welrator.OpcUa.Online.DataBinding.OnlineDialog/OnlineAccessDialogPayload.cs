// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace Siemens.Welrator.OpcUa.Online.DataBinding.OnlineDialog
{
    /// <summary>The payload of the online-access dialog: the access data of a client configuration, read from and saved to its attributes.</summary>
    public class OnlineAccessDialogPayload : Siemens.Welrator.OpcUa.Online.Interfaces.IOnlineAccessDialogPayload
    {
        public OnlineAccessDialogPayload()
        {
        }

        public OnlineAccessDialogPayload(params object[] args)
        {
            AssociatedCoreObject = Array.Find(args ?? new object[0], a => a is ICoreObject);
        }

        /// <summary>Reads the access data from the configuration's attributes.</summary>
        public dynamic Initialize(params object[] args)
        {
            var data = new OnlineAccessData();
            if (AssociatedCoreObject is CoreObject coreObject)
            {
                data.ServerAddress = coreObject.GetAttribute("ServerAddress") as string;
                data.CertificateIdentifier = coreObject.GetAttribute("CertificateIdentifier") as string;
                // an identifier names a certificate of the project's certificate store
                data.CertificateLocation = string.IsNullOrEmpty(data.CertificateIdentifier) ? CertificateLocation.None : CertificateLocation.WithName;
            }
            OnlineAccessData = data;
            return null;
        }

        public dynamic DiscoverCommand { get; set; }
        public dynamic ConnectCommand { get; set; }
        public bool SuppressCpuSpecificWarnings { get; set; }
        public Siemens.Welrator.OpcUa.Online.Interfaces.IOnlineAccessData OnlineAccessData { get; set; }

        /// <summary>Writes the access data back to the configuration's attributes.</summary>
        public dynamic SaveOnlineAccessData(params object[] args)
        {
            if (AssociatedCoreObject is CoreObject coreObject && OnlineAccessData != null)
            {
                coreObject.SetAttribute("ServerAddress", OnlineAccessData.ServerAddress);
                coreObject.SetAttribute("CertificateIdentifier", OnlineAccessData.CertificateIdentifier);
            }
            return null;
        }

        public dynamic AssociatedCoreObject { get; set; }
    }

    /// <summary>The access data of one server: address, endpoint, certificate, session.</summary>
    public class OnlineAccessData : IOnlineAccessData
    {
        public string ServerAddress { get; set; }
        public IEndpointDescription EndpointDescription { get; set; }
        public string CertificateIdentifier { get; set; }
        public CertificateLocation CertificateLocation { get; set; }
        public string SessionName { get; private set; }
        public void SetSessionName(string sessionName) => SessionName = sessionName;
    }
}

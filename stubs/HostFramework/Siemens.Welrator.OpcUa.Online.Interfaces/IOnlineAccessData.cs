// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOnlineAccessData
    {
        string ServerAddress { get; set; }
        IEndpointDescription EndpointDescription { get; set; }
        string CertificateIdentifier { get; set; }
        CertificateLocation CertificateLocation { get; set; }
        /// <summary>Names the session the access data are used for.</summary>
        void SetSessionName(string sessionName);
    }
}

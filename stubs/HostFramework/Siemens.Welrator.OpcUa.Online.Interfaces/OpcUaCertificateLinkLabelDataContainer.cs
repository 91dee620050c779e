// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    /// <summary>A link to a certificate's details: the link's text and the certificate.</summary>
    public class OpcUaCertificateLinkLabelDataContainer
    {
        public OpcUaCertificateLinkLabelDataContainer()
        {
        }

        public OpcUaCertificateLinkLabelDataContainer(params object[] args)
        {
            LinkText = args != null && args.Length > 0 ? args[0] : null;
            Certificate = args != null && args.Length > 1 ? args[1] as System.Security.Cryptography.X509Certificates.X509Certificate2 : null;
        }

        public object LinkText { get; }

        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate { get; }

        /// <summary>The link's text and the certificate it opens (its subject).</summary>
        public override string ToString() => LinkText + (Certificate == null ? string.Empty : " " + Certificate.Subject);
    }
}

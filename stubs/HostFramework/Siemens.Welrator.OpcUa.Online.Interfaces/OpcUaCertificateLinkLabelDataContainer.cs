// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class OpcUaCertificateLinkLabelDataContainer
    {
        public OpcUaCertificateLinkLabelDataContainer()
        {
        }

        public OpcUaCertificateLinkLabelDataContainer(params object[] args)
        {
        }
    }
}

// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    /// <summary>A part's share of a download to a device, called by the host's load in this order.</summary>
    public interface IDownload
    {
        void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, IDomainServiceProcessState domainServiceProcessState, ILoadData loadData, ILoadCommonData loadCommonData);

        bool PreDeviceDownload(int id);

        bool Download(int id);

        bool PostDeviceDownload(int id);

        void Dispose();
    }
}

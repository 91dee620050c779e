// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    public interface IUpload
    {
        long CalculateTotalUploadSize(int id);
        bool CanCalculateTotalUploadSize(int id);
        void Init( int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, IDomainServiceProcessState domainServiceProcessState, ILoadData loadData);
        bool PostUploadAction(int id);
        bool Upload(int id);

        void Dispose();
    }
}

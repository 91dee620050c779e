// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;
using System.Collections.Generic;

namespace Siemens.Automation.DomainServices
{
    public interface ICheckBeforeDownload
    {

        void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, ILoadData loadData, ILoadCommonData loadCommonData);

        bool CheckForNeedCompile(int id, IList<NeedCompile> objectsToCompileList);

        bool ExpandDownload(int id, IList<ExpandDownload> additionalObjectsToDownloadList);

        void CheckBeforeDownload(int id);

        void Dispose();
    }
}

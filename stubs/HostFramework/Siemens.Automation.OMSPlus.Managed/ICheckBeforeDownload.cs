// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.OMSPlus.Managed;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Siemens.Automation.OMSPlus.Managed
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

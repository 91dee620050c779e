// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.FolderService;
using Siemens.Automation.DomainServices.ProgUnit;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.Model.ProgUnit;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public interface IUpload
    {
        long CalculateTotalUploadSize(int id);
        bool CanCalculateTotalUploadSize(int id);
        void Dispose();
        void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, IDomainServiceProcessState domainServiceProcessState, ILoadData loadData);
        bool PostUploadAction(int id);
        bool Upload(int id);
    }
}

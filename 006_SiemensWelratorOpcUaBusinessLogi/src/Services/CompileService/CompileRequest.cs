using System;

using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.CompileExtension;
using OpcUa.Itf.Interfaces.Model;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.Services;
using Siemens.Automation.Archiving;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.Basics.Resources;
using Siemens.Automation.Basics.Utilities;
using Siemens.Automation.Basics.Xml;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Compression;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.Interface;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.ProgUnit;
using Siemens.Automation.ObjectExchange.Interface.Common.Constants;
using Siemens.Automation.ObjectExchange.Interface.Operands;
using Siemens.Automation.ObjectExchange.Interface.Operands.Organization;
using Siemens.Automation.ObjectExchange.Operands.Common;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Interfaces.Resources;
using Siemens.Automation.ProjectManager;
using Siemens.Automation.ReleaseManagement.Log;
using Siemens.Automation.XRef;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.Actions;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.Protocol.OpcUa;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.Model.ProgUnit;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles;
using Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.XrefRuntimeFiles;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Resources.Icon;
using Siemens.Welrator.OpcUa.Resources.Texts;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Schema;
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    public class CompileRequest
    {
        protected virtual CompileReturnValue CompileData() { return default(CompileReturnValue); }
        public virtual void Init(ICommand command, IMessagePathFactory messagePathFactory, IDomainServiceProcessState domainServiceProcessState, ICompileData compileData, ICompileCommonData compileCommonData) { }
    }
}

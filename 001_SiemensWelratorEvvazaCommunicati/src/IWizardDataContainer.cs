using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardDataContainer
    {
        dynamic LocalTarget { get; set; }
        dynamic LocalCallee { get; set; }
        dynamic DataObjectRemote { get; set; }
        dynamic DataObjectLocal { get; set; }
        dynamic ConnectionType { get; set; }
        dynamic RemoteTarget { get; set; }
        dynamic LocalUdt { get; set; }
        dynamic RemoteInterface { get; set; }
        dynamic RemoteUdt { get; set; }
        dynamic ConfigurationMode { get; set; }
        dynamic LocalInterface { get; set; }
        dynamic RemoteCallee { get; set; }
    }
}

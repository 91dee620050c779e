using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal class DeviceSpecificStrategyFactory
    {
        public DeviceSpecificStrategyFactory(object p0) { }
        public DeviceSpecificStrategyFactory() { }
    }
}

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

namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
    public abstract class PGConnectorServiceBase : Siemens.Welrator.Evvaza.Communications.WizardBase.WizardConnectorServiceBase
    {
        protected virtual void Dispose(bool disposing) { }
        public PGConnectorServiceBase(object p0, object p1) { }
        public PGConnectorServiceBase() { }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Automation.DomainServices;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    public abstract class WizardConnectorServiceBase
    {
        public virtual void SetUpPropertyAdapter(ICoreObject connector, string xmlPath) { }
        internal virtual void HandleOnlineEvent(object sender, OnlineStateChangedEventArgs e) { }
        internal virtual void Initialize() { }
        public dynamic WizardService { get; set; }
        public virtual dynamic LoadData() { return null; }
        public virtual void Dispose() { }
        public dynamic PropertyAdapterHandler { get; set; }
        public dynamic PropertyAdapterUtilities { get; set; }
        public virtual void Unregister() { }
        public virtual dynamic SetPropertyReadOnlyState() { return null; }
        public dynamic PropertyAdapterContainer { get; set; }
        public dynamic EditorSupport { get; set; }
        public static ICoreObject FindBlock(object p0, object p1, object p2, object p3) { return default(ICoreObject); }
        public virtual System.Windows.Forms.Control GetControl(object p0) { return default(Control); }
        public WizardConnectorServiceBase(object p0, object p1) { }
        public WizardConnectorServiceBase() { }
    }
}

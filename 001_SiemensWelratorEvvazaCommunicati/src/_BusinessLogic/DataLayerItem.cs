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

namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    internal class DataLayerItem
    {
        public static bool ItemName { get; set; }
        public virtual dynamic GetValue() { return null; }
        public virtual void SetValue(object p0) { }
        public dynamic ItemSetValue { get; set; }
        public static bool ItemType { get; set; }
        public virtual void SetGetValueMethod(object p0) { }
        public virtual void SetSetValueMethod(object p0) { }
    }
}

using System;
using JetBrains.Annotations;
using Siemens.Automation.DomainModel;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications
{
    public interface IWizardOnlineService
    {
        bool IsAnyTargetOnline { get; }
        TargetOnlineHandler LocalTargetOnlineHandler { get; set; }
        TargetOnlineHandler RemoteTargetOnlineHandler { get; set; }
        event EventHandler OnlineStateChanged;
    }
}

/*
 * Public contract reporting whether any target is online, holding one handler per side, and
 * raising OnlineStateChanged.
 */
using System;
using Siemens.Welrator.Evvaza.Communications._Helpers;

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

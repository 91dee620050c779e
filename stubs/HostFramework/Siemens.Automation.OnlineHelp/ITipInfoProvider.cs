// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    public interface ITipInfoProvider
    {
        dynamic Register(params object[] args);
        bool TryResolve(string helpId, object context, out Siemens.Automation.UI.Controls.PropertyViewControl.TipInfo tipInfo);
    }
}

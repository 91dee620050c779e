// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.OnlineHelp
{
    public interface ITipInfoProvider : IDisposable
    {
        bool Resolve(string uri, object[] arguments, out string toolTipText, out Dictionary<string, System.IO.Stream> imageStreams);

        void Register(object toolTipItem);

        bool TryResolve(string helpId, object context, out Siemens.Automation.UI.Controls.PropertyViewControl.TipInfo tipInfo);
    }
}

// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.OnlineHelp
{
    public static class TipInfoProviderFactory
    {
        public static ITipInfoProvider Create() => new TipInfoProvider();

        /// <summary>No help is installed: nothing resolves.</summary>
        private class TipInfoProvider : ITipInfoProvider
        {
            public bool Resolve(string uri, object[] arguments, out string toolTipText, out Dictionary<string, System.IO.Stream> imageStreams)
            {
                toolTipText = null;
                imageStreams = null;
                return false;
            }

            public void Dispose() { }

            /// <summary>The items (controls, tool-tip items) registered for tips.</summary>
            public List<object> Registered { get; } = new List<object>();

            public void Register(object toolTipItem) => Registered.Add(toolTipItem);

            public bool TryResolve(string helpId, object context, out Siemens.Automation.UI.Controls.PropertyViewControl.TipInfo tipInfo)
            {
                tipInfo = null;
                return false;
            }
        }

        public static dynamic Create(params object[] args) { return new TipInfoProvider(); }
    }
}

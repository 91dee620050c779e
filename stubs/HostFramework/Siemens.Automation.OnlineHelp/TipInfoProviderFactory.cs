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
        }
    }
}

// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.OnlineHelp
{
    public static class TipInfoProviderFactory
    {
        public static ITipInfoProvider Create() => new TipInfoProvider();

        private class TipInfoProvider : ITipInfoProvider
        {
            public void Dispose() { }
        }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    /// <summary>Creates the provider that shows tool tips and help links for registered controls.</summary>
    public static class TipInfoProviderFactory
    {
        public static dynamic Create(params object[] args) { return new TipInfoProvider(); }
    }
}

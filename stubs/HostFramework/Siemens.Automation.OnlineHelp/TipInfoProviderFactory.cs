// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    public static class TipInfoProviderFactory
    {
        public static dynamic Create(params object[] args) { return null; }
    }
}

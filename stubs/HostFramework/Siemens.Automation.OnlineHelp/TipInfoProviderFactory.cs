// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    public class TipInfoProviderFactory
    {
        public dynamic Create(params object[] args) { return null; }
    }
}

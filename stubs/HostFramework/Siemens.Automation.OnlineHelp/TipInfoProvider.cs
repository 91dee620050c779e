// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    public class TipInfoProvider
    {
        public dynamic Register(params object[] args) { return null; }
        public dynamic TryResolve(params object[] args) { return null; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OnlineHelp
{
    public interface ITipInfoProvider
    {
        dynamic Register(params object[] args);
        dynamic TryResolve(params object[] args);
    }
}

// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugSyntaxCheck : IDisposable
    {
        bool ParseValue(string value, out IDebugValue debugValue, out IMessageCell errorCell);
    }
}

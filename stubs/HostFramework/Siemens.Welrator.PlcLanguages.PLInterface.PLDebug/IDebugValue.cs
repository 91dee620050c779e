// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System;

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugValue : IDisposable
    {
    }
}

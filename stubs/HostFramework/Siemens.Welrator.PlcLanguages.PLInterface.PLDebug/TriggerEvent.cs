// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public enum TriggerEvent
    {
        ProgramCycle
    }
}

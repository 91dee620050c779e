// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public enum OperandScope
    {
        LOCAL,
        GLOBAL,
        Invalid,
        Constant,
        Global,
        Instance
    }
}

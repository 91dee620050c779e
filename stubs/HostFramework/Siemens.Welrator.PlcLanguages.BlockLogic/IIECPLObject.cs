// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLObject
    {
        ICoreObject CoreObject { get; }
    }
}

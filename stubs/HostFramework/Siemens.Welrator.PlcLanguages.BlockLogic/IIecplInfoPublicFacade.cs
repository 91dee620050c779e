// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIecplInfoPublicFacade
    {
        IIECPLObject GetIECPLObject(ICoreObject coreObject);
    }
}

// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IPropertyPageSupport
    {
        ICoreObject EnvironmentInstDB { get; }
        IIdent GetIdent(string paramName);
        IMessageCell GetMessageCell(string paramName);

        Siemens.Automation.Basics.IWorkingContext EnvironmentWorkingContext { get; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Goto
{
    public interface ILocationNavigator
    {
        event EventHandler Changed;
        bool CanGoto(IWorkingContext workingContext);
        void Goto(IWorkingContext workingContext, Siemens.Automation.CommonServices.IMessageCell info);
    }
}

// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Events;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IMDDServiceFactory
    {
        event EventHandler<LibElementDeletedArgs> LibElementDeletedEvent;
        event EventHandler<LibElementDeletedArgs> OnLibElementDeletedEvent;
    }
}

// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.Basics.Goto
{
    /// <summary>Goes to a location by executing a command.</summary>
    public class CommandLocationNavigator : ILocationNavigator
    {
        public CommandLocationNavigator(ICommand gotoCommand)
        {
            GotoCommand = gotoCommand;
        }

        public ICommand GotoCommand { get; }

        public event EventHandler Changed;

        public bool CanGoto(IWorkingContext workingContext) => GotoCommand != null;

        public void Goto(IWorkingContext workingContext, IMessageCell info)
        {
            var processor = workingContext?.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            processor?.Execute(GotoCommand);
        }
    }
}

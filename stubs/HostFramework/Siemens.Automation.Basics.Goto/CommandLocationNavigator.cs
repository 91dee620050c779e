// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.Basics.Goto
{
    public class CommandLocationNavigator : ILocationNavigator
    {
        public CommandLocationNavigator(ICommand gotoCommand)
        {
            GotoCommand = gotoCommand;
        }

        public ICommand GotoCommand { get; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    /// <summary>What the command processor gives back for an executed command: the target's result.</summary>
    public class CommandExecutionResult : CommandResult
    {
        public CommandExecutionResult(CommandResult result)
            : base(result?.ReturnCode ?? CommandReturnCodes.NotHandled, result?.ReturnValue, result?.Exception)
        {
        }

        /// <summary>The result the command target returned.</summary>
        public CommandResult CommandResult => this;
    }
}

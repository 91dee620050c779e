// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel
{
    /// <summary>A command after execution, with its result.</summary>
    public class ExecutedCommand
    {
        public ExecutedCommand(ICommand command)
        {
            Command = command;
        }

        public ICommand Command { get; }

        public CommandResult CommandResult => Command?.CommandResult;

        public static implicit operator ExecutedCommand(Command command) => new ExecutedCommand(command);
    }
}

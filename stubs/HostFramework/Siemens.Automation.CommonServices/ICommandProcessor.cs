// Part of the stand-in for the host framework.
using System.Collections;

namespace Siemens.Automation.CommonServices
{
    public interface ICommandProcessor
    {
        ICommand CreateCommand(string commandId, IList commandObjects = null);
        CommandExecutionResult Execute(ICommand command);
        bool IsCommandBeingExecuted { get; }
    }
}

// Part of the stand-in for the host framework.
using System.Collections;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.CommonServices
{
    public interface ICommandProcessor
    {
        ICommand CreateCommand(string commandId, IList commandObjects = null);
        CommandResult Execute(ICommand command);
        ICommand CreateCommand(string commandId, IList commandObjects, NameObjectCollection arguments);
        ICommand CreateCommand(string commandId, IList commandObjects, NameObjectCollection arguments, ICommandTarget commandTarget);
        Command Execute(ICommand command, CommandProcessingStrategy strategy);
    }
}

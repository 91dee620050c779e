/*
 * Thin wrapper over an ICommandProcessor that forwards each command-creation overload unchanged
 * and runs every command it executes with the Synchronous processing strategy.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    class CommandHelper:ICommandHelper
    {
        private readonly ICommandProcessor m_CommandProcessor;

        public CommandHelper(ICommandProcessor commandProcessor)
        {
            m_CommandProcessor = commandProcessor;
        }
        
        public ICommand CreateCommand(string commandId)
        {
            return m_CommandProcessor.CreateCommand(commandId);
        }

        public ICommand CreateCommand(string commandId, System.Collections.IList commandObjects)
        {
            return m_CommandProcessor.CreateCommand(commandId, commandObjects);
        }

        public ICommand CreateCommand(string commandId, System.Collections.IList commandObjects, NameObjectCollection collection)
        {
            return m_CommandProcessor.CreateCommand(commandId, commandObjects, collection);
        }

        public ICommand Execute(ICommand command)
        {
            // Always passes CommandProcessingStrategy.Synchronous, and returns the command the
            // processor gives back; callers cannot choose another strategy here.
            return m_CommandProcessor.Execute(command, Siemens.Automation.Basics.DataBinding.CommandProcessingStrategy.Synchronous);
        }
    }
}

// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>
    /// What the command processor gives back for an executed command: the target's result, seen
    /// through the executed command as well.
    /// </summary>
    public class CommandExecutionResult : CommandResult, ICommand, Siemens.Welrator.HwConfiguration.Basics.Basics.ICommandResult
    {
        private readonly ICommand m_Command;

        public CommandExecutionResult(ICommand command, CommandResult result)
            : base(result?.ReturnCode ?? CommandReturnCodes.NotHandled, result?.ReturnValue, result?.Exception)
        {
            m_Command = command;
        }

        /// <summary>The result the command target returned.</summary>
        public CommandResult CommandResult => this;

        CommandResult ICommand.CommandResult
        {
            get { return this; }
            set { m_Command.CommandResult = value; }
        }

        public string CommandID => m_Command.CommandID;

        public IList CommandObjects
        {
            get { return m_Command.CommandObjects; }
            set { m_Command.CommandObjects = value; }
        }

        public IDictionary<string, object> Arguments
        {
            get { return m_Command.Arguments; }
            set { m_Command.Arguments = value; }
        }

        public ICommandTarget CommandTarget
        {
            get { return m_Command.CommandTarget; }
            set { m_Command.CommandTarget = value; }
        }

        public IWorkingContext WorkingContext => m_Command.WorkingContext;

        public void AddAutomarkObjects(IEnumerable<Siemens.Automation.ObjectFrame.ICoreObject> objects) { }

        public void AddAutomarkObject(Siemens.Automation.ObjectFrame.ICoreObject coreObject) { }
    }
}

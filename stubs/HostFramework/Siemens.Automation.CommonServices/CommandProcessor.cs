// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>
    /// Hands a command to the command targets that accept its id. The host registers the targets by
    /// their DLC id; each is loaded through the DLC manager of the processor's working context.
    /// </summary>
    public class CommandProcessor : IDlc, ICommandProcessor
    {
        private static readonly List<string> s_TargetIds = new List<string>();

        public static void RegisterTarget(string dlcId)
        {
            if (!s_TargetIds.Contains(dlcId))
            {
                s_TargetIds.Add(dlcId);
            }
        }

        public ICommand CreateCommand(string commandId, IList commandObjects = null)
        {
            return new Command(commandId, commandObjects, WorkingContext);
        }

        public CommandResult Execute(ICommand command)
        {
            if (command.CommandTarget != null)
            {
                command.CommandResult = command.CommandTarget.Execute(command);
                return command.CommandResult;
            }
            foreach (string id in s_TargetIds)
            {
                if (WorkingContext.DlcManager.Load(id) is ICommandTarget target && target.IsResponsible(command))
                {
                    command.CommandTarget = target;
                    command.CommandResult = target.Execute(command);
                    return command.CommandResult;
                }
            }
            command.CommandResult = new CommandResult(CommandReturnCodes.NotHandled);
            return command.CommandResult;
        }

        /// <summary>A command with named arguments.</summary>
        public ICommand CreateCommand(string commandId, IList commandObjects, NameObjectCollection arguments)
        {
            return CreateCommand(commandId, commandObjects, arguments, null);
        }

        /// <summary>A command with named arguments, handed to the given target alone.</summary>
        public ICommand CreateCommand(string commandId, IList commandObjects, NameObjectCollection arguments, ICommandTarget commandTarget)
        {
            var command = new Command(commandId, commandObjects, WorkingContext) { CommandTarget = commandTarget };
            if (arguments != null)
            {
                foreach (KeyValuePair<string, object> argument in arguments)
                {
                    command.Arguments[argument.Key] = argument.Value;
                }
            }
            return command;
        }

        /// <summary>Executes the command (the stand-in runs every strategy at once) and returns it with its result.</summary>
        public Command Execute(ICommand command, CommandProcessingStrategy strategy)
        {
            Execute(command);
            return command as Command;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}

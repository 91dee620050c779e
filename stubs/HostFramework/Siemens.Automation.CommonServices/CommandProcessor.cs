// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>
    /// Hands a command to the command targets that accept its id. The host registers the targets by
    /// their DLC id, or as the target of the commands whose id begins with a prefix; each is loaded
    /// through the DLC manager of the processor's working context.
    /// </summary>
    public class CommandProcessor : StandInDlc, ICommandProcessor
    {
        private static readonly List<string> s_TargetIds = new List<string>();

        public static void RegisterTarget(string dlcId)
        {
            if (!s_TargetIds.Contains(dlcId))
            {
                s_TargetIds.Add(dlcId);
            }
        }

        private static readonly Dictionary<string, string> s_TargetsByCommandPrefix = new Dictionary<string, string>();

        /// <summary>Registers the target of the commands whose id begins with the prefix, as the host's command definitions name it.</summary>
        public static void RegisterTarget(string dlcId, string commandIdPrefix)
        {
            s_TargetsByCommandPrefix[commandIdPrefix] = dlcId;
        }

        /// <summary>Raised with each executed command and the result its target gave.</summary>
        public event System.Action<CommandExecutionResult> CommandExecuted;

        public ICommand CreateCommand(string commandId, IList commandObjects = null)
        {
            return new Command(commandId, commandObjects, WorkingContext);
        }

        /// <summary>True while a command runs.</summary>
        public bool IsCommandBeingExecuted => m_Depth > 0;

        private int m_Depth;

        public CommandExecutionResult Execute(ICommand command)
        {
            m_Depth++;
            try
            {
                return ExecuteCore(command);
            }
            finally
            {
                m_Depth--;
            }
        }

        private CommandExecutionResult ExecuteCore(ICommand command)
        {
            // The command's own target takes it when it is responsible, or when no registered target is.
            ICommandTarget target = command.CommandTarget != null && command.CommandTarget.IsResponsible(command) ? command.CommandTarget : FindTarget(command) ?? command.CommandTarget;
            if (target == null)
            {
                command.CommandResult = new CommandResult(CommandReturnCodes.NotHandled);
                return new CommandExecutionResult(command, command.CommandResult);
            }
            command.CommandTarget = target;
            // A command at the top level opens an undo step unless its target asks for no undo.
            TargetUndoBehavior undoBehavior = target.GetUndoBehavior(command);
            UndoManager undoManager = m_Depth == 1 && undoBehavior != TargetUndoBehavior.IgnoreUndoRedo && undoBehavior != TargetUndoBehavior.None
                ? WorkingContext.DlcManager.Load(typeof(UndoManager).FullName) as UndoManager
                : null;
            if (undoManager != null)
            {
                target.GetDescription(command, out MultiLanguageString description, out MultiLanguageString detailed, out MultiLanguageString tooltip);
                undoManager.BeginStep(description?.ToString() ?? command.CommandID);
            }
            try
            {
                command.CommandResult = target.Execute(command);
            }
            finally
            {
                undoManager?.EndStep();
            }
            var result = new CommandExecutionResult(command, command.CommandResult);
            CommandExecuted?.Invoke(result);
            return result;
        }

        private ICommandTarget FindTarget(ICommand command)
        {
            foreach (KeyValuePair<string, string> registered in s_TargetsByCommandPrefix)
            {
                if (command.CommandID != null && command.CommandID.StartsWith(registered.Key, System.StringComparison.Ordinal))
                {
                    return WorkingContext.DlcManager.Load(registered.Value) as ICommandTarget;
                }
            }
            foreach (string id in s_TargetIds)
            {
                if (WorkingContext.DlcManager.Load(id) is ICommandTarget target && target.IsResponsible(command))
                {
                    return target;
                }
            }
            return null;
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
    }
}

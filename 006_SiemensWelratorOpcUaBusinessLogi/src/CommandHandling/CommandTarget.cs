using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
using System;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling
{
    /// <summary>
    /// Provides a command target which is a more pragmatic approach for bundling/executing commands than by using <see cref="ICommand"/>s directly.
    /// </summary>
    internal abstract class CommandTarget : ICommandTarget
    {
        /// <summary>
        /// Defines the logic that is responsible to create the undo-description for the undo-list.
        /// </summary>
        readonly private Func<ICommand, MultiLanguageString> CreateUndoDescription;
        /// <summary>
        /// Defines the logic that is responsible to execute a command.
        /// </summary>
        readonly private Func<ICommand, CommandResult> Execute;
        /// <summary>
        /// <see cref="ICommandTarget.GetUndoBehavior(ICommand)"/>
        /// </summary>
        readonly private Func<ICommand, TargetUndoBehavior> GetUndoBehavior;
        /// <summary>
        /// Defines the command-id under that this target handles commands.
        /// </summary>
        readonly private string Id;
        /// <summary>
        /// Determines if a command shouldn't be disabled.
        /// </summary>
        readonly private Func<ICommand, ICommandUIUpdate, bool> IsEnabled;

        /// <summary>
        /// Creates the target.
        /// </summary>
        /// <param name="id"><see cref="Id"/></param>
        /// <param name="execute"><see cref="Execute"/></param>
        /// <param name="isEnabled"><see cref="IsEnabled"/></param>
        /// <param name="getUndoBehavior"><see cref="GetUndoBehavior"/></param>
        /// <param name="createUndoDescription"><see cref="CreateUndoDescription"/></param>
        private CommandTarget(string id,
                   Func<ICommand, CommandResult> execute,
                   Func<ICommand, ICommandUIUpdate, bool> isEnabled,
                   Func<ICommand, TargetUndoBehavior> getUndoBehavior,
                   Func<ICommand, MultiLanguageString> createUndoDescription)
        {
            // Id, execute and isEnabled are required; the undo behavior and the undo description
            // are optional and handled below.
            ThrowIfNull(id, execute, isEnabled);

            Id = id;
            Execute = execute;
            IsEnabled = isEnabled;
            // A missing undo behavior falls back to the paste-aware default instead of leaving a
            // null delegate to be invoked later.
            GetUndoBehavior = getUndoBehavior ?? new Func<ICommand, TargetUndoBehavior>(GetDefaultUndoBehavior);
            // May stay null; GetDescription uses a null-conditional call, so a target without a
            // description yields a null simple description.
            CreateUndoDescription = createUndoDescription;
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> if any of the given arguments is null.
        /// </summary>
        /// <param name="args">Arguments to check</param>
        private void ThrowIfNull(params object[] args)
        {
            // The exception carries no parameter name, so it does not say which argument was null.
            if (args.Any(a => a == null))
                throw new ArgumentNullException();
        }

        public bool IsResponsible(ICommand command)
        {
            // Matching is an exact, case-sensitive string comparison against the command ID, so
            // each target claims exactly one ID. A null command throws here.
            return command.CommandID == Id;
        }

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            // The return value reports that the UI update was handled; whether the command is
            // enabled is set on updateUi itself.
            return IsEnabled(command, updateUi);
        }

        /// <summary>
        /// Explicit interface implementations are needed because the delegate fields share the
        /// names of the interface members; inside the class the names resolve to the fields.
        /// </summary>
        CommandResult ICommandTarget.Execute(ICommand command)
        {
            return Execute(command);
        }

        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            return GetUndoBehavior(command);
        }

        /// <summary>
        /// <see cref="ICommandTarget.CreateMacro(ICommand)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.CreateMacro(ICommand)"/></param>
        /// <returns><see cref="ICommandTarget.CreateMacro(ICommand)"/></returns>
        public string CreateMacro(ICommand command)
        {
            return "";
        }

        /// <summary>
        /// <see cref="ICommandTarget.GetDescription(ICommand, out MultiLanguageString, out MultiLanguageString, out MultiLanguageString)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.GetDescription(ICommand, out MultiLanguageString, out MultiLanguageString, out MultiLanguageString)"/></param>
        /// <param name="simpleDescription"><see cref="ICommandTarget.GetDescription(ICommand, out MultiLanguageString, out MultiLanguageString, out MultiLanguageString)"/></param>
        /// <param name="detailedDescription"><see cref="ICommandTarget.GetDescription(ICommand, out MultiLanguageString, out MultiLanguageString, out MultiLanguageString)"/></param>
        /// <param name="tooltipText"><see cref="ICommandTarget.GetDescription(ICommand, out MultiLanguageString, out MultiLanguageString, out MultiLanguageString)"/></param>
        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // The undo description is used as the simple description; the detailed text and
            // tooltip are always null.
            simpleDescription = CreateUndoDescription?.Invoke(command);
            detailedDescription = null;
            tooltipText = null;
        }

        /// <summary>
        /// Simplifies the creation of an executer for the target
        /// </summary>
        /// <param name="exec">Defines the logic that is responsible to execute a command.</param>
        public static Func<ICommand, CommandResult> MakeExecuter(Func<ICommand, bool> exec)
        {
            // Maps true to Ok and false to Failed, so this executer never reports NotHandled.
            return new Func<ICommand, CommandResult>(c => new CommandResult(exec(c) ? CommandReturnCodes.Ok : CommandReturnCodes.Failed));
        }

        /// <summary>
        /// Simplifies the creation of an UI updater for the target
        /// </summary>
        /// <param name="ui">Defines the logic that is responsible to update the ui for a command.</param>
        public static Func<ICommand, ICommandUIUpdate, bool> MakeUiUpdater(Func<ICommand, bool> ui)
        {
            // The wrapped function only decides Enabled; the updater always reports that it
            // handled the update.
            return new Func<ICommand, ICommandUIUpdate, bool>((c, u) => { u.Enabled = ui(c); return true; });
        }
        /// <summary>
        /// Defines the default way to behave when undoing the command. Paste commands require a macro, all others are not undoable.
        /// </summary>
        private static TargetUndoBehavior GetDefaultUndoBehavior(ICommand command)
        {
            // Both paste variants need a macro to be undone; any other command ID is treated as
            // not undoable.
            if (command.CommandID == "Common.SubPaste")
                return TargetUndoBehavior.RequiresMacro;
            if (command.CommandID == "Common.Paste")
                return TargetUndoBehavior.RequiresMacro;

            return TargetUndoBehavior.NotUndoable;
        }

        /// <summary>
        /// Provides a command target that is always enabled.
        /// </summary>
        public class AlwaysEnabled : CommandTarget
        {
            /// <summary>
            /// Creates the target.
            /// </summary>
            /// <param name="id"><see cref="Id"/></param>
            /// <param name="execute"><see cref="Execute"/></param>
            /// <param name="getUndoBehavior"><see cref="GetUndoBehavior"/></param>
            /// <param name="createUndoDescription"><see cref="CreateUndoDescription"/></param>
            public AlwaysEnabled (string id, Func<ICommand, CommandResult> execute, Func<ICommand,TargetUndoBehavior> getUndoBehavior = null, Func<ICommand,MultiLanguageString> createUndoDescription = null) : base(id,execute,Ui,getUndoBehavior,createUndoDescription) { }
            /// <summary>
            /// Assigning Enabled and returning the assigned value both enables the command and
            /// reports the update as handled.
            /// </summary>
            private static bool Ui(ICommand c, ICommandUIUpdate ui) { return ui.Enabled = true; }
        }

        /// <summary>
        /// Unlike AlwaysEnabled, the caller supplies the enabled check, for example one built with
        /// MakeUiUpdater.
        /// </summary>
        public class SometimesEnabled : CommandTarget
        {
            /// <summary>
            /// Creates the target.
            /// </summary>
            /// <param name="id"><see cref="Id"/></param>
            /// <param name="execute"><see cref="Execute"/></param>
            /// <param name="isEnabled"><see cref="IsEnabled"/></param>
            /// <param name="getUndoBehavior"><see cref="GetUndoBehavior"/></param>
            /// <param name="createUndoDescription"><see cref="CreateUndoDescription"/></param>
            public SometimesEnabled (string id, Func<ICommand, CommandResult> execute, Func<ICommand, ICommandUIUpdate, bool> isEnabled, Func<ICommand, TargetUndoBehavior> getUndoBehavior = null, Func<ICommand, MultiLanguageString> createUndoDescription = null) : base(id, execute, isEnabled, getUndoBehavior, createUndoDescription) { }
        }
    }
}

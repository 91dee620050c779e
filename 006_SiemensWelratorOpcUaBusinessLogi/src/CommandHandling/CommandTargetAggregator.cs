using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling
{
    /// <summary>
    /// Aggregates next targets and allows to execute them in order of their next priority
    /// </summary>
    internal class CommandTargetAggregator : ICommandTarget, IEnumerable<ICommandTarget>
    {
        /// <summary>
        /// List order is the priority order: the first target that claims a command wins every
        /// later call, so insertion order decides which handler runs when two claim the same
        /// command ID.
        /// </summary>
        private readonly List<ICommandTarget> Targets;

        /// <summary>
        /// Creates the next target aggregator build from given next targets
        /// </summary>
        /// <param name="targets">Next targets to aggregate</param>
        public CommandTargetAggregator(params ICommandTarget[] targets)
        {
            // The params array is copied into a fresh list, so later changes to the caller's array
            // don't affect the aggregation. No target is checked for null here; a null entry would
            // throw when the targets are first queried.
            Targets = targets.ToList();
        }

        /// <summary>
        /// <see cref="ICommandTarget.IsResponsible(ICommand)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.IsResponsible(ICommand)"/></param>
        /// <returns><see cref="ICommandTarget.IsResponsible(ICommand)"/></returns>
        public bool IsResponsible(ICommand command)
        {
            // With no targets the aggregator claims nothing, so an empty aggregator can be
            // registered harmlessly.
            if (Targets.Count <= 0)
                return false;

            // Any target claiming the command is enough; which one is chosen only matters for the
            // other calls, which use the first match.
            return Targets.Where(target => target.IsResponsible(command)).Any();
        }

        /// <summary>
        /// <see cref="ICommandTarget.UpdateCommandUI(ICommand, ICommandUIUpdate)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.UpdateCommandUI(ICommand, ICommandUIUpdate)"/></param>
        /// <param name="updateUi"><see cref="ICommandTarget.UpdateCommandUI(ICommand, ICommandUIUpdate)"/></param>
        /// <returns><see cref="ICommandTarget.UpdateCommandUI(ICommand, ICommandUIUpdate)"/></returns>
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (Targets.Count <= 0)
                return false;

            // Only the first responsible target updates the UI; later matching targets never see
            // the command. With no match the command is reported as not handled by returning
            // false.
            var handler = GetFirstResponsibleHandler(command);
            return handler != null ? handler.UpdateCommandUI(command, updateUi) : false;
        }

        /// <summary>
        /// <see cref="ICommandTarget.Execute(ICommand)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.Execute(ICommand)"/></param>
        /// <returns><see cref="ICommandTarget.Execute(ICommand)"/></returns>
        public CommandResult Execute(ICommand command)
        {
            // NotHandled is the default so the caller can offer the command to another target when
            // nothing here claims it.
            var result = new CommandResult(CommandReturnCodes.NotHandled);
            if (Targets.Count <= 0)
                return result;
            
            // IsResponsible is asked again on every call, so a target whose answer changes between
            // calls may differ from the one used for the UI update.
            var handler = GetFirstResponsibleHandler(command);
            return handler != null ? handler.Execute(command) : result;
        }

        /// <summary>
        /// <see cref="ICommandTarget.GetUndoBehavior(ICommand)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.GetUndoBehavior(ICommand)"/></param>
        /// <returns><see cref="ICommandTarget.GetUndoBehavior(ICommand)"/></returns>
        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            // Without a responsible target, undo is refused rather than guessed.
            if (Targets.Count <= 0)
                return TargetUndoBehavior.NotUndoable;

            var handler = GetFirstResponsibleHandler(command);
            return handler != null ? handler.GetUndoBehavior(command) : TargetUndoBehavior.NotUndoable;
        }

        /// <summary>
        /// <see cref="ICommandTarget.CreateMacro(ICommand)"/>
        /// </summary>
        /// <param name="command"><see cref="ICommandTarget.CreateMacro(ICommand)"/></param>
        /// <returns><see cref="ICommandTarget.CreateMacro(ICommand)"/></returns>
        public string CreateMacro(ICommand command)
        {
            if (Targets.Count <= 0)
                return string.Empty;

            // Without a match the macro is an empty string, never null.
            var handler = GetFirstResponsibleHandler(command);
            return handler != null ? handler.CreateMacro(command) : string.Empty;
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
            // Out parameters must be assigned on every path, so they default to empty before any
            // early return.
            simpleDescription = string.Empty;
            detailedDescription = string.Empty;
            tooltipText = string.Empty;

            if (Targets.Count <= 0)
                return;

            var handler = GetFirstResponsibleHandler(command);
            if (handler == null)
                return;

            // The chosen target overwrites all three texts; CommandTarget sets the detailed text
            // and tooltip to null, so callers may receive null here despite the empty defaults.
            handler.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }
        /// <summary>
        /// Adds a new next target to the aggregation
        /// </summary>
        /// <param name="target">Next target to be added</param>
        public void Add(ICommandTarget target)
        {
            // Appending puts the new target last, giving it the lowest priority.
            Targets.Add(target);
        }

        /// <summary>
        /// Gets the first next target that is responsible to handle the given <paramref name="command"/>
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <returns>The target that is responsible or null if no target is responsible</returns>
        private ICommandTarget GetFirstResponsibleHandler(ICommand command)
        {
            if (Targets.Count <= 0)
                return null;

            // Stops at the first match; targets after it are not asked.
            foreach (var target in Targets)
                if (target.IsResponsible(command))
                    return target;

            return null;
        }

        /// <summary>
        /// Gets the enumerator to iterate over the targets aggregated by this aggregator.
        /// </summary>
        /// <returns>The enumerator that allows for iteration over the targets aggregated by this aggregator</returns>
        public IEnumerator<ICommandTarget> GetEnumerator()
        {
            return Targets.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration forwards to the generic one. Having an Add method together with
        /// IEnumerable lets collection initializers be used.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

/*
 * Runs any action as a command through the command processor, so the action takes part in its undo
 * behaviour and automark handling. InTransaction wraps the action in a DynamicCommandTarget,
 * creates a command with a fixed id and optionally attaches automark objects. It then executes the
 * command synchronously and rethrows any exception left in the command result. The target runs the
 * action and records Modified on success. It turns an OpcUaBusinessLogicException into a Rejected
 * result that carries the exception, which InTransaction then throws to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.Multiuser.AutoMark;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    static class CommandProcessorExtension
    { 
        public static void InTransaction(
            this ICommandProcessor cp,
            Action act, 
            TargetUndoBehavior undo = TargetUndoBehavior.Undoable,
            List<IPropertyContainer> obj = null,
            NameObjectCollection arg = null,
            Func<ICommand, MultiLanguageString> undoText = null,
            IEnumerable<ICoreObject> automarkObjects = null)
        {
            DynamicCommandTarget commandTarget = new DynamicCommandTarget(act, undo, undoText);
            ICommand command = cp.CreateCommand(
                "Siemens.Welrator.OpcUa.BusinessLogic.CommandProcessorExtension.InTransaction", 
                obj, 
                arg,
                commandTarget);
            // Automark objects are attached only when supplied, before execution, so they belong
            // to this command.
            if (automarkObjects != null)
            {
                command.AddAutomarkObjects(automarkObjects);
            }

            cp.Execute(command, CommandProcessingStrategy.Synchronous);
            // The target catches OpcUaBusinessLogicException and stores it in the result, so this
            // rethrow is what lets such failures reach the caller after the synchronous run.
            if (command.CommandResult.Exception != null)
            {
                throw command.CommandResult.Exception;
            }
        }
    }

    class DynamicCommandTarget : ICommandTarget
    {
        private readonly Action Act;

        private readonly Func<ICommand, MultiLanguageString> DescriptionForUndo;

        private readonly TargetUndoBehavior Undo;

        public DynamicCommandTarget(Action act, TargetUndoBehavior undo, Func<ICommand, MultiLanguageString> descriptionForUndo = null)
        {
            Act = act;
            Undo = undo;
            DescriptionForUndo = descriptionForUndo;
        }

        /// <summary>
        /// Claims every command, since the target is created for exactly one command in
        /// InTransaction.
        /// </summary>
        public bool IsResponsible(ICommand command)
        {
            return true;
        }

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            return true;
        }

        public CommandResult Execute(ICommand command)
        {
            try
            {
                Act();
                // The result is stored on the command as well as returned; InTransaction reads it
                // from command.CommandResult afterwards.
                return command.CommandResult = new CommandResult(CommandReturnCodes.Modified);
            }
            catch (OpcUaBusinessLogicException e)
            {
                // Only OpcUaBusinessLogicException is converted into a Rejected result; other
                // exception types are not caught here.
                return command.CommandResult = new CommandResult(CommandReturnCodes.Rejected, null, e);
            }
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return Undo;
        }

        public string CreateMacro(ICommand command)
        {
            return "";
        }

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // Uses "Modified" when no undo text function was given. When one was given, its result
            // for the command replaces it, and the same text is used for all three descriptions.
            MultiLanguageString s = new MultiLanguageString("Modified");
            if (DescriptionForUndo != null)
            {
                s = DescriptionForUndo(command);
            }
            simpleDescription = detailedDescription = tooltipText = s;
        }
    }
}

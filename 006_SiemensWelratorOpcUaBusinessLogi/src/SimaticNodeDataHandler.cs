/*
 * Stores the handler of the Simatic interface list that belongs to one configuration object, as
 * the SimaticNodeList handler type, whenever Notify is called. Notify calls StoreHandler, which
 * looks up the list through IServerInterfaceListNodeService and wraps the store call in a local
 * function. FireCommandInTransaction then runs that function as a command through
 * ICommandProcessor, so it forms one undo step. Failures are turned into a RecoverableException
 * and written to the debugger log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Multiuser.AutoMark;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class SimaticNodeDataHandler : IWelratorNodeDataHandler
    {
        private readonly IServiceFactory m_ServiceFactory;
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Resource key for the undo/redo text. UndoRedoText resolves it against BLCommands.
        /// </summary>
        private const string m_UndoSaveSimaticInterfaceList = "Undo_SaveSimaticInterfaceList";

        /// <summary>
        /// If either check fails, both fields stay null. StoreHandler then returns at once on every
        /// Notify.
        /// </summary>
        public SimaticNodeDataHandler(IServiceFactory serviceFactory, string configurationObjectId)
        {
            if (serviceFactory == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(configurationObjectId))
            {
                return;
            }

            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;
        }

        private void StoreHandler()
        {
            if (String.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return;
            }

            // A missing service gives a null listHandler. The store call is still issued with that
            // null handler.
            var nodeService = m_ServiceFactory?.GetService<IServerInterfaceListNodeService>();
            var listHandler = nodeService?.TryFindSimaticList(m_ConfigurationObjectId);

            // Captures nodeService and listHandler. It runs only later, when the command processor
            // executes the command.
            void SetSimaticNodeHandler()
            {
                nodeService?.TryStoreInterfaceListHandler(listHandler, ServerInterfaceListTypes.Types.SimaticNodeList);
            }

            // Input validation is switched off for this internal command.
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            var error = FireCommandInTransaction(SetSimaticNodeHandler,
                                                 TargetUndoBehavior.CmdAsUndoStep,
                                                 null,
                                                 arg,
                                                 UndoRedoText);

            // Errors are only logged, so the caller of Notify never sees them.
            if (error != null)
            {
                Debugger.Log(0, "Warning", error.Message);
            }
        }

        private MultiLanguageString UndoRedoText(ICommand cmd)
        {
            return new MultiLanguageString(m_UndoSaveSimaticInterfaceList, typeof(BLCommands));
        }

        /// <summary>
        /// Returns null on success. Returns a RecoverableException when no command processor exists
        /// or when Execute throws, in which case the exception message is carried over.
        /// </summary>
        private RecoverableException FireCommandInTransaction(
            Action act,
            TargetUndoBehavior undo = TargetUndoBehavior.CmdAsUndoStep,
            List<IPropertyContainer> obj = null,
            NameObjectCollection arg = null,
            Func<ICommand, MultiLanguageString> undoText = null,
            IEnumerable<ICoreObject> automarkObjects = null)
        {
            var cmdProc = m_ServiceFactory?.GetService<ICommandProcessor>();
            if (cmdProc == null)
            {
                return new RecoverableException(Resources.BusinessLogic.Error_cp_NotAvailable);
            }

            var commandTarget = new DynamicCommandTarget(act, undo, undoText);
            // The command id names the command processor extension that runs the
            // DynamicCommandTarget inside one transaction.
            var cmd = cmdProc.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandProcessorExtension.InTransaction", obj, arg, commandTarget);
            try
            {
                if (automarkObjects != null)
                {
                    cmd.AddAutomarkObjects(automarkObjects);
                }

                cmdProc.Execute(cmd);
            }
            catch (Exception ex)
            {
                return new RecoverableException(ex.Message);
            }

            return null;
        }

        public void Notify()
        {
            StoreHandler();
        }
    }
}

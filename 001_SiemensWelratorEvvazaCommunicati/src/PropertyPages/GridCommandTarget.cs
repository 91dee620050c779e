/*
 * Handles the "Common.Delete" command for a connections grid and ignores every other command. It
 * decides whether delete is enabled from the online state of the selected connection's targets,
 * and it builds the undo and tooltip texts from the selection count. It forwards execution to the
 * command target that the wrapped grid supplies as a service. Undo is left to the caller to handle
 * manually.
 */
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame.Extensions;
using JetBrains.Annotations;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications;using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.DomainGrid;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
    class GridCommandTarget : ICommandTarget
    {

        /// <summary>
        /// Grid whose own ICommandTarget service performs the actual delete; set once in the
        /// constructor.
        /// </summary>
        private readonly IDomainGrid m_DomainGrid;
        internal GridCommandTarget(IDomainGrid grid)
        {
            m_DomainGrid = grid;
        }
        /// <summary>
        /// No macro is recorded for any command, so an empty string is returned.
        /// </summary>
        string ICommandTarget.CreateMacro(ICommand command)
        {
            return string.Empty;
        }

        CommandResult ICommandTarget.Execute(ICommand command)
        {
            // A null command is reported as successful without doing anything.
            if (command == null)
            {
                return new CommandResult(CommandReturnCodes.Successful);
            }

            if (command.CommandID == "Common.Delete")
            {
                // The grid must be castable to IServiceProvider, because the ?. only guards
                // against a null grid. If the grid offers no command target, the delete falls
                // through and still reports success.
                var grid = ((IServiceProvider)m_DomainGrid)?.GetService(typeof(ICommandTarget)) as ICommandTarget;
                if (grid != null)
                {
                    return grid.Execute(command);
                }
            }
            return new CommandResult(CommandReturnCodes.Successful);
        }

        /// <summary>
        /// Starts from placeholder texts and replaces them only for delete. With one selected
        /// object, its name fills "UndoDescription.Delete". With more than two, the generic
        /// "UndoDescription.Connections" text is used. With zero objects, or a first object that is
        /// not an ICoreObject, the placeholders are kept.
        /// </summary>
        void ICommandTarget.GetDescription([JetBrains.Annotations.NotNull] ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            simpleDescription = new MultiLanguageString("simpleDescription");
            detailedDescription = new MultiLanguageString("detailedDescription");
            tooltipText = new MultiLanguageString("tooltipText");
            if (command.CommandID == "Common.Delete")
            {
                if (command.CommandObjects.Count == 1 || command.CommandObjects.Count == 2)
                {
                    var connectionLine = command.CommandObjects[0] as ICoreObject;
                    if (connectionLine != null)
                    {
                        string objectName;
                        // A second selected object is treated as the same deletion only when it
                        // matches the Conn2Conn link of the first object; otherwise the generic
                        // connections wording is used.
                        if (command.CommandObjects.Count == 1 || (object)connectionLine.TryGetLinkedObjects(BlockConnectionPointData.Conn2Conn, GetLinkedObjectsFlags.ConsiderHomeRelation | GetLinkedObjectsFlags.ConsiderPaste) == command.CommandObjects[1])
                        {
                            objectName = CoreObjectExtensions.GetName(connectionLine);
                            var arguments = new object[] { objectName };
                            simpleDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                            detailedDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                            tooltipText = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                            return;
                        }

                        var connId = new MultiLanguageString("UndoDescription.Connections", typeof(Resources.Communications));
                        var connectionsArguments = new object[] { connId };
                        simpleDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), connectionsArguments);
                        detailedDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), connectionsArguments);
                        tooltipText = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), connectionsArguments);
                        return;
                    }
                }
                else if (command.CommandObjects.Count > 2)
                {
                    var connId = new MultiLanguageString("UndoDescription.Connections", typeof(Resources.Communications));
                    var arguments = new object[] { connId };
                    simpleDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                    detailedDescription = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                    tooltipText = new MultiLanguageString("UndoDescription.Delete", typeof(Resources.Communications), arguments);
                }
            }
        }

        /// <summary>
        /// Tells the command framework that this target manages undo itself.
        /// </summary>
        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.HandleManually;
        }

        /// <summary>
        /// Only delete is claimed, so the framework routes other commands elsewhere.
        /// </summary>
        bool ICommandTarget.IsResponsible(ICommand command)
        {
            if (command == null)
            {
                return false;
            }
            return command.CommandID == "Common.Delete";
        }

        /// <summary>
        /// Returns true for every non-null command, but the enabled state is only changed for
        /// delete when an updateUi is supplied.
        /// </summary>
        bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (command == null)
            {
                return false;
            }
            if (command.CommandID == "Common.Delete" && updateUi != null)
            {
                updateUi.Enabled = IsDeleteEnabled(command);
            }
            return true;
        }

        /// <summary>
        /// Enables delete whenever nothing can be checked: no selected objects, no working context,
        /// a first object that is not an ICoreObject, no online service, or no target. It disables
        /// delete when the object type does not match or there is no blocks context. Only the first
        /// selected object and its first Conn2Conn partner are inspected.
        /// </summary>
        private bool IsDeleteEnabled(ICommand command)
        {
            if (command?.CommandObjects == null || command.CommandObjects.Count == 0)
            {
                return true;
            }
            if (command.WorkingContext == null)
            {
                return true;
            }

            var selectedConnectionLine = command.CommandObjects[0] as ICoreObject;
            if (selectedConnectionLine == null)
            {
                return true;
            }

            // Types are compared by full name, so any other object type blocks deletion.
            if (selectedConnectionLine.GetObjectType().FullName != typeof(BlockConnectionPointData).FullName)
            {
                return false;
            }

            // The object's context must be an IDlc, or this cast throws.
            var blocksContext = ((IDlc)selectedConnectionLine.Context).WorkingContext;
            if (blocksContext == null)
            {
                return false;
            }

            var onlineService = blocksContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
            if (onlineService == null)
            {
                return true;
            }

            var firstConnectionLineOnlineState = selectedConnectionLine.GetLinkedObject(BlockConnectionPointData.Target);

            if (firstConnectionLineOnlineState == null)
            {
                return true;
            }

            var firstConnectionObjectOnlineState = onlineService.GetOnlineState(firstConnectionLineOnlineState);

            var conn2ConnObjectsCollection = selectedConnectionLine.TryGetLinkedObjects(BlockConnectionPointData.Conn2Conn, GetLinkedObjectsFlags.ConsiderHomeRelation | GetLinkedObjectsFlags.ConsiderPaste);

            // Without a partner, deletion needs the single target to be exactly Offline. Any other
            // state, including one that is not Online, disables it.
            if (conn2ConnObjectsCollection == null || conn2ConnObjectsCollection.Count == 0)
            {
                return firstConnectionObjectOnlineState == TargetOnlineState.Offline;
            }

            var secondSelectedConnectionLine = conn2ConnObjectsCollection[0].GetLinkedObject(BlockConnectionPointData.Target);

            if (secondSelectedConnectionLine == null)
            {
                return firstConnectionObjectOnlineState == TargetOnlineState.Offline;
            }

            var secondConnectionObjectOnlineState = onlineService.GetOnlineState(secondSelectedConnectionLine);

            // With a partner, deletion is refused only if either target is Online. For example,
            // Offline plus a non-Online state allows delete, while Online plus Offline blocks it.
            return firstConnectionObjectOnlineState != TargetOnlineState.Online && secondConnectionObjectOnlineState != TargetOnlineState.Online;
        }
    }
}

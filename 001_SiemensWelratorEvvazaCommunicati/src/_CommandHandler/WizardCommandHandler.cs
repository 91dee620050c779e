using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._CommandHandler
{
    /// <summary>
    /// ICommandTarget to handle global commands of the Wizard Editor
    /// </summary>
    internal class WizardCommandHandler : IDlc, ICommandTarget, IWizardCommandHandler
    {
        #region member

        /// <summary>
        /// reference to the name of the class
        /// </summary>
        private readonly string m_ClassName;

        /// <summary>
        /// reference on DLCs working context
        /// </summary>
        private IWorkingContext m_WorkingContext;

        /// <summary>
        /// set if the detach was called
        /// </summary>
        private bool m_DetachCalled;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private WizardCommandHandler()
        {
            // Within this class, new instances are only created by Clone, which attaches them to
            // the given context.
            this.m_ClassName = this.GetType().FullName;
        }
        #endregion

        #region IDlc public methods

        /// <summary>
        /// Attach the dlc to the context.
        /// </summary>
        /// <param name="workingContext">the context of the dlc</param>
        /// <returns>true if the attach was done</returns>
        bool IDlc.Attach(IWorkingContext workingContext)
        {
            // Once Detach has been called, Attach throws ObjectDisposedException. This check runs
            // before the null check on the argument.
            this.CheckForDetach();

            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            this.m_WorkingContext = workingContext;

            return true;
        }

        /// <summary>
        /// Post attach routine.
        /// </summary>
        void IDlc.PostAttach()
        {
            this.CheckForDetach();
        }

        /// <summary>
        /// Pre detach routine.
        /// </summary>
        void IDlc.PreDetach()
        {
            // no implementation needed.
        }

        /// <summary>
        /// Gets whether the DLC can be unloaded.
        /// </summary>
        PreDetachResults IDlc.CanUnload
        {
            get
            {
                // This handler never blocks unloading.
                return PreDetachResults.CanUnload;
            }
        }
        #endregion

        #region IDlc public methods

        /// <summary>
        /// Clone
        /// </summary>
        /// <param name="workingContext">the working context of the dlc</param>
        /// <returns>instance of dlc.</returns>
        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            this.CheckForDetach();

            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            // The clone starts with fresh state: it is not detached and is bound only to the given
            // context. Attach here always returns true, so PostAttach always runs.
            IDlc newInstance = new WizardCommandHandler();
            if (newInstance.Attach(workingContext))
            {
                newInstance.PostAttach();
            }

            return newInstance;
        }

        /// <summary>
        /// Detach DLC from context.
        /// </summary>
        void IDlc.Detach()
        {
            // Only sets the flag and releases nothing. After this, Attach, PostAttach, Clone and
            // WorkingContext throw. Detach itself can be called again without error.
            this.m_DetachCalled = true;
        }

        /// <summary>
        /// get the class name 
        /// </summary>
        string IDlc.ClassName
        {
            get
            {
                return this.m_ClassName;
            }
        }

        /// <summary>
        /// Gets the working context of the DLC.
        /// </summary>
        IWorkingContext IDlc.WorkingContext
        {
            get
            {
                this.CheckForDetach();
                return this.m_WorkingContext;
            }
        }
        #endregion

        /// <summary>
        /// Checks if the command target is responsible for a command.
        /// </summary>
        /// <param name="command">Command to check.</param>
        /// <returns>True if the command is relevant to this class.</returns>
        bool ICommandTarget.IsResponsible(ICommand command)
        {
            return this.GetIsResponsible(command);
        }

        /// <summary>
        /// Called from the command processor to update UI elements.
        /// </summary>
        /// <param name="command">The command that the UI should be updated for.</param>
        /// <param name="updateUi">The object containing the information for updating the UI.</param>
        /// <returns>True if the command target handled the command.</returns>
        bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (!this.GetIsResponsible(command))
            {
                return false;
            }

            if (updateUi != null)
            {
                // Enabled mirrors responsibility, so every command this handler is responsible for
                // shows as enabled.
                updateUi.Enabled = this.GetIsEnabled(command);
            }

            // A null updateUi still reports the command as handled.
            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <returns>Information about the outcome of the command if it was handled.</returns>
        CommandResult ICommandTarget.Execute(ICommand command)
        {
            // Check if this command handler is responsible and if the command is enabled...
            if (!this.GetIsResponsible(command) || !this.GetIsEnabled(command))
            {
                return new CommandResult(CommandReturnCodes.OK_NotHandled);
            }

            // Check the ICommand object against NULL
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            Action<IWizardPropertyAdapterBase, object> setAction;
            IWizardPropertyAdapterBase propertyAdapter = null;

            // ...and execute. Just as a reminder: The command name ("Id") is case-sensitive
            switch (command.CommandID)
            {
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePartner":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalInterface":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteInterface":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteAddress":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetProtocolType":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetConfigurationMode":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalConnectionId":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteConnectionId":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteStorge":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetActiveEstablishment":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalPort":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePort":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapAscii":						// TSL
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapId":							// TSL
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapAscii":					// TSR
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapId":							// TSR
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalLsap":                // PGWizard PNIO
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteLsap":               // PGWizard PNIO
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SelectConnection":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetConnectionName":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetOneWay":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIp":
                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIpRemote":
                    // The handler does no editing itself. It calls the setter passed in "Action"
                    // with "PropertyAdapter" and "Value", so the change runs inside the command
                    // and its undo step. A missing or differently typed Action gives NotHandled.
                    setAction = command.Arguments["Action"] as Action<IWizardPropertyAdapterBase, object>;
                    if (setAction == null)
                    {
                        return new CommandResult(CommandReturnCodes.OK_NotHandled);
                    }
                    object setValue = command.Arguments["Value"];
                    // A missing or non-adapter argument reaches the setter as null.
                    propertyAdapter = command.Arguments["PropertyAdapter"] as IWizardPropertyAdapterBase;
                    setAction(propertyAdapter, setValue);

                    return new CommandResult(CommandReturnCodes.OK_Handled);

                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalStorage":
                    // This command needs an Action typed for WizardListElementStorage. An Action
                    // with an object parameter fails the cast and gives NotHandled.
                    Action<IWizardPropertyAdapterBase, WizardListElementStorage> localStorageAction = command.Arguments["Action"] as Action<IWizardPropertyAdapterBase, WizardListElementStorage>;
                    if (localStorageAction == null)
                    {
                        return new CommandResult(CommandReturnCodes.OK_NotHandled);
                    }
                    // A value that is not a WizardListElementStorage reaches the setter as null.
                    WizardListElementStorage localStorageValue = command.Arguments["Value"] as WizardListElementStorage;

                    propertyAdapter = command.Arguments["PropertyAdapter"] as IWizardPropertyAdapterBase;
                    localStorageAction(propertyAdapter, localStorageValue);

                    return new CommandResult(CommandReturnCodes.OK_Handled);

                case "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SelectConnectionViaDialog":
                    // Only a parameterless Action is used; "Value" and "PropertyAdapter" are
                    // ignored.
                    Action selectConnectionViaDialogAction = command.Arguments["Action"] as Action;
                    if (selectConnectionViaDialogAction == null)
                    {
                        return new CommandResult(CommandReturnCodes.OK_NotHandled);
                    }

                    selectConnectionViaDialogAction();

                    return new CommandResult(CommandReturnCodes.OK_Handled);

                default:
                    // IDs that carry the handler prefix but are not listed count as responsible
                    // and enabled, yet return NotHandled.
                    return new CommandResult(CommandReturnCodes.OK_NotHandled);
            }
        }

        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            // Every command opens its own undo step.
            return TargetUndoBehavior.StartNew;
        }

        string ICommandTarget.CreateMacro(ICommand command)
        {
            // No macro is recorded for these commands.
            return null;
        }

        void ICommandTarget.GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // Undo text comes from the resource "Undo_" plus the last segment of the command ID.
            // Every listed command therefore needs a matching resource.
            WizardCommandUtilities.GetUndoDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }

        /// <summary>
        /// Check for Detach
        /// Throws an exception if detach is called
        /// </summary>
        private void CheckForDetach()
        {
            if (!this.m_DetachCalled)
            {
                return;
            }

            throw new ObjectDisposedException("Class WizardCommandHandler", "Detach already called");
        }

        /// <summary>
        /// Queries whether this instance is responsible for a command.
        /// </summary>
        /// <param name="command">Command to check responsibility for.</param>
        /// <returns>True if this instance is responsible.</returns>
        private bool GetIsResponsible(ICommand command)
        {
            // Prefix match on the full ID. Any ID beginning with this prefix is claimed, including
            // IDs not listed in Execute.
            return command.CommandID.StartsWith("Siemens.Welrator.Evvaza.Communications.WizardCommandHandler");
        }

        /// <summary>
        /// Queries whether the command is enabled at this time.
        /// </summary>
        /// <param name="command">Command to check enabled state for.</param>
        /// <returns>True if the command is enabled.</returns>
        private bool GetIsEnabled(ICommand command)
        {
            // Same rule as GetIsResponsible; there is no further enable condition.
            return command.CommandID.StartsWith("Siemens.Welrator.Evvaza.Communications.WizardCommandHandler");
        }
    }

}

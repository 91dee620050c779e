/*
 * Connects the PUT/GET wizard page to its service objects. SetUpPropertyAdapter builds a PGService
 * and a PGPropertyAdapterHandler for a specific CPU and registers one getter/setter adapter per
 * page field. Initialize and LoadData then turn on validation and refresh those adapters. Execute
 * takes the service, handler or utilities from the command arguments and falls back to its own.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
    /// <summary>
    /// Base of the connector of the PUT/GET wizard: creates the PG service and handler, the adapters of
    /// the connection page, and runs the PGWiz commands the handler and service send to it.
    /// </summary>
    public abstract class PGConnectorServiceBase : WizardConnectorServiceBase
    {
        protected PGConnectorServiceBase()
        {
        }

        protected PGConnectorServiceBase(IWorkingContext workingContext, EditorSupportBase editorSupport)
            : base(workingContext, editorSupport)
        {
        }

        /// <summary>
        /// Stays null until SetUpPropertyAdapter runs for a specific CPU. The CreateConnection and
        /// ChangeConnection paths in Execute fall back to it.
        /// </summary>
        internal PGService Service { get; private set; }

        /// <summary>
        /// Hides the base class's PropertyAdapterHandler with the PG-typed one. Code that reads it
        /// through a base-typed reference sees the base property, not this one.
        /// </summary>
        internal new PGPropertyAdapterHandler PropertyAdapterHandler { get; private set; }

        public override void SetUpPropertyAdapter(ICoreObject connector, string xmlPath)
        {
            base.SetUpPropertyAdapter(connector, xmlPath);
            // With no connector or an unspecific CPU, Service and PropertyAdapterHandler keep
            // their current values, so on a fresh instance Initialize returns early.
            if (connector == null || IsUnspecificCpu(connector))
            {
                return;
            }

            Service = new PGService(EditorSupport, connector, WorkingContext);
            Service.SetConnectionService(WizardUtilities.GetConnService(WorkingContext));
            // The handler exists from this point even if the facade check below stops the setup.
            // In that case Initialize still proceeds, but no adapters are registered.
            PropertyAdapterHandler = new PGPropertyAdapterHandler(Service);
            if (Service.EvvazaBasicsFacade == null)
            {
                return;
            }

            // Only seven of the twenty fields below have a setter; the other thirteen pass null.
            PGPropertyAdapterHandler h = PropertyAdapterHandler;
            Add(PGStringConstants.EndPointNameLocal, h.GetLocalTarget, null);
            Add(PGStringConstants.EndPointNamePartner, h.GetRemotePartner, h.SetRemotePartner);
            Add(PGStringConstants.EndPointImageLocal, h.GetLocalTargetImage, null);
            Add(PGStringConstants.EndPointImagePartner, h.GetRemoteTargetImage, null);
            Add(PGStringConstants.ConnLineImage, h.GetConnLineImage, null);
            Add(PGStringConstants.InterfaceListLocal, h.GetLocalInterface, h.SetLocalInterface);
            Add(PGStringConstants.InterfaceListPartner, h.GetRemoteInterface, h.SetRemoteInterface);
            Add(PGStringConstants.ConnSubnetLocal, h.GetLocalSubnetType, null);
            Add(PGStringConstants.ConnSubnetImageLocal, h.GetLocalSubnetImage, null);
            Add(PGStringConstants.ConnSubnetPartner, h.GetRemoteSubnetType, null);
            Add(PGStringConstants.ConnSubnetImagePartner, h.GetRemoteSubnetImage, null);
            Add(PGStringConstants.ConnSubnetNameLocal, h.GetLocalSubnetName, null);
            Add(PGStringConstants.ConnSubnetNamePartner, h.GetRemoteSubnetName, null);
            Add(PGStringConstants.ConnAddressLocal, h.GetLocalAddress, null);
            Add(PGStringConstants.ConnAddressPartner, h.GetRemoteAddress, h.SetRemoteAddress);
            Add(PGStringConstants.ConnectionNameLocal, h.GetConnectionName, h.SetConnectionName);
            Add(PGStringConstants.ConnectionIdLocal, h.GetConnectionId, null);
            Add(PGStringConstants.ConnectionActiveConnection, h.GetActiveConnection, h.SetActiveConnection);
            Add(PGStringConstants.ConnectionOneWay, h.GetConnectionOneWay, h.SetConnectionOneWay);
            Add(WizardStringConstants.MuNoteWarningIcon, h.GetMuNoteWarningIcon, null);
        }

        private void Add(string name, AdapterWizardGetHandler<object> getter, AdapterWizardSetHandler<object> setter)
        {
            // setter == null is passed as a separate flag, so it is true for the thirteen
            // getter-only fields and false for the seven with a setter.
            PropertyAdapterContainer[name] = new WizardPropertyAdapterBase<object>(Service, name, typeof(object), setter == null, getter, setter);
        }

        /// <summary>Starts the validation of the connection page.</summary>
        internal override void Initialize()
        {
            // Without a handler (setup not run, or stopped at the connector check), validation is
            // not started and InitCalled is not set.
            if (PropertyAdapterHandler == null)
            {
                return;
            }
            InitCalled = true;
            if (EditorSupport.ValidationManagerConnection != null)
            {
                EditorSupport.ValidationManagerConnection.CanDoValidation = true;
                EditorSupport.ValidationManagerConnection.UpdateValidation();
            }
        }

        /// <summary>Makes the adapters of the page read their values again.</summary>
        internal override void LoadData()
        {
            // Refreshes every registered adapter with the reason ValueChanged; if no adapters are
            // registered, the loop does nothing.
            foreach (IWizardPropertyAdapterBase adapter in PropertyAdapterContainer.Values)
            {
                adapter.Refresh(Automation.Basics.DataBinding.PropertyChangedReason.ValueChanged, true);
            }
        }

        public override bool IsResponsible(ICommand command)
        {
            // The four PGWiz command IDs are claimed in addition to whatever the base class
            // accepts.
            return base.IsResponsible(command)
                || command.CommandID == PGStringConstants.m_Command_CreateConnection
                || command.CommandID == PGStringConstants.m_Command_CreateBaseConnection
                || command.CommandID == PGStringConstants.m_Command_ChangeInterface
                || command.CommandID == PGStringConstants.m_Command_ChangeConnection;
        }

        /// <summary>
        /// Runs a PGWiz command: the change is made by the handler, service or utilities that sent it,
        /// through their overloads that work without a command.
        /// </summary>
        public override CommandResult Execute(ICommand command)
        {
            if (!IsResponsible(command))
            {
                // A command that is not claimed comes back as OK_NotHandled, and none of its
                // arguments are read.
                return new CommandResult(CommandReturnCodes.OK_NotHandled);
            }
            object value;
            // TryGetValue leaves the out variable null when an argument is missing, so every later
            // lookup tolerates absent keys.
            command.Arguments.TryGetValue("Object", out value);
            object adapterArgument;
            command.Arguments.TryGetValue("WizardPropertyAdapterBase", out adapterArgument);
            var adapter = adapterArgument as IWizardPropertyAdapterBase;
            object handlerArgument;
            command.Arguments.TryGetValue(nameof(PGPropertyAdapterHandler), out handlerArgument);
            // A handler passed in the command takes precedence. Otherwise this instance's handler
            // is used, which is still null before setup.
            var handler = handlerArgument as PGPropertyAdapterHandler ?? PropertyAdapterHandler;

            switch (command.CommandID)
            {
                case PGStringConstants.m_Command_CreateConnection:
                    object service;
                    object connInfo;
                    object checkOnly;
                    command.Arguments.TryGetValue("PGService", out service);
                    command.Arguments.TryGetValue("IConnInfo", out connInfo);
                    command.Arguments.TryGetValue("CheckOnly", out checkOnly);
                    // A service passed as an argument overrides this instance's Service. CheckOnly
                    // counts only when it is a boxed true bool, so a missing or non-bool value
                    // means a real create. A false result maps to DidNothing.
                    bool created = ((service as PGService) ?? Service).ConnectionService.CreateConnection((IConnInfo)connInfo, checkOnly is bool && (bool)checkOnly);
                    return new CommandResult(created ? CommandReturnCodes.OK_Handled : CommandReturnCodes.DidNothing);

                case PGStringConstants.m_Command_CreateBaseConnection:
                    handler.SetRemotePartner(adapter, value, true);
                    return new CommandResult(CommandReturnCodes.OK_Handled);

                case PGStringConstants.m_Command_ChangeInterface:
                    object local;
                    command.Arguments.TryGetValue("Local", out local);
                    // Only a boxed true Local argument selects the local interface; a missing or
                    // false value selects the remote one.
                    if (local is bool && (bool)local)
                    {
                        handler.SetLocalInterface(adapter, value, true);
                    }
                    else
                    {
                        handler.SetRemoteInterface(adapter, value, true);
                    }
                    return new CommandResult(CommandReturnCodes.OK_Handled);

                case PGStringConstants.m_Command_ChangeConnection:
                    object utilities;
                    object action;
                    command.Arguments.TryGetValue(nameof(PGConnInfoUtilities), out utilities);
                    // Action goes through Convert.ToByte, so a missing Action (null) becomes 0 and
                    // a number outside 0 to 255 throws. Without a utilities argument, Service's
                    // ConnInfoUtilites is used.
                    command.Arguments.TryGetValue("Action", out action);
                    ((utilities as PGConnInfoUtilities) ?? Service.ConnInfoUtilites).ChangeConnection(Convert.ToByte(action), value, true);
                    return new CommandResult(CommandReturnCodes.OK_Handled);

                default:
                    // Commands that only the base class claims are passed on to its Execute.
                    return base.Execute(command);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is disposed and cleared before the base dispose runs, so a second
                // Dispose call finds null and skips it.
                PropertyAdapterHandler?.Dispose();
                PropertyAdapterHandler = null;
            }
            base.Dispose(disposing);
        }
    }
}

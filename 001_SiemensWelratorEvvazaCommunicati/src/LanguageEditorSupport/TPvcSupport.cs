/*
 * Connects an editor's property page to a ConnectorService. After setup it loads data and, outside
 * undo/redo, runs an update command through the command processor. When the property view is
 * assigned, it sets the sections from the protocol's connection type and initializes the service.
 * AddWizardPropertyAdapter gathers the service's adapters plus a default validation adapter into
 * EditorSupportBaseProperties and the connection validation manager, then hands that container to
 * the wizard service. Extra callbacks are added only when the target CPU supports type-safe DBs, a
 * result cached behind IsChecked.
 */
namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    using System.Collections.Generic;

    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls.PropertyViewControl;
    using Siemens.Welrator.Evvaza.Communications.WizardBase;
    using Siemens.Welrator.Evvaza.Communications._Enums;
    using Siemens.Welrator.Evvaza.Communications._Helpers;
    using Siemens.Welrator.Evvaza.Communications._Interfaces;
    using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.ObjectFrame;

    /// <summary>
    /// This class TPvcSupport is the Language Editor support for FB_UC_TPVC.
    /// </summary>
    public class TPvcSupport : EditorSupportBase
    {

        #region Private Fields

        /// <summary>
        /// Cached result of IsUcSupport; it stays false until the CPU check has run and succeeded.
        /// </summary>
        private bool m_IsUcSupport;
        #endregion


        #region Overridden Methods

        /// <inheritdoc/>
        protected override void PostSetPropertyPageSupport()
        {
            // Skipped during undo/redo, so replaying history neither reloads data nor issues a new
            // update command.
            if (ConnectorService != null && !IsUndoRedo)
            {
                ConnectorService.LoadData();

                // If the transaction manager or the command processor is missing, the method
                // returns before base.PostSetPropertyPageSupport is reached.
                var manager = PropertyPageSupportFacade.EnvironmentTarget.Context.Persistence as ITransactionManager;
                if (manager == null)
                {
                    return;
                }

                var cmdProc = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
                if (cmdProc == null)
                {
                    return;
                }

                // The command runs only when the transaction state and the command execution state
                // agree, meaning both are active or both are idle.
                if (!WizardUndoManager.IsUndoRedo
                    && manager.IsTransactionActive == cmdProc.IsCommandBeingExecuted)
                {
                    // The command is created by name and acts on ConnectorService as its target.
                    var cmd = cmdProc.CreateCommand("Siemens.Welrator.Evvaza.Communications.WizardConnectorServiceBase.UpdateDbData");
                    cmd.CommandTarget = ConnectorService;
                    cmdProc.Execute(cmd);
                }

            }

            // Reached when ConnectorService is null, during undo/redo, or after the command step
            // has finished.
            base.PostSetPropertyPageSupport();
        }

        /// <summary>
        /// Gets or sets the <see cref="PropertyView"/> instance.
        /// </summary>
        public override PropertyView PropertyViewControl
        {
            get
            {
                return base.PropertyViewControl;
            }

            set
            {
                // The base value is stored first so the null check below sees the newly assigned
                // view.
                base.PropertyViewControl = value;
                // just in case we are called before PropertyViewControl is created ...
                if (ConnectorService == null || PropertyViewControl == null)
                {
                    return;
                }

                if (ConnectorService.PropertyAdapterHandler == null)
                {
                    return;
                }

                // GetProtocolType(null) must yield a WizardListElementProtocol; any other result
                // leaves the sections and the service untouched.
                WizardListElementProtocol wizardElementType = ConnectorService.PropertyAdapterHandler.GetProtocolType(null) as WizardListElementProtocol;
                if (wizardElementType == null)
                {
                    return;
                }

                WizardConnectionType wizardConnectionType = wizardElementType.WizardConnectionType;
                //only update the section
                ConnectorService.PropertyAdapterUtilities.SectionChanging = "Update";
                // With SectionChanging set to "Update", the sections are set for the connection
                // type read from the protocol, and then the service is initialized.
                ConnectorService.PropertyAdapterUtilities.SetSections(wizardConnectionType);

                ConnectorService.Initialize();
            }
        }

        /// <inheritdoc/>
        public override void Unregister()
        {
            if (ConnectorService != null)
            {
                // With no ConnectorService, nothing is unregistered.
                ConnectorService.Unregister();
            }
        }

        /// <inheritdoc/>
        public override void Register()
        {
            if (ConnectorService != null && ConnectorService.WizardService != null)
            {
                // Installing the block service's event handler needs both ConnectorService and its
                // WizardService.
                ConnectorService.WizardService.BlockService.InstallEventHandler();
            }
        }

        /// <inheritdoc/>
        public override void UpdatePropertyPageSupport(IWizardPropertyPageSupport propertyPageSupport)
        {
            // The two validation managers are updated independently; a null connection manager
            // ends the method after the first one.
            if (ValidationManager != null && ValidationManager.CanDoValidation == true)
            {
                ValidationManager.UpdateValidation();
            }

            if (ValidationManagerConnection == null)
            {
                return;
            }

            if (ValidationManagerConnection.CanDoValidation == true)
            {
                ValidationManagerConnection.UpdateValidation();
            }
        }

        /// <inheritdoc/>	
        public override void SetWizardBlockKindDepends(BlockKind blockKindToDepend)
        {
            // Only the Lifelist block kind triggers the read-only state; every other kind returns
            // at once.
            if (blockKindToDepend != BlockKind.Lifelist)
            {
                return;
            }

            if (ConnectorService == null || ConnectorService.WizardService == null)
            {
                return;
            }

            ConnectorService.SetPropertyReadOnlyState();
        }

        /// <inheritdoc/>
        public override IDictionary<string, object> GetWizardCallbackSupport()
        {
            IDictionary<string, object> wizardCallbacks = base.GetWizardCallbackSupport();

            // The UC callbacks are appended only when the target CPU supports type-safe DBs.
            if (IsUcSupport() == true)
            {
                GetWizardCallbackSupportUc(wizardCallbacks);
            }

            return wizardCallbacks;
        }

        /// <inheritdoc/>
        public override void AddWizardPropertyAdapter(IWorkingContext workingContext)
        {
            IDictionary<string, IWizardPropertyAdapterBase> propertyAdapterContainer = null;

            // Assigned whether or not ConnectorService exists, because the default validation
            // adapter below is added to it in either case.
            ValidationManagerConnection = CreateOrGetTreeNodeValidatationManager(WizardNames.ATTRIBUTECONNTIONSTATUS);

            if (ConnectorService != null)
            {
                ConnectorService.SetUpPropertyAdapter(DataContainer.LocalCallee, GetXmlFileName());
                propertyAdapterContainer = ConnectorService.PropertyAdapterContainer;
            }

            if (propertyAdapterContainer != null)
            {
                // Clearing first keeps a repeated call from registering the same adapters twice in
                // the validation manager.
                ValidationManagerConnection.Clear();

                foreach (var item in propertyAdapterContainer.Values)
                {
                    // Adapters are keyed by PropertyName in the shared container.
                    EditorSupportBaseProperties.Add(item.PropertyName, item);
                    ValidationManagerConnection.AddIValidionPropertyAdapter(item);
                }
            }

            //Overwrite the old validation setting
            var defaultPropertyAdapterError = new DefaultPropertyAdapter(WizardNames.ATTRIBUTEVALIDATION, PropertyPageSupportFacade) as IValidationPropertyAdapter;
            // Remove then Add replaces any default validation adapter already stored under the
            // same name, so a second call does not add a duplicate.
            EditorSupportBaseProperties.Remove(defaultPropertyAdapterError.PropertyName);
            EditorSupportBaseProperties.Add(defaultPropertyAdapterError.PropertyName, defaultPropertyAdapterError);

            ValidationManagerConnection.AddIValidionPropertyAdapter(defaultPropertyAdapterError);

            // this is true after EditorSupportBaseProperties are set
            if (ConnectorService != null && ConnectorService.WizardService != null)
            {
                // The wizard service receives the container only after it holds every adapter,
                // including the default validation adapter.
                ConnectorService.WizardService.BasePropertyContainer = EditorSupportBaseProperties;
            }
        }
        #endregion


        /// <summary>
        ///  check the CPU for IsUcSupport
        /// </summary>
        internal bool IsUcSupport()
        {
            // Once checked, later calls return the cached flag without querying the CPU again.
            if (IsChecked)
            {
                return m_IsUcSupport;
            }

            // Without a facade or target, this returns false and leaves IsChecked unset, so a
            // later call tries again.
            if (PropertyPageSupportFacade == null || PropertyPageSupportFacade.EnvironmentTarget == null)
            {
                return m_IsUcSupport;
            }

            // For example, a CPU that supports type-safe DBs makes this return true, and every
            // later call returns true from the cache.
            if (WizardUtilities.CpuSupportsTypeSafeDBs(PropertyPageSupportFacade.EnvironmentTarget))
            {
                m_IsUcSupport = true;
            }

            IsChecked = true;

            return m_IsUcSupport;
        }

        /// <summary>
        ///  Special WizardCallback List with Uc Data 
        /// </summary>
        private void GetWizardCallbackSupportUc(IDictionary<string, object> wizardCallbacks)
        {
            if (ConnectorService == null)
            {
                return;
            }

            // Each of the four callback keys maps to the same ConnectorService instance.
            wizardCallbacks.Add(WizardNames.CALLBACKCOMMOVERVIEW, ConnectorService);
            wizardCallbacks.Add(WizardNames.CALLBACKSHOWMINICONNTABLE, ConnectorService);
            wizardCallbacks.Add("CommOverviewBar", ConnectorService);
            wizardCallbacks.Add(WizardNames.CALLBACKCHANGELABEL, ConnectorService);
        }

        /// <summary>
        /// check if parameter connect are valid
        /// </summary>
        /// <returns>true if parameter connect are valid</returns>
        protected bool IsConnectParameterValid()
        {
            // If a connect UDT exists, validity depends on whether its block structure is
            // supported. Otherwise the parameter counts as valid only when no ident is bound to
            // PARAMETERCONNECT.
            ICoreObject connectUdt = GetConnectUdt();
            if (connectUdt != null)
            {
                return WizardBlockService.IsBlockStructureSupported(connectUdt);
            }

            return PropertyPageSupportFacade.GetIdent(WizardNames.PARAMETERCONNECT) == null;
        }
    }
}

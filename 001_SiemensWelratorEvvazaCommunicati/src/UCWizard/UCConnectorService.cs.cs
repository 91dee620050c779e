/*
 * Creates and wires the wizard services and property adapters for one connection connector.
 * SetUpPropertyAdapter lets the base class set up first. Then, for a non-null connector that is
 * not an unspecific CPU, it builds a UCService, and the handler, adapter utilities and
 * second-level validation all draw on that service. When EVVAZA is available it also registers the
 * property adapters. Initialize does nothing while PropertyAdapterHandler is null. Its first call
 * does the full start-up, and each later call only clears caches and reloads data.
 */
namespace Siemens.Welrator.Evvaza.Communications.UCWizard {
    using Siemens.Welrator.Evvaza.Communications._Interfaces;
    using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
    using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
    using Siemens.Welrator.Evvaza.Communications.WizardBase;
    using Siemens.Automation.Basics;
    using Siemens.Automation.ObjectFrame;
    using System;

    /// <summary>
    /// General container for Properties.
    /// </summary>
    public sealed class UCConnectorService : WizardConnectorServiceBase {
        /// <summary>
        /// Initializes a new instance of the UCWizard.UCConnectorService class. Constructor is needed for connector set Noun.CpuInterface.TypoInterface.Family.Tecfunction and ApplyTo.TIA
        /// </summary>
        /// <param name="workingContext">Properties und Services zur Konfiguration des Connector.</param>
        /// <param name="localEditor">
        /// Das Verbindungseditor-Objekt, zB. UaCMError für UA_Client-Verbindung.
        /// </param>
        public UCConnectorService(IWorkingContext workingContext, EditorSupportBase localEditor)
            : base(workingContext, localEditor) {
        }

        /// <summary>
        /// Initializes a new instance of the UCWizard.UCConnectorService class. Constructor is needed for connector set NounStore.CpuInterface.TypoInterface.Family.Tecfunction
        /// </summary>
        public UCConnectorService() {
        }

        /// <summary>
        /// Initialize WizardPropertyAdapter.
        /// </summary>
        /// <param name="connector">Connector Object</param>
        /// <param name="xmlPath">Path of the rule xml file.</param>
        public override void SetUpPropertyAdapter(ICoreObject connector, string xmlPath) {
            // The base setup runs before the null and CPU checks, so it happens even when the
            // method returns early below.
            base.SetUpPropertyAdapter(connector, xmlPath);

            if (connector == null) {
                return;
            }

            // For an unspecific CPU no UCService is created, so WizardService and
            // PropertyAdapterHandler keep whatever the base left in them.
            if (this.IsUnspecificCpu(connector)) {
                return;
            }

            // The service must exist first, because the next lines cast it to UCService; that cast
            // holds because it was just assigned here.
            this.WizardService = new UCService(this.EditorSupport, connector, ((IDlc)this).WorkingContext);
            this.PropertyAdapterHandler = new UcPropertyAdapterHandler((UCService)WizardService);
            // Gives the service a back-reference to this connector service.
            this.WizardService.ConnectorService = this;
            this.PropertyAdapterUtilities = ((UCService)this.WizardService).AdapterUtilities;
            this.SecondLevelValidation = new UCSecondLevelValidation((UCService)this.WizardService);

            // Without EVVAZA only the services exist; no property adapters are registered.
            if (!this.IsEvvazaAvailable) {
                return;
            }

            // This adapter carries the rule XML loaded from xmlPath and is registered before the
            // base adapters.
            WizardPropertyAdapterBase<object> localParamAdapter = new WizardPropertyAdapterBase<object>(WizardService, "MyParameterUI", typeof(SecureXmlDocument));
            SecureXmlDocument localValue = this.GetXmlResource(xmlPath);
            localParamAdapter.PropertyValue = localValue;
            this.PropertyAdapterContainer.Add("MyParameterUI", localParamAdapter);

            // Registration order is MyParameterUI, then the base adapters, then the TechFunc
            // adapters below.
            this.SetupBasePropertyAdapters();

            // The LSAP adapters get a getter, a setter and a validator from EditorSupport. The
            // online service is attached after each adapter is added to the container.
            localParamAdapter = new WizardPropertyAdapterBase<object>(WizardService, "TechFunc.LocalLSAP", typeof(string), true, EditorSupport.PropertyAdapterHandlerDecorator.GetLocalLSAP, EditorSupport.PropertyAdapterHandlerDecorator.SetLocalLSAP, EditorSupport.SecondLevelValidationController.ValidateLocalLSAP);
            this.PropertyAdapterContainer.Add("TechFunc.LocalLSAP", localParamAdapter);
            localParamAdapter.SetOnlineService(EditorSupport.WizardOnlineService);

            localParamAdapter = new WizardPropertyAdapterBase<object>(WizardService, "TechFunc.RemoteLSAP", typeof(string), true, EditorSupport.PropertyAdapterHandlerDecorator.GetRemoteLSAP, EditorSupport.PropertyAdapterHandlerDecorator.SetRemoteLSAP, EditorSupport.SecondLevelValidationController.ValidateRemoteLSAP);
            this.PropertyAdapterContainer.Add("TechFunc.RemoteLSAP", localParamAdapter);
            localParamAdapter.SetOnlineService(EditorSupport.WizardOnlineService);

            // Only a getter is passed for this adapter and for lab_Storage, with no setter or
            // validator.
            localParamAdapter = new WizardPropertyAdapterBase<object>(WizardService, "TechFunc.ShowMiniConnTable", typeof(string), true, EditorSupport.PropertyAdapterHandlerDecorator.GetConnTableStatus);
            this.PropertyAdapterContainer.Add("TechFunc.ShowMiniConnTable", localParamAdapter);
            localParamAdapter.SetOnlineService(EditorSupport.WizardOnlineService);

            localParamAdapter = new WizardPropertyAdapterBase<object>(WizardService, "TechFunc.lab_Storage", typeof(string), true, EditorSupport.PropertyAdapterHandlerDecorator.GetConnectionStorageLabel);
            this.PropertyAdapterContainer.Add("TechFunc.lab_Storage", localParamAdapter);
            localParamAdapter.SetOnlineService(EditorSupport.WizardOnlineService);
        }

        /// <summary>
        /// Initialize property adapters.
        /// </summary>
        internal override void Initialize() {
            // Without a handler, which SetUpPropertyAdapter may not have created, nothing is
            // initialised.
            if (this.PropertyAdapterHandler != null) {
                // Repeat calls skip the one-time start-up and only refresh cached data.
                if (InitCalled) {
                    this.ClearCaches();
                    this.LoadData();
                    return;
                }

                // The flag is set before the cast check, so if the cast fails, later calls still
                // take the refresh path rather than retrying start-up.
                InitCalled = true;

                IWizardService wizardService = this.WizardService as IWizardService;
                if (wizardService == null) {
                    return;
                }

                if (wizardService.BlockService != null) {
                    wizardService.BlockService.InstallEventHandler();
                }

                this.PropertyAdapterHandler.InitRemotePartner();

                this.ClearCaches();

                // If DataObjectLocal is null, the null-conditional yields null, which never equals
                // TCON_Configured, so this step is skipped.
                if (this.WizardService.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbType == WizardDbType.TCON_Configured) {
                    this.PropertyAdapterHandler.SetConfiguredConnectionToDataLayer(this.WizardService.LocalUdt);
                }

                // Validation is switched on before UpdateValidation runs, so that the update can
                // actually validate.
                if (this.WizardService.EditorSupport.ValidationManagerConnection != null) {
                    this.WizardService.EditorSupport.ValidationManagerConnection.CanDoValidation = true;
                    this.WizardService.EditorSupport.ValidationManagerConnection.UpdateValidation();
                }

                // Refreshes the connection line icon using the TechFunc.ConnLineImage adapter from
                // the service's dictionary.
                this.WizardService.UpdateIconState(true, wizardService.GetDictionaryPropertyAdapter("TechFunc.ConnLineImage"));
            }
        }
    }
}

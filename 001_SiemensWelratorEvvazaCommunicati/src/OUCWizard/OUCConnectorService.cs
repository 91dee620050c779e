using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
    /// <summary>
    /// This is the connector service for the OUC wizard.
    /// </summary>
    public sealed class OUCConnectorService : WizardConnectorServiceBase
    {
        #region CTOR
        /// <summary>
        /// Creates a new instance of the OUCConnectorService
        /// </summary>
        /// <param name="workingContext">The working context.</param>
        /// <param name="localEditor">'Language' editor</param>
        public OUCConnectorService(IWorkingContext workingContext, Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase localEditor)
            : base(workingContext, localEditor)
        {
        }

        /// <summary>
        /// Creates a new instance of the OUCConnectorService
        /// </summary>
        public OUCConnectorService()
        {
        }
        #endregion

        #region Overrides of WizardConnectorServiceBase
        /// <summary>
        /// Sets the up property adapter.
        /// </summary>
        /// <param name="connector">The connector.</param>
        /// <param name="xmlPath">The path of the XML resource.</param>
        public override void SetUpPropertyAdapter(ICoreObject connector, string xmlPath)
        {
            // The base setup runs even when the connector is null or an unspecific CPU.
            base.SetUpPropertyAdapter(connector, xmlPath);
            if (connector == null)
            {
                return;
            }

            // An unspecific CPU leaves the wizard service, adapters and validation unset, so later
            // calls must tolerate their absence.
            if (IsUnspecificCpu(connector))
            {
                return;
            }

            // An existing wizard service is reused; the handler, utilities and validation below
            // are rebuilt against it on every call.
            if (WizardService == null)
            {
                this.WizardService = new OUCService(this.EditorSupport, connector, WorkingContext);
            }

            this.PropertyAdapterHandler = new OUCPropertyAdapterHandler(this.WizardService);
            this.PropertyAdapterUtilities = this.WizardService.AdapterUtilities;
            // Needs the handler, so it must be created after it.
            this.SecondLevelValidation = new OUCSecondLevelValidation(this.WizardService, this.PropertyAdapterHandler);

            // Without EVVAZA, validation exists but the parameter UI and base adapters are never
            // added.
            if (!IsEvvazaAvailable)
            {
                return;
            }

            // The adapter name and the container key below must match.
            var myParameterUiPropertyAdapter = new WizardPropertyAdapterBase<object>(this.WizardService, "MyParameterUI", typeof(SecureXmlDocument), false, null, null, null, null);
            var xmlSettings = GetXmlResource(xmlPath);
            myParameterUiPropertyAdapter.PropertyValue = xmlSettings;
            this.PropertyAdapterContainer.Add("MyParameterUI", myParameterUiPropertyAdapter);

            this.SetupBasePropertyAdapters();
        }

        /// <summary>
        /// Handles the online event of the editor base
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OnlineStateChangedEventArgs"/> instance containing the event data.</param>
        internal override void HandleOnlineEvent(object sender, OnlineStateChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Other transitions are ignored.
            switch (e.StateTransition)
            {
                case OnlineStateTransition.OfflineOnly:
                    this.SetPropertyReadOnlyState();
                    break;

                // When set, the wizard service must be an OUCService here, as SetUpPropertyAdapter creates
                // it.
                case OnlineStateTransition.ConnectedConfigChanged:
                    if (WizardService != null)
                    {
                        ((OUCService)WizardService).UpdatePropertyPage();
                    }
                    break;
            }
        }
        #endregion
    }
}

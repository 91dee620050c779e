using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.OUCWizard;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// This class manages the presentation of TCON properties.
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [Serializable]
    public class TCON_Support : TPvcSupport
    {
        /// <summary>
        /// The initialization of all the properties fields.
        /// </summary>
        /// <param name="theeditor">The theeditor</param>
        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
        {
            // A null editor returns at once and leaves ConnectorService unset, so
            // GetXmlFileNameInternal then picks the normal layout.
            if (theeditor == null)
            {
                return;
            }

            this.IsUcSupport();
            this.ValidationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");

            DefaultPropertyAdapter adapter = new DefaultPropertyAdapter("REQ", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);

            // Only CONNECT gets AlwaysCheckValue; the flag is set after the adapter is already
            // registered.
            adapter = new DefaultPropertyAdapter("CONNECT", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter.AlwaysCheckValue = true;
            adapter = new DefaultPropertyAdapter("DONE", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("BUSY", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("ERROR", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("STATUS", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // The local callee has to be set before the CPU check at the end of this method reads
            // it.
            this.DataContainer.LocalCallee = theeditor.EnvironmentTarget;
            // The connector service is created before AddWizardPropertyAdapter and before the
            // PropertyAdapterHandler check below.
            this.ConnectorService = new OUCConnectorService(theeditor.EnvironmentWorkingContext, this);
            this.AddWizardPropertyAdapter(theeditor.EnvironmentWorkingContext);

            // Validation is enabled only after all adapters are registered.
            this.ValidationManager.CanDoValidation = true;

            this.ValidationManager.UpdateValidation();
            // An existing connection manager is refreshed; a missing one is only created here,
            // without an update.
            if (this.ValidationManagerConnection != null)
            {
                this.ValidationManagerConnection.UpdateValidation();
            }
            else
            {
                this.ValidationManagerConnection = this.CreateOrGetTreeNodeValidatationManager("Connection_Status");
            }
            this.ValidationManager.AddDependsITreeNodeValidationManager(this.ValidationManagerConnection);
            this.ValidationManagerConnection.AddDependsITreeNodeValidationManager(this.ValidationManager);
            this.SupportClassComment = "TCON";

            // With no adapter handler the OUC wizard is off; otherwise it depends on the CPU check
            // against the local callee.
            if (this.ConnectorService.PropertyAdapterHandler == null)
            {
                this.SetWizardSupport("OUC", false);
            }
            else
            {
                this.SetWizardSupport("OUC", WizardUtilities.IsSupportedCpu300(DataContainer.LocalCallee));
            }
        }

        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            // With no WizardService the connect parameter is not checked and counts as valid.
            bool isConnectorValid = true;

            // A missing connector service always gives the normal layout.
            if (this.ConnectorService == null)
            {
                return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TCON-PropertiesWindows.xml");
            }
            if (this.ConnectorService.WizardService != null)
            {
                isConnectorValid = this.IsConnectParameterValid();
            }

            if (isConnectorValid && WizardUtilities.IsPropertyPageSupportSupported(this.PropertyPageSupportFacade))
            {
                return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TCON-PropertiesWindows.xml");
            }
            // Choosing the unsupported layout also removes the Connection_Status manager as a side
            // effect.
            this.RemoveTreeNodeValidatationManager("Connection_Status");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TCON-UnsupportedPropertiesWindows.xml");
        }
    }
}

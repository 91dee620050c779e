using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// This class manages the presentation of PUT properties
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [SuppressMessage("Siemens.Usage", "S246:CalleeDoesNotMatchPropertyAdapterOfPeropertyAdapterProvider", Justification = "Project agreement (CL Check).")]
    public class PUT_Support : PgBaseSupport
    {
        /// <summary>
        /// The initialization of all the properties fields
        /// </summary>
        /// <param name="theeditor">The theeditor</param>
        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
        {
            // A null editor returns at once, so nothing is registered and no validation manager is
            // created for this block.
            if (theeditor == null)
            {
                return;
            } 
            // The Block_Status manager has to exist before any adapter is added to it below.
            this.ValidationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");
            IValidationPropertyAdapter adapter = new DefaultPropertyAdapter("REQ", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);

            // This mirrors GET, with send-data pointers SD_1 to SD_4 in place of read data; one
            // shared dictionary collects all 24 Start, Length and Datatype adapters.
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProvider = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "ADDR_1");

            var dict = new Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter>();
            // The resource manager is assigned before any set-up call on each provider.
            anyPointerPropertyAdapterProvider.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Start.ADDR1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Length.ADDR1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.ADDR1", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderAddressTwo = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "ADDR_2");
            anyPointerPropertyAdapterProviderAddressTwo.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderAddressTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Start.ADDR2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Length.ADDR2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.ADDR2", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderAddressThree = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "ADDR_3");
            anyPointerPropertyAdapterProviderAddressThree.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderAddressThree.SetUpAnyPointerPropertyAdapter("TechFunc|Start.ADDR3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressThree.SetUpAnyPointerPropertyAdapter("TechFunc|Length.ADDR3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressThree.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.ADDR3", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderAddressFour = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "ADDR_4");
            anyPointerPropertyAdapterProviderAddressFour.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderAddressFour.SetUpAnyPointerPropertyAdapter("TechFunc|Start.ADDR4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressFour.SetUpAnyPointerPropertyAdapter("TechFunc|Length.ADDR4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderAddressFour.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.ADDR4", this.PropertyPageSupportFacade, dict);
            // The send-data slots are registered even when the page is collapsed; SetSection only
            // hides SD2 to SD4.
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderSendDataOne = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "SD_1");
            anyPointerPropertyAdapterProviderSendDataOne.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderSendDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Start.SD1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Length.SD1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.SD1", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderSendDataTwo = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "SD_2");
            anyPointerPropertyAdapterProviderSendDataTwo.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderSendDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Start.SD2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Length.SD2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.SD2", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderSendDataThree = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "SD_3");
            anyPointerPropertyAdapterProviderSendDataThree.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderSendDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Start.SD3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Length.SD3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.SD3", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderSendDataFour = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "SD_4");
            anyPointerPropertyAdapterProviderSendDataFour.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderSendDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Start.SD4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Length.SD4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderSendDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.SD4", this.PropertyPageSupportFacade, dict);
            
            // The copy runs only after every provider has filled the shared dictionary.
            foreach (string key in dict.Keys)
            {
                this.EditorSupportBaseProperties.Add(key, dict[key]);
            }
            // DONE takes the place of GET's NDR output.
            adapter = new DefaultPropertyAdapter("DONE", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("ERROR", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("STATUS", this.PropertyPageSupportFacade); 
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // The local callee is set before the wizard adapter is added.
            this.DataContainer.LocalCallee = theeditor.EnvironmentTarget;
            this.AddOucWizardPropertyAdapter(theeditor.EnvironmentWorkingContext);
            // Validation is enabled only after all adapters are in place, so the first update
            // covers them all.
            ValidationManager.CanDoValidation = true; 
            ValidationManager.UpdateValidation();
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
            // The mutual dependency is added again on every call.
            this.ValidationManager.AddDependsITreeNodeValidationManager(this.ValidationManagerConnection);
            this.ValidationManagerConnection.AddDependsITreeNodeValidationManager(this.ValidationManager);
            this.SupportClassComment = "PUT";
            this.SetWizardSupport("PG", true);
        }

        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            // The relative path resolves against the process's current directory.
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-PUT-PropertiesWindows.xml");
        }

        /// <summary>
        /// Changes the visibility of the controls according to the collapsed state
        /// </summary>
        public override void SetSection()
        {
            // Without a property view nothing is toggled and validation is not refreshed.
            if (this.CommPropertyView == null)
            {
                return;
            }
            // When there is no facade, the page is treated as collapsed.
            bool isCollapsedValue = true;
            if (this.PropertyPageSupportFacade != null)
            {
                isCollapsedValue = this.PropertyPageSupportFacade.IsCollapsed;
            }
            // Only the labels of slots 2 to 4 change; ADDR1 and SD1 are left as they are.
            if (isCollapsedValue)
            {
                this.PropertyViewControl.SetVisible(false, "ADDR2_label");
                this.PropertyViewControl.SetVisible(false, "ADDR3_label");
                this.PropertyViewControl.SetVisible(false, "ADDR4_label");
                this.PropertyViewControl.SetVisible(false, "SD2_label");
                this.PropertyViewControl.SetVisible(false, "SD3_label");
                this.PropertyViewControl.SetVisible(false, "SD4_label");
            }
            else
            {
                this.PropertyViewControl.SetVisible(true, "ADDR2_label");
                this.PropertyViewControl.SetVisible(true, "ADDR3_label");
                this.PropertyViewControl.SetVisible(true, "ADDR4_label");
                this.PropertyViewControl.SetVisible(true, "SD2_label");
                this.PropertyViewControl.SetVisible(true, "SD3_label");
                this.PropertyViewControl.SetVisible(true, "SD4_label");
            }

            // Validation is refreshed before the base section logic runs.
            this.ValidationManager.UpdateValidation();
            base.SetSection();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// GET instruction.
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [SuppressMessage("Siemens.Usage", "S246:CalleeDoesNotMatchPropertyAdapterOfPeropertyAdapterProvider", Justification = "Ignore validation.")]
    public class GET_Support : PgBaseSupport
    {
        /// <summary>
        /// The initialization of all the properties fields.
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
            // One dictionary collects the Start, Length and Datatype adapters of all eight pointer
            // parameters (ADDR_1 to ADDR_4, RD_1 to RD_4), so it gets 24 entries when every call
            // adds one.
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProvider = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "ADDR_1");
            var dict = new Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter>();
            // The resource manager is assigned before SetUpAnyPointerPropertyAdapter runs on this
            // provider, and the same order is kept for every provider below.
            anyPointerPropertyAdapterProvider.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Start.ADDR1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Length.ADDR1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.ADDR1", this.PropertyPageSupportFacade, dict);
            // Slots ADDR_2 to ADDR_4 are still registered when the page is collapsed; SetSection
            // only hides their labels.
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
            // The read-data pointers RD_1 to RD_4 follow the same three-part pattern as the
            // addresses, each on its own provider.
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderReadDataOne = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "RD_1");
            anyPointerPropertyAdapterProviderReadDataOne.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderReadDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Start.RD1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Length.RD1", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataOne.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.RD1", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderReadDataTwo = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "RD_2");
            anyPointerPropertyAdapterProviderReadDataTwo.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderReadDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Start.RD2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Length.RD2", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataTwo.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.RD2", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderReadDataThree = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "RD_3");
            anyPointerPropertyAdapterProviderReadDataThree.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderReadDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Start.RD3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Length.RD3", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataThree.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.RD3", this.PropertyPageSupportFacade, dict);
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProviderReadDataFour = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "RD_4");
            anyPointerPropertyAdapterProviderReadDataFour.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProviderReadDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Start.RD4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Length.RD4", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProviderReadDataFour.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.RD4", this.PropertyPageSupportFacade, dict);
           
            // The copy runs only after all eight providers have filled the shared dictionary, so
            // every pointer adapter reaches the base properties together.
            foreach (string key in dict.Keys)
            {
                this.EditorSupportBaseProperties.Add(key, dict[key]);
            }
            // These output parameters are registered after the pointer adapters, each with the
            // validation manager and the base properties.
            adapter = new DefaultPropertyAdapter("NDR", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("ERROR", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("STATUS", this.PropertyPageSupportFacade);
            this.ValidationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // The local callee is set from the editor target before the wizard adapter is added.
            this.DataContainer.LocalCallee = theeditor.EnvironmentTarget;
            this.AddOucWizardPropertyAdapter(theeditor.EnvironmentWorkingContext);
            // Validation is switched on only after every adapter is registered, so the first
            // UpdateValidation sees the full set.
            this.ValidationManager.CanDoValidation = true;
            this.ValidationManager.UpdateValidation();
            // On a repeated call the connection manager already exists and is refreshed; on the
            // first call it is only created, without an update here.
            if (this.ValidationManagerConnection != null)
            {
                this.ValidationManagerConnection.UpdateValidation();
            }
            else
            {
                this.ValidationManagerConnection = this.CreateOrGetTreeNodeValidatationManager("Connection_Status");
            }
            // The two managers are linked both ways, and the links are added again on every call.
            this.ValidationManager.AddDependsITreeNodeValidationManager(this.ValidationManagerConnection);
            this.ValidationManagerConnection.AddDependsITreeNodeValidationManager(this.ValidationManager);
            this.SupportClassComment = "GET";
            // The PG wizard is always enabled for GET.
            this.SetWizardSupport("PG", true);
        }

        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-GET-PropertiesWindows.xml");
        }

        /// <summary>
        /// Sets the section.
        /// </summary>
        public override void SetSection()
        {
            // Without a property view nothing is toggled and validation is not refreshed.
            if (this.CommPropertyView == null)
            {
                return;
            }
            // When there is no facade, the page is treated as collapsed, so the extra slots stay
            // hidden.
            bool isCollapsedValue = true;
            if (this.PropertyPageSupportFacade != null)
            {
                isCollapsedValue = this.PropertyPageSupportFacade.IsCollapsed;
            }
            // Only slots 2 to 4 are toggled; the labels of ADDR1 and RD1 are always left as they
            // are.
            if (isCollapsedValue)
            {
                this.PropertyViewControl.SetVisible(false, "ADDR2_label");
                this.PropertyViewControl.SetVisible(false, "ADDR3_label");
                this.PropertyViewControl.SetVisible(false, "ADDR4_label");
                this.PropertyViewControl.SetVisible(false, "RD2_label");
                this.PropertyViewControl.SetVisible(false, "RD3_label");
                this.PropertyViewControl.SetVisible(false, "RD4_label");
            }
            else
            {
                this.PropertyViewControl.SetVisible(true, "ADDR2_label");
                this.PropertyViewControl.SetVisible(true, "ADDR3_label");
                this.PropertyViewControl.SetVisible(true, "ADDR4_label");
                this.PropertyViewControl.SetVisible(true, "RD2_label");
                this.PropertyViewControl.SetVisible(true, "RD3_label");
                this.PropertyViewControl.SetVisible(true, "RD4_label");
            }
            // Validation is refreshed after the visibility change and before the base section
            // logic runs.
            this.ValidationManager.UpdateValidation();
            base.SetSection();
        }
    }
}

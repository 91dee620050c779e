using System;
using System.Collections.Generic;
using System.IO;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications.UCWizard;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// Property-page support of the compact instructions with type-safe connection DBs (TSEND_C,
    /// TRCV_C): the pin adapters, the DATA pointer split into start, length and type, and the
    /// connection wizard for type-safe DBs (<see cref="UCConnectorService"/>).
    /// </summary>
    [Serializable]
    public abstract class UcSupportBase : TPvcSupport
    {
        /// <summary>The name of the instruction (e.g. TSEND_C).</summary>
        protected abstract string InstructionName { get; }

        /// <summary>The pins shown as plain adapters, in pin order.</summary>
        protected abstract IEnumerable<string> Pins { get; }

        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
        {
            if (theeditor == null)
            {
                return;
            }

            this.IsUcSupport();
            this.ValidationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");

            foreach (string pin in Pins)
            {
                var adapter = new DefaultPropertyAdapter(pin, this.PropertyPageSupportFacade);
                this.ValidationManager.AddIValidionPropertyAdapter(adapter);
                this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
                adapter.AlwaysCheckValue = pin == "CONNECT";
            }

            var anyPointerPropertyAdapterProvider = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "DATA");
            var dataAdapters = new Dictionary<string, IPropertyAdapter>();
            anyPointerPropertyAdapterProvider.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Start.DATA", this.PropertyPageSupportFacade, dataAdapters);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Length.DATA", this.PropertyPageSupportFacade, dataAdapters);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.DATA", this.PropertyPageSupportFacade, dataAdapters);
            foreach (KeyValuePair<string, IPropertyAdapter> dataAdapter in dataAdapters)
            {
                this.EditorSupportBaseProperties.Add(dataAdapter.Key, dataAdapter.Value);
            }

            this.DataContainer.LocalCallee = theeditor.EnvironmentTarget;
            this.ConnectorService = new UCConnectorService(theeditor.EnvironmentWorkingContext, this);
            this.AddWizardPropertyAdapter(theeditor.EnvironmentWorkingContext);

            this.ValidationManager.CanDoValidation = true;
            this.ValidationManager.UpdateValidation();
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
            this.SupportClassComment = InstructionName;
            this.SetWizardSupport("UC", this.ConnectorService.PropertyAdapterHandler != null);
        }

        protected override string GetXmlFileNameInternal()
        {
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, "Siemens-Welrator-Evvaza-Communications-" + InstructionName + "-PropertiesWindows.xml");
        }
    }
}

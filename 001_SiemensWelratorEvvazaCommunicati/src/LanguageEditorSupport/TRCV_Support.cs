/*
 * Builds the property page model for the TRCV block. SetPropertyPageSupportInternal registers the
 * plain parameters EN_R, LEN, NDR, BUSY, ERROR, STATUS and RCVD_LEN with a locally held
 * "Block_Status" validation manager and in EditorSupportBaseProperties. The DATA pointer parameter
 * becomes three sub-adapters for start, length and data type, which go only into the property
 * dictionary. GetXmlFileNameInternal returns a fixed relative path to the TRCV layout file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using System.Collections.Generic;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// This class manages the presentation of TRCV properties.
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [SuppressMessage("Siemens.Usage", "S243:OwnCreatorAndDestructor", Justification = "No specific requirement for class constructor.")]
    [Serializable]
    public class TRCV_Support : EditorSupportBase
    {
        /// <summary>
        /// The initialization of all the properties fields.
        /// </summary>
        /// <param name="theeditor">The theeditor</param>
        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
        {
            // A null editor leaves the page without any managers or adapters.
            if (theeditor == null)
            {
                return;
            }
            // The manager is kept only in a local variable, and this method does not enable or run
            // validation on it.
            ITreeNodeValidationManager validationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");
            IValidationPropertyAdapter adapter = new DefaultPropertyAdapter("EN_R", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // LEN is registered like EN_R, both with the validation manager and under its
            // PropertyName.
            adapter = new DefaultPropertyAdapter("LEN", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // The DATA provider is bound to the DATA parameter. Each setup call below puts one
            // sub-adapter into dict under a "TechFunc|<part>.DATA" key.
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProvider = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "DATA");

            // The dictionary collects the DATA sub-adapters, which are not handed to the
            // validation manager.
            var dict = new Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter>();
            // The resource manager is assigned before the setup calls that build the sub-adapters.
            anyPointerPropertyAdapterProvider.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Start.DATA", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Length.DATA", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.DATA", this.PropertyPageSupportFacade, dict);
            
            // The three DATA sub-adapters are copied into EditorSupportBaseProperties after all
            // setup calls have finished.
            foreach (string key in dict.Keys)
            {
                this.EditorSupportBaseProperties.Add(key, dict[key]);
            }
            // The output parameters follow, ending with RCVD_LEN, each registered with the
            // validation manager and in the property dictionary.
            adapter = new DefaultPropertyAdapter("NDR", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("BUSY", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("ERROR", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("STATUS", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("RCVD_LEN", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);

        }

        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            // The result is ".\Meta\FrameApplicationPropertyEditor\" plus the TRCV file name, left
            // relative to the current directory.
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TRCV-PropertiesWindows.xml");
        }
    }
}

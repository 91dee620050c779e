/*
 * Builds the property page model for the TSEND block. SetPropertyPageSupportInternal registers
 * REQ, LEN, DONE, BUSY, ERROR and STATUS in EditorSupportBaseProperties and with a locally held
 * "Block_Status" validation manager. It also splits the DATA pointer parameter into start, length
 * and data-type sub-adapters that go only into the property dictionary. GetXmlFileNameInternal
 * returns a fixed relative path to the TSEND layout file.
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
    /// This class manages the presentation of TSEND properties.
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [SuppressMessage("Siemens.Usage", "S243:OwnCreatorAndDestructor", Justification = "No specific requirement for class constructor.")]
    [Serializable]
    public class TSEND_Support : EditorSupportBase
    {
        /// <summary>
        /// The initialization of all the properties fields.
        /// </summary>
        /// <param name="theEditor">The the editor</param>
        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theEditor)
        {
            // A null editor returns before any adapter is created.
            if (theEditor == null)
            {
                return;
            }

            // The manager lives only in this local variable, and validation is neither enabled nor
            // run on it here.
            ITreeNodeValidationManager validationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");
            IValidationPropertyAdapter adapter = new DefaultPropertyAdapter("REQ", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            // From LEN onward each adapter is added to the dictionary before the manager, but both
            // registrations still happen for every plain parameter.
            adapter = new DefaultPropertyAdapter("LEN", this.PropertyPageSupportFacade);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            validationManager.AddIValidionPropertyAdapter(adapter);
            // The DATA provider produces one sub-adapter per setup call, under keys
            // "TechFunc|Start.DATA", "TechFunc|Length.DATA" and "TechFunc|Datatype.DATA".
            DataAnyPointerPropertyAdapterProvider anyPointerPropertyAdapterProvider = new DataAnyPointerPropertyAdapterProvider(this.PropertyPageSupportFacade, "DATA");

            var dict = new Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter>();
            // The resource manager is assigned to the provider before its setup calls run.
            anyPointerPropertyAdapterProvider.ResourceManager = this.ResourceManager;
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Start.DATA", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Length.DATA", this.PropertyPageSupportFacade, dict);
            anyPointerPropertyAdapterProvider.SetUpAnyPointerPropertyAdapter("TechFunc|Datatype.DATA", this.PropertyPageSupportFacade, dict);

            // The DATA sub-adapters reach EditorSupportBaseProperties only through this copy, and
            // they are not registered with the validation manager.
            foreach (string key in dict.Keys)
            {
                this.EditorSupportBaseProperties.Add(key, dict[key]);
            }
            // The status outputs DONE, BUSY, ERROR and STATUS close the parameter list, each
            // registered in both places.
            adapter = new DefaultPropertyAdapter("DONE", this.PropertyPageSupportFacade);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            validationManager.AddIValidionPropertyAdapter(adapter);
            adapter = new DefaultPropertyAdapter("BUSY", this.PropertyPageSupportFacade);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            validationManager.AddIValidionPropertyAdapter(adapter);
            adapter = new DefaultPropertyAdapter("ERROR", this.PropertyPageSupportFacade);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            validationManager.AddIValidionPropertyAdapter(adapter);
            adapter = new DefaultPropertyAdapter("STATUS", this.PropertyPageSupportFacade);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            validationManager.AddIValidionPropertyAdapter(adapter);
        }

        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            // The result is ".\Meta\FrameApplicationPropertyEditor\" plus the TSEND file name,
            // relative to the current directory.
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TSEND-PropertiesWindows.xml");
        }
    }
}

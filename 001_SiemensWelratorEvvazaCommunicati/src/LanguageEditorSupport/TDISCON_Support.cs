/*
 * Builds the property page model for the TDISCON block. It registers five plain parameters (REQ,
 * DONE, BUSY, ERROR and STATUS) with a "Block_Status" validation manager and in
 * EditorSupportBaseProperties, and points the editor at a fixed XML layout. It has no pointer
 * parameters, no wizard and no connection manager, and the validation manager is held only in a
 * local variable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// This class manages the presentation of TDISCON properties.
    /// </summary>
    [SuppressMessage("Siemens.Usage", "S207:NoFieldsAllowed", Justification = "Project agreement.")]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Project agreement (FXCOP Check 6.0).")]
    [Serializable]
    public class TDISCON_Support : EditorSupportBase
    {
        /// <summary>
        /// Gets XMLs the file name.
        /// </summary>
        /// <returns>The XML file name</returns>
        protected override string GetXmlFileNameInternal()
        {
            // The path is relative, ".\Meta\FrameApplicationPropertyEditor\" plus the TDISCON file
            // name, and is resolved against the current directory when opened.
            string xmlFilePath = Path.Combine(@".\Meta\", "FrameApplicationPropertyEditor");
            return Path.Combine(xmlFilePath, @"Siemens-Welrator-Evvaza-Communications-TDISCON-PropertiesWindows.xml");
        }

        /// <summary>
        /// The initialization of all the properties fields.
        /// </summary>
        /// <param name="theeditor">The theeditor</param>
        protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
        {
            // A null editor returns before any manager or adapter exists.
            if (theeditor == null)
            {
                return;
            }

            // The manager is looked up or created by name and held only locally. This method
            // neither sets CanDoValidation nor calls UpdateValidation on it.
            ITreeNodeValidationManager validationManager = this.CreateOrGetTreeNodeValidatationManager("Block_Status");
            // Each adapter goes to the validation manager and to the property dictionary under its
            // own PropertyName.
            IValidationPropertyAdapter adapter = new DefaultPropertyAdapter("REQ", this.PropertyPageSupportFacade);
            validationManager.AddIValidionPropertyAdapter(adapter);
            this.EditorSupportBaseProperties.Add(adapter.PropertyName, adapter);
            adapter = new DefaultPropertyAdapter("DONE", this.PropertyPageSupportFacade);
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
            // The comment is set only after all five adapters are registered; the early return for
            // a null editor leaves it unset.
            this.SupportClassComment = "TDISCON";
        }
    }
}

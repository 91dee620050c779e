/*
 * Holds the state of the new-server-interface dialog as settable properties. Initialize resets it
 * to defaults: the given button name as the selection, the interface type's enum name, no imported
 * file, and both flags set to true.
 */
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog
{
    public class NewServerInterfaceDialogData : INewServerInterfaceDialogData
    {
        public object CurrentSelectedIconButton { get; set; }
        public String CurrentSelectedType { get; set; }
        public String ImportedFile { get; set; }
        public bool IsAddNewOpenEditorClicked { get; set; }
        public bool IsDetailsViewCollapsed { get; set; }

        public void Initialize(string btnName, ServerInterfaceTypes serverInterfaceType)
        {
            this.CurrentSelectedIconButton = btnName;
            this.CurrentSelectedType = serverInterfaceType.ToString();
            this.ImportedFile = "";
            this.IsAddNewOpenEditorClicked = true;
            this.IsDetailsViewCollapsed = true;
        }
    }

}

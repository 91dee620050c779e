/*
 * Bindable state of the new server interface dialog: selected icon button and type, imported file,
 * and the details-view and add-and-open flags, with Initialize taking a button name and interface
 * type.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog
{
  public interface INewServerInterfaceDialogData
  {
    object CurrentSelectedIconButton { get; set; }
    bool IsAddNewOpenEditorClicked { get; set; }
    bool IsDetailsViewCollapsed { get; set; }
    string CurrentSelectedType { get; set; }
    string ImportedFile { get; set; }

    void Initialize(string btnName, ServerInterfaceTypes serverInterfaceType);
  }
}

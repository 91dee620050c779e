/*
 * Contract with a single Enable call for a node name cell editor.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog
{
  internal interface INodeNameCellEditor
  {
    void Enable();
  }
}

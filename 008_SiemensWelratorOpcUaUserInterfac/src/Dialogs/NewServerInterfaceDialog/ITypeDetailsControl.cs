/*
 * Lets callers show or hide a type details control.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
  internal interface ITypeDetailsControl
  {
    void Show();

    void Hide();
  }
}

/*
 * View-side contract with a single parameterless ChangeAttribute call for the input dialog.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs
{
    internal interface IInputDialogViewDlc
    {
        void ChangeAttribute();

    }
}

/*
 * Shows an editor frame for a command and navigates to a list or a duplicate list, returning a
 * CommandResult.
 */
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxy
{
    internal interface IEditorDisplayerProxy
    {
        void ShowFrame(ICommand command);

        CommandResult GoToList(ICommand command);

        CommandResult GoToDuplicateList(ICommand command);   
    }
}

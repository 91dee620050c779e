// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.Undo
{
    public delegate void UndoEventHandler(object sender, UndoEventArgs e);
}


/*
 * Declares a contract that exposes an undo/redo flag and an Executed event carrying UndoEventArgs.
 */
namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardUndoManager
    {
        bool IsUndoRedo { get; }
        event System.EventHandler<Siemens.Automation.CommonServices.Undo.UndoEventArgs> Executed;
    }
}

// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public enum TargetUndoBehavior
    {
        StartNew,
        HandleManually,
        None,
        ExecuteTargetUndo,
        CmdAsUndoStep,
        Undoable,
        NotUndoable,
        RequiresMacro,
        Allowed,
        Normal,
        DontRecord,
        Default,
        ContainingObject,
        CommitAsNamedGroup,
        ParentOnly,
        TargetSupportsUndoRedo,
        Trackable,
    }
}

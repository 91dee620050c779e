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

        IgnoreUndoRedo,

        SameAsPrecondition,
        IgnoreBefore,
        UndoNotSupported,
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
        Trackable
    }
}

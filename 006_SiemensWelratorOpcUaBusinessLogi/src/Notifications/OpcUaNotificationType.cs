/*
 * Lists the kinds an IOpcUaNotification can carry. No values are assigned, so OnUndoRedo is 0 and
 * each later member is one higher. Inserting or reordering members changes the number of every
 * member after that point.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public enum OpcUaNotificationType
    {
        OnUndoRedo,
        OnUndoRedoServerInterface,
        OnObjectModelChangeForServerInterface,
        OnObjectDelete,
        OnRefreshNodes,
        OnRebuildNodes,
        OnRebuildServerInterface,
        OnRebuildReadWriteMethodlist,
        OnServerConsistencyCheckNotification,
        OnServerInterfaceHasBeenImported,
        OnSimaticConsistencyCheckNotification,
        OnUndoRedoSimaticElements,
        OnObjectModelChangedNotification,
        ChangeObject,
        ClearList,
        CreateObject,
        InterfaceChanged,
        ListChanged,
        MoveItems,
        MultiSelectionChanged,
        NodeCreated,
        Read,
        RenameObject,
        ViewModeChanged,
        Write,
    }
}

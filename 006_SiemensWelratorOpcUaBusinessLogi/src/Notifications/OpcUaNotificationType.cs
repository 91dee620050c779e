namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public enum OpcUaNotificationType
    {
        /// <summary>
        /// Members are numbered implicitly from 0, so reordering them changes the stored values.
        /// </summary>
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
        InterfaceRebuild = OnRebuildNodes,
        ObjectDeleted = OnObjectDelete,
        ObjectModelChanged = OnObjectModelChangedNotification,
        RefreshTreeNodes = OnRefreshNodes,
        ServerInterfaceImported = OnServerInterfaceHasBeenImported,
        ServerInterfaceObjectModelChange = OnObjectModelChangeForServerInterface,
        SimaticConsistencyCheck = OnSimaticConsistencyCheckNotification,
        UndoRedo = OnUndoRedo,
        UndoRedoSimaticInterface = OnUndoRedoServerInterface
    }
}

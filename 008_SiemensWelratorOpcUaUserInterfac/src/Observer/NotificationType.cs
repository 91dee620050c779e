namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// Kinds of UI event notification, used to route each IEventNotification. These are plain enum
    /// members without explicit values, so inserting one in the middle shifts the numbers of the
    /// ones after it.
    /// </summary>
    internal enum NotificationType
    {
        /// <summary>
        /// The drag drop.
        /// </summary>
        DragDrop,

        /// <summary>
        /// The tree node clicked.
        /// </summary>
        TreeNodeClicked,

        /// <summary>
        /// The load client interface.
        /// </summary>
        LoadClientInterface,

        /// <summary>
        /// The update interface id.
        /// </summary>
        UpdateInterfaceId,

        /// <summary>
        /// The update selected node.
        /// </summary>
        UpdateSelectedNode,

        /// <summary>
        /// The copy paste.
        /// </summary>
        CopyPaste,

        /// <summary>
        /// The can paste.
        /// </summary>
        CanPaste,

        /// <summary>
        /// The tree node deleted.
        /// </summary>
        TreeNodeDeleted,

        /// <summary>
        /// The list node deleted.
        /// </summary>
        ListNodeDeleted,
        /// <summary>
        /// The import server interface.
        /// </summary>
        ImportServerInterface,

        /// <summary>
        /// The import server interface.
        /// </summary>
        ImportOnlineServerInterface,

        /// <summary>
        /// The disconnect from OPC server.
        /// </summary>
        DisconnectFromOpcServer,

        /// <summary>
        /// The selected tree node.
        /// </summary>
        SelectedTreeNode,
        /// <summary>
        ///   The businesslogic initialize.
        /// </summary>
        BusinesslogicInitialize,

        /// <summary>
        ///   Updates the TreeNodes.
        /// </summary>
        UpdateTreeNodes,

        /// <summary>
        /// Clears the rows of the server interface grid.
        /// </summary>
        ClearServerInterfaceGrid,
        
        /// <summary>
        /// Writes an attribute value.
        /// </summary>
        WriteAttribute
    }
}

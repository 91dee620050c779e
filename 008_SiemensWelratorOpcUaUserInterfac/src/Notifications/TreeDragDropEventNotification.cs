/*
 * Drag-and-drop notification for the tree that adds a target node to the dropped data and view
 * type. All values are fixed at construction.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class TreeDragDropEventNotification : ITreeDragDropNotification
    {
        private readonly object m_Data;
        private readonly ViewType m_ViewType;
        private readonly IDataNode m_TargetNode;

        /// <summary>
        /// Explicit interface members only: the notification type is always DragDrop, and the data
        /// and target node are reachable only through an ITreeDragDropNotification reference.
        /// </summary>
        NotificationType IEventNotification.NotificationType => NotificationType.DragDrop;

        ViewType IEventNotification.ViewType => m_ViewType;

        object ITreeDragDropNotification.Data => m_Data;

        IDataNode ITreeDragDropNotification.TargetNode => m_TargetNode;

        public TreeDragDropEventNotification(object data, ViewType viewType, IDataNode targetNode)
        {
            m_Data = data;
            m_ViewType = viewType;
            m_TargetNode = targetNode;
        }        
    }
}

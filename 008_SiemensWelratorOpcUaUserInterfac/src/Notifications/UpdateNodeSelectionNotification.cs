/*
 * Broadcasts a newly selected node to all views under UpdateSelectedNode. The notification type,
 * the view type and the selected object are explicit interface members, reachable only through
 * IEventNotification or IUpdateNodeSelectionNotification.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class UpdateNodeSelectionNotification : IUpdateNodeSelectionNotification
    {
        private readonly object m_SelectedNode;

        public UpdateNodeSelectionNotification(object selectedNode)
        {
            m_SelectedNode = selectedNode;
        }

        NotificationType IEventNotification.NotificationType => NotificationType.UpdateSelectedNode;

        ViewType IEventNotification.ViewType => ViewType.All;        

        object IUpdateNodeSelectionNotification.GetSelectedObject => m_SelectedNode;        
    }
}

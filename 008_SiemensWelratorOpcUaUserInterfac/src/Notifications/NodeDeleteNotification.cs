/*
 * Read-only notification whose notification type is chosen by the caller rather than fixed,
 * together with the target view type and the affected data. All three values are set once in the
 * constructor.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class NodeDeleteNotification : INodeDeleteNotification
    {
        private readonly NotificationType m_NotificationType;
        private readonly ViewType m_ViewType;
        private readonly object m_Data;

        public NodeDeleteNotification(object data, ViewType viewType, NotificationType notificationType)
        {
            m_NotificationType = notificationType;
            m_ViewType = viewType;
            m_Data = data;
        }

        public NotificationType NotificationType => m_NotificationType;

        public ViewType ViewType => m_ViewType;

        public object Data => m_Data;
    }
}

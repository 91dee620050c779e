using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    /// <summary>
    /// This notification broadcasts interface id updates if no interface stream is set.
    /// Do not call this method to return interface id when interface stream exists as it would cause performance issues.
    /// Instead, use ServerInterfaceEditor_Tree.GetInterfaceId.
    /// </summary>
    internal class InterfaceIdUpdateNotification : IInterfaceIdUpdateNotification
    {
        private readonly string m_InterfaceId;

        public InterfaceIdUpdateNotification(string interfaceId)
        {
            m_InterfaceId = interfaceId;
        }
        public NotificationType NotificationType => NotificationType.UpdateInterfaceId;

        /// <summary>
        /// Goes to all views at once.
        /// </summary>
        public ViewType ViewType => ViewType.All;
        
        /// <summary>
        /// The id is readable only through IInterfaceIdUpdateNotification and is returned exactly
        /// as passed, including null.
        /// </summary>
        string IInterfaceIdUpdateNotification.GetInterfaceId => m_InterfaceId;        
    }
}

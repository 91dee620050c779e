/*
 * Notification of type LoadClientInterface carrying data and a target view type, with the client
 * interface type defaulting to Types.None. ClientInterfaceId, NodeName and CoreObjectId start null
 * and can be filled in afterwards. The notification and view types can be read only through
 * IEventNotification.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class LoadClientInterfaceListNotification : ILoadClientInterfaceListNotification
    {
        private readonly ViewType m_ViewType;

        public LoadClientInterfaceListNotification(object data, ViewType viewType, Types interfaceType = Types.None)
        {
            Data = data;
            m_ViewType = viewType;
            InterfaceType = interfaceType;
            // StartIndex is get-only and assigned only here, so it is always -1 for this
            // notification.
            StartIndex = -1;
        }
        
        NotificationType IEventNotification.NotificationType => NotificationType.LoadClientInterface;
        ViewType IEventNotification.ViewType => m_ViewType;

        public object Data { get; }

        public string ClientInterfaceId { get; set; }

        public string NodeName { get; set; }

        public int StartIndex { get; }

        public string CoreObjectId { get; set; }

        public Types InterfaceType { get; }
    }
}

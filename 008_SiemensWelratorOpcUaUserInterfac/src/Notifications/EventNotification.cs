/*
 * General-purpose notification whose notification type, view type, client interface type and one
 * or two data objects are all chosen by the caller. ReturnValue and HasErrors stay writable for
 * whoever handles it.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class EventNotification : ICommonEventNotification
    {
        public EventNotification(NotificationType notificationType, ViewType viewType, Types clientInterfaceType, object data, object data2 = null)
        {
            NotificationType = notificationType;
            ViewType = viewType;            
            Data = data;
            ((ICommonEventNotification)this).Data = data;
            InterfaceType = clientInterfaceType;
            Data2 = data2;
        }

        public object Data { get; }

        /// <summary>
        /// Has its own backing store, separate from the public Data. The constructor sets both to
        /// the same object, but a later write through ICommonEventNotification changes only this
        /// one.
        /// </summary>
        object ICommonEventNotification.Data { get; set; }

        public object ReturnValue { get; set; }

        public Types InterfaceType { get; }

        public bool HasErrors { get; set; }

        public NotificationType NotificationType { get; }
        public ViewType ViewType { get; }
        public object Data2 { get; }
    }
}

/*
 * Notification with the fixed type BusinesslogicInitialize for the view type given at
 * construction. Its Data is an explicit interface property, reachable only through
 * IInitializeNotification and null until assigned.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class InitializeNotification : IInitializeNotification
    {
        public InitializeNotification(ViewType viewType)
        {
            ViewType = viewType;
        }

        public NotificationType NotificationType => NotificationType.BusinesslogicInitialize;

        public ViewType ViewType { get; }

        object IInitializeNotification.Data { get; set; }
    }
}

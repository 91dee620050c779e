/*
 * Base of all notifications; the kind is carried by NotificationType.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public interface IOpcUaNotification
    {
        OpcUaNotificationType NotificationType { get; }
    }
}

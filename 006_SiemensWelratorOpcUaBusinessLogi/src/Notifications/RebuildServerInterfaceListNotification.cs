/*
 * Stateless notification of type OnRebuildServerInterface. It shares its interface with the
 * read/write method list variant, so receivers tell the two apart by NotificationType.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class RebuildServerInterfaceListNotification : IRebuildServerInterfaceListNotification
    {
        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnRebuildServerInterface;

        #endregion
    }
}

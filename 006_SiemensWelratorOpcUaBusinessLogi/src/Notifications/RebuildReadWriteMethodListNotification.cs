/*
 * Stateless notification whose type is always OnRebuildReadWriteMethodlist, exposed through
 * IRebuildServerInterfaceListNotification.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class RebuildReadWriteMethodListNotification : IRebuildServerInterfaceListNotification
    {
        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnRebuildReadWriteMethodlist;

        #endregion
    }
}

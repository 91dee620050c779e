
/*
 * Declares a memberless notification type derived from IOpcUaNotification, so receivers tell it
 * apart by type alone.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public interface IRebuildServerInterfaceListNotification : IOpcUaNotification
    {
    }
}

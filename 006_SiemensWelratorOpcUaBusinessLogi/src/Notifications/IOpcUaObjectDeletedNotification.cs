/*
 * Carries the configuration id of the object that was deleted.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public interface IOpcUaObjectDeletedNotification : IOpcUaNotification
    {
        string ConfigurationId { get; }
    }
}

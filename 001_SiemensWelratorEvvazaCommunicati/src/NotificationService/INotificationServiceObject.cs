
namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
    /// <summary>
    /// An object that raises ObjectChanged and tells whether any handler is registered.
    /// </summary>
    internal interface INotificationServiceObject
    {
        event System.EventHandler<NotificationEventArgs> ObjectChanged;
        bool HasRegisteredEvents { get; }
    }
}

using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// The event notification interface.
    /// </summary>
    internal interface IEventNotification
    {
        /// <summary>
        /// Handlers dispatch on NotificationType; ViewType selects the view concerned.
        /// </summary>
        NotificationType NotificationType { get; }

        ViewType ViewType { get; }
    }
}

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    ///   The event observer interface.
    /// </summary>
    internal interface IEventObserver
    {
        /// <summary>
        /// The notify.
        /// </summary>
        /// <param name="eventNotification"> The event notification. </param>
        void Notify(IEventNotification eventNotification);
    }
}

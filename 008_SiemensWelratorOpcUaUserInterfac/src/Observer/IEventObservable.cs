namespace Siemens.Welrator.OpcUa.UserInterface.Observer {
    /// <summary>The event observable interface.</summary>
    internal interface IEventObservable {
        /// <summary>
        /// Subscribes a listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        void Subscribe(IEventObserver listener);

        /// <summary>
        /// Unsubscribes listeners.
        /// </summary>
        void Unsubscribe();
    }
}

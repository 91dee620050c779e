namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// IInitializeNotification.
    /// </summary>
    internal interface IInitializeNotification : IEventNotification
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        object Data { get; set; }
    }
}

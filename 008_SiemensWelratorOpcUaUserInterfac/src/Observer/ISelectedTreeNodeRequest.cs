namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// ISelectedTreeNodeRequest.
    /// </summary>
    internal interface ISelectedTreeNodeRequest : IEventNotification
    {
        /// <summary>
        /// Gets or sets the return value.
        /// </summary>
        /// <value>
        /// The return value.
        /// </value>
        object ReturnValue { get; set; }
    }
}

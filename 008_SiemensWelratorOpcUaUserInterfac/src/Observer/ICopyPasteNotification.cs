namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// Paste payload and the row index where pasting starts.
    /// </summary>
    internal interface ICopyPasteNotification : IEventNotification
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        object Data { get; set; }

        /// <summary>
        /// Gets or sets the index of the start.
        /// </summary>
        /// <value>
        /// The index of the start.
        /// </value>
        int StartIndex { get; set; }
    }
}

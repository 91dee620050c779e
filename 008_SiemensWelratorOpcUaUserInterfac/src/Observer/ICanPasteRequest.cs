using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// CanPasteRequest.
    /// </summary>
    internal interface ICanPasteRequest : IEventNotification
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        object Data { get; set; }

        /// <summary>
        /// Gets or sets the return value.
        /// </summary>
        /// <value>
        /// The return value.
        /// </value>
        bool ReturnValue { get; set; }
    }
}

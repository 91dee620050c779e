using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// General notification whose handler writes back ReturnValue and HasErrors.
    /// </summary>
    internal interface ICommonEventNotification : IEventNotification
    {
        object Data { get; set; }
        object ReturnValue { get; set; }

        /// <summary>
        /// Interface type of the list the message concerns.
        /// </summary>
        Types InterfaceType { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this message has errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this message has errors.
        /// </value>
        bool HasErrors { get; set; }
    }
}

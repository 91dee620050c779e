/*
 * Event notification exposing an interface id through a read-only property.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface IInterfaceIdUpdateNotification : IEventNotification
    {
        string GetInterfaceId { get; }
    }
}

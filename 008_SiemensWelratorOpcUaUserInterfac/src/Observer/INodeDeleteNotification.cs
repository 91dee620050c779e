/*
 * Event notification carrying the deleted data as a read-only object.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface INodeDeleteNotification : IEventNotification
    {
        object Data { get; }
    }
}

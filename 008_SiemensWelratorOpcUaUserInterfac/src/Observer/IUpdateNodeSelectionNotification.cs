/*
 * Event notification exposing the selected object through a read-only property.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface IUpdateNodeSelectionNotification : IEventNotification
    {
        object GetSelectedObject { get; }
    }
}

/*
 * Read-only drag and drop event carrying the dropped data and a start index.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface IDragDropNotification : IEventNotification
    {
        object Data { get; }

        int StartIndex { get; }
    }
}

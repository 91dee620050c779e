/*
 * Tree drag and drop event carrying the dragged data and the data node it targets.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface ITreeDragDropNotification : IEventNotification
    {
        object Data { get; }
        IDataNode TargetNode { get; }
    }
}

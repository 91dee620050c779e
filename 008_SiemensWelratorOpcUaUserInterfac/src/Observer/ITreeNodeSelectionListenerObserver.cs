/*
 * Observer that receives tree node selection messages as untyped objects.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface ITreeNodeSelectionListenerObserver
    {
        void Notify(object notification);
    }
}

/*
 * Registry of tree node selection observers with single and bulk deregistration; Notify takes a
 * message for the registered observers.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal interface ITreeNodeSelectionListener
    {
        void Register(ITreeNodeSelectionListenerObserver observer);
        void DeRegister(ITreeNodeSelectionListenerObserver observer);
        void DeRegisterAll();
        void Notify(object message);
    }
}

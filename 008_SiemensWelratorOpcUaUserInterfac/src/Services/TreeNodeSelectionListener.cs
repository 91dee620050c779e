/*
 * Keeps an ordered list of observers and forwards each notification message to every registered
 * observer in registration order.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class TreeNodeSelectionListener : ITreeNodeSelectionListener
    {
        private readonly List<ITreeNodeSelectionListenerObserver> m_Observers = new List<ITreeNodeSelectionListenerObserver>();

        void ITreeNodeSelectionListener.Register(ITreeNodeSelectionListenerObserver observer)
        {
            // Duplicates are allowed, so an observer registered twice is notified twice and needs
            // two DeRegister calls to be removed.
            m_Observers.Add(observer);
        }

        void ITreeNodeSelectionListener.DeRegisterAll()
        {
            m_Observers.Clear();
        }

        void ITreeNodeSelectionListener.DeRegister(ITreeNodeSelectionListenerObserver observer)
        {
            m_Observers.Remove(observer);
        }

        void ITreeNodeSelectionListener.Notify(object message)
        {
            // Observers must not register or deregister from within Notify, since changing the
            // list during this foreach throws InvalidOperationException.
            foreach (ITreeNodeSelectionListenerObserver treeNodeSelectionListenerObserver in m_Observers)
                treeNodeSelectionListenerObserver.Notify(message);
        }
    }
}

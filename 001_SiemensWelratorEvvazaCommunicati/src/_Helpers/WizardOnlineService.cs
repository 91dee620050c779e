using System;
using JetBrains.Annotations;
using Siemens.Automation.DomainModel;

namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    /// <summary>
    /// Combines the online states of the local and remote targets. Either side being online locks
    /// the wizard.
    /// </summary>
    internal class WizardOnlineService : IWizardOnlineService
    {
        private TargetOnlineHandler m_LocalTargetOnlineHandler;
        private TargetOnlineHandler m_RemoteTargetOnlineHandler;
        public bool IsAnyTargetOnline
        {
            get
            {
                // return if any of the interfaces is online;
                // not sure if it is sensible to change this logic to the requirements of some customer
                // because:
                // on the destination-side, an complete connection is always created in a single target.
                // ==> when one side is going online and can start communication, the partner can see the connection in its properties
                // ==> when changing data on the connection, the partner needs to know about the changes
                // ==> when changing data on the connection, the other target needs to be set offline for a short time
                //     (SIMATIC-Manager locks the targets offline for the time the dlcs are loaded while changing data)
                // to avoid this hazzle, lock the wizards on both targets if one of the targets is online
                // so that the users exactly know why it is not possible to change data, when one target goes online.
                if (m_LocalTargetOnlineHandler != null
                    && m_LocalTargetOnlineHandler.OnlineState == TargetOnlineState.Online)
                {
                    return true;
                }
                if (m_RemoteTargetOnlineHandler != null
                    && m_RemoteTargetOnlineHandler.OnlineState == TargetOnlineState.Online)
                {
                    return true;
                }

                return false;
            }
        }

        public TargetOnlineHandler LocalTargetOnlineHandler
        {
            get
            {
                return m_LocalTargetOnlineHandler;
            }
            set
            {
                // Moves the subscription only while someone listens to OnlineStateChanged.
                // Otherwise no subscription is held, and the TargetOnlineHandler stays
                // unregistered from the online service.
                if(OnlineStateChangedInternal != null && m_LocalTargetOnlineHandler != null)
                {
                    // this should only happen, if the connection is changed; which might happen when switching between UC and PG wizard
                    m_LocalTargetOnlineHandler.PropertyChanged -= OnPropertyChanged;
                }
                m_LocalTargetOnlineHandler = value;
                // A handler assigned while there are listeners is hooked here, because
                // RegisterEvents ran earlier when this handler was not yet set.
                if (OnlineStateChangedInternal != null && m_LocalTargetOnlineHandler != null)
                {
                    m_LocalTargetOnlineHandler.PropertyChanged += OnPropertyChanged;
                }
            }
        }

        public TargetOnlineHandler RemoteTargetOnlineHandler
        {
            get
            {
                return m_RemoteTargetOnlineHandler;
            }
            set
            {
                if (OnlineStateChangedInternal != null && m_RemoteTargetOnlineHandler != null)
                {
                    // this should only happen, if the connection is changed; which might happen when switching between UC and PG wizard
                    m_RemoteTargetOnlineHandler.PropertyChanged -= OnPropertyChanged;
                }
                m_RemoteTargetOnlineHandler = value;
                if (OnlineStateChangedInternal != null && m_RemoteTargetOnlineHandler != null)
                {
                    m_RemoteTargetOnlineHandler.PropertyChanged += OnPropertyChanged;
                }
            }
        }

        private event EventHandler OnlineStateChangedInternal;
        /// <summary>
        /// When the online-state of one of the interfaces changes: this event is fired
        /// </summary>
        public event EventHandler OnlineStateChanged
        {
            add
            {
                // registrate on the change of the event
                if (OnlineStateChangedInternal == null)
                {
                    RegisterEvents();
                }
                OnlineStateChangedInternal += value;
            }
            remove
            {
                OnlineStateChangedInternal -= value;
                if (OnlineStateChangedInternal == null)
                {
                    UnregisterEvents();
                }
            }
        }

        private void RegisterEvents()
        {
            // only register if there is a handler. if the handler is not available; the handler shall be back-registered 
            if (m_LocalTargetOnlineHandler != null)
            {
                m_LocalTargetOnlineHandler.PropertyChanged += OnPropertyChanged;
            }
            if (m_RemoteTargetOnlineHandler != null)
            {
                m_RemoteTargetOnlineHandler.PropertyChanged += OnPropertyChanged;
            }       
        }

        private void UnregisterEvents()
        {
            if (m_LocalTargetOnlineHandler != null)
            {
                m_LocalTargetOnlineHandler.PropertyChanged -= OnPropertyChanged;
            }
            if (m_RemoteTargetOnlineHandler != null)
            {
                m_RemoteTargetOnlineHandler.PropertyChanged -= OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        { 
            // Any property change on either handler is reported as OnlineStateChanged with this
            // instance as sender. Listeners read IsAnyTargetOnline for the combined state.
            if (OnlineStateChangedInternal != null)
                OnlineStateChangedInternal(this, new EventArgs());
        }
    }
}

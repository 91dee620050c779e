using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    /// <summary>
    /// This class takes care of the communication with the DomainModell via the OnlineService
    /// to find out wether a target of the specific device is currently online.
    /// if the property OnlineState is bound; it will register to the OnlineService and check the configuration every time it changes.
    /// As soon as the binding is released, it will unregister from the OnlineService to avoid memory leaks
    /// </summary>
    public class TargetOnlineHandler : INotifyPropertyChanged
    {
        #region member
        private readonly ObjectId m_TargetId;
        private ObjectId m_OnlineTargetId;
        private readonly IWorkingContext m_WorkingContext;
        private readonly IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        private IOnlineService m_OnlineService;
        private TargetOnlineState? m_OnlineState;
        private readonly ICoreContext m_CoreContext;
        private readonly IDeviceSpecificStrategy m_DeviceSpecificStrategy;
        private event PropertyChangedEventHandler InternalPropertyChanged;
        #endregion

        /// <summary>
        /// Return the Online State of the target. If there is anything with the DLC Handling; a null-reference-Exception can be thrown.
        /// </summary>
        public TargetOnlineState OnlineState
        {
            get
            {
                // make sure that the state is up to date. If nobody is registered for changes of the online-service; the state is checked on every call
                if(!m_OnlineState.HasValue || (InternalPropertyChanged == null))
                {
                    // The setter raises PropertyChanged, but when nobody is subscribed nothing
                    // fires.
                    OnlineState = GetCurrentOnlineState();
                }
                return m_OnlineState ?? TargetOnlineState.NotAvailable;
            }
            private set
            {
                m_OnlineState = value;
                OnPropertyChanged("OnlineState");
            }
        }

        /// <summary>
        /// Constructs a TargetOnlineState-Object which handles the link to the DomainModel
        /// </summary>
        /// <param name="target">The target; for which the online-state shall be checked</param>
        internal TargetOnlineHandler(ICoreObject target)
        {
            m_TargetId = target.Id;
            // The target must not be null, and its Context must implement IDlc; otherwise this
            // cast throws.
            m_WorkingContext = ((IDlc)target.Context).WorkingContext;
            m_CoreContext = target.Context;
            m_EvvazaBasicsFacade = m_WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade", false) as IEvvazaBasicsFacade;
            IDeviceSpecificStrategyFactory strategyFactory = new DeviceSpecificStrategyFactory(m_EvvazaBasicsFacade);

            // The strategy maps online and offline objects to the wizard target for this kind of
            // device.
            m_DeviceSpecificStrategy = strategyFactory.GetStrategy(target);
        }

        /// <summary>
        /// When the target-online-state changes; the property-changed-event will be fired
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // registrate for the change
                if (InternalPropertyChanged == null)
                {
                    // Registration and the state refresh run before the first handler is added.
                    // That handler therefore does not receive this initial notification.
                    RegisterOnlineService();
                    OnlineState = GetCurrentOnlineState();
                }
                
                InternalPropertyChanged += value;
            }
            remove 
            {
                // Removing the last handler unregisters and unloads the online service. Removing a
                // handler that was never added is harmless, because UnregisterOnlineService checks
                // for null.
                InternalPropertyChanged -= value;
                if (InternalPropertyChanged == null)
                {
                    UnregisterOnlineService();
                }
            }
        }

        private void RegisterOnlineService()
        {
            m_OnlineService = m_WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
            if (m_OnlineService == null)
            {
                // Unlike GetCurrentOnlineState, which falls back to NotAvailable, subscribing
                // fails hard when the service cannot be loaded.
                throw new InvalidOperationException("OnlineService is not available");
            }
            
            m_OnlineService.OnlineStateChanged += m_OnlineService_OnlineStateChanged;
        }

        private void UnregisterOnlineService()
        {
            if(m_OnlineService == null)
            {
                return;
            }
            m_OnlineService.OnlineStateChanged -= m_OnlineService_OnlineStateChanged;
            // Balances the Load in RegisterOnlineService.
            m_WorkingContext.DlcManager.Unload((IDlc)m_OnlineService);
            m_OnlineService = null;
        }

        private void m_OnlineService_OnlineStateChanged(object sender, OnlineStateChangedEventArgs e)
        {
            var onlineTarget = e.OnlineTarget;
            if(onlineTarget == null)
            {
                return;
            }

            ICoreObject offlineTarget;
            // ObjectId.Null means the online counterpart of this target has not been identified
            // yet.
            if(m_OnlineTargetId == ObjectId.Null)
            {
                // the argument-online-target is not registered yet. get the offline-target and check wether it is the wanted device
                offlineTarget = m_OnlineService.FindOfflineTarget(onlineTarget);
                if(offlineTarget == null)
                {
                    return;
                }
                offlineTarget = m_DeviceSpecificStrategy.GetWizardTarget(offlineTarget);
                // Events for any other device are ignored.
                if(!Equals(offlineTarget.Id, m_TargetId))
                {
                    return;
                }
                // the online-target of the wanted device was fired.
                // ==> remember the id, so that we do not need to check the association every time
                onlineTarget = m_DeviceSpecificStrategy.GetWizardTarget(onlineTarget);
                // From now on, later events are matched by this cached id, without looking up the
                // offline target again.
                m_OnlineTargetId = onlineTarget.Id;
            } 
            else
            {
                // the signaled device was already checked. check wether it is the wanted target
                onlineTarget = m_DeviceSpecificStrategy.GetWizardTarget(onlineTarget);
                if(!Equals(onlineTarget.Id, m_OnlineTargetId))
                {
                    return;
                }
            }

            // Only completed transitions change the state. Going offline maps to NotAvailable.
            switch (e.StateTransition)
            {
                case OnlineStateTransition.GoOnline:
                    OnlineState = TargetOnlineState.Online;
                    break;
                case OnlineStateTransition.GoOffline:
                    OnlineState = TargetOnlineState.NotAvailable;
                    break;
                default:
                    // do not handle Beginning or Ending of state transition,
                    // not sure whether it is necessary or interesting to get these events
                    break;
            }
        }

        private TargetOnlineState GetCurrentOnlineState()
        {
            // make sure that the online-service is loaded.
            var onlineService = m_OnlineService ?? m_WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
            if (onlineService == null)
            {
                // this could be the case when there is no connection to the model; now the online-state cannot be updated
                return TargetOnlineState.NotAvailable;
            }

            var onlineState = m_DeviceSpecificStrategy.GetTargetOnlineState(onlineService, m_CoreContext.LookupInstance(m_TargetId));
            // check if the online-service was loaded in this method; then it has to be unloaded again
            if (m_OnlineService == null)
            {
                m_WorkingContext.DlcManager.Unload((IDlc)onlineService);
            }
            return onlineState;
        }

        /// <summary>
        /// Gets called when the property has changed
        /// </summary>
        /// <param name="propertyName">The name of the Property that has changed</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only through the private event, so only handlers added via PropertyChanged
            // receive it.
            if (InternalPropertyChanged != null)
                InternalPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

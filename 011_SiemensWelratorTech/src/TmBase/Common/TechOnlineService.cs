/*
 * Keeps a technology object's online state in step with the monitor service of its block interface
 * and the platform online service, and reports changes through OnGoOnline, OnGoOffline and
 * OnConnectionLost. Two flags are kept apart: m_IsConnected says an online connection to the
 * target exists, and m_IsOnline says monitoring is running for this view. GoOnline and GoOffline
 * only request a change; the flags mostly move in the three event handlers, which raise the events
 * only on real transitions. Monitoring that this instance started itself is remembered, so
 * GoOffline and Dispose stop only that monitoring. Dispose is the only place the three handlers
 * are detached.
 */
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.PLInterface.PLDebug;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Common
{
    /// <summary>
    /// Wrapper for online and monitoring handling for TO.
    /// </summary>
    public class TechOnlineService : IDisposable
    {
        private bool m_IsConnected;
        private bool m_IsOnline;
        /// <summary>
        /// Set when GoOnline had to connect first; the next ConnectionBegin then starts monitoring
        /// once and clears it.
        /// </summary>
        private bool m_GoOnlineImplicit;
        /// <summary>
        /// True only while monitoring started through StartMonitoring is running; cleared when the
        /// monitor reports a stop. It decides whether GoOffline and Dispose stop monitoring.
        /// </summary>
        private bool m_MonitoringStartedByMe;
        private readonly ICoreObject m_CoreObject;
        private readonly IWorkingContext m_WorkingContext;
        private readonly IMonitorService m_MonitorService;
        private readonly Automation.DomainServices.IOnlineService m_OnlineService;

        /// <summary>
        /// The CoreObject of the Technology Object
        /// </summary>
        public ICoreObject CoreObject => m_CoreObject;

        /// <summary>
        /// EventHandler to be raised when going online
        /// </summary>
        public event EventHandler OnGoOnline;
        /// <summary>
        /// EventHandler to be raised when going offline
        /// </summary>
        public event EventHandler OnGoOffline;
        /// <summary>
        /// EventHandler to be raised when on connection lost
        /// </summary>
        public event EventHandler OnConnectionLost;

        /// <summary>
        /// Going online.
        /// </summary>
        /// <param name="viewWorkingContext">the working context of the view wising</param>
        public void GoOnline(IWorkingContext viewWorkingContext)
        {
            if (IsOnline) return;
            // Connected but offline: if monitoring already runs, only the local flag and event
            // change; otherwise monitoring is started, and the online flag and OnGoOnline follow
            // from MonitorServiceMonitorStateChange once the monitor reports the start.
            if (m_IsConnected)
            {
                if (m_MonitorService.IsMonitoring)
                {
                    m_IsOnline = true;
                    FireOnGoneOnline();
                    return;
                }
                StartMonitoring();
                return;

            }

            // No connection yet: this flag makes MonitorServiceConnectionStateChanged start
            // monitoring when the connection begins.
            m_GoOnlineImplicit = true; // Implicit Go Online; Required for subsequently switching online/offline!
            new Online(m_CoreObject.GetTarget()).GoOnline(viewWorkingContext); // handles monitoring start/stop by itself
        }

        /// <summary>
        /// method for starting monitoring
        /// </summary>
        private void StartMonitoring()
        {
            m_MonitorService.StartMonitoring();
            // Set after the call, so ownership is recorded only when StartMonitoring returned
            // without throwing.
            m_MonitoringStartedByMe = true;
        }

        /// <summary>
        /// method for going offline
        /// </summary>
        public void GoOffline()
        {
            if (!IsOnline) return;
            // Monitoring owned by this instance is stopped, and the flags and OnGoOffline follow
            // from the monitor's stop notification; monitoring started elsewhere keeps running and
            // only this view is marked offline.
            if (CanGoOffline)
            {
                m_MonitorService.StopMonitoring();
                return;
            }
            m_IsOnline = false;
            FireOnGoneOffline();
        }

        /// <summary>
        /// IsOnline
        /// </summary>
        public Boolean IsOnline => m_IsOnline;

        /// <summary>
        /// CanGoOffline
        /// </summary>
        public Boolean CanGoOffline => m_MonitoringStartedByMe;

        /// <summary>
        /// constructs this wrapper with the given coreObject.
        /// All needed events are hooked.
        /// </summary>
        public TechOnlineService(ICoreObject coreObject)
        {
            if (coreObject == null) throw new ArgumentNullException(nameof(coreObject));
            m_CoreObject = coreObject;
            // The core object's context must be an IDlc; the cast throws InvalidCastException
            // otherwise.
            m_WorkingContext = ((IDlc)coreObject.Context).WorkingContext;
            m_MonitorService = BlockInterfaceUtility.GetBlockInterfaceService<IMonitorService>(coreObject);
            m_MonitorService.ConnectionStateChanged += MonitorServiceConnectionStateChanged;
            m_MonitorService.MonitorStateChange += MonitorServiceMonitorStateChange;
            // Starts online if monitoring already runs; CanGoOffline stays false in that case, so
            // GoOffline will not stop it.
            m_IsOnline = m_MonitorService.IsMonitoring;
            var onlineService = (Automation.DomainServices.IOnlineService)m_WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService");
            m_OnlineService = onlineService;
            // The connected state at construction comes from whether the Online helper finds an
            // online object for the core object.
            m_IsConnected = new Online(CoreObject).IsOnlineObjectAvailable();
            m_OnlineService.OnlineStateChanged += OnlineServiceOnlineStateChanged;
        }

        private void OnlineServiceOnlineStateChanged(object sender, Automation.DomainServices.OnlineStateChangedEventArgs e)
        {
            // Only GoOnline and GoOffline transitions are handled; other transitions leave the
            // flags untouched.
            if (e.StateTransition != Automation.DomainServices.OnlineStateTransition.GoOnline && e.StateTransition != Automation.DomainServices.OnlineStateTransition.GoOffline) return;

            if (m_IsConnected)
            {
                // A lost connection clears both flags and raises OnConnectionLost rather than
                // OnGoOffline; m_MonitoringStartedByMe is left as it is.
                if (m_OnlineService.IsOnlineDisconnected)
                {
                    m_IsConnected = false;
                    m_IsOnline = false;
                    OnConnectionLost?.Invoke(this, new EventArgs());
                }
            }
            else
            {
                // On reconnection the view reports online or offline depending on whether
                // monitoring already runs, so listeners always receive a definite state.
                if (m_OnlineService.IsOnline && !m_OnlineService.IsOnlineDisconnected)
                {
                    m_IsConnected = true;
                    if (m_MonitorService.IsMonitoring)
                    {
                        m_IsOnline = true;
                        FireOnGoneOnline();
                        return;
                    }
                    m_IsOnline = false;
                    FireOnGoneOffline();
                }
            }
        }


        private void MonitorServiceConnectionStateChanged(object sender, DeviceResultArgs args)
        {
            switch (args.ConnectionState)
            {
                case ConnectionState.ConnectionBegin:
                    m_IsConnected = true;
                    // Only the first connection after an implicit GoOnline starts monitoring;
                    // later ConnectionBegin events do not.
                    if (m_GoOnlineImplicit)
                    {
                        // start (not implicite) monitoring (got online implicitly on checkout, bug 1536629)
                        StartMonitoring();
                        m_GoOnlineImplicit = false;
                    }
                    break;
                case ConnectionState.ConnectionEnd:
                    // ConnectionEnd clears only the connection flag; m_IsOnline is changed by the
                    // monitor and online-service handlers.
                    m_IsConnected = false;
                    break;
            }
        }

        private void MonitorServiceMonitorStateChange(object sender, MonitorStateChangeEventArgs e)
        {
            // Each branch requires the opposite current state, so a repeated start or stop
            // notification raises no second event.
            if (e.MonitorStartState && !m_IsOnline)
            {
                m_IsOnline = true;
                FireOnGoneOnline();
            }
            else if (e.MonitorStopState && m_IsOnline)
            {
                m_IsOnline = false;
                // Any stop ends ownership, so a later GoOffline or Dispose does not stop
                // monitoring again.
                m_MonitoringStartedByMe = false;
                FireOnGoneOffline();
            }
        }

        private void FireOnGoneOnline()
        {
            OnGoOnline?.Invoke(this, new EventArgs());
        }

        private void FireOnGoneOffline()
        {
            OnGoOffline?.Invoke(this, new EventArgs());
        }


        /// <summary>
        /// dispose maintains unmanaged resources
        /// the event handlers are detached here
        /// <example><code>
        /// using(techOnlineService)
        /// {
        ///     // connect, use technology object
        /// }
        /// </code></example>
        /// </summary>
        public void Dispose()
        {
            // Handlers are detached before StopMonitoring, so stopping here raises no OnGoOffline
            // and leaves m_IsOnline as it was.
            m_MonitorService.ConnectionStateChanged -= MonitorServiceConnectionStateChanged;
            m_MonitorService.MonitorStateChange -= MonitorServiceMonitorStateChange;
            if (m_MonitoringStartedByMe)
            {
                m_MonitorService.StopMonitoring();
            }

            m_OnlineService.OnlineStateChanged -= OnlineServiceOnlineStateChanged;

            GC.SuppressFinalize(this);
        }
    }
}

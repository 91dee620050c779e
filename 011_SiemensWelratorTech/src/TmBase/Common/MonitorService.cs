using System;
using System.Diagnostics.CodeAnalysis;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Common
{
  /// <summary>
  /// Implements a monitor service for blocks.
  /// This service provides access to monitor service functionality of some system block in order to provide monitoring functionality.
  /// </summary>
  internal class MonitorService
  {
    /// <summary>
    /// Occurs when monitoring starts.
    /// </summary>
    public event EventHandler MonitoringStarted;

    /// <summary>
    /// Occurs when monitoring stops.
    /// </summary>
    public event EventHandler MonitoringStopped;

    private readonly Online m_OnlineInfo;
    private readonly IMonitorService m_MonitorService;
    /// <summary>
    /// Changed only through IsMonitoring, so the start and stop events fire once per real change.
    /// </summary>
    private bool m_IsMonitoring;

    /// <summary>
    /// Gets a value indicating whether monitoring is started.
    /// </summary>
    public bool IsMonitoring
    {
      get
      {
        return m_IsMonitoring;
      }

      private set
      {
        // Setting the same value again raises no event.
        if (m_IsMonitoring == value)
        {
          return;
        }

        m_IsMonitoring = value;

        if (m_IsMonitoring)
        {
          MonitoringStarted?.Invoke(this, new EventArgs());
        }
        else
        {
          MonitoringStopped?.Invoke(this, new EventArgs());
        }
      }
    }

    private readonly IWorkingContext m_ViewWorkingContext;

    /// <summary>
    /// Creates a new instance of the <see cref="MonitorService"/> class.
    /// </summary>
    /// <param name="coreObject">The core object.</param>
    /// <param name="viewWorkingContext">The view working context</param>
    [SuppressMessage(Constants.MicrosoftDesignRules, Constants.Ca1062ValidateArgumentsOfPublicMethods, Justification = Constants.PreConditionAssertMsg)]
    public MonitorService(ICoreObject coreObject, IWorkingContext viewWorkingContext)
    {
      m_ViewWorkingContext = viewWorkingContext;
      // The online wrapper and monitor service are made once and used for this instance's whole
      // life.
      m_OnlineInfo = new Online(coreObject);
      m_MonitorService = coreObject.GetBlockInterfaceService<IMonitorService>();
    }

    /// <summary>
    /// True if start monitoring is possible,if the block is inconsistent, monitoring could not start.
    /// </summary>
    public bool CanTryMonitor => m_OnlineInfo.OfflineOnlineStatus.CompareState != OnlineCompareState.Inconsistent;

    /// <summary>
    /// Starts monitoring.
    /// </summary>
    public void StartMonitoring()
    {
      // Monitoring must not be started if it is already started.
      if (IsMonitoring)
      {
        return;
      }

      // When offline, going online comes first, and monitoring starts from the callback.
      if (m_OnlineInfo.IsOnline)
      {
        StartMonitoringInternal();
      }
      else
      {
        m_OnlineInfo.GoOnline(m_ViewWorkingContext, CheckOnlineExists);
      }
    }

    /// <summary>
    /// Ensures that the object exists online.
    /// </summary>
    private void CheckOnlineExists()
    {
      var offlineOnlineStatus = m_OnlineInfo.OfflineOnlineStatus;

      // Monitoring may only be started if object exists online.
      if (offlineOnlineStatus.CompareState == OnlineCompareState.NotPresent)
      {
        // When the object is missing online, start is put off until its status changes; the
        // handler removes itself.
        offlineOnlineStatus.StatusChanged += OfflineOnlineStatusOnStatusChanged;
        //wait for the got online
      }
      else
      {
        StartMonitoringInternal();
      }
    }

    private void OfflineOnlineStatusOnStatusChanged(object sender, OfflineOnlineStatusEventArgs args)
    {
      // Waits until the object is present; NotPresent updates keep the handler attached.
      if (args.CompareState != OnlineCompareState.NotPresent)
      {
        var offlineOnlineStatus = (IOfflineOnlineStatus)sender;
        offlineOnlineStatus.StatusChanged -= OfflineOnlineStatusOnStatusChanged;

        StartMonitoringInternal();
      }
    }

    /// <summary>
    /// Starts monitoring.
    /// </summary>
    private void StartMonitoringInternal()
    {
      // Monitoring must not be started if it is already started
      if (IsMonitoring)
      {
        // Checked again because this can be reached from callbacks after a start has already
        // happened.
        return;
      }

      // Monitoring may only be started if object exists online
      if (!m_OnlineInfo.IsOnline)
      {
        return;
      }

      // Subscribes before starting so that a state change raised during StartMonitoring is not
      // missed.
      m_MonitorService.MonitorStateChange += MonitorServiceOnMonitorStateChange;
      m_MonitorService.StartMonitoring();
      // Counts as monitoring only when the service runs and the online object exists.
      IsMonitoring = m_MonitorService.IsMonitoring && m_OnlineInfo.IsOnlineObjectAvailable();
    }

    /// <summary>
    /// Stops monitoring.
    /// </summary>
    public void StopMonitoring()
    {
      // Monitoring must not be stopped if it isn't running
      if (!IsMonitoring)
      {
        return;
      }
      // Cleared before unsubscribing, so the stop event fires before the service is stopped.
      IsMonitoring = false;
      m_MonitorService.MonitorStateChange -= MonitorServiceOnMonitorStateChange;
      m_MonitorService.StopMonitoring();
    }

    private void MonitorServiceOnMonitorStateChange(object sender, MonitorStateChangeEventArgs e)
    {
      if (e.MonitorStartState)
      {
        // A start reported by the service sets the flag even when this class did not start it.
        IsMonitoring = true;
      }

      // Fix CR631177 - Cancel on GotoDialog will result wrong monitoring state on offline.
      if (e.MonitorStopState && e.StateChanged)
      {
        // Only a stop that really changed state clears monitoring; other stop reports are ignored.
        StopMonitoring();
      }
    }

  }
}

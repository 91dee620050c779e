// Part of the stand-in for the host framework.
using System;
using Siemens.Welrator.PlcLanguages.PLInterface.PLDebug;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMonitorService
    {
        bool IsMonitoring { get; }
        event EventHandler<DeviceResultArgs> ConnectionStateChanged;
        event EventHandler<MonitorCycleEventArgs> MonitorCycle;
        event EventHandler<MonitorStateChangeEventArgs> MonitorStateChange;
        void StartMonitoring();
        void StopMonitoring();
    }
}

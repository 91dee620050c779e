// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MonitorStateChangeEventArgs : EventArgs
    {
        public bool MonitorStartState { get; set; }

        public bool MonitorStopState { get; set; }

        public bool StateChanged { get; set; }
    }
}

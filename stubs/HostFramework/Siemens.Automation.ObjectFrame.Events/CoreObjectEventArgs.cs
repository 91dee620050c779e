// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Events
{
    public class CoreObjectEventArgs : EventArgs
    {
        public dynamic Object { get; set; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Events
{
    public class LibElementDeletedArgs : EventArgs
    {
        public ICoreObject ControllerTarget { get; set; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Events
{
    public class CoreObjectEventArgs : EventArgs
    {
        public CoreObjectEventArgs(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        public ICoreObject CoreObject { get; }

        public dynamic Object { get; set; }
    }
}

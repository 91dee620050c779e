// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public class PropertyAdapterUpdateEventArgs : EventArgs
    {
        public PropertyAdapterUpdateEventArgs()
        {
        }

        public PropertyAdapterUpdateEventArgs(params object[] args)
        {
        }

        public PropertyChangedReason PropertyChangedReason { get; set; }

        public bool UpdateControlState { get; set; }
    }
}

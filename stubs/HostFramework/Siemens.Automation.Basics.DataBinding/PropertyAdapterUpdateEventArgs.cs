// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>Tells the bound controls what changed on a property adapter.</summary>
    public class PropertyAdapterUpdateEventArgs : EventArgs
    {
        public PropertyAdapterUpdateEventArgs(bool updateControlState, bool updateValue)
            : this(PropertyChangedReason.Full, updateControlState, updateValue)
        {
        }

        public PropertyAdapterUpdateEventArgs(PropertyChangedReason reason, bool updateControlState, bool updateValue)
        {
            PropertyChangedReason = reason;
            UpdateControlState = updateControlState;
            UpdateValue = updateValue;
        }

        public PropertyChangedReason PropertyChangedReason { get; }

        public bool UpdateControlState { get; }

        public bool UpdateValue { get; }
    }
}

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

        /// <summary>A change of value and state.</summary>
        public PropertyAdapterUpdateEventArgs()
            : this(true, true)
        {
        }

        /// <summary>Only the state of the bound controls changed, not the value.</summary>
        public bool UpdateControlStateExclusive => UpdateControlState && !UpdateValue;

        /// <summary>Reasons named for their meaning.</summary>
        public static class UpdateReason
        {
            public const PropertyChangedReason Unspecified = PropertyChangedReason.None;
        }
    }
}

// Part of the stand-in for the host framework.
using System;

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

        public PropertyChangedReason PropertyChangedReason { get; set; }

        public bool UpdateControlState { get; set; }

        public bool UpdateValue { get; }

        public dynamic ErrorInfo { get; set; }

        /// <summary>Only the state of the bound controls changed, not the value.</summary>
        public bool UpdateControlStateExclusive => UpdateControlState && !UpdateValue;

        /// <summary>Reasons named for their meaning.</summary>
        public static class UpdateReason
        {
            public const PropertyChangedReason Unspecified = PropertyChangedReason.None;
        }

        /// <summary>A change of value and state.</summary>
        public PropertyAdapterUpdateEventArgs()
            : this(true, true)
        {
        }

        public PropertyAdapterUpdateEventArgs(params object[] args)
        {
        }

        public PropertyAdapterUpdateEventArgs(object p0, object p1) { }

        public PropertyAdapterUpdateEventArgs(object p0, object p1, object p2) { }
    }
}

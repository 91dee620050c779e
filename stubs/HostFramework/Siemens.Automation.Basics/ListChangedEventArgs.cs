// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class ListChangedEventArgs : EventArgs
    {
        public ListChangedEventArgs(ListChangedReason reason, object item)
        {
            Reason = reason;
            Item = item;
        }

        public ListChangedReason Reason { get; }

        public object Item { get; }
    }
}

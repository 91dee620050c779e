// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public class CheckedChangedEventArgs : EventArgs
    {

        public CheckedChangedEventArgs(object p0) { }

        public CheckedChangedEventArgs() { }
    }
}

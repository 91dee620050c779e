// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public class DialogFrameButtonEventArgs : EventArgs
    {
        public dynamic DialogFrameButton { get; set; }

        public dynamic DialogResult { get; set; }
    }
}

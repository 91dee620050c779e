// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class BeginDragEventArgs : EventArgs
    {
        public dynamic DataObject { get; set; }
        public dynamic Effects { get; set; }
    }
}

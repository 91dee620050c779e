// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class UpdateContentAreaEventArgs : EventArgs
    {
        public dynamic TreeNodeIds { get; set; }
    }
}

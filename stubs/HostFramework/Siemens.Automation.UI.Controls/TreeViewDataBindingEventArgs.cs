// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class TreeViewDataBindingEventArgs : EventArgs
    {
        public dynamic TreeNode { get; set; }
        public dynamic PropertyAdapters { get; set; }
    }
}

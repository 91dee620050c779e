// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class TreeView : System.Windows.Forms.TreeView
    {
        public bool ShowStatusIcon { get; set; }
    }
}

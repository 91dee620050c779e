// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class SelectEventArgs : EventArgs
    {
    }
}

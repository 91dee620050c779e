// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public enum MessageBoxButtons
    {
        OK
    }
}

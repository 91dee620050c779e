// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Events
{
    public delegate void CoreObjectEventHandler(object sender, CoreObjectEventArgs e);
}

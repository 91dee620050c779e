// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public delegate void BrowsableChangedEventHandler(object sender, Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData.BrowsableChangedEventArgs e);
}

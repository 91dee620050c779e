// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public delegate void CheckedChangedCallBack(object sender, CheckedChangedEventArgs e);
}

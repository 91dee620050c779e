// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.WindowManager
{
    public enum SessionReason
    {
        Setup,
        Layout,
        None,
        BeginRestoreFromEndSession,
        RecomputationRestoration,
        Creation,
        Create = Creation
    }
}

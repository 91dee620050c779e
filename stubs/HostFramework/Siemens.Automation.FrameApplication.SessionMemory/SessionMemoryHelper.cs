// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.SessionMemory
{
    public static class SessionMemoryHelper
    {
        public static dynamic CreateLayoutSessionState(object p0) { return null; }
        public static void ApplyLayoutSessionState(object p0, object p1) { }
    }
}

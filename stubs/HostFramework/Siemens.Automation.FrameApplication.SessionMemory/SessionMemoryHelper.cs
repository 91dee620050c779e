// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.SessionMemory
{
    public static class SessionMemoryHelper
    {
        public static dynamic CreateLayoutSessionState(object p0) { return null; }
        public static void ApplyLayoutSessionState(object p0, object p1) { }

        public static dynamic ApplyLayoutSessionState(params object[] args) { return null; }

        public static dynamic CreateLayoutSessionState(params object[] args) { return null; }
    }
}

// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.WindowManager
{
    public interface IViewSessionState
    {
        object GetSession(SessionReason sessionReason);
        void RestoreSession(object session, SessionReason sessionReason);
    }
}

// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ViewManager.SubView
{
    public static class EditorUtilitiesFactory
    {
        public static dynamic IsLocalSessionPersistenceContext(object p0) { return null; }

        /// <summary>True in the local session of a multiuser project (working context scope "LocalSession").</summary>
        public static bool IsLocalSessionPersistenceContext(Siemens.Automation.Basics.IWorkingContext workingContext) { return workingContext?.Scope == "LocalSession"; }
    }
}

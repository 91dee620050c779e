// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>Typed access to the DLCs of a working context.</summary>
    public static class WorkingContextAccess
    {
        /// <summary>The DLC of the id, loaded if needed, as T (null when it is no T).</summary>
        public static T GetDlc<T>(this IWorkingContext workingContext, string id) where T : class
        {
            return workingContext?.DlcManager.Load(id) as T;
        }
    }
}

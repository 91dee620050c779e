// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>The stand-in's working context: it owns one DLC manager.</summary>
    public class WorkingContext : IWorkingContext
    {
        public WorkingContext(IWorkingContext parent = null)
        {
            Parent = parent;
            DlcManager = new DlcManager(this);
            if (s_Application == null)
            {
                s_Application = this;
            }
        }

        private static WorkingContext s_Application;

        public IDlcManager DlcManager { get; }

        public IWorkingContext Parent { get; }

        /// <summary>The application's working context: the first one made.</summary>
        public static WorkingContext ApplicationWorkingContextInBusinessLogic => s_Application;
    }
}

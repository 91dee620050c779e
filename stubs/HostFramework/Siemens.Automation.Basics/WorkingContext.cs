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
            if (ApplicationWorkingContextInBusinessLogic == null)
            {
                ApplicationWorkingContextInBusinessLogic = this;
            }
        }

        public IDlcManager DlcManager { get; }

        public IWorkingContext Parent { get; }

        /// <summary>The application's working context as the business logic sees it; set by the host.</summary>
        public static IWorkingContext ApplicationWorkingContextInBusinessLogic { get; set; }

        public bool IsViewContext { get; set; }

        public bool IsDetached { get; set; }

        public string Scope { get; set; }
    }
}

// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>The view of the frame activated last (DLC Siemens.Automation.FrameApplication.ActiveViewService).</summary>
    public class ActiveViewService : IDlc, Siemens.Automation.UI.Controls.Grid.IActiveView
    {
        public dynamic ActiveView { get; set; }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}

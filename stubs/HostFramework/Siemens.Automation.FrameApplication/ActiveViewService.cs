// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>The view of the frame activated last (DLC Siemens.Automation.FrameApplication.ActiveViewService).</summary>
    public class ActiveViewService : StandInDlc, Siemens.Automation.UI.Controls.Grid.IActiveView
    {
        public dynamic ActiveView { get; set; }
    }
}

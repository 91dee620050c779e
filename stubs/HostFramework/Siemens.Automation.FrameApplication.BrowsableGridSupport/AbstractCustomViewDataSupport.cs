// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractCustomViewDataSupport : ICustomViewDataSupport
    {
    
        protected virtual IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport) { return default; }
    }
}

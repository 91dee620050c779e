// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractCustomViewDataSupport : ICustomViewDataSupport
    {
    
        protected virtual IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport) { return default; }

        /// <summary>The grid asks the support for its view data when it is created.</summary>
        public IViewData Create(IColumnSupport columnSupport, IBrowsingSupport browsingSupport) => OnCreate(columnSupport, browsingSupport);
    }
}

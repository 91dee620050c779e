// Part of the stand-in for the host framework.
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractCustomViewDataSupport : ICustomViewDataSupport
    {
    
        protected virtual IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport) { return default; }
    }
}

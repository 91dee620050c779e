// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractSupportCreatorProvider
    {
    
        protected virtual IColumnSupport OnCreateColumnSupport() { return default; }
        protected virtual IBrowsingSupport OnCreateBrowsingSupport() { return default; }
        protected virtual ISortingSupport OnCreateSortingSupport() { return default; }
        protected virtual IInitializationSupport OnCreateInitializationSupport() { return default; }
        protected virtual ICustomViewDataSupport OnCreateCustomViewDataSupport() { return default; }
        protected virtual IToolTipSupport OnCreateToolTipSupport() { return default; }
        protected virtual IDragDropSupport OnCreateDragDropSupport() { return default; }
        protected virtual IContextMenuSupport OnCreateContextMenuSupport() { return default; }
        protected virtual IEmptyRowSupport OnCreateEmptyRowSupport() { return default; }
    }
}

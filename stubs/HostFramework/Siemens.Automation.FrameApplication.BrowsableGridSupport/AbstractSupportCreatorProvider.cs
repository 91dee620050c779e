// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractSupportCreatorProvider : System.IServiceProvider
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

        /// <summary>The grid asks for each support by its interface; the provider creates it.</summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IColumnSupport)) return OnCreateColumnSupport();
            if (serviceType == typeof(IBrowsingSupport)) return OnCreateBrowsingSupport();
            if (serviceType == typeof(ISortingSupport)) return OnCreateSortingSupport();
            if (serviceType == typeof(IInitializationSupport)) return OnCreateInitializationSupport();
            if (serviceType == typeof(ICustomViewDataSupport)) return OnCreateCustomViewDataSupport();
            if (serviceType == typeof(IToolTipSupport)) return OnCreateToolTipSupport();
            if (serviceType == typeof(IDragDropSupport)) return OnCreateDragDropSupport();
            if (serviceType == typeof(IContextMenuSupport)) return OnCreateContextMenuSupport();
            if (serviceType == typeof(IEmptyRowSupport)) return OnCreateEmptyRowSupport();
            return null;
        }
    }
}

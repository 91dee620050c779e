// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public class StandardContextMenuSupport
    {
        public StandardContextMenuSupport()
        {
        }

        public StandardContextMenuSupport(params object[] args)
        {
        }

    
        protected virtual GridParts OnSensitiveGridParts { get; set; }
        protected virtual IContextMenu OnCreateRowHeaderContextMenu(IGridRowHeader rowHeader, ContextMenuEventArgs e, IMenuService menuService) { return default; }
        protected virtual IContextMenu OnCreateBodyContextMenu(IGrid body, ContextMenuEventArgs e, IMenuService menuService) { return default; }
    }
}

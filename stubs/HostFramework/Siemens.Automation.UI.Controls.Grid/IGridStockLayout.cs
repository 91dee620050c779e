// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridStockLayout
    {
        ViewMode GridViewMode { get; set; }
    }
}

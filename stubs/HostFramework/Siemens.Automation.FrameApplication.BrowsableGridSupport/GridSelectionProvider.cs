// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    /// <summary>The selection of a grid's rows.</summary>
    public class GridSelectionProvider : SelectionProviderBase
    {
        public GridSelectionProvider(Grid grid)
        {
            Grid = grid;
        }

        public Grid Grid { get; }
    }
}

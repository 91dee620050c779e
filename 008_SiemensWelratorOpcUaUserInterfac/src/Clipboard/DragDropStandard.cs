using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Standard drag and drop use case implementation for data grids.
    /// </summary>
    internal class DragDropStandard : CommonDragDrop
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropStandard" /> class.
        /// </summary>
        /// <param name="grid">The <see cref="IGrid" /> instance.</param>
        /// <param name="browsableFinder">The <see cref="IBrowsableExtension"/> which provides access to the data grid.</param>
        /// <param name="isCutOperation">if set to <c>true</c> [is cut operation].</param>
        /// <param name="isSourceAndDestinationEqual">if set to <c>true</c> [is source and destination equal].</param>
        public DragDropStandard(IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }
    }
}

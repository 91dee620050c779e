using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Handler for drag and drop use cases.
    /// </summary>
    internal class DragDropHandler : DragDropStandard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Clipboard.DragDropHandler" /> class.
        /// </summary>
        /// <param name="grid">The <see cref="Automation.UI.Controls.Grid.IGrid" /> instance that drop objects were found.</param>
        /// <param name="browsableFinder">The <see cref="IBrowsableExtension"/> which provides access to the data grid.</param>
        /// <param name="isCutOperation">if set to <c>true</c> [is cut operation].</param>
        /// <param name="isSourceAndDestinationEqual">if set to <c>true</c> [is source and destination equal].</param>
        public DragDropHandler(IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }
    }
}

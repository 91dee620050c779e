using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Handles clipboard paste data.
    /// </summary>
    internal class PasteObjectHandler : PasteObjectStandard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteObjectHandler" /> class.
        /// </summary>
        /// <param name="grid">The <see cref="Automation.UI.Controls.Grid.IGrid" />.</param>
        /// <param name="browsableFinder">The <see cref="IBrowsableExtension" />.</param>
        /// <param name="isCutOperation">True if it is a cut operation, false if not.</param>
        /// <param name="isSourceAndDestinationEqual">True if the source and destination of the grid are equal; otherwise, false.</param>
        public PasteObjectHandler(Siemens.Automation.UI.Controls.Grid.IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }
    }
}

using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Text paste handler built only from the browsable extension; it has no grid argument.
    /// </summary>
    internal class PasteTextHandler : PasteTextStandard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteTextHandler"/> class.
        /// </summary>
        /// <param name="browsableFinder">The browsable finder.</param>
        public PasteTextHandler(IBrowsableExtension browsableFinder)
            : base(browsableFinder)
        {
        }
    }
}

/*
 * Gives every cell of a NamespaceRow a string painter and no editor, so the grid asks this factory
 * only about namespace rows and shows their values as text.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.Painters
{
    /// <summary>
    /// Cells of the namespaces grid: plain read-only text.
    /// </summary>
    internal class NamespaceCellDescriptionFactory : ICellDescriptionFactory
    {
        public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            // Only the row type decides; the view data and the column are not looked at, so every
            // column of a namespace row gets this description.
            return rowIdentifier is NamespaceRow;
        }

        public CellDescription CreateCellDescription(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            // A new painter is created on each call.
            return new CellDescription { CellPainter = new StringCellPainter(), CellEditor = null };
        }
    }
}

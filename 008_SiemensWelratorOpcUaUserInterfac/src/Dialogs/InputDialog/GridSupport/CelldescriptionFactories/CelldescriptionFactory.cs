/*
 * Builds the grid cell for a given column and row. Every cell uses a string painter, and only
 * NodeName cells get a string editor. IsResponsible accepts every request.
 */
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport.CelldescriptionFactories
{
    internal class CelldescriptionFactory : ICellDescriptionFactory
    {
        #region public members
        public bool IsResponsible (IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            return true;
        }

        public CellDescription CreateCellDescription (IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            // The adapter is stored in a field and read by CreateStandardRowDescription, so it
            // must be set before that call. Because the field is overwritten on each call, one
            // instance describes one cell at a time.
            m_Adapter = rowIdentifier.PropertyAdapter(columnIdentifier);
            return CreateStandardRowDescription(rowIdentifier, columnIdentifier);
        }

        private IPropertyAdapter m_Adapter;
        #endregion

        #region private members

        private CellDescription CreateStandardRowDescription (IBrowsable rowIdent, string columnIdent)
        {
            var attribute = new ObjectAttribute(rowIdent, columnIdent) { PropertyAdapter = m_Adapter };

            // Any column name other than NodeName gets a null editor.
            return columnIdent == @"NodeName"
                ? new CellDescription(attribute)
                {
                    CellPainter = new StringCellPainter(),
                    CellEditor = new StringCellEditor()
                }
                : new CellDescription(attribute)
                {
                    CellPainter = new StringCellPainter(),
                    CellEditor = null
                };
        }
        #endregion
    }
}

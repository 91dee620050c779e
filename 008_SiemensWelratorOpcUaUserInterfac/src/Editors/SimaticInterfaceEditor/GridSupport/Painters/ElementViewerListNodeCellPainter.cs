/*
 * Sets up the painter for a grid cell that shows a node's text with an icon on its left. The
 * constructor chooses by row kind: a proxy row gets a bare cell, and any other row takes its text
 * from the row's property for this cell's column and its icon from the row's data node.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters
{
    internal class ElementViewerListNodeCellPainter : IndentationIconStringCellPainter
    {
        public ElementViewerListNodeCellPainter(IBrowsable rowIdent, string columnIdent, IIndentationIconProvider indentationIconProvider)
            : base(indentationIconProvider)
        {
            // Cleared first so a proxy row returns with no left area; it is set back to true only
            // after the text and image are in place.
            ShowLeftArea = false;
            if (ElementViewerRowIdentifier.IsRowProxy(rowIdent))
            {
                return;
            }

            ShowUnitText = true;

            UnitText = GetText(rowIdent, columnIdent);
            LeftSideImage = GetImage(rowIdent);
            ShowLeftArea = true;
        }

        private static MultiLanguageString GetText(IBrowsable rowIdent, string columnIdent)
        {
            return rowIdent.PropertyAdapter(columnIdent).PropertyValue as MultiLanguageString;
        }

        private static ImageResource GetImage(IBrowsable rowIdent)
        {
            OpcUaElementGridRow enumSampleGridRow = rowIdent as OpcUaElementGridRow;
            UaDataWelratorElementNode dataNode = enumSampleGridRow?.DataNode as UaDataWelratorElementNode;
            // Rows without a UaDataWelratorElementNode get a null image.
            return dataNode?.GetIcon;
        }
    }
}

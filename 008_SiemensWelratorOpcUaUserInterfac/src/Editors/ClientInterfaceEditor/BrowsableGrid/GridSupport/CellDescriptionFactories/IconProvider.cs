/*
 * Decides whether a grid row gets an indentation icon: null rows, row proxies, empty rows and tree
 * nodes, as judged by the RowIdentifier helpers, get none, while any other row gets the grid
 * structure element image.
 */
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.Basics.Browsing;


namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
    /// <summary>
    /// The Icon Provider class.
    /// </summary>
    internal class IconProvider : IIndentationIconProvider
    {
        #region IIndentationIconProvider Members

        public bool TryGetIndentationIcon(object rowIdentifier, out ImageResource indentationIcon)
        {
            // The out value must be set on every path, so it starts null and stays null whenever
            // false is returned.
            indentationIcon = null;

            if (rowIdentifier == null || RowIdentifier.IsRowProxy(rowIdentifier as IBrowsable) || RowIdentifier.IsRowEmpty(rowIdentifier as IBrowsable) || RowIdentifier.IsTypeof<ITreeNode>(rowIdentifier as IBrowsable))
            {
                return false;
            }

            indentationIcon = new ImageResource(ClientEditor.ICO_PE_GridStructureElement);
            return true;
        }
        #endregion
    }

}

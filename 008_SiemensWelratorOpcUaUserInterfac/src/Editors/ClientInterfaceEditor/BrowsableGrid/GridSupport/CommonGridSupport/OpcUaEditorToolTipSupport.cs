using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    /// <summary>
    /// Tool tip support of opc client/server editor.
    /// </summary>
    internal class OpcUaEditorToolTipSupport : IToolTipSupport
    {
        #region IGridPartSensitiveSupport Members

        /// <summary>
        /// Gets the sensitive grid parts where the interface is active.
        /// </summary>
        /// <value>The sensitive grid parts.</value>
        public GridParts SensitiveGridParts
        {
            // Only column parts are listed as sensitive; the body and row header handlers below
            // apply only where the grid asks for them.
            get { return GridParts.Column; }
        }

        #endregion IGridPartSensitiveSupport Members

        #region IToolTipSupport Members

        /// <summary>
        /// Creates the tool tip info for grid body.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="e">The <see cref="Siemens.Automation.UI.Controls.Grid.GridToolTipInfoEventArgs"/> instance containing the event data.</param>
        /// <returns>The <see cref="Siemens.Automation.UI.Controls.ToolTipInfo"/> instance.</returns>
        public ToolTipInfo CreateBodyToolTipInfo(IGrid body, GridToolTipInfoEventArgs e)
        {
            // The body tooltip shows the raw column identifier, not localized text.
            return new ToolTipInfo(e.Cell.ColumnIdentifier);
        }

        /// <summary>
        /// Creates the tool tip info for column header.
        /// </summary>
        /// <param name="columnHeader">The column header.</param>
        /// <param name="e">The <see cref="Siemens.Automation.UI.Controls.Grid.GridToolTipInfoEventArgs"/> instance containing the event data.</param>
        /// <returns>The <see cref="Siemens.Automation.UI.Controls.ToolTipInfo"/> instance.</returns>
        public ToolTipInfo CreateColumnHeaderToolTipInfo(IGridColumnHeader columnHeader,
                                                                                            GridToolTipInfoEventArgs e)
        {
            // The help id and the resource key are both built from the column identifier; e.g.
            // column "NodeId" looks up "help_ClientEditor_NodeId" and "toolTip_NodeId". A new
            // column needs both entries.
            string helpId = HelpIds.GetHelpId("help_ClientEditor_" + e.Cell.ColumnIdentifier);

            return new ToolTipInfo(new MultiLanguageString("toolTip_" + e.Cell.ColumnIdentifier, typeof(ClientEditor)), helpId);
        }

        /// <summary>
        /// Creates the tool tip info for row header.
        /// </summary>
        /// <param name="rowHeader">The row header.</param>
        /// <param name="e">The <see cref="Siemens.Automation.UI.Controls.Grid.GridToolTipInfoEventArgs"/> instance containing the event data.</param>
        /// <returns>The <see cref="Siemens.Automation.UI.Controls.ToolTipInfo"/> instance.</returns>
        public ToolTipInfo CreateRowHeaderToolTipInfo(IGridRowHeader rowHeader, GridToolTipInfoEventArgs e)
        {
            // Same as the body: the row header tooltip is the column identifier itself.
            return new ToolTipInfo(e.Cell.ColumnIdentifier);
        }

        #endregion IToolTipSupport Members
    }
}

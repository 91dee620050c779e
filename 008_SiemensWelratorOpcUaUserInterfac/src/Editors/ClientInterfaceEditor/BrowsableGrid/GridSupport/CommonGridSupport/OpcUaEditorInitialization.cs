/*
 * Sets up the grid once through SetLayout: fixed names, docking to fill its parent, no selection,
 * a detail view spread over the whole width, a fixed row header width and dragging enabled.
 * SetLayout is virtual, so a subclass can change this setup.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using System;
using System.Drawing;
using System.Windows.Forms;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    /// <summary>
    ///     Common initialization support for client and server editor.
    /// </summary>
    internal class OpcUaEditorInitialization : IInitializationSupport
    {
        /// <summary>
        ///     The accessibility name.
        /// </summary>
        private const string s_AccName = "OpcUa_ServiceInterfaceGrid_5D425D87-B0EC-427A-92B2-B5AAA9BAC7B7";

        #region IInitializationSupport Members

        /// <summary>
        ///     Sets the layout of the grid.
        /// </summary>
        /// <param name="grid">The OPC client grid.</param>
        public virtual void SetLayout(Grid grid)
        {
            // A null grid throws before any property is changed, so the grid is never left half
            // configured.
            if (grid == null)
            {
                throw new ArgumentNullException(nameof(grid));
            }

            // Name and AccessibleName share one constant so accessibility clients see a fixed
            // identifier.
            grid.Name = s_AccName;
            grid.AccessibleName = s_AccName;

            grid.BaseControl.Location = new Point(0, 0);
            grid.BaseControl.Dock = DockStyle.Fill;

            grid.SelectionManager.SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode.None;
            grid.Body.GridLayout.WholeHorizontalRoom = true;
            grid.Body.GridViewMode = ViewMode.Detail;

            grid.RowHeader.GridLayout.ColumnWidth = 38;
            grid.AllowDrag = true;
        }

        #endregion IInitializationSupport Members
    }
}

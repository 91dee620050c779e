/*
 * Configures the Simatic editor grid: names, docking, row selection, stretched layout, row header
 * width and the header of its empty column. It then subscribes to the grid data's expand and
 * collapse events so each row's data node keeps the row's expanded state. Those handlers are
 * removed again when the body control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
    internal class OpcUaSimaticEditorInititializationSupport : IInitializationSupport
    {
        private const string s_AccName = "OpcUa_SimaticEditor_B67449CC-9915-4132-BD7B-C9C6DCDC064C";

        /// <inheritdoc />
        public void SetLayout(Grid grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }

            grid.Name = s_AccName;
            grid.AccessibleName = s_AccName;
            grid.BaseControl.Location = new Point(0, 0);
            grid.BaseControl.Dock = DockStyle.Fill;
            grid.SelectionManager.SelectionMode = SelectionMode.BodyRows;
            grid.Body.GridLayout.WholeHorizontalRoom = true;
            grid.Body.GridViewMode = ViewMode.Autostretch;
            grid.RowHeader.GridLayout.ColumnWidth = 38;

            InitializeGridColumnHeader(grid);

            // When the grid data offers no IRowHierarchyStateChangeEvents service, the method
            // returns here with the layout already applied; only the expanded-state syncing is
            // left out.
            IRowHierarchyStateChangeEvents rowHierarchyStateChangeEvents = grid.Body?.GridData?.GetService<IRowHierarchyStateChangeEvents>();

            if (rowHierarchyStateChangeEvents == null)
            {
                return;
            }

            rowHierarchyStateChangeEvents.Expanded += OnExpanded;
            rowHierarchyStateChangeEvents.Collapsed += OnCollapsed;

            // The lambda captures this service instance, so unsubscribing reaches the same object.
            // Without it, the service would go on holding delegates to this support after the body
            // control is gone.
            grid.Body.BaseControl.Disposed += (sender, args) =>
            {
                rowHierarchyStateChangeEvents.Expanded -= OnExpanded;
                rowHierarchyStateChangeEvents.Collapsed -= OnCollapsed;
            };
        }

        private static void InitializeGridColumnHeader(IGridStructure grid)
        {
            // Only a GridColumnHeader with at least one column is changed; the lookups below then
            // use the column name EmptyColumn directly.
            if (!(grid.ColumnHeader is GridColumnHeader))
            {
                return;
            }

            if (grid.ColumnHeader.Columns.Count == 0)
            {
                return;
            }

            grid.ColumnHeader.Columns["EmptyColumn"].AllowResize = false;
            grid.ColumnHeader.CaptionItems["EmptyColumn", 0].Content.WriteAttribute(string.Empty);
        }

        private void OnExpanded(object sender, RowHierarchyStateChangeEventArgs e)
        {
            OpcUaSimaticGridRow row = e.RowIdentifier as OpcUaSimaticGridRow;

            if (row == null)
            {
                return;
            }

            // Copies the expand onto the data node so the model holds the state; rows of other
            // types are ignored, and OnCollapsed mirrors this with false.
            row.DataNode.IsExpanded = true;
        }

        private void OnCollapsed(object sender, RowHierarchyStateChangeEventArgs e)
        {
            OpcUaSimaticGridRow row = e.RowIdentifier as OpcUaSimaticGridRow;

            if (row == null)
            {
                return;
            }

            row.DataNode.IsExpanded = false;
        }
    }
}

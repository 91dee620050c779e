/*
 * Applies the server editor grid's fixed layout in SetLayout, then blocks resizing of the column
 * named EmptyColumn and blanks its caption.
 */
using System;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support
{
    internal class OpcUaServerEditorInitializationSupport : IInitializationSupport
    {
        private const string s_AccName = "OpcUa_ServerEditor_E67448CC-9915-4132-BD7B-B9C6DCDC064C";
        public void SetLayout(Grid grid)
        {
            if (grid == null)
            {
                // A null grid raises ArgumentNullException before any property is touched.
                throw new ArgumentNullException("grid");
            }

            // Name and AccessibleName receive the same constant string.
            grid.Name = s_AccName;
            grid.AccessibleName = s_AccName;
            grid.BaseControl.Location = new System.Drawing.Point(0, 0);
            grid.BaseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.SelectionManager.SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode.FocusRowMode;
            grid.Body.GridLayout.WholeHorizontalRoom = true;
            grid.Body.GridViewMode = ViewMode.Attribute;
            grid.RowHeader.GridLayout.ColumnWidth = 38;
            // Runs last, after the body and the row header have been set up.
            InitializeGridColumnHeader(grid);
        }

        private static void InitializeGridColumnHeader(IGridStructure grid)
        {
            // Both guards leave the header untouched, either when the header is of another type or
            // when it has no columns yet.
            if (!(grid.ColumnHeader is GridColumnHeader))
            {
                return;
            }
            if (grid.ColumnHeader.Columns.Count == 0)
            {
                return;
            }

            grid.ColumnHeader.Columns["EmptyColumn"].AllowResize = false;
            // Writes an empty string into the column's first caption item, so its header shows no
            // text.
            grid.ColumnHeader.CaptionItems["EmptyColumn", 0].Content.WriteAttribute(string.Empty);
        }
    }
}

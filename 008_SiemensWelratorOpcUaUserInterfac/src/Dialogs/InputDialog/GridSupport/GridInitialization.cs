/*
 * Applies the input dialog's fixed grid layout. The grid fills its parent as a list, with no row
 * header and no row reordering. Selection works on whole rows, with its visibility flag turned
 * off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
    internal class GridInitialization : IInitializationSupport
    {
        #region methods

        /// <summary>
        /// Configures the grid control.
        /// </summary>
        public void SetLayout (Grid grid)
        {
            // A null grid throws ArgumentNullException before any property is touched.
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }

            // The name and the accessible name share one constant.
            grid.Name = s_AccName;
            grid.AccessibleName = s_AccName;

            grid.BaseControl.Location = new Point(0, 0);
            grid.BaseControl.Dock = DockStyle.Fill;

            grid.Body.GridViewMode = ViewMode.List;

            grid.RowHeader.RowHeaderVisible = false;
            grid.RowHeader.AllowRowReorder = false;

            grid.Body.SelectionManager.SelectionMode = SelectionMode.Row;
            grid.Body.SelectionManager.SetSelectionVisible = false;
        }
        #endregion

        private const string s_AccName
            = @"OpcUa_InputDialogGrid_5D425X87-B0XC-427A-92B2-B5AAA9BAC7B7";
    }
}

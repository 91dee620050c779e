using System;
using System.Drawing;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ColumnPositionEvaluator
    {
        /// <summary>
        /// Returns the grid column at the given point.
        /// </summary>
        /// <param name="grid">The grid to test</param>
        /// <param name="globalPoint">The point the test is about. IT HAS TO BE A GLOBAL POINT.</param>
        public static Column GetColumnAt(IGrid grid, Point globalPoint)
        {
            // Throws if grid is non-null but BaseControl is null.
            if (grid == null)
                throw new ArgumentNullException(nameof(grid));
            // The point is converted into grid client coordinates, so a point that is already
            // client-relative hits the wrong cell.
            var cell = grid.HitTest(grid.BaseControl.PointToClient(globalPoint));
            return GetColumnAt(cell);
        }
        
        private static Column GetColumnAt(Cell cell)
        {
            Column col = null;
            // A point outside every cell gives a null column.
            if (cell != null) col = cell.AssociatedColumn;
            return col;
        }
    }
}

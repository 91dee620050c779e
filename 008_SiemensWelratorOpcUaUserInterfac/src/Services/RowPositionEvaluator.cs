using System;
using System.Drawing;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
	/// <summary>
	/// Tool class for evaluating the browsable object behind global (screen) coordinates.
	/// </summary>
	internal class RowPositionEvaluator
	{
		/// <summary>
		/// Returns the browsable under the given global point.
		/// Browsable is optionally represented by the labelcell or any other attribute cell of the object.
		/// </summary>
		public static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
		{
			// The point is in screen coordinates and is converted to the grid control's client
			// coordinates before the hit test.
			if (grid == null) throw new ArgumentNullException(nameof(grid));
		
			return GetBrowsableAt(((IGridElementAccess)grid).HitTest(grid.BaseControl.PointToClient(globalPoint)));
		}

		private static IBrowsable GetBrowsableAt(Cell cell)
		{
			IBrowsable myBrowsable = null;
			if (cell != null)
			{
				// Any cell in the row, label or attribute, maps to the row's identifier; a miss or
				// a non-browsable identifier gives null.
				myBrowsable = cell.AssociatedRow.Identifier as IBrowsable;
			}
			return myBrowsable;
		}
	}
}

using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.GridSupport
{
    /// <summary>
    /// Common DragDrop support for the editor grids.
    /// </summary>
    internal abstract class CommonDragDropSupport : AbstractDragDropSupport
   {
      #region Properties

      /// <summary>
      /// Derived editors supply the target used when a drop does not land on a row.
      /// </summary>
      protected abstract IBrowsable GetDefaultDropTarget();

      /// <summary>
      /// The five body hooks below are the only drag-drop handling derived classes supply; header
      /// drags are ignored.
      /// </summary>
      protected abstract void OnBeginDrag(IGrid body, BeginDragEventArgs args);
      protected abstract void OnDragDrop(IGrid body, DragEventArgs args);
      protected abstract void OnDragEnter(IGrid body, DragEventArgs args);
      protected abstract void OnDragOver(IGrid body, DragEventArgs args);
      protected abstract void OnDragLeave(IGrid body, EventArgs args);

      /// <summary>
      /// The view id identifies which view the drag-drop support belongs to.
      /// </summary>
      protected abstract string GetViewId();


      /// <summary>
        /// Gets the default drop target.
        /// </summary>
        protected override IBrowsable OnDefaultDropTarget => GetDefaultDropTarget();

        /// <summary>
        /// Gets the sensitive grid parts.
        /// </summary>
        protected override GridParts OnSensitiveGridParts
        {
            // Only the grid body reacts to dragging; column and row headers are not
            // drag-sensitive.
            get { return GridParts.Body; }
        }

        /// <summary>
        /// Gets the view id.
        /// </summary>
        protected override string OnViewId
        {
            // Evaluated on each access, so the derived class may return a changing id.
            get { return GetViewId(); }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Called when body begin drag.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="BeginDragEventArgs"/> instance containing the event data.</param>
        protected override void OnBodyBeginDrag(IGrid body, BeginDragEventArgs args)
        {
            // Body events are forwarded unchanged to the derived class.
            OnBeginDrag(body, args);
        }

        /// <summary>
        /// Called when body drag drop.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        protected override void OnBodyDragDrop(IGrid body, DragEventArgs args)
        {
            OnDragDrop(body, args);
        }

        /// <summary>
        /// Called when body drag enter.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        protected override void OnBodyDragEnter(IGrid body, DragEventArgs args)
        {
            OnDragEnter(body, args);
        }

        /// <summary>
        /// Called when body drag leave.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnBodyDragLeave(IGrid body, EventArgs args)
        {
            OnDragLeave(body, args);
        }

        /// <summary>
        /// Called when body drag over.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        protected override void OnBodyDragOver(IGrid body, DragEventArgs args)
        {
            OnDragOver(body, args);
        }
        
        /// <summary>
        /// Header drag-drop is left empty on purpose, matching the body-only sensitive parts above.
        /// </summary>
        protected override void OnColumnHeaderBeginDrag(IGridColumnHeader columnHeader, BeginDragEventArgs args)
        {
        }

        protected override void OnColumnHeaderDragDrop(IGridColumnHeader columnHeader, DragEventArgs args)
        {
        }

        protected override void OnColumnHeaderDragEnter(IGridColumnHeader columnHeader, DragEventArgs args)
        {
        }

        protected override void OnColumnHeaderDragLeave(IGridColumnHeader columnHeader, EventArgs args)
        {
        }

        protected override void OnColumnHeaderDragOver(IGridColumnHeader columnHeader, DragEventArgs args)
        {
        }

        protected override void OnRowHeaderBeginDrag(IGridRowHeader rowHeader, BeginDragEventArgs args)
        {
        }

        protected override void OnRowHeaderDragDrop(IGridRowHeader rowHeader, DragEventArgs args)
        {
        }

        protected override void OnRowHeaderDragEnter(IGridRowHeader rowHeader, DragEventArgs args)
        {
        }

        protected override void OnRowHeaderDragLeave(IGridRowHeader rowHeader, EventArgs args)
        {
        }

        protected override void OnRowHeaderDragOver(IGridRowHeader rowHeader, DragEventArgs args)
        {
        }

        /// <summary>
        /// Gets the browsable at a given point.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="globalPoint">The point in global coordinates.</param>
        /// <returns></returns>
        protected static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
        {
            // Throws for a null grid instead of letting the coordinate conversion fail.
            if (grid == null) throw new ArgumentNullException("grid");

            // Drag events report screen coordinates, and HitTest expects client coordinates, so
            // the point is converted first.
            Point p = grid.BaseControl.PointToClient(globalPoint);
            return GetBrowsableAt(grid.HitTest(p));
        }

        /// <summary>
        /// Returns null when the point hits no cell or the row identifier is not an IBrowsable.
        /// </summary>
        private static IBrowsable GetBrowsableAt(Cell cell)
        {
            IBrowsable browsable = null;
            if (cell != null)
                browsable = cell.AssociatedRow.Identifier as IBrowsable;
            return browsable;
        }
        #endregion
    }
}

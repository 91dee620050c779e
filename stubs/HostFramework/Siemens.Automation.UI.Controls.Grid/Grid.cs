// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.UI.Controls.Grid
{
    public class Grid : System.Windows.Forms.Control, IGrid, IGridStructure, IGridOperation, IServiceProvider
    {
        public GridBody Body { get; } = new GridBody();
        public virtual void AddService(object p0, object p1) { }

        public System.Windows.Forms.Control BaseControl => Body.BaseControl;

        public dynamic RowHeader { get; set; } = new GridRowHeader();

        public SelectionManager SelectionManager => Body.SelectionManager;

        public IViewData GridData => Body.GridData;

        public IColumnAccess Columns { get; set; }

        public dynamic Rows { get; set; }

        public dynamic ReferenceCell { get; set; }

        public dynamic DoOperation(params object[] args) { return null; }

        public dynamic HitTest(params object[] args) { return args.Length == 1 && args[0] is System.Drawing.Point point ? HitTest(point) : null; }

        public bool AllowDrag { get; set; }

        public dynamic ColumnHeader { get; set; } = new GridColumnHeader();

        /// <summary>Services the grid offers: registered ones (copy and paste handlers, ...), else itself.</summary>
        public System.Collections.Generic.Dictionary<Type, object> Services { get; } = new System.Collections.Generic.Dictionary<Type, object>();

        public new object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                return null;
            }
            if (Services.TryGetValue(serviceType, out object service))
            {
                return service;
            }
            return serviceType.IsInstanceOfType(this) ? this : base.GetService(serviceType);
        }
    
        public Grid()
        {
            Columns = new GridColumnAccess(Body);
        }

        /// <summary>The grid's drag-and-drop support (the one its support creator provider gives).</summary>
        public Siemens.Automation.FrameApplication.BrowsableGridSupport.IDragDropSupport DragDropSupport { get; set; }

        /// <summary>The cell at a point of the body (client coordinates): the row shown there, null below the last row.</summary>
        public Cell HitTest(System.Drawing.Point point)
        {
            var list = Body.BaseControl as System.Windows.Forms.ListBox;
            int index = list == null || point.Y < 0 ? -1 : list.TopIndex + point.Y / Math.Max(1, list.ItemHeight);
            return index >= 0 && index < Body.Rows.Count ? new Cell { AssociatedRow = new Row { Identifier = Body.Rows[index] }, AssociatedColumn = ColumnAt(point.X) } : null;
        }

        /// <summary>The visible column at the x position: the columns lie side by side, each as wide as its width.</summary>
        private Column ColumnAt(int x)
        {
            int right = 0;
            foreach (Column column in Body.Columns)
            {
                right += Equals(column.Visible, false) ? 0 : column.Width as int? ?? 0;
                if (x < right)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>The user starts dragging the selected rows of the body: the support fills the drag's data object.</summary>
        public void RaiseBeginDrag(BeginDragEventArgs args)
        {
            (DragDropSupport as Siemens.Automation.FrameApplication.BrowsableGridSupport.AbstractDragDropSupport)?.BodyBeginDrag(this, args);
        }

        /// <summary>Data dragged onto the body and let go: the support hears the drag enter, then, unless it refused, the drop.</summary>
        public void RaiseDragDrop(System.Windows.Forms.DragEventArgs args)
        {
            var support = DragDropSupport as Siemens.Automation.FrameApplication.BrowsableGridSupport.AbstractDragDropSupport;
            support?.BodyDragEnter(this, args);
            if (support != null && args.Effect != System.Windows.Forms.DragDropEffects.None)
            {
                support.BodyDragDrop(this, args);
            }
        }
    }
}

// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.UI.Controls.Grid
{
    public class Grid : System.Windows.Forms.Control, IGrid, IGridStructure, IGridOperation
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

        public dynamic HitTest(params object[] args) { return null; }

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
    }
}

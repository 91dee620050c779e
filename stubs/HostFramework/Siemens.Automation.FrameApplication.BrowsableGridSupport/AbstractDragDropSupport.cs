// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;
using System;
using System.Windows.Forms;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public abstract class AbstractDragDropSupport : IDragDropSupport
    {
    
        protected virtual void OnBodyDragLeave(IGrid body, EventArgs args) { }
        protected virtual void OnBodyDragOver(IGrid body, DragEventArgs args) { }
        protected virtual void OnColumnHeaderBeginDrag(IGridColumnHeader columnHeader, BeginDragEventArgs args) { }
        protected virtual void OnColumnHeaderDragDrop(IGridColumnHeader columnHeader, DragEventArgs args) { }
        protected virtual void OnColumnHeaderDragEnter(IGridColumnHeader columnHeader, DragEventArgs args) { }
        protected virtual void OnColumnHeaderDragLeave(IGridColumnHeader columnHeader, EventArgs args) { }
        protected virtual void OnColumnHeaderDragOver(IGridColumnHeader columnHeader, DragEventArgs args) { }
        protected virtual void OnRowHeaderBeginDrag(IGridRowHeader rowHeader, BeginDragEventArgs args) { }
        protected virtual void OnRowHeaderDragDrop(IGridRowHeader rowHeader, DragEventArgs args) { }
        protected virtual void OnRowHeaderDragEnter(IGridRowHeader rowHeader, DragEventArgs args) { }
        protected virtual void OnRowHeaderDragLeave(IGridRowHeader rowHeader, EventArgs args) { }
        protected virtual void OnRowHeaderDragOver(IGridRowHeader rowHeader, DragEventArgs args) { }
        protected virtual IBrowsable OnDefaultDropTarget { get; set; }
        protected virtual GridParts OnSensitiveGridParts { get; set; }
        protected virtual string OnViewId { get; set; }
        protected virtual void OnBodyBeginDrag(IGrid body, BeginDragEventArgs args) { }
        protected virtual void OnBodyDragDrop(IGrid body, DragEventArgs args) { }
        protected virtual void OnBodyDragEnter(IGrid body, DragEventArgs args) { }

        /// <summary>The grid's body hands a drag entering it, and the drop, to the support.</summary>
        public void BodyDragEnter(IGrid body, DragEventArgs args) => OnBodyDragEnter(body, args);

        public void BodyDragDrop(IGrid body, DragEventArgs args) => OnBodyDragDrop(body, args);

        public void BodyBeginDrag(IGrid body, BeginDragEventArgs args) => OnBodyBeginDrag(body, args);
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines behaviors for a drag and drop data provider
    /// </summary>
    internal interface IOpcUaWelratorEditorDragDropDataProvider : IServiceProvider
    {
        /// <summary>
        /// Checks whether the entries can be dragged
        /// </summary>
        bool CantBeDragged(IGrid body, DragEventArgs args, out List<UaDataSimaticNode> nodes);

        /// <summary>
        /// Checks whether the entries can be dragged and read the content of the given DragEventArgs
        /// </summary>
        bool CantBeDragged(IGrid body, DragEventArgs args);

        /// <summary>
        /// Get a target node within a grid at the given point
        /// </summary>
        /// <param name="grid">A grid</param>
        /// <param name="globalPoint">The point</param>
        IDataNode GetTargetNode(IGrid grid, Point globalPoint);

        /// <summary>
        /// Gets the default drop target of the view flagged by the given view id, used when no node
        /// is hit.
        /// </summary>
        IBrowsable GetDefaultDropTarget(string viewId);

        void ReadNodes(DragEventArgs args);

        IDataObject CreateDataObject();

        /// <summary>
        /// Gets the index in the target list where pasted nodes start, taken from the grid row at
        /// the given point.
        /// </summary>
        int GetStartIndex(IGrid grid, Point globalPoint);

        bool IsReadOnly();

        /// <summary>
        /// Adds the given list nodes to the grid at the row under the given point.
        /// </summary>
        void AddNodes(List<ListDataNode> listDataNodes, IGrid grid, Point globalPoint);

        void AddNodes(List<UaDataSimaticNode> listDataNodes, IGrid grid, Point globalPoint);

        void AddNodes(List<UaDataSimaticNode> listDataNodes, IGrid grid, IBrowsable browsable);

        void InsertNodes(List<UaDataSimaticNode> listDataNodes, IGrid grid, IBrowsable browsable);

        /// <summary>
        /// Replaces existing entries with the given nodes, starting at the row under the given
        /// point.
        /// </summary>
        void ReplaceLocaldata(List<UaDataSimaticNode> listDataNodes, IGrid grid, Point globalPoint);

        /// <summary>
        /// Checks whether the given point lies on a row of the grid.
        /// </summary>
        bool IsValidRow(IGrid grid, Point globalPoint);

        string GetColumnName(IGrid grid, Point globalPoint);

        IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint);
    }
}

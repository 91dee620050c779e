namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Siemens.Automation.FrameApplication;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Welrator.OpcUa.BusinessLogic;
    using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.UserInterface.Services;
    using Siemens.Welrator.OpcUa.UserInterface.Views;

    /// <summary>
    /// Provides a lnk to view content. This is necessary to be able to determine
    /// newly inserted rows after reload of entire grid.
    /// </summary>
    class ViewContentHandler : IViewContentHandler
    {
        private readonly IView m_View;
        private readonly Label m_Label;

        public ViewContentHandler(IView view, System.Windows.Forms.Label label)
        {
            this.m_View = view;
            this.m_Label = label;
        }

        #region IViewContentHandler Members

        /// <summary>
        /// Clears entire content.
        /// </summary>
        public void Clear()
        {
            this.ClearContent();
        }

        /// <summary>
        /// Sets view header text.
        /// </summary>
        /// <param name="newText">The new header text.</param>
        public void SetHeaderText(string newText)
        {
            this.m_Label.Text = newText;
        }

        /// <summary>
        /// Inserts rows for the given nodes starting at the given index.
        /// </summary>
        /// <param name="nodes">The nodes to insert.</param>
        /// <param name="startIndex">The start index.</param>
        public void InsertContent(IEnumerable<IDataNode> nodes, int startIndex)
        {
            // Nothing is inserted when the view offers no browsable grid or the view itself is
            // null.
            if (!(this.m_View?.GetService(typeof(IBrowsableGrid)) is IBrowsableGrid))
            {
                return;
            }

            if (nodes == null)
            {
                return;
            }

            this.WriteContent(nodes, startIndex);
        }

        /// <summary>
        /// Does nothing when the view offers no browsable grid.
        /// </summary>
        public void RebuildGrid()
        {
            (this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Rebuild();
        }

        /// <summary>
        /// Writes the subscription content to content table. It first removes all rows and then writes the rows again.
        /// </summary>
        /// <param name="nodes">Subscription node containing the read list configuration.</param>
        /// <param name="startIndex">The start index.</param>
        public void WriteNewContent(IEnumerable<IDataNode> nodes, int startIndex)
        {
            IBrowsableGrid dataGrid = this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

            if (dataGrid == null)
            {
                return;
            }

            // Check if an subscription item is selected. If not clear content.
            if (nodes == null)
            {
                // With no selection the grid keeps only the empty read list row, so the user still
                // sees a place to add entries.
                dataGrid.Clear();
                dataGrid.Insert(dataGrid.Count, null, EmtyRowPropertyTextSelection.ReadList);
                dataGrid.Refresh();
                return;
            }

            // The grid is emptied before writing, so old rows never mix with the new ones, and the
            // rows start at index 0 whatever startIndex says.
            dataGrid.Clear();
            this.WriteContent(nodes);

            // The empty row is appended after the written rows, at the current count, so it always
            // ends up last.
            dataGrid.Insert(dataGrid.Count, null, EmtyRowPropertyTextSelection.ReadList);

            // Listeners are told to update the empty row text only after it exists.
            this.UpdateTextInEmptyRow();
        }

        #endregion

        /// <summary>
        /// Leaves exactly one empty row at index 0; without a grid every step is skipped.
        /// </summary>
        private void ClearContent()
        {
            IBrowsableGrid dataGrid = this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

            dataGrid?.Clear();
            dataGrid?.Insert(0, null);

            dataGrid?.Refresh();
        }

        private IBrowsable CreateNewRow(IDataNode node, IBrowsable parent, IBrowsableGrid grid)
        {
            return grid.CreateNewRow(node, parent);
        }

        private void WriteContent(IEnumerable<UaDataTreeNode> nodes)
        {
            IBrowsableGrid dataGrid = this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

            if (dataGrid == null)
            {
                return;
            }

            int index = 0;
            // Rows are created lazily, one per node, with the grid as their parent and inserted in
            // node order from index 0.
            foreach (IBrowsable row in nodes.Select(node => this.CreateNewRow(node, dataGrid as IBrowsable, dataGrid)))
            {
                dataGrid.Insert(index, row);
                index++;
            }
        }

        private void WriteContent(IEnumerable<IDataNode> nodes, int startIndex)
        {
            IBrowsableGrid dataGrid = this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

            if (dataGrid == null)
            {
                return;
            }

            // Rows go in consecutively from startIndex; three nodes at startIndex 4 land at 4, 5
            // and 6, pushing later rows down.
            int index = startIndex;
            foreach (IBrowsable row in nodes.Select(node => this.CreateNewRow(node, dataGrid as IBrowsable, dataGrid)))
            {
                dataGrid.Insert(index, row);
                index++;
            }
        }

        private void WriteContent(IEnumerable<IDataNode> nodes)
        {
            IBrowsableGrid dataGrid = this.m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
            
            if (dataGrid == null)
            {
                return;
            }

            int index = 0;
            foreach (IBrowsable row in nodes.Select(node => this.CreateNewRow(node, dataGrid as IBrowsable, dataGrid)))
            {
                dataGrid.Insert(index, row);
                index++;
            }
        }

        private void UpdateTextInEmptyRow()
        {
            ITreeNodeSelectionListener listener = this.m_View.GetService(typeof(ITreeNodeSelectionListener)) as ITreeNodeSelectionListener;
            // Only listeners registered on the view are notified; with none the call is skipped.
            listener?.Notify("Update");
        }
    }
}

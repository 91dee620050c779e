using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    ///     Provide easy helper methods for doing a paste operation in the opc ua data grids.
    /// </summary>
    internal class PasteHelper
    {
        /// <summary>
        /// The Grid
        /// </summary>
        private readonly IGrid m_Grid;

        /// <summary>
        /// Initializes a new instance of the <see cref="PasteHelper"/> class.
        /// </summary>
        /// <param name="grid">The grid reference.</param>
        public PasteHelper(IGrid grid)
        {
            m_Grid = grid;
        }

        /// <summary>
        ///     Selects the pasted rows.
        /// </summary>
        /// <param name="pastedBrowsabled">The pasted browsabled.</param>
        public void SelectPastedRows(List<object> pastedBrowsabled)
        {
            // Pasted rows are selected with the column set of the last selection area; that area
            // must exist.
            var selection = m_Grid.SelectionManager.Selection.Last.ColumnIdentifiers;
            m_Grid.SelectionManager.Selection.Clear();
            m_Grid.SelectionManager.CreateSelection(selection, pastedBrowsabled.ToArray());
        }

        /// <summary>
        ///     Gets the starting row for paste.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="gridBody">The grid body.</param>
        /// <returns>
        ///     The row that should be used as starting point for the paste operation.
        ///     If the selection of the grid is not a single row selection the null will be returned.
        /// </returns>
        public IBrowsable GetStartingRowForPaste(Selection selection, IGridElementAccess gridBody)
        {
            // Null is returned unless exactly one whole row is selected, or when the grid has
            // fewer than two rows.
            if (!selection.IsSingleWholeRowSelected(gridBody.Columns))
            {
                return null;
            }

            var cell = gridBody.ReferenceCell;

            var indexAfter = MaxIndex;
            var indexBefore = indexAfter - 2;
            if (indexBefore < 0)
            {
                return null;
            }

            var startRow = cell?.AssociatedRow.Identifier as IBrowsable;

            // When the reference cell is on the last grid row, the row before it is used as the
            // anchor instead.
            return !Equals(startRow, LastRow) ? startRow : RowBeforeLast;
        }

        #region Properties

        /// <summary>
        /// Gets the max index.
        /// </summary>
        /// <value>
        /// The max index.
        /// </value>
        private int MaxIndex => m_Grid.Rows.Count;

        /// <summary>
        /// Gets the last row.
        /// </summary>
        /// <value>
        /// The last row.
        /// </value>
        private IBrowsable LastRow => m_Grid.Rows[MaxIndex - 1].Identifier as IBrowsable;

        /// <summary>
        /// Gets the row before last.
        /// </summary>
        /// <value>
        /// The row before last.
        /// </value>
        private IBrowsable RowBeforeLast => m_Grid.Rows[MaxIndex - 2].Identifier as IBrowsable;

        #endregion Properties
    }
}

using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Builds new rows from tab-separated text on the clipboard and inserts them below the selected
    /// row.
    /// </summary>
    internal class InsertTextStandard
    {
        private readonly IBrowsableExtension m_BrowsableExtension;

        /// <summary>
        /// The grid which receives the pasted data
        /// </summary>
        private readonly IGrid m_Grid;

        /// <summary>
        /// Object creator from given data
        /// </summary>
        private readonly RowCreator m_RowCreator;

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertTextStandard"/> class.
        /// </summary>
        /// <param name="grid">The grid which will receive the pasted data.</param>
        /// <param name="browsableFinder">The <see cref="IBrowsableExtension"/> object for this data grid.</param>
        /// <param name="rowCreator">Object that will provide the creation of the converted formats of the incoming text.</param>
        public InsertTextStandard(IGrid grid, IBrowsableExtension browsableFinder, RowCreator rowCreator)
        {
            m_Grid = grid;
            m_RowCreator = rowCreator;
            m_BrowsableExtension = browsableFinder;
        }

        /// <summary>
        /// Gets the starting row for paste.
        /// </summary>
        /// <returns>The row where the pasting shall be started</returns>
        private IBrowsable GetStartingRowForPaste()
        {
            // With fewer than two rows there is no anchor, so null is returned. When the reference
            // cell is on the last row, the row before it is used instead; for example, with 10
            // rows and row 9 as reference, row 8 is returned.
            var indexAfter = m_Grid.Rows.Count;
            var indexBefore = indexAfter - 2;
            if (indexBefore < 0)
            {
                return null;
            }

            var lastRow = m_Grid.Rows[indexAfter - 1].Identifier as IBrowsable;
            var rowbeforelast = m_Grid.Rows[indexBefore].Identifier as IBrowsable;
            var startRow = m_Grid.ReferenceCell?.AssociatedRow.Identifier as IBrowsable;

            if (!Equals(startRow, lastRow))
            {
                return startRow;
            }

            return rowbeforelast;
        }

        /// <summary>
        /// Gets the formatter for the clipboard.
        /// </summary>
        /// <param name="utility">Defines the destination site.</param>
        /// <returns>The text formatter</returns>
        private static ITextGridFormatter GetTextGridFormatter(IClipboardUtility utility)
        {
            var clipboardService = utility.ClipboardService;
            if (clipboardService == null)
            {
                return null;
            }

            var dataObject = clipboardService.GetClipboardData();
            if (dataObject == null)
            {
                return null;
            }

            var textProvider = clipboardService.GetReadOnlyFormatter(typeof(ITextGridFormatter), dataObject) as ITextGridFormatter;
            return textProvider;
        }

        /// <summary>
        /// Inserts the specified clipboard formatable.
        /// </summary>
        /// <param name="utility">The utility.</param>
        /// <param name="command">The command.</param>
        /// <returns>Insert result</returns>
        public CommandResult Insert(IClipboardUtility utility, ICommand command)
        {
            var retVal = new CommandResult(CommandReturnCodes.NoError);
            if (m_Grid == null || utility == null)
            {
                return retVal;
            }

            // Each missing precondition returns NoError, so an empty or unusable clipboard is a
            // silent no-op, not a failure.
            var textProvider = GetTextGridFormatter(utility);
            if (textProvider == null)
            {
                return retVal;
            }

            try
            {
                var selection = m_Grid.SelectionManager.Selection;
                if (selection == null)
                {
                    return retVal;
                }

                var numberOfRowsToWrite = textProvider.RowCount;
                var numberOfColumnsToWrite = textProvider.ColumnCount;

                // An empty text block still closes the formatter before returning.
                if (numberOfRowsToWrite == 0 || numberOfColumnsToWrite == 0)
                {
                    return retVal;
                }

                // Text columns map in order onto the columns of the last selected area. Extra text
                // columns are dropped: 5 text columns over 3 grid columns write only the first 3.
                var currentColumnIdentifiers = selection.Last.ColumnIdentifiers;
                var columnNumberOfGridToWrite = currentColumnIdentifiers.Length;
                var columnCounter = numberOfColumnsToWrite;

                if (numberOfColumnsToWrite > columnNumberOfGridToWrite)
                {
                    columnCounter = columnNumberOfGridToWrite;
                }

                var rowToWriteInto = GetStartingRowForPaste();

                // Insertion starts one past the anchor row, and the index advances per row so pasted
                // rows keep their text order.
                var currentIndexInRowHierarchy = m_BrowsableExtension.FindRowIndex(rowToWriteInto);
                currentIndexInRowHierarchy++;

                for (var currentXOfProvider = 0; currentXOfProvider < numberOfRowsToWrite; ++currentXOfProvider)
                {
                    var descriptorObject = m_RowCreator.Create();

                    // Only the columns of the most recent selection area are written; the other
                    // attributes keep the values set by RowCreator.Create.
                    for (var currentYOfGrid = 0; currentYOfGrid < columnCounter; ++currentYOfGrid)
                    {
                        var content = textProvider.GetTextAt(currentXOfProvider, currentYOfGrid);

                        var columnIdentifierOfGridOnRun = currentColumnIdentifiers[currentYOfGrid];

                        m_RowCreator.SetAttribute(descriptorObject, columnIdentifierOfGridOnRun, content);
                    }

                    m_BrowsableExtension.Insert(currentIndexInRowHierarchy++, descriptorObject);
                }

                return retVal;
            }
            finally
            {
                textProvider.Close();
            }
        }
    }
}

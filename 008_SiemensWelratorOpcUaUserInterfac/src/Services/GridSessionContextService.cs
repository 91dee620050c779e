/*
 * Saves and restores the UI state of a grid in session memory. CreateSession captures a
 * serializable UiState holding the grid's layout state, the index of the row with the current
 * primary selection, the identifiers of visible columns, every column's width and the layout's
 * column width. RestoreSession applies that state to a Context pairing a grid with its row
 * collection: layout and column visibility are always applied, column widths only when the session
 * reason is not Create, and the saved row only when it is Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class GridSessionContextService
    {
        internal class Context
        {
            public IGrid Grid { get; }
            public IBrowsableCollection Rows { get; }

            public Context(IGrid grid, IBrowsableCollection rows)
            {
                Grid = grid;
                Rows = rows;
            }
        }
        /// <summary>
        /// Marked Serializable so instances can pass through .NET serialization along with the
        /// session.
        /// </summary>
        [Serializable]
        internal class UiState
        {
            public object Layout { get; }
            public int SelectedRowIndex { get; }
            public int Width { get; }
            public string[] VisibleColumns { get; }
            public int[] ColumnsWidth { get; }
            public UiState(int selectedRowIndex, object layout, string[] visibleColumns, int[] columnsWidth, int width)
            {
                Layout = layout;
                SelectedRowIndex = selectedRowIndex;
                VisibleColumns = visibleColumns;
                ColumnsWidth = columnsWidth;
                Width = width;
            }
        }
        public GridSessionContextService(IDlcManager appContextDlcManager)
        {
            m_SelectionProvider = appContextDlcManager.Load("Siemens.Automation.CommonServices.SelectionProvider") as ISelectionProvider;
        }

        public void RestoreSession(Context context, object session, SessionReason sessionReason,
            IViewFrame viewFrame)
        {
            var body = context?.Grid?.Body;
            if (body == null) return;

            // A null session ends the restore; a non-null session of another type fails this cast.
            var uiState = (UiState)session;
            if (uiState == null) return;

            SessionMemoryHelper.ApplyLayoutSessionState(uiState.Layout, context.Grid.Body);

            // For reasons other than Create, visibility and widths are restored and row selection
            // is skipped; on Create the widths stay as the layout set them and the saved row is
            // reselected.
            if (sessionReason != SessionReason.Create)
            {
                RestoreVisibleColumns(context, uiState);
                RestoreWidth(context, uiState);
                return;
            }

            RestoreVisibleColumns(context, uiState);
            
            // GetRowIndex also activates the view frame when it can, so the frame may be activated
            // even if no row ends up selected.
            int rowIndex = GetRowIndex(context, uiState, viewFrame);
            if (rowIndex < 0) return;

            SelectRow(context.Rows[rowIndex], context.Grid);
        }

        public object CreateSession(Context context)
        {
            object layoutSessionState = SessionMemoryHelper.CreateLayoutSessionState(context.Grid);

            int index = FindRowIndex(context);
            string[] visibleColumns = GetVisibleColumns(context.Grid);
            int[] columnsWidth = GetColumnWidth(context.Grid);
            int width = GetWidth(context.Grid);

            return new UiState(index, layoutSessionState, visibleColumns, columnsWidth, width);
        }

        private int GetWidth(IGrid grid)
        {
            return grid?.Body?.GridLayout?.ColumnWidth ?? 0;
        }

        /// <summary>
        /// Returns -1 for an empty row collection, a missing or closed frame, a saved index of 0 or
        /// less, or an index past the last row; e.g. index 3 with 3 rows gives -1, index 2 gives 2.
        /// A null Rows collection skips both count checks.
        /// </summary>
        private int GetRowIndex(Context context, UiState uiState, IViewFrame viewFrame)
        {
            IBrowsableCollection rows = context.Rows;
            if (rows != null && rows.Count == 0) return -1;

            if (viewFrame == null || viewFrame.IsClosed) return -1;

            if (viewFrame.CanActivate)
            {
                viewFrame.Activate(true);
            }

            var rowIndex = uiState.SelectedRowIndex;
            // Index 0 is never reselected: FindRowIndex saves 0 when nothing is selected, so 0 is
            // read as no selection here.
            if (rowIndex <= 0) return -1;

            if (rows != null && rows.Count <= rowIndex) return -1;

            return rowIndex;
        }

        /// <summary>
        /// Records the width of every column, visible or not, in column order, so RestoreWidth can
        /// match them by position.
        /// </summary>
        private static int[] GetColumnWidth(IGrid grid)
        {
            var columns = grid?.Body?.Columns;

            if (columns == null) return null;

            int count = columns.Count;
            var list = new List<int>();
            for (int i = 0; i < count; i++)
            {
                var column = columns[i];
                list.Add(column.Width);
            }
            return list.ToArray();
        }

        private static string[] GetVisibleColumns(IGrid grid)
        {
            var columns = grid?.Body?.Columns;

            if (columns == null) return null;

            int count = columns.Count;
            var list = new List<string>();
            for (int i = 0; i < count; i++)
            {
                var column = columns[i];

                if (column.Visible)
                {
                    list.Add(column.Identifier);
                }
            }
            return list.ToArray();
        }

        private int FindRowIndex(Context context)
        {
            var selectionProvider = m_SelectionProvider;
            var selectedObject = selectionProvider.PrimarySelection;
            // With no primary selection the saved index is 0; otherwise it comes from IndexOf on
            // the rows after casting the selection to IBrowsable.
            if (selectedObject == null) return 0;

            return context.Rows.IndexOf(selectedObject as IBrowsable);
        }

        private static void SelectRow(IBrowsable row, IGrid grid)
        {
            var selection = grid?.Body?.SelectionManager?.Selection;
            if (selection == null) return;
            
            List<object> sel = new List<object> { row };
            // The column identifiers of the last selection area are read before Clear so the new
            // selection covers the same columns, now on the restored row only.
            var columnIdentifiers = selection.Last.ColumnIdentifiers;
            selection.Clear();
            grid.SelectionManager.CreateSelection(columnIdentifiers, sel.ToArray());
        }

        private static void RestoreWidth(Context context, UiState state)
        {
            if (context == null) return;

            var body = context.Grid?.Body;
            var columns = body?.Columns;
            if (columns == null) return;

            int[] columnsWidth = state.ColumnsWidth;
            if (columnsWidth == null) return;

            int uiStateCount = columnsWidth.Length;
            int count = columns.Count;
            // Widths are matched by position, so they are applied only when saved and current
            // column counts agree; any mismatch leaves all widths unchanged.
            if (count != uiStateCount) return;

            body.BeginUpdate();
            for (int i = 0; i < count; i++)
            {
                var column = columns[i];
                int width = columnsWidth[i];
                // A saved width of zero or less becomes 100; e.g. saved widths {120, 0} give
                // columns of 120 and 100.
                column.Width = (width <= 0) ? 100 : width;
            }
            body.EndUpdate();
        }

        private static bool Skip(Column column)
        {
            if (column.Identifier.Equals("DataBlockDataType"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A column is visible only if its identifier is in the saved list, so columns missing from
        /// it, including ones added after saving, are hidden.
        /// </summary>
        private static void ChangeVisibility(Column column, IEnumerable<string> visibleColumns)
        {
            var tmp = visibleColumns.Where(vc => vc == column.Identifier);
            column.Visible = tmp.Any();
        }

        private static void RestoreVisibleColumns(Context context, UiState state)
        {
            if (context == null) return;

            var body = context.Grid?.Body;
            var columns = body?.Columns;
            if (columns == null) return;

            // A null list leaves visibility untouched, unlike an empty list, which hides every
            // column.
            if (state.VisibleColumns == null) return;

            body.BeginUpdate();

            var visibleColumns = state.VisibleColumns;

            int count = columns.Count;
            for (int i = 0; i < count; i++)
            {
                var column = columns[i];
                ChangeVisibility(column, visibleColumns);
            }
            body.EndUpdate();
        }

        #region Private Fields
        /// <summary>
        /// Loaded in the constructor from the application DLC manager; FindRowIndex reads its
        /// primary selection.
        /// </summary>
        private readonly ISelectionProvider m_SelectionProvider;

        #endregion
    }
}

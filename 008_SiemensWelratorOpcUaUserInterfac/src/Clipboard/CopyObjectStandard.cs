/*
 * Puts the grid rows the user has fully selected onto the clipboard formatter, and reports whether
 * such a copy is possible. HasObjects and the command-based Copy pass through the same gate: a
 * formatter must exist, the ICommonCopy service must allow the command, and the selection must
 * consist only of complete rows. Row identifiers are then gathered from all selection areas,
 * duplicates dropped, and ordered by view index, so rows reach the formatter in grid order
 * whatever order they were selected in. The other two Copy overloads bypass the grid: one wraps a
 * data object in a formatter cache, the other adds given formattables directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Transformation;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Copy use case implementation that copies <see cref="ICommonGridRow"/> objects.
    /// </summary>
    internal abstract class CopyObjectStandard
    {
        /// <summary>
        /// Grid whose selection, columns and view data decide what HasObjects and Copy(utility,
        /// command) work on; set once in the constructor.
        /// </summary>
        private readonly IGrid m_Grid;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyObjectStandard" /> class.
        /// </summary>
        /// <param name="grid">The <see cref="IGrid" />.</param>
        protected CopyObjectStandard(IGrid grid)
        {
            m_Grid = grid;
        }

        /// <summary>
        /// Runs the same checks as Copy(utility, command) but adds nothing, so it can report ahead
        /// of time whether a copy would produce any rows.
        /// </summary>
        public bool HasObjects(IClipboardUtility utility, ICommand command)
        {
            var formatter = utility.Formatter;
            if (formatter == null)
            {
                return false;
            }

            if (!CanCopyObject(utility, command))
            {
                return false;
            }

            var areaToBeCopied = GetAreaToBeCopied(m_Grid.SelectionManager.Selection, m_Grid.Columns, m_Grid.GridData);
            // GetAreaToBeCopied returns null for a selection that is not made of complete rows;
            // null > 0 is false, so that case and an empty list both yield false.
            return areaToBeCopied?.Count > 0;
        }

        public IFormatterCache Copy(IClipboardUtility utility, IDataObject dataObject)
        {
            return utility.ClipboardService.CreateFormatterCache(dataObject);
        }

        /// <summary>
        /// Adds every given formattable with the Normal role; does nothing when the utility has no
        /// formatter.
        /// </summary>
        public void Copy(IClipboardUtility utility, List<IClipboardFormattable> formattables)
        {
            var formatter = utility.Formatter;
            if (formatter == null)
            {
                return;
            }

            foreach (var clipboardFormattable in formattables)
            {
                formatter.Add(clipboardFormattable, ClipboardObjectRoles.Normal, null);
            }
        }

        public void Copy(IClipboardUtility utility, ICommand command)
        {
            var formatter = utility.Formatter;
            if (formatter == null)
            {
                return;
            }

            if (!CanCopyObject(utility, command))
            {
                return;
            }

            var areaToBeCopied = GetAreaToBeCopied(m_Grid.SelectionManager.Selection, m_Grid.Columns, m_Grid.GridData);
            if (areaToBeCopied == null)
            {
                return;
            }

            // Rows arrive in ascending view index, so the formatter receives them in the order
            // they appear in the grid.
            foreach (var o in areaToBeCopied)
            {
                formatter.Add(GetFormattable(o), ClipboardObjectRoles.Normal, null);
            }
        }

        /// <summary>
        /// Asks the row, when it is an IServiceProvider, for its IClipboardFormattable service; the
        /// result is null when the row is not a provider or offers no such service.
        /// </summary>
        private static IClipboardFormattable GetFormattable(object formattable)
        {
            return (formattable as IServiceProvider)?.GetService(typeof(IClipboardFormattable)) as IClipboardFormattable;
        }

        /// <summary>
        /// Returns null unless every selected area is covered by whole-row selections, which makes
        /// HasObjects false and Copy return early.
        /// </summary>
        private static IList GetAreaToBeCopied(Selection selection, IColumnAccess gridColumns, IViewData viewData)
        {
            if (!CopyPasteUtilities.IsOnlyCompleteRowSelection(selection, gridColumns))
            {
                return null;
            }

            return GetSortedRowSelection(selection, gridColumns, viewData);
        }

        /// <summary>
        /// Areas that are not whole-row selected are skipped, and the result is an array of unique
        /// row identifiers in view order.
        /// </summary>
        private static IList GetSortedRowSelection(Selection selection, IColumnAccess gridColumns, IViewData viewData)
        {
            var sortedRowIdentifiers = new List<object>();
            foreach (var areaDescription in selection)
            {
                if (!selection.CheckRowSelected(areaDescription.ColumnIdentifiers, gridColumns))
                {
                    continue;
                }
                AddRowIdentifiersSortedByIndex((object[])areaDescription.RowIdentifiers, sortedRowIdentifiers, viewData);
            }

            return sortedRowIdentifiers.ToArray();
        }

        /// <summary>
        /// Insertion sort by view index: with rows at indices 2 and 7 already listed, adding index
        /// 5 finds 7 at position 1 and inserts there, giving 2, 5, 7; adding index 9 finds no
        /// larger index and is appended. A row already listed from another area is skipped.
        /// </summary>
        private static void AddRowIdentifiersSortedByIndex(IEnumerable<object> rowIdentifiersToBeAdded, IList<object> rowIdentifiersSorted, IViewData viewData)
        {
            foreach (var rowIdentifierToAdd in rowIdentifiersToBeAdded)
            {
                if (rowIdentifiersSorted.Contains(rowIdentifierToAdd))
                {
                    continue;
                }

                var index = viewData.IndexFromRow(rowIdentifierToAdd);
                // Stays -1 when no listed row has a larger index, meaning the new row goes at the
                // end.
                var indexFromRow = -1;
                foreach (var currentRow in rowIdentifiersSorted)
                {
                    if (index < viewData.IndexFromRow(currentRow))
                    {
                        indexFromRow = rowIdentifiersSorted.IndexOf(currentRow);
                        break;
                    }
                }

                if (indexFromRow != -1)
                {
                    rowIdentifiersSorted.Insert(indexFromRow, rowIdentifierToAdd);
                }
                else
                {
                    rowIdentifiersSorted.Add(rowIdentifierToAdd);
                }
            }
        }

        /// <summary>
        /// The decision whether the command may copy is left entirely to the ICommonCopy service
        /// obtained from the utility.
        /// </summary>
        private static bool CanCopyObject(IClipboardUtility utility, ICommand command)
        {
            return utility.GetService<ICommonCopy>().CanCopy(command);
        }
    }
}

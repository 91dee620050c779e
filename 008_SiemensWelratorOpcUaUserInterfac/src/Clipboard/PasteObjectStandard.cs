/*
 * Pastes clipboard content into the grid, preferring browsable rows and falling back to the
 * clipboard's generic paste service. The public Paste checks pasteability and fetches the selected
 * clipboard objects through CommonPaste, then unwraps their real objects. If any are IBrowsable,
 * they are inserted one after another just below the starting row and then selected; otherwise the
 * IClipboardFormattable objects go to ICommonPaste. After a browsable paste from a cut, source
 * rows are removed only when source and destination are the same grid, and the clipboard is
 * cleared either way.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Provides paste use case implementation for data grids, that paste data grid rows from the clipboard.
    /// </summary>
    internal abstract class PasteObjectStandard : CommonPaste
    {
        protected PasteObjectStandard(IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }

        /// <summary>
        /// Performs paste operation for <see cref="IBrowsable"/> data and incompatible data to the grid.
        /// <see cref="ICommonGridRow"/> data will be pasted in the grid, any other <see cref="IClipboardFormattable"/> will be pasted using the <see cref="ICommonPaste.Paste"/> method of the clipboard
        /// </summary>
        /// <param name="utility">Clipboard utility</param>
        /// <param name="commandReturnValue">The context for the command.</param>
        public virtual void Paste(IClipboardUtility utility, out object commandReturnValue)
        {
            // Stays null when either early return below is taken.
            commandReturnValue = null;

            if (!CanPasteObject(m_Grid, utility))
            {
                return;
            }

            var clipboardObjects = GetSelectedObjectsOnClipboard(utility);
            if (clipboardObjects == null || clipboardObjects.Count == 0)
            {
                return;
            }

            Paste(utility, m_Grid, clipboardObjects, m_IsCutOperation, out commandReturnValue);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Temporary solution to avoid breaking changes.")]
        private bool Paste(IClipboardUtility utility, IGrid grid, IEnumerable<ITargetClipboardObject> clipboardObjects, bool sourceOpeartionIsCut, out object commandReturnValue)
        {
            var objects = clipboardObjects.Select(o => (object)o.RealObject).ToList();
            var browsables = objects.OfType<IBrowsable>().ToList();
            // Set before the branch, so a formattable-only paste returns an empty list rather than
            // null.
            commandReturnValue = browsables;

            // When any browsable is present, formattables in the same clipboard content are
            // ignored.
            if (browsables.Count > 0)
            {
                return PasteObjects(utility, browsables, sourceOpeartionIsCut);
            }

            var formattables = objects.OfType<IClipboardFormattable>().ToList();
            // ICommonPaste is asked only when at least one formattable exists; otherwise the
            // result is false.
            return formattables.Count > 0 && utility.GetService<ICommonPaste>().Paste(grid, formattables);
        }

        private bool PasteObjects(IClipboardUtility utility, ICollection<IBrowsable> sourceObjects, bool isCut)
        {
            // Becomes false only when inserting fails, in which case the cut's source rows are not
            // deleted.
            var success = true;
            new System.Action(delegate
                {
                    if (!Paste(sourceObjects))
                    {
                        success = false;
                        return;
                    }

                    if (isCut)
                    {
                        DeleteSourceObjects(utility, sourceObjects);
                    }
                })();
            return success;
        }

        private void DeleteSourceObjects(IClipboardUtility utility, IEnumerable<IBrowsable> coreObjectsToPaste)
        {
            foreach (var coreObject in coreObjectsToPaste)
            {
                if (!m_IsSourceAndDestinationEqual)
                {
                    continue;
                }

                m_BrowsableExtension.Remove(coreObject);
            }

            // Clearing runs after the loop whatever the equality flag; a null utility skips it.
            utility?.ClipboardService.ClearClipboard();
        }

        private bool Paste(IEnumerable<IBrowsable> sourceObjects)
        {
            var lastBrowsable = GetStartingRowForPaste(m_Grid.SelectionManager.Selection, m_Grid);
            var currentIndexInRowHierarchy = m_BrowsableExtension.FindRowIndex(lastBrowsable);
            // Inserting starts just after the starting row: with that row at index 3, pasted rows
            // go to 4, 5 and so on, keeping clipboard order.
            currentIndexInRowHierarchy++;

            var coreObjectsToSelect = new List<object>();
            foreach (var coreObject in sourceObjects)
            {
                m_BrowsableExtension.Insert(currentIndexInRowHierarchy++, coreObject);
                coreObjectsToSelect.Add(coreObject);
            }

            // Replaces the current grid selection with the newly inserted rows.
            SelectPastedRows(coreObjectsToSelect);
            return true;
        }
    }
}

/*
 * Tells whether the grid's current selection is confined to the LocalData column. Only the first
 * selection area is inspected, and it counts only when it names exactly one column identifier
 * equal to "LocalData"; a missing grid, body, selection manager, selection or area list gives
 * false, and rows play no part.
 */
using System.Linq;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class WelratorGridSelectionEvaluator
    {
        #region Private Fields
        readonly IGrid m_Grid;
        private const string s_LocalData = "LocalData";
        #endregion


        #region Construction and destruction

        public WelratorGridSelectionEvaluator(IGrid grid)
        {
            m_Grid = grid;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Evaluated anew on every read, so it reflects the selection at that moment.
        /// </summary>
        public bool IsLocalDataSelected => IsLocalDataSelectedImpl();
        #endregion

        #region Private functions

        private bool IsLocalDataSelectedImpl()
        {
            Selection selection = m_Grid?.Body?.SelectionManager?.Selection;
            if (selection == null)
            {
                return false;
            }

            System.Collections.ArrayList selectionAreaList = selection.SelectionAreaList;

            if (selectionAreaList == null)
            {
                return false;
            }

            if (selectionAreaList.Count == 0)
            {
                return false;
            }

            var selectionArea = selectionAreaList[0] as SelectionDescription;
            if (selectionArea == null)
            {
                return false;
            }

            var columnIdentifiers = selectionArea.ColumnIdentifiers;

            var columnList = columnIdentifiers.ToList();
            if (columnList.Count == 0)
            {
                return false;
            }

            // E.g. an area over LocalData and one other column gives false; an area over LocalData
            // alone gives true.
            if (columnList.Count > 1)
            {
                return false;
            }

            if (!columnList[0].Equals(s_LocalData))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}

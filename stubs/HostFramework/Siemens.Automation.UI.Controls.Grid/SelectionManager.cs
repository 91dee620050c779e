// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>Selection state of a grid body.</summary>
    public class SelectionManager : IGridSelection
    {
        public SelectionMode SelectionMode { get; set; }

        public Selection Selection { get; set; } = new Selection();

        public bool SelectionVisible { get; private set; } = true;

        /// <summary>Shows or hides the selection (written, not read).</summary>
        public bool SetSelectionVisible
        {
            get { return SelectionVisible; }
            set { SelectionVisible = value; }
        }

        /// <summary>Selects rows: (column identifiers, rows[, add to the selection]); without columns the arguments are the rows.</summary>
        public Selection CreateSelection(params object[] rows)
        {
            bool area = rows.Length >= 2 && rows[1] is object[];
            var description = new SelectionDescription { ColumnIdentifiers = area ? rows[0] : AreaDescription.AllColumns, RowIdentifiers = area ? (object[])rows[1] : rows };
            // the selection made is the grid's selection from now on (added to it when asked)
            bool add = area && rows.Length > 2 && rows[2] is bool extend && extend && Selection?.SelectionAreaList is System.Collections.ArrayList;
            System.Collections.ArrayList areas = add ? Selection.SelectionAreaList : new System.Collections.ArrayList();
            areas.Add(description);
            return Selection = new Selection { SelectionAreaList = areas };
        }

        public void ClearSelection()
        {
            Selection = new Selection();
        }
        public dynamic ClearSelection(params object[] args) { return default; }
    }
}

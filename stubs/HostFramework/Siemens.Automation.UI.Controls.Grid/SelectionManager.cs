// Part of the stand-in for the host framework.
using System.Collections.Generic;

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

        public Selection CreateSelection(params object[] rows)
        {
            // the selection made is the grid's selection from now on
            return Selection = new Selection { SelectionAreaList = new List<object>(rows) };
        }

        public void ClearSelection()
        {
            Selection = new Selection();
        }
        public dynamic ClearSelection(params object[] args) { return default; }
    }
}

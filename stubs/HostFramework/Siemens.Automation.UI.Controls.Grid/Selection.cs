// Part of the stand-in for the host framework.

using System.Linq;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Selection
    {
        /// <summary>True when the columns of an area cover all the grid's columns (no identifiers: all columns).</summary>
        public dynamic CheckRowSelected(params object[] args)
        {
            object columns = args.Length > 0 ? args[0] : null;
            if (columns == null || Equals(columns, AreaDescription.AllColumns))
            {
                return true;
            }
            var selected = (columns as System.Collections.IEnumerable)?.Cast<object>().ToList();
            return selected != null && args.Length > 1 && args[1] is GridColumnAccess grid && grid.Identifiers.All(selected.Contains);
        }

        /// <summary>True when one area of one whole row is selected.</summary>
        public dynamic IsSingleWholeRowSelected(params object[] args)
        {
            var areas = Areas.ToList();
            return areas.Count == 1 && ((object[])areas[0].RowIdentifiers).Length == 1 && CheckRowSelected(areas[0].ColumnIdentifiers, args.Length > 0 ? args[0] : null);
        }

        public dynamic SelectionAreaList { get; set; }

        private System.Collections.Generic.IEnumerable<SelectionDescription> Areas => (SelectionAreaList as System.Collections.IEnumerable)?.OfType<SelectionDescription>() ?? Enumerable.Empty<SelectionDescription>();

        /// <summary>The area selected last.</summary>
        public dynamic Last { get => Areas.LastOrDefault(); set { } }

        public dynamic Clear(params object[] args)
        {
            SelectionAreaList = new System.Collections.ArrayList();
            return null;
        }

        /// <summary>The first area selected (the stand-in's grid has no default selection).</summary>
        public dynamic FirstSelectedAreaConsideringDefaultSelection { get => Areas.FirstOrDefault(); set { } }

        /// <summary>The selected areas, one after the other.</summary>
        public System.Collections.Generic.IEnumerator<dynamic> GetEnumerator()
        {
            if (SelectionAreaList is System.Collections.IEnumerable areas)
            {
                foreach (var area in areas)
                {
                    yield return area;
                }
            }
        }
    }
}

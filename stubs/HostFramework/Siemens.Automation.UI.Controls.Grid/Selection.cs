// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Selection
    {
        public dynamic CheckRowSelected(params object[] args) { return null; }
        public dynamic IsSingleWholeRowSelected(params object[] args) { return null; }
        public dynamic SelectionAreaList { get; set; }
        public dynamic Last { get; set; }
        public dynamic Clear(params object[] args) { return null; }
        public dynamic FirstSelectedAreaConsideringDefaultSelection { get; set; }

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

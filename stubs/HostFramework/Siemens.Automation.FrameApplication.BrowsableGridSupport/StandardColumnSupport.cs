// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.Grid;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public class StandardColumnSupport : IColumnSupport
    {
        public StandardColumnSupport()
        {
        }

        public StandardColumnSupport(params object[] args)
        {
        }

        /// <summary>The columns the grid shows, as the support creates them.</summary>
        public IList<BrowsableGridColumnInfo> ColumnInfos() => OnCreateColumnInfos() ?? new List<BrowsableGridColumnInfo>();

        protected virtual IList<BrowsableGridColumnInfo> OnCreateColumnInfos() { return default; }
        protected virtual CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo) { return default; }
        protected virtual CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo) { return default; }
    }
}
